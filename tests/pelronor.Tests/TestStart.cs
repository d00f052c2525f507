// The start of the program as the test classes need it: the steps of cls_ablauf.p_f_app_start up to
// the licence check, what stands behind it (cls_ablauf.pr_f_lizenz_default, test use only), the main
// window on its own thread, the German culture, and waiting for a condition.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace pelronor.Tests
{
    internal static class TestStart
    {
        /// <summary>
        /// The program is written for a German system (dates and amounts in de-DE): this thread and
        /// the threads started after it.
        /// </summary>
        internal static void p_v_kultur_de()
        {
            CultureInfo l_de = new CultureInfo("de-DE");
            CultureInfo.DefaultThreadCurrentCulture = l_de;
            CultureInfo.DefaultThreadCurrentUICulture = l_de;
            Thread.CurrentThread.CurrentCulture = l_de;
            Thread.CurrentThread.CurrentUICulture = l_de;
        }

        /// <summary>
        /// New properties with the minimal start values, the program's assembly and process.
        /// </summary>
        internal static void p_v_eigenschaften_neu()
        {
            cls_statics.p_eigenschaften = new cls_eigenschaften();
            cls_startwerte.p_v_minimal();
            cls_statics.p_eigenschaften.p_assembly = typeof(cls_rechnung).Assembly;
            cls_statics.p_eigenschaften.p_process = Process.GetCurrentProcess();
        }

        /// <summary>
        /// The start up to the licence check: properties, defaults, program infos, file names, lists.
        /// </summary>
        internal static void p_v_bis_zur_lizenzpruefung()
        {
            p_v_eigenschaften_neu();
            cls_statics.p_eigenschaften.p_f_default_werte();
            cls_statics.p_eigenschaften.p_f_default_werte_eigene();
            cls_info.p_f_programm_infos_erstellen();
            cls_dateinamen.p_f_dateinamen_erstellen();
            cls_listen.p_f_listen_erstellen();
            cls_listen.p_f_listen_erstellen_v2();
        }

        /// <summary>
        /// Behind the licence check: what a valid licence gives (pr_f_lizenz_default), one running instance.
        /// </summary>
        internal static void p_v_lizenz_default()
        {
            typeof(cls_ablauf).GetMethod("pr_f_lizenz_default", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            cls_statics.p_eigenschaften.p_laufende_programm_instanz = 1;
        }

        /// <summary>
        /// Starts the program with l_start on an STA thread of its own and runs the main window there
        /// until the test process ends; l_waechter (answers the dialogs) runs beside it. Returns the
        /// main window once it is shown.
        /// </summary>
        internal static frm_bedienung p_f_hauptfenster_starten(Action l_start, ThreadStart l_waechter)
        {
            ManualResetEvent l_bereit = new ManualResetEvent(false);
            Exception l_fehler = null;
            frm_bedienung l_frm = null;

            Thread l_ui_thread = new Thread(() =>
            {
                try
                {
                    l_start();
                    l_frm = new frm_bedienung();
                    cls_statics.p_eigenschaften.p_frm_bedienung = l_frm;
                    l_frm.Shown += (s, e) => l_bereit.Set();
                }
                catch (Exception l_ex)
                {
                    l_fehler = l_ex;
                    l_bereit.Set();
                    return;
                }
                Application.Run(l_frm);
            });
            l_ui_thread.SetApartmentState(ApartmentState.STA);
            l_ui_thread.IsBackground = true;
            l_ui_thread.Start();

            new Thread(l_waechter) { IsBackground = true }.Start();

            bool l_gezeigt = l_bereit.WaitOne(60000);
            if (l_fehler != null) { throw l_fehler; }
            if (!l_gezeigt)
            {
                throw new TimeoutException("Das Hauptfenster wurde nicht angezeigt; offen: "
                    + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " '" + f.Text + "'")));
            }
            return l_frm;
        }

        /// <summary>
        /// The loop of a watcher thread: every l_pause ms until l_ende, l_fenster for each open form.
        /// </summary>
        internal static void p_v_fenster_beobachten(Func<bool> l_ende, int l_pause, Action<Form> l_fenster)
        {
            while (!l_ende())
            {
                Thread.Sleep(l_pause);
                Form[] l_formen;
                try { l_formen = Application.OpenForms.Cast<Form>().ToArray(); } catch { continue; }
                foreach (Form l_form in l_formen)
                {
                    try { l_fenster(l_form); } catch { }
                }
            }
        }

        internal static bool p_f_warten(Func<bool> l_bedingung, int l_ms = 30000)
        {
            Stopwatch l_uhr = Stopwatch.StartNew();
            while (l_uhr.ElapsedMilliseconds < l_ms)
            {
                try { if (l_bedingung()) { return true; } } catch { }
                Thread.Sleep(100);
            }
            return false;
        }
    }
}
