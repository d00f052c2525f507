/*
 * Exports an archived e-invoice XML file to a location the user picks, and rebuilds the invoice
 * instead when no file name is recorded for it. It also sets up the search form's grid and builds
 * in-memory tables that list which database columns can be searched and which can be displayed.
 * Most procedures use the same single-pass while pattern. A guard loop runs first. If
 * cls_statics.p_eigenschaften.p_stop is already set, the main block is skipped. Each failed check
 * passes a running step counter to an error helper, stores that helper's result in p_stop and
 * breaks. Because p_stop is shared state, a failure in one step also skips every procedure here
 * that tests it on entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace pelronor
{
    public partial class frm_suche_02 : Form
    {
        /// <summary>
        /// Returns true only when the archived file was copied to the chosen target or the invoice
        /// was rebuilt. It returns false when the user cancels, when a check fails, or when p_stop
        /// was already set on entry. The steps run in this order: archive folder check, reading the
        /// file record, optional rebuild, source path check, save dialog, copy, confirmation.
        /// </summary>
        internal bool p_f_rechnung_speichern_unter()
        {
            cls_startwerte.p_v_default();

            cls_rechnung_generieren p_o_rechnung_generieren = null;
            cls_objekt_datei_kopieren p_o_objekt_datei_kopieren = null;
            SaveFileDialog p_df_save_file_dialog = null;
            DialogResult p_dr_antwort = DialogResult.None;
            string p_n_pfad = null;
            string p_n_dateiname = null;
            string p_n_ziel_datei = null;
            string p_t = null;
            bool p_f_return = false;
            bool p_b_return = false;
            bool p_b = false;
            // Step counter that is raised before each check, so the error helper learns which
            // check failed: 1 is the archive folders, 2 the file record, 3 the source path and 4
            // the copy. The rebuild branch does not raise it.
            int p_i_anzahl_versuche = 0;

            byte fc_while;
            byte fc_while2;
            byte fc_while3;

            p_f_return = false;
            
            // Guard loop. With fc_while and fc_while2 both 1, the body runs once, raises fc_while2
            // to 2 and the condition ends it. In this method the guard loop holds no checks, and
            // fc_while2 is reset to 0 afterwards.
            fc_while = 1;
            fc_while2 = 1;
            while (fc_while2 == fc_while)
            {
                fc_while2 += 1;
            }
            fc_while2 = 0;

            // When p_stop is already set, fc_while becomes 0. The main loop then needs 1 == 0, so
            // it never runs and the method returns the initial false.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                fc_while = 0;
            }

            // The main block runs at most once: it ends either through a break or through the
            // final increment of fc_while3 to 2.
            fc_while3 = 1;
            while (fc_while3 == fc_while)
            {
                // die Archiv- und Archiv_Backup - Ordner auf Vorhandensein pruefen
                p_b_return = false;
                p_b_return = cls_fb_code.p_f_archiv_und_archiv_backup_ordner_pruefung_v1();
                p_i_anzahl_versuche += 1;
                if (!p_b_return)
                {
                    // p_stop takes whatever p_f_err returns, and the break below tests p_stop
                    // rather than the failed check itself. So whether the method stops after a
                    // failed folder check depends on that return value.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_i_anzahl_versuche));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                p_o_objekt_datei_kopieren = null;
                // The returned object supplies two values: p_neuer_name, used as the suggested
                // target name, and p_alter_name, used as the copy source. A null result is
                // reported with counter value 2.
                p_o_objekt_datei_kopieren = pr_f_datei_auslesen(true);

                p_i_anzahl_versuche += 1;
                if (p_o_objekt_datei_kopieren == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_i_anzahl_versuche));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                p_n_dateiname = string.Empty;
                p_n_dateiname = p_o_objekt_datei_kopieren.p_neuer_name;

                // Rebuild branch for a record without a target name. The user is informed first.
                // Then the invoice is regenerated through cls_rechnung_generieren, initialised
                // with this form and run in speichern mode.
                if (string.IsNullOrEmpty(p_n_dateiname))
                {
                    p_n_ziel_datei = string.Empty;
                    p_n_ziel_datei = p_n_ziel_datei + "Zu dieser E-Rechnung konnte kein Dateiname ermittelt werden." + Environment.NewLine;
                    p_n_ziel_datei += "Die E-Rechnung wird anhand der vorhandenen Daten rekonstruiert.";
                    cls_msgbox.p_f_frm_msgbox_information_ok(p_n_ziel_datei, true, null, true);

                    p_o_rechnung_generieren = null;
                    p_o_rechnung_generieren = new cls_rechnung_generieren();
                    p_o_rechnung_generieren.p_v_initialisieren(this);
                    p_b = false;
                    p_b = p_o_rechnung_generieren.p_f_rechnung_generieren(true, pc_enum.ausfuehrung_modus.speichern);
                    // A successful rebuild ends the method with true and skips the dialog and the
                    // copy entirely.
                    if (p_b)
                    {
                        p_f_return = true;
                        break;
                    }
                    // After a failed rebuild and its message, execution does not leave. It
                    // continues to the source path check below, so if a source path exists the
                    // save dialog still opens, with an empty suggested file name.
                    if (!p_b)
                    {
                        p_n_ziel_datei = string.Empty;
                        p_n_ziel_datei += "Die E-Rechnung konnte nicht rekonstruiert werden.";
                        cls_msgbox.p_f_frm_msgbox_information_ok(p_n_ziel_datei, true, null, true);
                    }
                }

                p_n_pfad = string.Empty;
                p_n_pfad = p_o_objekt_datei_kopieren.p_alter_name;

                // The same emptiness test appears twice: the first shows the user message, and the
                // second, after the counter reaches 3, reports through p_f_err and decides p_stop.
                if (string.IsNullOrEmpty(p_n_pfad))
                {
                    p_n_ziel_datei = string.Empty;
                    p_n_ziel_datei = p_n_ziel_datei + "Zu diesem Datensatz ist keine Datei hinterlegt" + Environment.NewLine;
                    p_n_ziel_datei += "und kann nicht geöffnet werden.";
                    cls_msgbox.p_f_frm_msgbox_information_ok(p_n_ziel_datei, true, null, true);
                }
                p_i_anzahl_versuche += 1;
                if (string.IsNullOrEmpty(p_n_pfad))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_i_anzahl_versuche));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                p_df_save_file_dialog = null;
                p_df_save_file_dialog = new SaveFileDialog();
                // The record's name is preset as the file name. The XML filter is listed first, so
                // it is the one preselected. CheckPathExists rejects folders that do not exist,
                // while CheckFileExists false lets the user type a name that does not exist yet.
                p_df_save_file_dialog.FileName = p_n_dateiname;
                p_df_save_file_dialog.Filter = "xml Dateien(*.xml)|*.xml|Alle Dateien(*.*)|*.*";
                p_df_save_file_dialog.CheckPathExists = true;
                p_df_save_file_dialog.CheckFileExists = false;

                p_dr_antwort = DialogResult.None;
                p_dr_antwort = p_df_save_file_dialog.ShowDialog();
                // Cancel, or any answer other than OK, leaves with false and does not touch
                // p_stop, so cancelling is not treated as an error.
                if (p_dr_antwort != DialogResult.OK)
                {
                    break;
                }

                // Stores the folder of the chosen target in the shared p_letzter_ordner. This
                // happens before the copy, so the folder is stored even when the copy then fails.
                cls_statics.p_eigenschaften.p_letzter_ordner = new System.IO.FileInfo(p_df_save_file_dialog.FileName).DirectoryName;

                p_n_ziel_datei = string.Empty;
                p_n_ziel_datei = p_df_save_file_dialog.FileName;

                p_t = string.Empty;
                // Error text handed to the copy helper. p_t is reused afterwards for the success
                // message.
                p_t = "Beim Export der E-Rechnung (*.xml Datei) aus dem Archiv ist ein Fehler aufgetreten.";

                p_b_return = false;
                // Copies from the archived path to the chosen target, passing true and the error
                // text through to the helper. A false result is reported with counter value 4.
                p_b_return = cls_dateisystem.p_f_datei_kopieren(p_n_pfad, p_n_ziel_datei, true, p_t);
                p_i_anzahl_versuche += 1;
                if (!p_b_return)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_i_anzahl_versuche));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                p_t = string.Empty;
                p_t = p_t + "Die E-Rechnung wurde erfolgreich gespeichert unter:" + Environment.NewLine;
                p_t += p_n_ziel_datei;
                cls_msgbox.p_f_frm_msgbox_information_ok(p_t, false, null, true);
                // The return value turns true only here, after the copy succeeded and the user was
                // told the target path.
                p_f_return = true;

                // Raises fc_while3 to 2, which ends the loop after this single pass.
                fc_while3 += 1;
            }
            fc_while3 = 0;

            p_o_rechnung_generieren = null;
            p_o_objekt_datei_kopieren = null;

            return p_f_return;
        }

        // In dieser Form wird das kleinste Spaltenbreite (MinimumWidth) angegeben
        // es wird im Designer die Eigenschaft AutoSizeMode = fill eingestellt
        // und dann überschreibt man das MinimumWidth in der
        // letzten sichtbaren Spalte in diese Methode
        private void alt_pr_v_spaltenbreite_letzte_sichtbare_spalte_einstellen(DataGridView l_dgv, int l_spaltenbreite_min_letzte_spalte = 0)
        {
            // The earlier German comment describes the intent. Here, a null grid or an empty
            // last-column name is reported and sets p_stop, while exceptions from setting column
            // properties are reported without changing p_stop.
            cls_startwerte.p_v_default();

            string p = null;
            int p_i_anzahl_versuche = 0;
            int l_i_anzahl_versuche = 0;
            byte fc_while;
            byte fc_while2;
            byte fc_while3;

            fc_while = 1;
            fc_while2 = 1;
            // Unlike the other methods, this guard loop holds a real check. With the counter at 1,
            // a null grid is reported. Either the break or the increment to 2 ends the loop after
            // one pass.
            while (fc_while2 == fc_while)
            {
                p_i_anzahl_versuche += 1;
                if (l_dgv == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_i_anzahl_versuche));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                fc_while2 += 1;
            }
            fc_while2 = 0;

            // A null grid therefore also skips the main block, so l_dgv is never dereferenced
            // below when it is null.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                fc_while = 0;
            }

            fc_while3 = 1;
            while (fc_while3 == fc_while)
            {
                // Zero means "use the default". A call without the argument takes
                // cls_statics.p_suche_min_breite_letzte_spalte, while a call with 120 keeps 120.
                // An explicit minimum of 0 therefore cannot be requested.
                if (l_spaltenbreite_min_letzte_spalte == 0)
                {
                    l_spaltenbreite_min_letzte_spalte = cls_statics.p_suche_min_breite_letzte_spalte;
                }

                p = string.Empty;
                // The returned column name is the key into l_dgv.Columns. An empty name is
                // reported with counter value 2, and the report text is the form's ToString output
                // followed by " - 2".
                p = pr_f_name_der_letzte_sichtbare_spalte(l_dgv);
                p_i_anzahl_versuche += 1;
                if (string.IsNullOrEmpty(p))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, this + " - " + p_i_anzahl_versuche);
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                try
                {
                    // Separate counter for the try block, so an exception here is reported as "1"
                    // whatever the step counter holds.
                    l_i_anzahl_versuche += 1;
                    // Each property is written only when it differs from the target value, so a
                    // column that is already set up is not reassigned.
                    if (l_dgv.Columns[p].MinimumWidth != l_spaltenbreite_min_letzte_spalte)
                    {
                        l_dgv.Columns[p].MinimumWidth = l_spaltenbreite_min_letzte_spalte;
                    }
                    if (l_dgv.Columns[p].AutoSizeMode != DataGridViewAutoSizeColumnMode.Fill)
                    {
                        l_dgv.Columns[p].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }
                }
                catch (Exception exp)
                {
                    // Unlike the catches in the table-building methods, this result is not stored
                    // in p_stop. A failure here is reported but does not stop later procedures.
                    cls_try.p_f_err(exp, true, true, false, string.Format("{0}", l_i_anzahl_versuche));
                }

                fc_while3 += 1;
            }
            fc_while3 = 0;
        }
        
        /// <summary>
        /// Meant to pair with the resume method below: binding is suspended before layout, and
        /// resuming runs in the reverse order.
        /// </summary>
        private void alt_pr_v_dgv_suspend_layout()
        {
            p_binding_source_dgv.SuspendBinding();
            dgv.SuspendLayout();
        }

        /// <summary>
        /// l_wert is passed to ResumeLayout as performLayout. The default false resumes layout
        /// without forcing an immediate layout pass; binding resumes afterwards.
        /// </summary>
        private void alt_pr_v_dgv_resume_layout(bool l_wert = false)
        {
            dgv.ResumeLayout(l_wert);
            p_binding_source_dgv.ResumeBinding();
        }

        /// <summary>
        /// Makes the grid display-only: read-only cells, no added or deleted rows, no column
        /// reordering and no multi-selection. Users may still resize columns and rows, and since
        /// cell text wraps, longer text can show in taller rows. Font and text colour come from the
        /// shared cls_statics settings.
        /// </summary>
        private void pr_v_dgv_einstellen(DataGridView l_dgv)
        {
            l_dgv.AllowUserToAddRows = false;
            l_dgv.AllowUserToDeleteRows = false;
            l_dgv.AllowUserToOrderColumns = false;
            l_dgv.AllowUserToResizeColumns = true;
            l_dgv.AllowUserToResizeRows = true;
            l_dgv.MultiSelect = false;
            l_dgv.RowHeadersVisible = false;
            l_dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            l_dgv.DefaultCellStyle.ForeColor = cls_statics.p_schrift_farbe;
            l_dgv.DefaultCellStyle.Font = cls_statics.p_schrift_text;
            l_dgv.BackgroundColor = Color.White;
            l_dgv.ReadOnly = true;
        }

        /// <summary>
        /// Builds the search-criteria tables. Each row names a database table (a pc_txt constant),
        /// a column in it and a type tag ("text" or "date"). Each call assigns new instances to the
        /// fields, so anything still holding the previous tables keeps those old objects.
        /// </summary>
        private void pr_v_suchkriterien_tabellen_anlegen()
        {
            cls_startwerte.p_v_default();

            int l_i_anzahl_versuche = 0;
            byte fc_while;
            byte fc_while2;
            byte fc_while3;

            fc_while = 1;
            fc_while2 = 1;
            // The guard loop here holds no checks. It only runs once and ends, so only a p_stop
            // already set on entry skips the build.
            while (fc_while2 == fc_while)
            {
                fc_while2 += 1;
            }
            fc_while2 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                fc_while = 0;
            }

            fc_while3 = 1;
            while (fc_while3 == fc_while)
            {
                pr_liste_dt_suchkriterien = null;
                // The list holds the five tables in this order: invoice, seller, buyer, invoice
                // lines, notes.
                pr_liste_dt_suchkriterien = new List<DataTable>();

                pr_dt_suchkriterien_rechnung = null;
                pr_dt_suchkriterien_rechnung = new DataTable();

                pr_dt_suchkriterien_verkaeufer = null;
                pr_dt_suchkriterien_verkaeufer = new DataTable();

                pr_dt_suchkriterien_kaeufer = null;
                pr_dt_suchkriterien_kaeufer = new DataTable();

                pr_dt_suchkriterien_positionen = null;
                pr_dt_suchkriterien_positionen = new DataTable();

                pr_dt_suchkriterien_notiz = null;
                pr_dt_suchkriterien_notiz = new DataTable();

                pr_liste_dt_suchkriterien.Add(pr_dt_suchkriterien_rechnung);
                pr_liste_dt_suchkriterien.Add(pr_dt_suchkriterien_verkaeufer);
                pr_liste_dt_suchkriterien.Add(pr_dt_suchkriterien_kaeufer);
                pr_liste_dt_suchkriterien.Add(pr_dt_suchkriterien_positionen);
                pr_liste_dt_suchkriterien.Add(pr_dt_suchkriterien_notiz);

                // Columns.Add with only a name creates string columns, so the type tag is stored
                // as text and not as a Type. The three values of each Rows.Add call below fill
                // these columns in order.
                foreach (DataTable l_df_dt in pr_liste_dt_suchkriterien)
                {
                    l_df_dt.Columns.Add("tabellenname");
                    l_df_dt.Columns.Add("spaltenname");
                    l_df_dt.Columns.Add("datentyp");
                }

                // Each table is filled in its own try block, and the counter runs from 1 to 5
                // across the blocks; an exception while filling the buyer table, for example, is
                // reported as "3". A catch sets p_stop from p_f_err's result, but the later blocks
                // still run because nothing inside the loop checks p_stop.
                try
                {
                    l_i_anzahl_versuche += 1;

                    pr_dt_suchkriterien_rechnung.Rows.Add(pc_txt.db_dt_INVOICE, "invoice_number", "text");
                    pr_dt_suchkriterien_rechnung.Rows.Add(pc_txt.db_dt_INVOICE, "invoice_issue_date", "date");
                    pr_dt_suchkriterien_rechnung.Rows.Add(pc_txt.db_dt_INVOICE, "invoice_type_code", "text");
                    pr_dt_suchkriterien_rechnung.Rows.Add(pc_txt.db_dt_INVOICE, "invoice_currency_code", "text");
                    pr_dt_suchkriterien_rechnung.Rows.Add(pc_txt.db_dt_INVOICE, "buyer_reference", "text");
                    pr_dt_suchkriterien_rechnung.Rows.Add(pc_txt.db_dt_INVOICE, "project_reference", "text");
                    pr_dt_suchkriterien_rechnung.Rows.Add(pc_txt.db_dt_INVOICE, "contract_reference", "text");
                    // The invoice criteria also list the name columns from the seller and buyer
                    // tables. Both rows carry the column name "name" and differ only in their
                    // table constant.
                    pr_dt_suchkriterien_rechnung.Rows.Add(pc_txt.db_dt_SELLER, "name", "text");
                    pr_dt_suchkriterien_rechnung.Rows.Add(pc_txt.db_dt_BUYER, "name", "text");
                }
                catch (Exception exp)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exp, false, true, false, string.Format("{0}", l_i_anzahl_versuche));
                }

                try
                {
                    l_i_anzahl_versuche += 1;

                    // The seller criteria cover three database tables: the seller itself, its
                    // contact and its postal address.
                    pr_dt_suchkriterien_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER, "name", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER, "trading_name", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER, "identifier", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER, "legal_registration_identifier", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER, "vat_identifier", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER, "tax_registration_identifier", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER, "additional_legal_information", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER, "electronic_address", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER_CONTACT, "point", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER_CONTACT, "telephone_number", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER_CONTACT, "email_address", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER_POSTAL_ADDRESS, "address_line_1", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER_POSTAL_ADDRESS, "address_line_2", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER_POSTAL_ADDRESS, "address_line_3", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER_POSTAL_ADDRESS, "post_code", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER_POSTAL_ADDRESS, "city", "text");

                }
                catch (Exception exp)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exp, false, true, false, string.Format("{0}", l_i_anzahl_versuche));
                }

                try
                {
                    l_i_anzahl_versuche += 1;

                    // The buyer list mirrors the seller list but has no
                    // tax_registration_identifier and no additional_legal_information.
                    pr_dt_suchkriterien_kaeufer.Rows.Add(pc_txt.db_dt_BUYER, "name", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add(pc_txt.db_dt_BUYER, "trading_name", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add(pc_txt.db_dt_BUYER, "identifier", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add(pc_txt.db_dt_BUYER, "legal_registration_identifier", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add(pc_txt.db_dt_BUYER, "vat_identifier", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add(pc_txt.db_dt_BUYER, "electronic_address", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add(pc_txt.db_dt_BUYER_CONTACT, "point", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add(pc_txt.db_dt_BUYER_CONTACT, "telephone_number", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add(pc_txt.db_dt_BUYER_CONTACT, "email_address", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add(pc_txt.db_dt_BUYER_POSTAL_ADDRESS, "address_line_1", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add(pc_txt.db_dt_BUYER_POSTAL_ADDRESS, "address_line_2", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add(pc_txt.db_dt_BUYER_POSTAL_ADDRESS, "address_line_3", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add(pc_txt.db_dt_BUYER_POSTAL_ADDRESS, "post_code", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add(pc_txt.db_dt_BUYER_POSTAL_ADDRESS, "city", "text");
                }
                catch (Exception exp)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exp, false, true, false, string.Format("{0}", l_i_anzahl_versuche));
                }

                try
                {
                    l_i_anzahl_versuche += 1;

                    // The line criteria span the invoice line, its item information and its item
                    // attributes.
                    pr_dt_suchkriterien_positionen.Rows.Add(pc_txt.db_dt_INVOICE_LINE, "line_note", "text");
                    pr_dt_suchkriterien_positionen.Rows.Add(pc_txt.db_dt_INVOICE_LINE, "line_object_identifier", "text");
                    pr_dt_suchkriterien_positionen.Rows.Add(pc_txt.db_dt_INVOICE_LINE, "referenced_purch_order_line_ref", "text");
                    pr_dt_suchkriterien_positionen.Rows.Add(pc_txt.db_dt_INVOICE_LINE, "buyer_accounting_reference", "text");
                    pr_dt_suchkriterien_positionen.Rows.Add(pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "name", "text");
                    pr_dt_suchkriterien_positionen.Rows.Add(pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "description", "text");
                    pr_dt_suchkriterien_positionen.Rows.Add(pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "sellers_identifier", "text");
                    pr_dt_suchkriterien_positionen.Rows.Add(pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "buyers_identifier", "text");
                    pr_dt_suchkriterien_positionen.Rows.Add(pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "standard_identifier", "text");
                    pr_dt_suchkriterien_positionen.Rows.Add(pc_txt.db_dt_INVOICE_LINE_ITEM_ATTRIBUTES, "attribute_name", "text");
                    pr_dt_suchkriterien_positionen.Rows.Add(pc_txt.db_dt_INVOICE_LINE_ITEM_ATTRIBUTES, "attribute_value", "text");
                }
                catch (Exception exp)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exp, false, true, false, string.Format("{0}", l_i_anzahl_versuche));
                }

                try
                {
                    l_i_anzahl_versuche += 1;

                    // The notes table holds a single searchable column.
                    pr_dt_suchkriterien_notiz.Rows.Add(pc_txt.db_dt_INVOICE_NOTE, "note", "text");
                }
                catch (Exception exp)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exp, false, true, false, string.Format("{0}", l_i_anzahl_versuche));
                }

                fc_while3 += 1;
            }
            fc_while3 = 0;
        }

        /// <summary>
        /// Builds the display-column tables, using the same pattern as the search-criteria build
        /// but with eight tables and a fourth alias column. The counter runs from 1 to 8 across the
        /// try blocks, and a catch sets p_stop without skipping the remaining blocks.
        /// </summary>
        private void pr_v_anzeige_spalten_listen_anlegen()
        {
            cls_startwerte.p_v_default();

            int l_i_anzahl_versuche = 0;
            byte fc_while;
            byte fc_while2;
            byte fc_while3;

            fc_while = 1;
            fc_while2 = 1;
            while (fc_while2 == fc_while)
            {
                fc_while2 += 1;
            }

            fc_while2 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                fc_while = 0;
            }

            fc_while3 = 1;
            while (fc_while3 == fc_while)
            {
                // A new list and new table instances replace the previous ones on every call.
                pr_liste_dt_anzeige_spalten = null;
                pr_liste_dt_anzeige_spalten = new List<DataTable>();

                pr_dt_anzeige_spalten_rechnung = null;
                pr_dt_anzeige_spalten_rechnung = new DataTable();

                pr_dt_anzeige_spalten_verkaeufer = null;
                pr_dt_anzeige_spalten_verkaeufer = new DataTable();

                pr_dt_anzeige_spalten_verkaeufer_adresse = null;
                pr_dt_anzeige_spalten_verkaeufer_adresse = new DataTable();

                pr_dt_anzeige_spalten_kaeufer = null;
                pr_dt_anzeige_spalten_kaeufer = new DataTable();

                pr_dt_anzeige_spalten_kaeufer_adresse = null;
                pr_dt_anzeige_spalten_kaeufer_adresse = new DataTable();

                pr_dt_anzeige_spalten_positionen = null;
                pr_dt_anzeige_spalten_positionen = new DataTable();

                pr_dt_anzeige_spalten_positionen_information = null;
                pr_dt_anzeige_spalten_positionen_information = new DataTable();

                pr_dt_anzeige_spalten_notiz = null;
                pr_dt_anzeige_spalten_notiz = new DataTable();

                // The list order is: invoice, seller, seller address, buyer, buyer address, lines,
                // line item information, notes.
                pr_liste_dt_anzeige_spalten.Add(pr_dt_anzeige_spalten_rechnung);
                pr_liste_dt_anzeige_spalten.Add(pr_dt_anzeige_spalten_verkaeufer);
                pr_liste_dt_anzeige_spalten.Add(pr_dt_anzeige_spalten_verkaeufer_adresse);
                pr_liste_dt_anzeige_spalten.Add(pr_dt_anzeige_spalten_kaeufer);
                pr_liste_dt_anzeige_spalten.Add(pr_dt_anzeige_spalten_kaeufer_adresse);
                pr_liste_dt_anzeige_spalten.Add(pr_dt_anzeige_spalten_positionen);
                pr_liste_dt_anzeige_spalten.Add(pr_dt_anzeige_spalten_positionen_information);
                pr_liste_dt_anzeige_spalten.Add(pr_dt_anzeige_spalten_notiz);

                // Rows added with only three values leave the alias column empty; only the two
                // name rows of the invoice table fill it.
                foreach (DataTable l_df_dt in pr_liste_dt_anzeige_spalten)
                {
                    l_df_dt.Columns.Add("tabellenname");
                    l_df_dt.Columns.Add("spaltenname");
                    l_df_dt.Columns.Add("datentyp");
                    l_df_dt.Columns.Add("alias");
                }

                try
                {
                    l_i_anzahl_versuche += 1;

                    // Every display table begins with an invoice_id row tagged "long", so all
                    // eight tables share that column; the remaining rows are tagged "text" or
                    // "date".
                    pr_dt_anzeige_spalten_rechnung.Rows.Add(pc_txt.db_dt_INVOICE, "invoice_id", "long");
                    pr_dt_anzeige_spalten_rechnung.Rows.Add(pc_txt.db_dt_INVOICE, "invoice_number", "text");
                    pr_dt_anzeige_spalten_rechnung.Rows.Add(pc_txt.db_dt_INVOICE, "invoice_issue_date", "date");
                    pr_dt_anzeige_spalten_rechnung.Rows.Add(pc_txt.db_dt_INVOICE, "invoice_type_code", "text");
                    pr_dt_anzeige_spalten_rechnung.Rows.Add(pc_txt.db_dt_INVOICE, "invoice_currency_code", "text");
                    pr_dt_anzeige_spalten_rechnung.Rows.Add(pc_txt.db_dt_INVOICE, "buyer_reference", "text");
                    pr_dt_anzeige_spalten_rechnung.Rows.Add(pc_txt.db_dt_INVOICE, "project_reference", "text");
                    pr_dt_anzeige_spalten_rechnung.Rows.Add(pc_txt.db_dt_INVOICE, "contract_reference", "text");
                    // Both rows have the column name "name"; within this table, only the aliases
                    // name_seller and name_buyer tell them apart.
                    pr_dt_anzeige_spalten_rechnung.Rows.Add(pc_txt.db_dt_SELLER, "name", "text", "name_seller");
                    pr_dt_anzeige_spalten_rechnung.Rows.Add(pc_txt.db_dt_BUYER, "name", "text", "name_buyer");

                }
                catch (Exception exp)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exp, false, true, false, string.Format("{0}", l_i_anzahl_versuche));
                }

                try
                {
                    l_i_anzahl_versuche += 1;

                    // The seller display table has no name row, since the name is carried in the
                    // invoice table under its alias, and no contact columns.
                    pr_dt_anzeige_spalten_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER, "invoice_id", "long");
                    pr_dt_anzeige_spalten_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER, "trading_name", "text");
                    pr_dt_anzeige_spalten_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER, "identifier", "text");
                    pr_dt_anzeige_spalten_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER, "legal_registration_identifier", "text");
                    pr_dt_anzeige_spalten_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER, "vat_identifier", "text");
                    pr_dt_anzeige_spalten_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER, "tax_registration_identifier", "text");
                    pr_dt_anzeige_spalten_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER, "additional_legal_information", "text");
                    pr_dt_anzeige_spalten_verkaeufer.Rows.Add(pc_txt.db_dt_SELLER, "electronic_address", "text");
                }
                catch (Exception exp)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exp, false, true, false, string.Format("{0}", l_i_anzahl_versuche));
                }

                try
                {
                    l_i_anzahl_versuche += 1;

                    // The address display tables list only address_line_1, post_code, city and
                    // country_code. country_code appears in the display tables but not in the
                    // search criteria.
                    pr_dt_anzeige_spalten_verkaeufer_adresse.Rows.Add(pc_txt.db_dt_SELLER_POSTAL_ADDRESS, "invoice_id", "long");
                    pr_dt_anzeige_spalten_verkaeufer_adresse.Rows.Add(pc_txt.db_dt_SELLER_POSTAL_ADDRESS, "address_line_1", "text");
                    pr_dt_anzeige_spalten_verkaeufer_adresse.Rows.Add(pc_txt.db_dt_SELLER_POSTAL_ADDRESS, "post_code", "text");
                    pr_dt_anzeige_spalten_verkaeufer_adresse.Rows.Add(pc_txt.db_dt_SELLER_POSTAL_ADDRESS, "city", "text");
                    pr_dt_anzeige_spalten_verkaeufer_adresse.Rows.Add(pc_txt.db_dt_SELLER_POSTAL_ADDRESS, "country_code", "text");
                }
                catch (Exception exp)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exp, false, true, false, string.Format("{0}", l_i_anzahl_versuche));
                }

                try
                {
                    l_i_anzahl_versuche += 1;

                    pr_dt_anzeige_spalten_kaeufer.Rows.Add(pc_txt.db_dt_BUYER, "invoice_id", "long");
                    pr_dt_anzeige_spalten_kaeufer.Rows.Add(pc_txt.db_dt_BUYER, "trading_name", "text");
                    pr_dt_anzeige_spalten_kaeufer.Rows.Add(pc_txt.db_dt_BUYER, "identifier", "text");
                    pr_dt_anzeige_spalten_kaeufer.Rows.Add(pc_txt.db_dt_BUYER, "legal_registration_identifier", "text");
                    pr_dt_anzeige_spalten_kaeufer.Rows.Add(pc_txt.db_dt_BUYER, "vat_identifier", "text");
                    pr_dt_anzeige_spalten_kaeufer.Rows.Add(pc_txt.db_dt_BUYER, "electronic_address", "text");
                }
                catch (Exception exp)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exp, false, true, false, string.Format("{0}", l_i_anzahl_versuche));
                }

                try
                {
                    l_i_anzahl_versuche += 1;

                    // The buyer address list matches the seller address list column for column,
                    // with only the table constant changed.
                    pr_dt_anzeige_spalten_kaeufer_adresse.Rows.Add(pc_txt.db_dt_BUYER_POSTAL_ADDRESS, "invoice_id", "long");
                    pr_dt_anzeige_spalten_kaeufer_adresse.Rows.Add(pc_txt.db_dt_BUYER_POSTAL_ADDRESS, "address_line_1", "text");
                    pr_dt_anzeige_spalten_kaeufer_adresse.Rows.Add(pc_txt.db_dt_BUYER_POSTAL_ADDRESS, "post_code", "text");
                    pr_dt_anzeige_spalten_kaeufer_adresse.Rows.Add(pc_txt.db_dt_BUYER_POSTAL_ADDRESS, "city", "text");
                    pr_dt_anzeige_spalten_kaeufer_adresse.Rows.Add(pc_txt.db_dt_BUYER_POSTAL_ADDRESS, "country_code", "text");
                }
                catch (Exception exp)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exp, false, true, false, string.Format("{0}", l_i_anzahl_versuche));
                }

                try
                {
                    l_i_anzahl_versuche += 1;

                    // The line display columns match the line search criteria, with invoice_id
                    // added in front.
                    pr_dt_anzeige_spalten_positionen.Rows.Add(pc_txt.db_dt_INVOICE_LINE, "invoice_id", "long");
                    pr_dt_anzeige_spalten_positionen.Rows.Add(pc_txt.db_dt_INVOICE_LINE, "line_note", "text");
                    pr_dt_anzeige_spalten_positionen.Rows.Add(pc_txt.db_dt_INVOICE_LINE, "line_object_identifier", "text");
                    pr_dt_anzeige_spalten_positionen.Rows.Add(pc_txt.db_dt_INVOICE_LINE, "referenced_purch_order_line_ref", "text");
                    pr_dt_anzeige_spalten_positionen.Rows.Add(pc_txt.db_dt_INVOICE_LINE, "buyer_accounting_reference", "text");
                }
                catch (Exception exp)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exp, false, true, false, string.Format("{0}", l_i_anzahl_versuche));
                }

                try
                {
                    l_i_anzahl_versuche += 1;

                    // The item information display columns match their search criteria with
                    // invoice_id added; the item attribute columns have no display table.
                    pr_dt_anzeige_spalten_positionen_information.Rows.Add(pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "invoice_id", "long");
                    pr_dt_anzeige_spalten_positionen_information.Rows.Add(pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "name", "text");
                    pr_dt_anzeige_spalten_positionen_information.Rows.Add(pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "description", "text");
                    pr_dt_anzeige_spalten_positionen_information.Rows.Add(pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "sellers_identifier", "text");
                    pr_dt_anzeige_spalten_positionen_information.Rows.Add(pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "buyers_identifier", "text");
                    pr_dt_anzeige_spalten_positionen_information.Rows.Add(pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "standard_identifier", "text");
                }
                catch (Exception exp)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exp, false, true, false, string.Format("{0}", l_i_anzahl_versuche));
                }

                try
                {
                    l_i_anzahl_versuche += 1;

                    // The notes display table pairs the shared invoice_id with the note text.
                    pr_dt_anzeige_spalten_notiz.Rows.Add(pc_txt.db_dt_INVOICE_NOTE, "invoice_id", "long");
                    pr_dt_anzeige_spalten_notiz.Rows.Add(pc_txt.db_dt_INVOICE_NOTE, "note", "text");
                }
                catch (Exception exp)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exp, false, true, false, string.Format("{0}", l_i_anzahl_versuche));
                }

                // Raises fc_while3 to 2, which ends the single pass.
                fc_while3 += 1;
            }

            fc_while3 = 0;
        }
    }
}
