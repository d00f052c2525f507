using System;
using System.Threading;
using System.Windows.Forms;

// cls_thread_frm_dgv_zeile
namespace pelronor
{
    /// <summary>
    /// Öffnet frm_dgv_zeile (eine Zeile einer Tabelle der neuen Rechnung erfassen oder bearbeiten)
    /// in einem eigenen Thread, wie cls_thread_frm_dgv_attribute; das Fenster gibt seine Werte mit
    /// Invoke an frm_rechnung_erstellen zurück.
    /// </summary>
    internal class cls_thread_frm_dgv_zeile
    {
        private frm_rechnung_erstellen pr_frm_rechnung_erstellen_03 { get; set; } = null;
        private pc_enum.frm_arbeit_modus pr_frm_arbeit_modus { get; set; } = pc_enum.frm_arbeit_modus.none;
        private pc_enum.frm_typ_modus pr_frm_modus { get; set; } = pc_enum.frm_typ_modus.none;
        private DataGridViewRow pr_dgv_row { get; set; } = null;
        private cls_BG_25_INVOICE_LINE pr_BG_25_INVOICE_LINE { get; set; } = null;
        private Thread pr_thread { get; set; } = null;

        internal cls_thread_frm_dgv_zeile(frm_rechnung_erstellen l_frm_rechnung_erstellen_03, pc_enum.frm_arbeit_modus l_frm_arbeit_modus)
        {
            pr_frm_rechnung_erstellen_03 = null;
            pr_frm_rechnung_erstellen_03 = l_frm_rechnung_erstellen_03;

            pr_frm_arbeit_modus = pc_enum.frm_arbeit_modus.none;
            pr_frm_arbeit_modus = l_frm_arbeit_modus;
        }

        /// <summary>
        /// l_dgv_row: die gewählte Zeile beim Bearbeiten; l_BG_25_INVOICE_LINE: die Position, die
        /// übernommen wird (Datenbank-Übernahme), sonst null.
        /// </summary>
        internal void p_v_task_start(pc_enum.frm_typ_modus l_frm_modus, DataGridViewRow l_dgv_row, cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE)
        {
            cls_startwerte.p_v_default();

            int l_i = 0;

            pr_frm_modus = l_frm_modus;
            pr_dgv_row = l_dgv_row;
            pr_BG_25_INVOICE_LINE = l_BG_25_INVOICE_LINE;

            pr_thread = null;
            try
            {
                l_i += 1;
                pr_thread = new Thread(new ThreadStart(pr_v_task_start_action));
                pr_thread.SetApartmentState(ApartmentState.STA);
                pr_thread.IsBackground = true;
                pr_thread.Start();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_i));
            }
        }

        private void pr_v_task_start_action()
        {
            cls_startwerte.p_v_default();

            frm_dgv_zeile l_frm = null;

            int l_i = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                l_i += 1;
                if (pr_frm_rechnung_erstellen_03 == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_i)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                l_frm = new frm_dgv_zeile();
                l_frm.p_frm_rechnung_erstellen_03 = pr_frm_rechnung_erstellen_03;
                l_frm.p_BG_00_INVOICE = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE;
                l_frm.p_frm_arbeit_modus = pr_frm_arbeit_modus;
                l_frm.p_frm_modus = pr_frm_modus;
                l_frm.p_dgv_row = pr_dgv_row;
                if (pr_BG_25_INVOICE_LINE != null)
                {
                    l_frm.p_BG_25_INVOICE_LINE = pr_BG_25_INVOICE_LINE;
                }

                try
                {
                    l_i += 1;
                    pr_frm_rechnung_erstellen_03.Invoke(new MethodInvoker(delegate { pr_frm_rechnung_erstellen_03.p_liste_aller_fenster.Add(l_frm); }));
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_i));
                }

                try
                {
                    l_i += 1;
                    l_frm.ShowDialog();
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_i));
                }

                if (l_frm.IsDisposed == false)
                {
                    try
                    {
                        l_i += 1;
                        l_frm.Close();
                        l_frm.Dispose();
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_i));
                    }
                }

                try
                {
                    l_i += 1;
                    if (pr_frm_rechnung_erstellen_03.IsDisposed == false)
                    {
                        pr_frm_rechnung_erstellen_03.BeginInvoke(new MethodInvoker(delegate { pr_frm_rechnung_erstellen_03.p_liste_aller_fenster.Remove(l_frm); }));
                    }
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_i));
                }
            }

            l_frm = null;
        }
    }
}
