/*
 * A plain text window (e.g. the help of the command line options): the caller sets the text, the
 * title, font and colour and whether the Ok button shows; all is applied in Load. The window is
 * sized to the text (at most 80 % of the screen, larger texts scroll). Every instance goes into
 * p_liste_frm_msgbox_simple so the end of the program can close those still open (p_v_frm_close).
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelronor
{
    public partial class frm_msgbox_simple : Form
    {
        internal string p_meldung { get; set; } = null;

        internal string p_titeltext { get; set; } = null;

        /// <summary>
        /// false = no Ok button; the window is closed with its control box.
        /// </summary>
        internal bool p_buttons_anzeigen { get; set; } = true;

        /// <summary>
        /// null = the program's text font.
        /// </summary>
        internal Font p_schrift_art { get; set; } = null;

        /// <summary>
        /// An empty Color means "not set" (the program's text colour is used).
        /// </summary>
        internal Color p_schrift_farbe { get; set; } = new Color();

        public frm_msgbox_simple()
        {
            cls_startwerte.p_v_default();

            this.DoubleBuffered = true;

            InitializeComponent();

            cls_statics.p_eigenschaften.p_liste_fenster_alle.Add(this);
            if (cls_statics.p_eigenschaften.p_liste_frm_msgbox_simple != null)
            {
                cls_statics.p_eigenschaften.p_liste_frm_msgbox_simple.Add(this);
            }

            this.Load += pr_v_frm_load;
            this.Shown += pr_v_frm_shown;
            btn_ok.Click += pr_v_btn_ok_click;

            this.BackColor = cls_statics.p_hintergrund_farbe;
            DialogResult = DialogResult.None;
            this.Icon = Properties.Resources.auge_12;
        }

        private void pr_v_frm_load(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            Rectangle l_bildschirm;
            Size l_groesse;
            int l_breite = 0;
            int l_hoehe = 0;
            int l_try = 0;

            try
            {
                l_try++;

                if (p_titeltext != null)
                {
                    this.Text = p_titeltext;
                }

                tb_meldung.Font = p_schrift_art == null ? cls_statics.p_schrift_text : p_schrift_art;
                tb_meldung.ForeColor = p_schrift_farbe == new Color() ? cls_statics.p_schrift_farbe : p_schrift_farbe;
                tb_meldung.Text = p_meldung == null ? string.Empty : p_meldung.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
                tb_meldung.Select(0, 0);

                tlp_buttons.Visible = p_buttons_anzeigen;
                if (p_buttons_anzeigen)
                {
                    this.AcceptButton = btn_ok;
                    this.CancelButton = btn_ok;
                }

                l_try++;

                l_bildschirm = Screen.PrimaryScreen.WorkingArea;
                l_groesse = TextRenderer.MeasureText(tb_meldung.Text, tb_meldung.Font);
                l_breite = l_groesse.Width + tlp_haupt.Padding.Horizontal + 30;
                l_hoehe = l_groesse.Height + tb_meldung.Font.Height + tlp_haupt.Padding.Vertical + 10;
                if (p_buttons_anzeigen)
                {
                    l_hoehe += btn_ok.Height + btn_ok.Margin.Vertical + tlp_buttons.Margin.Vertical;
                }
                if (l_breite > l_bildschirm.Width * 8 / 10 || l_hoehe > l_bildschirm.Height * 8 / 10)
                {
                    tb_meldung.ScrollBars = ScrollBars.Both;
                }
                l_breite = Math.Min(l_breite, l_bildschirm.Width * 8 / 10);
                l_hoehe = Math.Min(l_hoehe, l_bildschirm.Height * 8 / 10);
                this.ClientSize = new Size(Math.Max(l_breite, 250), Math.Max(l_hoehe, 80));
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_try));
            }
        }

        private void pr_v_frm_shown(object sender, EventArgs e)
        {
            cls_frm_code.p_v_frm_in_den_vordergrund(this);
        }

        private void pr_v_btn_ok_click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes the window (called from the end of the program on the window's own thread).
        /// </summary>
        internal void p_v_frm_close()
        {
            Close();
        }
    }
}
