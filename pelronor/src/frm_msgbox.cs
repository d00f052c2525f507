/*
 * The program's own message box. cls_msgbox creates it, sets the p_ properties (buttons, default
 * button, symbol/icon, title, text as label, text box or rich text, position, colours) and shows it
 * modal or not. Everything is applied in Load, so properties set after construction still count.
 * A button sets p_dialog_result and the form's DialogResult and closes the form:
 * Ok/Ja -> OK, Nein -> No, Abbrechen -> Cancel, Beenden -> Abort,
 * Erstellen/XRechnung -> Yes, Laden/ZUGFeRD -> No.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelronor
{
    public partial class frm_msgbox : Form
    {
        #region Properties
        /// <summary>
        /// true = proportional font (MS Sans Serif 9), false = fixed-width font (Consolas 9).
        /// </summary>
        internal bool p_anzeigetext_truetype { get; set; } = true;

        /// <summary>
        /// An image shown in place of the symbol.
        /// </summary>
        internal Bitmap p_bitmap { get; set; } = null;

        internal pc_enum.button_default_modus p_button_default_modus { get; set; } = pc_enum.button_default_modus.none;

        internal pc_enum.std_buttons p_button_modus { get; set; } = pc_enum.std_buttons.none;

        internal bool p_controlbox_anzeigen { get; set; } = false;

        /// <summary>
        /// The result of the button pressed (None until a button is pressed).
        /// </summary>
        internal DialogResult p_dialog_result { get; set; } = DialogResult.None;

        /// <summary>
        /// Name or title of an open window the box is placed on; not found = middle of the screen.
        /// </summary>
        internal string p_fenster_name_zum_positionieren { get; set; } = null;

        /// <summary>
        /// mittig (and none) = centred on the window p_fenster_name_zum_positionieren, drunter =
        /// under it.
        /// </summary>
        internal pc_enum.frm_position p_frm_position_modus { get; set; } = pc_enum.frm_position.none;

        internal bool p_frm_weisser_hintergrund { get; set; } = false;

        /// <summary>
        /// Icon of the window; with p_icon_anzeigen also the symbol beside the text when no other
        /// symbol is chosen.
        /// </summary>
        internal Icon p_icon { get; set; } = null;

        internal bool p_icon_anzeigen { get; set; } = false;

        /// <summary>
        /// Text shown as a label (null = no label).
        /// </summary>
        internal string p_lbl_meldung { get; set; } = null;

        internal bool p_lbl_meldung_weisser_hintergrund { get; set; } = false;

        internal bool p_progress_bar_anzeigen { get; set; } = false;

        /// <summary>
        /// Lets a shown progress bar run continuously (marquee).
        /// </summary>
        internal bool p_progress_bar_starten { get; set; } = false;

        /// <summary>
        /// Text shown in a rich text box; RTF when it begins with "{\rtf", otherwise plain text with
        /// clickable links (null = no rich text box).
        /// </summary>
        internal string p_rtb_meldung { get; set; } = null;

        /// <summary>
        /// Additional text shown under the message, e.g. a file name (null = none).
        /// </summary>
        internal string p_specials { get; set; } = null;

        /// <summary>
        /// Symbol beside the text, shown when p_symbol_anzeigen is set.
        /// </summary>
        internal Icon p_symbol { get; set; } = null;

        internal bool p_symbol_anzeigen { get; set; } = false;

        /// <summary>
        /// Text shown in a read-only text box that can be selected and copied (null = none).
        /// </summary>
        internal string p_tb_anzeigetext { get; set; } = null;

        /// <summary>
        /// Text of the Beenden button (null = "Beenden").
        /// </summary>
        internal string p_text_btn_beenden { get; set; } = null;

        /// <summary>
        /// Text of the Ok button (null = "Ok").
        /// </summary>
        internal string p_text_btn_ok { get; set; } = null;

        internal string p_titeltext { get; set; } = null;

        /// <summary>
        /// The window is made wide enough to show the whole title.
        /// </summary>
        internal bool p_titelzeile_text_vollstaendig_sichtbar { get; set; } = true;

        internal bool p_top_most { get; set; } = false;
        #endregion Properties

        public frm_msgbox()
        {
            cls_startwerte.p_v_default();

            this.DoubleBuffered = true;

            InitializeComponent();

            cls_statics.p_eigenschaften.p_liste_fenster_alle.Add(this);

            this.Load += pr_v_frm_load;
            this.Shown += pr_v_frm_shown;

            btn_ok.Click += pr_v_button_click;
            btn_ja.Click += pr_v_button_click;
            btn_nein.Click += pr_v_button_click;
            btn_abbrechen.Click += pr_v_button_click;
            btn_beenden.Click += pr_v_button_click;

            this.BackColor = cls_statics.p_hintergrund_farbe;
            DialogResult = DialogResult.None;
            this.Icon = Properties.Resources.auge_12;
        }

        private void pr_v_frm_load(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            int l_try = 0;

            try
            {
                l_try++;
                pr_v_inhalt();

                l_try++;
                pr_v_buttons();

                l_try++;
                pr_v_groesse();

                l_try++;
                pr_v_position();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_try));
            }
        }

        private void pr_v_frm_shown(object sender, EventArgs e)
        {
            cls_frm_code.p_v_frm_in_den_vordergrund(this);

            if (this.AcceptButton is Button l_btn && l_btn.Visible)
            {
                l_btn.Focus();
            }
        }

        /// <summary>
        /// Title, colours, symbol, texts and progress bar.
        /// </summary>
        private void pr_v_inhalt()
        {
            Font l_font = null;
            Color l_hintergrund;
            string l_text = null;

            if (p_titeltext != null)
            {
                this.Text = p_titeltext;
            }
            if (p_icon != null)
            {
                this.Icon = p_icon;
            }
            this.ShowIcon = p_icon_anzeigen;
            this.ControlBox = p_controlbox_anzeigen;
            this.TopMost = p_top_most;

            if (p_frm_weisser_hintergrund)
            {
                this.BackColor = Color.White;
                flp_buttons.BackColor = SystemColors.Control;
            }
            l_hintergrund = this.BackColor;

            l_font = p_anzeigetext_truetype ? cls_statics.p_font_ms_sans_serif_9 : cls_statics.p_font_consolas_9;

            // symbol beside the text: an image before a symbol before the icon
            pb_symbol.Image = null;
            if (p_bitmap != null)
            {
                pb_symbol.Image = p_bitmap;
            }
            else if (p_symbol_anzeigen && p_symbol != null)
            {
                pb_symbol.Image = p_symbol.ToBitmap();
            }
            else if (p_icon_anzeigen && p_icon != null)
            {
                pb_symbol.Image = p_icon.ToBitmap();
            }
            pb_symbol.Visible = pb_symbol.Image != null;

            lbl_meldung.Visible = p_lbl_meldung != null;
            lbl_meldung.Font = l_font;
            lbl_meldung.ForeColor = cls_statics.p_schrift_farbe;
            lbl_meldung.Text = pr_f_mit_specials(p_lbl_meldung);
            if (p_lbl_meldung_weisser_hintergrund)
            {
                lbl_meldung.BackColor = Color.White;
            }

            tb_anzeigetext.Visible = p_tb_anzeigetext != null;
            tb_anzeigetext.Font = l_font;
            tb_anzeigetext.ForeColor = cls_statics.p_schrift_farbe;
            tb_anzeigetext.BackColor = p_lbl_meldung_weisser_hintergrund ? Color.White : l_hintergrund;
            l_text = pr_f_mit_specials(p_tb_anzeigetext);
            // a text box breaks lines only at \r\n
            tb_anzeigetext.Text = l_text == null ? null : l_text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            tb_anzeigetext.Select(0, 0);

            rtb_meldung.Visible = p_rtb_meldung != null;
            rtb_meldung.Font = l_font;
            rtb_meldung.ForeColor = cls_statics.p_schrift_farbe;
            rtb_meldung.BackColor = p_lbl_meldung_weisser_hintergrund ? Color.White : l_hintergrund;
            if (p_rtb_meldung != null)
            {
                if (p_rtb_meldung.StartsWith("{\\rtf"))
                {
                    rtb_meldung.Rtf = p_rtb_meldung;
                }
                else
                {
                    rtb_meldung.Text = pr_f_mit_specials(p_rtb_meldung);
                }
            }

            // only the rows of the texts shown take room
            tlp_meldung.RowStyles[1].SizeType = tb_anzeigetext.Visible ? SizeType.Percent : SizeType.AutoSize;
            tlp_meldung.RowStyles[2].SizeType = rtb_meldung.Visible ? SizeType.Percent : SizeType.AutoSize;

            prb_fortschritt.Visible = p_progress_bar_anzeigen;
            if (p_progress_bar_anzeigen && p_progress_bar_starten)
            {
                prb_fortschritt.Style = ProgressBarStyle.Marquee;
                prb_fortschritt.MarqueeAnimationSpeed = 30;
            }
        }

        private string pr_f_mit_specials(string l_text)
        {
            if (l_text == null || string.IsNullOrEmpty(p_specials))
            {
                return l_text;
            }
            return l_text + Environment.NewLine + Environment.NewLine + p_specials;
        }

        /// <summary>
        /// Shows the buttons of p_button_modus with their results and sets the default button.
        /// </summary>
        private void pr_v_buttons()
        {
            Button l_default = null;

            foreach (Control l_c in flp_buttons.Controls)
            {
                l_c.Visible = false;
            }

            btn_ok.Text = string.IsNullOrEmpty(p_text_btn_ok) ? "Ok" : p_text_btn_ok;
            btn_ok.Tag = DialogResult.OK;
            btn_ja.Text = "Ja";
            btn_ja.Tag = DialogResult.OK;
            btn_nein.Text = "Nein";
            btn_nein.Tag = DialogResult.No;
            btn_abbrechen.Text = "Abbrechen";
            btn_abbrechen.Tag = DialogResult.Cancel;
            btn_beenden.Text = string.IsNullOrEmpty(p_text_btn_beenden) ? "Beenden" : p_text_btn_beenden;
            btn_beenden.Tag = DialogResult.Abort;

            switch (p_button_modus)
            {
                case pc_enum.std_buttons.ok:
                    btn_ok.Visible = true;
                    break;
                case pc_enum.std_buttons.ja:
                    btn_ja.Visible = true;
                    break;
                case pc_enum.std_buttons.nein:
                    btn_nein.Visible = true;
                    break;
                case pc_enum.std_buttons.abbrechen:
                    btn_abbrechen.Visible = true;
                    break;
                case pc_enum.std_buttons.beenden:
                    btn_beenden.Visible = true;
                    break;
                case pc_enum.std_buttons.ja_nein:
                    btn_ja.Visible = true;
                    btn_nein.Visible = true;
                    break;
                case pc_enum.std_buttons.ok_beenden:
                    btn_ok.Visible = true;
                    btn_beenden.Visible = true;
                    break;
                case pc_enum.std_buttons.ok_abbrechen:
                    btn_ok.Visible = true;
                    btn_abbrechen.Visible = true;
                    break;
                case pc_enum.std_buttons.ja_nein_abbrechen:
                    btn_ja.Visible = true;
                    btn_nein.Visible = true;
                    btn_abbrechen.Visible = true;
                    break;
                case pc_enum.std_buttons.erstellen_laden_abbrechen:
                    btn_ja.Text = "Erstellen";
                    btn_ja.Tag = DialogResult.Yes;
                    btn_nein.Text = "Laden";
                    btn_nein.Tag = DialogResult.No;
                    btn_ja.Visible = true;
                    btn_nein.Visible = true;
                    btn_abbrechen.Visible = true;
                    break;
                case pc_enum.std_buttons.xrechnung_zugferd_abbrechen:
                    btn_ja.Text = "XRechnung";
                    btn_ja.Tag = DialogResult.Yes;
                    btn_nein.Text = "ZUGFeRD";
                    btn_nein.Tag = DialogResult.No;
                    btn_ja.Visible = true;
                    btn_nein.Visible = true;
                    btn_abbrechen.Visible = true;
                    break;
            }
            flp_buttons.Visible = p_button_modus != pc_enum.std_buttons.none;

            // default button: ok = the first (Ok/Ja/...), beenden, abbrechen
            if (p_button_default_modus == pc_enum.button_default_modus.ok)
            {
                if (btn_ok.Visible) { l_default = btn_ok; }
                else if (btn_ja.Visible) { l_default = btn_ja; }
            }
            else if (p_button_default_modus == pc_enum.button_default_modus.beenden)
            {
                if (btn_beenden.Visible) { l_default = btn_beenden; }
            }
            else if (p_button_default_modus == pc_enum.button_default_modus.abbrechen)
            {
                if (btn_abbrechen.Visible) { l_default = btn_abbrechen; }
            }
            this.AcceptButton = l_default;

            // Escape: Abbrechen, else Nein, else the only button
            if (btn_abbrechen.Visible) { this.CancelButton = btn_abbrechen; }
            else if (btn_nein.Visible) { this.CancelButton = btn_nein; }
            else if (btn_ok.Visible && btn_beenden.Visible == false) { this.CancelButton = btn_ok; }
        }

        /// <summary>
        /// Fits the window to the text shown, at most 80 % of the screen; larger texts scroll.
        /// </summary>
        private void pr_v_groesse()
        {
            Rectangle l_bildschirm;
            Size l_text_groesse = new Size();
            Size l_teil;
            int l_max_breite = 0;
            int l_max_hoehe = 0;
            int l_breite = 0;
            int l_hoehe = 0;
            int l_rand_breite = 0;
            int l_rand_hoehe = 0;

            l_bildschirm = Screen.PrimaryScreen.WorkingArea;
            l_max_breite = l_bildschirm.Width * 8 / 10;
            l_max_hoehe = l_bildschirm.Height * 8 / 10;

            if (lbl_meldung.Visible)
            {
                l_teil = TextRenderer.MeasureText(lbl_meldung.Text, lbl_meldung.Font);
                l_text_groesse = new Size(Math.Max(l_text_groesse.Width, l_teil.Width + 6), l_text_groesse.Height + l_teil.Height + 6);
            }
            if (tb_anzeigetext.Visible)
            {
                l_teil = TextRenderer.MeasureText(tb_anzeigetext.Text, tb_anzeigetext.Font);
                l_text_groesse = new Size(Math.Max(l_text_groesse.Width, l_teil.Width + 20), l_text_groesse.Height + l_teil.Height + tb_anzeigetext.Font.Height + 6);
            }
            if (rtb_meldung.Visible)
            {
                l_teil = TextRenderer.MeasureText(rtb_meldung.Text, rtb_meldung.Font);
                l_text_groesse = new Size(Math.Max(l_text_groesse.Width, l_teil.Width + 20), l_text_groesse.Height + l_teil.Height + rtb_meldung.Font.Height + 6);
            }

            // room around the text: padding, symbol, progress bar, buttons
            l_rand_breite = tlp_haupt.Padding.Horizontal + 10;
            if (pb_symbol.Visible)
            {
                l_rand_breite += pb_symbol.Width + pb_symbol.Margin.Horizontal;
            }
            l_rand_hoehe = tlp_haupt.Padding.Vertical + 10;
            if (prb_fortschritt.Visible)
            {
                l_rand_hoehe += prb_fortschritt.Height + prb_fortschritt.Margin.Vertical;
            }
            if (flp_buttons.Visible)
            {
                l_rand_hoehe += btn_ok.Height + btn_ok.Margin.Vertical + flp_buttons.Margin.Vertical;
            }

            l_breite = l_text_groesse.Width + l_rand_breite;
            l_hoehe = Math.Max(l_text_groesse.Height, pb_symbol.Visible ? pb_symbol.Height + pb_symbol.Margin.Vertical : 0) + l_rand_hoehe;

            // the visible buttons need their width
            if (flp_buttons.Visible)
            {
                int l_buttons = 0;
                foreach (Control l_c in flp_buttons.Controls)
                {
                    if (l_c.Visible) { l_buttons += Math.Max(l_c.Width, l_c.PreferredSize.Width) + l_c.Margin.Horizontal; }
                }
                l_breite = Math.Max(l_breite, l_buttons + tlp_haupt.Padding.Horizontal + 10);
            }

            if (p_titelzeile_text_vollstaendig_sichtbar && string.IsNullOrEmpty(this.Text) == false)
            {
                l_breite = Math.Max(l_breite, TextRenderer.MeasureText(this.Text, SystemFonts.CaptionFont).Width + 120);
            }

            if (l_breite > l_max_breite)
            {
                l_breite = l_max_breite;
            }
            if (l_hoehe > l_max_hoehe)
            {
                l_hoehe = l_max_hoehe;
            }

            // scroll bars where the text does not fit
            if (tb_anzeigetext.Visible)
            {
                tb_anzeigetext.ScrollBars = (l_breite == l_max_breite || l_hoehe == l_max_hoehe) ? ScrollBars.Both : ScrollBars.None;
            }

            this.ClientSize = new Size(Math.Max(l_breite, 250), Math.Max(l_hoehe, 100));
        }

        /// <summary>
        /// Centred on (or under) the window named in p_fenster_name_zum_positionieren, else in the
        /// middle of the screen; always kept on the screen.
        /// </summary>
        private void pr_v_position()
        {
            Form l_fenster = null;
            Rectangle l_bildschirm;
            Point l_pos;

            if (string.IsNullOrEmpty(p_fenster_name_zum_positionieren) == false)
            {
                foreach (Form l_form in Application.OpenForms)
                {
                    if (l_form == this || l_form.Visible == false || l_form.InvokeRequired)
                    {
                        continue;
                    }
                    if (l_form.Name == p_fenster_name_zum_positionieren
                        || (l_form.Text != null && l_form.Text.Contains(p_fenster_name_zum_positionieren)))
                    {
                        l_fenster = l_form;
                        break;
                    }
                }
            }

            if (l_fenster == null)
            {
                l_bildschirm = Screen.PrimaryScreen.WorkingArea;
                l_pos = new Point(l_bildschirm.Left + (l_bildschirm.Width - this.Width) / 2, l_bildschirm.Top + (l_bildschirm.Height - this.Height) / 2);
            }
            else
            {
                l_bildschirm = Screen.FromControl(l_fenster).WorkingArea;
                if (p_frm_position_modus == pc_enum.frm_position.drunter)
                {
                    l_pos = new Point(l_fenster.Left, l_fenster.Bottom);
                }
                else
                {
                    l_pos = new Point(l_fenster.Left + (l_fenster.Width - this.Width) / 2, l_fenster.Top + (l_fenster.Height - this.Height) / 2);
                }
            }

            l_pos.X = Math.Max(l_bildschirm.Left, Math.Min(l_pos.X, l_bildschirm.Right - this.Width));
            l_pos.Y = Math.Max(l_bildschirm.Top, Math.Min(l_pos.Y, l_bildschirm.Bottom - this.Height));

            this.StartPosition = FormStartPosition.Manual;
            this.Location = l_pos;
        }

        private void pr_v_button_click(object sender, EventArgs e)
        {
            Button l_btn = sender as Button;

            p_dialog_result = DialogResult.None;
            if (l_btn != null && l_btn.Tag is DialogResult)
            {
                p_dialog_result = (DialogResult)l_btn.Tag;
            }

            DialogResult = p_dialog_result;
            Close();
        }
    }
}
