/*
 * Opens a form for a shared record object on a separate background STA thread, so the caller does
 * not wait for the form to close. The record object holds the form reference, which the worker
 * reuses while it is undisposed and otherwise replaces. The form is shown modally on the worker,
 * then closed and disposed. Each failure goes to cls_try.p_f_err, with a step counter as context,
 * and the result is stored in p_stop.
 */
using System;
using System.Threading;
namespace pelronor
{
    internal class cls_thread_frm_enthaltene_dateien
    {
        private cls_rechnung pr_rechnung_02
        {
            get;
            set;
        } = null;
        private System.Threading.Thread pr_thread
        {
            get;
            set;
        } = null;
        internal cls_thread_frm_enthaltene_dateien(cls_rechnung l_rechnung_02)
        {
            this.pr_rechnung_02 = null;
            this.pr_rechnung_02 = l_rechnung_02;
        }
        /// <summary>
        /// Returns as soon as the thread has started; the dialog runs later on that thread.
        /// </summary>
        internal void p_v_task_start()
        {
            cls_startwerte.p_v_default();
            int l_i = 0;
            this.pr_thread = null;
            try
            {
                ++l_i;
                this.pr_thread = new System.Threading.Thread(new System.Threading.ThreadStart(this.pr_v_task_start_action));
                // Apartment state must be set before Start, and Windows Forms dialogs need an STA
                // thread.
                this.pr_thread.SetApartmentState(System.Threading.ApartmentState.STA);
                // As a background thread it does not keep the process alive on exit.
                this.pr_thread.IsBackground = true;
                this.pr_thread.Start();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_i));
            }
        }
        private void pr_v_task_start_action()
        {
            cls_startwerte.p_v_default();
            int l_i = 0;
            // A new form is created if the reference is null or the earlier form has been
            // disposed.
            if (this.pr_rechnung_02.p_frm_enthaltene_dateien == null)
            {
                this.pr_rechnung_02.p_frm_enthaltene_dateien = null;
                this.pr_rechnung_02.p_frm_enthaltene_dateien = new frm_enthaltene_dateien();
            }
            else
            {
                if (this.pr_rechnung_02.p_frm_enthaltene_dateien.IsDisposed)
                {
                    this.pr_rechnung_02.p_frm_enthaltene_dateien = null;
                    this.pr_rechnung_02.p_frm_enthaltene_dateien = new frm_enthaltene_dateien();
                }
            }
            // The record is attached only if the form has none, so a form being reused keeps its
            // own.
            if (this.pr_rechnung_02.p_frm_enthaltene_dateien.p_rechnung_02 == null)
            {
                this.pr_rechnung_02.p_frm_enthaltene_dateien.p_rechnung_02 = pr_rechnung_02;
            }
            try
            {
                ++l_i;
                // ShowDialog blocks this worker thread until the form closes.
                this.pr_rechnung_02.p_frm_enthaltene_dateien.ShowDialog();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_i));
            }
            // Disposing the form here makes the next start create a fresh one.
            if (!this.pr_rechnung_02.p_frm_enthaltene_dateien.IsDisposed)
            {
                try
                {
                    ++l_i;
                    this.pr_rechnung_02.p_frm_enthaltene_dateien.Close();
                    this.pr_rechnung_02.p_frm_enthaltene_dateien.Dispose();
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_i));
                }
            }
        }
    }
}
