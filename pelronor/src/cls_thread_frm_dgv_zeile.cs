/*
 * Opens the frm_dgv_zeile dialog on a separate background STA thread. The constructor stores the
 * invoice form and the work mode, and p_v_task_start stores the type mode, row and invoice line
 * before starting the thread, so the thread sees the values from that call. The thread method
 * builds the form from these five values, adds it to the invoice form's window list, shows it
 * modally and then closes and disposes it. Each failure sets the shared p_stop flag.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// öffnet das Formular frm_dgv_zeile (eine Zeile einer Tabelle des Rechnungsformulars hinzufügen oder bearbeiten)
    /// in einem eigenen STA-Thread
    /// </summary>
    internal class cls_thread_frm_dgv_zeile
    {
        #region private Eigenschaften

        private Thread pr_thread { get; set; } = null;
        private frm_rechnung_erstellen pr_frm_rechnung_erstellen_03 { get; set; } = null;
        private pc_enum.frm_arbeit_modus pr_frm_arbeit_modus { get; set; } = pc_enum.frm_arbeit_modus.none;
        private pc_enum.frm_typ_modus pr_frm_typ_modus { get; set; } = pc_enum.frm_typ_modus.none;
        private DataGridViewRow pr_dgv_row { get; set; } = null;
        private cls_BG_25_INVOICE_LINE pr_BG_25_INVOICE_LINE { get; set; } = null;

        #endregion private Eigenschaften

        #region Konstruktor

        internal cls_thread_frm_dgv_zeile(frm_rechnung_erstellen l_frm_rechnung_erstellen_03, pc_enum.frm_arbeit_modus l_frm_arbeit_modus)
        {
            cls_startwerte.p_v_default();

            pr_frm_rechnung_erstellen_03 = l_frm_rechnung_erstellen_03;
            pr_frm_arbeit_modus = l_frm_arbeit_modus;
        }

        #endregion Konstruktor

        #region Methoden

        /// <summary>
        /// startet den Thread, der den Dialog zeigt; l_dgv_row ist die gewählte Zeile (bearbeiten),
        /// l_BG_25_INVOICE_LINE eine schon gefüllte Position (Übernahme aus der Datenbank)
        /// </summary>
        internal void p_v_task_start(pc_enum.frm_typ_modus l_frm_typ_modus, DataGridViewRow l_dgv_row, cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE)
        {
            cls_startwerte.p_v_default();

            int l_zaehler = 0;

            pr_frm_typ_modus = l_frm_typ_modus;
            pr_dgv_row = l_dgv_row;
            pr_BG_25_INVOICE_LINE = l_BG_25_INVOICE_LINE;

            pr_thread = null;
            try
            {
                l_zaehler++;
                // WinForms dialogs need an STA thread. IsBackground keeps an open dialog from
                // holding the process alive once the foreground threads end.
                pr_thread = new Thread(new ThreadStart(pr_v_task_start_action));
                pr_thread.SetApartmentState(ApartmentState.STA);
                pr_thread.IsBackground = true;
                pr_thread.Start();
            }
            catch (Exception l_ex)
            {
                // l_zaehler counts the steps reached so the error report names the failing step;
                // here it is always 1.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_zaehler));
            }
        }

        private void pr_v_task_start_action()
        {
            cls_startwerte.p_v_default();

            frm_dgv_zeile l_frm = null;
            int l_zaehler = 0;

            // The loop body runs exactly once (l_schleife 1 passes, 2 fails), so that break can
            // jump past the form code.
            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                l_zaehler++;
                if (pr_frm_rechnung_erstellen_03 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_zaehler));
                }
                // p_stop is checked whether this null check set it or it was already set, and in
                // either case no form is created.
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                l_frm = new frm_dgv_zeile(pr_frm_rechnung_erstellen_03, pr_frm_arbeit_modus, pr_frm_typ_modus, pr_dgv_row, pr_BG_25_INVOICE_LINE);
                // If the window list is null, the form is still shown but not registered.
                if (pr_frm_rechnung_erstellen_03.p_liste_aller_fenster != null)
                {
                    pr_frm_rechnung_erstellen_03.p_liste_aller_fenster.Add(l_frm);
                }

                try
                {
                    l_zaehler++;
                    // ShowDialog runs its own message loop and blocks this thread until the form
                    // closes.
                    l_frm.ShowDialog();
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_zaehler));
                }

                // A form shown with ShowDialog is only hidden on close, not disposed, so it is
                // disposed here.
                if (!l_frm.IsDisposed)
                {
                    try
                    {
                        l_zaehler++;
                        l_frm.Close();
                        l_frm.Dispose();
                    }
                    catch (Exception l_ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_zaehler));
                    }
                }
            }

            l_frm = null;
        }

        #endregion Methoden
    }
}
