/*
 * Implements the e-invoice search window. The constructor registers the window in a global list
 * and wires every button, checkbox, date picker and grid event. The helper methods do several
 * jobs: they intersect the invoice-id lists found per search area, find the archive file behind
 * the selected grid row, shape the grid's columns and rows, and run the search and its display in
 * simple or extended mode. Nearly every step reads or sets the shared stop flag
 * cls_statics.p_eigenschaften.p_stop and skips its work once that flag is set. pr_v_daten_suchen
 * has to produce pr_liste_invoice_id_gesamt before pr_v_daten_anzeigen can use it.
 */
using Microsoft.Win32;
using ns_bits_controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace pelronor
{
    public partial class frm_suche_02 : Form
    {
        /// <summary>
        /// Mode flags kept for the whole life of the window. The two below are the ones the shown
        /// code reads: pr_erweiterte_anzeige_aktiv makes pr_v_daten_anzeigen build the extended
        /// table, and pr_erweiterte_suche_aktiv makes pr_v_daten_suchen run the extended database
        /// search.
        /// </summary>
        private bool pr_suche_manuell_ausfuehren { get; set; } = false;
        private bool pr_gross_kleinschreibung_beachten { get; set; } = false;
        private bool pr_erweiterte_anzeige_aktiv { get; set; } = false;
        private bool pr_erweiterte_suche_aktiv { get; set; } = false;

        #region Design

        // Privates Feld für den Designer als Behelfskonstrukt für den BindingSource von "dgv"
        internal BindingSource p_binding_source_dgv { get; set; } = null;

        /// <summary>
        /// Designer component container; it starts as null and nothing shown here assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion Design

        #region Eigenschaften

        // Merkt sich den KeyValue der ersten Taste wenn doppelte Tasten vorkommen
        internal int p_erste_taste_key_value { get; set; } = 0;

        // Flag: Form is closed - verwendet in Shown()
        internal bool p_form_is_closed { get; set; } = false;

        #endregion Eigenschaften

        #region private Felder

        // Enthält welche Suche ausgeführt wird wenn eine Taste an der dgv gedrückt wird.
        private pr_suchkriterium_modus pr_en_suchkriterium_modus { get; set; } = pr_suchkriterium_modus.none;

        // Liste mit Datatables. Diese enthalten die Suchkriterien.
        private List<DataTable> pr_liste_dt_suchkriterien = null;

        // Liste mit den drei Datatables der Suchergebnisse (vor Suchkriterien)
        private List<DataTable> pr_liste_dt_suchergebnisse { get; set; } = null;

        // Datatable für die Suchkriterien der Rechnung
        private DataTable pr_dt_suchkriterien_rechnung { get; set; } = null;

        // Datatable für die Suchkriterien des Verkäufers
        private DataTable pr_dt_suchkriterien_verkaeufer { get; set; } = null;

        // Datatable für die Suchkriterien des Käufers
        private DataTable pr_dt_suchkriterien_kaeufer { get; set; } = null;

        // Datatable für die Suchkriterien der Positionen
        private DataTable pr_dt_suchkriterien_positionen { get; set; } = null;

        // Datatable für die Suchkriterien der Notizen 
        private DataTable pr_dt_suchkriterien_notiz { get; set; } = null;

        /// <summary>
        /// The grid table last built for each display mode; pr_v_daten_anzeigen disposes the old
        /// one and builds a new one on every call, so only one table per mode is alive at a time.
        /// </summary>
        private DataTable pr_dt_anzeige_einfach { get; set; } = null;
        private DataTable pr_dt_anzeige_erweitert { get; set; } = null;

        // Datatable für die Suchergebnisse bezüglich der Rechnung
        private DataTable pr_dt_ergebnis_rechnung { get; set; } = null;

        // Datatable für die Suchergebnisse bezüglich des Verkäufers
        private DataTable pr_dt_ergebnis_verkaeufer { get; set; } = null;

        // Datatable für die Suchergebnisse bezüglich der Adresse des Verkäufers
        private DataTable pr_dt_ergebnis_verkaeufer_adresse { get; set; } = null;

        // Datatable für die Suchergebnisse bezüglich des Käufers
        private DataTable pr_dt_ergebnis_kaeufer { get; set; } = null;

        // Datatable für die Suchergebnisse bezüglich der Adresse des Käufers
        private DataTable pr_dt_ergebnis_kaeufer_adresse { get; set; } = null;

        // Datatable für die Suchergebnisse bezüglich der Positionen
        private DataTable pr_dt_ergebnis_positionen { get; set; } = null;

        // Datatable für die Suchergebnisse bezüglich der Informationen bezüglich der Positionen
        private DataTable pr_dt_ergebnis_positionen_information { get; set; } = null;

        // Datatable für die Suchergebnisse bezüglich der Notizen
        private DataTable pr_dt_ergebnis_notiz { get; set; } = null;

        // Liste der gefundenen invoice_id der Suchergebnisse
        private List<Int64> pr_liste_invoice_id_gesamt { get; set; } = null;

        // Liste der Text-Felder der Rechnung
        private List<TextBox> pr_liste_tb_rechnung { get; set; } = null;

        // Liste der Bezeichner-Felder der Rechnung
        private List<Label> pr_liste_label { get; set; } = null;

        // Liste der Date-Time-Picker der Rechnung
        private List<DateTimePicker> pr_liste_dtp { get; set; } = null;

        // Listen der gefundenen invoice_id's je Tab
        private List<Int64> pr_liste_invoice_ids_rechnung { get; set; } = null;
        /// <summary>
        /// Invoice ids found by each search area, one list per tab, in the same style as
        /// pr_liste_invoice_ids_rechnung above.
        /// </summary>
        private List<Int64> pr_liste_invoice_ids_verkaeufer { get; set; } = null;
        private List<Int64> pr_liste_invoice_ids_kaeufer { get; set; } = null;
        private List<Int64> pr_liste_invoice_ids_positionen { get; set; } = null;
        private List<Int64> pr_liste_invoice_ids_notiz { get; set; } = null;

        // Liste mit Datatables. Diese enthalten die Daten, die in der dgv angezeigt werden
        private List<DataTable> pr_liste_dt_anzeige_spalten = null;

        // Datatable für die DGV Spaltenanzeige
        private DataTable pr_dt_anzeige_spalten_rechnung { get; set; } = null;

        // Datatable für die DGV Spaltenanzeige
        private DataTable pr_dt_anzeige_spalten_verkaeufer { get; set; } = null;

        // Datatable für die DGV Spaltenanzeige
        private DataTable pr_dt_anzeige_spalten_verkaeufer_adresse { get; set; } = null;

        // Datatable für die DGV Spaltenanzeige
        private DataTable pr_dt_anzeige_spalten_kaeufer { get; set; } = null;

        // Datatable für die DGV Spaltenanzeige
        private DataTable pr_dt_anzeige_spalten_kaeufer_adresse { get; set; } = null;

        // Datatable für die DGV Spaltenanzeige
        private DataTable pr_dt_anzeige_spalten_positionen { get; set; } = null;

        // Datatable für die DGV Spaltenanzeige
        private DataTable pr_dt_anzeige_spalten_positionen_information { get; set; } = null;

        // Datatable für die DGV Spaltenanzeige
        private DataTable pr_dt_anzeige_spalten_notiz { get; set; } = null;

        // Dictonary mit deutschen Anzeigenamen der Spalten
        private Dictionary<string, string> pr_dic_spaltennamen { get; set; } = null;

        // TextBox für erweiterte Datumssuche "Von"
        private TextBox tb_rechnung_vom_bt_2_von { get; set; } = null;

        // TextBox für erweiterte Datumssuche "Bis"
        private TextBox tb_rechnung_vom_bt_2_bis { get; set; } = null;

        // TextBox für erweiterte Suche "Rechnungstyp"
        private TextBox tb_rechnungstyp_bt_3 { get; set; } = null;

        // TextBox für erweiterte Suche "Währung"
        private TextBox tb_waehrung_bt_5 { get; set; } = null;

        // String für den gesuchten Text von "Tab Verkäufer"
        private string pr_gesuchter_begriff_verkaeufer { get; set; } = null;

        // String für den gesuchten Text von "Tab Käufer"
        private string pr_gesuchter_begriff_kaeufer { get; set; } = null;

        // String für den gesuchten Text von "Tab Positionen"
        private string pr_gesuchter_begriff_positionen { get; set; } = null;

        // String für den gesuchten Text von "Tab Notiz"
        private string pr_gesuchter_begriff_notiz { get; set; } = null;

        // String für den gesuchten Text von Benutzerinformation "Verkäufer"
        private string pr_info_verkaeufer { get; set; } = null;

        // String für den gesuchten Text von Benutzerinformation "Käufer"
        private string pr_info_kaeufer { get; set; } = null;

        // String für den gesuchten Text von Benutzerinformation "Positionen"
        private string pr_info_positionen { get; set; } = null;

        // String für den gesuchten Text von Benutzerinformation "Notizen"
        private string pr_info_notiz { get; set; } = null;

        // Anzahl der Spalten einfache Suche
        private int pr_anz_spalten_suche_einfach { get; set; } = 0;

        // Anzahl der Spalten erweiterte Suche
        private int pr_anz_spalten_suche_erweitert { get; set; } = 0;

        #endregion private Felder

        #region Konstruktor - Destruktor

        public frm_suche_02()
		{
            // Resets the shared start values before anything else runs; every method in this form
            // begins with this same call.
            cls_startwerte.p_v_default();
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			DoubleBuffered = true;
			InitializeComponent();

			// Adds this window to the global window list, which lets other code reach every open
			// window.
			cls_statics.p_eigenschaften.p_liste_fenster_alle.Add(this);

			// Shown() reads this flag, so it is reset here in case the window object is
			// constructed again.
			p_form_is_closed = false;

			// Load, Shown, FormClosing and FormClosed are all wired after InitializeComponent, so
			// the designer controls already exist when the handlers run.
			Load += pr_v_load;
			Shown += pr_v_shown;
			FormClosing += pr_v_form_closing;
            FormClosed += pr_v_form_closed;

            Resize += pr_v_form_resize;

			btn_schliessen.Click += pr_v_btn_schliessen_click;
			// All five tab buttons share one Click handler, which must tell the tabs apart by its
			// sender.
			btn_tab_rechnung.Click += pr_v_btn_tab_click;
			btn_tab_verkaeufer.Click += pr_v_btn_tab_click;
			btn_tab_kaeufer.Click += pr_v_btn_tab_click;
			btn_tab_positionen.Click += pr_v_btn_tab_click;
			btn_tab_notiz.Click += pr_v_btn_tab_click;
			btn_suchen.Click += pr_v_btn_suchen_click;
			btn_oeffnen.Click += pr_v_btn_oeffnen_click;
			btn_speichern_unter.Click += pr_v_btn_speichern_unter_click;
			btn_filter_zuruecksetzen.Click += pr_v_btn_filter_zuruecksetzen_click;
			btn_mehr_spalten.Click += pr_v_btn_mehr_spalten_click;
			cb_erweiterte_suche.CheckedChanged += pr_v_cb_erweiterte_suche_checked_changed;
			cb_suche_manuell.CheckedChanged += pr_v_cb_suche_manuell_checked_changed;
			cb_gross_klein_beachten.CheckedChanged += pr_v_cb_gross_klein_beachten_checked_changed;
			// Each date picker is hooked to one handler through CloseUp, TextChanged and
			// ValueChanged, so picking a date, typing a date or setting a value all run the same
			// code.
			dtp_von.CloseUp += pr_v_dtp_von_close_up;
			dtp_von.TextChanged += pr_v_dtp_von_close_up;
			dtp_von.ValueChanged += pr_v_dtp_von_close_up;
			dtp_bis.CloseUp += pr_v_dtp_bis_close_up;
			dtp_bis.TextChanged += pr_v_dtp_bis_close_up;
			dtp_bis.ValueChanged += pr_v_dtp_bis_close_up;

            // The grid events cover key input, double-clicks on cell content, mouse release,
            // header clicks for sorting, data errors and selection changes.
            dgv.KeyUp += pr_v_dgv_key_up;
            dgv.CellContentDoubleClick += pr_v_dgv_cell_double_click;
            dgv.CellMouseUp += pr_v_dgv_cell_mouse_up;
            dgv.ColumnHeaderMouseClick += pr_v_dgv_column_header_mouse_click;
            dgv.DataError += pr_v_dgv_data_error;
            dgv.SelectionChanged += pr_v_dgv_selection_changed;

            Text = "E-Rechnungssuche";
            BackColor = cls_statics.p_hintergrund_farbe;
            // Starts with no dialog result, so the window does not close as a dialog until a
            // handler sets a result.
            DialogResult = DialogResult.None;
            Icon = Properties.Resources.auge_12;
        }
        #endregion Konstruktor - Destruktor

        #region private Methoden

        /// <summary>
        /// Merges the ids found by one search area (l_liste) into the running total. An empty area
        /// list empties the total. When the total is still empty, the ids are appended to the
        /// caller's list itself. Otherwise a new list holding the intersection is returned. The
        /// caller has to use the return value, because in two of these cases a different list
        /// object comes back.
        /// </summary>
        private List<Int64> pr_v_invoice_id_listen_verarbeiten(List<Int64> l_liste_invoice_id_gesamt, List<Int64> l_liste, string tb_text)
        {
            #region Deklarationen

            cls_startwerte.p_v_default();
            List<Int64> liste_invoice_ids = null;
            int zaehler = 0;

            // Formatvorgaben
            byte version_01 = 0;
            byte version_02 = 0;
            byte version_03 = 0;

            #endregion Deklarationen

            version_01 = 1;
            version_02 = 1;

            // Runs at most once: after one pass version_02 becomes 2 and no longer equals
            // version_01, and break leaves early at the first check that fails. Each check raises
            // the counter, so the number passed to the error report shows which check failed (1 =
            // total list null, 2 = area list null, 3 = empty search text).
            for (; version_02 == version_01; version_02++)
            {
                zaehler++;
                if (l_liste_invoice_id_gesamt == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{zaehler}");
                if (cls_statics.p_eigenschaften.p_stop) break;
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                zaehler++;
                if (l_liste == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, $"{zaehler}");
                if (cls_statics.p_eigenschaften.p_stop) break;
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                zaehler++;
                if (string.IsNullOrEmpty(tb_text)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, $"{zaehler}");
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            version_02 = 0;

            // A stop flag set by these checks, or left set by earlier code, turns version_01 to 0,
            // so the merge block below is skipped and the total list is returned untouched.
            if (cls_statics.p_eigenschaften.p_stop) version_01 = 0;
            version_03 = 1;

            // Also a single-pass block; version_03 starts at 1 and matches version_01 only when
            // nothing stopped.
            for (; version_03 == version_01; version_03++)
            {
                if (l_liste == null) break;
                // An area that found nothing makes the whole result empty: a fresh empty list
                // replaces the total, and the caller's old list is left unchanged.
                if (l_liste.Count == 0)
                {
                    // Die Gesamtliste löschen
                    l_liste_invoice_id_gesamt = null;
                    l_liste_invoice_id_gesamt = new List<Int64>();
                    break;
                }

                // With an empty search text the area is taken to play no part in the filter, and
                // the total passes through unchanged.
                if (!string.IsNullOrEmpty(tb_text))
                {
                    // On the first area that contributes, the total is simply filled with its ids.
                    // Example: total {} and area {4, 8} give {4, 8}.
                    if (l_liste_invoice_id_gesamt.Count == 0)
                    {
                        foreach (Int64 l_item in l_liste)
                        {
                            l_liste_invoice_id_gesamt.Add(l_item);
                        }
                    }
                    else
                    {
                        // The intersection keeps the order of the area list and keeps any
                        // duplicates it holds. Example: total {5, 7, 9} and area {7, 9, 11} give
                        // {7, 9}.
                        liste_invoice_ids = null;
                        liste_invoice_ids = new List<Int64>();

                        foreach (Int64 l_item in l_liste)
                        {
                            if (l_liste_invoice_id_gesamt.Contains(l_item))
                            {
                                liste_invoice_ids.Add(l_item);
                            }
                        }
                        // Die Gesamtliste durch die Schnittmenge ersetzen
                        l_liste_invoice_id_gesamt = liste_invoice_ids;
                    }
                }
            }
            version_03 = 0;
            liste_invoice_ids = null;

            return l_liste_invoice_id_gesamt;
        }

        // Übersetzt die Datenbank-Spaltennamen in deutsche Bezeichner
        private string pr_f_spaltennamen_uebersetzung(string l_spaltennamename)
        {
            #region Deklarationen

            cls_startwerte.p_v_default();
            string record_uebergabe = null;
            bool boolWert = false;
            int zaehler = 0;

            #endregion Deklarationen

            if (string.IsNullOrEmpty(l_spaltennamename)) return null;

            // Preset to the empty string, which is what comes back when the dictionary itself is
            // null and the lookup throws before it can write the value.
            record_uebergabe = string.Empty;
            try
            {
                zaehler++;
                boolWert = false;
                // On a missing key TryGetValue sets the out value to null, so an unknown column
                // name returns null rather than the original name.
                boolWert = pr_dic_spaltennamen.TryGetValue(l_spaltennamename, out record_uebergabe);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{zaehler}");
            }
            return record_uebergabe;
        }

        // Ermittelt die Archiv-Datei der selektierten E-Rechnung
        private cls_objekt_datei_kopieren pr_f_datei_auslesen(bool l_datenbank_verbindung_schliessen)
        {
            #region Deklarationen

            cls_startwerte.p_v_default();
            DataTable dt_auslesen_archiv = null;
            string db_string = null;
            string spaltenname_archive_file = null;
            string spalteninhalt_archive_file = null;
            string spalteninhalt_file_name = null;
            Int64 nummer = 0;
            int zeilenindex = 0;
            bool bool_wert = false;
            bool func_result = false;
            cls_objekt_datei_kopieren instanz_objekt = null;

            int zaehler = 0;

            int zaehler_2 = 0;

            // Formatvorgaben
            byte version_01 = 0;
            byte version_02 = 0;
            byte version_03 = 0;

            #endregion Deklarationen
            instanz_objekt = null;

            version_01 = 1;
            version_02 = 1;
            // Runs one time and only moves version_02 from 1 to 2 before it is reset.
            while (version_02 == version_01)
            {
                version_02++;
            }
            version_02 = 0;
            if (cls_statics.p_eigenschaften.p_stop) version_01 = 0;

            version_03 = 1;
            // Single-pass block; each break below leaves it with instanz_objekt still null.
            for (; version_03 == version_01; version_03++)
            {
                func_result = false;
                // Shows the user a message and stops here unless exactly one cell is selected.
                func_result = pr_f_dgv_selektion_pruefen();
                if (!func_result) break;

                // Verbindungsaufbau zur Datenbank
                if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection.State != ConnectionState.Open)
                {
                    bool_wert = false;
                    // Opens the Firebird connection only when it is not open yet; a failed open
                    // sets the stop flag and ends the block.
                    bool_wert = cls_fb_code.p_f_fb_db_oeffnen();
                    zaehler_2++;
                    if (!bool_wert) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{zaehler_2}");
                    if (cls_statics.p_eigenschaften.p_stop) break;
                }
                zeilenindex = 0;
                // The first selected cell's row chooses the invoice, and column 0 of that row must
                // hold the invoice_id. A value that is not numeric throws, the error is reported
                // and the flag check below ends the block.
                zeilenindex = dgv.SelectedCells[0].RowIndex;
                try
                {
                    zaehler++;
                    nummer = 0;
                    nummer = Convert.ToInt64(dgv.Rows[zeilenindex].Cells[0].Value);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{zaehler}");
                }
                db_string = string.Empty;
                // Builds a query for all columns of the archive table whose invoice_id equals the
                // id just read.
                db_string = cls_texte.p_f_format_3_parameter("SELECT * FROM \"{0}\" WHERE \"{1}\" = '{2}';",
                                                             pc_txt.db_dt_ARCHIV, "invoice_id", nummer);
                zaehler_2++;
                // Catches a stop flag left by the id conversion above, reports it once more with
                // its own counter value and leaves the block.
                if (cls_statics.p_eigenschaften.p_stop) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{zaehler_2}");
                if (cls_statics.p_eigenschaften.p_stop) break;

                dt_auslesen_archiv = null;
                dt_auslesen_archiv = cls_fb_code.p_f_fb_db_daten_auslesen(db_string, false);

                if (cls_statics.p_eigenschaften.p_stop) break;

                // No table, no columns or no rows all mean there is no archive entry for this
                // invoice; the result stays null without an error report.
                if (dt_auslesen_archiv == null) break;
                if (dt_auslesen_archiv.Columns.Count == 0) break;
                if (dt_auslesen_archiv.Rows.Count == 0) break;

                spalteninhalt_file_name = string.Empty;
                // Only the first result row is used, even if the archive table holds several rows
                // for the same id.
                spalteninhalt_file_name = Convert.ToString(dt_auslesen_archiv.Rows[0]["file_name"]);
                spalteninhalt_archive_file = string.Empty;
                try
                {
                    zaehler++;
                    func_result = false;
                    // The full path is the corrected archive folder plus a backslash plus the
                    // archive_file value. Example: if the corrected folder is D:\Archiv and
                    // archive_file is 42.xml, the path is D:\Archiv\42.xml.
                    spalteninhalt_archive_file += cls_dateisystem.p_f_ordner_namen_korrektur(
                                                                        cls_statics.p_eigenschaften.p_ini_archiv_ordner,
                                                                        pc_enum.dateisystem_modus.ordner);
                    spalteninhalt_archive_file += @"\";
                    spalteninhalt_archive_file += dt_auslesen_archiv.Rows[0]["archive_file"];
                    // Set only after all three parts have been joined; an exception leaves it
                    // false, and the next check then sets the stop flag.
                    func_result = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{zaehler}");
                }
                zaehler_2++;
                if (!func_result) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{zaehler_2}");
                if (cls_statics.p_eigenschaften.p_stop) break;

                spaltenname_archive_file = string.Empty;
                spaltenname_archive_file = spalteninhalt_archive_file;

                instanz_objekt = null;
                instanz_objekt = new cls_objekt_datei_kopieren(spaltenname_archive_file, spalteninhalt_file_name);
            }
            version_03 = 0;

            // The connection is closed on request after both success and failure, because this
            // sits outside the single-pass block.
            if (l_datenbank_verbindung_schliessen)
            {
                bool_wert = false;
                bool_wert = cls_fb_code.p_f_fb_db_schliessen();
            }
            // The archive table is disposed even when the block ended early; the helper's result
            // is stored, so the variable holds whatever it returns.
            dt_auslesen_archiv = cls_dispose.p_f_dispose_datatable(dt_auslesen_archiv);
            dt_auslesen_archiv = null;

            return instanz_objekt;
        }

        // Prüft, ob eine Dgv-Zeile selektiert ist
        private bool pr_f_dgv_selektion_pruefen()
        {
            string meldung = null;
            int anzahl = 0;
            bool bool_wert = false;
            anzahl = 0;
            anzahl = dgv.SelectedCells.Count;
            if (anzahl == 1)
            {
                bool_wert = true;
                return bool_wert;
            }
            anzahl = 0;
            // The row count tells apart the two failure cases: zero selected cells or several
            // selected cells in a filled grid, versus a grid with no rows at all.
            anzahl = dgv.Rows.Count;
            meldung = string.Empty;
            if (anzahl > 0)
            {
                meldung = $"Bitte eine E-Rechnung in der Liste selektieren.";
            }
            else
            {
                meldung = $"Bitte führen Sie die Suche aus.\r\nDie Ergebnisliste ist leer.";
            }
            cls_msgbox.p_f_frm_msgbox_information_ok(meldung, false, null, true);

            return bool_wert;
        }

        // Ermittelt die am weitesten rechts ganz rechst stehende Spalte
        private string pr_f_name_der_letzte_sichtbare_spalte(DataGridView l_dgv)
        {
            #region Deklarationen

            cls_startwerte.p_v_default();
            DataGridViewColumn dgvc = null;
            string dgvc_name = null;

            byte version_01 = 0;
            byte version_02 = 0;
            byte version_03 = 0;

            int visible_index = -1;
            string visible_name = null;

            int schleifenDurchlaeufe = 0;

            int zaehler = 0;

            int dgv_anzahl_spalten = 0;
            int schleifenZaehlung = 0;

            #endregion Deklarationen

            visible_name = string.Empty;

            version_01 = 1;
            version_02 = 1;
            // Single-pass check; a null grid sets the stop flag, and the search below is then
            // skipped.
            for (; version_02 == version_01; version_02++)
            {
                zaehler++;
                if (l_dgv == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, this + " - " + $"{zaehler}");
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            version_02 = 0;

            if (cls_statics.p_eigenschaften.p_stop) version_01 = 0;

            version_03 = 1;
            // Runs at most once: version_03 is set to 0 at the end of the pass, and a stop after
            // an exception breaks out before the name is copied.
            while (version_03 == version_01)
            {
                dgvc_name = string.Empty;
                visible_index = -1;
                try
                {
                    schleifenDurchlaeufe++;
                    dgv_anzahl_spalten = 0;
                    dgv_anzahl_spalten = l_dgv.Columns.Count;
                    schleifenZaehlung = 0;
                    // Hidden columns are skipped, and the highest DisplayIndex seen so far wins.
                    // Example: A (display 0), B (display 2, hidden), C (display 1) gives C.
                    while (schleifenZaehlung < dgv_anzahl_spalten)
                    {
                        dgvc = null;
                        dgvc = l_dgv.Columns[schleifenZaehlung];
                        if (!dgvc.Visible)
                        {
                            schleifenZaehlung++;
                            continue;
                        }
                        if (dgvc.DisplayIndex > visible_index)
                        {
                            visible_index = dgvc.DisplayIndex;
                            dgvc_name = dgvc.Name;
                        }
                        schleifenZaehlung++;
                    }
                    schleifenZaehlung = 0;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{schleifenDurchlaeufe}");
                }
                if (cls_statics.p_eigenschaften.p_stop) break;

                // The found name is copied into the result only after the whole scan, so a stop
                // during the scan leaves the empty default.
                visible_name = dgvc_name;
                version_03 = 0;
            }
            version_03 = 0;
            dgvc = null;

            return visible_name;
        }

        // Die letzte dgv-Spalte auf Füllung einstellen
        private void pr_v_letzte_dgv_spalte_auf_fill_setzen(DataGridView l_dgv)
        {
            cls_startwerte.p_v_default();
            int zaehler = 0;
            try
            {
                zaehler++;
                l_dgv.Columns[dgv.Columns.Count - 1].MinimumWidth = cls_statics.p_suche_min_breite_letzte_spalte;
                l_dgv.Columns[dgv.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{zaehler}");
            }
        }

        // Eingabeelemnte Events aktivieren
        private void pr_v_eingabe_elemente_events_aktivieren()
        {
            cls_startwerte.p_v_default();

            tb_gesuchter_begriff.TextChanged += pr_v_tb_tb_gesuchter_begriff_text_changed;
            tb_verkaeufer_name.TextChanged += pr_v_tb_text_changed;
            tb_kaeufer_name.TextChanged += pr_v_tb_text_changed;
            uc_cbo_rechnungstyp.uc_textbox.TextChanged += pr_v_uc_cbo_rechnungstyp_text_changed;
            tb_waehrung_bt_5.TextChanged += pr_v_tb_text_changed;
            tb_rechnungstyp_bt_3.TextChanged += pr_v_tb_text_changed;
            dtp_bis.TextChanged += pr_v_dtp_bis_close_up;
            dtp_bis.CloseUp += pr_v_dtp_bis_close_up;
            dtp_von.TextChanged += pr_v_dtp_von_close_up;
            dtp_von.CloseUp += pr_v_dtp_von_close_up;
            tb_rechnung_vom_bt_2_bis.TextChanged += pr_v_tb_text_changed;
            tb_rechnung_vom_bt_2_von.TextChanged += pr_v_tb_text_changed;
            tb_rechnungsnr_bt_1.TextChanged += pr_v_tb_text_changed;
        }

        // Eingabeelemnte Events deaktivieren
        private void pr_v_eingabe_elemente_events_deaktivieren()
        {
            cls_startwerte.p_v_default();

            tb_rechnungsnr_bt_1.TextChanged -= pr_v_tb_text_changed;
            tb_rechnung_vom_bt_2_von.TextChanged -= pr_v_tb_text_changed;
            tb_rechnung_vom_bt_2_bis.TextChanged -= pr_v_tb_text_changed;
            dtp_von.CloseUp -= pr_v_dtp_von_close_up;
            dtp_von.TextChanged -= pr_v_dtp_von_close_up;
            dtp_bis.CloseUp -= pr_v_dtp_bis_close_up;
            dtp_bis.TextChanged -= pr_v_dtp_bis_close_up;
            tb_rechnungstyp_bt_3.TextChanged -= pr_v_tb_text_changed;
            tb_waehrung_bt_5.TextChanged -= pr_v_tb_text_changed;
            uc_cbo_rechnungstyp.uc_textbox.TextChanged -= pr_v_uc_cbo_rechnungstyp_text_changed;
            tb_verkaeufer_name.TextChanged -= pr_v_tb_text_changed;
            tb_kaeufer_name.TextChanged -= pr_v_tb_text_changed;
            tb_gesuchter_begriff.TextChanged -= pr_v_tb_tb_gesuchter_begriff_text_changed;
        }

        // Die Zeilenhöhe der dgv-Spalten "leicht" anpassen
        private void pr_v_auto_resize_rows_all_headers()
        {
            #region Deklarationen

            cls_startwerte.p_v_default();
            DataGridViewRow row = null;

            int rowIndex = 0;

            int standard_zeile_hoehe = 0;

            int dgv_anzahl_zeilen = 0;

            #endregion Deklarationen

            standard_zeile_hoehe = 0;
            // A newly constructed row has no content, so its Height is the grid's built-in default
            // row height.
            standard_zeile_hoehe = new DataGridViewRow().Height;

            dgv.AutoSize = false;
            // Automatic sizing is turned off first; otherwise the grid would resize the rows again
            // after the heights are set.
            dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

            dgv_anzahl_zeilen = 0;
            dgv_anzahl_zeilen = dgv.Rows.Count;
            rowIndex = 0;
            for (; rowIndex < dgv_anzahl_zeilen; rowIndex++)
            {
                row = null;
                row = dgv.Rows[rowIndex];
                row.Height = standard_zeile_hoehe;
            }
            rowIndex = 0;
            row = null;
        }

        // DGV leeren und Standardspalten anzeigen
        private void pr_v_leere_tabelle(BindingSource l_binding_source_dgv, DataGridView l_dgv)
        {
            cls_startwerte.p_v_default();
            DataTable tabelle = null;

            int index_spaltenanzahl = 0;

            // Binding and layout are paused while the data source is swapped, so the grid does not
            // redraw between the two assignments.
            l_binding_source_dgv.SuspendBinding();
            l_dgv.SuspendLayout();
            tabelle = null;
            tabelle = pr_f_leere_tabelle_fuer_anzeige_erstellen(l_binding_source_dgv);
            l_binding_source_dgv.DataSource = null; ;
            l_binding_source_dgv.DataSource = tabelle;
            l_dgv.ResumeLayout();
            l_binding_source_dgv.ResumeBinding();
            // Passing true makes bound controls treat the data as new structure as well as new
            // data, so the grid rebuilds its columns.
            l_binding_source_dgv.ResetBindings(true);
            lbl_meldung.Text = string.Empty;

            index_spaltenanzahl = 0;
            index_spaltenanzahl = tabelle.Columns.Count;
            // Only tables with columns set the fill mode; an empty table from a null data source
            // has none, and indexing at -1 would fail.
            if (index_spaltenanzahl > 0)
            {
                if (l_dgv.Columns[index_spaltenanzahl - 1].AutoSizeMode != DataGridViewAutoSizeColumnMode.Fill)
                {
                    l_dgv.Columns[index_spaltenanzahl - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
            }
        }

        // Tabelle "leer" erstellen
        private DataTable pr_f_leere_tabelle_fuer_anzeige_erstellen(BindingSource l_binding_source_dgv)
        {
            #region Deklarationen

            cls_startwerte.p_v_default();
            DataTable leere_tabelle = null;

            #endregion Deklarationen

            if (l_binding_source_dgv.DataSource == null)
            {
                leere_tabelle = new DataTable();
            }
            else if (l_binding_source_dgv.DataSource.GetType() == typeof(DataTable))
            {
                leere_tabelle = ((DataTable)l_binding_source_dgv.DataSource).Clone();
            }
            else
            {
                // Reached only for a data source that is not a DataTable; that case is reported,
                // and a table with no columns is used.
                cls_meldungen.p_v_erreicht();
                leere_tabelle = new DataTable();
            }
            return leere_tabelle;
        }

        // Ruft, je nach Status von Variablen, die Suche in der
        // DB auf
        private void pr_v_daten_suchen()
        {
            #region Deklarationen

            cls_startwerte.p_v_default();
            int zaehler = 0;

            int indexPruefungSuchzeile = 0;

            #endregion Deklarationen

            if (!pr_erweiterte_suche_aktiv)
            {
                pr_v_db_suche_einfach();
            }
            else
            {
                pr_v_db_suche_erweitert();
            }

            if (pr_liste_invoice_id_gesamt == null) lbl_meldung.Text = "Es wurden keine E-Rechnungen gefunden.";

            // The counter tells the two outcomes apart in the error report: 1 for a null list, 2
            // for an empty list.
            zaehler++;
            if (pr_liste_invoice_id_gesamt == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{zaehler}");
            if (cls_statics.p_eigenschaften.p_stop) return;

            indexPruefungSuchzeile = 0;
            indexPruefungSuchzeile = pr_liste_invoice_id_gesamt.Count;
            if (indexPruefungSuchzeile == 0) lbl_meldung.Text = "Es wurden keine E-Rechnungen gefunden.";

            zaehler++;
            if (indexPruefungSuchzeile == 0) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{zaehler}");
            if (cls_statics.p_eigenschaften.p_stop) return;
        }

        // Ruft, je nach Status von Variablen, die Anzeige
        // erweitert/verkürzt aus der DB aufgerufenen Daten
        // auf
        private void pr_v_daten_anzeigen()
        {
            #region Deklarationen

            cls_startwerte.p_v_default();
            int zaehler = 0;

            #endregion Deklarationen

            zaehler++;
            if (pr_liste_invoice_id_gesamt == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{zaehler}");
            if (cls_statics.p_eigenschaften.p_stop) return;

            if (!pr_erweiterte_anzeige_aktiv)
            {
                if (pr_dt_anzeige_einfach != null)
                {
                    // The previous table for this mode is disposed before a new one is read, so
                    // repeated searches do not keep old tables alive.
                    pr_dt_anzeige_einfach = cls_dispose.p_f_dispose_datatable(pr_dt_anzeige_einfach);
                    pr_dt_anzeige_einfach = null;
                }
                pr_dt_anzeige_einfach = pr_f_daten_fuer_anzeige_einfach_auslesen(true);
                pr_v_tabelle_anzeigen(pr_dt_anzeige_einfach);
                // A stop during display leaves the column count of this mode at its previous
                // value.
                if (cls_statics.p_eigenschaften.p_stop) return;
                pr_anz_spalten_suche_einfach = 0;
                // The column count is kept per mode, so the simple and the extended views each
                // remember their own width. Example: a simple table with 6 columns stores 6 in
                // pr_anz_spalten_suche_einfach and leaves the extended count as it was.
                if (pr_dt_anzeige_einfach != null) pr_anz_spalten_suche_einfach = pr_dt_anzeige_einfach.Columns.Count;
            }
            else
            {
                if (pr_dt_anzeige_erweitert != null)
                {
                    pr_dt_anzeige_erweitert = cls_dispose.p_f_dispose_datatable(pr_dt_anzeige_erweitert);
                    pr_dt_anzeige_erweitert = null;
                }
                pr_dt_anzeige_erweitert = pr_f_daten_fuer_anzeige_erweitert_auslesen(true);
                pr_v_tabelle_anzeigen(pr_dt_anzeige_erweitert);
                if (cls_statics.p_eigenschaften.p_stop) return;
                pr_anz_spalten_suche_erweitert = 0;
                if (pr_dt_anzeige_erweitert != null) pr_anz_spalten_suche_erweitert = pr_dt_anzeige_erweitert.Columns.Count;
            }
        }
        #endregion private Methoden
    }
}
