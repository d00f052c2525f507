/*
 * Lets the user edit the printer, the pdf and csv output paths, the database and archive folders
 * with their backups, and the e-invoice save format. On load, the current ini properties are
 * copied into the p_lokal_ properties and shown in the controls. User changes then go through the
 * TextChanged, SelectedIndexChanged and CheckedChanged handlers. These check the input, mostly
 * through cls_frm_optionen_code_datenbank_ordner, and either accept it as the local value or put
 * the previous text back. All handlers share pr_text_changed_nicht_ausfuehren: while it is true,
 * text set by the program does not run the checks or folder moves again. A successful database
 * move, archive change or archive backup change reaches the ini properties at once; everything
 * else waits for p_v_werte_uebernehmen when the form closes.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// Fenster "Optionen": Drucker, Ausgabe Pfade (pdf, csv), Datenbank und Archiv Verzeichnisse
    /// samt Backup Verzeichnissen und das Format zum Speichern der E-Rechnung.
    /// Die Werte werden zuerst lokal im Fenster gehalten (p_lokal_...) und beim Schliessen in die
    /// ini Eigenschaften (cls_statics.p_eigenschaften.p_ini_...) übernommen; die ini Datei schreibt
    /// cls_ablauf beim Programm Ende (cls_ini.p_f_ini_dateien_speichern).
    /// </summary>
    public partial class frm_optionen : Form
    {
        #region Eigenschaften
        /// <summary>
        /// welche Seite beim Öffnen angezeigt wird
        /// </summary>
        internal pc_enum.frm_optionen_modus p_frm_extras_optionen_modus { get; set; } = pc_enum.frm_optionen_modus.none;

        /// <summary>
        /// Working copies of the settings. They stay null, and the format stays none, until the
        /// Load handler fills them from the ini properties. After that, the handlers replace a
        /// value only when a new one is accepted.
        /// </summary>
        internal string p_lokal_datenbank_ordner { get; set; } = null;
        internal string p_lokal_datenbank_backup_ordner { get; set; } = null;
        internal string p_lokal_archiv_ordner { get; set; } = null;
        internal string p_lokal_archiv_backup_ordner { get; set; } = null;
        internal string p_lokal_pdf_ausgabe_pfad { get; set; } = null;
        internal string p_lokal_csv_ausgabe_pfad { get; set; } = null;
        internal string p_lokal_standard_drucker { get; set; } = null;
        internal pc_enum.xml_speichern_format p_lokal_e_rechnung_speichern_format { get; set; } = pc_enum.xml_speichern_format.none;

        /// <summary>
        /// These give code outside this class access to the designer controls, for example the
        /// cls_frm_optionen_code_datenbank_ordner helpers, which receive this form.
        /// </summary>
        internal TextBox p_tb_datenbank_ordner { get { return tb_datenbank_ordner; } }
        internal TextBox p_tb_datenbank_backup_ordner { get { return tb_datenbank_backup_ordner; } }
        internal TextBox p_tb_archiv_ordner { get { return tb_archiv_ordner; } }
        internal TextBox p_tb_archiv_backup_ordner { get { return tb_archiv_backup_ordner; } }
        internal TextBox p_tb_pdf_ausgabe_pfad { get { return tb_pdf_ausgabe_pfad; } }
        internal TextBox p_tb_csv_ausgabe_pfad { get { return tb_csv_ausgabe_pfad; } }
        internal ComboBox p_cob_standard_drucker { get { return cob_standard_drucker; } }
        internal RadioButton p_rb_speichern_individuell { get { return rb_speichern_individuell; } }
        internal RadioButton p_rb_speichern_xrechnung { get { return rb_speichern_xrechnung; } }
        internal RadioButton p_rb_speichern_zugferd { get { return rb_speichern_zugferd; } }

        /// <summary>
        /// true, solange die Textboxen vom Programm gefüllt werden (keine text_changed Aktionen)
        /// </summary>
        private bool pr_text_changed_nicht_ausfuehren { get; set; } = false;
        #endregion Eigenschaften

        #region New
        internal frm_optionen()
        {
            cls_startwerte.p_v_default();
            this.DoubleBuffered = true;

            InitializeComponent();

            // Handlers are attached only after InitializeComponent, because the controls are null
            // before it runs.
            this.Load += pr_v_frm_load;
            this.FormClosing += pr_v_frm_closing;

            btn_schliessen.Click += pr_v_btn_schliessen_click;
            btn_pdf_ausgabe_pfad.Click += pr_v_btn_pdf_ausgabe_pfad_click;
            btn_csv_ausgabe_pfad.Click += pr_v_btn_csv_ausgabe_pfad_click;
            btn_datenbank_ordner.Click += pr_v_btn_datenbank_ordner_click;
            btn_datenbank_backup_ordner.Click += pr_v_btn_datenbank_backup_ordner_click;
            btn_archiv_ordner.Click += pr_v_btn_archiv_ordner_click;
            btn_archiv_backup_ordner.Click += pr_v_btn_archiv_backup_ordner_click;

            tb_pdf_ausgabe_pfad.TextChanged += pr_v_tb_pdf_ausgabe_pfad_text_changed;
            tb_csv_ausgabe_pfad.TextChanged += pr_v_tb_csv_ausgabe_pfad_text_changed;
            tb_datenbank_ordner.TextChanged += pr_v_tb_datenbank_ordner_text_changed;
            tb_datenbank_backup_ordner.TextChanged += pr_v_tb_datenbank_backup_ordner_text_changed;
            tb_archiv_ordner.TextChanged += pr_v_tb_archiv_ordner_text_changed;
            tb_archiv_backup_ordner.TextChanged += pr_v_tb_archiv_backup_ordner_text_changed;

            cob_standard_drucker.SelectedIndexChanged += pr_v_cob_standard_drucker_selected_index_changed;
            // All three radio buttons share one handler, which reads the whole group rather than
            // the sender.
            rb_speichern_individuell.CheckedChanged += pr_v_rb_speichern_checked_changed;
            rb_speichern_xrechnung.CheckedChanged += pr_v_rb_speichern_checked_changed;
            rb_speichern_zugferd.CheckedChanged += pr_v_rb_speichern_checked_changed;

            // Kontextmenü "Manuelle Pfadeingabe ..." an jeder Pfad Textbox
            tb_pdf_ausgabe_pfad.ContextMenuStrip = cls_menue_cms_erstellen.p_f_cms_generieren_textbox(tb_pdf_ausgabe_pfad);
            // Each path textbox gets its own context menu built for that textbox, so the menu acts
            // on the box it belongs to.
            tb_csv_ausgabe_pfad.ContextMenuStrip = cls_menue_cms_erstellen.p_f_cms_generieren_textbox(tb_csv_ausgabe_pfad);
            tb_datenbank_ordner.ContextMenuStrip = cls_menue_cms_erstellen.p_f_cms_generieren_textbox(tb_datenbank_ordner);
            tb_datenbank_backup_ordner.ContextMenuStrip = cls_menue_cms_erstellen.p_f_cms_generieren_textbox(tb_datenbank_backup_ordner);
            tb_archiv_ordner.ContextMenuStrip = cls_menue_cms_erstellen.p_f_cms_generieren_textbox(tb_archiv_ordner);
            tb_archiv_backup_ordner.ContextMenuStrip = cls_menue_cms_erstellen.p_f_cms_generieren_textbox(tb_archiv_backup_ordner);

            this.BackColor = cls_statics.p_hintergrund_farbe;
            this.Icon = pelronor.Properties.Resources.auge_12;
            // DialogResult starts as None and only the Schliessen button sets OK. A caller can
            // therefore tell that button apart from other ways of closing, although FormClosing
            // applies the values in every case.
            this.DialogResult = DialogResult.None;
        }
        #endregion New

        #region Form Events
        private void pr_v_frm_load(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            // l_try counts the steps reached inside the try block and goes to cls_try.p_f_err as
            // text, so the error report names the step that failed.
            int l_try = 0;

            // lokale Werte aus den ini Eigenschaften
            p_lokal_standard_drucker = cls_statics.p_eigenschaften.p_ini_standard_drucker;
            p_lokal_pdf_ausgabe_pfad = cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad;
            p_lokal_csv_ausgabe_pfad = cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad;
            p_lokal_datenbank_ordner = cls_statics.p_eigenschaften.p_ini_datenbank_ordner;
            p_lokal_datenbank_backup_ordner = cls_statics.p_eigenschaften.p_ini_datenbank_backup_ordner;
            p_lokal_archiv_ordner = cls_statics.p_eigenschaften.p_ini_archiv_ordner;
            p_lokal_archiv_backup_ordner = cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner;
            p_lokal_e_rechnung_speichern_format = cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format;

            // The flag is set before any control is filled. The handlers therefore return at once
            // and do not check or move folders for values that came from the ini properties.
            pr_text_changed_nicht_ausfuehren = true;

            tb_pdf_ausgabe_pfad.Text = p_lokal_pdf_ausgabe_pfad;
            tb_csv_ausgabe_pfad.Text = p_lokal_csv_ausgabe_pfad;
            tb_datenbank_ordner.Text = p_lokal_datenbank_ordner;
            tb_datenbank_backup_ordner.Text = p_lokal_datenbank_backup_ordner;
            tb_archiv_ordner.Text = p_lokal_archiv_ordner;
            tb_archiv_backup_ordner.Text = p_lokal_archiv_backup_ordner;

            // Drucker: installierte Drucker und der eingestellte
            cob_standard_drucker.Items.Clear();
            try
            {
                l_try++;
                // If listing the installed printers throws, the exception goes to cls_try.p_f_err
                // and its result is stored in p_stop. The list keeps whatever printers were added
                // before the failure.
                foreach (string l_drucker in PrinterSettings.InstalledPrinters)
                {
                    cob_standard_drucker.Items.Add(l_drucker);
                }
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_try));
            }
            // A saved printer that is not installed is still added, so it remains shown and
            // selected. For example, saved "X" with installed "A" and "B" gives the list A, B, X
            // with X selected. With no saved printer, nothing is selected.
            if (!string.IsNullOrEmpty(p_lokal_standard_drucker))
            {
                if (!cob_standard_drucker.Items.Contains(p_lokal_standard_drucker))
                {
                    cob_standard_drucker.Items.Add(p_lokal_standard_drucker);
                }
                cob_standard_drucker.SelectedItem = p_lokal_standard_drucker;
            }

            // Each button is set by its own comparison, so at most one is checked; with format
            // none, all three stay unchecked. The flag is still true here, so these assignments do
            // not change the local format.
            rb_speichern_individuell.Checked = p_lokal_e_rechnung_speichern_format == pc_enum.xml_speichern_format.Individuell;
            rb_speichern_xrechnung.Checked = p_lokal_e_rechnung_speichern_format == pc_enum.xml_speichern_format.XRechnung;
            rb_speichern_zugferd.Checked = p_lokal_e_rechnung_speichern_format == pc_enum.xml_speichern_format.ZUGFeRD;

            // The flag is cleared only after every control is filled; from here on, user edits run
            // the handlers.
            pr_text_changed_nicht_ausfuehren = false;

            // Seite nach Modus
            switch (p_frm_extras_optionen_modus)
            {
                case pc_enum.frm_optionen_modus.drucker:
                    tc_optionen.SelectedTab = tp_drucker;
                    break;
                case pc_enum.frm_optionen_modus.pfade:
                    tc_optionen.SelectedTab = tp_pfade;
                    break;
                case pc_enum.frm_optionen_modus.datenbank:
                    tc_optionen.SelectedTab = tp_datenbank;
                    break;
                case pc_enum.frm_optionen_modus.archivierung:
                    tc_optionen.SelectedTab = tp_archivierung;
                    break;
                case pc_enum.frm_optionen_modus.speichern:
                    tc_optionen.SelectedTab = tp_speichern;
                    break;
                // Mode none, and any mode not listed above, shows the first tab.
                default:
                    tc_optionen.SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// beim Schliessen werden die lokalen Werte in die ini Eigenschaften übernommen
        /// </summary>
        private void pr_v_frm_closing(object sender, FormClosingEventArgs e)
        {
            // This runs on every close: the Schliessen button, the title bar, or p_v_frm_close.
            // Edits are therefore kept even when OK is never set.
            p_v_werte_uebernehmen();
        }
        #endregion Form Events

        #region Methoden
        /// <summary>
        /// lokale Werte in die ini Eigenschaften übernehmen
        /// </summary>
        internal void p_v_werte_uebernehmen()
        {
            cls_startwerte.p_v_default();

            // Null or empty local values, and format none, leave the ini property as it was. A
            // setting that was never loaded, or was emptied, cannot overwrite a stored value.
            if (!string.IsNullOrEmpty(p_lokal_standard_drucker))
            {
                cls_statics.p_eigenschaften.p_ini_standard_drucker = p_lokal_standard_drucker;
            }
            if (!string.IsNullOrEmpty(p_lokal_pdf_ausgabe_pfad))
            {
                cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad = p_lokal_pdf_ausgabe_pfad;
            }
            if (!string.IsNullOrEmpty(p_lokal_csv_ausgabe_pfad))
            {
                cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad = p_lokal_csv_ausgabe_pfad;
            }
            if (!string.IsNullOrEmpty(p_lokal_datenbank_ordner))
            {
                cls_statics.p_eigenschaften.p_ini_datenbank_ordner = p_lokal_datenbank_ordner;
            }
            if (!string.IsNullOrEmpty(p_lokal_datenbank_backup_ordner))
            {
                cls_statics.p_eigenschaften.p_ini_datenbank_backup_ordner = p_lokal_datenbank_backup_ordner;
            }
            if (!string.IsNullOrEmpty(p_lokal_archiv_ordner))
            {
                cls_statics.p_eigenschaften.p_ini_archiv_ordner = p_lokal_archiv_ordner;
            }
            if (!string.IsNullOrEmpty(p_lokal_archiv_backup_ordner))
            {
                cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner = p_lokal_archiv_backup_ordner;
            }
            if (p_lokal_e_rechnung_speichern_format != pc_enum.xml_speichern_format.none)
            {
                cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format = p_lokal_e_rechnung_speichern_format;
            }
        }

        /// <summary>
        /// Fenster schliessen (auch aus einem anderen Thread über Invoke)
        /// </summary>
        internal void p_v_frm_close()
        {
            // Close raises FormClosing, so the local values are applied on this path as well.
            this.Close();
        }

        /// <summary>
        /// Text einer Textbox setzen, ohne die text_changed Aktionen auszulösen
        /// </summary>
        private void pr_v_tb_text_setzen(TextBox l_tb, string l_text)
        {
            // The flag is reset to false afterwards, not to its earlier value. A caller that needs
            // the flag to stay true must set it again after this call.
            pr_text_changed_nicht_ausfuehren = true;
            l_tb.Text = l_text;
            pr_text_changed_nicht_ausfuehren = false;
        }

        /// <summary>
        /// Ausgabe Pfad prüfen, "default" ist immer gültig;
        /// false, wenn der Pfad ungültig ist (die Textbox wird dann geleert)
        /// </summary>
        private bool pr_f_ausgabe_pfad_gueltig(TextBox l_tb)
        {
            bool l_ret = false;

            // The loop body runs exactly once; each break works as an early exit to the single
            // return.
            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                // Empty text counts as invalid, so the TextChanged handler puts the last accepted
                // path back.
                if (string.IsNullOrEmpty(l_tb.Text)) { break; }

                if (l_tb.Text == "default")
                {
                    l_ret = true;
                    break;
                }

                // The flag is held while the helper runs because the helper receives the textbox.
                // Any text it writes there must not start the TextChanged handler again.
                pr_text_changed_nicht_ausfuehren = true;
                l_ret = cls_frm_optionen_code_datenbank_ordner.p_f_ordner_ist_gueltig(l_tb, l_tb.Text);
                pr_text_changed_nicht_ausfuehren = false;
                break;
            }

            return l_ret;
        }

        /// <summary>
        /// die Datenbank in das neue Verzeichnis umziehen
        /// </summary>
        private void pr_v_datenbank_ordner_umziehen(string l_neuer_ordner)
        {
            // Starting point: the local value still holds the old folder, and it changes only if
            // the move succeeds.
            cls_startwerte.p_v_default();

            bool l_ok = false;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                if (string.IsNullOrEmpty(l_neuer_ordner)) { break; }

                // The move itself is done by cls_frm_optionen_code_datenbank_ordner. If it fails,
                // the loop is left, the local value keeps the old folder, and the textbox below
                // shows that old folder again.
                l_ok = cls_frm_optionen_code_datenbank_ordner.p_f_datenbank_ordner_umziehen(this, l_neuer_ordner);
                if (!l_ok) { break; }

                p_lokal_datenbank_ordner = l_neuer_ordner;

                // Verbindung auf die umgezogene Datenbank Datei setzen
                cls_statics.p_eigenschaften.p_ini_datenbank_ordner = l_neuer_ordner;
                // The connection's database name and its full file name are both built from the
                // new folder, with an empty second argument, so the connection settings point into
                // the new folder.
                cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_database = cls_texte.p_f_datenbank_dateiname(l_neuer_ordner, "");
                cls_statics.p_eigenschaften.p_fb_db_verbindung.p_db_datei_komplett = cls_texte.p_f_datenbank_dateiname(l_neuer_ordner, "");
                break;
            }

            // die Textbox zeigt immer das gültige Verzeichnis
            pr_v_tb_text_setzen(tb_datenbank_ordner, p_lokal_datenbank_ordner);
        }
        #endregion Methoden

        #region Control Events
        private void pr_v_btn_schliessen_click(object sender, EventArgs e)
        {
            // OK is set before Close, so it is already in place while FormClosing runs and after
            // the form has closed.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void pr_v_btn_pdf_ausgabe_pfad_click(object sender, EventArgs e)
        {
            string l_ordner = null;
            // "default" is not a real folder, so the folder chooser is started with an empty path
            // instead. A cancelled or empty choice returns before anything changes.
            l_ordner = cls_frm_optionen_code_datenbank_ordner.p_f_ordner_waehlen(p_lokal_pdf_ausgabe_pfad == "default" ? string.Empty : p_lokal_pdf_ausgabe_pfad);
            if (string.IsNullOrEmpty(l_ordner)) { return; }
            // Setting Text runs the TextChanged handler, which checks the path and only then
            // stores it in p_lokal_pdf_ausgabe_pfad. If the chosen path equals the text already
            // shown, no TextChanged is raised and nothing changes.
            tb_pdf_ausgabe_pfad.Text = l_ordner;
        }

        private void pr_v_btn_csv_ausgabe_pfad_click(object sender, EventArgs e)
        {
            string l_ordner = null;
            // Same handling as the pdf button, for the csv output path and its local value.
            l_ordner = cls_frm_optionen_code_datenbank_ordner.p_f_ordner_waehlen(p_lokal_csv_ausgabe_pfad == "default" ? string.Empty : p_lokal_csv_ausgabe_pfad);
            if (string.IsNullOrEmpty(l_ordner)) { return; }
            tb_csv_ausgabe_pfad.Text = l_ordner;
        }

        private void pr_v_btn_datenbank_ordner_click(object sender, EventArgs e)
        {
            string l_ordner = null;
            // Unlike the other buttons, the database folder goes through
            // p_f_datenbank_ordner_aendern, which gets this form and the current folder. The text
            // it returns then triggers the move through the TextChanged handler.
            l_ordner = cls_frm_optionen_code_datenbank_ordner.p_f_datenbank_ordner_aendern(this, p_lokal_datenbank_ordner, true);
            if (string.IsNullOrEmpty(l_ordner)) { return; }
            tb_datenbank_ordner.Text = l_ordner;
        }

        private void pr_v_btn_datenbank_backup_ordner_click(object sender, EventArgs e)
        {
            string l_ordner = null;
            // The backup and archive buttons pass the stored folder as the starting point as it
            // is, without the special handling of "default".
            l_ordner = cls_frm_optionen_code_datenbank_ordner.p_f_ordner_waehlen(p_lokal_datenbank_backup_ordner);
            if (string.IsNullOrEmpty(l_ordner)) { return; }
            tb_datenbank_backup_ordner.Text = l_ordner;
        }

        private void pr_v_btn_archiv_ordner_click(object sender, EventArgs e)
        {
            string l_ordner = null;
            l_ordner = cls_frm_optionen_code_datenbank_ordner.p_f_ordner_waehlen(p_lokal_archiv_ordner);
            if (string.IsNullOrEmpty(l_ordner)) { return; }
            tb_archiv_ordner.Text = l_ordner;
        }

        private void pr_v_btn_archiv_backup_ordner_click(object sender, EventArgs e)
        {
            string l_ordner = null;
            l_ordner = cls_frm_optionen_code_datenbank_ordner.p_f_ordner_waehlen(p_lokal_archiv_backup_ordner);
            if (string.IsNullOrEmpty(l_ordner)) { return; }
            tb_archiv_backup_ordner.Text = l_ordner;
        }

        private void pr_v_tb_pdf_ausgabe_pfad_text_changed(object sender, EventArgs e)
        {
            if (pr_text_changed_nicht_ausfuehren) { return; }
            // A rejected path is replaced by the last accepted one, and the local value stays the
            // same. For example, if the check rejects a typed path while the local value is
            // "default", the box shows "default" again.
            if (!pr_f_ausgabe_pfad_gueltig(tb_pdf_ausgabe_pfad))
            {
                pr_v_tb_text_setzen(tb_pdf_ausgabe_pfad, p_lokal_pdf_ausgabe_pfad);
                return;
            }
            // Only text that passed the check becomes the local value: an empty box is refused,
            // "default" is accepted, and any other path must pass the folder check.
            p_lokal_pdf_ausgabe_pfad = tb_pdf_ausgabe_pfad.Text;
        }

        private void pr_v_tb_csv_ausgabe_pfad_text_changed(object sender, EventArgs e)
        {
            if (pr_text_changed_nicht_ausfuehren) { return; }
            if (!pr_f_ausgabe_pfad_gueltig(tb_csv_ausgabe_pfad))
            {
                // Same rule as for the pdf path: a rejected csv path is replaced by the last
                // accepted one, with the flag suppressing a second check.
                pr_v_tb_text_setzen(tb_csv_ausgabe_pfad, p_lokal_csv_ausgabe_pfad);
                return;
            }
            p_lokal_csv_ausgabe_pfad = tb_csv_ausgabe_pfad.Text;
        }

        private void pr_v_tb_datenbank_ordner_text_changed(object sender, EventArgs e)
        {
            bool l_erledigt = false;

            if (pr_text_changed_nicht_ausfuehren) { return; }

            // If the helper returns true, it has handled the change itself. Otherwise, the new
            // text is taken as the target folder and the database is moved there.
            l_erledigt = cls_frm_optionen_code_datenbank_ordner.p_f_tb_datenbank_ordner_text_changed(this);
            if (l_erledigt) { return; }

            pr_v_datenbank_ordner_umziehen(tb_datenbank_ordner.Text);
        }

        private void pr_v_tb_datenbank_backup_ordner_text_changed(object sender, EventArgs e)
        {
            bool l_ok = false;

            if (pr_text_changed_nicht_ausfuehren) { return; }

            // The flag stays set while the helper runs, so any text it writes through this form's
            // controls does not start this handler again.
            pr_text_changed_nicht_ausfuehren = true;
            l_ok = cls_frm_optionen_code_datenbank_ordner.p_f_tb_datenbank_backup_ordner_text_changed(this);
            pr_text_changed_nicht_ausfuehren = false;

            // On failure, the box shows the last accepted backup folder again. On success, this
            // handler changes nothing else, so the local value is whatever the helper left.
            if (!l_ok) { pr_v_tb_text_setzen(tb_datenbank_backup_ordner, p_lokal_datenbank_backup_ordner); }
        }

        private void pr_v_tb_archiv_ordner_text_changed(object sender, EventArgs e)
        {
            bool l_ok = false;

            if (pr_text_changed_nicht_ausfuehren) { return; }

            pr_text_changed_nicht_ausfuehren = true;
            l_ok = cls_frm_optionen_code_datenbank_ordner.p_f_tb_archiv_ordner_text_changed(this);
            pr_text_changed_nicht_ausfuehren = false;

            // Success is written to the ini property at once, without waiting for the form to
            // close. The value written is p_lokal_archiv_ordner, which this handler itself does
            // not set.
            if (l_ok)
            {
                // das Archiv ist umgezogen: ab jetzt gilt das neue Verzeichnis
                cls_statics.p_eigenschaften.p_ini_archiv_ordner = p_lokal_archiv_ordner;
            }
            else
            {
                // On failure, both the local value and the textbox fall back to the ini property,
                // not to the previous local value.
                p_lokal_archiv_ordner = cls_statics.p_eigenschaften.p_ini_archiv_ordner;
                pr_v_tb_text_setzen(tb_archiv_ordner, p_lokal_archiv_ordner);
            }
        }

        private void pr_v_tb_archiv_backup_ordner_text_changed(object sender, EventArgs e)
        {
            bool l_ok = false;

            if (pr_text_changed_nicht_ausfuehren) { return; }

            pr_text_changed_nicht_ausfuehren = true;
            l_ok = cls_frm_optionen_code_datenbank_ordner.p_f_tb_archiv_backup_ordner_text_changed(this);
            pr_text_changed_nicht_ausfuehren = false;

            // Same scheme as the archive folder: success goes straight to the ini property, and
            // failure restores both the local value and the text from it.
            if (l_ok)
            {
                cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner = p_lokal_archiv_backup_ordner;
            }
            else
            {
                p_lokal_archiv_backup_ordner = cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner;
                pr_v_tb_text_setzen(tb_archiv_backup_ordner, p_lokal_archiv_backup_ordner);
            }
        }

        private void pr_v_cob_standard_drucker_selected_index_changed(object sender, EventArgs e)
        {
            if (pr_text_changed_nicht_ausfuehren) { return; }
            // SelectedItem is null when nothing is selected; the previously chosen printer is then
            // kept.
            if (cob_standard_drucker.SelectedItem == null) { return; }
            p_lokal_standard_drucker = Convert.ToString(cob_standard_drucker.SelectedItem);
        }

        private void pr_v_rb_speichern_checked_changed(object sender, EventArgs e)
        {
            if (pr_text_changed_nicht_ausfuehren) { return; }

            // Both the button being unchecked and the one being checked raise this event. Reading
            // all three states gives the same result either way, and if none is checked the format
            // stays unchanged.
            if (rb_speichern_individuell.Checked)
            {
                p_lokal_e_rechnung_speichern_format = pc_enum.xml_speichern_format.Individuell;
            }
            else if (rb_speichern_xrechnung.Checked)
            {
                p_lokal_e_rechnung_speichern_format = pc_enum.xml_speichern_format.XRechnung;
            }
            else if (rb_speichern_zugferd.Checked)
            {
                p_lokal_e_rechnung_speichern_format = pc_enum.xml_speichern_format.ZUGFeRD;
            }
        }
        #endregion Control Events
    }
}
