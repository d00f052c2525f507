/*
 * Shows the form of a cls_rechnung on its own background thread, which runs a separate message
 * loop. p_v_sta_thread starts the STA thread and returns at once. The thread creates or reuses the
 * form held in p_frm_rechnung_02, links the form back to this cls_rechnung, and runs it until it
 * closes. It then closes and disposes the form if that has not already happened. Errors on either
 * side go to cls_try.p_f_err, whose result is stored in the shared p_stop flag.
 */
using System;
using System.Threading;

namespace pelronor
{
    internal class cls_thread_frm_rechnung_02
    {
        #region --- properties ---
            /// <summary>
            /// The object whose form is shown; the worker thread reads and may replace its
            /// p_frm_rechnung_02.
            /// </summary>
            private cls_rechnung pr_rechnung_02 { get; set; } = null;
            private Thread pr_thread { get; set; } = null;
        #endregion --- properties ---

        #region --- constructor ---
            internal cls_thread_frm_rechnung_02 (cls_rechnung l_rechnung_02)
            {
                pr_rechnung_02 = null; pr_rechnung_02 = l_rechnung_02;
            }
        #endregion --- constructor ---

        #region --- methods ---

            #region --- public ---

                #region --- room ---

                    internal void p_v_sta_thread ()
                    {
                        cls_startwerte.p_v_default ();
                        pr_thread = null;
                        try
                        {
                            pr_thread = new Thread (pr_v_task_start_action);
                            // Windows Forms needs a single-threaded apartment, and the state has
                            // to be set before Start. As a background thread it does not keep the
                            // process alive once the foreground threads have ended.
                            pr_thread.SetApartmentState (ApartmentState.STA);
                            pr_thread.IsBackground = true; pr_thread.Start ();
                        }
                        catch (Exception l_ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err (l_ex, false, true, false, "1");
                        }
                    }

                    private void pr_v_task_start_action ()
                    {
                        cls_startwerte.p_v_default ();
                        int li_pos = 0;
                        if (pr_rechnung_02 != null)
                        {
                            // A disposed form cannot be shown again, so one closed earlier is
                            // replaced by a new frm_rechnung.
                            if (pr_rechnung_02.p_frm_rechnung_02 == null || pr_rechnung_02.p_frm_rechnung_02.IsDisposed)
                            {
                                pr_rechnung_02.p_frm_rechnung_02 = null;
                                pr_rechnung_02.p_frm_rechnung_02 = new frm_rechnung ();
                            }
                            // An existing back link is kept; only a form without one is pointed at
                            // this cls_rechnung.
                            if (pr_rechnung_02.p_frm_rechnung_02.p_rechnung_02 == null)
                            {
                                pr_rechnung_02.p_frm_rechnung_02.p_rechnung_02 = pr_rechnung_02;
                            }
                            try
                            {
                                // Mono: ShowDialog sperrt dort alle offenen Fenster aller Threads, bis es endet; Application.Run ist unter Windows wie ShowDialog ohne Besitzer im eigenen Thread
                                System.Windows.Forms.Application.Run (pr_rechnung_02.p_frm_rechnung_02);
                            }
                            catch (Exception l_ex)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err (l_ex, false, true, false, "1");
                            }
                        }

                        // A form closed the normal way is already disposed when Application.Run
                        // returns, so this step is skipped. It acts only on a form still alive,
                        // for example after an exception, and reports position 1 if Close or
                        // Dispose fails.
                        if (pr_rechnung_02.p_frm_rechnung_02 != null)
                        {
                            if (!pr_rechnung_02.p_frm_rechnung_02.IsDisposed)
                            {
                                try
                                {
                                    li_pos ++; pr_rechnung_02.p_frm_rechnung_02.Close ();
                                    pr_rechnung_02.p_frm_rechnung_02.Dispose ();
                                }
                                catch (Exception l_ex)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err (l_ex, false, true, false, string.Format("{0}", li_pos));
                                }
                            }
                        }
                    }
                #endregion --- room ---

            #endregion --- public ---

        #endregion --- methods ---
    }
}
