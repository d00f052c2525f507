/*
 * Implements a modal question dialog whose callers set the message, title, button set, focus
 * target and display flags before showing it, and then read DialogResult and p_tb_eingabe. The
 * Load handler applies title and fonts and then the button, visibility and focus setup, so
 * everything is configured before the first paint. The button handlers and the Enter key set
 * DialogResult and close the form. Text changes in the input box are passed back through
 * p_tb_eingabe with the handler detached, so the box can be rewritten without re-entering the
 * event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelronor
{
    internal partial class frm_anfrage : Form
    {
        /// <summary>
        /// Writes to the label only when the value differs from the cached backing field. The
        /// getter returns that cache, not lbl_meldung.Text.
        /// </summary>
        internal string p_lbl_meldung { get { return pr_lbl_meldung; } set {
            if (lbl_meldung == null) { return; }
            if (pr_lbl_meldung == value) { return; }
            pr_lbl_meldung = value;
            lbl_meldung.Text = value;
            }}

        private string pr_lbl_meldung = null;

        /// <summary>
        /// Assigning Text resets the caret, so the old SelectionStart is saved and restored. For
        /// example, if the caret sat at 3 before a filtered value is written back, it is set to 3
        /// again afterward. An equal value that the box already shows skips the write entirely.
        /// </summary>
        internal string p_tb_eingabe { get { return pr_tb_eingabe; } set {
                if (rtb_eingabe == null) { return; }
                if (pr_tb_eingabe == value && rtb_eingabe.Text == value) { return; }
                pr_tb_eingabe = value;
                if (rtb_eingabe.Text != value) { int _ss = rtb_eingabe.SelectionStart; rtb_eingabe.Text = value; rtb_eingabe.Refresh(); rtb_eingabe.SelectionStart = _ss; }
            }}

        private string pr_tb_eingabe = null;

        /// <summary>
        /// Chooses how pr_v_rtb_eingabe_text_changed treats typed text. Only the two dgv functions
        /// and pfadeingabe are handled; any other value leaves p_tb_eingabe unchanged.
        /// </summary>
        internal pc_enum.programm_funktion p_aktuelle_programm_funktion { get; set; } = pc_enum.programm_funktion.none;

        internal pc_enum.button_modus p_std_buttons { get; set; } = pc_enum.button_modus.none;

        internal pc_enum.button_modus p_aktives_element { get; set; } = pc_enum.button_modus.none;

        internal string p_frm_titel { get; set; } = null;

        internal bool p_controlbox_anzeigen { get; set; } = false;

        /// <summary>
        /// All display flags default to false, so a caller must opt in to the input box, control
        /// box, white backgrounds and so on before calling Show.
        /// </summary>
        internal bool p_eingabe_anzeigen { get; set; } = false;

        internal bool p_eingabe_selektieren { get; set; } = false;

        internal bool p_enter_ist_ok { get; set; } = false;

        internal bool p_frm_weisser_hintergrund { get; set; } = false;

        internal bool p_icon_anzeigen { get; set; } = false;

        internal bool p_info_button_anzeigen { get; set; } = false;

        internal bool p_lbl_meldung_weisser_hintergrund { get; set; } = false;

        internal bool p_position_berechnen { get; set; } = false;

        internal bool p_true_type_font { get; set; } = false;

        /// <summary>
        /// Even with p_lbl_meldung set, the message is hidden when this flag stays false.
        /// </summary>
        internal bool p_lbl_meldung_anzeigen { get; set; } = false;

        /// <summary>
        /// Records a Ctrl release seen in KeyUp, so that a clipboard key released after Ctrl is
        /// still treated as a shortcut.
        /// </summary>
        internal bool p_control_gedrueckt { get; set; } = false;

        internal frm_anfrage()
        {
            this.DoubleBuffered = true;

            InitializeComponent();
            // Registers every instance in the application-wide window list as soon as it is
            // created.
            cls_statics.p_eigenschaften.p_liste_fenster_alle.Add(this);

            this.Load += pr_v_frm_load;
            this.Shown += pr_v_frm_shown;
            this.FormClosing += pr_v_frm_closing;
            this.FormClosed += pr_v_frm_closed;

            btn_ja_ok.Click += pr_v_btn_ok_click;
            btn_nein.Click += pr_v_btn_nein_click;
            btn_beenden.Click += pr_v_btn_beenden_click;
            rtb_eingabe.KeyUp += pr_v_rtb_eingabe_key_up;
            rtb_eingabe.KeyDown += pr_v_rtb_eingabe_key_down;
            rtb_eingabe.TextChanged += pr_v_rtb_eingabe_text_changed;

            // Defaults to the sans-serif font. A caller must set this to false after construction
            // and before Load to get the Consolas font.
            this.p_true_type_font = true;
            this.BackColor = cls_statics.p_hintergrund_farbe;
            // Preset so that closing the form without pressing a button reports Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.Icon = pelronor.Properties.Resources.auge_12;
        }

        private void pr_v_frm_load(object sender, EventArgs e)
        {
            // Both setup steps run during Load. The Shown handler is empty, so all visibility and
            // focus settings take effect here.
            pr_v_frm_load();
            pr_v_frm_shown();
        }

        private void pr_v_frm_shown(object sender, EventArgs e)
        {
        }

        private void pr_v_frm_closing(object sender, FormClosingEventArgs e)
        {
            pr_v_schliessen_aktionen();
        }

        private void pr_v_frm_closed(object sender, FormClosedEventArgs e)
        {
        }

        private void pr_v_btn_ok_click(object sender, EventArgs e)
        {
            pr_ok_click();
        }

        private void pr_v_btn_nein_click(object sender, EventArgs e)
        {
            // base.DialogResult and this.DialogResult refer to the same property; Close then
            // returns No to the caller.
            base.DialogResult = DialogResult.No;

            this.Close();
        }

        private void pr_v_btn_beenden_click(object sender, EventArgs e)
        {
            // Reports Cancel whether the button is labelled "Beenden" or "Abbrechen".
            base.DialogResult = DialogResult.Cancel;

            this.Close();
        }

        private void pr_v_rtb_eingabe_key_down(object sender, KeyEventArgs e)
        {
            if (e.Control == false) { p_control_gedrueckt = false; }
        }

        private void pr_v_rtb_eingabe_key_up(object sender, KeyEventArgs e)
        {
            // The designer disables ShortcutsEnabled on rtb_eingabe, so copy, paste and cut are
            // handled here. This branch covers keys released after Ctrl was already let go, using
            // the p_control_gedrueckt flag.
            if (e.Control == false)
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Enter moves focus to the OK/Yes button. The dialog closes with OK only when
                    // p_enter_ist_ok is set.
                    btn_ja_ok.Focus();

                    if (p_enter_ist_ok) { pr_ok_click(); }

                    p_control_gedrueckt = false;
                }
                else if (e.KeyCode == Keys.ControlKey)
                {
                    p_control_gedrueckt = true;
                }
                else if (p_control_gedrueckt == true)
                {
                    if (e.KeyValue == (int)Keys.C)
                    {
                        if (rtb_eingabe.Text.Length > 0) { Clipboard.SetText(rtb_eingabe.Text); } p_control_gedrueckt = false;
                    }
                    else if (e.KeyValue == (int)Keys.V)
                    {
                        // Paste replaces the whole input with the clipboard text instead of
                        // inserting at the caret.
                        rtb_eingabe.Text = Clipboard.GetText(TextDataFormat.Text); p_control_gedrueckt = false;
                    }
                    else if (e.KeyValue == (int)Keys.X)
                    {
                        // Cut copies the entire text, not the selection, and then empties the box.
                        if (rtb_eingabe.Text.Length > 0) { Clipboard.SetText(rtb_eingabe.Text); } rtb_eingabe.Text = string.Empty; p_control_gedrueckt = false;
                    }
                }
            }
            else
            {
                // Ctrl is still held here. The flag stays true if the released key is none of the
                // three handled ones.
                p_control_gedrueckt = true;

                if (e.KeyValue == (int)Keys.C)
                {
                    if (rtb_eingabe.Text.Length > 0) { Clipboard.SetText(rtb_eingabe.Text); } p_control_gedrueckt = false;
                }
                else if (e.KeyValue == (int)Keys.V)
                {
                    rtb_eingabe.Text = Clipboard.GetText(TextDataFormat.Text); p_control_gedrueckt = false;
                }
                else if (e.KeyValue == (int)Keys.X)
                {
                    if (rtb_eingabe.Text.Length > 0) { Clipboard.SetText(rtb_eingabe.Text); } rtb_eingabe.Text = string.Empty; p_control_gedrueckt = false;
                }
            }
        }

        private void pr_v_rtb_eingabe_text_changed(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            string _tb_eingabe = null;

            _tb_eingabe = string.Empty;

            _tb_eingabe = rtb_eingabe.Text;

            // Empty text, for example after a cut, is not written back, so p_tb_eingabe keeps its
            // previous value.
            if (string.IsNullOrEmpty(_tb_eingabe)) { return; }

            if (p_aktuelle_programm_funktion == pc_enum.programm_funktion.dgv_spaltenbreite_einstellen)
            {
                // Writing p_tb_eingabe sets rtb_eingabe.Text, which would fire this handler again.
                // Detaching it first prevents recursion, and it is reattached right after.
                rtb_eingabe.TextChanged -= pr_v_rtb_eingabe_text_changed;
                // Column-width and row-height input are passed through
                // cls_texte.p_f_text_nur_zahlen before being stored and shown.
                this.p_tb_eingabe = cls_texte.p_f_text_nur_zahlen(_tb_eingabe, false);
                rtb_eingabe.TextChanged += pr_v_rtb_eingabe_text_changed;
            }
            else if (p_aktuelle_programm_funktion == pc_enum.programm_funktion.dgv_zeilenhoehen_einstellen)
            {
                rtb_eingabe.TextChanged -= pr_v_rtb_eingabe_text_changed;
                this.p_tb_eingabe = cls_texte.p_f_text_nur_zahlen(_tb_eingabe, false);
                rtb_eingabe.TextChanged += pr_v_rtb_eingabe_text_changed;
            }
            else if (p_aktuelle_programm_funktion == pc_enum.programm_funktion.pfadeingabe)
            {
                rtb_eingabe.TextChanged -= pr_v_rtb_eingabe_text_changed;
                // Path input is stored unchanged. The setter sees the box already holds the same
                // text, so it does not rewrite it.
                this.p_tb_eingabe = _tb_eingabe;
                rtb_eingabe.TextChanged += pr_v_rtb_eingabe_text_changed;
            }
        }

        private void pr_v_schliessen_aktionen()
        {
        }

        private void pr_v_frm_load()
        {
            // Title fallback order: the caller's p_frm_titel, then the program title, otherwise
            // the designer text remains.
            if (string.IsNullOrEmpty(this.p_frm_titel) == false)
            {
                this.Text = this.p_frm_titel;
            }
            else
            {
                if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_titel) == false)
                {
                    this.Text = cls_statics.p_eigenschaften.p_programm_titel;
                }
            }

            lbl_meldung.ForeColor = cls_statics.p_schrift_farbe;

            if (this.p_true_type_font == false)
            {
                lbl_meldung.Font = cls_statics.p_font_consolas_9;
                rtb_eingabe.Font = cls_statics.p_font_consolas_9;
            }
            else
            {
                lbl_meldung.Font = cls_statics.p_font_ms_sans_serif_9;
                rtb_eingabe.Font = cls_statics.p_font_ms_sans_serif_9;
            }

            // Keeps the label and the single-line box at least one text line tall. For example, a
            // font height of 15 gives a minimum height of 19.
            lbl_meldung.MinimumSize = new Size(0, lbl_meldung.Font.Height + 4);
            rtb_eingabe.MinimumSize = new Size(0, rtb_eingabe.Font.Height + 4);
        }

        private void pr_v_frm_shown()
        {
            // All buttons start hidden, so button_modus.none shows no buttons at all.
            btn_ja_ok.Visible = false;
            btn_nein.Visible = false;
            btn_beenden.Visible = false;

            if (this.p_std_buttons == pc_enum.button_modus.ok) 
            { btn_ja_ok.Visible = true; btn_ja_ok.Text = "Ok"; }
            else if (this.p_std_buttons == pc_enum.button_modus.beenden) 
            { btn_beenden.Visible = true; btn_beenden.Text = "Beenden"; }
            else if (this.p_std_buttons == pc_enum.button_modus.ok_beenden) 
            { btn_ja_ok.Visible = true; btn_ja_ok.Text = "Ok"; btn_beenden.Visible = true; btn_beenden.Text = "Beenden"; }
            else if (this.p_std_buttons == pc_enum.button_modus.ok_abbrechen) 
            { btn_ja_ok.Visible = true; btn_ja_ok.Text = "Ok"; btn_beenden.Visible = true; btn_beenden.Text = "Abbrechen"; }
            else if (this.p_std_buttons == pc_enum.button_modus.ja) 
            { btn_ja_ok.Visible = true; btn_ja_ok.Text = "Ja"; }
            else if (this.p_std_buttons == pc_enum.button_modus.ja_nein) 
            { btn_ja_ok.Visible = true; btn_ja_ok.Text = "Ja"; btn_nein.Visible = true; btn_nein.Text= "Nein"; }
            else if (this.p_std_buttons == pc_enum.button_modus.ja_nein_abbrechen) 
            { btn_ja_ok.Visible = true; btn_ja_ok.Text = "Ja"; btn_nein.Visible = true; btn_nein.Text = "Nein"; btn_beenden.Visible = true; btn_beenden.Text = "Abbrechen"; }

            // Shows the window's control box only when the caller asked for it.
            if (this.p_controlbox_anzeigen == false) 
            { this.ControlBox = false;
            } else { this.ControlBox = true; }

            if (this.p_eingabe_anzeigen == false) 
            { rtb_eingabe.Visible = false; 
            } else { rtb_eingabe.Visible = true; }

            // The button strip keeps the system control colour when the form turns white.
            if (this.p_frm_weisser_hintergrund) { this.BackColor = Color.White; tlp_buttons.BackColor = SystemColors.Control; }
            if (this.p_lbl_meldung_weisser_hintergrund) { this.lbl_meldung.BackColor = Color.White; }
            if (this.p_lbl_meldung_anzeigen == false) { this.lbl_meldung.Hide(); }

            // ok and ja both focus btn_ja_ok, and beenden and abbrechen both focus btn_beenden.
            // eingabe selects all existing text, so typing replaces it.
            if (p_aktives_element == pc_enum.button_modus.ok) { this.ActiveControl = btn_ja_ok; }
            else if (p_aktives_element == pc_enum.button_modus.ja) { this.ActiveControl = btn_ja_ok; }
            else if (p_aktives_element == pc_enum.button_modus.nein) { this.ActiveControl = btn_nein; }
            else if (p_aktives_element == pc_enum.button_modus.beenden) { this.ActiveControl = btn_beenden; }
            else if (p_aktives_element == pc_enum.button_modus.abbrechen) { this.ActiveControl = btn_beenden; }
            else if (p_aktives_element == pc_enum.button_modus.eingabe) { rtb_eingabe.SelectionLength = 0; rtb_eingabe.SelectionStart = 0; rtb_eingabe.SelectionLength = rtb_eingabe.Text.Length; this.ActiveControl = rtb_eingabe; }

            // Keeps the dialog above other windows while it is open.
            base.TopMost = true;
        }

        private void pr_ok_click()
        {
            // Shared by the OK/Yes button and by Enter when p_enter_ist_ok is set.
            DialogResult = DialogResult.OK;

            Close();
        }
    }
}
