/*
 * Works out the paths of the program's files and keeps them in the shared
 * cls_statics.p_eigenschaften state: an error log, a normal log, an ini file, a license file and a
 * blatt_einstellungen ini. p_f_dateinamen_erstellen fills each path only while its property is
 * still empty. It gets the two log names from p_f_log_dateiname, which builds timestamped files in
 * the user temp folder, and the other names from fixed names next to the executable. A failed step
 * goes through cls_stop.p_f_err, whose result becomes the shared p_stop flag, and a set flag skips
 * the remaining steps. Names are stored once and reused, so calling the routine again makes no new
 * log names.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace pelronor
{
    internal class cls_dateinamen
    {
        /// <summary>
        /// Returns true only when its single pass ends without a break. It returns false if p_stop
        /// was already set on entry or any step set it. Steps whose property already holds a value
        /// are skipped, so earlier results survive a later failure: if the ini step stops, both log
        /// names stay set while the license and blatt_einstellungen paths stay empty.
        /// </summary>
        internal static bool p_f_dateinamen_erstellen()
        {

            cls_startwerte.p_v_default();

            //==========================================================

            string l_dateiname = null;


            bool l_dateiname_vollstandig = default;


            // Counts only the steps that actually ran, and is passed as text to cls_stop.p_f_err
            // to mark the failing one. If the error log is already set, a failure in the normal
            // log step reports 1, not 2.
            int l_aufruf_z = default;


            byte l_w = default;


            byte l_try = default;


            byte l_while = default;



            //==========================================================

            l_dateiname_vollstandig = false;

            // l_w is the value the for loop compares l_try against: the body runs once when l_try
            // equals it, and not at all when l_try is set to 0.
            l_w = 1;

            //-----------------------

            l_try = 1;

            l_while = 1;

            while (l_while == l_try)
            {
                l_while++;
            }

            l_while = 0;

            //------------

            if (cls_statics.p_eigenschaften.p_stop)
            {
                // A stop flag left by earlier code makes the for condition false from the start,
                // so no names are made and the method returns false.
                l_try = 0;
            }

            // Single-pass loop: break jumps past the remaining steps straight to the return, and
            // l_try++ ends the loop after one pass.
            for (; l_try == l_w; l_try++)
            {

                //------------

                if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_err_log_datei))
                {

                    l_dateiname = string.Empty;

                    // The error-log name is made first, and the true flag makes p_f_log_dateiname
                    // add the _err part.
                    l_dateiname = p_f_log_dateiname(true);

                    l_aufruf_z += 1;

                    if (string.IsNullOrEmpty(
                        l_dateiname))
                    {

                        // An empty name counts as a failure, and the value the error routine
                        // returns becomes the shared stop flag checked just below.
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(
                                true,
                                true,
                                false,
                                string.Format(
                                    "{0}",
                                    l_aufruf_z));

                    }

                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    //****************

                    cls_statics.p_eigenschaften.p_err_log_datei =
                        string.Empty;

                    cls_statics.p_eigenschaften.p_err_log_datei =
                        l_dateiname;

                }

                //------------

                if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_log_datei))
                {

                    l_dateiname = string.Empty;

                    // The default false flag gives the plain _log_ name. The timestamp is taken
                    // anew here, so this name can differ in its seconds from the error log name.
                    l_dateiname = p_f_log_dateiname();

                    l_aufruf_z += 1;

                    if (string.IsNullOrEmpty(
                        l_dateiname))
                    {

                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(
                                true,
                                true,
                                false,
                                string.Format(
                                    "{0}",
                                    l_aufruf_z));

                    }

                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    //****************

                    cls_statics.p_eigenschaften.p_log_datei =
                        string.Empty;

                    cls_statics.p_eigenschaften.p_log_datei =
                    l_dateiname;

                }

                //------------

                if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_datei))
                {

                    l_dateiname = string.Empty;

                    l_dateiname = pr_f_ini_dateiname();

                    l_aufruf_z += 1;

                    if (string.IsNullOrEmpty(l_dateiname))
                    {

                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(
                                true,
                                true,
                                false,
                                string.Format(
                                    "{0}",
                                    l_aufruf_z));

                    }

                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    //****************

                    cls_statics.p_eigenschaften.p_ini_datei =
                        string.Empty;

                    cls_statics.p_eigenschaften.p_ini_datei =
                        l_dateiname;

                }

                //***********

                if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_lizenz_datei))
                {

                    l_dateiname = string.Empty;

                    l_dateiname = pr_f_lizenz_dateiname();

                    l_aufruf_z += 1;

                    if (string.IsNullOrEmpty(l_dateiname))
                    {

                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(
                                true,
                                true,
                                false,
                                string.Format(
                                    "{0}",
                                    l_aufruf_z));

                    }

                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    //****************

                    cls_statics.p_eigenschaften.p_lizenz_datei =
                        string.Empty;

                    cls_statics.p_eigenschaften.p_lizenz_datei =
                        l_dateiname;

                }

                //------------

                if (string.IsNullOrEmpty(
                    cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei))
                {

                    l_dateiname =
                        string.Empty;

                    l_dateiname =
                        pr_f_blatt_einstellungen_dateiname();

                    l_aufruf_z += 1;

                    if (string.IsNullOrEmpty(
                        l_dateiname))
                    {

                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(
                                true,
                                true,
                                false,
                                string.Format(
                                    "{0}",
                                    l_aufruf_z));

                    }

                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    //****************

                    cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei =
                        string.Empty;

                    cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei =
                        l_dateiname;

                }

                //------------

                l_dateiname_vollstandig = true;
            }

            //------------

            l_try = 0;

            return l_dateiname_vollstandig;
        }

        /// <summary>
        /// Returns the stored log path when one exists, otherwise builds &lt;temp
        /// folder&gt;\&lt;program name&gt;[_err]_log_&lt;timestamp&gt;.txt; for program name P with
        /// the flag set this gives &lt;temp&gt;\P_err_log_&lt;yyyyMMdd_HHmmss&gt;.txt. It returns
        /// an empty string if p_stop was set on entry or during the timestamp step. A new name is
        /// only returned, not stored; the caller stores it, as p_f_dateinamen_erstellen does.
        /// </summary>
        internal static string p_f_log_dateiname(
            bool l_error_log = false)
        {
            cls_startwerte.p_v_minimal();

            //============================================================

            string l_ergebnis = null;

            string l_dateizeit = null;


            string l_log = null;


            int l_aufruf_z = default;


            byte l_w = default;


            byte l_try = default;


            byte l_while = default;


            //============================================================

            l_log = string.Empty;

            l_w = 1;

            //---------

            l_try = 1;

            l_while = 1;

            while (l_while == l_try)
            {
                l_while++;
            }

            l_while = 0;

            //---------

            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_w = 0;
            }

            // Runs at most once; l_w is 0 when p_stop was set, so the loop is skipped and the
            // empty l_log is returned.
            for (; l_w == l_try; l_w++)
            {

                //------------------

                if (!l_error_log)
                {
                    //-------------

                    if (!string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_log_datei))
                    {
                        // An already assigned path wins, so repeated calls keep using the same
                        // file instead of creating a new timestamped one.
                        l_log = cls_statics.p_eigenschaften.p_log_datei;

                        break;
                    }

                }

                //------------------

                if (l_error_log)
                {
                    //-------------

                    if (!string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_err_log_datei))
                    {
                        l_log = cls_statics.p_eigenschaften.p_err_log_datei;

                        break;
                    }

                }

                //------------------

                l_dateizeit = string.Empty;

                // Formats the current local time as yyyyMMdd_HHmmss, so names sort by creation
                // time and differ for calls made in different seconds.
                l_dateizeit = cls_texte.p_f_format_1_parameter("{0:yyyyMMdd_HHmmss}", System.DateTime.Now);

                l_aufruf_z += 1;

                // p_stop was false when the loop started, so it is true here only if it was set
                // since then, for example by the formatting call. That case is reported with
                // counter 1, and the loop ends with an empty result.
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop =
                    cls_stop.p_f_err(
                    true,
                    true,
                    false,
                    string.Format(
                    "{0}",
                    l_aufruf_z));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                //-------------

                if (string.IsNullOrEmpty(
                l_dateizeit))
                {

                    // Fallback when formatting gave nothing: joins the culture's short date and
                    // short time strings with an underscore. Dots and colons are removed so the
                    // name holds no colon, but other separators, such as slashes, are kept.
                    l_dateizeit = string.Empty;

                    l_dateizeit += System.DateTime.Now.ToShortDateString();

                    l_dateizeit += "_";

                    l_dateizeit += System.DateTime.Now.ToShortTimeString();

                    l_dateizeit = l_dateizeit.Replace(".", string.Empty);

                    l_dateizeit = l_dateizeit.Replace(":", string.Empty);

                }

                //-------------

                if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_user_temp_ordner))
                {
                    // The temp folder and the program name are fetched once and cached in shared
                    // state for later calls.
                    cls_statics.p_eigenschaften.p_user_temp_ordner =
                    cls_info.p_f_user_temp_ordner();
                }

                //-------------

                if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_name))
                {
                    cls_statics.p_eigenschaften.p_programm_name =
                    cls_info.p_f_programm_name();
                }

                //-------------

                l_ergebnis = string.Empty;

                l_ergebnis += cls_statics.p_eigenschaften.p_user_temp_ordner;

                l_ergebnis += "\\";

                l_ergebnis += cls_statics.p_eigenschaften.p_programm_name;

                //-------------

                if (l_error_log)
                {
                    // Only the error log gets the _err part, which keeps its name apart from a
                    // normal log created in the same second.
                    l_ergebnis =
                        l_ergebnis +
                        "_" +
                        "err";

                }

                //-------------

                l_ergebnis =
                    l_ergebnis +
                    "_" +
                    "log" +
                    "_";

                l_ergebnis +=
                    l_dateizeit;

                l_ergebnis +=
                    ".txt";

                l_log =
                    l_ergebnis;

            }

            l_w = 0;

            return l_log;
        }

        /// <summary>
        /// The ini and license files both use the running process name, which has no .exe
        /// extension, inside the startup folder. Renaming the executable therefore changes both
        /// names; process P gives &lt;startup&gt;\P.ini.
        /// </summary>
        private static string pr_f_ini_dateiname()
        {
            return
                Application.StartupPath + @"\" +
                Process.GetCurrentProcess().ProcessName + ".ini";
        }

        private static string pr_f_lizenz_dateiname()
        {
            return
                Application.StartupPath + @"\" +
                Process.GetCurrentProcess().ProcessName + ".liz";
        }

        /// <summary>
        /// A fixed file name in the startup folder that does not depend on the executable name.
        /// </summary>
        private static string pr_f_blatt_einstellungen_dateiname()
        {
            return
                Application.StartupPath + @"\" +
                "blatt_einstellungen" + ".ini";
        }
    }
}
