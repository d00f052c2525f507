using System;
using System.Windows.Forms;
using System.Threading;

// cls_thread_frm_rechnung_erstellen_neu_03
namespace pelronor
{
	internal class cls_thread_frm_rechnung_erstellen_neu_03
	{
		// Private properties
		private cls_rechnung pr_rechnung_02 { get; set; } = null;                      // cls_rechnung
		private System.Threading.Thread pr_thread { get; set; } = null;                // System.Threading.Thread

		/// <summary>
		/// Konstruktor der Standardklasse (#)
		/// </summary>
		/// <param name="l_rechnung_02"></param>
		internal cls_thread_frm_rechnung_erstellen_neu_03(cls_rechnung l_rechnung_02)
		{
			// Set to null
			pr_rechnung_02 = null;

			// Check if cls_rechnung is not null or empty
			if (l_rechnung_02 != null) pr_rechnung_02 = l_rechnung_02;
		} // cls_thread_frm_rechnung_erstellen_neu_03(cls_rechnung l_rechnung_02)

		/// <summary>
		/// Startet die als Thread
		/// </summary>
		internal void p_v_task_start()
		{
			cls_startwerte.p_v_default();

			int var_err_pos = 0;

			// Null-Felder
			pr_thread = null;  

			// Erstellt mit der Funktion die gesamte Rechnung, ruft sie zudem am Ende up
			try
			{
				var_err_pos += 1;  // 1

				// cls_thread zum threadsichern nebenläufiger Ausführungen initialisieren
				pr_thread = new System.Threading.Thread(pr_v_task_start_action);

				// Set the thread to single-threaded apartment state
				pr_thread.SetApartmentState(System.Threading.ApartmentState.STA);

				// Ensure the thread is a background thread
				pr_thread.IsBackground = true;

				// Führe die Funktion in dem temporären Thread aus
				pr_thread.Start();  
			}
			catch (Exception err)
			{
				cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err,
															 false,
															 true,
															 false,
															 string.Format("{0}", var_err_pos));
			} 
		} // internal void p_v_task_start()

		/// <summary>
		/// Erstellt mit der Funktion die gesamte Rechnung, ruft sie zudem am Ende up
		/// </summary>
		private void pr_v_task_start_action()
		{
			cls_startwerte.p_v_default();

			// Fields
			frm_rechnung_erstellen var_form = null;

			int var_err_pos = 0;

			// Null-Fields
			var_form = null;

			// *
			var_form = new frm_rechnung_erstellen(l_rechnung_02: pr_rechnung_02);

			// *
			try
			{
				var_err_pos += 1;  // 1

				// Mono: ShowDialog sperrt dort alle offenen Fenster aller Threads, bis es endet; Application.Run ist unter Windows wie ShowDialog ohne Besitzer im eigenen Thread
				Application.Run(var_form);
			}
			catch (Exception err)
			{
				cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err,
															 false,
															 true,
															 false,
															 string.Format("{0}", var_err_pos));
			}

			// Formular schließen
			if (var_form.IsDisposed == false)
			{
				try
				{
					var_err_pos += 1;  // 2
					var_form.Close();
					var_form.Dispose();
				}
				catch (Exception err)
				{
					cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err,
																 false,
																 true,
																 false,
																 string.Format("{0}", var_err_pos));
				}
			} // if (var_form.IsDisposed == false)

			// Vorgang beendet, Wert leer
			cls_statics.p_eigenschaften.p_en_aktueller_ausfuehrung_modus = pc_enum.ausfuehrung_modus.none;
		} // private void pr_v_task_start_action()
	} // internal class cls_thread_frm_rechnung_erstellen_neu_03
} // namespace pelronor
