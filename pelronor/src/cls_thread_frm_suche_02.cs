/*
 * Opens the archive search window on a separate STA thread with its own message loop.
 * p_v_task_start only creates and starts that thread; pr_v_task_start_action then either brings a
 * live window stored in cls_statics.p_eigenschaften.p_frm_suche_02 to the front, or creates one,
 * stores it there and runs it until it closes. It clears that property afterwards.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// startet das Fenster zur Suche von E-Rechnungen im Archiv (frm_suche_02)
    /// in einem eigenen STA-Thread (Menü Datei > Suchen).
    /// </summary>
    class cls_thread_frm_suche_02
    {
        Thread pr_thread { get; set; } = null;

        #region task
        //================================================= v task ==
        internal cls_thread_frm_suche_02()
        {
        }
        //================================================= ^ task ==
        #endregion

        #region thread
        //================================================= v thread start ==
        internal void p_v_task_start()
        {
            // startwerte
            cls_startwerte.p_v_default();

            // lokale Variable
            int l_s = 0; // für die Fehlerdatei

            pr_thread = null;

            try
            {
                // l_s records which block was running when an error is passed to cls_try.p_f_err;
                // here it can only be 1.
                l_s++;
                pr_thread = new Thread(pr_v_task_start_action);

                //Thread active
                pr_thread.SetApartmentState(ApartmentState.STA);
                // A background thread does not keep the process alive after the foreground threads
                // end, so an open search window does not hold the program open.
                pr_thread.IsBackground = true;

                //Thread start
                pr_thread.Start();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false
                                        , string.Format("{0}", l_s));
            }
        }
        //================================================= ^ thread start ==

        //================================================= v thread action ==
        private void pr_v_task_start_action()
        {
            // startwerte
            cls_startwerte.p_v_default();

            // lokale Variable
            frm_suche_02 l_frm = null; // das Suchfenster
            int l_s = 0; // für die Fehlerdatei

            // The body runs once: the counter starts at 1 and becomes 2 after one pass, and every
            // path leaves through break, so break serves as an early exit.
            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                // ein bereits geöffnetes Suchfenster wird nur nach vorne geholt
                if (cls_statics.p_eigenschaften.p_frm_suche_02 != null)
                {
                    // A stored window may already be disposed or flagged closed; only a live one
                    // is reused, otherwise a new one is created below.
                    if (!cls_statics.p_eigenschaften.p_frm_suche_02.IsDisposed
                        && !cls_statics.p_eigenschaften.p_frm_suche_02.p_form_is_closed)
                    {
                        try
                        {
                            l_s++;
                            l_frm = cls_statics.p_eigenschaften.p_frm_suche_02;
                            // The window belongs to the thread that runs its loop, so it is
                            // brought forward through Invoke on that thread, and this new thread
                            // then ends.
                            l_frm.Invoke(new MethodInvoker(() => { cls_frm_code.p_v_frm_in_den_vordergrund(l_frm); }));
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false
                                                    , string.Format("{0}", l_s));
                        }
                        l_frm = null;
                        break;
                    }
                }

                try
                {
                    l_s++;
                    // If the constructor throws, l_frm stays null and the check below ends the
                    // thread without registering anything.
                    l_frm = new frm_suche_02();
                    cls_statics.p_eigenschaften.p_frm_suche_02 = l_frm;
                    // Mono: ShowDialog sperrt dort alle offenen Fenster aller Threads, bis es endet; Application.Run ist unter Windows wie ShowDialog ohne Besitzer im eigenen Thread
                    System.Windows.Forms.Application.Run(l_frm);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false
                                            , string.Format("{0}", l_s));
                }

                if (l_frm == null)
                {
                    break;
                }

                // Application.Run returns once the window closes; if it is still undisposed then,
                // it is closed and disposed here, as error step 2.
                if (l_frm.IsDisposed == false)
                {
                    try
                    {
                        l_s++;
                        l_frm.Close();
                        l_frm.Dispose();
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false
                                                , string.Format("{0}", l_s));
                    }
                }

                // The property is cleared only while it still points to this window, so a window
                // registered meanwhile stays in place.
                if (cls_statics.p_eigenschaften.p_frm_suche_02 == l_frm)
                {
                    cls_statics.p_eigenschaften.p_frm_suche_02 = null;
                }
                l_frm = null;
                break;
            }
        }
        //================================================= ^ thread action ==
        #endregion
    }
}
