/*
 * Opens a frm_dgv_attribute dialog on its own background thread. The constructor stores the table,
 * invoice line and parent form. p_v_task_start starts the thread, and the thread body builds the
 * dialog, registers it in the parent's window list, shows it modally, and then closes and disposes
 * it. Exceptions are logged, and their result is stored in the global stop flag.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;

namespace pelronor {
	class cls_thread_frm_dgv_attribute {

		//------------------------------------

		Thread pr_thread {
			get; set;
		} = null;

		frm_rechnung_erstellen pr_frm_rechnung_erstellen_03 {
			get; set;
		} = null;
		DataTable pr_tabelle {
			get; set;
		} = null;

		cls_BG_25_INVOICE_LINE pr_BG_25_INVOICE_LINE {
			get; set;
		} = null;

		//------------------------------------
		internal cls_thread_frm_dgv_attribute(DataTable l_tabelle, cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE
			, frm_rechnung_erstellen l_frm_rechnung_erstellen_03) {
			pr_tabelle = null;
			pr_tabelle = l_tabelle;

			pr_BG_25_INVOICE_LINE = null;
			pr_BG_25_INVOICE_LINE = l_BG_25_INVOICE_LINE;

			pr_frm_rechnung_erstellen_03 = null;
			pr_frm_rechnung_erstellen_03 = l_frm_rechnung_erstellen_03;

		}

		//------------------------------------
		/// <summary>
		/// startet eine Task
		/// </summary>
		internal void p_v_task_start() {

			cls_startwerte.p_v_default();

			int i = 0;

			pr_thread = null;
			try {
				i += 1;
				// WinForms dialogs need a single-threaded apartment. IsBackground means this
				// thread does not keep the process alive once all foreground threads end.
				pr_thread = new Thread(new ThreadStart(pr_v_task_start_action));
				pr_thread.SetApartmentState(ApartmentState.STA);
				pr_thread.IsBackground = true;
				pr_thread.Start();
			}
			catch (Exception ex) {
				cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i));
			}
		}


		/// <summary>
		/// The form is created on this worker thread, so ShowDialog runs a message loop that
		/// belongs to this thread.
		/// </summary>
		private void pr_v_task_start_action() {

			cls_startwerte.p_v_default();

			frm_dgv_attribute fb_form_called = null;

			int i = 0;

			fb_form_called = null;


			fb_form_called = new frm_dgv_attribute(pr_tabelle, pr_BG_25_INVOICE_LINE, pr_frm_rechnung_erstellen_03);
			pr_frm_rechnung_erstellen_03.p_liste_aller_fenster.Add(fb_form_called);
			try {
				i += 1;
				fb_form_called.ShowDialog();
			}
			catch (Exception ex) {
				cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i));
			}

			// A form shown with ShowDialog is not disposed automatically when it closes, so it is
			// closed and disposed here unless that already happened.
			if (!(fb_form_called.IsDisposed)) {
				try {
					i += 1;
					fb_form_called.Close();
					fb_form_called.Dispose();
				}
				catch (Exception ex) {
					cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i));
				}
			}

		}
	}
}
