/*
 * Shows a DataTable in a plain grid (cls_thread_frm_dgv_simple opens it in its own thread). The
 * grid is bound to the table given to the constructor; its columns take the table's column names
 * as headers, and the last column fills the remaining width. Schliessen closes the window.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace pelronor
{
    public partial class frm_dgv_simple : Form
    {
        /// <summary>
        /// die angezeigte Tabelle
        /// </summary>
        internal DataTable p_tabelle { get; private set; } = null;

        public frm_dgv_simple(DataTable l_tabelle)
        {
            cls_startwerte.p_v_default();

            this.InitializeComponent();

            cls_statics.p_eigenschaften.p_liste_fenster_alle.Add(this);

            p_tabelle = l_tabelle;

            this.Load += pr_v_frm_load;
            this.FormClosed += pr_v_frm_closed;
            this.btn_schliessen.Click += pr_v_btn_schliessen_click;

            this.Text = cls_statics.p_eigenschaften.p_programm_produkt_name;
            this.BackColor = cls_statics.p_hintergrund_farbe;
            this.DoubleBuffered = true;
            this.DialogResult = DialogResult.None;
        }

        private void pr_v_frm_load(object sender, EventArgs e)
        {
            int l_zaehler = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                if (p_tabelle == null) { break; }

                try
                {
                    l_zaehler++;
                    dgv.DataSource = p_tabelle;
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_zaehler));
                }

                if (dgv.Columns.Count > 0)
                {
                    dgv.Columns[dgv.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
            }
        }

        private void pr_v_btn_schliessen_click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void pr_v_frm_closed(object sender, FormClosedEventArgs e)
        {
            dgv.DataSource = null;
            cls_statics.p_eigenschaften.p_liste_fenster_alle.Remove(this);
        }

        /// <summary>
        /// schließt das Fenster aus einem anderen Thread
        /// </summary>
        internal void p_v_frm_close()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { this.Close(); });
                return;
            }

            this.Close();
        }
    }
}
