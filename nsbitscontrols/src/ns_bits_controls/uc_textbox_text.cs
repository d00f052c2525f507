/*
 * A text box that refits its height to its wrapped text when it is shown, resized or edited. The
 * height is the measured text plus the cached gap between the box's preferred height and its font
 * height. That gap is refreshed whenever the font is set through p_schrift_textbox.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ns_bits_controls {
    public class uc_textbox_text : TextBox {
        public Color p_schrift_farbe_textbox {
            get {
                return ForeColor;
            }
            set {
                ForeColor = value;
            }
        }
        public Font p_schrift_textbox {
            get {
                return Font;
            }
            set {
                Font = value;

                // Recomputes the single-line height and the padding for the new font, so later
                // fits use these values instead of the ones from the first fit.
                pr_standardhoehe = 0;
                pr_standardhoehe = PreferredHeight;

                pr_differenz = 0;
                pr_differenz = pr_standardhoehe - Font.Height;
            }
        }
        private int pr_standardhoehe { get; set; } = 0;
        private int pr_differenz { get; set; } = 0;
        private System.ComponentModel.IContainer components = null;

        public uc_textbox_text() {
            DoubleBuffered = true;

            VisibleChanged += pr_v_visible_changed;
            Resize += pr_v_this_resize;
            TextChanged += pr_v_this_textChanged;
        }

        private void pr_v_visible_changed(object sender, EventArgs e) {
            p_v_textbox_hoehe_anpassen();
        }

        private void pr_v_this_resize(object sender, EventArgs e) {
            p_v_textbox_hoehe_anpassen();
        }

        private void pr_v_this_textChanged(object sender, EventArgs e) {
            p_v_textbox_hoehe_anpassen();
        }

        /// <summary>
        /// A positive l_breite_vorgabe replaces Width both for measuring and for the final size;
        /// zero or less keeps the current width.
        /// </summary>
        public void p_v_textbox_hoehe_anpassen(int l_breite_vorgabe = 0) {
            Size proposedSize = new Size();
            int width = 0;
            int height = 0;
            int minimumHeight = 0;

            // A hidden box is skipped; VisibleChanged calls this again once the box is shown.
            if (!Visible) {
                return;
            }

            // Without a font set through p_schrift_textbox, the standard height comes from the current font.
            if (pr_standardhoehe == 0) {
                pr_standardhoehe = PreferredHeight;
                pr_differenz = pr_standardhoehe - Font.Height;
            }

            if (string.IsNullOrEmpty(Text)) {
                MinimumSize = new Size(0, pr_standardhoehe);
                Size = new Size(Width, pr_standardhoehe);
                return;
            }

            width = Width;
            if (l_breite_vorgabe > 0) {
                width = l_breite_vorgabe;
            }

            proposedSize = TextRenderer.MeasureText(Text, Font, new Size(width, 0),
              TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak);

            height = 0;
            minimumHeight = 0;
            minimumHeight = proposedSize.Height;

            // A trailing line break reserves one more font line plus one pixel on top of the
            // measured height.
            if (Text.EndsWith("\r\n")) {
                minimumHeight = proposedSize.Height + Font.Height + 1;
            }

            // Example: standard height 20 and font height 13 give a padding of 7, so text
            // measuring 39 sets the height to 46, while text measuring 13 stays at 20.
            if (minimumHeight > pr_standardhoehe) {
                height = minimumHeight + pr_differenz;
            } else {
                height = pr_standardhoehe;
            }

            if (Height == height) {
                return;
            }
            MinimumSize = new Size(0, pr_standardhoehe);

            // The handler is detached so that setting Size does not re-enter this method through
            // Resize; it is reattached at the end.
            Resize -= pr_v_this_resize;
            Size = new Size(width, height);

            ResumeLayout(false);
            PerformLayout();

            Resize += pr_v_this_resize;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }
    }
}
