/*
 * Shows an opened e-invoice. cls_thread_frm_rechnung_02 creates the form on its own STA thread,
 * hands it the analysed invoice (p_rechnung_02) and shows it modally there. Load builds the menu
 * bar through cls_menue_ml_frm_rechnung_02 and lays out the output tables of the invoice
 * (p_rechnung_02.p_liste_ausgabetabellen, filled by cls_ausgabetabellen) as lines: a heading per
 * table and one line per row. While the form is in the mode "anzeige" every heading and row is
 * also handed to cls_rechnung, which collects them in p_dt_csv_ausgabe_tabelle for the csv
 * output. The same lines are drawn on the screen, split into pages for printing
 * (System.Drawing.Printing, sheet size and margins from the options) and written with PDFsharp
 * into a pdf file. The menu functions of cls_menue_funktionen call the p_ members below.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace pelronor
{
    public partial class frm_rechnung : Form
    {
        #region --- properties ---

        /// <summary>
        /// The invoice the form shows; set by cls_thread_frm_rechnung_02 before ShowDialog.
        /// </summary>
        internal cls_rechnung p_rechnung_02 { get; set; } = null;

        /// <summary>
        /// cls_rechnung adds rows to its csv table only while this is "anzeige", that is while
        /// the form lays out the output tables for the first time.
        /// </summary>
        internal pc_enum.ausfuehrung_modus p_en_ausfuehrung_modus { get; set; } = pc_enum.ausfuehrung_modus.none;

        /// <summary>
        /// Lines laid out from the output tables, in the order of the tables.
        /// </summary>
        private List<pr_cls_zeile> pr_liste_zeilen { get; set; } = null;

        /// <summary>
        /// Pages made from pr_liste_zeilen for the printer; each entry is the index of the first
        /// and the index after the last line of a page.
        /// </summary>
        private List<int[]> pr_liste_seiten { get; set; } = null;

        /// <summary>
        /// Index into pr_liste_seiten of the page the next PrintPage event draws. BeginPrint sets
        /// it to 0 and each PrintPage raises it by one, so after a run it also equals the number of
        /// pages drawn.
        /// </summary>
        private int pr_druck_seite { get; set; } = 0;

        /// <summary>
        /// Document last handed to the preview control; p_v_druck_vorschau builds a new one each
        /// time the preview is opened, so changed sheet and margin options take effect.
        /// </summary>
        private PrintDocument pr_print_document { get; set; } = null;

        /// <summary>
        /// Menu bar built in Load; pr_v_druck_menue_einblenden looks up its "mnu_rechnung" entry.
        /// It stays null when building the menu bar throws before the assignment, and the menu
        /// insertions then do nothing.
        /// </summary>
        private MenuStrip pr_menueleiste { get; set; } = null;

        /// <summary>
        /// Screen and printer fonts, made in the constructor from the family of
        /// cls_statics.p_schrift_text; pr_f_schrift picks one of them by kind 0, 1 or 2.
        /// </summary>
        private Font pr_schrift { get; set; } = null;
        private Font pr_schrift_fett { get; set; } = null;
        private Font pr_schrift_ueberschrift { get; set; } = null;
        /// <summary>
        /// PDFsharp fonts in the order text, bold, heading, made on the first call of
        /// pr_f_schrift_x and kept for later pdf files.
        /// </summary>
        private XFont[] pr_schriften_x { get; set; } = null;

        /// <summary>
        /// Widths used on the screen: the page width between the margins, in points.
        /// </summary>
        private float pr_breite_inhalt { get; set; } = 0;

        /// <summary>
        /// Set on the first run of pr_v_schliessen_aktionen so the closing work runs only once per
        /// window.
        /// </summary>
        private bool pr_wird_geschlossen { get; set; } = false;

        /// <summary>
        /// Number of pages the last print run (print or preview) produced.
        /// </summary>
        internal int p_anz_seiten_letzter_druck { get; private set; } = 0;

        /// <summary>
        /// Padding in points on each side of a cell text; a cell 100 pt wide leaves 92 pt for its
        /// text.
        /// </summary>
        private const float pr_abstand_zelle = 4F;
        /// <summary>
        /// Gap in points above each table heading except the first line of the list.
        /// </summary>
        private const float pr_abstand_abschnitt = 8F;
        /// <summary>
        /// About 2.835 points per millimetre; a 20 mm margin becomes about 56.7 pt, an A4 width of
        /// 210 mm about 595.3 pt.
        /// </summary>
        private const float pr_pt_pro_mm = 72F / 25.4F;

        #endregion --- properties ---

        #region --- classes ---

        /// <summary>
        /// One cell of a laid out line: its left edge and width in points and the text already
        /// broken into the lines that fit the width.
        /// </summary>
        private class pr_cls_zelle
        {
            /// <summary>
            /// Left edge measured from the left margin, not from the sheet edge.
            /// </summary>
            internal float p_x = 0;
            /// <summary>
            /// Full column width, padding included.
            /// </summary>
            internal float p_breite = 0;
            /// <summary>
            /// Set for columns whose values below the column names all look like numbers or
            /// amounts.
            /// </summary>
            internal bool p_rechtsbuendig = false;
            internal List<string> p_texte = new List<string>();
            /// <summary>
            /// Measured width of each entry of p_texte at the same index, used to right-align text
            /// when drawing with System.Drawing.
            /// </summary>
            internal List<float> p_text_breiten = new List<float>();
        }

        /// <summary>
        /// One laid out line: a table heading (with background), a column header (bold) or a
        /// row.
        /// </summary>
        private class pr_cls_zeile
        {
            /// <summary>
            /// Heading lines are drawn with the heading font on a coloured band across the content
            /// width.
            /// </summary>
            internal bool p_ueberschrift = false;
            /// <summary>
            /// Marks the first row of a wide table, which holds the column names.
            /// </summary>
            internal bool p_fett = false;
            /// <summary>
            /// Height in points: the most text lines of any cell times the font height, plus 2 pt
            /// for a heading.
            /// </summary>
            internal float p_hoehe = 0;
            /// <summary>
            /// Only headings after the first line of the list get pr_abstand_abschnitt; page
            /// splitting and drawing drop it when the line starts a page.
            /// </summary>
            internal float p_abstand_oben = 0;
            internal List<pr_cls_zelle> p_zellen = new List<pr_cls_zelle>();
        }

        #endregion --- classes ---

        #region --- constructor ---

        /// <summary>
        /// Wires the form's events and makes the three fonts before Load runs; Load then uses them
        /// for the layout.
        /// </summary>
        public frm_rechnung()
        {
            cls_startwerte.p_v_default();

            // Double buffering lets the invoice be repainted without flicker while the panel
            // scrolls.
            this.DoubleBuffered = true;

            InitializeComponent();

            // Adds the window to the shared list of all windows; pr_v_schliessen_aktionen takes it
            // out again.
            cls_statics.p_eigenschaften.p_liste_fenster_alle.Add(this);

            this.Load += pr_v_frm_load;
            this.Shown += pr_v_frm_shown;
            this.FormClosing += pr_v_frm_closing;
            this.Resize += pr_v_frm_resize;

            // The invoice is drawn in the Paint event of the picture box, from the lines that Load
            // lays out.
            pb_rechnung.Paint += pr_v_pb_rechnung_paint;

            tsb_seite_zurueck.Click += pr_v_tsb_seite_zurueck_click;
            tsb_seite_vor.Click += pr_v_tsb_seite_vor_click;
            // The three layout buttons share one handler, which tells them apart by sender.
            tsb_eine_seite.Click += pr_v_tsb_seiten_click;
            tsb_zwei_seiten.Click += pr_v_tsb_seiten_click;
            tsb_vier_seiten.Click += pr_v_tsb_seiten_click;

            // The same font family in three kinds: regular and bold at p_schrift_groesse_9F for
            // text and column names, bold at p_schrift_groesse_10F for headings.
            pr_schrift = new Font(cls_statics.p_schrift_text.FontFamily, cls_statics.p_schrift_groesse_9F, FontStyle.Regular);
            pr_schrift_fett = new Font(cls_statics.p_schrift_text.FontFamily, cls_statics.p_schrift_groesse_9F, cls_statics.p_schrift_stil_bold);
            pr_schrift_ueberschrift = new Font(cls_statics.p_schrift_text.FontFamily, cls_statics.p_schrift_groesse_10F, cls_statics.p_schrift_stil_bold);

            this.BackColor = cls_statics.p_hintergrund_farbe;
            this.Icon = Properties.Resources.auge_12;
            this.Text = "E-Rechnung";
        }

        #endregion --- constructor ---

        #region --- events ---

        /// <summary>
        /// Builds the menu bar, sets the title, lays out the lines once (filling the csv table on
        /// the way) and sizes the picture box to them.
        /// </summary>
        private void pr_v_frm_load(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();
            // Counts the steps entered in the try block; the count goes as text to cls_try.p_f_err
            // together with the exception.
            int l_try = 0;

            try
            {
                l_try++;
                // The menu bar is created by cls_menue_ml_frm_rechnung_02 for this form and read
                // back from its p_menueleiste property.
                cls_menue_ml_frm_rechnung_02.p_v_ml_erstellen(this);
                pr_menueleiste = cls_menue_ml_frm_rechnung_02.p_menueleiste;
                pr_menueleiste.Name = "ml_frm_rechnung";
                this.Controls.Add(pr_menueleiste);
                this.MainMenuStrip = pr_menueleiste;
            }
            catch (Exception l_ex)
            {
                // The result of cls_try.p_f_err goes into the shared p_stop flag, but Load goes on
                // without checking it, so a broken menu bar still leaves the invoice shown.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
            }

            // Without an invoice pr_liste_zeilen stays null; Paint then draws nothing, and
            // pr_v_anzeige_einstellen, which would loop over the list, is not reached.
            if (p_rechnung_02 == null) { return; }

            // The title leaves out the product name: frm_bedienung counts the windows with it
            // against the licensed instances when it is first shown, maybe with this one open.
            if (p_rechnung_02.p_xml_datei_info != null)
            {
                // With no file info the title stays "E-Rechnung".
                this.Text = "E-Rechnung - " + p_rechnung_02.p_xml_datei_info.Name;
            }

            // The csv table is filled only during this first layout.
            p_en_ausfuehrung_modus = pc_enum.ausfuehrung_modus.anzeige;
            // true lets pr_f_zeilen_erstellen_basis hand each heading and row to cls_rechnung for
            // the csv table.
            pr_liste_zeilen = pr_f_zeilen_erstellen(true);
            // Reset right after the layout, so cls_rechnung adds no more rows.
            p_en_ausfuehrung_modus = pc_enum.ausfuehrung_modus.none;

            pr_v_anzeige_einstellen();
        }

        /// <summary>
        /// Brings the window to the front and gives it the focus once it is first shown.
        /// </summary>
        private void pr_v_frm_shown(object sender, EventArgs e)
        {
            this.Activate();
        }

        /// <summary>
        /// Keeps the sheet centred in the panel when the window width changes.
        /// </summary>
        private void pr_v_frm_resize(object sender, EventArgs e)
        {
            pr_v_anzeige_position();
        }

        private void pr_v_frm_closing(object sender, FormClosingEventArgs e)
        {
            pr_v_schliessen_aktionen();
        }

        private void pr_v_pb_rechnung_paint(object sender, PaintEventArgs e)
        {
            // Paint can come before Load has laid out the lines, or with no invoice at all.
            if (pr_liste_zeilen == null) { return; }

            // The factor DpiX / 72 below turns points into pixels, so the page unit must be
            // pixels.
            e.Graphics.PageUnit = GraphicsUnit.Pixel;
            // Draws every line as one long sheet, starting at the left and top margins of the
            // options; at 96 dpi a 20 mm margin of 56.7 pt lands at about 75.6 px.
            pr_v_zeilen_zeichnen(e.Graphics, 0, pr_liste_zeilen.Count,
                (float)(cls_statics.p_eigenschaften.p_ini_seitenrand_links_mm * pr_pt_pro_mm),
                (float)(cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm * pr_pt_pro_mm),
                e.Graphics.DpiX / 72F, false);
        }

        private void pr_v_tsb_seite_zurueck_click(object sender, EventArgs e)
        {
            // StartPage does not go below the first page.
            if (ppc_vorschau.StartPage > 0) { ppc_vorschau.StartPage = ppc_vorschau.StartPage - 1; }
            pr_v_seitenanzeige();
        }

        private void pr_v_tsb_seite_vor_click(object sender, EventArgs e)
        {
            // The last allowed StartPage comes from the page count of the last print run; while
            // that is 0 the button does nothing.
            if (ppc_vorschau.StartPage < p_anz_seiten_letzter_druck - 1) { ppc_vorschau.StartPage = ppc_vorschau.StartPage + 1; }
            pr_v_seitenanzeige();
        }

        /// <summary>
        /// Sets the page grid of the preview: one page, two side by side, or two by two; the page
        /// label is not changed.
        /// </summary>
        private void pr_v_tsb_seiten_click(object sender, EventArgs e)
        {
            if (sender == tsb_eine_seite) { ppc_vorschau.Columns = 1; ppc_vorschau.Rows = 1; }
            else if (sender == tsb_zwei_seiten) { ppc_vorschau.Columns = 2; ppc_vorschau.Rows = 1; }
            else if (sender == tsb_vier_seiten) { ppc_vorschau.Columns = 2; ppc_vorschau.Rows = 2; }
        }

        #endregion --- events ---

        #region --- methods: menu jobs ---

        /// <summary>
        /// Switches between the invoice and its print preview. The first preview enables
        /// "Drucken ..." and adds the two printer entries to the invoice menu.
        /// </summary>
        internal void p_v_druck_vorschau(object sender)
        {
            cls_startwerte.p_v_default();
            ToolStripMenuItem l_tsmi = null;
            int l_try = 0;

            // The sender is a menu item when the preview comes from the menu; its check mark then
            // follows the preview state, other senders leave the check untouched.
            l_tsmi = sender as ToolStripMenuItem;

            // A second call while the preview is shown switches back to the invoice without making
            // a new document.
            if (ppc_vorschau.Visible)
            {
                ppc_vorschau.Visible = false;
                ts_vorschau.Visible = false;
                pnl_rechnung.Visible = true;
                // Mono dropped the scroll bars of the hidden panel: laid out again as on opening.
                pnl_rechnung.PerformLayout();
                if (l_tsmi != null) { l_tsmi.Checked = false; }
                return;
            }

            // The loop runs exactly once; break serves as an early exit on failure. The same
            // pattern is used in the pdf methods below.
            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                pr_print_document = null;
                pr_print_document = pr_f_print_document(null);
                // null means pr_f_print_document failed and has already reported the error.
                if (pr_print_document == null) { break; }

                try
                {
                    l_try++;
                    // Each new preview starts on the first page.
                    ppc_vorschau.StartPage = 0;
                    ppc_vorschau.Document = pr_print_document;
                    // Makes the control make its pages again from the new document.
                    ppc_vorschau.InvalidatePreview();
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
                }
                // p_stop is set by the error handling above; the view then stays on the invoice.
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                pnl_rechnung.Visible = false;
                ts_vorschau.Visible = true;
                ppc_vorschau.Visible = true;
                // The panel and the preview both fill the form, so the preview is brought to the
                // front of the z-order.
                ppc_vorschau.BringToFront();
                // The control makes the pages when it is painted.
                ppc_vorschau.Refresh();
                if (l_tsmi != null) { l_tsmi.Checked = true; }

                // Adds the printer entries to the invoice menu after the first preview; later
                // calls only enable "Drucken ..." again.
                pr_v_druck_menue_einblenden();
                // Shows the page label at once; EndPrint updates it again once the preview has
                // counted its pages.
                pr_v_seitenanzeige();
            }
        }

        /// <summary>
        /// Prints on the default printer of the system.
        /// </summary>
        internal void p_v_drucken_windows_standard_drucker()
        {
            cls_startwerte.p_v_default();
            PrinterSettings l_drucker = null;

            // New PrinterSettings start on the system's default printer.
            l_drucker = new PrinterSettings();
            pr_f_drucken(l_drucker);
        }

        /// <summary>
        /// Prints on the printer named in the options (StandardDrucker).
        /// </summary>
        internal void p_v_drucken_symedex_standard_drucker()
        {
            cls_startwerte.p_v_default();
            PrinterSettings l_drucker = null;
            bool l_vorhanden = false;

            // Looked up in the list first: Mono's PrinterSettings fails on the name of a printer
            // that is not there.
            foreach (string l_name in PrinterSettings.InstalledPrinters)
            {
                if (l_name == cls_statics.p_eigenschaften.p_ini_standard_drucker) { l_vorhanden = true; }
            }
            if (l_vorhanden)
            {
                l_drucker = new PrinterSettings();
                l_drucker.PrinterName = cls_statics.p_eigenschaften.p_ini_standard_drucker;
            }
            // When the printer is missing, l_drucker stays null, but the short-circuit skips
            // IsValid.
            if (!l_vorhanden || !l_drucker.IsValid)
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok(
                    "Der in den Optionen angegebene Drucker ist nicht vorhanden:"
                    + Environment.NewLine
                    + cls_statics.p_eigenschaften.p_ini_standard_drucker, false, null, true);
                return;
            }
            // Prints the whole invoice with the sheet and margins of the options on the chosen
            // printer.
            pr_f_drucken(l_drucker);
        }

        /// <summary>
        /// Lets the user choose the printer in the print dialog and prints there.
        /// </summary>
        internal void p_v_drucken_auswahl()
        {
            cls_startwerte.p_v_default();
            PrintDialog l_dialog = null;
            DialogResult l_ergebnis = DialogResult.None;
            int l_try = 0;

            l_dialog = new PrintDialog();
            // UseEXDialog selects the newer style of the print dialog on Windows.
            l_dialog.UseEXDialog = true;
            // AllowSomePages false offers no page range, so the whole invoice is printed.
            l_dialog.AllowSomePages = false;
            l_dialog.PrinterSettings = new PrinterSettings();
            try
            {
                l_try++;
                // If the dialog throws, l_ergebnis stays None and nothing is printed.
                l_ergebnis = l_dialog.ShowDialog(this);
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
            }
            if (l_ergebnis == DialogResult.OK)
            {
                pr_f_drucken(l_dialog.PrinterSettings);
            }
            // The dialog is disposed whether or not it was confirmed.
            l_dialog.Dispose();
        }

        /// <summary>
        /// Writes the pdf file beside the xml file or into the folder of the options
        /// (PDFAusgabePfad); an existing file is replaced only after asking, otherwise the user
        /// chooses another name.
        /// </summary>
        internal void p_v_pdf_erstellen()
        {
            cls_startwerte.p_v_default();
            cls_thread_pdf_datei_speichern_unter l_thread_02 = null;
            string l_ordner = null;
            string l_pdf_datei = null;
            bool l_ok = false;
            int l_err = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                // Checks the option p_ini_pdf_ausgabe_pfad; a false result ends the method without
                // writing.
                l_ok = cls_allgemeine.p_f_programmvariable_pruefen("p_ini_pdf_ausgabe_pfad", cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad);
                if (!l_ok) { break; }

                // "default" gives the folder of the xml file; any other value goes through
                // cls_dateisystem.p_f_ordner_namen_korrektur.
                l_ordner = pr_f_ausgabe_ordner(cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad);
                // l_err numbers the error checks; the number goes as text to cls_stop.p_f_err.
                l_err++;
                if (string.IsNullOrEmpty(l_ordner))
                {
                    // An empty folder is reported through cls_stop; its result decides whether
                    // p_stop ends the method.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // The pdf takes the name of the xml file with the extension .pdf; "rechnung.xml"
                // becomes "rechnung.pdf" in the folder found above.
                l_pdf_datei = Path.Combine(l_ordner, Path.GetFileNameWithoutExtension(p_rechnung_02.p_xml_datei) + ".pdf");

                if (File.Exists(l_pdf_datei))
                {
                    // When the user keeps the existing file, a save-as dialog opens on its own
                    // thread in the same folder, and this method ends without writing.
                    l_ok = cls_dateisystem.p_f_datei_vorhanden_ggfs_ersetzen(l_pdf_datei);
                    if (!l_ok)
                    {
                        l_thread_02 = new cls_thread_pdf_datei_speichern_unter(this, l_ordner);
                        l_thread_02.p_v_thread_start();
                        break;
                    }
                }

                // Writes the pdf and shows the success message; false means either step failed.
                l_ok = p_f_pdf_speichern(l_pdf_datei);
                l_err++;
                if (!l_ok)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
        }

        /// <summary>
        /// Asks for the name of the pdf file on its own thread, then writes it.
        /// </summary>
        internal void p_v_pdf_speichern_unter()
        {
            cls_startwerte.p_v_default();
            cls_thread_pdf_datei_speichern_unter l_thread_02 = null;
            string l_ordner = null;

            // The save-as dialog starts in the options folder unless it is empty or "default",
            // then in the folder of the xml file, else with an empty folder.
            l_ordner = string.Empty;
            if (!string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad) && cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad != "default")
            {
                l_ordner = pr_f_ausgabe_ordner(cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad);
            }
            if (string.IsNullOrEmpty(l_ordner) && p_rechnung_02.p_xml_datei_info != null)
            {
                l_ordner = p_rechnung_02.p_xml_datei_info.DirectoryName;
            }

            l_thread_02 = new cls_thread_pdf_datei_speichern_unter(this, l_ordner);
            l_thread_02.p_v_thread_start();
        }

        /// <summary>
        /// Writes the laid out invoice as pdf into l_pdf_datei and reports the new file.
        /// </summary>
        internal bool p_f_pdf_speichern(string l_pdf_datei)
        {
            // Lays the invoice out again with PDFsharp, splits it into pages of the sheet size,
            // draws each page with a footer and saves the document; true only when the file was
            // saved and the success message succeeded.
            cls_startwerte.p_v_default();
            PdfDocument l_dokument = null;
            PdfPage l_seite = null;
            XGraphics l_xgraphics = null;
            List<pr_cls_zeile> l_liste_zeilen = null;
            List<int[]> l_liste_seiten = null;
            bool l_ok = false;
            int l_try = 0;
            int l_err = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                l_err++;
                // An empty file name is reported through cls_stop and ends the method with false.
                if (string.IsNullOrEmpty(l_pdf_datei))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                try
                {
                    l_try++;
                    // Runs before the layout below makes or uses the pdf fonts.
                    cls_pdf_schriften.p_v_einrichten();

                    l_dokument = new PdfDocument();
                    // The document title is the xml file name without extension.
                    l_dokument.Info.Title = Path.GetFileNameWithoutExtension(p_rechnung_02.p_xml_datei);
                    l_dokument.Info.Creator = cls_statics.p_eigenschaften.p_programm_produkt_name;

                    // The lines are laid out again with the pdf fonts, which measure a little
                    // differently from the screen fonts.
                    l_seite = l_dokument.AddPage();
                    pr_v_seite_einstellen(l_seite);
                    l_xgraphics = XGraphics.FromPdfPage(l_seite);
                    l_liste_zeilen = pr_f_zeilen_erstellen_x(l_xgraphics);
                    // Each page gets the same size from pr_v_seite_einstellen, so one split by the
                    // first page's height fits all pages.
                    l_liste_seiten = pr_f_seiten_aufteilen(l_liste_zeilen, (float)l_seite.Height.Point);

                    for (int l_i = 0; l_i < l_liste_seiten.Count; l_i++)
                    {
                        // The first page was added already for measuring; each further page
                        // releases the previous page's XGraphics before a new page and graphics
                        // are made.
                        if (l_i > 0)
                        {
                            l_xgraphics.Dispose();
                            l_seite = l_dokument.AddPage();
                            pr_v_seite_einstellen(l_seite);
                            l_xgraphics = XGraphics.FromPdfPage(l_seite);
                        }
                        // The lines of this page start at the left and top margins of the options,
                        // in points.
                        pr_v_zeilen_zeichnen_x(l_xgraphics, l_liste_zeilen, l_liste_seiten[l_i][0], l_liste_seiten[l_i][1],
                            (float)(cls_statics.p_eigenschaften.p_ini_seitenrand_links_mm * pr_pt_pro_mm),
                            (float)(cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm * pr_pt_pro_mm));
                        // The footer shows the page number counted from 1 and the total number of
                        // pages.
                        pr_v_fusszeile_zeichnen_x(l_xgraphics, l_i + 1, l_liste_seiten.Count, (float)l_seite.Width.Point, (float)l_seite.Height.Point);
                    }
                    // Releases the last page's graphics before the document is saved.
                    l_xgraphics.Dispose();

                    l_dokument.Save(l_pdf_datei);
                    l_dokument.Close();
                    l_ok = true;
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
                }
                // On a failure no success message is shown and false is returned.
                if (!l_ok) { break; }

                // The result of the success message becomes the return value.
                l_ok = cls_meldungen.p_f_datei_speichern_erfolgfreich_meldung(l_pdf_datei);
            }

            l_dokument = null;
            l_seite = null;
            l_xgraphics = null;

            return l_ok;
        }

        /// <summary>
        /// Writes the csv file beside the xml file or into the folder of the options.
        /// </summary>
        internal void p_v_csv_erstellen()
        {
            cls_startwerte.p_v_default();
            // The csv table was filled once, during the layout in Load; this only hands it on with
            // the mode "erstellen".
            cls_csv.p_f_csv_erstellen(p_rechnung_02, p_rechnung_02.p_dt_csv_ausgabe_tabelle, pc_enum.datei_erstellen_modus.erstellen);
        }

        /// <summary>
        /// Asks for the name of the csv file, then writes it.
        /// </summary>
        internal void p_v_csv_speichern_unter()
        {
            cls_startwerte.p_v_default();
            // Same table as p_v_csv_erstellen, with the mode "speichern_unter".
            cls_csv.p_f_csv_erstellen(p_rechnung_02, p_rechnung_02.p_dt_csv_ausgabe_tabelle, pc_enum.datei_erstellen_modus.speichern_unter);
        }

        /// <summary>
        /// Archives the shown invoice in the database.
        /// </summary>
        internal bool p_f_archivieren()
        {
            cls_startwerte.p_v_default();
            cls_fb_archivieren l_fb_archivieren = null;
            bool l_ok = false;

            l_fb_archivieren = new cls_fb_archivieren(p_rechnung_02);
            // Returns the result of cls_fb_archivieren for the shown invoice.
            l_ok = l_fb_archivieren.p_f_archivieren(true);
            l_fb_archivieren = null;

            return l_ok;
        }

        /// <summary>
        /// Opens the list of the files the invoice carries.
        /// </summary>
        internal void p_v_enthaltene_dateien_anzeigen()
        {
            cls_startwerte.p_v_default();
            cls_menue_funktionen.p_v_enthaltene_dateien_anzeigen(this);
        }

        /// <summary>
        /// Restores a minimized window and brings it to the front.
        /// </summary>
        internal void p_v_frm_bring_to_front()
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                // A minimized window is restored first, so BringToFront and Activate show it.
                this.WindowState = FormWindowState.Normal;
            }
            this.BringToFront();
            this.Activate();
        }

        /// <summary>
        /// Closes the window; FormClosing takes the invoice out of the list of frm_bedienung
        /// unless the program ends.
        /// </summary>
        internal void p_v_schliessen()
        {
            // Close raises FormClosing, which runs pr_v_schliessen_aktionen.
            this.Close();
        }

        #endregion --- methods: menu jobs ---

        #region --- methods: private ---

        /// <summary>
        /// Runs the closing work of the window; the flag makes a second call return at once.
        /// </summary>
        private void pr_v_schliessen_aktionen()
        {
            int l_try = 0;

            if (pr_wird_geschlossen) { return; }
            pr_wird_geschlossen = true;

            // While the program ends, cls_rechnung.p_v_schliessen closes this window from the
            // thread of frm_bedienung and waits for it: calling it back here would block both.
            try
            {
                l_try++;
                // Skipped while p_frm_bedienung_wird_geschlossen is set, and when the form never
                // got an invoice.
                if (p_rechnung_02 != null && !cls_statics.p_eigenschaften.p_frm_bedienung_wird_geschlossen)
                {
                    p_rechnung_02.p_v_schliessen(this);
                }
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
            }

            // Runs even after an error above, so the window always leaves the list of all windows.
            cls_statics.p_eigenschaften.p_liste_fenster_alle.Remove(this);
        }

        /// <summary>
        /// "default" stands for the folder of the xml file; any other value is a folder name of
        /// the options.
        /// </summary>
        private string pr_f_ausgabe_ordner(string l_ausgabe_pfad)
        {
            // "default" uses the DirectoryName of the xml file info.
            if (l_ausgabe_pfad == "default")
            {
                return p_rechnung_02.p_xml_datei_info.DirectoryName;
            }
            // An empty result counts as an error in p_v_pdf_erstellen and makes
            // p_v_pdf_speichern_unter fall back to the xml folder.
            return cls_dateisystem.p_f_ordner_namen_korrektur(l_ausgabe_pfad, pc_enum.dateisystem_modus.ordner);
        }

        /// <summary>
        /// Enables "mnu_drucken" in the invoice menu and inserts the two printer entries right
        /// below it; without "mnu_drucken" they go to the top of the menu.
        /// </summary>
        private void pr_v_druck_menue_einblenden()
        {
            ToolStripMenuItem l_tsmi_rechnung = null;
            ToolStripMenuItem l_tsmi = null;
            int l_index = 0;

            if (pr_menueleiste == null) { return; }
            l_tsmi_rechnung = pr_menueleiste.Items["mnu_rechnung"] as ToolStripMenuItem;
            if (l_tsmi_rechnung == null) { return; }

            if (l_tsmi_rechnung.DropDownItems.ContainsKey("mnu_drucken"))
            {
                l_tsmi_rechnung.DropDownItems["mnu_drucken"].Enabled = true;
                l_index = l_tsmi_rechnung.DropDownItems.IndexOf(l_tsmi_rechnung.DropDownItems["mnu_drucken"]) + 1;
            }

            // The entries are added only once, although the method runs on every preview.
            if (l_tsmi_rechnung.DropDownItems.ContainsKey("mnu_drucken_windows_standard_drucker")) { return; }

            l_tsmi = cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(this, "mnu_drucken_windows_standard_drucker",
                "Drucken auf dem Standarddrucker", cls_menue_events_ml.p_v_ml_drucken_windows_standard_drucker);
            l_tsmi.ToolTipText = "Druckt auf dem Standarddrucker des Systems aus.";
            l_tsmi_rechnung.DropDownItems.Insert(l_index, l_tsmi);

            // The entry text shows the printer name of the options as it was when the entry was
            // made.
            l_tsmi = cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(this, "mnu_drucken_symedex_standard_drucker",
                "Drucken auf \"" + cls_statics.p_eigenschaften.p_ini_standard_drucker + "\"", cls_menue_events_ml.p_v_ml_drucken_symedex_standard_drucker);
            l_tsmi.ToolTipText = "Druckt auf dem in den Optionen angegebenen Drucker aus.";
            l_tsmi_rechnung.DropDownItems.Insert(l_index + 1, l_tsmi);
        }

        private void pr_v_seitenanzeige()
        {
            // Math.Max shows "von 1" while no print run has counted pages yet.
            tsl_seite.Text = string.Format("Seite {0} von {1}", ppc_vorschau.StartPage + 1, Math.Max(1, p_anz_seiten_letzter_druck));
        }

        /// <summary>
        /// Sizes the picture box to the whole invoice as one sheet: sheet width by margins plus all
        /// lines, turned into pixels with DpiX / 72.
        /// </summary>
        private void pr_v_anzeige_einstellen()
        {
            float l_faktor = 0;
            float l_hoehe = 0;
            Graphics l_graphics = null;

            l_graphics = this.CreateGraphics();
            // At 96 dpi the factor is 96 / 72, about 1.333; an A4 width of 595.3 pt becomes 793 px
            // after truncation.
            l_faktor = l_graphics.DpiX / 72F;
            l_graphics = cls_dispose.p_f_dispose_graphics(l_graphics);

            // Starts with the top and bottom margins and adds each line's gap and height, as Paint
            // steps through them.
            l_hoehe = (float)((cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm + cls_statics.p_eigenschaften.p_ini_seitenrand_unten_mm) * pr_pt_pro_mm);
            foreach (pr_cls_zeile l_zeile in pr_liste_zeilen)
            {
                l_hoehe += l_zeile.p_abstand_oben + l_zeile.p_hoehe;
            }

            // DpiX is used for the height as well; the extra pixel covers the truncation of the
            // height.
            pb_rechnung.Size = new Size((int)(pr_f_blatt_breite_pt() * l_faktor), (int)(l_hoehe * l_faktor) + 1);
            pr_v_anzeige_position();
            pb_rechnung.Invalidate();
        }

        private void pr_v_anzeige_position()
        {
            int l_x = 0;

            // Centres the sheet horizontally: a panel 884 px wide and a sheet 794 px wide give x =
            // 45.
            l_x = (pnl_rechnung.ClientSize.Width - pb_rechnung.Width) / 2;
            // At least 10 px from the left, also when the sheet is wider than the panel.
            if (l_x < 10) { l_x = 10; }
            // AutoScrollPosition is negative while scrolled; adding it keeps the sheet where the
            // scroll bars show it.
            pb_rechnung.Location = new Point(l_x + pnl_rechnung.AutoScrollPosition.X, 10 + pnl_rechnung.AutoScrollPosition.Y);
        }

        private bool pr_f_querformat()
        {
            // Only the exact value "Querformat" selects landscape.
            return cls_statics.p_eigenschaften.p_ini_blatt_ausrichtung == "Querformat";
        }

        private float pr_f_blatt_breite_pt()
        {
            double l_mm = 0;

            // In landscape the width is the sheet's height: A4 across is 297 mm, about 841.9 pt.
            l_mm = pr_f_querformat() ? cls_statics.p_eigenschaften.p_ini_blatt_hoehe_mm : cls_statics.p_eigenschaften.p_ini_blatt_breite_mm;
            return (float)(l_mm * pr_pt_pro_mm);
        }

        private float pr_f_blatt_hoehe_pt()
        {
            double l_mm = 0;

            // In landscape the height is the sheet's width.
            l_mm = pr_f_querformat() ? cls_statics.p_eigenschaften.p_ini_blatt_breite_mm : cls_statics.p_eigenschaften.p_ini_blatt_hoehe_mm;
            return (float)(l_mm * pr_pt_pro_mm);
        }

        private float pr_f_inhalt_breite_pt()
        {
            // Sheet width less left and right margins: A4 upright with 20 mm each side gives 595.3
            // − 113.4 = 481.9 pt.
            return pr_f_blatt_breite_pt()
                - (float)((cls_statics.p_eigenschaften.p_ini_seitenrand_links_mm + cls_statics.p_eigenschaften.p_ini_seitenrand_rechts_mm) * pr_pt_pro_mm);
        }

        private void pr_v_seite_einstellen(PdfPage l_seite)
        {
            // Width and height come already swapped for landscape, so the pdf page needs no
            // orientation of its own.
            l_seite.Width = XUnit.FromPoint(pr_f_blatt_breite_pt());
            l_seite.Height = XUnit.FromPoint(pr_f_blatt_hoehe_pt());
        }

        #endregion --- methods: private ---

        #region --- methods: layout ---

        /// <summary>
        /// Headings shown per table type; a table whose type has no entry keeps its TableName as
        /// heading.
        /// </summary>
        private static readonly Dictionary<pc_enum.tabellen_typ, string> pr_dic_ueberschriften = new Dictionary<pc_enum.tabellen_typ, string>()
        {
            { pc_enum.tabellen_typ.rechnung, "Rechnung" },
            { pc_enum.tabellen_typ.verkaeufer, "Verkäufer" },
            { pc_enum.tabellen_typ.verkaeufer_ansprechpartner, "Ansprechpartner Verkäufer" },
            { pc_enum.tabellen_typ.kaeufer, "Käufer" },
            { pc_enum.tabellen_typ.kaeufer_ansprechpartner, "Ansprechpartner Käufer" },
            { pc_enum.tabellen_typ.lieferinformationen, "Lieferinformationen" },
            { pc_enum.tabellen_typ.steuervertreter, "Steuervertreter" },
            { pc_enum.tabellen_typ.zahlungsempfaenger, "Zahlungsempfänger" },
            { pc_enum.tabellen_typ.bemerkunden, "Bemerkungen" },
            { pc_enum.tabellen_typ.zahlungsbedingungen, "Zahlungsbedingungen" },
            { pc_enum.tabellen_typ.zahlungsanweisung, "Zahlungsanweisung" },
            { pc_enum.tabellen_typ.positionen, "Positionen" },
            { pc_enum.tabellen_typ.gesamt_betraege, "Gesamtbeträge" },
            { pc_enum.tabellen_typ.positionen_subpositionen, "Subpositionen" },
            { pc_enum.tabellen_typ.positionen_details, "Positionsdetails" },
            { pc_enum.tabellen_typ.steuerdetails, "Umsatzsteuer" },
            { pc_enum.tabellen_typ.zu_und_abschlaege, "Zu- und Abschläge" },
            { pc_enum.tabellen_typ.anlage_dateien, "Anlagen" },
        };

        /// <summary>
        /// Lays out the lines with the screen fonts (System.Drawing), used for the screen and the
        /// printer.
        /// </summary>
        private List<pr_cls_zeile> pr_f_zeilen_erstellen(bool l_csv_befuellen)
        {
            // Uses a 1 x 1 bitmap to get a Graphics for measuring without a window.
            List<pr_cls_zeile> l_liste = null;
            Bitmap l_bitmap = null;
            Graphics l_graphics = null;

            float l_faktor = 0;

            // Measured in pixels and turned into points.
            l_bitmap = new Bitmap(1, 1);
            l_graphics = Graphics.FromImage(l_bitmap);
            l_graphics.PageUnit = GraphicsUnit.Pixel;
            l_faktor = l_graphics.DpiX / 72F;

            // Widths are measured in pixels and divided by DpiX / 72: 120 px at 96 dpi give 90 pt.
            // GetHeight(72F) gives the line spacing in points.
            l_liste = pr_f_zeilen_erstellen_basis(
                (l_text, l_art) => l_graphics.MeasureString(l_text, pr_f_schrift(l_art)).Width / l_faktor,
                (l_art) => pr_f_schrift(l_art).GetHeight(72F),
                l_csv_befuellen);

            l_graphics = cls_dispose.p_f_dispose_graphics(l_graphics);
            l_bitmap.Dispose();

            return l_liste;
        }

        /// <summary>
        /// Lays out the lines with the pdf fonts.
        /// </summary>
        private List<pr_cls_zeile> pr_f_zeilen_erstellen_x(XGraphics l_xgraphics)
        {
            // XGraphics of the pdf page measures in points already; this layout never fills the
            // csv table.
            return pr_f_zeilen_erstellen_basis(
                (l_text, l_art) => (float)l_xgraphics.MeasureString(l_text, pr_f_schrift_x(l_art)).Width,
                (l_art) => (float)pr_f_schrift_x(l_art).GetHeight(),
                false);
        }

        /// <summary>
        /// 0 = text, 1 = bold, 2 = heading.
        /// </summary>
        private Font pr_f_schrift(int l_art)
        {
            // Any kind other than 1 or 2 gives the regular text font.
            if (l_art == 2) { return pr_schrift_ueberschrift; }
            if (l_art == 1) { return pr_schrift_fett; }
            return pr_schrift;
        }

        private XFont pr_f_schrift_x(int l_art)
        {
            if (pr_schriften_x == null)
            {
                // Made with the same family name and sizes as the screen fonts so both outputs
                // match.
                pr_schriften_x = new XFont[]
                {
                    new XFont(pr_schrift.FontFamily.Name, cls_statics.p_schrift_groesse_9F, XFontStyle.Regular),
                    new XFont(pr_schrift.FontFamily.Name, cls_statics.p_schrift_groesse_9F, cls_statics.p_schrift_stil_bold_x),
                    new XFont(pr_schrift.FontFamily.Name, cls_statics.p_schrift_groesse_10F, cls_statics.p_schrift_stil_bold_x)
                };
            }
            // Indexed by the same kinds as pr_f_schrift: 0 text, 1 bold, 2 heading.
            return pr_schriften_x[l_art];
        }

        /// <summary>
        /// Turns the output tables into lines. Tables with two columns (name and value) share one
        /// width for the names; tables with more columns carry their column names in the first
        /// row, which is shown bold, and are shown only when they have a row beyond it.
        /// </summary>
        private List<pr_cls_zeile> pr_f_zeilen_erstellen_basis(Func<string, int, float> l_f_breite, Func<int, float> l_f_hoehe, bool l_csv_befuellen)
        {
            // Builds one heading per shown table, then its rows through the two-column or the
            // wide-table method; l_f_breite and l_f_hoehe decide whether the screen or the pdf
            // fonts measure.
            cls_startwerte.p_v_default();
            List<pr_cls_zeile> l_liste = null;
            pr_cls_zeile l_zeile = null;
            string l_ueberschrift = null;
            float l_breite_inhalt = 0;
            float l_breite_namen = 0;
            float l_breite = 0;
            int l_spalten_index = 0;
            int l_try = 0;

            l_liste = new List<pr_cls_zeile>();
            l_breite_inhalt = pr_f_inhalt_breite_pt();
            // Stored for drawing: the heading band and the footer of the printed page use it.
            pr_breite_inhalt = l_breite_inhalt;

            // Without an invoice or tables the result is an empty list.
            if (p_rechnung_02 == null || p_rechnung_02.p_liste_ausgabetabellen == null) { return l_liste; }

            // One width for all names of the two-column tables, at most 40 % of the page.
            l_breite_namen = 0;
            // Two-column tables are name and value; only their names are measured here.
            foreach (cls_tabelle l_tabelle in p_rechnung_02.p_liste_ausgabetabellen)
            {
                if (l_tabelle.Columns.Count != 2) { continue; }
                foreach (DataRow l_row in l_tabelle.Rows)
                {
                    foreach (string l_text in pr_f_texte(l_row[0]))
                    {
                        // Name width plus padding on both sides, 8 pt in all.
                        l_breite = l_f_breite(l_text, 0) + 2 * pr_abstand_zelle;
                        if (l_breite > l_breite_namen) { l_breite_namen = l_breite; }
                    }
                }
            }
            // Capped at 40 % of the content: with 481.9 pt content the cap is about 192.8 pt, so a
            // 150 pt name gives 158 pt, a 220 pt name only 192.8 pt.
            if (l_breite_namen > l_breite_inhalt * 0.4F) { l_breite_namen = l_breite_inhalt * 0.4F; }

            try
            {
                l_try++;
                foreach (cls_tabelle l_tabelle in p_rechnung_02.p_liste_ausgabetabellen)
                {
                    // Skipped: tables without rows, wide tables with only their row of column
                    // names, and tables whose cells yield no text.
                    if (l_tabelle.Rows.Count == 0) { continue; }
                    if (l_tabelle.Columns.Count > 2 && l_tabelle.Rows.Count < 2) { continue; }
                    if (pr_f_tabelle_ist_leer(l_tabelle)) { continue; }

                    l_ueberschrift = l_tabelle.TableName;
                    if (pr_dic_ueberschriften.ContainsKey(l_tabelle.p_en_tabellen_typ))
                    {
                        l_ueberschrift = pr_dic_ueberschriften[l_tabelle.p_en_tabellen_typ];
                    }

                    // heading
                    l_zeile = new pr_cls_zeile();
                    l_zeile.p_ueberschrift = true;
                    // Only the first line of the whole list starts without the section gap.
                    l_zeile.p_abstand_oben = l_liste.Count == 0 ? 0 : pr_abstand_abschnitt;
                    l_zeile.p_zellen.Add(pr_f_zelle(l_ueberschrift, 0, l_breite_inhalt, false, 2, l_f_breite));
                    // The 2 pt extra height lets the text sit 1 pt below the top of its band.
                    l_zeile.p_hoehe = l_f_hoehe(2) + 2;
                    l_liste.Add(l_zeile);

                    if (l_csv_befuellen)
                    {
                        // The heading goes to cls_rechnung before the rows of its table, so the
                        // csv table keeps the same order.
                        p_rechnung_02.p_v_csv_ausgabe_tabelle_abschnitt_ueberschrift_einfuegen(l_ueberschrift, l_spalten_index);
                    }

                    if (l_tabelle.Columns.Count == 2)
                    {
                        // Two columns give name and value lines; any other column count goes to
                        // the grid layout.
                        pr_v_zeilen_zwei_spalten(l_liste, l_tabelle, l_breite_namen, l_breite_inhalt, l_f_breite, l_f_hoehe, l_csv_befuellen);
                    }
                    else
                    {
                        pr_v_zeilen_spalten(l_liste, l_tabelle, l_breite_inhalt, l_f_breite, l_f_hoehe, l_csv_befuellen);
                    }
                }
            }
            catch (Exception l_ex)
            {
                // An error ends the layout at the table where it happened; the lines built so far
                // are returned and shown.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
            }

            return l_liste;
        }

        /// <summary>
        /// A table counts as empty when no cell yields text after pr_f_texte; cells of only spaces
        /// or quotes count as empty.
        /// </summary>
        private bool pr_f_tabelle_ist_leer(DataTable l_tabelle)
        {
            int l_erste = 0;

            // The column names of the wide tables stand in their first row.
            l_erste = l_tabelle.Columns.Count > 2 ? 1 : 0;
            // For wide tables the row of column names is left out, so a table with only names
            // counts as empty.
            for (int l_i = l_erste; l_i < l_tabelle.Rows.Count; l_i++)
            {
                foreach (object l_wert in l_tabelle.Rows[l_i].ItemArray)
                {
                    if (pr_f_texte(l_wert).Count > 0) { return false; }
                }
            }
            return true;
        }

        private void pr_v_zeilen_zwei_spalten(List<pr_cls_zeile> l_liste, cls_tabelle l_tabelle, float l_breite_namen, float l_breite_inhalt,
            Func<string, int, float> l_f_breite, Func<int, float> l_f_hoehe, bool l_csv_befuellen)
        {
            pr_cls_zeile l_zeile = null;
            int l_anz_zeilen = 0;

            foreach (DataRow l_row in l_tabelle.Rows)
            {
                l_zeile = new pr_cls_zeile();
                // The name cell starts at the left margin; the value cell takes the rest of the
                // content width.
                l_zeile.p_zellen.Add(pr_f_zelle(l_row[0], 0, l_breite_namen, false, 0, l_f_breite));
                l_zeile.p_zellen.Add(pr_f_zelle(l_row[1], l_breite_namen, l_breite_inhalt - l_breite_namen, false, 0, l_f_breite));
                // The row is as high as its longer cell, at least one line: a name on one line and
                // a value broken into three lines give three lines.
                l_anz_zeilen = Math.Max(1, Math.Max(l_zeile.p_zellen[0].p_texte.Count, l_zeile.p_zellen[1].p_texte.Count));
                l_zeile.p_hoehe = l_anz_zeilen * l_f_hoehe(0);
                l_liste.Add(l_zeile);

                if (l_csv_befuellen)
                {
                    // Every shown row of the table also goes to the csv table.
                    p_rechnung_02.p_v_csv_ausgabe_tabelle_befuellen(l_tabelle, l_row);
                }
            }
        }

        private void pr_v_zeilen_spalten(List<pr_cls_zeile> l_liste, cls_tabelle l_tabelle, float l_breite_inhalt,
            Func<string, int, float> l_f_breite, Func<int, float> l_f_hoehe, bool l_csv_befuellen)
        {
            pr_cls_zeile l_zeile = null;
            float[] l_breiten = null;
            bool[] l_rechts = null;
            float l_summe = 0;
            float l_breite = 0;
            float l_x = 0;
            int l_spalten = 0;
            int l_breiteste = 0;
            int l_anz_zeilen = 0;
            int l_art = 0;

            l_spalten = l_tabelle.Columns.Count;
            l_breiten = new float[l_spalten];
            l_rechts = new bool[l_spalten];

            // Natural width of each column; a column is right-aligned when all its values below
            // the column names are numbers.
            for (int l_s = 0; l_s < l_spalten; l_s++)
            {
                // A column starts right-aligned and turns left-aligned at its first text below row
                // 0 that is not a number; a column without such texts stays right-aligned.
                l_rechts[l_s] = true;
                for (int l_r = 0; l_r < l_tabelle.Rows.Count; l_r++)
                {
                    foreach (string l_text in pr_f_texte(l_tabelle.Rows[l_r][l_s]))
                    {
                        l_breite = l_f_breite(l_text, l_r == 0 ? 1 : 0) + 2 * pr_abstand_zelle;
                        if (l_breite > l_breiten[l_s]) { l_breiten[l_s] = l_breite; }
                        // Number test: optional sign, digits, dots and commas, then optionally
                        // "%", "€" or three capital letters; "1.234,56 EUR" and "-5 %" pass, "12
                        // Stück" does not.
                        if (l_r > 0 && !Regex.IsMatch(l_text, @"^[-+]?[0-9.,]+\s*(%|€|[A-Z]{3})?$")) { l_rechts[l_s] = false; }
                    }
                }
                l_summe += l_breiten[l_s];
            }

            // Too wide: the widest column gives way, down to a fifth of the page; then all shrink
            // alike. Narrower: the widest column takes the rest.
            l_breiteste = 0;
            // On equal widths the first of them counts as widest.
            for (int l_s = 1; l_s < l_spalten; l_s++)
            {
                if (l_breiten[l_s] > l_breiten[l_breiteste]) { l_breiteste = l_s; }
            }
            if (l_summe > l_breite_inhalt)
            {
                // Too wide: content 480, widths 100, 300, 200 (sum 600); the widest gives up the
                // 120 excess and becomes 180. It never goes below a fifth of the content, here 96.
                l_breite = Math.Max(l_breite_inhalt * 0.2F, l_breiten[l_breiteste] - (l_summe - l_breite_inhalt));
                l_summe = l_summe - l_breiten[l_breiteste] + l_breite;
                l_breiten[l_breiteste] = l_breite;
                // Still too wide, for example 200, 200, 200: the first becomes 96, the sum 496, so
                // every column is scaled by 480 / 496.
                if (l_summe > l_breite_inhalt)
                {
                    for (int l_s = 0; l_s < l_spalten; l_s++) { l_breiten[l_s] = l_breiten[l_s] * l_breite_inhalt / l_summe; }
                }
            }
            else
            {
                // Narrower: with a sum of 400 the widest column gains the missing 80, so the table
                // spans the content width.
                l_breiten[l_breiteste] += l_breite_inhalt - l_summe;
            }

            for (int l_r = 0; l_r < l_tabelle.Rows.Count; l_r++)
            {
                l_art = l_r == 0 ? 1 : 0;
                l_zeile = new pr_cls_zeile();
                // Row 0 carries the column names and is drawn bold.
                l_zeile.p_fett = l_r == 0;
                l_x = 0;
                l_anz_zeilen = 1;
                for (int l_s = 0; l_s < l_spalten; l_s++)
                {
                    l_zeile.p_zellen.Add(pr_f_zelle(l_tabelle.Rows[l_r][l_s], l_x, l_breiten[l_s], l_rechts[l_s], l_art, l_f_breite));
                    l_anz_zeilen = Math.Max(l_anz_zeilen, l_zeile.p_zellen[l_s].p_texte.Count);
                    // Each cell starts where the previous column ends, so the cells of a row tile
                    // the content width.
                    l_x += l_breiten[l_s];
                }
                // Row height is the most lines of any cell, at least one, times the font height of
                // the row's kind.
                l_zeile.p_hoehe = l_anz_zeilen * l_f_hoehe(l_art);
                l_liste.Add(l_zeile);

                if (l_csv_befuellen)
                {
                    // Row 0 with the column names goes to the csv table like every other row.
                    p_rechnung_02.p_v_csv_ausgabe_tabelle_befuellen(l_tabelle, l_tabelle.Rows[l_r]);
                }
            }
        }

        /// <summary>
        /// The texts of a cell without the quotes the output tables put around them, one entry
        /// per line.
        /// </summary>
        private static List<string> pr_f_texte(object l_wert)
        {
            List<string> l_liste = null;
            string l_text = null;

            l_liste = new List<string>();
            // null and DBNull give no texts.
            if (l_wert == null || l_wert is DBNull) { return l_liste; }

            l_text = Convert.ToString(l_wert);
            // Splits at CR LF or LF; for example a quoted amount and a quoted unit on two lines
            // give two entries without quotes.
            foreach (string l_teil in Regex.Split(l_text, "\r\n|\n"))
            {
                l_text = l_teil.Trim();
                // Only one quote is removed at each end, after trimming.
                if (l_text.StartsWith("\"")) { l_text = l_text.Substring(1); }
                if (l_text.EndsWith("\"")) { l_text = l_text.Substring(0, l_text.Length - 1); }
                l_text = l_text.Trim();
                // Lines left empty are dropped, so blank cells give an empty list.
                if (string.IsNullOrEmpty(l_text)) { continue; }
                l_liste.Add(l_text);
            }
            return l_liste;
        }

        private pr_cls_zelle pr_f_zelle(object l_wert, float l_x, float l_breite, bool l_rechtsbuendig, int l_art, Func<string, int, float> l_f_breite)
        {
            pr_cls_zelle l_zelle = null;
            float l_platz = 0;

            l_zelle = new pr_cls_zelle();
            l_zelle.p_x = l_x;
            l_zelle.p_breite = l_breite;
            l_zelle.p_rechtsbuendig = l_rechtsbuendig;

            // Room for text is the width less the padding on both sides.
            l_platz = l_breite - 2 * pr_abstand_zelle;
            foreach (string l_text in pr_f_texte(l_wert))
            {
                l_zelle.p_texte.AddRange(pr_f_umbrechen(l_text, l_platz, l_art, l_f_breite));
            }
            foreach (string l_text in l_zelle.p_texte)
            {
                // Measures each broken line with the same font kind, for right alignment when
                // drawing.
                l_zelle.p_text_breiten.Add(l_f_breite(l_text, l_art));
            }
            return l_zelle;
        }

        /// <summary>
        /// Breaks a text into lines that fit l_platz: at spaces, and inside words that are longer
        /// than a line.
        /// </summary>
        private static List<string> pr_f_umbrechen(string l_text, float l_platz, int l_art, Func<string, int, float> l_f_breite)
        {
            List<string> l_liste = null;
            string l_zeile = null;
            string l_versuch = null;

            l_liste = new List<string>();
            // A text that fits, or a cell with no room at all, stays on one line; without this
            // check a width of zero or less would split a text into single letters.
            if (l_f_breite(l_text, l_art) <= l_platz || l_platz <= 0)
            {
                l_liste.Add(l_text);
                return l_liste;
            }

            l_zeile = string.Empty;
            foreach (string l_wort_org in l_text.Split(' '))
            {
                string l_wort = l_wort_org;
                // Words are added greedily while the line with a single space between them still
                // fits.
                l_versuch = l_zeile.Length == 0 ? l_wort : l_zeile + " " + l_wort;
                if (l_f_breite(l_versuch, l_art) <= l_platz)
                {
                    l_zeile = l_versuch;
                    continue;
                }
                // The line built so far is closed before the word that does not fit.
                if (l_zeile.Length > 0)
                {
                    l_liste.Add(l_zeile);
                    l_zeile = string.Empty;
                }
                // A word too wide for a line is cut into the longest prefix that fits, at least
                // one character, until its rest fits or is a single character.
                while (l_wort.Length > 1 && l_f_breite(l_wort, l_art) > l_platz)
                {
                    int l_laenge = l_wort.Length - 1;
                    while (l_laenge > 1 && l_f_breite(l_wort.Substring(0, l_laenge), l_art) > l_platz) { l_laenge--; }
                    l_liste.Add(l_wort.Substring(0, l_laenge));
                    l_wort = l_wort.Substring(l_laenge);
                }
                // The rest of the word starts the next line; following words can still join it.
                l_zeile = l_wort;
            }
            if (l_zeile.Length > 0) { l_liste.Add(l_zeile); }
            return l_liste;
        }

        /// <summary>
        /// Splits the lines into pages of the given height; a heading never stays alone at the
        /// foot of a page.
        /// </summary>
        private List<int[]> pr_f_seiten_aufteilen(List<pr_cls_zeile> l_liste_zeilen, float l_blatt_hoehe)
        {
            // Returns pages as pairs: the index of the first line and the index after the last.
            List<int[]> l_liste = null;
            float l_platz = 0;
            float l_y = 0;
            float l_hoehe = 0;
            int l_anfang = 0;

            l_liste = new List<int[]>();
            // Room for the lines: the sheet less its margins and the page footer.
            l_platz = l_blatt_hoehe
                - (float)((cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm + cls_statics.p_eigenschaften.p_ini_seitenrand_unten_mm) * pr_pt_pro_mm)
                - 2 * cls_statics.p_schrift_groesse_9F;

            l_y = 0;
            l_anfang = 0;
            for (int l_i = 0; l_i < l_liste_zeilen.Count; l_i++)
            {
                // The gap above a line does not count when the line starts a page.
                l_hoehe = (l_i == l_anfang ? 0 : l_liste_zeilen[l_i].p_abstand_oben) + l_liste_zeilen[l_i].p_hoehe;
                // A heading counts together with the following line, so it moves to the next page
                // with that line.
                if (l_liste_zeilen[l_i].p_ueberschrift && l_i + 1 < l_liste_zeilen.Count)
                {
                    l_hoehe += l_liste_zeilen[l_i + 1].p_hoehe;
                }
                // l_i > l_anfang keeps at least one line on each page; a line taller than the room
                // stays alone on its page and runs past its end.
                if (l_y + l_hoehe > l_platz && l_i > l_anfang)
                {
                    l_liste.Add(new int[] { l_anfang, l_i });
                    l_anfang = l_i;
                    l_y = 0;
                    l_hoehe = l_liste_zeilen[l_i].p_hoehe;
                }
                // Advances by the line alone; a heading's following line is counted again on its
                // own turn.
                l_y += (l_i == l_anfang ? 0 : l_liste_zeilen[l_i].p_abstand_oben) + l_liste_zeilen[l_i].p_hoehe;
            }
            // The last page is always added; an empty list gives one page [0, 0].
            l_liste.Add(new int[] { l_anfang, l_liste_zeilen.Count });

            return l_liste;
        }

        #endregion --- methods: layout ---

        #region --- methods: drawing ---

        /// <summary>
        /// Draws the lines, laid out in points, in the units of l_graphics: l_faktor units per
        /// point (pixels on the screen, 1/100 inch on the printer). The page unit "Point" is not
        /// used, because the Mono graphics library places text wrongly with it.
        /// </summary>
        private void pr_v_zeilen_zeichnen(Graphics l_graphics, int l_von, int l_bis, float l_links, float l_oben, float l_faktor, bool l_text_als_pfad)
        {
            // Reads pr_liste_zeilen, so the screen and the printer share the layout made with the
            // screen fonts.
            pr_cls_zeile l_zeile = null;
            Font l_schrift = null;
            float l_y = 0;
            float l_zeilenhoehe = 0;
            float l_text_breite = 0;

            l_y = l_oben;
            for (int l_i = l_von; l_i < l_bis; l_i++)
            {
                l_zeile = pr_liste_zeilen[l_i];
                // The gap is skipped at the first line of the range, as in pr_f_seiten_aufteilen.
                if (l_i > l_von) { l_y += l_zeile.p_abstand_oben; }

                l_schrift = l_zeile.p_ueberschrift ? pr_schrift_ueberschrift : (l_zeile.p_fett ? pr_schrift_fett : pr_schrift);
                // Line step within a cell is the font's height in points, the same value the
                // layout used.
                l_zeilenhoehe = l_schrift.GetHeight(72F);

                if (l_zeile.p_ueberschrift)
                {
                    using (SolidBrush l_brush = new SolidBrush(cls_statics.p_hintergrund_farbe_abschnitt_ueberschrift))
                    {
                        // The band spans the content width and the full height of the heading
                        // line.
                        l_graphics.FillRectangle(l_brush, l_links * l_faktor, l_y * l_faktor, pr_breite_inhalt * l_faktor, l_zeile.p_hoehe * l_faktor);
                    }
                }

                foreach (pr_cls_zelle l_zelle in l_zeile.p_zellen)
                {
                    for (int l_t = 0; l_t < l_zelle.p_texte.Count; l_t++)
                    {
                        // Left-aligned text starts after the padding; right-aligned text ends the
                        // padding before the cell's right edge, using the width measured in the
                        // layout.
                        float l_x = l_links + l_zelle.p_x + pr_abstand_zelle;
                        if (l_zelle.p_rechtsbuendig)
                        {
                            l_text_breite = l_zelle.p_text_breiten[l_t];
                            l_x = l_links + l_zelle.p_x + l_zelle.p_breite - pr_abstand_zelle - l_text_breite;
                        }
                        // Heading text sits 1 pt down in its band; each further text line of a
                        // cell moves down one line height.
                        pr_v_text_zeichnen(l_graphics, l_zelle.p_texte[l_t], l_schrift,
                            new PointF(l_x * l_faktor, (l_y + (l_zeile.p_ueberschrift ? 1 : 0) + l_t * l_zeilenhoehe) * l_faktor), l_faktor, l_text_als_pfad);
                    }
                }
                // The next line starts below this line's full height, which holds its most text
                // lines.
                l_y += l_zeile.p_hoehe;
            }
        }

        /// <summary>
        /// Text as outline (l_text_als_pfad) goes through the same units as the rectangles; the
        /// Mono printer graphics places and sizes plain text differently from them.
        /// </summary>
        private void pr_v_text_zeichnen(Graphics l_graphics, string l_text, Font l_schrift, PointF l_punkt, float l_faktor, bool l_text_als_pfad)
        {
            // Plain text is drawn at the point in the units of l_graphics.
            if (!l_text_als_pfad)
            {
                l_graphics.DrawString(l_text, l_schrift, cls_statics.p_schrift_farbe_drucken, l_punkt);
                return;
            }
            using (System.Drawing.Drawing2D.GraphicsPath l_pfad = new System.Drawing.Drawing2D.GraphicsPath())
            {
                // The outline takes the font size in points times l_faktor, so it is sized in the
                // same units as its position.
                l_pfad.AddString(l_text, l_schrift.FontFamily, (int)l_schrift.Style, l_schrift.SizeInPoints * l_faktor, l_punkt, StringFormat.GenericDefault);
                l_graphics.FillPath(cls_statics.p_schrift_farbe_drucken, l_pfad);
            }
        }

        private void pr_v_zeilen_zeichnen_x(XGraphics l_xgraphics, List<pr_cls_zeile> l_liste_zeilen, int l_von, int l_bis, float l_links, float l_oben)
        {
            pr_cls_zeile l_zeile = null;
            XFont l_schrift = null;
            double l_y = 0;
            double l_zeilenhoehe = 0;
            double l_breite = 0;

            l_y = l_oben;
            // Heading bands span the content width, recomputed from the options.
            l_breite = pr_f_inhalt_breite_pt();
            for (int l_i = l_von; l_i < l_bis; l_i++)
            {
                l_zeile = l_liste_zeilen[l_i];
                if (l_i > l_von) { l_y += l_zeile.p_abstand_oben; }

                // The font is chosen by the same kinds as in the layout: 2 heading, 1 bold, 0
                // text.
                l_schrift = pr_f_schrift_x(l_zeile.p_ueberschrift ? 2 : (l_zeile.p_fett ? 1 : 0));
                l_zeilenhoehe = l_schrift.GetHeight();

                if (l_zeile.p_ueberschrift)
                {
                    l_xgraphics.DrawRectangle(cls_statics.p_hintergrund_farbe_abschnitt_ueberschrift_x, l_links, l_y, l_breite, l_zeile.p_hoehe);
                }

                foreach (pr_cls_zelle l_zelle in l_zeile.p_zellen)
                {
                    for (int l_t = 0; l_t < l_zelle.p_texte.Count; l_t++)
                    {
                        // Each text line gets a box of the cell's text width, at least 1 pt;
                        // TopRight or TopLeft aligns it within the box, so no measured widths are
                        // needed.
                        XRect l_rect = new XRect(l_links + l_zelle.p_x + pr_abstand_zelle, l_y + (l_zeile.p_ueberschrift ? 1 : 0) + l_t * l_zeilenhoehe,
                            Math.Max(1, l_zelle.p_breite - 2 * pr_abstand_zelle), l_zeilenhoehe);
                        l_xgraphics.DrawString(l_zelle.p_texte[l_t], l_schrift, cls_statics.p_schrift_farbe_drucken_x, l_rect,
                            l_zelle.p_rechtsbuendig ? XStringFormats.TopRight : XStringFormats.TopLeft);
                    }
                }
                l_y += l_zeile.p_hoehe;
            }
        }

        private void pr_v_fusszeile_zeichnen_x(XGraphics l_xgraphics, int l_seite, int l_anz_seiten, float l_blatt_breite, float l_blatt_hoehe)
        {
            double l_y = 0;

            // The footer starts where the bottom margin begins.
            l_y = l_blatt_hoehe - cls_statics.p_eigenschaften.p_ini_seitenrand_unten_mm * pr_pt_pro_mm;
            // Centred across the full sheet width, in a box twice p_schrift_groesse_9F high.
            l_xgraphics.DrawString(pr_f_fusszeile(l_seite, l_anz_seiten), pr_f_schrift_x(0), cls_statics.p_schrift_farbe_drucken_x,
                new XRect(0, l_y, l_blatt_breite, 2 * cls_statics.p_schrift_groesse_9F), XStringFormats.TopCenter);
        }

        private string pr_f_fusszeile(int l_seite, int l_anz_seiten)
        {
            string l_datei = string.Empty;

            // Without file info the footer is only "Seite n von m".
            if (p_rechnung_02 != null && p_rechnung_02.p_xml_datei_info != null) { l_datei = p_rechnung_02.p_xml_datei_info.Name + " - "; }
            return string.Format("{0}Seite {1} von {2}", l_datei, l_seite, l_anz_seiten);
        }

        #endregion --- methods: drawing ---

        #region --- methods: printing ---

        /// <summary>
        /// A print document with the sheet of the options; l_drucker null keeps the default
        /// printer (used for the preview).
        /// </summary>
        private PrintDocument pr_f_print_document(PrinterSettings l_drucker)
        {
            // Returns null after reporting an error, and callers check for it.
            PrintDocument l_document = null;
            int l_try = 0;

            try
            {
                l_try++;
                l_document = new PrintDocument();
                if (l_drucker != null)
                {
                    l_document.PrinterSettings = l_drucker;
                }
                // The document name is the xml file name, else the window title.
                l_document.DocumentName = p_rechnung_02.p_xml_datei_info != null ? p_rechnung_02.p_xml_datei_info.Name : this.Text;
                // PaperSize takes hundredths of an inch: 210 x 297 mm give 827 x 1169.
                l_document.DefaultPageSettings.PaperSize = new PaperSize(cls_statics.p_eigenschaften.p_ini_blatt_format,
                    (int)Math.Round(cls_statics.p_eigenschaften.p_ini_blatt_breite_mm / 25.4 * 100),
                    (int)Math.Round(cls_statics.p_eigenschaften.p_ini_blatt_hoehe_mm / 25.4 * 100));
                // The paper size stays upright; the Landscape flag turns it.
                l_document.DefaultPageSettings.Landscape = pr_f_querformat();
                // Margins also in hundredths of an inch: 20 mm give 79. PrintPage places the lines
                // from its own margin values and does not read these.
                l_document.DefaultPageSettings.Margins = new Margins(
                    (int)Math.Round(cls_statics.p_eigenschaften.p_ini_seitenrand_links_mm / 25.4 * 100),
                    (int)Math.Round(cls_statics.p_eigenschaften.p_ini_seitenrand_rechts_mm / 25.4 * 100),
                    (int)Math.Round(cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm / 25.4 * 100),
                    (int)Math.Round(cls_statics.p_eigenschaften.p_ini_seitenrand_unten_mm / 25.4 * 100));
                // Each run, preview or print, starts with BeginPrint, which splits the pages
                // again.
                l_document.BeginPrint += pr_v_begin_print;
                l_document.PrintPage += pr_v_print_page;
                l_document.EndPrint += pr_v_end_print;
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
                l_document = null;
            }
            return l_document;
        }

        private bool pr_f_drucken(PrinterSettings l_drucker)
        {
            PrintDocument l_document = null;
            bool l_ok = false;
            int l_try = 0;

            l_document = pr_f_print_document(l_drucker);
            if (l_document == null) { return false; }

            try
            {
                l_try++;
                // StandardPrintController prints without the progress dialog of the default
                // controller.
                l_document.PrintController = new StandardPrintController();
                l_document.Print();
                l_ok = true;
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
            }
            // The document is disposed after printing, also after an error.
            l_document.Dispose();
            return l_ok;
        }

        private void pr_v_begin_print(object sender, PrintEventArgs e)
        {
            // Splits the screen layout by the sheet height of the options, landscape included, for
            // preview and paper alike.
            pr_liste_seiten = pr_f_seiten_aufteilen(pr_liste_zeilen, pr_f_blatt_hoehe_pt());
            pr_druck_seite = 0;
        }

        private void pr_v_print_page(object sender, PrintPageEventArgs e)
        {
            float l_links = 0;
            float l_oben = 0;
            float l_unten = 0;
            float l_faktor = 0;
            float l_breite = 0;
            bool l_vorschau = false;

            // IsPreview tells the run of the preview control apart from printing on paper.
            l_vorschau = ((PrintDocument)sender).PrintController.IsPreview;

            l_links = (float)(cls_statics.p_eigenschaften.p_ini_seitenrand_links_mm * pr_pt_pro_mm);
            l_oben = (float)(cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm * pr_pt_pro_mm);

            if (l_vorschau)
            {
                // The preview works in 1/100 inch from the corner of the sheet.
                l_faktor = 100F / 72F;
            }
            else
            {
                // On paper the origin is the corner of the printable area; drawn in points, the
                // text as outline.
                e.Graphics.PageUnit = GraphicsUnit.Point;
                l_faktor = 1F;
                // Hard margins come in hundredths of an inch; 25 of them become 18 pt, taken off
                // so the margins still count from the sheet edge.
                l_links -= e.PageSettings.HardMarginX * 72F / 100F;
                l_oben -= e.PageSettings.HardMarginY * 72F / 100F;
            }

            // Only paper output draws the text as outline.
            pr_v_zeilen_zeichnen(e.Graphics, pr_liste_seiten[pr_druck_seite][0], pr_liste_seiten[pr_druck_seite][1], l_links, l_oben, l_faktor, !l_vorschau);

            // The page footer stands in the lower margin, in the middle of the sheet.
            l_unten = (l_oben - (float)(cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm * pr_pt_pro_mm))
                + pr_f_blatt_hoehe_pt() - (float)(cls_statics.p_eigenschaften.p_ini_seitenrand_unten_mm * pr_pt_pro_mm);
            // Measured in pixels on a 1 x 1 bitmap and turned into points, the width centres the
            // footer within the content width.
            using (Bitmap l_bitmap = new Bitmap(1, 1))
            using (Graphics l_graphics = Graphics.FromImage(l_bitmap))
            {
                l_breite = l_graphics.MeasureString(pr_f_fusszeile(pr_druck_seite + 1, pr_liste_seiten.Count), pr_schrift).Width * 72F / l_graphics.DpiX;
            }
            pr_v_text_zeichnen(e.Graphics, pr_f_fusszeile(pr_druck_seite + 1, pr_liste_seiten.Count), pr_schrift,
                new PointF((l_links + (pr_breite_inhalt - l_breite) / 2) * l_faktor, l_unten * l_faktor), l_faktor, !l_vorschau);

            pr_druck_seite++;
            e.HasMorePages = pr_druck_seite < pr_liste_seiten.Count;
            // Counted as pages are drawn, so after the run it equals the page count that the page
            // buttons and label use.
            p_anz_seiten_letzter_druck = pr_druck_seite;
        }

        private void pr_v_end_print(object sender, PrintEventArgs e)
        {
            // The label is updated only while the preview is shown, after it has counted its
            // pages.
            if (ppc_vorschau.Visible)
            {
                pr_v_seitenanzeige();
            }
        }

        #endregion --- methods: printing ---
    }
}
