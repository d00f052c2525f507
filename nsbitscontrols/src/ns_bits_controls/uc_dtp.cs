using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ns_bits_controls
{
    /// <summary>
    /// Date input: a text box (p_textbox) that holds the date as text, e.g. "31.01.2025", and a date
    /// picker beside it whose drop-down writes the chosen date into the text box. An empty text box
    /// means "no date". The bindable value is p_text (the text of the text box).
    /// </summary>
    public class uc_dtp : UserControl
    {
        #region Eigenschaften

        /// <summary>
        /// the text box that carries the date as text
        /// </summary>
        public TextBox p_textbox { get; set; } = null;

        /// <summary>
        /// the date picker; only its drop-down button is shown
        /// </summary>
        public DateTimePicker p_dtp { get; set; } = null;

        /// <summary>
        /// raised when the text of the text box changes (lets a binding on p_text update its source)
        /// </summary>
        public event EventHandler p_textChanged;

        /// <summary>
        /// the date as text, bound by the program's data binding
        /// </summary>
        [Bindable(true)]
        public string p_text
        {
            get { return p_textbox.Text; }
            set
            {
                if (value == null) { value = string.Empty; }
                if (p_textbox.Text == value) { return; }
                p_textbox.Text = value;
            }
        }

        /// <summary>
        /// Text of the control is the text of its text box
        /// </summary>
        [Browsable(true)]
        public override string Text
        {
            get { return p_textbox.Text; }
            set { p_text = value; }
        }

        public Font p_schrift_textbox
        {
            get { return p_textbox.Font; }
            set { p_textbox.Font = value; }
        }

        public Font p_schrift_dtp
        {
            get { return p_dtp.Font; }
            set { p_dtp.Font = value; }
        }

        public Color p_schrift_farbe_textbox
        {
            get { return p_textbox.ForeColor; }
            set { p_textbox.ForeColor = value; }
        }

        public Color p_schrift_farbe_dtp
        {
            get { return p_dtp.ForeColor; }
            set { p_dtp.ForeColor = value; }
        }

        #endregion Eigenschaften

        #region private

        /// <summary>
        /// set while the control itself writes text box or picker, so the other side is not written back
        /// </summary>
        private bool pr_abgleich_laeuft { get; set; } = false;

        private const int pr_dtp_breite = 20;

        #endregion private

        #region Konstruktor

        public uc_dtp() : base()
        {
            this.DoubleBuffered = true;

            p_textbox = new TextBox();
            p_textbox.BorderStyle = BorderStyle.None;
            p_textbox.Dock = DockStyle.Fill;
            p_textbox.Margin = new Padding(0);
            p_textbox.Name = "tb_datum";

            p_dtp = new DateTimePicker();
            p_dtp.Dock = DockStyle.Right;
            p_dtp.Format = DateTimePickerFormat.Short;
            p_dtp.Width = pr_dtp_breite;
            p_dtp.Margin = new Padding(0);
            p_dtp.TabStop = false;
            p_dtp.Name = "dtp_datum";

            this.Controls.Add(p_textbox);
            this.Controls.Add(p_dtp);

            p_textbox.TextChanged += pr_v_textbox_text_changed;
            p_dtp.CloseUp += pr_v_dtp_close_up;
        }

        #endregion Konstruktor

        #region Methoden

        public override Size GetPreferredSize(Size proposedSize)
        {
            int l_hoehe = 0;
            int l_breite = 0;

            l_hoehe = p_textbox.PreferredHeight + this.Padding.Vertical;
            if (this.BorderStyle != BorderStyle.None) { l_hoehe += 2; }

            l_breite = Math.Max(this.MinimumSize.Width, 100 + pr_dtp_breite);

            return new Size(l_breite, l_hoehe);
        }

        /// <summary>
        /// a date typed into the text box is shown in the picker as well; the event tells a binding on p_text
        /// </summary>
        private void pr_v_textbox_text_changed(object sender, EventArgs e)
        {
            DateTime l_datum = DateTime.MinValue;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                if (pr_abgleich_laeuft) { break; }
                if (string.IsNullOrEmpty(p_textbox.Text)) { break; }
                if (!DateTime.TryParse(p_textbox.Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out l_datum)) { break; }
                if (l_datum < p_dtp.MinDate || l_datum > p_dtp.MaxDate) { break; }

                pr_abgleich_laeuft = true;
                p_dtp.Value = l_datum;
                pr_abgleich_laeuft = false;
            }

            p_textChanged?.Invoke(this, EventArgs.Empty);
            this.OnTextChanged(EventArgs.Empty);
        }

        /// <summary>
        /// the date chosen in the drop-down goes into the text box
        /// </summary>
        private void pr_v_dtp_close_up(object sender, EventArgs e)
        {
            if (pr_abgleich_laeuft) { return; }

            pr_abgleich_laeuft = true;
            // the text box's TextChanged tells a binding on p_text
            p_textbox.Text = p_dtp.Value.ToShortDateString();
            pr_abgleich_laeuft = false;
        }

        #endregion Methoden
    }
}
