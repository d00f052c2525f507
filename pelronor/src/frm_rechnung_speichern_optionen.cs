/*
 * Asks in which format an e-invoice is saved (cls_datei.p_f_e_rechnung_speichern with the format
 * "Individuell"): XRechnung (UBL) or ZUGFeRD (CII). OK returns DialogResult.OK and leaves the choice
 * in p_xml_speichern_format; Abbrechen or closing the window returns Cancel.
 */
using System;
using System.Windows.Forms;

namespace pelronor
{
    public partial class frm_rechnung_speichern_optionen : Form
    {
        /// <summary>
        /// das gewählte Format, none solange nichts gewählt ist
        /// </summary>
        internal pc_enum.xml_speichern_format p_xml_speichern_format { get; set; } = pc_enum.xml_speichern_format.none;

        /// <summary>
        /// The handlers are attached only after InitializeComponent, because the controls do not
        /// exist before it. DialogResult starts as Cancel, so every way of closing except the OK
        /// handler reports Cancel.
        /// </summary>
        public frm_rechnung_speichern_optionen()
        {
            cls_startwerte.p_v_default();

            this.InitializeComponent();

            cls_statics.p_eigenschaften.p_liste_fenster_alle.Add(this);

            this.Load += pr_v_frm_load;
            this.btn_ok.Click += pr_v_btn_ok_click;
            this.btn_abbrechen.Click += pr_v_btn_abbrechen_click;
            // Both buttons share one handler. Switching the choice fires it on the button being
            // cleared and on the one being checked; the second call leaves the final state.
            this.rb_xrechnung.CheckedChanged += pr_v_rb_checked_changed;
            this.rb_zugferd.CheckedChanged += pr_v_rb_checked_changed;

            this.BackColor = cls_statics.p_hintergrund_farbe;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Any stored format other than ZUGFeRD, including none, preselects XRechnung.
        /// </summary>
        private void pr_v_frm_load(object sender, EventArgs e)
        {
            this.Text = cls_statics.p_eigenschaften.p_programm_titel + " - " + "E-Rechnung speichern";

            // Vorbelegung: das Format aus den Optionen, sonst XRechnung
            if (cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format == pc_enum.xml_speichern_format.ZUGFeRD)
            {
                rb_zugferd.Checked = true;
            }
            else
            {
                rb_xrechnung.Checked = true;
            }

            // Called directly because setting Checked raises no event when the button was already
            // checked, and btn_ok.Enabled would then stay unset.
            pr_v_format_uebernehmen();
        }

        private void pr_v_rb_checked_changed(object sender, EventArgs e)
        {
            pr_v_format_uebernehmen();
        }

        private void pr_v_format_uebernehmen()
        {
            // The loop body runs exactly once (1, then 2 fails the test), so break skips the
            // remaining checks. The format is reset to none first, so with neither button checked
            // it stays none.
            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                p_xml_speichern_format = pc_enum.xml_speichern_format.none;

                if (rb_xrechnung.Checked)
                {
                    p_xml_speichern_format = pc_enum.xml_speichern_format.XRechnung;
                    break;
                }

                if (rb_zugferd.Checked)
                {
                    p_xml_speichern_format = pc_enum.xml_speichern_format.ZUGFeRD;
                    break;
                }
            }

            // OK can be pressed only once a format is chosen.
            btn_ok.Enabled = p_xml_speichern_format != pc_enum.xml_speichern_format.none;
        }

        private void pr_v_btn_ok_click(object sender, EventArgs e)
        {
            // Re-reads the buttons so the property matches what is checked at the moment the
            // dialog closes.
            pr_v_format_uebernehmen();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void pr_v_btn_abbrechen_click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
