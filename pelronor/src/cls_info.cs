/*
 * Gathers facts about the running program and machine and caches each one in a property of
 * cls_statics.p_eigenschaften. These are the process name, the user and system temp folders, the
 * OS version, the product version and date text, the program folder, the title and the product
 * name. p_f_programm_infos_erstellen drives this: it fills only properties that are still empty,
 * calling one helper for each. The name, both temp folders and the program folder stop the run on
 * failure and make it return false. The descriptive values are reported when empty but stored
 * anyway, and the run continues. A later call does no work for values that are already set.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using i_txt = pelronor.pc_txt;

namespace pelronor
{
    internal class cls_info
    {
        // Programm-Informationen {Ini (text.ini), AppName, User_Temp}
        internal static bool p_f_programm_infos_erstellen()
        {
            // No cls_startwerte restore call follows at the end of this method, so a stop flag set
            // in here is still set when it returns.
            cls_startwerte.p_v_default();
            //
            string l_text = null;
            bool l_return = false;
            int z_stop = 0;
            byte p_do = 0;
            byte p_max_do = 0;
            byte p_do_goto = 0;
            //
            l_return = false;
            p_do = 1;
            p_max_do = 1;
            // This block holds no checks; it only raises p_max_do from 1 to 2 once. What follows
            // depends on the stop flag as it stands at this point.
            while (p_max_do == p_do)
            {
                p_max_do++;
            }
            p_max_do = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                // With the flag already set, p_do = 0 skips the main block, and false is returned
                // without filling anything.
                p_do = 0;
            }
            //
            for (p_do_goto = 1; p_do_goto == p_do; p_do_goto++)
            {
                //
                //------------------------------
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_name))
                {
                    //
                    l_text = string.Empty;
                    //
                    l_text = cls_info.p_f_programm_name();
                    //
                    z_stop++;
                    // Each step follows the same pattern: skip when the property is set, call the
                    // helper, report an empty result with the next z_stop, then store. z_stop
                    // counts only the steps that ran, so when the name is already cached, the user
                    // temp check reports as 1, not 2. Required values call cls_stop with true,
                    // true, false and break; descriptive ones use false, false, false and go on.
                    if (String.IsNullOrEmpty(l_text))
                    {
                        //
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                                true,
                                true,
                                false,
                                z_stop.ToString()
                            );
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    //
                    cls_statics.p_eigenschaften.p_programm_name = string.Empty;
                    cls_statics.p_eigenschaften.p_programm_name = l_text;
                }
                //
                //------------------------------
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_user_temp_ordner))
                {
                    //
                    l_text = string.Empty;
                    l_text = cls_info.p_f_user_temp_ordner();
                    z_stop++;
                    // p_f_user_temp_ordner has already shown a warning and reported to cls_stop
                    // when it returns empty, so this adds a second report for the same failure.
                    if (String.IsNullOrEmpty(l_text))
                    {
                        //
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                                true,
                                true,
                                false,
                                z_stop.ToString()
                            );
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    //
                    cls_statics.p_eigenschaften.p_user_temp_ordner = string.Empty;
                    cls_statics.p_eigenschaften.p_user_temp_ordner = l_text;
                }
                //
                //------------------------------
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_system_temp_ordner))
                {
                    //
                    l_text = string.Empty;
                    // The system temp helper may end in a separator, since it does not trim one.
                    l_text = cls_info.pr_f_system_temp_ordner();
                    z_stop++;
                    if (String.IsNullOrEmpty(l_text))
                    {
                        //
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                                true,
                                true,
                                false,
                                z_stop.ToString()
                            );
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    //
                    cls_statics.p_eigenschaften.p_system_temp_ordner = string.Empty;
                    cls_statics.p_eigenschaften.p_system_temp_ordner = l_text;
                }
                //
                //------------------------------
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_os_version))
                {
                    //
                    l_text = string.Empty;
                    // pr_f_os_version always contains its fixed labels, so its result is never
                    // empty and the check below cannot fire for it.
                    l_text = cls_info.pr_f_os_version();
                    //
                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                    //
                    z_stop++;
                    if (String.IsNullOrEmpty(l_text))
                    {
                        //
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                                false,
                                false,
                                false,
                                z_stop.ToString()
                            );
                    }
                    // The flag is not acted on here, and the run continues. A flag left set by
                    // this report is still seen by the next required step that runs, such as the
                    // program folder check, which then breaks even with a valid value.
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        // false
                    }
                    //
                    cls_statics.p_eigenschaften.p_os_version = string.Empty;
                    cls_statics.p_eigenschaften.p_os_version = l_text;
                }
                //
                //------------------------------
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_version_nummer))
                {
                    //
                    l_text = string.Empty;
                    l_text = cls_info.pr_f_programm_version_nummer();
                    //
                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                    //
                    z_stop++;
                    if (String.IsNullOrEmpty(l_text))
                    {
                        //
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                                false,
                                false,
                                false,
                                z_stop.ToString()
                            );
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        // falsch
                    }
                    //
                    cls_statics.p_eigenschaften.p_programm_version_nummer = string.Empty;
                    cls_statics.p_eigenschaften.p_programm_version_nummer = l_text;
                }
                //
                //------------------------------
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_version))
                {
                    //
                    l_text = string.Empty;
                    // The version text always contains " - ", so it is never empty.
                    l_text = cls_info.pr_f_programm_version();
                    //
                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                    //
                    z_stop++;
                    if (String.IsNullOrEmpty(l_text))
                    {
                        //
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                                false,
                                false,
                                false,
                                z_stop.ToString()
                            );
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        // falsch
                    }
                    //
                    cls_statics.p_eigenschaften.p_programm_version = string.Empty;
                    cls_statics.p_eigenschaften.p_programm_version = l_text;
                }
                //
                //------------------------------
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_datum))
                {
                    //
                    l_text = string.Empty;
                    // The date text comes straight from pc_txt.aktuelles_programm_datum and is
                    // empty only if that text is.
                    l_text = cls_info.pr_f_programm_datum();
                    //
                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                    //
                    z_stop++;
                    if (String.IsNullOrEmpty(l_text))
                    {
                        //
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                                false,
                                false,
                                false,
                                z_stop.ToString()
                            );
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        // falsch
                    }
                    //
                    cls_statics.p_eigenschaften.p_programm_datum = string.Empty;
                    cls_statics.p_eigenschaften.p_programm_datum = l_text;
                }
                //
                //------------------------------
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_ordner))
                {
                    //
                    l_text = string.Empty;
                    l_text = cls_info.pr_f_programm_ordner();
                    //
                    z_stop++;
                    // The program folder is required. An empty result breaks out and false is
                    // returned, while the name and temp folders stay stored.
                    if (String.IsNullOrEmpty(l_text))
                    {
                        //
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                                true,
                                true,
                                false,
                                z_stop.ToString()
                            );
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    //
                    cls_statics.p_eigenschaften.p_programm_ordner = string.Empty;
                    cls_statics.p_eigenschaften.p_programm_ordner = l_text;
                }
                //
                //------------------------------
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_titel))
                {
                    //
                    l_text = string.Empty;
                    // The title always contains " - ", so it is never empty.
                    l_text = cls_info.pr_f_programm_titel();
                    //
                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                    //
                    z_stop++;
                    if (String.IsNullOrEmpty(l_text))
                    {
                        //
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                                false,
                                false,
                                false,
                                z_stop.ToString()
                            );
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        // falsch
                    }
                    //
                    cls_statics.p_eigenschaften.p_programm_titel = string.Empty;
                    cls_statics.p_eigenschaften.p_programm_titel = l_text;
                }
                //
                //------------------------------
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_produkt_name))
                {
                    //
                    l_text = string.Empty;
                    // FileVersionInfo.ProductName can be null or empty when the executable carries
                    // no product name. The check below then reports it, and that value is still
                    // stored.
                    l_text = cls_info.pr_f_programm_produkt_name();
                    //
                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                    //
                    z_stop++;
                    if (String.IsNullOrEmpty(l_text))
                    {
                        //
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                                false,
                                false,
                                false,
                                z_stop.ToString()
                            );
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        // falsch
                    }
                    //
                    cls_statics.p_eigenschaften.p_programm_produkt_name = string.Empty;
                    cls_statics.p_eigenschaften.p_programm_produkt_name = l_text;
                }
                //
                l_return = true;
            }
            p_do_goto = 0;
            return l_return;
        }
        // Programm-Name
        //
        internal static string p_f_programm_name()
        {
            // Returns the process name, which carries no ".exe" extension. Only when that name is
            // empty does it fall back to the module of the outermost stack frame.
            cls_startwerte.p_v_minimal();
            //
            string l_return = null;
            l_return = string.Empty;
            //
            l_return = Process.GetCurrentProcess().ProcessName;
            if (!string.IsNullOrEmpty(l_return)) 
                return l_return;
            //
            StackFrame stackFrame = null;
            MethodBase methodBase = null;
            StackTrace ST = null;
            //------------------------------
            ST = null;
            ST = new StackTrace();
            //
            stackFrame = null;
            // FrameCount - 1 is the outermost frame on this thread's stack.
            stackFrame = ST.GetFrame(ST.FrameCount - 1);
            //
            methodBase = null;
            methodBase = stackFrame.GetMethod();
            //
            l_return = string.Empty;
            l_return = methodBase.Module.Name;
            // Replace removes every ".exe" in the module name, so "tool.exe" becomes "tool".
            l_return = l_return.Replace(".exe", string.Empty);
            //
            stackFrame = null;
            methodBase = null;
            ST = null;
            //
            return l_return;
        }
        // User Temp
        //
        // "User-Temp-Ordner"
        internal static string p_f_user_temp_ordner()
        {
            // Returns the user temp folder without a trailing backslash. When no folder is found
            // or it does not exist, it shows a warning, reports to cls_stop and returns the empty
            // string. It does not write to the cache itself.
            cls_startwerte.p_v_minimal();
            //
            String l_text = null;
            bool l_verzeichnis_vorhanden = false;
            string l_return = null;
            int z_stop = 0;
            byte p_do = 0;
            byte p_do_goto = 0;
            //
            l_return = string.Empty;
            p_do = 1;
            //
            for (p_do_goto = p_do; p_do_goto == p_do; p_do_goto++)
            {
                //
                //------------------------------
                l_text = string.Empty;
                //
                l_text = Path.GetTempPath();
                // Only one trailing backslash is removed, so "C:\Temp\" becomes "C:\Temp". A path
                // ending in "/" is left as it is.
                if (l_text.EndsWith(@"\"))
                {
                    l_text = l_text.Substring(0, l_text.Length - 1);
                }
                // string.Concat with a single null argument returns the empty string, so an unset
                // TEMP variable gives "" rather than null.
                if (String.IsNullOrEmpty(l_text))
                {
                    //
                    l_text = string.Empty;
                    //
                    l_text = string.Concat(Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User));
                }
                if (String.IsNullOrEmpty(l_text))
                {
                    //
                    cls_meldungen.p_v_warn_meldung_anzeigen("Benutzer \"Temp\" Verzeichnis nicht gefunden.", string.Empty);
                }
                //
                z_stop++;
                // An empty path gives the warning and then the stop report with z_stop = 1. A
                // folder that does not exist gives the same warning with z_stop = 2.
                if (String.IsNullOrEmpty(l_text))
                {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            true,
                            false,
                            z_stop.ToString()
                        );
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                //------------------------------
                l_verzeichnis_vorhanden = false;
                l_verzeichnis_vorhanden = Directory.Exists(l_text);
                if (!l_verzeichnis_vorhanden)
                {
                    //
                    cls_meldungen.p_v_warn_meldung_anzeigen("Benutzer \"Temp\" Verzeichnis nicht gefunden.", string.Empty);
                }
                z_stop++;
                if (!l_verzeichnis_vorhanden)
                {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            true,
                            false,
                            z_stop.ToString()
                        );
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                //------------------------------
                l_return = l_text;
                //
            }
            p_do_goto = 0;
            //
            return l_return;
        }
        // System Temp
        //
        // "System-Temp-Ordner"
        private static string pr_f_system_temp_ordner()
        {
            // Returns the machine-level TEMP value as stored, with no separator trimmed. z_stop =
            // 1 marks a missing value and 2 a missing folder, each after a warning; the empty
            // string is returned on failure.
            cls_startwerte.p_v_default();
            //
            String l_text = null;
            bool l_verzeichnis_vorhanden = false;
            string l_return = null;
            int z_stop = 0;
            byte p_do = 0;
            byte p_do_goto = 0;
            //
            l_return = string.Empty;
            p_do = 1;
            //
            for (p_do_goto = p_do; p_do_goto == p_do; p_do_goto++)
            {
                //
                //------------------------------
                l_text = string.Empty;
                //
                l_text = Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.Machine);
                // Mono outside Windows has no machine environment variables: the system's temp folder there
                if (String.IsNullOrEmpty(l_text) && Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    l_text = Path.GetTempPath();
                }
                if (String.IsNullOrEmpty(l_text))
                {
                    //
                    cls_meldungen.p_v_warn_meldung_anzeigen("System \"Temp\" Verzeichnis nicht gefunden.", string.Empty);
                }
                //
                z_stop++;
                if (String.IsNullOrEmpty(l_text))
                {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            true,
                            false,
                            z_stop.ToString()
                        );
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                //------------------------------
                l_verzeichnis_vorhanden = false;
                l_verzeichnis_vorhanden = Directory.Exists(l_text);
                if (!l_verzeichnis_vorhanden)
                {
                    //
                    cls_meldungen.p_v_warn_meldung_anzeigen("System \"Temp\" Verzeichnis nicht gefunden.", string.Empty);
                }
                z_stop++;
                if (!l_verzeichnis_vorhanden)
                {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            true,
                            false,
                            z_stop.ToString()
                        );
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                //------------------------------
                l_return = l_text;
                //
            }
            p_do_goto = 0;
            //
            return l_return;

        }
        // Betriebssystem
        //
        // "Infos über Betriebssystem"
        private static string pr_f_os_version()
        {
            // This yields for example "OS Version = VersionString - OS 64Bit Version = True"; the
            // bool is written as True or False.
            return ("OS Version = " + Environment.OSVersion.VersionString + " - "
                    + "OS 64Bit Version = " + Environment.Is64BitOperatingSystem);
        }
        // Programm-Version 
        //
        // "Programm Versions-Nummer"
        private static string pr_f_programm_version_nummer()
        {
            // Application.ProductVersion takes the assembly's informational version when one is
            // set, and its file version otherwise.
            return Application.ProductVersion;
        }
        // Programm-Version
        //
        private static string pr_f_programm_version()
        {
            // Joins the product version and the date text with " - ", so the result is never
            // empty, even when the date text is.
            return (Application.ProductVersion + " - " + i_txt.aktuelles_programm_datum);
        }
        // Programm-Check-Datum
        //
        // "Programm-Check.Datum - Datum"
        private static string pr_f_programm_datum()
        {
            return i_txt.aktuelles_programm_datum;
        }
        // Programm-Ordner
        //
        // "Programm-Ordner"
        private static string pr_f_programm_ordner()
        {
            // Application.StartupPath is the folder of the executable, without the file name.
            return Application.StartupPath;
        }
        // Programm-Titel
        //
        // "Programm-Titel - Programm-Version - Programm-Check.Datum - Datum"
        private static string pr_f_programm_titel()
        {
            // Three parts are joined with " - ": the product name, the version and the date text.
            return (Application.ProductName + " - " + Application.ProductVersion + " - " + i_txt.aktuelles_programm_datum);
        }
        // Produktbezeichnung
        //
        // "Produktbezeichnung"
        private static string pr_f_programm_produkt_name()
        {
            // The product name is read from the version information of the file at the executing
            // assembly's location.
            return (System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductName);
        }
    }
}
