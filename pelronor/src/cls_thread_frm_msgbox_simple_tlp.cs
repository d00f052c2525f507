/*
 * Shows a frm_msgbox_simple_tlp dialog on its own background thread, so the caller is not blocked.
 * The constructor stores the form reference and three texts. p_v_task_start records the element
 * kind and starts the thread. pr_v_task_start_action then runs on that thread to build, fill, show
 * and finally dispose the form. An error in any step is passed to cls_try.p_f_err, and its result
 * is stored in cls_statics.p_eigenschaften.p_stop.
 */
namespace pelronor
{
    using System;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    internal class cls_thread_frm_msgbox_simple_tlp
    {
        private pc_enum.frm_msgbox_simple_tlp_element pr_frm_msgbox_simple_tlp_element
        {
            get; set;
        } = pc_enum.frm_msgbox_simple_tlp_element.none;

        private frm_msgbox_simple_tlp pr_frm_msgbox_simple_tlp
        {
            get; set;
        } = null;

        private string pr_titeltext
        {
            get; set;
        } = null;

        private string pr_tabelle_ueberschrift
        {
            get; set;
        } = null;

        private string pr_meldung
        {
            get; set;
        } = null;

        private Thread pr_thread
        {
            get; set;
        } = null;

        internal cls_thread_frm_msgbox_simple_tlp(frm_msgbox_simple_tlp l_frm_msgbox_simple_tlp, string l_titeltext, string l_tabelle_ueberschrift,
            string l_meldung)
        {
            pr_frm_msgbox_simple_tlp = null;
            pr_frm_msgbox_simple_tlp = l_frm_msgbox_simple_tlp;

            pr_titeltext = null;
            pr_titeltext = l_titeltext;

            pr_tabelle_ueberschrift = null;
            pr_tabelle_ueberschrift = l_tabelle_ueberschrift;

            pr_meldung = null;
            pr_meldung = l_meldung;
        }

        internal void p_v_task_start(pc_enum.frm_msgbox_simple_tlp_element l_frm_msgbox_simple_tlp_element)
        {
            cls_startwerte.p_v_default();
            int l_try = 0;

            pr_frm_msgbox_simple_tlp_element = pc_enum.frm_msgbox_simple_tlp_element.none;
            pr_frm_msgbox_simple_tlp_element = l_frm_msgbox_simple_tlp_element;

            pr_thread = null;
            try
            {
                l_try++;// 1
                pr_thread = new Thread(pr_v_task_start_action);
                // Windows Forms UI needs a single-threaded apartment thread, and the apartment
                // state must be set before Start.
                pr_thread.SetApartmentState(ApartmentState.STA);
                // A background thread does not keep the process alive, so an open dialog ends
                // together with the application.
                pr_thread.IsBackground = true; // Thread im Hintergrund ausführen

                pr_thread.Start();
            }
            catch (Exception err)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false,
                    true, false, Convert.ToString(l_try));
            }
        }

        private void pr_v_task_start_action()
        {
            cls_startwerte.p_v_default();
            int l_try = 0;

            #region prepare and show form

            // Both branches end with a fresh form, so a form passed to the constructor is disposed
            // and never shown.
            if (pr_frm_msgbox_simple_tlp == null)
            {
                pr_frm_msgbox_simple_tlp = null;
                pr_frm_msgbox_simple_tlp = new frm_msgbox_simple_tlp();
            }
            else
            {
                try
                {
                    // l_try numbers the steps for the error report. With a passed-in form, Dispose
                    // is 1, ShowDialog 2 and Close 3; without one, ShowDialog is 1 and Close 2.
                    l_try++;// 1
                    pr_frm_msgbox_simple_tlp.Dispose();
                }
                catch (Exception err)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false,
                    true, false, Convert.ToString(l_try));
                }
                pr_frm_msgbox_simple_tlp = null;
                pr_frm_msgbox_simple_tlp = new frm_msgbox_simple_tlp();
            }

            pr_frm_msgbox_simple_tlp.p_frm_msgbox_simple_tlp_element = pr_frm_msgbox_simple_tlp_element;
            pr_frm_msgbox_simple_tlp.p_titeltext = pr_titeltext;
            pr_frm_msgbox_simple_tlp.p_tabelle_ueberschrift = pr_tabelle_ueberschrift;
            pr_frm_msgbox_simple_tlp.p_meldung = pr_meldung;

            pr_frm_msgbox_simple_tlp.MinimumSize = new Size(200, 300);

            try
            {
                l_try++;
                // ShowDialog blocks this worker thread and runs its message loop until the dialog
                // closes.
                pr_frm_msgbox_simple_tlp.ShowDialog();
            }
            catch (Exception err)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false,
                    true, false, Convert.ToString(l_try));
            }

            #endregion prepare and show form

            #region close form

            // Close and Dispose run only if the form is not already disposed. A form closed after
            // ShowDialog is not disposed automatically, so this step normally runs.
            if (!(pr_frm_msgbox_simple_tlp.IsDisposed))
            {
                try
                {
                    l_try++;
                    pr_frm_msgbox_simple_tlp.Close();
                    pr_frm_msgbox_simple_tlp.Dispose();
                }
                catch (Exception err)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false,
                        true, false, Convert.ToString(l_try));
                }
            }

            #endregion close form
        }
    }
}
