/*
 * Searches invoices in the database and shows the matches in the form's grid. pr_f_db_suche_v3 and
 * pr_f_db_suche_v4 turn the search input into SQL and return the distinct matching invoice ids.
 * pr_f_daten_auslesen fetches the display columns of one table for a list of ids.
 * pr_f_daten_fuer_anzeige_erweitert_auslesen calls it per table and flattens the results into one
 * row per invoice, which pr_v_tabelle_anzeigen binds to dgv. Every step reports problems through
 * the shared flag cls_statics.p_eigenschaften.p_stop and leaves its single-pass loop once that
 * flag is true; the shared connection is opened on demand and closed only when a caller passes
 * true.
 */
namespace pelronor
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.Timers;

    public partial class frm_suche_02 : Form
    {
        /// <summary>
        /// Builds the extended display table for the ids in the field pr_liste_invoice_id_gesamt:
        /// one row per id, holding the invoice table's columns followed by the columns of every sub
        /// table that returned data. It returns null when the run is stopped or no invoice rows
        /// were read; otherwise it returns a copy of the flattened table. As a side effect,
        /// pr_liste_dt_suchergebnisse and the pr_dt_ergebnis_* fields are replaced with this run's
        /// per-table results.
        /// </summary>
        private DataTable pr_f_daten_fuer_anzeige_erweitert_auslesen(bool l_datenbank_verbindung_schliessen)
        {
            /*
              Daten für Anzeige erweitert auslesen Schritt 1 :: Daten der Hauptrechnung auslesen
              Daten für Anzeige erweitert auslesen Schritt 2 :: Daten der untergeordneten Tabellen anhängen
            */

            cls_startwerte.p_v_default();
            DataTable dt_daten = null;
            List<object> liste_items_in_einer_zeile = null;
            string tabellenname_auswahl = null;
            string spaltenname_auswahl = null;
            string ueberschrift_auswahl = null;
            long invoice_id_vergleich = 0;
            int anzahl_rechnungen = 0;
            bool datenbankverbindung_erfolgreich = false;
            bool zeile_gefunden = false;
            bool tabelle_gefunden = false;
            bool invoice_body_exists = false;
            int anzahl_spaltennamen = 0;
            int index_spalte = 0;
            int index_spalte_letzte = 0;
            int spaltennummer = 0;
            int err_i = 0;
            DataTable dt_rueckgabe = null;
            int err_schritt_2 = 0;
            byte durchlauf_c_01 = 0;
            byte durchlauf_c_02 = 0;
            byte durchlauf_gesamt = 0;





            dt_rueckgabe = null;    // return value clear
            // With both counters at 1, the for loop below runs exactly once, because
            // durchlauf_c_02 becomes 2 after the first pass. Setting durchlauf_c_01 to 0 skips the
            // loop entirely. A break anywhere inside jumps straight to the cleanup after the loop,
            // so the loop works as a block that can be left early.
            durchlauf_c_01 = 1;
            durchlauf_c_02 = 1;
            durchlauf_gesamt = 1;


            // A stop raised earlier by any other step keeps this whole read from running, and the
            // method then returns null.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                durchlauf_c_01 = 0;
            }
            for (durchlauf_c_02 = 1; durchlauf_c_02 == durchlauf_c_01; durchlauf_c_02++)
            {
                /*
				 * Suchvorgang laufen lassen
				 */
                if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection.State != ConnectionState.Open)
                {
                    // The shared connection is opened only when it is not already open. A failed
                    // open is reported with the current step counter err_schritt_2 as its
                    // identifier. The method leaves only if that report returns true for the stop
                    // flag.
                    datenbankverbindung_erfolgreich = false;
                    datenbankverbindung_erfolgreich = cls_fb_code.p_f_fb_db_oeffnen();
                    err_schritt_2++;
                    if (datenbankverbindung_erfolgreich == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true,false, string.Format("{0}", err_schritt_2));
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }
                /*
				 * liste_dt_suchergebnisse initialisieren
				 */
                pr_liste_dt_suchergebnisse = null;
                // A fresh list is created on each run, so tables from an earlier search never mix
                // into the result. The order of tables in this list sets the column order of the
                // flattened table, since headers and row cells are both produced by walking the
                // list in the same order.
                pr_liste_dt_suchergebnisse = new List<DataTable>();
                /*
				 * Schritt 1 :: Daten der Hauptrechnung auslesen
				 */
                pr_dt_ergebnis_rechnung = null;
                // The invoice table is the one mandatory table. A null result here, which
                // pr_f_daten_auslesen gives for no rows, an empty id list or a failed query, is
                // reported as an error. For the sub tables below, a null result only leaves that
                // table out.
                pr_dt_ergebnis_rechnung = pr_f_daten_auslesen(pr_liste_invoice_id_gesamt, pr_dt_anzeige_spalten_rechnung, pc_txt.db_dt_INVOICE, false);    // Anzeige erweitert
                err_schritt_2++;
                if (pr_dt_ergebnis_rechnung == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true,false, string.Format("{0}", err_schritt_2));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                try
                {
                    err_i++;
                    // The TableName does two jobs: it prefixes every header of this table, and the
                    // row building below checks it by name. "Rechnung" marks the one table whose
                    // first column, the invoice id, is kept.
                    pr_dt_ergebnis_rechnung.TableName = "Rechnung";
                }
                catch (Exception err)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true,false, string.Format("{0}", err_i));
                }
                // liste_dt_suchergebnisse erste Tabelle hinzufuegen
                pr_liste_dt_suchergebnisse.Add(pr_dt_ergebnis_rechnung);
                anzahl_rechnungen = 0;
                // With zero invoice rows, the loop is left before dt_rueckgabe is assigned, so
                // null is returned even though the list already holds the invoice table.
                anzahl_rechnungen = pr_dt_ergebnis_rechnung.Rows.Count;
                if (anzahl_rechnungen == 0)
                {
                    break;
                }
                /*
				 * Schritt 2 :: Daten der untergeordneten Tabellen anhängen
				 */
                pr_dt_ergebnis_verkaeufer = null;
                // Each sub table is queried with the same id list and its own display column
                // table. When the result is null, the table is not added to the list, so the
                // flattened table then has no columns at all for it.
                pr_dt_ergebnis_verkaeufer = pr_f_daten_auslesen(pr_liste_invoice_id_gesamt, pr_dt_anzeige_spalten_verkaeufer, pc_txt.db_dt_SELLER, false);   // Anzeige erweitert
                if (pr_dt_ergebnis_verkaeufer != null)
                {
                    try
                    {
                        err_i++;
                        // This name becomes the first line of every header from this table, e.g.
                        // Verkäufer, then a line break, then the translated column name.
                        pr_dt_ergebnis_verkaeufer.TableName = "Verkäufer";
                    }
                    catch (Exception err)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true,false, string.Format("{0}", err_i));
                    }
                    // liste_dt_suchergebnisse hinzufuegen
                    pr_liste_dt_suchergebnisse.Add(pr_dt_ergebnis_verkaeufer);
                }
                pr_dt_ergebnis_verkaeufer_adresse = null;
                // The seller address follows the same pattern: the table is skipped when the query
                // returns nothing.
                pr_dt_ergebnis_verkaeufer_adresse = pr_f_daten_auslesen(pr_liste_invoice_id_gesamt, pr_dt_anzeige_spalten_verkaeufer_adresse, pc_txt.db_dt_SELLER_POSTAL_ADDRESS, false);   // Anzeige erweitert
                if (pr_dt_ergebnis_verkaeufer_adresse != null)
                {
                    try
                    {
                        err_i++;
                        pr_dt_ergebnis_verkaeufer_adresse.TableName = "Verkäufer Adresse";
                    }
                    catch (Exception err)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err,false,true,false, string.Format("{0}", err_i));
                    }
                    // liste_dt_suchergebnisse hinzufuegen
                    pr_liste_dt_suchergebnisse.Add(pr_dt_ergebnis_verkaeufer_adresse);
                }
                pr_dt_ergebnis_kaeufer = null;
                // The buyer data is handled the same way, and it lands after the seller columns in
                // the flattened table.
                pr_dt_ergebnis_kaeufer = pr_f_daten_auslesen(pr_liste_invoice_id_gesamt, pr_dt_anzeige_spalten_kaeufer, pc_txt.db_dt_BUYER, false);    // Anzeige erweitert
                if (pr_dt_ergebnis_kaeufer != null)
                {
                    try
                    {
                        err_i++;
                        pr_dt_ergebnis_kaeufer.TableName = "Käufer";
                    }
                    catch (Exception err)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err,false,true,false, string.Format("{0}", err_i));
                    }
                    // liste_dt_suchergebnisse hinzufuegen
                    pr_liste_dt_suchergebnisse.Add(pr_dt_ergebnis_kaeufer);
                }
                pr_dt_ergebnis_kaeufer_adresse = null;
                // The buyer address is handled the same way as the other sub tables.
                pr_dt_ergebnis_kaeufer_adresse = pr_f_daten_auslesen(pr_liste_invoice_id_gesamt, pr_dt_anzeige_spalten_kaeufer_adresse, pc_txt.db_dt_BUYER_POSTAL_ADDRESS, false);  // Anzeige erweitert
                if (pr_dt_ergebnis_kaeufer_adresse != null)
                {
                    try
                    {
                        err_i++;
                        pr_dt_ergebnis_kaeufer_adresse.TableName = "Käufer Adresse";
                    }
                    catch (Exception err)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true,false, string.Format("{0}", err_i));
                    }
                    // liste_dt_suchergebnisse hinzufuegen
                    pr_liste_dt_suchergebnisse.Add(pr_dt_ergebnis_kaeufer_adresse);
                }
                pr_dt_ergebnis_positionen = null;
                // The flattening below uses only the first matching row of each table per invoice.
                // For an invoice with several lines, the grid therefore shows just one of them.
                pr_dt_ergebnis_positionen = pr_f_daten_auslesen(pr_liste_invoice_id_gesamt, pr_dt_anzeige_spalten_positionen, pc_txt.db_dt_INVOICE_LINE, false);    // Anzeige erweitert
                if (pr_dt_ergebnis_positionen != null)
                {
                    try
                    {
                        err_i++;
                        pr_dt_ergebnis_positionen.TableName = "Positionen";
                    }
                    catch (Exception err)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true,false, string.Format("{0}", err_i));
                    }
                    // liste_dt_suchergebnisse hinzufuegen
                    pr_liste_dt_suchergebnisse.Add(pr_dt_ergebnis_positionen);
                }
                pr_dt_ergebnis_positionen_information = null;
                // The line details follow the same single-row rule as the lines above.
                pr_dt_ergebnis_positionen_information = pr_f_daten_auslesen(pr_liste_invoice_id_gesamt, pr_dt_anzeige_spalten_positionen_information, pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, false);  // Anzeige erweitert
                if (pr_dt_ergebnis_positionen_information != null)
                {
                    try
                    {
                        err_i++;
                        pr_dt_ergebnis_positionen_information.TableName = "Positionen Details";
                    }
                    catch (Exception err)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err,false,true, false, string.Format("{0}", err_i));
                    }
                    // liste_dt_suchergebnisse hinzufuegen
                    pr_liste_dt_suchergebnisse.Add(pr_dt_ergebnis_positionen_information);
                }
                pr_dt_ergebnis_notiz = null;
                // The notes table is also reduced to its first matching row per invoice.
                pr_dt_ergebnis_notiz = pr_f_daten_auslesen(pr_liste_invoice_id_gesamt, pr_dt_anzeige_spalten_notiz, pc_txt.db_dt_INVOICE_NOTE, false);     // Anzeige erweitert
                if (pr_dt_ergebnis_notiz != null)
                {
                    try
                    {
                        err_i++;
                        pr_dt_ergebnis_notiz.TableName = "Notizen";
                    }
                    catch (Exception err)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true,false, string.Format("{0}", err_i));
                    }
                    // liste_dt_suchergebnisse hinzufuegen
                    pr_liste_dt_suchergebnisse.Add(pr_dt_ergebnis_notiz);
                }
                /* 
				 * jede gefundene invoice_id durchgehen und Daten in Tabelle neu aufschreiben
				 * Tabelle hat alle untergeordneten Tabellen als Spalten
				 */
                dt_daten = null;
                // This is the flattened target table: one column per display column of every
                // collected table, and one row per invoice id.
                dt_daten = new DataTable();
                try
                {
                    err_i++;
                    // alle verschiedenen Spaltenüberschriften anlegen
                    foreach (DataTable tabelle in pr_liste_dt_suchergebnisse)
                    {
                        tabellenname_auswahl = string.Empty;
                        tabellenname_auswahl = tabelle.TableName;
                        foreach (DataColumn spalte in tabelle.Columns)
                        {
                            spaltenname_auswahl = string.Empty;
                            spaltenname_auswahl = spalte.ColumnName;
                            // Sub tables carry invoice_id only to link their rows, so the header
                            // keeps that column for the invoice table alone and the id appears
                            // once. The row building below drops index 0 of each sub table rather
                            // than checking the name. Headers and cells therefore stay aligned
                            // only while invoice_id is the first column of every sub table's
                            // result.
                            if (spaltenname_auswahl == "invoice_id")
                            {
                                if (tabellenname_auswahl != "Rechnung")
                                {
                                    continue;
                                }
                            }
                            ueberschrift_auswahl = null;
                            // The header text is the table name, a CR LF line break, and the
                            // translated column name. Since Columns.Add rejects a name that
                            // already exists, a repeated header throws, and the catch below
                            // reports it.
                            ueberschrift_auswahl = tabellenname_auswahl + "\r\n" + pr_f_spaltennamen_uebersetzung(spaltenname_auswahl);
                            // Source columns ending in _date get the DateTime type, so Rows.Add
                            // converts their cell values to DateTime. Every other column keeps the
                            // default string type of Columns.Add.
                            if (spaltenname_auswahl.EndsWith("_date") == true)
                            {
                                dt_daten.Columns.Add(ueberschrift_auswahl).DataType = typeof(DateTime);
                            }
                            else
                            {
                                dt_daten.Columns.Add(ueberschrift_auswahl);
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err,false,true,false, string.Format("{0}", err_i));
                }
                try
                {
                    // Rows are written in the order of pr_liste_invoice_id_gesamt, not in the
                    // order the queries returned them. For each id, every collected table
                    // contributes its cells in list order.
                    err_i++;
                    // alle invoice_ids durchgehen und in einzelnen Zeilen schreiben
                    foreach (long invoice_id_auswahl in pr_liste_invoice_id_gesamt)
                    {
                        liste_items_in_einer_zeile = null;
                        liste_items_in_einer_zeile = new List<object>();
                        foreach (DataTable tabelle in pr_liste_dt_suchergebnisse)
                        {
                            tabellenname_auswahl = string.Empty;
                            tabellenname_auswahl = tabelle.TableName;
                            /*
                             * in einzelnen Tabellen die Reihe mit der invoice_id suchen
                             * wenn nicht gefunden, dann alle Zellen mit string.Empty fuellen
                             */
                            // Tabellenzaehler zuruecksetzen
                            spaltennummer = 0;
                            zeile_gefunden = false;
                            tabelle_gefunden = false;
                            // This is a linear search per table and per id. reihe[0] is taken as
                            // the invoice id, so every result must hold the id in its first
                            // column. A value that cannot convert to a long throws, and the outer
                            // catch then ends the row building for all remaining ids.
                            foreach (DataRow reihe in tabelle.Rows)
                            {
                                if (zeile_gefunden == true)
                                {
                                    break;
                                }
                                invoice_id_vergleich = 0;
                                invoice_id_vergleich = Convert.ToInt64(reihe[0]);
                                if (invoice_id_vergleich == invoice_id_auswahl)
                                {
                                    tabelle_gefunden = true;
                                    // Copies every cell of the matching row except index 0 of a
                                    // sub table. For example, a seller row (7, A, B) for id 7 adds
                                    // A and B, while an invoice row (7, X) adds 7 and X.
                                    foreach (object zelle in reihe.ItemArray)
                                    {
                                        if (spaltennummer == 0)
                                        {
                                            if (tabellenname_auswahl != "Rechnung")
                                            {
                                                spaltennummer++;
                                                continue;
                                            }
                                        }
                                        liste_items_in_einer_zeile.Add(zelle);
										spaltennummer++;
                                    }
                                    // Only the first matching row is taken. The check at the top
                                    // of the row loop guards the same rule.
                                    zeile_gefunden = true;
                                    break;
                                }
                            }
                            // When a table has no row for this id, the row is padded with empty
                            // strings, one per cell the table would have given. That is
                            // Columns.Count cells for the invoice table and Columns.Count minus 1
                            // for a sub table; for example, 4 columns give 3 empty cells. This
                            // keeps the cells of later tables under their own headers.
                            if (tabelle_gefunden == false)
                            {
                                index_spalte = 0;
                                if (tabellenname_auswahl == "Rechnung")
                                {
                                    index_spalte = 0;
                                }
                                else
                                {
                                    index_spalte = 1;
                                }
                                index_spalte_letzte = tabelle.Columns.Count;
                                for (anzahl_spaltennamen = index_spalte; anzahl_spaltennamen < index_spalte_letzte; anzahl_spaltennamen++)
                                {
                                    liste_items_in_einer_zeile.Add(string.Empty);
                                }
                                anzahl_spaltennamen = 0;
                            }
                        }
                        /*
						 * neue Reihe in erste Tabelle aufnehmen
						 */
                        try
                        {
                            err_i++;
                            invoice_body_exists = false;
                            // Rows.Add maps the list by position onto dt_daten's columns. If it
                            // throws, for instance on a value that does not fit a column's type,
                            // invoice_body_exists stays false. That is then reported as a stop
                            // error, and the loop over the remaining ids ends.
                            dt_daten.Rows.Add(liste_items_in_einer_zeile.ToArray());
                            invoice_body_exists = true;
                        }
                        catch (Exception err)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", err_i));
                        }
                        err_schritt_2++;
                        if (invoice_body_exists == false)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", err_schritt_2));
                        }
                        if (cls_statics.p_eigenschaften.p_stop == true)
                        {
                            break;
                        }
                    }
                }
                catch (Exception err)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err,false,true,false, string.Format("{0}", err_i));
                }
                // A copy is returned because dt_daten is disposed after the loop. If building
                // failed partway, the copy still holds the headers and the rows added so far.
                dt_rueckgabe = dt_daten.Copy();
            }
            durchlauf_gesamt = 0;   // Pfeil up
            // The connection is closed only on request. The calls to pr_f_daten_auslesen above all
            // pass false, so the connection stays open across all the table queries.
            if (l_datenbank_verbindung_schliessen == true)
            {
                datenbankverbindung_erfolgreich = false;
                datenbankverbindung_erfolgreich = cls_fb_code.p_f_fb_db_schliessen();
            }
            // ausgelagerterte Datensaetze schliessen
            dt_daten = cls_dispose.p_f_dispose_datatable(dt_daten);
            dt_daten = null;
            return dt_rueckgabe;
        }


        /// <summary>
        /// Shows a table in dgv through p_binding_source_dgv, creating the binding source and
        /// attaching it to the grid on first use. A null or empty table gives an empty grid through
        /// pr_v_leere_tabelle. Otherwise the grid is rebound with layout and binding suspended,
        /// sized, and the number of rows is written to lbl_meldung.
        /// </summary>
        private void pr_v_tabelle_anzeigen(DataTable l_tabelle)
		{
			cls_startwerte.p_v_default();
            int anzahl_reihen_dataset = 0;
            int err_i = 0;
			//=======================Code-Anfang========================
			// Tabelle anzeigen
			if (this.p_binding_source_dgv == null)
			{
				// The binding source is created lazily and kept in the form property, so later
				// calls rebind the same object instead of creating a new one each time.
				this.p_binding_source_dgv = new BindingSource();
			}
			// The grid is attached to the binding source only once here. The rebinding further
			// down detaches it and attaches it again on every non-empty call.
			if (dgv.DataSource == null)
			{
				try
				{
                    err_i++;
					dgv.DataSource = this.p_binding_source_dgv;
				}
				catch (Exception err)
				{
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err,false,true,false, string.Format("{0}", err_i));
				}
			}
			// A null table and a table without rows both end in pr_v_leere_tabelle. Only the null
			// case skips the ClearSelection call at the end.
			if (l_tabelle == null)
			{
				this.pr_v_leere_tabelle(this.p_binding_source_dgv, dgv);
			}
			else
			{
				anzahl_reihen_dataset = 0;
				anzahl_reihen_dataset = l_tabelle.Rows.Count;
				if (l_tabelle.Rows.Count == 0)
				{
					this.pr_v_leere_tabelle(this.p_binding_source_dgv, dgv);
				}
				else
				{
					// Binding and layout stay suspended while the data source is swapped, so the
					// grid does not react to each intermediate state. Both are resumed at the end,
					// once the columns and rows have been sized.
					this.p_binding_source_dgv.SuspendBinding();
                    dgv.SuspendLayout();
                    try
                    {
                        err_i++;
                        // Automatic column and row sizing and cell wrapping are turned off during
                        // the swap, so nothing is measured while the new table is bound. Wrapping
                        // is switched back on afterwards, and rows are then sized once by
                        // pr_v_auto_resize_rows_all_headers.
                        dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                        dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                        dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                    }
                    catch (Exception err)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", err_i));
                    }
                    // Header visual styles are off while binding and are turned on again right
                    // after the new data source is in place.
                    dgv.EnableHeadersVisualStyles = false;
                    // reset needed ==> !!! otherwise no new line gets displayed !!!
                    this.p_binding_source_dgv.DataSource = null;
					this.p_binding_source_dgv.DataSource = l_tabelle;
                    // Mono: das DataGridView legt seine Spalten nur an, wenn seine DataSource gesetzt wird, nicht bei einer neuen Liste der BindingSource
                    dgv.DataSource = null;
                    dgv.DataSource = this.p_binding_source_dgv;
                    try
                    {
                        err_i++;
                        dgv.EnableHeadersVisualStyles = true;
                        dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    }
                    catch (Exception err)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", err_i));
                    }
                    // ResetBindings(true) signals that the schema changed, so bound controls
                    // rebuild their columns for the new table. The last column is then set to fill
                    // the remaining width, and rows are sized to their wrapped text.
                    this.p_binding_source_dgv.ResetBindings(true);
                    this.pr_v_letzte_dgv_spalte_auf_fill_setzen(dgv);
                    this.pr_v_auto_resize_rows_all_headers();
                    this.p_binding_source_dgv.ResumeBinding();
                    dgv.ResumeLayout();
                    // The count is the table's row count, which for a table from
                    // pr_f_daten_fuer_anzeige_erweitert_auslesen is one per invoice id.
                    this.lbl_meldung.Text = l_tabelle.Rows.Count + " E-Rechnung(en) gefunden.";
				}
				// Runs after a rebind and after an empty but non-null table, so no cell stays
				// selected.
				dgv.ClearSelection();
			}
			return;
		}

        /// <summary>
        /// Daten zur liste_invoice_id_gesamt aus der Datenbank auslesen
        /// </summary>
        /// <param name="l_liste_invoice_id_gesamt">Liste aller Rechnungen</param>
        /// <param name="l_dt_anzeige_spalten">Anzeigespalten aller jeweiligen tabellen</param>
        /// <param name="l_tabellenname">Tabellenname aller Verknüpfungstabellen</param>
        /// <param name="l_datenbank_verbindung_schliessen"> datenbank verbindung wird geschlossen</param>
        /// <returns>datenquelle mit den anzeigespalten aller invoice_ids</returns>
        private DataTable pr_f_daten_auslesen(List<long> l_liste_invoice_id_gesamt, DataTable l_dt_anzeige_spalten, string l_tabellenname, bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();
            DataTable dt_daten = null;
            string sql_anweisung_first_part = null;
            string sql_anweisung_second_part_spaltennamen = null;
            string sql_anweisung_third_part = null;
            string sql_anweisung_vierter_teil = null;
            string sql_anweisung_fuenfter_teil = null;
            string sql_anweisung_sechster_teil = null;
            string sql_anweisung_komplett = null;
            string beschriftung_spalten_alias = null;
            string tabellenname_vergleich = null;
            string spaltenname_vergleich = null;
            int anzahl_invoice_ids = 0;
            bool datenbankverbindung_erfolgreich = false;
            DataTable dt_return_value = null;
            int err_schritt_2 = 0;
            byte durchlauf_eine_schleife_01 = 0;
            byte durchlauf_eine_schleife_02 = 0;
            byte durchlauf_zwei_schleifen = 0;

            dt_return_value = null;    // clear return value
            durchlauf_eine_schleife_01 = 1;
            durchlauf_eine_schleife_02 = 1;
            // This first single-pass loop only checks the inputs. A null display column table and
            // an empty table name are reported with step numbers 1 and 2. If either report sets
            // the stop flag, the second loop is skipped and null is returned.
            for (; durchlauf_eine_schleife_02 == durchlauf_eine_schleife_01; durchlauf_eine_schleife_02++)
            {
                err_schritt_2++;
                if (l_dt_anzeige_spalten == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true,false, string.Format("{0}", err_schritt_2));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                err_schritt_2++;
                if (string.IsNullOrEmpty(l_tabellenname) == true)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true,false, string.Format("{0}", err_schritt_2));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            durchlauf_eine_schleife_02 = 0;   // Pfeil up
            // The main loop runs once unless the stop flag is set, whether by the checks above or
            // by any earlier code.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                durchlauf_eine_schleife_01 = 0;
            }
            for (durchlauf_zwei_schleifen = 1; durchlauf_zwei_schleifen == durchlauf_eine_schleife_01; durchlauf_zwei_schleifen++)
            {
                /*
                 * Suchvorgang laufen lassen
                 */
                if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection.State != ConnectionState.Open)
                {
                    datenbankverbindung_erfolgreich = false;
                    datenbankverbindung_erfolgreich = cls_fb_code.p_f_fb_db_oeffnen();
                    err_schritt_2++;
                    if (datenbankverbindung_erfolgreich == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true,false, string.Format("{0}", err_schritt_2));
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }
                // A null or empty id list and a display column table without rows are not treated
                // as errors. The loop simply ends and null is returned, just as for a query
                // without rows.
                if (l_liste_invoice_id_gesamt == null)
                {
                    break;
                }
                anzahl_invoice_ids = 0;
                anzahl_invoice_ids = l_liste_invoice_id_gesamt.Count;
                if (anzahl_invoice_ids == 0)
                {
                    break;
                }
                anzahl_invoice_ids = 0;
                anzahl_invoice_ids = l_dt_anzeige_spalten.Rows.Count;
                if (anzahl_invoice_ids == 0)
                {
                    break;
                }
                sql_anweisung_first_part = string.Empty;
                sql_anweisung_first_part = "SELECT ";
                sql_anweisung_second_part_spaltennamen = string.Empty;
                // Spaltennamen von durchsuchten Spalten in der Tabelle aneinanderreihen // select-Teil
                foreach (DataRow reihe in l_dt_anzeige_spalten.Rows)
                {
                    // Each display column row supplies a table name, a column name and an optional
                    // alias. Every row is appended as a comma, a space and "T"."c", or as "T"."c"
                    // AS "alias" when the alias is not empty.
                    beschriftung_spalten_alias = string.Empty;
                    beschriftung_spalten_alias = Convert.ToString(reihe["alias"]);
                    tabellenname_vergleich = string.Empty;
                    tabellenname_vergleich = Convert.ToString(reihe["tabellenname"]);
                    spaltenname_vergleich = string.Empty;
                    spaltenname_vergleich = Convert.ToString(reihe["spaltenname"]);
                    if (string.IsNullOrEmpty(Convert.ToString(reihe["alias"])) == true)
                    {
                        sql_anweisung_second_part_spaltennamen = string.Concat(sql_anweisung_second_part_spaltennamen, ", ", "\"", tabellenname_vergleich, "\".\"", spaltenname_vergleich, "\"");
                    }
                    else
                    {
                        sql_anweisung_second_part_spaltennamen = string.Concat(sql_anweisung_second_part_spaltennamen, ", ", "\"", tabellenname_vergleich, "\".\"", spaltenname_vergleich, "\" AS ", "\"", reihe["alias"], "\"");
                    }
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                // Substring(2) removes the leading comma and space, which needs at least one
                // display row; the row count check above ensures that. For example, , "S"."a",
                // "S"."b" AS "x" becomes "S"."a", "S"."b" AS "x".
                sql_anweisung_second_part_spaltennamen = sql_anweisung_second_part_spaltennamen.Substring(2);
                sql_anweisung_third_part = string.Empty;
                sql_anweisung_third_part = " FROM ";
                /*
                 * sql_anweisung_fuenfter_teil Tabellenname zusammensetzen
                 */
                sql_anweisung_fuenfter_teil = string.Empty;
                sql_anweisung_fuenfter_teil = "\"" + l_tabellenname + "\"";
                /* 
                 * sql_anweisung_vierter_teil join
                 */
                sql_anweisung_vierter_teil = string.Empty;
                // The joins to SELLER and BUYER are added only when the caller passes the very
                // same DataTable object as pr_dt_anzeige_spalten_rechnung, because == compares
                // references here and an equal copy gets no joins. With the joins in place, the
                // invoice display columns may also name SELLER and BUYER columns.
                if (l_dt_anzeige_spalten == pr_dt_anzeige_spalten_rechnung)
                {
                    sql_anweisung_vierter_teil = string.Format(" JOIN \"SELLER\" ON \"INVOICE\".\"{0}\" = \"SELLER\".\"{0}\" JOIN \"BUYER\" ON \"BUYER\".\"{0}\" = \"SELLER\".\"{0}\"", "invoice_id");
                }
                /*
                 * sechster Teil where
                 */
                sql_anweisung_sechster_teil = string.Empty;
                // The ids are written as plain numbers into an IN list. For example, ids 3 and 5
                // give , 3, 5, then 3, 5, and finally (3, 5). The list has at least one id,
                // because an empty list already left the loop above.
                foreach (long invoice_id_auswahl in l_liste_invoice_id_gesamt)
                {
                    sql_anweisung_sechster_teil = string.Concat(sql_anweisung_sechster_teil, ", ", invoice_id_auswahl);
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                sql_anweisung_sechster_teil = sql_anweisung_sechster_teil.Substring(2);
                sql_anweisung_sechster_teil = "(" + sql_anweisung_sechster_teil + ")";
                if (string.IsNullOrEmpty(sql_anweisung_sechster_teil) == false)
                {
                    // The filter uses the invoice_id column of the queried table itself, so every
                    // table name passed in must have a column with that name.
                    sql_anweisung_sechster_teil = " WHERE " +
                        "\"" + l_tabellenname + "\"" + "." + "\"" + "invoice_id" + "\"" + " IN " + sql_anweisung_sechster_teil;
                }
                // sql-Anweisung zusammenfuegen
                sql_anweisung_komplett = string.Empty;
                // The parts are joined in the order first, second, third, fifth, fourth, sixth,
                // because the table name must follow FROM before any joins. For a table T without
                // joins, this gives SELECT "T"."a" FROM "T" WHERE "T"."invoice_id" IN (3, 5);
                sql_anweisung_komplett += sql_anweisung_first_part;
                sql_anweisung_komplett += sql_anweisung_second_part_spaltennamen;
                sql_anweisung_komplett += sql_anweisung_third_part;
                sql_anweisung_komplett += sql_anweisung_fuenfter_teil;
                sql_anweisung_komplett += sql_anweisung_vierter_teil;
                sql_anweisung_komplett += sql_anweisung_sechster_teil;
                sql_anweisung_komplett += ";";
                dt_daten = null;
                dt_daten = cls_fb_code.p_f_fb_db_daten_auslesen(sql_anweisung_komplett, false);
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                // A null result, a result without columns and a result without rows all leave
                // dt_return_value null. Callers therefore get the same null for an empty result as
                // for a failed query.
                if (dt_daten == null)
                {
                    break;
                }
                if (dt_daten.Columns.Count == 0)
                {
                    break;
                }
                if (dt_daten.Rows.Count == 0)
                {
                    break;
                }
                // The result is copied because dt_daten is disposed below, before the method
                // returns.
                dt_return_value = dt_daten.Copy();
            }
            durchlauf_zwei_schleifen = 0;   // Pfeil up
            // The connection is closed only when the caller asks. The extended display read calls
            // this method with false so that one open connection serves all of its tables.
            if (l_datenbank_verbindung_schliessen == true)
            {
                datenbankverbindung_erfolgreich = false;
                datenbankverbindung_erfolgreich = cls_fb_code.p_f_fb_db_schliessen();
            }
            // ausgelagerterte Datensaetze schliessen
            dt_daten = cls_dispose.p_f_dispose_datatable(dt_daten);
            dt_daten = null;
            return dt_return_value;
        }


        /// <summary>
        /// Simple search. It runs one query per row of l_dt_suchkriterien, each testing one column
        /// of one table against the same search text, and merges the invoice ids found, so a match
        /// in any criterion counts. It returns null on a set stop flag, a null criteria table or an
        /// empty search text. Otherwise it returns a list of distinct ids, which is empty when
        /// nothing matched.
        /// </summary>
        private List<long> pr_f_db_suche_v3(DataTable l_dt_suchkriterien, string l_gesuchter_text, bool l_datenbank_verbindung_schliessen)
        {
            /*
suchkriterien nach einigen Suchregeln zusammenstecken und die sql-anweisung herstellen
             */

            cls_startwerte.p_v_default();
            DataTable dt_daten = null;
            DateTime ma_date = default(DateTime);
            List<long> liste_invoice_ids_gesamt = null;
            string suchkriterium_datenfeld_typ = null;
            string suchkriterium_datenblock_spalte = null;
            string suchkriterium_sqlzeile_datentyp = null;
            string sql_anweisung_komplett = null;
            long invoice_id = 0;
            int anzahl_rechnungen = 0;
            bool datenbankverbindung_erfolgreich = false;
            bool datum_ist_von_date = false;
            List<long> return_value = null;
            int err_schritt = 0;
            int err_schritt_2 = 0;
            byte durchlauf_eine_schleife_01 = 0;
            byte durchlauf_eine_schleife_02 = 0;
            byte durchlauf_zwei_schleifen = 0;

            return_value = null;    // clear return value
            durchlauf_eine_schleife_01 = 1;
            durchlauf_eine_schleife_02 = 1;
            for (; durchlauf_eine_schleife_02 == durchlauf_eine_schleife_01; durchlauf_eine_schleife_02++)
            {
                err_schritt++;
                if (l_dt_suchkriterien == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true,false, string.Format("{0}", err_schritt));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                err_schritt++;
                if (string.IsNullOrEmpty(l_gesuchter_text))
                {
                    // An empty search text is reported with false as the first argument, unlike
                    // the other reports here. Whether or not that sets the stop flag, the main
                    // loop leaves at once on empty text, so null is returned.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true,false, string.Format("{0}", err_schritt));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            durchlauf_eine_schleife_02 = 0;   // Pfeil up
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                durchlauf_eine_schleife_01 = 0;
            }
            for (durchlauf_zwei_schleifen = 1; durchlauf_zwei_schleifen == durchlauf_eine_schleife_01; durchlauf_zwei_schleifen++)
            {
                if (string.IsNullOrEmpty(l_gesuchter_text))
                {
                    break;
                }
                /*
                 * Suchvorgang laufen lassen
                 */
                if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection.State != ConnectionState.Open)
                {
                    datenbankverbindung_erfolgreich = false;
                    datenbankverbindung_erfolgreich = cls_fb_code.p_f_fb_db_oeffnen();
                    err_schritt++;
                    if (datenbankverbindung_erfolgreich == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true,false, string.Format("{0}", err_schritt));
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }
                /*
				 * liste invoice_ids initialisieren
				 */
                liste_invoice_ids_gesamt = null;
                liste_invoice_ids_gesamt = new List<long>();
                /*
				 * Suche ueber Suchkriterien :: Suche ueber jede Reihe 
				 */
                foreach (DataRow reihe in l_dt_suchkriterien.Rows)
                {
                    /*
                     * Schritt 2 :: sql-Anweisung zusammenstellen
                     */
                    suchkriterium_datenblock_spalte = string.Empty;
                    // The criteria columns are read by position: 0 holds the table name, 1 the
                    // column name, and 2 the kind, "text" or "date".
                    suchkriterium_datenblock_spalte = Convert.ToString(reihe[0]);
                    suchkriterium_datenfeld_typ = string.Empty;
                    suchkriterium_datenfeld_typ = Convert.ToString(reihe[1]);
                    suchkriterium_sqlzeile_datentyp = string.Empty;
                    suchkriterium_sqlzeile_datentyp = Convert.ToString(reihe[2]);
                    sql_anweisung_komplett = string.Empty;
                    if (suchkriterium_sqlzeile_datentyp == "text")
                    {
                        // With case sensitivity on, LIKE with % on both sides matches the text
                        // anywhere in the value, with case as typed. Otherwise CONTAINING is used,
                        // which also matches anywhere but ignores case. Single quotes in the text
                        // are doubled so it stays one SQL string literal; for example, a'b becomes
                        // a''b.
                        if (pr_gross_kleinschreibung_beachten == true)
                        {
                            sql_anweisung_komplett = cls_texte.p_f_format_4_parameter("SELECT \"{0}\" FROM \"{1}\" WHERE \"{2}\" LIKE '%{3}%';",
                            "invoice_id", suchkriterium_datenblock_spalte,
                            suchkriterium_datenfeld_typ, l_gesuchter_text.Replace("'", "''"));
                        }
                        else
                        {
                            sql_anweisung_komplett = cls_texte.p_f_format_4_parameter("SELECT \"{0}\" FROM \"{1}\" WHERE \"{2}\" CONTAINING '{3}';",
                            "invoice_id", suchkriterium_datenblock_spalte,
                            suchkriterium_datenfeld_typ, l_gesuchter_text.Replace("'", "''"));
                        }
                    }
                    else if (suchkriterium_sqlzeile_datentyp == "date")
                    {
                        ma_date = default(DateTime);
                        datum_ist_von_date = false;
                        // A date criterion runs only when the search text parses as a date in the
                        // current culture; otherwise that criteria row is skipped. The query
                        // compares the column with the text as typed, not with the parsed value,
                        // so the database must accept that text as a date literal.
                        datum_ist_von_date = DateTime.TryParse(l_gesuchter_text, out ma_date);
                        if (datum_ist_von_date == false)
                        {
                            continue;
                        }
                        sql_anweisung_komplett = cls_texte.p_f_format_4_parameter("SELECT \"{0}\" FROM \"{1}\" WHERE \"{2}\" = '{3}';",
                            "invoice_id", suchkriterium_datenblock_spalte,
                            suchkriterium_datenfeld_typ, l_gesuchter_text.Replace("'", "''"));
                    }
                    /*
                     * Schritt 3 :: sql-Anweisung absetzen
                     */
                    err_schritt++;
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true,false, string.Format("{0}", err_schritt));
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                    dt_daten = null;
                    // A stop raised by this query skips to the next criteria row, where the check
                    // above reports it and leaves the loop. After the loop, whether it was left
                    // this way or ran out of rows, a still-set flag makes the method return null
                    // instead of a partial list.
                    dt_daten = cls_fb_code.p_f_fb_db_daten_auslesen(sql_anweisung_komplett, false);
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        continue;
                    }
                    /*
                     * Schritt 4 :: sql-Ergebnis in liste_invoice_ids speichern
                     */
                    if (dt_daten == null)
                    {
                        continue;
                    }
                    if (dt_daten.Columns.Count == 0)
                    {
                        continue;
                    }
                    if (dt_daten.Rows.Count == 0)
                    {
                        continue;
                    }
                    try
                    {
                        err_schritt_2++;
                        // Ids from all criteria are merged without repeats, in order of first
                        // appearance. For example, one criterion hitting 4 and 9 and another
                        // hitting 9 and 2 give 4, 9, 2. A value that does not convert to a long is
                        // caught and reported through cls_try.p_f_err.
                        foreach (DataRow reihe_5 in dt_daten.Rows)
                        {
                            invoice_id = 0;
                            invoice_id = Convert.ToInt64(reihe_5[0]);
                            if (liste_invoice_ids_gesamt.Contains(invoice_id) == false)
                            {
                                liste_invoice_ids_gesamt.Add(invoice_id);
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true,false, string.Format("{0}", err_schritt_2));
                    }
                    anzahl_rechnungen = 0;
                    anzahl_rechnungen = liste_invoice_ids_gesamt.Count;
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                // The list is saved as the result only when no stop was raised during the criteria
                // loop.
                return_value = liste_invoice_ids_gesamt;    // return value save
            }
            durchlauf_zwei_schleifen = 0;   // Pfeil up
            /*
			 * Bearbeitung beenden
			 */
            if (l_datenbank_verbindung_schliessen == true)
            {
                datenbankverbindung_erfolgreich = false;
                datenbankverbindung_erfolgreich = cls_fb_code.p_f_fb_db_schliessen();
            }
            // ausgelagerterte Datensaetze schliessen
            dt_daten = cls_dispose.p_f_dispose_datatable(dt_daten);
            dt_daten = null;
            // ausgelagerte listen schliessen
            liste_invoice_ids_gesamt = null;
            return return_value;
        }


        /// <summary>
        /// Extended search. It builds a single query over the invoice table joined to SELLER and
        /// BUYER, with one condition per filled text box, all joined by AND, and returns the
        /// distinct invoice ids it finds. Each box's Tag supplies the table, column and kind
        /// through a cls_suchkriterium. It returns null when the stop flag is set or raised, an
        /// empty list when the query gives nothing, and otherwise the ids.
        /// </summary>
        private List<long> pr_f_db_suche_v4(List<TextBox> l_liste_textboxen, bool l_datenbank_verbindung_schliessen)
        {
            /*
erweiterte Suche
            */
            cls_startwerte.p_v_default();
            cls_suchkriterium suchkriterium = null;
            DataTable dt_daten = null;
            DateTime ma_date = default(DateTime);
            List<long> liste_invoice_ids_gesamt = null;
            string sql_anweisung_first_part = null;
            string sql_anweisung_second_part_spaltennamen = null;
            string sql_anweisung_third_part = null;
            string sql_anweisung_fourth_part = null;
            string sql_anweisung_fifth_part = null;
            string sql_anweisung_sixth_part = null;
            string tabellenname_auswahl = null;
            string spaltenname_auswahl = null;
            string spaltentyp_auswahl = null;
            string suchwort_auswahl = null;
            string sql_anweisung_bestimmtes_suchkriterium = null;
            string sql_anweisung_i_komplett = null;
            long invoice_id_gesamt = 0;
            int anzahl_rechnungen = 0;
            bool datenbankverbindung_erfolgreich = false;
            bool datum_ist_von_date = false;
            List<long> return_value = null;
            int err_schritt_2 = 0;
            byte durchlauf_zwei_schleifen = 0;
            int i = 0;

            return_value = null;    // clear return value
            durchlauf_zwei_schleifen = 1;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                durchlauf_zwei_schleifen = 0;
            }
            // i starts at 1, so the loop runs once only when durchlauf_zwei_schleifen is 1. A stop
            // flag set before the call makes that value 0, which skips the search so that null is
            // returned.
            for (i = 1; i == durchlauf_zwei_schleifen; i++)
            {
                //-----------------engine checker
                if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection.State != ConnectionState.Open)
                {
                    datenbankverbindung_erfolgreich = false;
                    datenbankverbindung_erfolgreich = cls_fb_code.p_f_fb_db_oeffnen();
                    err_schritt_2++;
                    if (datenbankverbindung_erfolgreich == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true,false, string.Format("{0}", err_schritt_2));
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }
                /*
				 * liste invoice_ids initialisieren
				 */
                liste_invoice_ids_gesamt = null;
                liste_invoice_ids_gesamt = new List<long>();
                /*
				 * sql-Anweisung erste Teil zusammenstellen
				 */
                sql_anweisung_first_part = string.Empty;
                sql_anweisung_first_part = "SELECT ";
                /*
				 * sql-Anweisung zweiter Teil spaltennamen
				 */
                sql_anweisung_second_part_spaltennamen = string.Empty;
                // Only the invoice id is selected. Repeats caused by the joins are removed when
                // the rows are collected below.
                sql_anweisung_second_part_spaltennamen = "\"" + pc_txt.db_dt_INVOICE + "\"" + "." + "\"" + "invoice_id" + "\"";
                /* 
				 * sql_anweisung dritter Teil
				 */
                sql_anweisung_third_part = string.Empty;
                sql_anweisung_third_part = " FROM ";
                sql_anweisung_fourth_part = string.Empty;
                sql_anweisung_fourth_part = "\"" + pc_txt.db_dt_INVOICE + "\"";
                /*
				 * sql_anweisung fuenfter Teil
				 */
                sql_anweisung_fifth_part = string.Empty;
                // The joins are always added, so a criterion may name SELLER or BUYER columns.
                // Because these are inner joins, an invoice is found only if it has a SELLER row
                // with its id and a BUYER row with the same id.
                sql_anweisung_fifth_part = string.Format(" JOIN \"SELLER\" ON \"INVOICE\".\"{0}\" = \"SELLER\".\"{0}\" JOIN \"BUYER\" ON \"BUYER\".\"{0}\" = \"SELLER\".\"{0}\"", "invoice_id");
                /*
				 * sechster Teil
				 * 
				 * Der sechste Teil besteht aus dem Block in den einzelnen Suchkriterien
				 */
                sql_anweisung_bestimmtes_suchkriterium = string.Empty;
                sql_anweisung_sixth_part = string.Empty;
                // A box is ignored if it has no text, no Tag, or a Tag whose runtime type is not
                // exactly cls_suchkriterium. The GetType comparison also rejects subclasses.
                foreach (TextBox textbox_mautomarke in l_liste_textboxen)
                {
                    if (string.IsNullOrEmpty(textbox_mautomarke.Text))
                    {
                        continue;
                    }
                    if (textbox_mautomarke.Tag == null)
                    {
                        continue;
                    }
                    if (textbox_mautomarke.Tag.GetType() != typeof(cls_suchkriterium))
                    {
                        continue;
                    }
                    suchkriterium = null;
                    suchkriterium = (cls_suchkriterium)textbox_mautomarke.Tag;
                    tabellenname_auswahl = string.Empty;
                    tabellenname_auswahl = suchkriterium.p_tabellenname;
                    spaltenname_auswahl = string.Empty;
                    spaltenname_auswahl = suchkriterium.p_spaltenname;
                    spaltentyp_auswahl = string.Empty;
                    spaltentyp_auswahl = suchkriterium.p_datentyp;
                    suchwort_auswahl = string.Empty;
                    // Single quotes are doubled so the typed text stays inside one SQL string
                    // literal in every condition built from it.
                    suchwort_auswahl = textbox_mautomarke.Text.Replace("'", "''");
                    /*
					 * sql_anweisung sechster Teil :: eine bestimmte Spalte durchsuchen lassen
					 */
                    sql_anweisung_bestimmtes_suchkriterium = string.Empty;
                    if (spaltentyp_auswahl == "text")
                    {
                        if (pr_gross_kleinschreibung_beachten == true)
                        {
                            sql_anweisung_bestimmtes_suchkriterium = cls_texte.p_f_format_3_parameter("\"{0}\".\"{1}\" LIKE '%{2}%'", tabellenname_auswahl, spaltenname_auswahl, suchwort_auswahl);
                        }
                        else
                        {
                            sql_anweisung_bestimmtes_suchkriterium = cls_texte.p_f_format_3_parameter("\"{0}\".\"{1}\" CONTAINING '{2}'", tabellenname_auswahl, spaltenname_auswahl, suchwort_auswahl);
                        }
                    }
                    else if (spaltentyp_auswahl == "date")
                    {
                        // Date conditions come only from tb_rechnung_vom_bt_2_von and
                        // tb_rechnung_vom_bt_2_bis, which give a >= and a <= bound respectively.
                        // The text must match the short date pattern "d" of de-DE exactly
                        // (dd.MM.yyyy), or the box is skipped. The condition then uses the typed
                        // text and the bare column name, without a table name.
                        if (textbox_mautomarke == tb_rechnung_vom_bt_2_von)
                        {
                            ma_date = default(DateTime);
                            datum_ist_von_date = false;
                            datum_ist_von_date = DateTime.TryParseExact(suchwort_auswahl, "d", (CultureInfo.CreateSpecificCulture("de-DE")), DateTimeStyles.None, out ma_date);
                            if (datum_ist_von_date == false)
                            {
                                continue;
                            }
                            sql_anweisung_bestimmtes_suchkriterium = cls_texte.p_f_format_2_parameter("\"{0}\" >= '{1}'", spaltenname_auswahl, suchwort_auswahl);
                        }
                        else if (textbox_mautomarke == tb_rechnung_vom_bt_2_bis)
                        {
                            ma_date = default(DateTime);
                            datum_ist_von_date = false;
                            datum_ist_von_date = DateTime.TryParseExact(suchwort_auswahl, "d", (CultureInfo.CreateSpecificCulture("de-DE")), DateTimeStyles.None, out ma_date);
                            if (datum_ist_von_date == false)
                            {
                                continue;
                            }
                            sql_anweisung_bestimmtes_suchkriterium = cls_texte.p_f_format_2_parameter("\"{0}\" <= '{1}'", spaltenname_auswahl, suchwort_auswahl);
                        }
                    }
                    err_schritt_2++;
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true,false, string.Format("{0}", err_schritt_2));
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                    /* 
					 * sql_anweisung sechster Teil :: mehrere bestimmte Spalten durchsuchen lassen mit AND verknüpft
					 */
                    if (string.IsNullOrEmpty(sql_anweisung_sixth_part) == true)
                    {
                        // The first condition stands alone and each further one is joined with
                        // AND, so an invoice must match every usable box. For example, a text box
                        // and the from box give "B"."n" CONTAINING 'x' AND "d" >= 'typed date'.
                        sql_anweisung_sixth_part = sql_anweisung_bestimmtes_suchkriterium;
                    }
                    else
                    {
                        sql_anweisung_sixth_part = sql_anweisung_sixth_part + " AND " + sql_anweisung_bestimmtes_suchkriterium;
                    }
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                // When no box gave a condition, no WHERE is added, and the query returns the ids
                // of every invoice that has the joined SELLER and BUYER rows.
                if (string.IsNullOrEmpty(sql_anweisung_sixth_part) == false)
                {
                    sql_anweisung_sixth_part = " WHERE " + sql_anweisung_sixth_part;
                }
                /*
				 * sql-Anweisung zusammenfuegen
				 */
                sql_anweisung_i_komplett = string.Empty;
                sql_anweisung_i_komplett += sql_anweisung_first_part;
                sql_anweisung_i_komplett += sql_anweisung_second_part_spaltennamen;
                sql_anweisung_i_komplett += sql_anweisung_third_part;
                sql_anweisung_i_komplett += sql_anweisung_fourth_part;
                sql_anweisung_i_komplett += sql_anweisung_fifth_part;
                sql_anweisung_i_komplett += sql_anweisung_sixth_part;
                sql_anweisung_i_komplett += ";";
                /*
				 * Schritt 3 :: sql-Anweisung absetzen
				 */
                dt_daten = null;
                dt_daten = cls_fb_code.p_f_fb_db_daten_auslesen(sql_anweisung_i_komplett, true);
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                // An empty result is not an error here: an empty list is returned, which callers
                // can tell apart from the null returned on a stop.
                if (dt_daten == null)
                {
                    return_value = new List<long>();
                    break;
                }
                if (dt_daten.Columns.Count == 0)
                {
                    return_value = new List<long>();
                    break;
                }
                if (dt_daten.Rows.Count == 0)
                {
                    return_value = new List<long>();
                    break;
                }
                /*
				 * Schritt 4 :: sql-Ergebnis in liste_invoice_ids speichern
				 */
                try
                {
                    err_schritt_2++;
                    // Because of the joins, one invoice id can appear in several rows, so each id
                    // is added only once, in order of first appearance.
                    foreach (DataRow reihe_i in dt_daten.Rows)
                    {
                        invoice_id_gesamt = 0;
                        invoice_id_gesamt = Convert.ToInt64(reihe_i[0]);
                        if (liste_invoice_ids_gesamt.Contains(invoice_id_gesamt) == false)
                        {
                            liste_invoice_ids_gesamt.Add(invoice_id_gesamt);
                        }
                    }
                }
                catch (Exception err)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err,false,true,false, string.Format("{0}", err_schritt_2));
                }
                anzahl_rechnungen = 0;
                anzahl_rechnungen = liste_invoice_ids_gesamt.Count;
                // If collecting failed partway, the catch sets the stop flag from cls_try.p_f_err,
                // but the ids gathered so far are still returned.
                return_value = liste_invoice_ids_gesamt;    // return value save
            }
            durchlauf_zwei_schleifen = 0;   // Pfeil up
            /*
			 * Bearbeitung beenden
			 */
            if (l_datenbank_verbindung_schliessen == true)
            {
                // The shared connection is closed only when the caller passes true; otherwise it
                // stays open for the display reads that follow.
                datenbankverbindung_erfolgreich = false;
                datenbankverbindung_erfolgreich = cls_fb_code.p_f_fb_db_schliessen();
            }
            // ausgelagerterte Datensaetze schliessen
            dt_daten = cls_dispose.p_f_dispose_datatable(dt_daten);
            // ausgelagerte suchkritierien schliessen
            suchkriterium = null;
            dt_daten = null;
            // ausgelagerte listen schliessen
            liste_invoice_ids_gesamt = null;
            return return_value;
        }
    }
}
