/*
 * Runs the invoice search of this form against a Firebird database. It first sets up help texts, a
 * column header dictionary, the menu bar and the search mode layout. It then queries invoice ids
 * per search section, merges them into one list, checks the size of that list and reads the
 * display rows for it. The simple search queries only the invoice-level criteria; the extended
 * search also queries the seller, buyer, line and note sections for each non-empty search term.
 * Most methods share a guard idiom: a for loop over a byte runs its body at most once while b_yn
 * is 1, and not at all once the shared flag cls_statics.p_eigenschaften.p_stop is set, so break
 * works as an early exit. Results pass through form fields: section id lists and search terms feed
 * pr_f_invoice_id_listen_auswerten, whose merged list pr_liste_invoice_id_gesamt is then checked
 * and used to build the display SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ns_bits_controls;
using s2industries.ZUGFeRD;
using System.Diagnostics.Eventing.Reader;
using static System.Windows.Forms.LinkLabel;
using PdfSharp.Drawing;
using PdfSharp.Pdf.IO;
using System.Management;

namespace pelronor
{
    public partial class frm_suche_02 : Form
    {

        #region prinzipfunktionen

        /// <summary>
        /// Builds the four help texts for the seller, buyer, line and note search sections and
        /// stores each in its own pr_info_ field; the German sentences are joined with
        /// Environment.NewLine, with a blank line before the closing sentence.
        /// </summary>
        private void pr_v_info_texte_definieren()
        {
            string l_text = null;

            // verkaeufer
            l_text = string.Empty;
            l_text += "Die Suche wird in \"typischen\" Textfeldern zum Abschnitt \"Verkäufer\" durchgeführt." + Environment.NewLine;
            l_text += "Felder wie \"Land\" etc. werden nicht berücksichtigt." + Environment.NewLine;

            l_text += Environment.NewLine;
            l_text += "Jede gefundene E-Rechnung wird mit der ersten Position in der Liste angezeigt.";

            pr_info_verkaeufer = null;
            pr_info_verkaeufer = l_text;

            // kaeufer
            l_text = string.Empty;
            l_text += "Die Suche wird in \"typischen\" Textfeldern zum Abschnitt \"Käufer\" durchgeführt." + Environment.NewLine;
            l_text += "Felder wie \"Land\" etc. werden nicht berücksichtigt." + Environment.NewLine;

            l_text += Environment.NewLine;
            l_text += "Jede gefundene E-Rechnung wird mit der ersten Position in der Liste angezeigt.";

            pr_info_kaeufer = null;
            pr_info_kaeufer = l_text;

            // positionen
            l_text = string.Empty;
            l_text += "Die Suche wird in \"typischen\" Textfeldern zum Abschnitt \"Positionen\" durchgeführt." + Environment.NewLine;
            l_text += "Felder mit Beträgen, \"MwSt\" etc. werden nicht berücksichtigt." + Environment.NewLine;

            l_text += Environment.NewLine;
            l_text += "Jede gefundene E-Rechnung wird mit der ersten Position in der Liste angezeigt.";

            pr_info_positionen = null;
            pr_info_positionen = l_text;

            // notiz
            l_text = string.Empty;
            l_text += "Die Suche wird im Textfeld \"Notiz\" durchgeführt." + Environment.NewLine;

            l_text += Environment.NewLine;
            l_text += "Jede gefundene E-Rechnung wird mit der ersten Position in der Liste angezeigt.";

            pr_info_notiz = null;
            pr_info_notiz = l_text;
        }

        /// <summary>
        /// Rebuilds pr_dic_spaltennamen as a fresh map from lower-case database column names to the
        /// German headers shown to the user. Several keys may share a header, as line_note and note
        /// both map to Notiz, but each key may appear only once because Dictionary.Add throws on a
        /// duplicate key.
        /// </summary>
        private void pr_v_spaltennamen_dic_anlegen()
        {
            cls_startwerte.p_v_default();

            int i_step = 0;

            byte b_yn = 0;    // Ja

            byte b_dnr = 102; // Do not remove.
            b_yn = 1;
            b_dnr = 1;
            while (b_dnr == b_yn)
            {
                b_dnr++;
            }
            b_dnr = 0;

            if (cls_statics.p_eigenschaften.p_stop) { b_yn = 0; }

            // Runs once when no earlier step set the stop flag; otherwise the dictionary is left
            // as it was.
            for (byte b1 = 1; b1 == b_yn; b1++)
            {
                pr_dic_spaltennamen = null;
                pr_dic_spaltennamen = new Dictionary<string, string>();

                // Any exception from the Add calls, such as a repeated key, goes to
                // cls_try.p_f_err with the step counter, and its result becomes the shared stop
                // flag; i_step is raised only once here, so every failure in this block reports
                // step 1.
                try
                {
                    i_step++;
                    // INVOICE erweitert
                    pr_dic_spaltennamen.Add("invoice_id", "ID");
                    pr_dic_spaltennamen.Add("invoice_number", "Rechnungnr");
                    pr_dic_spaltennamen.Add("invoice_issue_date", "Rechnungsdatum");
                    pr_dic_spaltennamen.Add("invoice_type_code", "Rechnungstyp");
                    pr_dic_spaltennamen.Add("invoice_currency_code", "Währung");
                    pr_dic_spaltennamen.Add("buyer_reference", "Leitweg ID");
                    pr_dic_spaltennamen.Add("project_reference", "Projektkennung");
                    pr_dic_spaltennamen.Add("contract_reference", "Vertragsnummer");

                    // SELLER
                    pr_dic_spaltennamen.Add("name", "Name");
                    pr_dic_spaltennamen.Add("name_seller", "Verkäufer");
                    pr_dic_spaltennamen.Add("name_buyer", "Käufer");
                    pr_dic_spaltennamen.Add("trading_name", "Handelsname");
                    pr_dic_spaltennamen.Add("identifier", "Kreditorennr.");
                    pr_dic_spaltennamen.Add("legal_registration_identifier", "Handelsregisternr.");
                    pr_dic_spaltennamen.Add("vat_identifier", "Umsatzsteuer ID");
                    pr_dic_spaltennamen.Add("tax_registration_identifier", "Steuernummer");
                    pr_dic_spaltennamen.Add("additional_legal_information", "Information");
                    pr_dic_spaltennamen.Add("electronic_address", "Email");
                    pr_dic_spaltennamen.Add("address_line_1", "Straße");
                    pr_dic_spaltennamen.Add("post_code", "PLZ");
                    pr_dic_spaltennamen.Add("city", "Ort");
                    pr_dic_spaltennamen.Add("country_code", "Land");

                    // INVOICE_LINE
                    pr_dic_spaltennamen.Add("line_note", "Notiz");
                    pr_dic_spaltennamen.Add("line_object_identifier", "Verkäufer Kennung");
                    pr_dic_spaltennamen.Add("referenced_purch_order_line_ref", "Auftragspositionsnr.");
                    pr_dic_spaltennamen.Add("buyer_accounting_reference", "Kontierungshinweis");
                    pr_dic_spaltennamen.Add("description", "Beschreibung");


                    // anzeige gesuchter spalten im dgv ?
                    pr_dic_spaltennamen.Add("sellers_identifier", "Verkäufer ID");
                    pr_dic_spaltennamen.Add("buyers_identifier", "Käufer ID");
                    pr_dic_spaltennamen.Add("standard_identifier", "Standard ID");

                    pr_dic_spaltennamen.Add("note", "Notiz");
                }
                catch (Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_step)); }
            }

            return;
        }

        /// <summary>
        /// Lets cls_menue_ml_frm_suche_02 build its menu strip for this form, then adds that strip
        /// to the form's controls and registers it as the main menu; a failure while adding is
        /// reported through cls_try.p_f_err, but MainMenuStrip is still assigned afterwards.
        /// </summary>
        private void pr_v_menueleiste_erstellen()
        {
            int i_step = 0;

            cls_menue_ml_frm_suche_02.p_v_ml_erstellen(this);

            try
            {
                i_step++;
                this.Controls.Add(cls_menue_ml_frm_suche_02.p_menueleiste);
            }
            catch (Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_step)); }
            this.MainMenuStrip = cls_menue_ml_frm_suche_02.p_menueleiste;
        }


        /// <summary>
        /// Resets the form to the invoice-level criteria in either search mode. The mode becomes
        /// rechnung, the invoice criteria group is shown and the general group hidden, and the
        /// search box plus all four stored section terms are cleared, so terms from an earlier
        /// extended search are not carried into the next one.
        /// </summary>
        private void pr_v_such_modus_einstellen()
        {
            // Layout is suspended on the form and on the table layout panel so the many Show, Hide
            // and colour changes are applied in one layout pass at the Resume calls below.
            this.SuspendLayout();
            this.tlp_main.SuspendLayout();

            // Simple mode shows only the invoice tab and leaves every tab in the default colour,
            // since there is nothing to switch between.
            if (!this.pr_erweiterte_suche_aktiv)
            {
                this.btn_tab_rechnung.Show();
                this.btn_tab_verkaeufer.Hide();
                this.btn_tab_kaeufer.Hide();
                this.btn_tab_positionen.Hide();
                this.btn_tab_notiz.Hide();

                this.pr_en_suchkriterium_modus = frm_suche_02.pr_suchkriterium_modus.rechnung;

                this.btn_tab_rechnung.BackColor = Control.DefaultBackColor;
                this.btn_tab_verkaeufer.BackColor = Control.DefaultBackColor;
                this.btn_tab_kaeufer.BackColor = Control.DefaultBackColor;
                this.btn_tab_positionen.BackColor = Control.DefaultBackColor;
                this.btn_tab_notiz.BackColor = Control.DefaultBackColor;

                this.grp_suchkriterien_rechnung.Show();
                this.grp_suchkriterien.Hide();

                this.tb_gesuchter_begriff.Text = string.Empty;

                this.pr_gesuchter_begriff_verkaeufer = string.Empty;
                this.pr_gesuchter_begriff_kaeufer = string.Empty;
                this.pr_gesuchter_begriff_positionen = string.Empty;
                this.pr_gesuchter_begriff_notiz = string.Empty;
            }
            else
            {
                // Extended mode shows all five section tabs and marks the invoice tab as the
                // active one with the section heading colour.
                this.btn_tab_rechnung.Show();
                this.btn_tab_verkaeufer.Show();
                this.btn_tab_kaeufer.Show();
                this.btn_tab_positionen.Show();
                this.btn_tab_notiz.Show();

                this.pr_en_suchkriterium_modus = frm_suche_02.pr_suchkriterium_modus.rechnung;

                this.btn_tab_rechnung.BackColor = cls_statics.p_hintergrund_farbe_abschnitt_ueberschrift;
                this.btn_tab_verkaeufer.BackColor = Control.DefaultBackColor;
                this.btn_tab_kaeufer.BackColor = Control.DefaultBackColor;
                this.btn_tab_positionen.BackColor = Control.DefaultBackColor;
                this.btn_tab_notiz.BackColor = Control.DefaultBackColor;

                this.grp_suchkriterien_rechnung.Show();
                this.grp_suchkriterien.Hide();

                this.tb_gesuchter_begriff.Text = string.Empty;

                this.pr_gesuchter_begriff_verkaeufer = string.Empty;
                this.pr_gesuchter_begriff_kaeufer = string.Empty;
                this.pr_gesuchter_begriff_positionen = string.Empty;
                this.pr_gesuchter_begriff_notiz = string.Empty;
            }

            this.tlp_main.ResumeLayout();
            this.ResumeLayout();
        }

        /// <summary>
        /// Simple search: always re-queries the invoice-level ids from the text boxes in
        /// pr_liste_tb_rechnung, passes them through pr_f_invoice_id_listen_auswerten and lets
        /// pr_f_invoice_id_list_gesamt_auswerten decide whether the result may be displayed.
        /// </summary>
        private void pr_v_db_suche_einfach()
        {
            cls_startwerte.p_v_default();

            byte b_yn = 0;    // Ja
            byte b_dnr = 102; // Do not remove.

            b_yn = 1;
            b_dnr = 1;
            while (b_dnr == b_yn)
            {
                b_dnr++;
            }

            b_dnr = 0;

            if (cls_statics.p_eigenschaften.p_stop) { b_yn = 0; }

            for (byte b1 = 1; b1 == b_yn; b1++)
            {
                this.pr_liste_invoice_ids_rechnung = null;
                this.pr_liste_invoice_ids_rechnung = new List<long>();
                this.pr_liste_invoice_ids_rechnung = this.pr_f_db_suche_v4(this.pr_liste_tb_rechnung, false);
                // A stop raised inside the search ends the block before any message or list
                // evaluation.
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // A null list means the search produced nothing; the user sees the no-results
                // message, and the check below hands the case to cls_stop.p_f_err, whose result is
                // stored as the stop flag.
                if (this.pr_liste_invoice_ids_rechnung == null) { this.lbl_meldung.Text = "Es wurden keine E-Rechnungen gefunden."; }

                // plausibilitaetsabfragen
                int i_step = 0;
                i_step++; if (this.pr_liste_invoice_ids_rechnung == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", i_step)); }





                // With the stop flag set, pr_f_invoice_id_listen_auswerten skips its body and
                // returns null, which the following check treats as an error case.
                this.pr_liste_invoice_id_gesamt = null;
                this.pr_liste_invoice_id_gesamt = this.pr_f_invoice_id_listen_auswerten();

                bool b_erfolg_id_list_gesamt_auswerten = false;


                b_erfolg_id_list_gesamt_auswerten = false;
                b_erfolg_id_list_gesamt_auswerten = this.pr_f_invoice_id_list_gesamt_auswerten(this.pr_liste_invoice_id_gesamt);

                // For an empty or oversized result the grid was already cleared and a message set,
                // so refreshing redraws it; for a null list the grid is only refreshed.
                if (!b_erfolg_id_list_gesamt_auswerten) { this.dgv.Refresh(); break; }
            }

            return;
        }

        /// <summary>
        /// Extended search: collects one id list per section, then evaluates their combination as
        /// the simple search does. The invoice-level list is queried only while it is still null,
        /// so an existing list from an earlier search is reused; the seller, buyer, line and note
        /// lists are recomputed from their search terms on every call.
        /// </summary>
        private void pr_v_db_suche_erweitert()
        {
            cls_startwerte.p_v_default();

            bool b_erfolg_id_list_gesamt_auswerten = false;

            byte b_yn = 0;    // Ja
            byte b_dnr = 102; // Do not remove.


            b_yn = 1;
            b_dnr = 1;
            while (b_dnr == b_yn)
            {
                b_dnr++;
            }
            b_dnr = 0;

            if (cls_statics.p_eigenschaften.p_stop) { b_yn = 0; }

            for (byte b1 = 1; b1 == b_yn; b1++)
            {
                if (this.pr_liste_invoice_ids_rechnung == null)
                {
                    this.pr_liste_invoice_ids_rechnung = new List<long>();
                    this.pr_liste_invoice_ids_rechnung = this.pr_f_db_suche_v4(this.pr_liste_tb_rechnung, false);
                }

                // For each section, whether its list already exists or not, an empty search term
                // sets the list to null and any other term re-runs pr_f_db_suche_v3 with that
                // section's criteria table. A null list for a section with an empty term is never
                // read, because pr_f_invoice_id_listen_auswerten skips such sections.
                if (this.pr_liste_invoice_ids_verkaeufer == null)
                {
                    if (string.IsNullOrEmpty(this.pr_gesuchter_begriff_verkaeufer)) { this.pr_liste_invoice_ids_verkaeufer = null; }
                    else
                    {
                        this.pr_liste_invoice_ids_verkaeufer = new List<long>();
                        this.pr_liste_invoice_ids_verkaeufer = this.pr_f_db_suche_v3(this.pr_dt_suchkriterien_verkaeufer, this.pr_gesuchter_begriff_verkaeufer, false);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(this.pr_gesuchter_begriff_verkaeufer)) { this.pr_liste_invoice_ids_verkaeufer = null; }
                    else
                    {
                        this.pr_liste_invoice_ids_verkaeufer = new List<long>();
                        this.pr_liste_invoice_ids_verkaeufer = this.pr_f_db_suche_v3(this.pr_dt_suchkriterien_verkaeufer, this.pr_gesuchter_begriff_verkaeufer, false);
                    }
                }

                if (this.pr_liste_invoice_ids_kaeufer == null)
                {
                    if (string.IsNullOrEmpty(this.pr_gesuchter_begriff_kaeufer)) { this.pr_liste_invoice_ids_kaeufer = null; }
                    else
                    {
                        this.pr_liste_invoice_ids_kaeufer = new List<long>();
                        this.pr_liste_invoice_ids_kaeufer = this.pr_f_db_suche_v3(this.pr_dt_suchkriterien_kaeufer, this.pr_gesuchter_begriff_kaeufer, false);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(this.pr_gesuchter_begriff_kaeufer)) { this.pr_liste_invoice_ids_kaeufer = null; }
                    else
                    {
                        this.pr_liste_invoice_ids_kaeufer = new List<long>();
                        this.pr_liste_invoice_ids_kaeufer = this.pr_f_db_suche_v3(this.pr_dt_suchkriterien_kaeufer, this.pr_gesuchter_begriff_kaeufer, false);
                    }
                }

                if (this.pr_liste_invoice_ids_positionen == null)
                {
                    if (string.IsNullOrEmpty(this.pr_gesuchter_begriff_positionen)) { this.pr_liste_invoice_ids_positionen = null; }
                    else
                    {
                        this.pr_liste_invoice_ids_positionen = new List<long>();
                        this.pr_liste_invoice_ids_positionen = this.pr_f_db_suche_v3(this.pr_dt_suchkriterien_positionen, this.pr_gesuchter_begriff_positionen, false);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(this.pr_gesuchter_begriff_positionen)) { this.pr_liste_invoice_ids_positionen = null; }
                    else
                    {
                        this.pr_liste_invoice_ids_positionen = new List<long>();
                        this.pr_liste_invoice_ids_positionen = this.pr_f_db_suche_v3(this.pr_dt_suchkriterien_positionen, this.pr_gesuchter_begriff_positionen, false);
                    }
                }

                if (this.pr_liste_invoice_ids_notiz == null)
                {
                    if (string.IsNullOrEmpty(this.pr_gesuchter_begriff_notiz)) { this.pr_liste_invoice_ids_notiz = null; }
                    else
                    {
                        this.pr_liste_invoice_ids_notiz = new List<long>();
                        this.pr_liste_invoice_ids_notiz = this.pr_f_db_suche_v3(this.pr_dt_suchkriterien_notiz, this.pr_gesuchter_begriff_notiz, false);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(this.pr_gesuchter_begriff_notiz)) { this.pr_liste_invoice_ids_notiz = null; }
                    else
                    {
                        this.pr_liste_invoice_ids_notiz = new List<long>();
                        this.pr_liste_invoice_ids_notiz = this.pr_f_db_suche_v3(this.pr_dt_suchkriterien_notiz, this.pr_gesuchter_begriff_notiz, false);
                    }
                }

                // Merging starts only after all sections were queried, so every list reflects the
                // current terms.
                this.pr_liste_invoice_id_gesamt = null;
                this.pr_liste_invoice_id_gesamt = this.pr_f_invoice_id_listen_auswerten();

                b_erfolg_id_list_gesamt_auswerten = false;
                b_erfolg_id_list_gesamt_auswerten = this.pr_f_invoice_id_list_gesamt_auswerten(this.pr_liste_invoice_id_gesamt);

                if (!b_erfolg_id_list_gesamt_auswerten) { this.dgv.Refresh(); break; }
            }

            return;
        }

        /// <summary>
        /// Combines the section id lists by feeding an accumulator through
        /// pr_v_invoice_id_listen_verarbeiten, with each call's result becoming the input of the
        /// next. The invoice-level list goes first, followed by each section whose search term is
        /// non-empty, in the order seller, buyer, lines, note. Returns null when the stop flag was
        /// already set on entry, and what has been accumulated so far when a stop occurs during the
        /// chain.
        /// </summary>
        private List<long> pr_f_invoice_id_listen_auswerten()
        {
            cls_startwerte.p_v_default();

            List<long> l_liste_gesamt = null;

            byte b_yn = 0;    // Ja
            byte b_dnr = 102; // Do not remove.


            l_liste_gesamt = null;

            b_yn = 1;
            b_dnr = 1;
            while (b_dnr == b_yn)
            {
                b_dnr++;
            }
            b_dnr = 0;

            if (cls_statics.p_eigenschaften.p_stop) { b_yn = 0; }

            for (byte b1 = 1; b1 == b_yn; b1++)
            {
                l_liste_gesamt = null;
                l_liste_gesamt = new List<long>();

                // The invoice-level list is passed with the fixed text dummy in place of a section
                // search term.
                l_liste_gesamt = this.pr_v_invoice_id_listen_verarbeiten(l_liste_gesamt, this.pr_liste_invoice_ids_rechnung, "dummy");

                // Every call is followed by a stop check, so a failure in one section ends the
                // chain and the partial accumulator is returned.
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                if (!string.IsNullOrEmpty(this.pr_gesuchter_begriff_verkaeufer))
                {
                    l_liste_gesamt = this.pr_v_invoice_id_listen_verarbeiten(l_liste_gesamt, this.pr_liste_invoice_ids_verkaeufer, this.pr_gesuchter_begriff_verkaeufer);
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                }

                if (!string.IsNullOrEmpty(this.pr_gesuchter_begriff_kaeufer))
                {
                    l_liste_gesamt = this.pr_v_invoice_id_listen_verarbeiten(l_liste_gesamt, this.pr_liste_invoice_ids_kaeufer, this.pr_gesuchter_begriff_kaeufer);
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                }

                if (!string.IsNullOrEmpty(this.pr_gesuchter_begriff_positionen))
                {
                    l_liste_gesamt = this.pr_v_invoice_id_listen_verarbeiten(l_liste_gesamt, this.pr_liste_invoice_ids_positionen, this.pr_gesuchter_begriff_positionen);
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                }

                if (!string.IsNullOrEmpty(this.pr_gesuchter_begriff_notiz))
                {
                    l_liste_gesamt = this.pr_v_invoice_id_listen_verarbeiten(l_liste_gesamt, this.pr_liste_invoice_ids_notiz, this.pr_gesuchter_begriff_notiz);
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                }
            }

            return l_liste_gesamt;
        }


        /// <summary>
        /// Decides whether the merged id list can be displayed and returns true only for a non-null
        /// list holding between 1 and 1000 ids. A null list is reported through cls_stop.p_f_err.
        /// An empty list, or one with more than 1000 ids, clears the grid through
        /// pr_v_leere_tabelle and writes a message to lbl_meldung; for example, 1000 ids pass,
        /// while 1001 ids produce the message asking for narrower criteria.
        /// </summary>
        private bool pr_f_invoice_id_list_gesamt_auswerten(List<long> l_liste_invoice_id_gesamt)
        {
            cls_startwerte.p_v_default();

            string s_meldung = null;
            int i_anzahl = 0;

            bool b_ret = false;

            byte b_yn = 0;    // Ja

            int i_step = 0;


            b_ret = false;

            b_yn = 1;

            // This first block only validates the argument and runs even when the stop flag was
            // already set; a set flag then skips the second block, leaving the result false.
            for (byte b1 = 1; b1 == b_yn; b1++)
            {
                i_step++; if (l_liste_invoice_id_gesamt == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", i_step)); } if (cls_statics.p_eigenschaften.p_stop) { break; }
            }

            if (cls_statics.p_eigenschaften.p_stop) { b_yn = 0; }

            for (byte b2 = 1; b2 == b_yn; b2++)
            {
                // The shared binding source is created on first use, so pr_v_leere_tabelle always
                // gets an instance to clear.
                if (p_binding_source_dgv == null)
                {
                    p_binding_source_dgv = new BindingSource();
                }

                i_anzahl = 0;
                i_anzahl = l_liste_invoice_id_gesamt.Count;

                if (i_anzahl == 0)
                {
                    pr_v_leere_tabelle(p_binding_source_dgv, this.dgv);
                    this.lbl_meldung.Text = "Es wurden keine E-Rechnungen gefunden.";
                    break;
                }

                if (i_anzahl > 1000)
                {
                    pr_v_leere_tabelle(p_binding_source_dgv, this.dgv);
                    s_meldung = string.Empty;
                    s_meldung += "Es wurden über 1000 E-Rechnungen gefunden." + Environment.NewLine;
                    s_meldung += "Bitte verfeinern Sie die Suchkriterien.";
                    this.lbl_meldung.Text = s_meldung;
                    break;
                }

                b_ret = true;
            }

            return b_ret;
        }


        /// <summary>
        /// Reads the display rows for the ids in pr_liste_invoice_id_gesamt and returns them as a
        /// new DataTable whose headers read Rechnung plus a translated column name. Returns null if
        /// a precondition fails, if the stop flag is set, or if the query returns no columns or no
        /// rows.
        /// </summary>
        private System.Data.DataTable pr_f_daten_fuer_anzeige_einfach_auslesen(bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();

            System.Data.DataTable l_dt_zurueck = null;

            string s_sql = null;
            string s_sql_A = null;
            string s_sql_B = null;
            string s_sql_C = null;
            string s_sql_D = null;
            string s_sql_E = null;
            string s_sql_F = null;


            byte b_yn = 0;    // Ja

            bool b_erfolg = false;

            DataTable dt_temp = null;

            int i_step = 0;
            int i_step_try = 0;

            l_dt_zurueck = null;

            b_yn = 1;

            // Both the column definition table and the merged id list must exist; either one being
            // null goes through cls_stop.p_f_err and ends the block.
            for (byte b1 = 1; b1 == b_yn; b1++)
            {
                i_step++; if (this.pr_dt_anzeige_spalten_rechnung == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", i_step)); } if (cls_statics.p_eigenschaften.p_stop) { break; }
                i_step++; if (this.pr_liste_invoice_id_gesamt == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", i_step)); } if (cls_statics.p_eigenschaften.p_stop) { break; }
            }

            if (cls_statics.p_eigenschaften.p_stop) { b_yn = 0; }

            for (byte b2 = 1; b2 == b_yn; b2++)
            {
                // An empty id list is also treated as an error, which guarantees that the IN list
                // built below has at least one element.
                if (this.pr_liste_invoice_id_gesamt.Count == 0) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", i_step)); } if (cls_statics.p_eigenschaften.p_stop) { break; }


                // spaltendefinitionen zusammenstellen
                // ueberschriften werden aus anzeige_spalten kopiert

                if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection.State != ConnectionState.Open)
                {
                    b_erfolg = false;
                    // The connection is opened only when it is not already open, so a connection
                    // left open by an earlier call that passed false is reused.
                    b_erfolg = cls_fb_code.p_f_fb_db_oeffnen();
                    i_step++; if (!b_erfolg) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", i_step)); } if (cls_statics.p_eigenschaften.p_stop) { break; }
                }

                s_sql_F = string.Empty;
                s_sql_F = "SELECT ";

                s_sql_A = string.Empty;
                // Each row of the column definition table adds one quoted table.column pair, with
                // an AS alias when the alias cell is non-empty; for example, tabellenname INVOICE,
                // spaltenname invoice_number and alias nr give , "INVOICE"."invoice_number" AS
                // "nr". Double-quoted identifiers keep Firebird's case exactly as written.
                foreach (DataRow dr_r in this.pr_dt_anzeige_spalten_rechnung.Rows)
                {
                    s_sql_B = string.Empty;
                    s_sql_B = Convert.ToString(dr_r["alias"]);

                    if (string.IsNullOrEmpty(s_sql_B)) { s_sql_A += ", " + "\"" + dr_r["tabellenname"] + "\"" + "." + "\"" + dr_r["spaltenname"] + "\""; }
                    else { s_sql_A += ", " + "\"" + dr_r["tabellenname"] + "\"" + "." + "\"" + dr_r["spaltenname"] + "\"" + " AS " + "\"" + s_sql_B + "\""; }
                }
                // Drops the leading comma and space added before the first column.
                s_sql_A = s_sql_A.Substring(2);

                s_sql_B = string.Empty;
                s_sql_B = " FROM ";

                s_sql_C = string.Empty;
                s_sql_C = "\"" + pc_txt.db_dt_INVOICE + "\"";

                s_sql_D = string.Empty;
                // SELLER is joined to INVOICE, and BUYER to SELLER, each through the invoice_id
                // column, so a row appears only when an invoice has matching seller and buyer
                // rows.
                s_sql_D = string.Format(" JOIN \"SELLER\" ON \"INVOICE\".\"{0}\" = \"SELLER\".\"{0}\" JOIN \"BUYER\" ON \"BUYER\".\"{0}\" = \"SELLER\".\"{0}\"", "invoice_id");



                s_sql_E = string.Empty;
                // The ids are longs written straight into the statement; with ids 5 and 9 the text
                // becomes , 5, 9, then (5, 9) after trimming and wrapping, and finally a WHERE on
                // the invoice table's invoice_id IN (5, 9).
                foreach (long l_in in this.pr_liste_invoice_id_gesamt)
                {
                    s_sql_E += ", " + l_in;
                }

                if (cls_statics.p_eigenschaften.p_stop) { break; }

                s_sql_E = s_sql_E.Substring(2);
                s_sql_E = "(" + s_sql_E + ")";

                if (!string.IsNullOrEmpty(s_sql_E))
                {
                    s_sql_E = " WHERE " + "\"" + pc_txt.db_dt_INVOICE + "\"" + "." + "\"" + "invoice_id" + "\"" + " IN " + s_sql_E;
                }

                // The parts are joined in SQL order: SELECT, column list, FROM, invoice table,
                // joins, WHERE clause and a closing semicolon.
                s_sql = string.Empty;
                s_sql += s_sql_F;
                s_sql += s_sql_A;
                s_sql += s_sql_B;
                s_sql += s_sql_C;
                s_sql += s_sql_D;
                s_sql += s_sql_E;
                s_sql += ";";


                dt_temp = null;
                dt_temp = cls_fb_code.p_f_fb_db_daten_auslesen(s_sql, true);

                if (cls_statics.p_eigenschaften.p_stop) { break; }
                // Any empty result leaves the return value null, so the caller can tell that
                // nothing is to be displayed.
                if (dt_temp == null) { break; }
                if (dt_temp.Columns.Count == 0) { break; }
                if (dt_temp.Rows.Count == 0) { break; }



                try
                {
                    i_step_try++;
                    foreach (DataColumn dc1 in dt_temp.Columns)
                    {
                        // Prefixes every header with Rechnung and a line break, so each header
                        // shows as two lines, with the name from pr_f_spaltennamen_uebersetzung on
                        // the second.
                        dc1.ColumnName = "Rechnung" + "\r\n" + pr_f_spaltennamen_uebersetzung(dc1.ColumnName);
                    }
                }
                catch (Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_step_try)); }


                // A copy is returned because dt_temp is disposed below, before the method ends.
                l_dt_zurueck = dt_temp.Copy();
            }



            // Runs after the block, so the connection is closed on request even when the query
            // stopped early or returned nothing.
            if (l_datenbank_verbindung_schliessen)
            {
                b_erfolg = false;
                b_erfolg = cls_fb_code.p_f_fb_db_schliessen();
            }

            // The temporary table is released through cls_dispose, and the local reference is
            // cleared.
            dt_temp = cls_dispose.p_f_dispose_datatable(dt_temp);
            dt_temp = null;

            return l_dt_zurueck;
        }

        #endregion prinzipfunktionen
    }

}
