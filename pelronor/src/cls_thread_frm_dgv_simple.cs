/*
 * Opens frm_dgv_simple for a DataTable on a separate thread, so the calling code carries on while
 * the window is open. p_v_task_start stores the table in a field and starts a background STA
 * thread running pr_v_task_start_action. That method builds the form from the field, shows it
 * modally and disposes it afterwards. Failures on either thread go to cls_try.p_f_err, and the
 * result is written into the shared p_stop flag.
 */
using System;
using System.Data;
using System.Threading;

namespace pelronor
{
    /// <summary>
    /// klasse thread starten um die Daten aus dem DataTable im Formular frm_dgv_simple anzuzeigen und zu bearbeiten
    /// </summary>
    internal class cls_thread_frm_dgv_simple
    {
        #region private Klassen

        /// <summary>
        /// die anzuzeigende Tabelle
        /// </summary>
        private DataTable pr_tabelle { get; set; } = null;

        /// <summary>
        /// referenz auf den thread
        /// </summary>
        private Thread pr_thread { get; set; } = null;

        #endregion private Klassen

        #region Konstruktor

        /// <summary>
        /// klasse thread starten um die Daten aus dem DataTable im Formular frm_dgv_simple anzuzeigen und zu bearbeiten
        /// </summary>
        internal cls_thread_frm_dgv_simple()
        {
        }

        #endregion Konstruktor

        #region private Methoden

        /// <summary>
        /// starte den thread mit der action task start action
        /// </summary>
        internal void p_v_task_start(DataTable l_tabelle)
        {
            cls_startwerte.p_v_default();
            int gv_catch = 0;

            #region wert von l_tabelle interner Tabelle rabelle zu uweisen

            pr_tabelle = null;
            // The thread entry point takes no arguments, so the table is passed through this
            // field; the thread reads it only when it builds the form.
            pr_tabelle = l_tabelle;
            pr_thread = null;

            #endregion wert von l_tabelle interner Tabelle rabelle zu uweisen

            #region starten des threads, der das Formular simple data grid view öffnet, als sta thread und Hintergrund thread

            try
            {
                gv_catch++;
                pr_thread = new Thread(pr_v_task_start_action);
                // Windows Forms needs a single-threaded apartment for features such as the
                // clipboard and drag-and-drop, and the apartment state must be set before Start.
                pr_thread.SetApartmentState(ApartmentState.STA);
                // As a background thread, it does not keep the process alive once the foreground
                // threads end, even while the window is still open.
                pr_thread.IsBackground = true;
                pr_thread.Start();
            }
            catch (Exception mye)
            {
                // Errors from creating or starting the thread are reported and set the shared stop
                // flag; the method returns nothing, so the caller gets no other signal.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(mye, false, true, false, gv_catch + "");
            }

            #endregion starten des threads, der das Formular simple data grid view öffnet, als sta thread und Hintergrund thread

            #region enden

            #endregion enden
        }

        /// <summary>
        /// Task starte Aktion
        /// </summary>
        private void pr_v_task_start_action()
        {
            cls_startwerte.p_v_default();
            frm_dgv_simple gv_frm_dgv_simple = null;
            int gv_catch = 0;

            #region vos der Methode

            if (gv_frm_dgv_simple != null)
            {
                try
                {
                    gv_catch++;
                    gv_frm_dgv_simple.Close();
                    gv_frm_dgv_simple.Dispose();
                }
                catch (Exception mye)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(mye, false, true, false, gv_catch + "");
                }

                gv_frm_dgv_simple = null;
            }
            // The form is built with the table stored by p_v_task_start.
            gv_frm_dgv_simple = new frm_dgv_simple(pr_tabelle);

            #endregion vos der Methode

            #region starte Arbeit

            #region Formular simple data grid view

            try
            {
                gv_catch++;
                // ShowDialog blocks this worker thread and runs the form's message loop on it
                // until the window is closed.
                gv_frm_dgv_simple.ShowDialog();
            }
            catch (Exception mye)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(mye, false, true, false, gv_catch + "");
            }

            #endregion Formular simple data grid view

            #region Formular simple data grid view beenden

            // A form closed after ShowDialog is hidden rather than disposed, so it is closed and
            // disposed here to release its resources.
            if (!gv_frm_dgv_simple.IsDisposed)
            {
                try
                {
                    gv_catch++;
                    gv_frm_dgv_simple.Close();
                    gv_frm_dgv_simple.Dispose();
                }
                catch (Exception mye)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(mye, false, true, false, gv_catch + "");
                }
            }

            #endregion Formular simple data grid view beenden

            #endregion starte Arbeit
        }

        #endregion private Methoden

        #region Internal

        #endregion Internal

        #region Eregnisse

        #endregion Eregnisse
    }
}
