/*
 * Sets up, sizes and tears down the invoice search window. Loading runs once: it wires the filter
 * text boxes to their table and column criteria, fills the invoice type combo, applies fonts and
 * colours, and sets which controls are visible. It then always closes the Firebird connection,
 * even when setup was skipped or cut short. State is shared through form fields and the global
 * flag cls_statics.p_eigenschaften.p_stop, which gates the load work and receives the result of
 * every error report. Load must run before closing, because pr_v_form_closed disposes the four
 * text boxes that load creates.
 */
using ns_bits_controls;
using FirebirdSql.Data.FirebirdClient;
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace pelronor
{
    public partial class frm_suche_02 : Form
    {
        #region ereignisse
        /// <summary>
        /// Runs when the form loads. The setup body sits in a while loop that ends with an
        /// unconditional break, so it runs at most once, and the break at 82 can leave it early.
        /// The database close after the loop runs in every case.
        /// </summary>
        private void pr_v_load(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();
            DataTable t_dt = null;
            ToolTip t_tlt;
            List<string> t_liste_rechnungstypen;
            String[] t_enum_names = null;
            Boolean t_verarbeiten;
            Boolean t_ret_bool;
            // Counts guarded try blocks, so the number passed to the error report names the
            // failing step: 1 is the currency enum lookup and 2 is the sort.
            Int32 t_i_case = 0;
            // Separate counter for stop checks, passed to cls_stop.p_f_err in the same way.
            Int32 t_i_case_stop = 0;
            Byte t_byte;
            Byte t_byte_case_goto;
            Byte t_byte_return;
            t_verarbeiten = false;
            t_byte = 0; t_byte_case_goto = 1; t_byte_return = 1;
            while( t_byte_return == t_byte_case_goto )
            {
                t_byte_return++;
            }

            t_byte_return = 0;
            // If an earlier step already set the global stop flag, the loop target becomes 0. Then
            // t_byte (1) never equals it, and the whole setup body is skipped.
            if( cls_statics.p_eigenschaften.p_stop )
            {
                t_byte_case_goto = 0;
            }

            t_byte = 1;
            while( t_byte == t_byte_case_goto )
            {
                pr_v_dgv_einstellen( dgv );

                // These four boxes are created in code rather than taken from the designer. They
                // still get criteria tags and change handlers like the others, and
                // pr_v_form_closed disposes them explicitly.
                tb_rechnung_vom_bt_2_von = null;
                tb_rechnung_vom_bt_2_von = new TextBox();
                tb_rechnung_vom_bt_2_bis = null;
                tb_rechnung_vom_bt_2_bis = new TextBox();
                tb_rechnungstyp_bt_3 = null;
                tb_rechnungstyp_bt_3 = new TextBox();
                tb_waehrung_bt_5 = null;
                tb_waehrung_bt_5 = new TextBox();

                // The lower bound is a fixed early date so the default range reaches back over all
                // stored invoices. The upper bound is tomorrow, so invoices issued today still
                // fall inside it.
                dtp_von.Text = "01.01.1900";
                dtp_bis.Text = DateTime.Now.AddDays( 1 ).ToShortDateString();


                try
                {
                    t_i_case++;
                    t_enum_names = null;
                    t_enum_names = Enum.GetNames( typeof( CurrencyCodes ) );
                }
                catch( Exception fehler )
                {
                    // The value returned by the error report is stored as the global stop flag, so
                    // it decides whether the check at 80 aborts setup.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err( fehler, false, true, false, string.Format( "{0}", t_i_case ) );
                }

                t_i_case_stop++;
                // t_enum_names is reset to null just before the call, so it stays null only if
                // GetNames threw. That case is reported a second time as a stop.
                if( t_enum_names == null )
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err( true, true, false, string.Format( "{0}", t_i_case_stop ) );
                }

                // Leaving here skips all control wiring below, but the connection close after the
                // loop still runs.
                if( cls_statics.p_eigenschaften.p_stop )
                {
                    break;
                }

                t_liste_rechnungstypen = null;
                t_liste_rechnungstypen = new List<string>();
                t_liste_rechnungstypen.Add( string.Empty );

                foreach( String item in t_enum_names )
                {
                    t_liste_rechnungstypen.Add( item );
                }

                try
                {
                    t_i_case++;
                    t_liste_rechnungstypen.Sort( ( a, b ) => a.CompareTo( b ) );
                }
                catch( Exception fehler )
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err( fehler, false, true, false, string.Format( "{0}", t_i_case ) );
                }


                // Runs before p_data_source is read from
                // cls_statics.p_eigenschaften.p_liste_enum_InvoiceType on the next lines, so the
                // combo is bound to the list this call produced.
                cls_uc_cob_listen_erstellen.p_f_liste_enum_anlegen( typeof( InvoiceType ) );
                uc_cbo_rechnungstyp.p_form = this;
                uc_cbo_rechnungstyp.p_data_source = cls_statics.p_eigenschaften.p_liste_enum_InvoiceType;
                // At most 12 entries show in the drop-down list at once.
                uc_cbo_rechnungstyp.p_max_anz_angezeite_items = 12;
                uc_cbo_rechnungstyp.p_schrift_textbox = cls_statics.p_schrift_text;
                uc_cbo_rechnungstyp.p_schrift_liste = cls_statics.p_schrift_text;
                uc_cbo_rechnungstyp.p_schrift_farbe_textbox = cls_statics.p_schrift_farbe;
                uc_cbo_rechnungstyp.p_schrift_farbe_liste = cls_statics.p_schrift_farbe;


                // The combo's inner text box gets its own handler, separate from the shared filter
                // handler below.
                uc_cbo_rechnungstyp.uc_textbox.TextChanged += new EventHandler( pr_v_uc_cbo_rechnungstyp_text_changed );

                // All seven criteria boxes share one TextChanged handler, which can tell them
                // apart through their Tag. The free search term box at 125 uses a different
                // handler.
                tb_rechnungsnr_bt_1.TextChanged += new EventHandler( pr_v_tb_text_changed );
                tb_rechnung_vom_bt_2_von.TextChanged += new EventHandler( pr_v_tb_text_changed );
                tb_rechnung_vom_bt_2_bis.TextChanged += new EventHandler( pr_v_tb_text_changed );
                tb_rechnungstyp_bt_3.TextChanged += new EventHandler( pr_v_tb_text_changed );
                tb_waehrung_bt_5.TextChanged += new EventHandler( pr_v_tb_text_changed );
                tb_verkaeufer_name.TextChanged += new EventHandler( pr_v_tb_text_changed );
                tb_kaeufer_name.TextChanged += new EventHandler( pr_v_tb_text_changed );

                tb_gesuchter_begriff.TextChanged += new EventHandler( pr_v_tb_tb_gesuchter_begriff_text_changed );

                // Each tag holds a table constant from pc_txt, a column name and a value kind
                // ("text" or "date"). The from and to boxes carry identical tags for
                // invoice_issue_date; only the field that holds each box tells them apart.
                tb_rechnungsnr_bt_1.Tag = new cls_suchkriterium( pc_txt.db_dt_INVOICE, "invoice_number", "text" );
                tb_rechnung_vom_bt_2_von.Tag = new cls_suchkriterium( pc_txt.db_dt_INVOICE, "invoice_issue_date", "date" );
                tb_rechnung_vom_bt_2_bis.Tag = new cls_suchkriterium( pc_txt.db_dt_INVOICE, "invoice_issue_date", "date" );
                tb_rechnungstyp_bt_3.Tag = new cls_suchkriterium( pc_txt.db_dt_INVOICE, "invoice_type_code", "text" );
                tb_waehrung_bt_5.Tag = new cls_suchkriterium( pc_txt.db_dt_INVOICE, "invoice_currency_code", "text" );
                tb_verkaeufer_name.Tag = new cls_suchkriterium( pc_txt.db_dt_SELLER, "name", "text" );
                tb_kaeufer_name.Tag = new cls_suchkriterium( pc_txt.db_dt_BUYER, "name", "text" );


                // The free search term box is first in this list, ahead of the seven criteria
                // boxes, so the font loop at 185 styles it too.
                pr_liste_tb_rechnung = null;
                pr_liste_tb_rechnung = new List<TextBox>();
                pr_liste_tb_rechnung.Add( tb_gesuchter_begriff );
                pr_liste_tb_rechnung.Add( tb_rechnungsnr_bt_1 );
                pr_liste_tb_rechnung.Add( tb_rechnung_vom_bt_2_von );
                pr_liste_tb_rechnung.Add( tb_rechnung_vom_bt_2_bis );
                pr_liste_tb_rechnung.Add( tb_rechnungstyp_bt_3 );
                pr_liste_tb_rechnung.Add( tb_waehrung_bt_5 );
                pr_liste_tb_rechnung.Add( tb_verkaeufer_name );
                pr_liste_tb_rechnung.Add( tb_kaeufer_name );


                pr_liste_label = null;
                pr_liste_label = new List<Label>();
                pr_liste_label.Add( lbl_info );
                pr_liste_label.Add( lbl_meldung );


                pr_liste_dtp = null;
                pr_liste_dtp = new List<DateTimePicker>();
                pr_liste_dtp.Add( dtp_von );
                pr_liste_dtp.Add( dtp_bis );


                // These three builders run after the criteria boxes have their tags and lists, and
                // before fonts and visibility are applied.
                pr_v_suchkriterien_tabellen_anlegen();
                pr_v_anzeige_spalten_listen_anlegen();
                pr_v_spaltennamen_dic_anlegen();


                // Only the invoice section button stays visible, which matches the invoice mode
                // set at 172 and the invoice criteria group shown at 170.
                btn_tab_verkaeufer.Hide();
                btn_tab_kaeufer.Hide();
                btn_tab_positionen.Hide();
                btn_tab_notiz.Hide();

                grp_suchkriterien_rechnung.Show();
                grp_suchkriterien.Hide();
                pr_en_suchkriterium_modus = frm_suche_02.pr_suchkriterium_modus.rechnung;
                // Each checkbox state is set together with the form flag that mirrors it: extended
                // search starts off and manual search starts on.
                cb_erweiterte_suche.Checked = false;
                pr_erweiterte_suche_aktiv = false;
                cb_suche_manuell.Checked = true;
                pr_suche_manuell_ausfuehren = true;
                pr_erweiterte_anzeige_aktiv = false;
                // The button caption starts on the "show more columns" text because
                // pr_erweiterte_anzeige_aktiv starts false.
                btn_mehr_spalten.Text = "Mehr Spalten anzeigen";

                lbl_waehrung.Hide();

                pr_v_info_texte_definieren();


                foreach( TextBox item in pr_liste_tb_rechnung )
                {
                    item.Font = cls_statics.p_schrift_text;
                    item.ForeColor = cls_statics.p_schrift_farbe;
                }

                foreach( DateTimePicker item in pr_liste_dtp )
                {
                    item.Font = cls_statics.p_schrift_text;
                    item.CalendarFont = cls_statics.p_schrift_text;
                    item.ForeColor = cls_statics.p_schrift_farbe;
                    item.CalendarForeColor = cls_statics.p_schrift_farbe;
                    item.CalendarTitleForeColor = cls_statics.p_schrift_farbe;
                    item.CalendarTrailingForeColor = cls_statics.p_schrift_farbe;
                }

                // Besides setting font and colour, this clears both labels, so no info or message
                // text shows until something is set later.
                foreach( Label item in pr_liste_label )
                {
                    item.Font = cls_statics.p_schrift_text;
                    item.ForeColor = cls_statics.p_schrift_farbe;
                    item.Text = String.Empty;
                }

                pr_v_menueleiste_erstellen();

                btn_oeffnen.Hide();
                btn_speichern_unter.Hide();

                // One ToolTip instance serves every control below. Multi-line tips are built with
                // Environment.NewLine.
                t_tlt = null;
                if( components == null )
                {
                    components = new System.ComponentModel.Container();
                }
                t_tlt = new ToolTip( components );
                t_tlt.SetToolTip( cb_erweiterte_suche, "Blendet zusätzliche Elemente ein" + Environment.NewLine + "über die weitere Suchkriterien angegeben werden können." );
                t_tlt.SetToolTip( cb_suche_manuell, "Blendet den \"Suchen\" Button ein." + Environment.NewLine + "Dadurch wird die Suche erst aktualisiert" + Environment.NewLine + "wenn der Button angeklickt wird." );
                t_tlt.SetToolTip( cb_gross_klein_beachten, "Aktiviert die Beachtung der Groß-/Kleinschreibung" + Environment.NewLine + "bei der Auswertung der angegeben Suchkriterien." );

                t_tlt.SetToolTip( btn_tab_rechnung, "Stellt Suchkriterien zu den Abschnitt" + Environment.NewLine + "\"Rechnung\"zur Verfügung." );
                t_tlt.SetToolTip( btn_tab_verkaeufer, "Stellt Suchkriterien zu dem Abschnitt" + Environment.NewLine + "\"Verkäufer\"zur Verfügung." );
                t_tlt.SetToolTip( btn_tab_kaeufer, "Stellt Suchkriterien zu dem Abschnitt" + Environment.NewLine + "\"Käufer\"zur Verfügung." );
                t_tlt.SetToolTip( btn_tab_positionen, "Stellt Suchkriterien zu dem Abschnitt" + Environment.NewLine + "\"Positionen\"zur Verfügung." );
                t_tlt.SetToolTip( btn_tab_notiz, "Stellt Suchkriterien zu dem Abschnitt" + Environment.NewLine + "\"Notiz/Bemerkung\"zur Verfügung." );

                t_tlt.SetToolTip( btn_filter_zuruecksetzen, "Setzt alle angegebenen Suchkriterien zurück" + Environment.NewLine + "und löscht die Liste der gefundenen E-Rechnungen" );

                t_tlt.SetToolTip( btn_mehr_spalten, "Zeigt die Liste der gefundenen E-Rechnungen" + Environment.NewLine + "mit einer minimalen oder erweiteren" + Environment.NewLine + "Anzahl von Spalten an." );

                // The tip text includes the product name read from cls_statics.p_eigenschaften at
                // load time.
                t_tlt.SetToolTip( btn_oeffnen, "Öffnet die selektierte E-Rechnung in der " + cls_statics.p_eigenschaften.p_programm_produkt_name + "." );
                t_tlt.SetToolTip( btn_speichern_unter, "Speichert die selektierte E-Rechnung in einem beliebigen Verzeichnis." );

                t_tlt.SetToolTip( btn_schliessen, "Schliesst das Fenster." );


                break;
            }

            t_byte = 0;
            // t_verarbeiten is set true unconditionally, so cls_fb_code.p_f_fb_db_schliessen is
            // called on every load, whether setup finished, broke off or was skipped. Its result
            // lands in t_ret_bool.
            t_verarbeiten = true;
            if( t_verarbeiten )
            {
                t_ret_bool = false;
                t_ret_bool = cls_fb_code.p_f_fb_db_schliessen();
            }
            t_dt = cls_dispose.p_f_dispose_datatable( t_dt ); t_dt = null;
            t_liste_rechnungstypen = null;
        }


        /// <summary>
        /// Runs when the form is first shown. It fits the criteria group, shrinks the window to its
        /// minimum size, focuses the invoice number box and brings the window to the front.
        /// </summary>
        private void pr_v_shown( object sender, EventArgs e )
        {
            Int32 t_i_case = 0;

            // The outer criteria group can never become smaller than the invoice criteria group.
            // pr_v_form_resize repeats this on every resize.
            grp_suchkriterien.MinimumSize = grp_suchkriterien_rechnung.Size;
            try
            {
                t_i_case++;
                // Opens the window at its minimum size. A failure is reported with step 1 and
                // stored in the global stop flag.
                Size = this.MinimumSize;
            }
            catch( Exception fehler )
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err( fehler, false, true, false, string.Format( "{0}", t_i_case ) );
            }

            tb_rechnungsnr_bt_1.Focus();

            cls_frm_code.p_v_frm_in_den_vordergrund( this );
        }


        private void pr_v_form_closing( object sender, FormClosingEventArgs e )
        {
        }


        /// <summary>
        /// Runs after the form has closed. Each dispose helper's result is assigned back to its
        /// field, and then every field is set to null in a second pass. The lists, invoice ID lists
        /// and display-column tables are only set to null here, not passed to a dispose helper.
        /// </summary>
        private void pr_v_form_closed( object sender, FormClosedEventArgs e )
        {
            Int32 t_i_case = 0;

            p_binding_source_dgv = cls_dispose.p_f_dispose_binding_source( p_binding_source_dgv );
            pr_dt_anzeige_einfach = cls_dispose.p_f_dispose_datatable( pr_dt_anzeige_einfach );
            pr_dt_anzeige_erweitert = cls_dispose.p_f_dispose_datatable( pr_dt_anzeige_erweitert );
            pr_dt_suchkriterien_rechnung = cls_dispose.p_f_dispose_datatable( pr_dt_suchkriterien_rechnung );
            pr_dt_suchkriterien_verkaeufer = cls_dispose.p_f_dispose_datatable( pr_dt_suchkriterien_verkaeufer );
            pr_dt_suchkriterien_kaeufer = cls_dispose.p_f_dispose_datatable( pr_dt_suchkriterien_kaeufer );
            pr_dt_suchkriterien_positionen = cls_dispose.p_f_dispose_datatable( pr_dt_suchkriterien_positionen );
            pr_dt_suchkriterien_notiz = cls_dispose.p_f_dispose_datatable( pr_dt_suchkriterien_notiz );

            pr_dt_ergebnis_rechnung = cls_dispose.p_f_dispose_datatable( pr_dt_ergebnis_rechnung );
            pr_dt_ergebnis_verkaeufer = cls_dispose.p_f_dispose_datatable( pr_dt_ergebnis_verkaeufer );
            pr_dt_ergebnis_verkaeufer_adresse = cls_dispose.p_f_dispose_datatable( pr_dt_ergebnis_verkaeufer_adresse );
            pr_dt_ergebnis_kaeufer = cls_dispose.p_f_dispose_datatable( pr_dt_ergebnis_kaeufer );
            pr_dt_ergebnis_kaeufer_adresse = cls_dispose.p_f_dispose_datatable( pr_dt_ergebnis_kaeufer_adresse );
            pr_dt_ergebnis_positionen = cls_dispose.p_f_dispose_datatable( pr_dt_ergebnis_positionen );
            pr_dt_ergebnis_positionen_information = cls_dispose.p_f_dispose_datatable( pr_dt_ergebnis_positionen_information );
            pr_dt_ergebnis_notiz = cls_dispose.p_f_dispose_datatable( pr_dt_ergebnis_notiz );

            p_binding_source_dgv = null;
            pr_dt_anzeige_einfach = null;
            pr_dt_anzeige_erweitert = null;
            pr_liste_dt_suchkriterien = null;
            pr_liste_dt_suchergebnisse = null;
            pr_dt_suchkriterien_rechnung = null;
            pr_dt_suchkriterien_verkaeufer = null;
            pr_dt_suchkriterien_kaeufer = null;
            pr_dt_suchkriterien_positionen = null;
            pr_dt_suchkriterien_notiz = null;
            pr_dt_ergebnis_rechnung = null;
            pr_dt_ergebnis_verkaeufer = null;
            pr_dt_ergebnis_verkaeufer_adresse = null;
            pr_dt_ergebnis_kaeufer = null;
            pr_dt_ergebnis_kaeufer_adresse = null;
            pr_dt_ergebnis_positionen = null;
            pr_dt_ergebnis_positionen_information = null;
            pr_dt_ergebnis_notiz = null;
            pr_liste_tb_rechnung = null;
            pr_liste_invoice_ids_rechnung = null;
            pr_liste_invoice_ids_verkaeufer = null;
            pr_liste_invoice_ids_kaeufer = null;
            pr_liste_invoice_ids_positionen = null;
            pr_liste_invoice_ids_notiz = null;
            pr_dt_anzeige_spalten_rechnung = null;
            pr_dt_anzeige_spalten_verkaeufer = null;
            pr_dt_anzeige_spalten_verkaeufer_adresse = null;
            pr_dt_anzeige_spalten_kaeufer = null;
            pr_dt_anzeige_spalten_kaeufer_adresse = null;
            pr_dt_anzeige_spalten_positionen = null;
            pr_dt_anzeige_spalten_positionen_information = null;
            pr_dt_anzeige_spalten_notiz = null;


            // All four code-created boxes are disposed inside one try block. If one throws, the
            // boxes after it are not disposed, and the failure is reported as step 1. Each field
            // is still set to null below.
            try
            {
                t_i_case++;
                tb_rechnung_vom_bt_2_von.Dispose();
                tb_rechnung_vom_bt_2_bis.Dispose();
                tb_rechnungstyp_bt_3.Dispose();
                tb_waehrung_bt_5.Dispose();
            }
            catch( Exception fehler )
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err( fehler, false, true, false, string.Format( "{0}", t_i_case ) );
            }

            tb_rechnung_vom_bt_2_von = null;
            tb_rechnung_vom_bt_2_bis = null;
            tb_rechnungstyp_bt_3 = null;
            tb_waehrung_bt_5 = null;

            // Set last, so the flag reads true only after all tables and boxes above have been
            // released.
            p_form_is_closed = true;
        }

        /// <summary>
        /// On every resize, the outer criteria group is kept at least as large as the invoice
        /// criteria group again.
        /// </summary>
        private void pr_v_form_resize( object sender, EventArgs e )
        {
            grp_suchkriterien.MinimumSize = grp_suchkriterien_rechnung.Size;

            // Switching Dock to None, setting the size, then back to Fill makes the layout
            // recompute the search term box's fill bounds for the new form size.
            tb_gesuchter_begriff.Dock = DockStyle.None;
            tb_gesuchter_begriff.Size = tb_gesuchter_begriff.ClientSize;
            tb_gesuchter_begriff.Dock = DockStyle.Fill;
        }
        #endregion ereignisse


        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing )
        {
            // components holds designer-created non-control resources. It is disposed only on an
            // explicit Dispose (disposing true), not from a finalizer, and is skipped when null.
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            // Always calls the base class so the form's own handle and child controls are released
            // as well.
            base.Dispose( disposing );
        }
    }
}
