/*
 * Searches archived e-invoices and opens or saves a selected one. The user picks a criteria tab:
 * invoice data, seller, buyer, line items or note. Edits either search at once or, when manual
 * mode is checked, wait for the search button. Each search path clears the cached invoice-id list
 * its change invalidates, calls pr_v_daten_suchen and then pr_v_daten_anzeigen, checks the shared
 * cls_statics.p_eigenschaften.p_stop flag after each call, and brings the form to the front. The
 * four text tabs share one textbox but keep their own stored term and id list. Results bind
 * through p_binding_source_dgv to a simple or an extended DataTable.
 */
using FirebirdSql.Data.FirebirdClient;
using s2industries.ZUGFeRD;
using System;
using System.IO;
using System.Windows.Forms;
using ns_bits_controls;

namespace pelronor
    {
    public partial class frm_suche_02 : Form
        {
        /// <summary>
        /// Layout and input controls of the form; the grid, the two criteria group boxes and the
        /// five tab buttons are the ones the handlers below switch, fill and read.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlp_main;
        private System.Windows.Forms.TableLayoutPanel tlp_checkboxen;
        private System.Windows.Forms.TableLayoutPanel tlp_register_buttons;
        private System.Windows.Forms.TableLayoutPanel tlp_suchkriterien;
        private System.Windows.Forms.GroupBox grb_dgv;
        private System.Windows.Forms.TableLayoutPanel tlp_dgv;
        private System.Windows.Forms.TableLayoutPanel tlp_buttons;
        private System.Windows.Forms.Button btn_schliessen;
        private System.Windows.Forms.GroupBox grp_suchkriterien_rechnung;
        private System.Windows.Forms.TableLayoutPanel tlp_suchkriterien_rechnung;
        private System.Windows.Forms.Label lbl_rechnungsnr;
        private System.Windows.Forms.Label lbl_datum_von;
        private System.Windows.Forms.Label lbl_waehrung;
        private System.Windows.Forms.Label lbl_rechnungstyp;
        private System.Windows.Forms.Label lbl_bis;
        private System.Windows.Forms.TextBox tb_rechnungsnr_bt_1;
        private System.Windows.Forms.Label lbl_meldung;
        private System.Windows.Forms.DateTimePicker dtp_von;
        private System.Windows.Forms.DateTimePicker dtp_bis;
        private System.Windows.Forms.GroupBox grp_suchkriterien;
        private System.Windows.Forms.TableLayoutPanel tlp_grp_suchkriterien;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tb_gesuchter_begriff;
        private System.Windows.Forms.CheckBox cb_erweiterte_suche;
        private System.Windows.Forms.Label lbl_info;
        private System.Windows.Forms.Button btn_tab_rechnung;
        private System.Windows.Forms.Button btn_tab_verkaeufer;
        private System.Windows.Forms.Button btn_tab_kaeufer;
        private System.Windows.Forms.Button btn_tab_positionen;
        private System.Windows.Forms.Button btn_tab_notiz;
        private System.Windows.Forms.CheckBox cb_suche_manuell;
        private System.Windows.Forms.Button btn_suchen;
        private System.Windows.Forms.TableLayoutPanel tlp_dgv_mehr_spalten;
        private System.Windows.Forms.Button btn_mehr_spalten;
        /// <summary>
        /// Result grid; internal, so other code can reach it, and its selected cells decide whether
        /// the open and save buttons are shown.
        /// </summary>
        internal ns_bits_controls.uc_dgv dgv;
        private System.Windows.Forms.TableLayoutPanel tlp_button_filter_zurecksetzen;
        private System.Windows.Forms.Button btn_filter_zuruecksetzen;
        private System.Windows.Forms.CheckBox cb_gross_klein_beachten;
        private System.Windows.Forms.Label lbl_verkaeufer_name;
        private System.Windows.Forms.Label lbl_kaeufer_name;
        private System.Windows.Forms.TextBox tb_verkaeufer_name;
        private System.Windows.Forms.TextBox tb_kaeufer_name;
        /// <summary>
        /// Combo list for the invoice type; its inner uc_textbox holds the text that the type
        /// handler turns into a number.
        /// </summary>
        private ns_bits_controls.uc_cob_liste uc_cbo_rechnungstyp;
        private System.Windows.Forms.TableLayoutPanel tlp_rechnungsdatum;
        private System.Windows.Forms.Button btn_oeffnen;
        private System.Windows.Forms.Button btn_speichern_unter;

    #region Vorlagen: Controls
        /// <summary>
        /// Starts a search on demand, the path used when manual search is on. The invoice-criteria
        /// id list is dropped first so the search rebuilds it from the current fields instead of
        /// reusing an older result.
        /// </summary>
        private void pr_v_btn_suchen_click(object sender, EventArgs e)
            {
            pr_liste_invoice_ids_rechnung = null;//11.09.2020

            pr_v_daten_suchen();
            // The stop flag is global; a failed search must not be followed by a display of stale
            // or half-built data.
            if (cls_statics.p_eigenschaften.p_stop)
                {
                return;
                }

            pr_v_daten_anzeigen();
            if (cls_statics.p_eigenschaften.p_stop)
                {
                return;
                }

            // Reached only when both search and display left the stop flag unset.
            cls_frm_code.p_v_frm_in_den_vordergrund(this);
            }

        /// <summary>
        /// Closes the form with DialogResult.OK set beforehand, so a caller that showed it as a
        /// dialog gets OK back from this button.
        /// </summary>
        private void pr_v_btn_schliessen_click(object sender, EventArgs e)
            {
            int n = 0;

            this.DialogResult = DialogResult.OK;

            n = 0;
            try
                {
                // The counter is passed as text to the error handler as a marker of the step that
                // failed; here there is only one step.
                n++;
                this.Close();
                }
            catch (Exception ex)
                {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", n));
                }
            }
        /// <summary>
        /// Opens the invoice behind the grid selection. It refuses to run unless exactly one cell
        /// is selected: zero cells gives one message and two or more gives another, and both return
        /// before anything is opened.
        /// </summary>
        private void pr_v_btn_oeffnen_click(object sender, EventArgs e)
            {
            //07.09.2020

            int n = 0;
            bool flag = false;
            int nZeilenIndex = 0;

            n = 0;
            n = this.dgv.SelectedCells.Count;
            if (n == 0)
                {
                cls_msgbox.p_f_frm_msgbox_information_ok("Es muss mindestens eine Zelle selektiert sein.", false, null, true);
                }
            if (n == 0)
                {
                return;
                }
            if (n > 1)
                {
                cls_msgbox.p_f_frm_msgbox_information_ok("Es darf nur eine Zelle selektiert sein.", false, null, true);
                }
            if (n > 1)
                {
                return;
                }

            flag = false;
            // p_f_rechnung_oeffnen does the work and reports success as a bool; a false result is
            // turned into a stop through cls_stop with the step counter as marker.
            flag = this.p_f_rechnung_oeffnen();

            nZeilenIndex++;
            if (flag == false)
                {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", nZeilenIndex));
                }
            if (cls_statics.p_eigenschaften.p_stop)
                {
                return;
                }
            }
        /// <summary>
        /// Same single-cell guard as the open button, but hands over to
        /// p_f_rechnung_speichern_unter; keep both handlers in step if the selection rule changes.
        /// </summary>
        private void pr_v_btn_speichern_unter_click(object sender, EventArgs e)
            {
            //14.10.2020

            int n = 0;
            bool flag = false;
            int nZeilenIndex = 0;

            n = 0;
            n = this.dgv.SelectedCells.Count;
            if (n == 0)
                {
                cls_msgbox.p_f_frm_msgbox_information_ok("Es muss mindestens eine Zelle selektiert sein.", false, null, true);
                }
            if (n == 0)
                {
                return;
                }
            if (n > 1)
                {
                cls_msgbox.p_f_frm_msgbox_information_ok("Es darf nur eine Zelle selektiert sein.", false, null, true);
                }
            if (n > 1)
                {
                return;
                }

            flag = false;
            flag = this.p_f_rechnung_speichern_unter(); //14.10.2020

            nZeilenIndex++;
            if (flag == false)
                {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", nZeilenIndex));
                }
            if (cls_statics.p_eigenschaften.p_stop)
                {
                return;
                }
            }

        /// <summary>
        /// Resets every search criterion and empties the grid. Input events are switched off for
        /// the whole reset, so clearing each textbox does not start an automatic search per field;
        /// they are switched back on at the end.
        /// </summary>
        private void pr_v_btn_filter_zuruecksetzen_click(object sender, EventArgs e)
            {
            pr_v_eingabe_elemente_events_deaktivieren();

            // All five cached id lists are dropped, one per tab, so no tab reuses a filtered
            // result after the reset.
            pr_liste_invoice_ids_rechnung = null;
            pr_liste_invoice_ids_verkaeufer = null;
            pr_liste_invoice_ids_kaeufer = null;
            pr_liste_invoice_ids_positionen = null;
            pr_liste_invoice_ids_notiz = null;

            tb_rechnungsnr_bt_1.Text = string.Empty;
            // The from-date picker goes back to a fixed early date and the to-date to today, so
            // the picker range covers everything up to now.
            dtp_von.Text = "01.01.1900";
            dtp_bis.Text = DateTime.Now.ToShortDateString();
            this.uc_cbo_rechnungstyp.uc_textbox.Text = string.Empty;
            tb_verkaeufer_name.Text = string.Empty;
            tb_kaeufer_name.Text = string.Empty;
            // The hidden value boxes fed by the date pickers, the type combo and the currency
            // handler are cleared as well; the search reads from these.
            tb_rechnung_vom_bt_2_von.Text = string.Empty;
            tb_rechnung_vom_bt_2_bis.Text = string.Empty;
            tb_rechnungstyp_bt_3.Text = string.Empty;
            tb_waehrung_bt_5.Text = string.Empty;
           
            tb_gesuchter_begriff.Text = string.Empty;
            // Stored terms of the four text tabs are cleared too, otherwise switching to a tab
            // would write its old term back into the shared textbox.
            pr_gesuchter_begriff_verkaeufer = string.Empty;
            pr_gesuchter_begriff_kaeufer = string.Empty;
            pr_gesuchter_begriff_positionen = string.Empty;
            pr_gesuchter_begriff_notiz = string.Empty;

            // The binding source is created on demand here, so the reset also works before any
            // search has bound data.
            if (p_binding_source_dgv == null)
                {
                p_binding_source_dgv = new BindingSource();
                }
            p_binding_source_dgv.SuspendBinding();

            // Old tables are released through cls_dispose and replaced by new empty ones, so the
            // grid shows no rows but still has a valid data source.
            if (pr_dt_anzeige_einfach != null)
                {
                pr_dt_anzeige_einfach = cls_dispose.p_f_dispose_datatable(pr_dt_anzeige_einfach);
                }
            pr_dt_anzeige_einfach = null;
            pr_dt_anzeige_einfach = new System.Data.DataTable();

            if (pr_dt_anzeige_erweitert != null)
                {
                pr_dt_anzeige_erweitert = cls_dispose.p_f_dispose_datatable(pr_dt_anzeige_erweitert);
                }
            pr_dt_anzeige_erweitert = null;
            pr_dt_anzeige_erweitert = new System.Data.DataTable();

            // Binds whichever table matches the current display mode, the same choice the
            // more-columns toggle switches.
            if (pr_erweiterte_anzeige_aktiv == false)
                {
                p_binding_source_dgv.DataSource = pr_dt_anzeige_einfach;
                }
            else
                {
                p_binding_source_dgv.DataSource = pr_dt_anzeige_erweitert;
                }
            // ResetBindings(true) tells the grid that the schema changed as well, so columns of
            // the old table are dropped and not only the rows.
            p_binding_source_dgv.ResetBindings(true);

            dgv.ClearSelection();

            this.lbl_meldung.Text = string.Empty;

            pr_v_eingabe_elemente_events_aktivieren();
            }
        /// <summary>
        /// Toggles between the simple and the extended column set and runs search and display again
        /// for the new mode. Nothing happens when the grid has no columns or no rows, so the toggle
        /// is only possible once a result is shown.
        /// </summary>
        private void pr_v_btn_mehr_spalten_click(object sender, EventArgs e)
            {
            int n = 0;

            n = 0;
            n = this.dgv.Columns.Count;
            if (n == 0)
                {
                return;
                }

            n = 0;
            n = this.dgv.Rows.Count;
            if (n == 0)
                {
                return;
                }

            // The caption always names the action the next click will do: after switching to
            // extended it offers fewer columns, and the other way round.
            if (pr_erweiterte_anzeige_aktiv == false)
                {
                this.btn_mehr_spalten.Text = "Weniger Spalten anzeigen";
                pr_erweiterte_anzeige_aktiv = true;
                }
            else
                {
                this.btn_mehr_spalten.Text = "Mehr Spalten anzeigen";
                pr_erweiterte_anzeige_aktiv = false;
                }

            // A new search is needed because the two modes use different tables,
            // pr_dt_anzeige_einfach and pr_dt_anzeige_erweitert.
            pr_v_daten_suchen();
            if (cls_statics.p_eigenschaften.p_stop)
                {
                return;
                }

            pr_v_daten_anzeigen();
            if (cls_statics.p_eigenschaften.p_stop)
                {
                return;
                }

            cls_frm_code.p_v_frm_in_den_vordergrund(this);
            }

        /// <summary>
        /// Switches the criteria tab. Which button raised the event decides which group box shows,
        /// which button is highlighted and which mode pr_en_suchkriterium_modus records. Layout is
        /// suspended so all changes are drawn in one pass.
        /// </summary>
        private void pr_v_btn_tab_click(object sender, EventArgs e)
            {
            this.SuspendLayout();
            this.tlp_main.SuspendLayout();

            // Detached before the shared textbox is filled with the stored term of the new tab;
            // otherwise the change handler would store it under the old mode, drop that mode's id
            // list and start a search.
            this.tb_gesuchter_begriff.TextChanged -= pr_v_tb_tb_gesuchter_begriff_text_changed;

            // The invoice tab shows its own criteria group and leaves the shared textbox alone;
            // its info label is emptied because it has no stored info text.
            if (sender == this.btn_tab_rechnung)
                {
                this.grp_suchkriterien_rechnung.Show();
                this.grp_suchkriterien.Hide();
                this.lbl_info.Text = string.Empty;

                this.btn_tab_rechnung.BackColor = cls_statics.p_hintergrund_farbe_abschnitt_ueberschrift;
                this.btn_tab_verkaeufer.BackColor = Control.DefaultBackColor;
                this.btn_tab_kaeufer.BackColor = Control.DefaultBackColor;
                this.btn_tab_positionen.BackColor = Control.DefaultBackColor;
                this.btn_tab_notiz.BackColor = Control.DefaultBackColor;

                pr_en_suchkriterium_modus = pr_suchkriterium_modus.rechnung;
                }
            else if (sender == this.btn_tab_verkaeufer)
                {
                this.grp_suchkriterien_rechnung.Hide();
                this.grp_suchkriterien.Show();
                this.tb_gesuchter_begriff.Text = pr_gesuchter_begriff_verkaeufer;
                this.lbl_info.Text = pr_info_verkaeufer;

                this.btn_tab_rechnung.BackColor = Control.DefaultBackColor;
                this.btn_tab_verkaeufer.BackColor = cls_statics.p_hintergrund_farbe_abschnitt_ueberschrift;
                this.btn_tab_kaeufer.BackColor = Control.DefaultBackColor;
                this.btn_tab_positionen.BackColor = Control.DefaultBackColor;
                this.btn_tab_notiz.BackColor = Control.DefaultBackColor;

                pr_en_suchkriterium_modus = pr_suchkriterium_modus.verkaeufer;
                }
            else if (sender == this.btn_tab_kaeufer)
                {
                this.grp_suchkriterien_rechnung.Hide();
                this.grp_suchkriterien.Show();
                this.tb_gesuchter_begriff.Text = pr_gesuchter_begriff_kaeufer;
                this.lbl_info.Text = pr_info_kaeufer;

                this.btn_tab_rechnung.BackColor = Control.DefaultBackColor;
                this.btn_tab_verkaeufer.BackColor = Control.DefaultBackColor;
                this.btn_tab_kaeufer.BackColor = cls_statics.p_hintergrund_farbe_abschnitt_ueberschrift;
                this.btn_tab_positionen.BackColor = Control.DefaultBackColor;
                this.btn_tab_notiz.BackColor = Control.DefaultBackColor;

                pr_en_suchkriterium_modus = pr_suchkriterium_modus.kaeufer;
                }
            else if (sender == this.btn_tab_positionen)
                {
                this.grp_suchkriterien_rechnung.Hide();
                this.grp_suchkriterien.Show();
                this.tb_gesuchter_begriff.Text = pr_gesuchter_begriff_positionen;
                this.lbl_info.Text = pr_info_positionen;

                this.btn_tab_rechnung.BackColor = Control.DefaultBackColor;
                this.btn_tab_verkaeufer.BackColor = Control.DefaultBackColor;
                this.btn_tab_kaeufer.BackColor = Control.DefaultBackColor;
                this.btn_tab_positionen.BackColor = cls_statics.p_hintergrund_farbe_abschnitt_ueberschrift;
                this.btn_tab_notiz.BackColor = Control.DefaultBackColor;

                pr_en_suchkriterium_modus = pr_suchkriterium_modus.positionen;
                }
            else if (sender == this.btn_tab_notiz)
                {
                this.grp_suchkriterien_rechnung.Hide();
                this.grp_suchkriterien.Show();
                this.tb_gesuchter_begriff.Text = pr_gesuchter_begriff_notiz;
                this.lbl_info.Text = pr_info_notiz;

                this.btn_tab_rechnung.BackColor = Control.DefaultBackColor;
                this.btn_tab_verkaeufer.BackColor = Control.DefaultBackColor;
                this.btn_tab_kaeufer.BackColor = Control.DefaultBackColor;
                this.btn_tab_positionen.BackColor = Control.DefaultBackColor;
                this.btn_tab_notiz.BackColor = cls_statics.p_hintergrund_farbe_abschnitt_ueberschrift;

                pr_en_suchkriterium_modus = pr_suchkriterium_modus.notiz;
                }

            // Reattached after the text has been set, so from here on only real user edits reach
            // the handler.
            this.tb_gesuchter_begriff.TextChanged += pr_v_tb_tb_gesuchter_begriff_text_changed;//02.09.2020

            this.tlp_main.ResumeLayout();
            this.ResumeLayout(true);
            }

        /// <summary>
        /// Stores whether extended search is checked and lets pr_v_such_modus_einstellen adjust the
        /// form to it.
        /// </summary>
        private void pr_v_cb_erweiterte_suche_checked_changed(object sender, EventArgs e)
            {
            pr_erweiterte_suche_aktiv = this.cb_erweiterte_suche.Checked;

            pr_v_such_modus_einstellen();
            }
        /// <summary>
        /// Only stores the flag; the change handlers read it to decide whether to search at once or
        /// wait for the search button.
        /// </summary>
        private void pr_v_cb_suche_manuell_checked_changed(object sender, EventArgs e)
            {
            pr_suche_manuell_ausfuehren = this.cb_suche_manuell.Checked;
            }
        /// <summary>
        /// Stored for the search, which reads pr_gross_kleinschreibung_beachten.
        /// </summary>
        private void pr_v_cb_gross_klein_beachten_checked_changed(object sender, EventArgs e)
            {
            pr_gross_kleinschreibung_beachten = this.cb_gross_klein_beachten.Checked;
            }

        /// <summary>
        /// Copies the chosen date only when the drop-down closes, so the value box holds the date
        /// in the short date format of the current culture.
        /// </summary>
        private void pr_v_dtp_von_close_up(object sender, EventArgs e)
            {
            this.tb_rechnung_vom_bt_2_von.Text = this.dtp_von.Value.ToShortDateString();
            }
        private void pr_v_dtp_bis_close_up(object sender, EventArgs e)
            {
            this.tb_rechnung_vom_bt_2_bis.Text = this.dtp_bis.Value.ToShortDateString();
            }

        /// <summary>
        /// Turns the text of the invoice-type combo into its numeric value for
        /// tb_rechnungstyp_bt_3. Empty text clears that box and returns at once. Any parse failure
        /// goes to cls_try and sets the stop flag instead of throwing.
        /// </summary>
        private void pr_v_uc_cbo_rechnungstyp_text_changed(object sender, EventArgs e)
            {
            cls_startwerte.p_v_default();

            InvoiceType enRechnungstyp = 0;
            string sText = null;
            string sValue = null;
            int x = 0;
            int n = 0;

            sText = string.Empty;
            sText = this.uc_cbo_rechnungstyp.uc_textbox.Text;
            if (string.IsNullOrEmpty(sText) == true)
                {
                this.tb_rechnungstyp_bt_3.Text = string.Empty;
                return;
                }

            n = 0;
            try
                {
                n++;
                // Entries of the form "(code) text" are cut down to the code between the
                // parentheses: for "(12) abc", IndexOf(")") gives 3, minus 1 is 2, and
                // Substring(1, 2) yields "12". Text without ")" is passed on whole.
                if (sText.StartsWith("(") == true)
                    {
                    x = 0;
                    x = sText.IndexOf(")");
                    if (x > -1)
                        {
                        x = x - 1;
                        sText = sText.Substring(1, x);
                        }
                    }

                enRechnungstyp = 0;
                enRechnungstyp = cls_enum_code.p_f_text_in_enum<InvoiceType>(sText);

                sValue = string.Empty;
                // Enum.Parse accepts a member name or a number, and the cast writes the number
                // back as text, so both "12" and the name of a member end up as digits.
                sValue = Convert.ToString((int)System.Enum.Parse(typeof(InvoiceType), sText));

                this.tb_rechnungstyp_bt_3.Text = sValue;
                }
            catch (Exception ex)
                {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", n));
                }
            }
        /// <summary>
        /// Writes the currency value into tb_waehrung_bt_5. The sender can be a uc_cob_liste, whose
        /// inner textbox is read, or any other Control, whose Text is used. Empty text clears the
        /// box and returns.
        /// </summary>
        private void pr_v_uc_cbo_waehrung_text_changed(object sender, EventArgs e)
            {
            cls_startwerte.p_v_default();

            CurrencyCodes enWaehrung = 0;
            string sText = null;
            string sValue = null;
            bool lResult = false;
            int nValue = 0;
            int n = 0;

            sText = string.Empty;
            sText = sender is uc_cob_liste ? ((uc_cob_liste)sender).uc_textbox.Text : (sender as Control)?.Text;
            if (string.IsNullOrEmpty(sText) == true)
                {
                this.tb_waehrung_bt_5.Text = string.Empty;
                return;
                }

            n = 0;
            try
                {
                n++;

                nValue = 0;
                lResult = false;
                // Only text that parses as an integer goes through CurrencyCodes; Enum.Parse with
                // the cast turns it back into plain digits, so "0978" is stored as "978". Any
                // other text, such as a currency name, is copied unchanged.
                lResult = int.TryParse(sText, out nValue);

                sValue = string.Empty;
                if (lResult == true)
                    {
                    enWaehrung = 0;
                    enWaehrung = cls_enum_code.p_f_text_in_enum<CurrencyCodes>(sText);

                    sValue = Convert.ToString((int)System.Enum.Parse(typeof(CurrencyCodes), sText));
                    }
                else
                    {
                    sValue = sText;
                    }

                this.tb_waehrung_bt_5.Text = sValue;
                }
            catch (Exception ex)
                {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", n));
                }
            }

        /// <summary>
        /// Shared change handler of the invoice criteria boxes. The invoice id list is dropped
        /// before the manual-mode check, so even a postponed search sees that the criteria changed.
        /// </summary>
        private void pr_v_tb_text_changed(object sender, EventArgs e)
            {
            cls_startwerte.p_v_default();

            pr_liste_invoice_ids_rechnung = null;

            if (pr_suche_manuell_ausfuehren)
                {
                return;
                }

            pr_v_daten_suchen();
            if (cls_statics.p_eigenschaften.p_stop)
                {
                return;
                }

            pr_v_daten_anzeigen();
            if (cls_statics.p_eigenschaften.p_stop)
                {
                return;
                }

            cls_frm_code.p_v_frm_in_den_vordergrund(this);
            }
        /// <summary>
        /// Keeps the term of the active text tab in its own field and drops only that tab's id
        /// list. On the invoice tab the shared box is hidden, so no branch matches and nothing is
        /// stored.
        /// </summary>
        private void pr_v_tb_tb_gesuchter_begriff_text_changed(object sender, EventArgs e)
            {
            cls_startwerte.p_v_default();

            if (pr_en_suchkriterium_modus == pr_suchkriterium_modus.verkaeufer)
                {
                pr_gesuchter_begriff_verkaeufer = this.tb_gesuchter_begriff.Text;
                pr_liste_invoice_ids_verkaeufer = null;
                }
            else if (pr_en_suchkriterium_modus == pr_suchkriterium_modus.kaeufer)
                {
                pr_gesuchter_begriff_kaeufer = this.tb_gesuchter_begriff.Text;
                pr_liste_invoice_ids_kaeufer = null;
                }
            else if (pr_en_suchkriterium_modus == pr_suchkriterium_modus.positionen)
                {
                pr_gesuchter_begriff_positionen = this.tb_gesuchter_begriff.Text;
                pr_liste_invoice_ids_positionen = null;
                }
            else if (pr_en_suchkriterium_modus == pr_suchkriterium_modus.notiz)
                {
                pr_gesuchter_begriff_notiz = this.tb_gesuchter_begriff.Text;
                pr_liste_invoice_ids_notiz = null;
                }
            // In manual mode the stored term and the cleared list are enough; the search button
            // uses them later.
            if (pr_suche_manuell_ausfuehren)
                {
                return;
                }

            // The invoice id list is dropped as well before an automatic search, the same as the
            // search button does.
            pr_liste_invoice_ids_rechnung = null;

            pr_v_daten_suchen();
            if (cls_statics.p_eigenschaften.p_stop)
                {
                return;
                }

            pr_v_daten_anzeigen();
            if (cls_statics.p_eigenschaften.p_stop)
                {
                return;
                }

            cls_frm_code.p_v_frm_in_den_vordergrund(this);
            }

        /// <summary>
        /// An empty handler still counts as handling the event, which stops the grid from showing
        /// its own error dialog for every cell whose value it cannot display.
        /// </summary>
        private void pr_v_dgv_data_error(object sender, DataGridViewDataErrorEventArgs e)
            {
            //Anzeigefehler (z.B. falscher Spaltentyp) werden alle ignoriert
            }
        /// <summary>
        /// Escape clears the selection, which through the selection-changed handler also hides the
        /// open and save buttons.
        /// </summary>
        private void pr_v_dgv_key_up(object sender, KeyEventArgs e)
            {
            if (e.KeyCode == Keys.Escape)
                {
                this.dgv.ClearSelection();
                return;
                }
            }
        /// <summary>
        /// Opens the invoice by double click on a cell. The clicked cell value is read first;
        /// indexing fails for a header double click with row index -1, and that failure and a null
        /// value both set the stop flag and end the handler.
        /// </summary>
        private void pr_v_dgv_cell_double_click(object sender, DataGridViewCellEventArgs e)
            {
            cls_startwerte.p_v_default();

            uc_dgv dgv_sender = null; dgv_sender = sender as uc_dgv;
            object objWert = null;

            bool flag = false;
            int n = 0;
            int nErr = 0;

            objWert = null;
            n++;
            try
                {
                objWert = dgv_sender[e.ColumnIndex, e.RowIndex].Value;
                }
            catch (Exception ex)
                {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", n));
                }

            nErr++;
            if (objWert == null)
                {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", nErr));
                }
            if (cls_statics.p_eigenschaften.p_stop)
                {
                return;
                }

            flag = false;
            // The cell value is only checked and not passed on; the invoice to open is chosen
            // inside p_f_rechnung_oeffnen.
            flag = p_f_rechnung_oeffnen();

            nErr++;
            if (flag == false)
                {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", nErr));
                }
            if (cls_statics.p_eigenschaften.p_stop)
                {
                return;
                }
            }

        /// <summary>
        /// Shows the row context menu for a right click on a data row. Header rows (index below 0),
        /// double clicks and other buttons return at once.
        /// </summary>
        private void pr_v_dgv_cell_mouse_up(object sender, DataGridViewCellMouseEventArgs e)
            {
            cls_startwerte.p_v_default();

            ContextMenuStrip cmsGenerate = null;
            object objWert = null;

            if (e.RowIndex < 0)
                {
                return;
                }

            if (e.Clicks > 1)
                {
                return;
                }

            if (e.Button != MouseButtons.Right)
                {
                return;
                }

            // The current program function is set before the menu is built, and
            // cls_menue_cms_erstellen gets it through the shared properties.
            cls_statics.p_eigenschaften.p_en_aktuelle_programm_funktion = pc_enum.programm_funktion.dgv_zeilenhoehen_einstellen;
            objWert = null;
            if (this.dgv.Rows.Count > 0)
                {
                // A click on the row header gives column index -1, so Math.Max maps it to the
                // first column: a right click on the header of row 3 passes cell [0, 3].
                objWert = this.dgv[Math.Max(e.ColumnIndex, 0), e.RowIndex];
                }

            cmsGenerate = null;
            cmsGenerate = cls_menue_cms_erstellen.p_f_cms_generieren(objWert, pc_enum.cms_typ.dgv_row_header);
            if (cmsGenerate != null)
                {
                cmsGenerate.Show(Cursor.Position);
                }

            objWert = null;
            }
        /// <summary>
        /// A left click on a column header only clears the selection. A single right click opens
        /// the column-header menu for the clicked column.
        /// </summary>
        private void pr_v_dgv_column_header_mouse_click(object sender, DataGridViewCellMouseEventArgs e)
            {
            cls_startwerte.p_v_default();

            #region Vorlagen: Anpassung anzeigen
            ContextMenuStrip cmsGenerate = null;
            object objWert = null;

            if (e.Button != MouseButtons.Right)
                {
                this.dgv.ClearSelection();
                return;
                }

            if (e.Clicks > 1)
                {
                return;
                }

            cls_statics.p_eigenschaften.p_en_aktuelle_programm_funktion = pc_enum.programm_funktion.dgv_spaltenbreite_einstellen;
            objWert = null;
            // The menu gets the cell of the first row in the clicked column, or null when the grid
            // has no rows.
            if (this.dgv.Rows.Count > 0)
                {
                objWert = this.dgv[e.ColumnIndex, 0];
                }

            cmsGenerate = null;
            cmsGenerate = cls_menue_cms_erstellen.p_f_cms_generieren(objWert, pc_enum.cms_typ.dgv_column_header);
            if (cmsGenerate != null)
                {
                cmsGenerate.Show(Cursor.Position);
                }

            objWert = null;
            #endregion
            }
        /// <summary>
        /// Shows the open and save buttons while at least one cell is selected and hides them
        /// otherwise; the buttons themselves still require exactly one cell.
        /// </summary>
        private void pr_v_dgv_selection_changed(object sender, EventArgs e)
            {
            #region Vorlagen: Anpassung anzeigen
            //27.07.2020

            int n = 0;
            n = 0;
            n = this.dgv.SelectedCells.Count;
            if (n == 0)
                {
                this.btn_oeffnen.Hide();
                this.btn_speichern_unter.Hide();
                }
            else
                {
                this.btn_oeffnen.Show();
                this.btn_speichern_unter.Show();
                }
            #endregion
            }

        #endregion

        #region Vorlagen: control-events
        /// <summary>
        /// Closes the form from outside the form's own buttons, without setting DialogResult; a
        /// failing Close is routed to the error handler.
        /// </summary>
        internal void p_v_frm_schliessen()
            {
            int n = 0;
            n = 0;
            try
                {
                n++;
                this.Close();
                }
            catch (Exception ex)
                {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", n));
                }
            }
        #endregion

        /// <summary>
        /// Opens the invoice for the current selection and returns whether that worked. The archive
        /// folders are checked, the file data is read through pr_f_datei_auslesen(true), the
        /// archived XML file is copied into the user temp folder under its new name, and the copy
        /// is handed to the invoice analysis. If the new name is empty or the archived file is
        /// missing, the invoice is rebuilt by cls_rechnung_generieren instead.
        /// </summary>
        internal bool p_f_rechnung_oeffnen()
            {
            //11.09.2020

            cls_startwerte.p_v_default();

            #region Vorlagen: Dekleration-Basis
            cls_rechnung_generieren l_rechnung_generieren = null;
            cls_objekt_datei_kopieren cls_objekt_datei_kopieren_var = null;//13.10.2020

            string sQuelle = null;
            string sZiel = null;
            string sRechnung_xml = null;
            string sTempOrdner = null;
            bool flag = false;
            bool lResult = false;
            int n = 0;

            // l_weiter and l_schleife make the for loop below a block that runs at most once and
            // can be left with break. With l_weiter 1 the body runs for l_schleife 1, then
            // l_schleife becomes 2 and the loop ends; a stop flag set on entry makes l_weiter 0,
            // so the body is skipped and false is returned.
            byte l_weiter = 1;
            byte l_schleife = 0;
            #endregion

            flag = false;

            if (cls_statics.p_eigenschaften.p_stop)
                {
                l_weiter = 0;
                }

            l_schleife = 1;
            for (; l_schleife == l_weiter; l_schleife++)
                {
                //die Schleife bleibt wg. break

                n = 0;
                lResult = false;
                // Archive and archive-backup folders are checked first; on failure the stop flag
                // is set and nothing is read or copied.
                lResult = cls_fb_code.p_f_archiv_und_archiv_backup_ordner_pruefung_v1();//25.08.2020
                n++;
                if (lResult == false)
                    {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", n));
                    }
                if (cls_statics.p_eigenschaften.p_stop)
                    {
                    break;
                    }

                cls_objekt_datei_kopieren_var = null;//13.10.2020
                // The returned object carries the archived file path in p_alter_name and the file
                // name for the copy in p_neuer_name; null stops the method.
                cls_objekt_datei_kopieren_var = pr_f_datei_auslesen(true);//13.10.2020

                n++;
                if (cls_objekt_datei_kopieren_var == null)
                    {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", n));
                    }
                if (cls_statics.p_eigenschaften.p_stop)
                    {
                    break;
                    }

                sZiel = string.Empty;
                sZiel = cls_objekt_datei_kopieren_var.p_neuer_name;//21.10.2020

                #region Vorlagen: Neugenerierung
                // Without a target name the invoice is rebuilt in open mode with this form as
                // context; both outcomes of the rebuild break out, so the copy step below never
                // sees an empty sZiel.
                if (string.IsNullOrEmpty(sZiel))
                    {
                    sQuelle = string.Empty;
                    sQuelle = sQuelle + "Zu dieser E-Rechnung konnte kein Dateiname ermittelt werden." + Environment.NewLine;
                    sQuelle = sQuelle + "Die E-Rechnung wird anhand der vorhandenen Daten rekonstruiert.";
                    cls_msgbox.p_f_frm_msgbox_information_ok(sQuelle, true, null, true);

                    l_rechnung_generieren = null;
                    l_rechnung_generieren = new cls_rechnung_generieren();
                    l_rechnung_generieren.p_v_initialisieren(this);//13.10.2020
                    lResult = false;
                    lResult = l_rechnung_generieren.p_f_rechnung_generieren(true, pc_enum.ausfuehrung_modus.oeffnen);//13.10.2020
                    if (lResult)
                        {
                        flag = true;
                        break;
                        }
                    if (lResult == false)
                        {
                        sQuelle = string.Empty;
                        sQuelle = sQuelle + "Die E-Rechnung konnte nicht rekonstruiert werden.";
                        cls_msgbox.p_f_frm_msgbox_information_ok(sQuelle, true, null, true);
                        break;
                        }
                    }

                FileInfo l_datei_info = null;
                l_datei_info = null;
                // A file that cannot be found on disk leads to the same rebuild path. flag is
                // reused here for Exists and set to true only when the rebuild succeeds.
                l_datei_info = cls_dateisystem.p_f_datei_info(cls_objekt_datei_kopieren_var.p_alter_name);

                flag = false;
                flag = l_datei_info.Exists;
                if (flag == false)
                    {
                    sQuelle = string.Empty;
                    sQuelle = sQuelle + "Die Datei zur E-Rechnung konnte nicht gtefunden werden." + Environment.NewLine;
                    sQuelle = sQuelle + "Die E-Rechnung wird anhand der vorhandenen Daten rekonstruiert.";
                    cls_msgbox.p_f_frm_msgbox_information_ok(sQuelle, true, null, true);

                    l_rechnung_generieren = null;
                    l_rechnung_generieren = new cls_rechnung_generieren();
                    l_rechnung_generieren.p_v_initialisieren(this);//13.10.2020
                    lResult = false;
                    lResult = l_rechnung_generieren.p_f_rechnung_generieren(true, pc_enum.ausfuehrung_modus.oeffnen);//13.10.2020
                    if (lResult)
                        {
                        flag = true;
                        break;
                        }

                    sQuelle = string.Empty;
                    sQuelle = sQuelle + "Die E-Rechnung konnte nicht rekonstruiert werden.";
                    cls_msgbox.p_f_frm_msgbox_information_ok(sQuelle, true, null, true);
                    break;
                    }
                #endregion

                sRechnung_xml = string.Empty;
                sRechnung_xml = cls_objekt_datei_kopieren_var.p_alter_name;

                // The message and the stop are two separate checks of the same condition, so an
                // empty source path shows its text before the stop is recorded.
                if (string.IsNullOrEmpty(sRechnung_xml) == true)
                    {
                    sQuelle = string.Empty;
                    sQuelle = sQuelle + "Zu dieser E-Rechnung konnte keine Datei ermittelt werden." + Environment.NewLine;
                    sQuelle = sQuelle + "Sie kann nicht geöffnet werden.";
                    cls_msgbox.p_f_frm_msgbox_information_ok(sQuelle, true, null, true);
                    }

                n++;
                if (string.IsNullOrEmpty(sRechnung_xml) == true)
                    {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", n));
                    }
                if (cls_statics.p_eigenschaften.p_stop)
                    {
                    break;
                    }

                // Target path is the user temp folder, a backslash and the new file name; the
                // archive file itself is never handed to the analysis, only this copy.
                sTempOrdner = string.Empty;
                sTempOrdner = sTempOrdner + cls_statics.p_eigenschaften.p_user_temp_ordner;
                sTempOrdner = sTempOrdner + "\\";
                sTempOrdner = sTempOrdner + sZiel;

                sQuelle = string.Empty;
                sQuelle = sQuelle + "Beim Export der E-Rechnung (*.xml Datei) aus dem Archiv ist ein Fehler aufgetreten.";
                lResult = false;
                // The error text is prepared before the copy and given to p_f_datei_kopieren for
                // it to use on failure.
                lResult = cls_dateisystem.p_f_datei_kopieren(sRechnung_xml, sTempOrdner, true, sQuelle);
                n++;
                if (lResult == false)
                    {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", n));
                    }
                if (cls_statics.p_eigenschaften.p_stop)
                    {
                    break;
                    }

                // The copied file is analysed in the context of the main operating form kept in
                // the shared properties, not in this search form.
                cls_menue_funktionen.p_v_rechnung_analysieren(cls_statics.p_eigenschaften.p_frm_bedienung, sTempOrdner);

                // Success is reported only after the copy and the hand-over to the analysis.
                flag = true;
                }

            l_schleife = 0;
            #region Vorlagen: Resource
            // Local references are cleared before returning; the result is flag, which stays false
            // on every path that broke out with the stop flag.
            l_rechnung_generieren = null;
            cls_objekt_datei_kopieren_var = null;//13.10.2020
            #endregion
            return flag;
            }
        }//Klasse_Ende
    }//Namespace_Ende
