/*
 * Lists the files an opened e-invoice carries (p_rechnung_02.p_dt_enthaltene_dateien: file name
 * and description) and saves them. cls_thread_frm_enthaltene_dateien creates the form on its own
 * thread, sets p_rechnung_02 and shows it modally. "Speichern ..." hands the invoice and the form
 * to cls_datei.p_v_dateien_speichern, which asks for the folder, writes every file and closes the
 * form through p_v_frm_close when all were saved.
 */
using System;
using System.Windows.Forms;

namespace pelronor
{
    public partial class frm_enthaltene_dateien : Form
    {
        /// <summary>
        /// The invoice whose files are listed; set before the form is shown.
        /// </summary>
        internal cls_rechnung p_rechnung_02 { get; set; } = null;

        public frm_enthaltene_dateien()
        {
            cls_startwerte.p_v_default();

            this.DoubleBuffered = true;

            InitializeComponent();

            cls_statics.p_eigenschaften.p_liste_fenster_alle.Add(this);

            this.Load += pr_v_frm_load;
            this.FormClosing += pr_v_frm_closing;

            btn_speichern.Click += pr_v_btn_speichern_click;
            btn_schliessen.Click += pr_v_btn_schliessen_click;

            this.BackColor = cls_statics.p_hintergrund_farbe;
            this.Icon = Properties.Resources.auge_12;
        }

        private void pr_v_frm_load(object sender, EventArgs e)
        {
            int l_try = 0;

            this.Text = "Enthaltene Dateien";
            if (p_rechnung_02 == null) { return; }

            if (p_rechnung_02.p_xml_datei_info != null)
            {
                this.Text += " - " + p_rechnung_02.p_xml_datei_info.Name;
            }

            try
            {
                l_try++;
                dgv_dateien.DataSource = p_rechnung_02.p_dt_enthaltene_dateien;
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
            }

            btn_speichern.Enabled = p_rechnung_02.p_dt_enthaltene_dateien != null && p_rechnung_02.p_dt_enthaltene_dateien.Rows.Count > 0;
        }

        private void pr_v_frm_closing(object sender, FormClosingEventArgs e)
        {
            dgv_dateien.DataSource = null;
            cls_statics.p_eigenschaften.p_liste_fenster_alle.Remove(this);
        }

        private void pr_v_btn_speichern_click(object sender, EventArgs e)
        {
            cls_datei.p_v_dateien_speichern(p_rechnung_02, this);
        }

        private void pr_v_btn_schliessen_click(object sender, EventArgs e)
        {
            p_v_frm_close();
        }

        /// <summary>
        /// Closes the list, also from cls_datei after all files were saved.
        /// </summary>
        internal void p_v_frm_close()
        {
            this.Close();
        }
    }
}
