/*
 * Shows the database search dialog frm_datenbank_suche on a thread of its own. The constructor
 * stores the table, the calling form and the table type. p_v_task_start then starts a background
 * STA thread whose method builds the dialog from those stored values. When the calling form is a
 * frm_rechnung_erstellen, the dialog joins that form's window list; it is then shown modally and
 * disposed afterwards. Errors in the guarded steps go to cls_try.p_f_err, whose result becomes the
 * shared stop flag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using ns_bits_controls;

namespace pelronor
{
    class cls_thread_frm_datenbank_suche
    {
        /// <summary>
        /// These properties are set once by the constructor and read on the worker thread when the
        /// dialog is built.
        /// </summary>
        pc_enum.tabellen_typ pr_tabellen_typ { get; set; } = pc_enum.tabellen_typ.none;

        Form pr_form { get; set; } = null;

        DataTable pr_tabelle { get; set; } = null;

        Thread pr_thread { get; set; } = null;

        #region task
        //================================================= v task ==
        internal cls_thread_frm_datenbank_suche(DataTable l_tabelle, Form l_form, pc_enum.tabellen_typ l_tabellen_typ)
        {
            pr_tabelle = null;
            pr_tabelle = l_tabelle;
            pr_form = null;
            pr_form = l_form;
            pr_tabellen_typ = pc_enum.tabellen_typ.none;
            pr_tabellen_typ = l_tabellen_typ;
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

            // _//
            //------------------------------------------------------------//
            //                                                            //
            //                         try                                //
            //                                                            //
            //---------------------- Start -------------------------------//
            // _//
            pr_thread = null;

            try
            {
                l_s++;
                // Each call replaces pr_thread with a new thread, so a second call opens another
                // dialog. Windows Forms needs a single-threaded apartment on a thread that shows
                // forms, and SetApartmentState must be called before Start.
                pr_thread = new Thread(pr_v_task_start_action);

                //Thread active
                pr_thread.SetApartmentState(ApartmentState.STA);
                // A background thread does not keep the process alive, so an open search dialog
                // ends with the application.
                pr_thread.IsBackground = true;

                //Thread start
                pr_thread.Start();
            }
            catch (Exception ex)
            {
                // l_s tells the error log which guarded step failed; at this point it is always 1.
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
            frm_datenbank_suche l_cls = null; // für das Suchfenster
            int l_s = 0; // für die Fehlerdatei


            // _//
            //------------------------------------------------------------//
            //                                                            //
            //                    frm_datenbank_suche                     //
            //                                                            //
            //---------------------- Create ------------------------------//
            // _//
            if (l_cls == null)
            {
                l_cls = null;
                // The dialog is built from the values the constructor stored. pr_form must not be
                // null, because its exact type is tested next; only a frm_rechnung_erstellen, not
                // a subclass, gets the dialog added to p_liste_aller_fenster.
                l_cls = new frm_datenbank_suche(pr_tabelle, pr_form, pr_tabellen_typ);
            }
            else
            {
                try
                {
                    l_s++;
                    l_cls.Dispose();
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false
                                            , string.Format("{0}", l_s));
                }
                l_cls = null;
                l_cls = new frm_datenbank_suche(pr_tabelle, pr_form, pr_tabellen_typ);
            }

            // _//
            //------------------------------------------------------------//
            //                                                            //
            //                    frm_datenbank_suche                     //
            //                                                            //
            //------------------------ Liste des Objekts -----------------//
            // _//
            if (pr_form.GetType() == typeof(frm_rechnung_erstellen))
            {
                (pr_form as frm_rechnung_erstellen).p_liste_aller_fenster.Add(l_cls);
            }

            try
            {
                l_s++;
                // ShowDialog blocks this worker thread and runs the dialog's message loop on it
                // until the dialog closes. The thread that called p_v_task_start is not held up.
                l_cls.ShowDialog();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false
                                        , string.Format("{0}", l_s));
            }

            // _//
            //------------------------------------------------------------//
            //                                                            //
            //                    frm_datenbank_suche                     //
            //                                                            //
            //------------------------- Dispose --------------------------//
            // _//
            if (l_cls.IsDisposed == false)
            {
                // After the modal loop ends, the dialog is closed and disposed only if it is not
                // yet disposed. A failure here is logged like the other steps.
                try
                {
                    l_s++;
                    l_cls.Close();
                    l_cls.Dispose();
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false
                                            , string.Format("{0}", l_s));
                }
            }
        }
        //================================================= ^ thread action ==
        #endregion
    }
}
