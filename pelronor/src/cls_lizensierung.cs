/*
 * Decides at startup whether the program may run by checking a license file against this machine
 * and, for one license type, against a list downloaded from the internet. p_f_lizenz_ist_gueltig
 * drives the whole flow. It reads the processor ID and a network adapter MAC through WMI and
 * builds a request code from them. It then takes the first usable line of the license file, splits
 * it at dashes into four or five segments and hands each segment to its own private check. Those
 * checks write what they find (program version, license type, active modules, session count) into
 * cls_statics.p_eigenschaften, where later checks and callers read it. Most methods use the same
 * once-only loops gated by the shared p_stop flag, so a stop raised in one step skips the
 * remaining steps.
 */
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Management;
using System.Collections.Generic;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// All members are static, so the random generator and letter bounds below are shared across
    /// the process and must be set by p_f_lizenz_ist_gueltig before any request code is generated.
    /// </summary>
    internal class cls_lizensierung
    {
        /// <summary>
        /// Random source for the filler letters of the request code; replaced with a new instance
        /// on every validation run.
        /// </summary>
        static Random pr_random { get; set; }
        /// <summary>
        /// Lower bound passed to Random.Next when drawing a filler letter, taken from the character
        /// 'A' through cls_konvertierung.
        /// </summary>
        static int pr_a_int { get; set; }
        /// <summary>
        /// Upper bound passed to Random.Next when drawing a filler letter, taken from the character
        /// 'Z' through cls_konvertierung.
        /// </summary>
        static int pr_z_int { get; set; }
        /// <summary>
        /// Counts failure steps in the current validation run. It is reset to zero at the start of
        /// each run and appended to every log message, so the number shows how far a run got before
        /// failing.
        /// </summary>
        static int pr_fehler_code { get; set; }
        /// <summary>
        /// Returns true only when every segment check passes and the license is either the
        /// machine-bound type, or the person-bound type confirmed online. Every failure shows an
        /// error box, the license dialog or an invalid-license message, and then returns false.
        /// </summary>
        internal static bool p_f_lizenz_ist_gueltig()
        {
            cls_startwerte.p_v_default();
            bool f_lizenz_ist_gueltig = false;
            List<string> file_lines = null;
            string[] code_splits = null;
            string[] code_prüf_codes = null;
            string zeile = null;
            string cpu = null;
            string mac = null;
            string l_lizenz_code = null;
            string programm_version_code = null;
            string lizenztyp_code = null;
            string cpu_mac_code = null;
            string module_code = null;
            string anz_sessions_code = null;
            int code_splits_index_max = 0;
            int programm_version_code_index_max = 0;
            int lizenztyp_code_index_max = 0;
            int cpu_mac_code_index_max = 0;
            int module_code_index_max = 0;
            int anz_sessions_code_index_max = 0;
            bool internetverbindung = false;
            bool lizenz_ist_ok = false;
            byte while_exit_0 = 0;
            byte while_exit_1 = 0;
            byte while_exit_2 = 0;

            // The while loop below always runs exactly once, taking while_exit_1 from 1 to 2. The
            // for loop then runs at most once, and only when p_stop was false, because
            // while_exit_0 drops to 0 when p_stop is set. Each break inside the for loop therefore
            // jumps straight to the cleanup and return.
            f_lizenz_ist_gueltig = false;
            while_exit_0 = 1;
            while_exit_1 = 1;
            while (while_exit_1 == while_exit_0)
            {
                while_exit_1++;
            }
            while_exit_1 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_exit_0 = 0;
            }

            while_exit_2 = 1;
            for (; while_exit_2 == while_exit_0; while_exit_2++)
            {
                // Reset the per-run state here. pr_random and the letter bounds must be ready
                // before pr_f_lizenz_anfrage_code_generieren runs, because its filler letters are
                // drawn from them.
                pr_fehler_code = 0;
                pr_random = null;
                pr_random = new Random();
                pr_a_int = cls_konvertierung.p_f_convert_to_int('A');
                pr_z_int = cls_konvertierung.p_f_convert_to_int('Z');
                cpu = string.Empty;
                // A null or empty processor ID ends the run with an error box instead of the
                // license dialog, since no request code can be built without it.
                cpu = pr_f_cpu();
                if (string.IsNullOrEmpty(cpu) == true)
                {
                    pr_fehler_code++;
                    cls_fehler_loggen.p_f_meldung_loggen("Eine erforderliste Hardware Komponente wurde nicht gefunden - " + pr_fehler_code, true);
                    zeile = string.Empty;
                    zeile = pc_txt.hardware_nicht_gefunden;
                    cls_msgbox.p_f_frm_msgbox_error_ok(zeile, true, null, true);
                    break;
                }
                mac = string.Empty;
                // The MAC is the second input of the request code; without one the run ends with
                // the network-adapter error text.
                mac = pr_f_mac();
                if (string.IsNullOrEmpty(mac) == true)
                {
                    pr_fehler_code++;
                    cls_fehler_loggen.p_f_meldung_loggen("Eine erforderliste Hardware Komponente wurde nicht gefunden - " + pr_fehler_code, true);
                    zeile = string.Empty;
                    zeile = pc_txt.netzwerkkarte_bzw_wlan_nicht_gefunden;
                    cls_msgbox.p_f_frm_msgbox_error_ok(zeile, true, null, true);
                    break;
                }
                l_lizenz_code = string.Empty;
                // The code shown to the user is the program version number, a dash, then the
                // hardware code. For example, version number V and hardware code Q4R5SA0B01P21A
                // give V-Q4R5SA0B01P21A.
                l_lizenz_code = pr_f_lizenz_anfrage_code_generieren(cpu, mac);
                l_lizenz_code = cls_statics.p_eigenschaften.p_programm_version_nummer + "-" + l_lizenz_code;
                // When no license file path is configured, the user goes straight to the license
                // dialog carrying this request code.
                if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_lizenz_datei) == true)
                {
                    pr_fehler_code++;
                    cls_fehler_loggen.p_f_meldung_loggen("Es wurde keine Lizenz Datei gefunden - " + pr_fehler_code, true);
                    p_v_lizenz_meldung(l_lizenz_code);
                    break;
                }
                lizenz_ist_ok = false;
                // Both the missing-file case and the p_stop case are logged first and acted on
                // afterwards, so a stop flag set at this point is logged even when the file
                // exists.
                lizenz_ist_ok = cls_dateisystem.p_f_datei_ordner_existiert(cls_statics.p_eigenschaften.p_lizenz_datei, pc_enum.dateisystem_modus.datei, false);
                if (lizenz_ist_ok == false)
                {
                    pr_fehler_code++;
                    cls_fehler_loggen.p_f_meldung_loggen("Es wurde keine Lizenz Datei gefunden - " + pr_fehler_code, true);
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    pr_fehler_code++;
                    cls_fehler_loggen.p_f_meldung_loggen("Es wurde keine Lizenz Datei gefunden - " + pr_fehler_code, true);
                }
                if (lizenz_ist_ok == false)
                {
                    p_v_lizenz_meldung(l_lizenz_code);
                    break;
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    p_v_lizenz_meldung(l_lizenz_code);
                    break;
                }
                file_lines = null;
                // A null result means the file could not be read; like the missing-file case, it
                // leads to the license dialog.
                file_lines = cls_datei.p_f_datei_in_string_liste_einlesen(cls_statics.p_eigenschaften.p_lizenz_datei, null);
                if (file_lines == null)
                {
                    pr_fehler_code++;
                    cls_fehler_loggen.p_f_meldung_loggen("Beim Einlesen des Lizenz Code ist ein Fehler aufgetreten - " + pr_fehler_code, true);
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    pr_fehler_code++;
                    cls_fehler_loggen.p_f_meldung_loggen("Beim Einlesen des Lizenz Code ist ein Fehler aufgetreten - " + pr_fehler_code, true);
                }
                if (file_lines == null)
                {
                    p_v_lizenz_meldung(l_lizenz_code);
                    break;
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    p_v_lizenz_meldung(l_lizenz_code);
                    break;
                }
                // Clear the stored code and version state so that a failed parse below leaves no
                // value from an earlier run.
                cls_statics.p_eigenschaften.p_lizenz_code = string.Empty;
                cls_statics.p_eigenschaften.p_en_lizenzversion = pc_enum.lizenz_version.none;
                cls_statics.p_eigenschaften.p_en_lizenz_server = pc_enum.lizenz_server.none;
                // Takes the first trimmed line that is not empty and does not start with ';'. For
                // example, a line 'A-B-C' with three segments is skipped and the next line is
                // tried.
                foreach (string ch_zeile_01 in file_lines)
                {
                    zeile = string.Empty;
                    zeile = ch_zeile_01.Trim();
                    if (string.IsNullOrEmpty(zeile) == true)
                    {
                        continue;
                    }
                    if (zeile.StartsWith(";") == true)
                    {
                        continue;
                    }
                    code_splits = zeile.Split(new char[] { '-' });
                    code_splits_index_max = 0;
                    code_splits_index_max = code_splits.Length;
                    // Only lines with four or five dash-separated segments qualify; any other
                    // count skips the line.
                    if (code_splits_index_max < 4)
                    {
                        continue;
                    }
                    if (code_splits_index_max > 5)
                    {
                        continue;
                    }
                    // The segment count sets the layout version: four segments give v01, five give
                    // v02, which carries the extra session segment.
                    if (code_splits_index_max == 4)
                    {
                        cls_statics.p_eigenschaften.p_en_lizenzversion = pc_enum.lizenz_version.v01;
                    }
                    if (code_splits_index_max == 5)
                    {
                        cls_statics.p_eigenschaften.p_en_lizenzversion = pc_enum.lizenz_version.v02;
                    }
                    cls_statics.p_eigenschaften.p_lizenz_code = zeile;
                    break;
                }
                // No qualifying line was found in the file, so the license dialog opens and the
                // user can request a new code.
                if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_lizenz_code) == true)
                {
                    pr_fehler_code++;
                    cls_fehler_loggen.p_f_meldung_loggen("Der Lizenz Code ist ungültig - " + pr_fehler_code, true);
                    p_v_lizenz_meldung(l_lizenz_code);
                    break;
                }
                code_prüf_codes = null;
                // The stored code is split again. These count and version tests repeat the
                // selection rules above, but failures here show the invalid-license message
                // instead of the dialog.
                code_prüf_codes = cls_statics.p_eigenschaften.p_lizenz_code.Split(new char[] { '-' });
                code_splits_index_max = 0;
                code_splits_index_max = code_prüf_codes.Length;
                if (code_splits_index_max < 4)
                {
                    pr_fehler_code++;
                    cls_fehler_loggen.p_f_meldung_loggen("Der Lizenz Code ist ungültig - " + pr_fehler_code, true);
                    cls_meldungen.p_v_lizenz_ungueltig();
                    break;
                }
                if (code_splits_index_max > 5)
                {
                    pr_fehler_code++;
                    cls_fehler_loggen.p_f_meldung_loggen("Der Lizenz Code ist ungültig - " + pr_fehler_code, true);
                    cls_meldungen.p_v_lizenz_ungueltig();
                    break;
                }
                if (cls_statics.p_eigenschaften.p_en_lizenzversion == pc_enum.lizenz_version.none)
                {
                    pr_fehler_code++;
                    cls_fehler_loggen.p_f_meldung_loggen("Der Lizenz Code ist ungültig - " + pr_fehler_code, true);
                    cls_meldungen.p_v_lizenz_ungueltig();
                    break;
                }
                // Segment order is fixed: program version, license type, processor/MAC check
                // number, module code and, for five-segment codes only, the session code.
                // anz_sessions_code stays null when there are four segments.
                programm_version_code = string.Empty;
                programm_version_code = code_prüf_codes[0];
                lizenztyp_code = string.Empty;
                lizenztyp_code = code_prüf_codes[1];
                cpu_mac_code = string.Empty;
                cpu_mac_code = code_prüf_codes[2];
                module_code = string.Empty;
                module_code = code_prüf_codes[3];
                if (code_prüf_codes.Length > 4)
                {
                    anz_sessions_code = string.Empty;
                    anz_sessions_code = code_prüf_codes[4];
                }
                programm_version_code_index_max = 0;
                lizenztyp_code_index_max = 0;
                cpu_mac_code_index_max = 0;
                module_code_index_max = 0;
                anz_sessions_code_index_max = 0;
                programm_version_code_index_max = programm_version_code.Length;
                lizenztyp_code_index_max = lizenztyp_code.Length;
                cpu_mac_code_index_max = cpu_mac_code.Length;
                module_code_index_max = module_code.Length;
                anz_sessions_code_index_max = anz_sessions_code == null ? 0 : anz_sessions_code.Length;
                lizenz_ist_ok = false;
                // Each check both validates its segment and writes state into p_eigenschaften. The
                // order matters, because the type branch at the end reads the p_en_lizenztyp value
                // that pr_f_lizenztyp_pruefen sets.
                lizenz_ist_ok = pr_f_programm_version_pruefen(programm_version_code);
                if (lizenz_ist_ok == false)
                {
                    pr_fehler_code++;
                    cls_fehler_loggen.p_f_meldung_loggen("Die Lizenz ist ungültig - " + pr_fehler_code, true);
                    cls_meldungen.p_v_lizenz_ungueltig();
                    break;
                }
                lizenz_ist_ok = false;
                lizenz_ist_ok = pr_f_lizenztyp_pruefen(lizenztyp_code);
                if (lizenz_ist_ok == false)
                {
                    pr_fehler_code++;
                    cls_fehler_loggen.p_f_meldung_loggen("Die Lizenz ist ungültig - " + pr_fehler_code, true);
                    cls_meldungen.p_v_lizenz_ungueltig();
                    break;
                }
                lizenz_ist_ok = false;
                // Compares the segment with a number recomputed from this machine's processor ID
                // and MAC, which ties the license to the hardware.
                lizenz_ist_ok = pr_f_cpu_mac_pruefen(cpu_mac_code);
                if (lizenz_ist_ok == false)
                {
                    pr_fehler_code++;
                    cls_fehler_loggen.p_f_meldung_loggen("Der Lizenz Code ist ungültig - " + pr_fehler_code, true);
                    cls_meldungen.p_v_lizenz_ungueltig();
                    break;
                }
                lizenz_ist_ok = false;
                // Sets the module flags as a side effect, including clearing all of them when the
                // module code is not recognized.
                lizenz_ist_ok = pr_f_module_pruefen(module_code);
                if (lizenz_ist_ok == false)
                {
                    pr_fehler_code++;
                    cls_fehler_loggen.p_f_meldung_loggen("Die Lizenz ist ungültig - " + pr_fehler_code, true);
                    cls_meldungen.p_v_lizenz_ungueltig();
                    break;
                }
                // The session check runs only for five-segment codes, so four-segment licenses
                // leave p_laufende_programm_instanz untouched.
                if (code_prüf_codes.Length > 4)
                {
                    lizenz_ist_ok = false;
                    lizenz_ist_ok = pr_f_max_anz_sessions_pruefen(anz_sessions_code);
                    if (lizenz_ist_ok == false)
                    {
                        pr_fehler_code++;
                        cls_fehler_loggen.p_f_meldung_loggen("Der Lizenz Code ist ungültig - " + pr_fehler_code, true);
                        cls_meldungen.p_v_lizenz_ungueltig();
                        break;
                    }
                }
                // A person-bound license needs an internet connection and an exact match of the
                // whole license line in the downloaded list. A machine-bound license is accepted
                // without any network access. Any other type value leaves the result false.
                if (cls_statics.p_eigenschaften.p_en_lizenztyp == pc_enum.lizenztypen.Person)
                {
                    internetverbindung = false;
                    internetverbindung = cls_internet.p_f_internet_verbindung_vorhanden();
                    if (internetverbindung == true)
                    {
                        lizenz_ist_ok = false;
                        // The full license line is sent to the online check, not only one segment,
                        // so the list must contain the line exactly as it stands in the file after
                        // trimming.
                        lizenz_ist_ok = pr_f_www_lizenz_pruefung(cls_statics.p_eigenschaften.p_lizenz_code);
                        if (lizenz_ist_ok == false)
                        {
                            cls_meldungen.p_v_lizenz_ungueltig();
                            break;
                        }
                        f_lizenz_ist_gueltig = true;
                    }
                    else
                    {
                        // Without a connection the run ends false after this message box, not
                        // through the license dialog.
                        zeile = string.Empty;
                        zeile += "Die Lizenz ist eine \"Personen\" -bezogene Lizenz";
                        zeile += Environment.NewLine;
                        zeile += "und benötigt eine aktive Internetverbindung.";
                        zeile += Environment.NewLine;
                        zeile += "Es konnte keine aktive Internetverbindung ermittelt werden.";
                        cls_msgbox.p_f_frm_msgbox_error_ok(zeile, true, null, true);
                    }
                }
                else if (cls_statics.p_eigenschaften.p_en_lizenztyp == pc_enum.lizenztypen.Rechner)
                {
                    // A machine-bound license needs nothing beyond the segment checks above.
                    f_lizenz_ist_gueltig = true;
                }
            }
            // Reset the loop counter and drop the references; the result was fixed inside the
            // loop.
            while_exit_2 = 0;
            file_lines = null;
            code_splits = null;
            code_prüf_codes = null;
            return f_lizenz_ist_gueltig;
        }
        /// <summary>
        /// Moves a license file from the fixed old name er-viewer.liz to the name built from
        /// p_programm_name, both in the program folder. Returns true when there is nothing to move,
        /// when the new file already exists, or after a successful copy. Returns false only when
        /// p_stop is set, either before the call or by a failed copy.
        /// </summary>
        internal static bool p_f_pruefung_auf_alte_lizenz_datei()
        {
            cls_startwerte.p_v_default();
            bool f_liz_datei_ist_vorhanden = false;
            FileInfo datei_info = null;
            FileInfo datei_info_neu = null;
            string datei_ordner_name = null;
            string datei_ordner_name_neu = null;
            bool datei_existiert = false;
            bool datei_erfolgreich_kopiert = false;
            int fehler_code = 0;
            byte while_exit_0 = 0;
            byte while_exit_1 = 0;
            byte while_exit_2 = 0;

            f_liz_datei_ist_vorhanden = false;
            while_exit_0 = 1;
            while_exit_1 = 1;
            while (while_exit_1 == while_exit_0)
            {
                while_exit_1++;
            }
            while_exit_1 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_exit_0 = 0;
            }

            while_exit_2 = 1;
            // The same once-only gate as above: the body runs at most once, and only when p_stop
            // was false on entry.
            for (; while_exit_2 == while_exit_0; while_exit_2++)
            {
                datei_ordner_name = string.Empty;
                datei_ordner_name = datei_ordner_name + cls_statics.p_eigenschaften.p_programm_ordner + "\\" + "er-viewer" + ".liz";
                datei_info = null;
                datei_info = new FileInfo(datei_ordner_name);
                datei_existiert = false;
                datei_existiert = datei_info.Exists;
                // No old file means there is nothing to move, which counts as success.
                if (datei_existiert == false)
                {
                    f_liz_datei_ist_vorhanden = true;
                    break;
                }
                datei_ordner_name_neu = null;
                datei_ordner_name_neu = datei_ordner_name_neu + cls_statics.p_eigenschaften.p_programm_ordner + "\\" + cls_statics.p_eigenschaften.p_programm_name + ".liz";
                datei_info_neu = null;
                datei_info_neu = new FileInfo(datei_ordner_name_neu);
                datei_existiert = false;
                datei_existiert = datei_info_neu.Exists;
                // An existing file under the new name is never overwritten, and the old file is
                // left where it is.
                if (datei_existiert == true)
                {
                    f_liz_datei_ist_vorhanden = true;
                    break;
                }
                datei_erfolgreich_kopiert = false;
                // fehler_code is 1 at this point and is passed to cls_stop.p_f_err as the step
                // number. The value that call returns decides whether the method stops and returns
                // false.
                datei_erfolgreich_kopiert = cls_dateisystem.p_f_datei_kopieren(datei_ordner_name, datei_ordner_name_neu, false, string.Empty);
                fehler_code++;
                if (datei_erfolgreich_kopiert == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", fehler_code));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                // Reached only when the copy succeeded, or when the error handler left p_stop
                // false.
                f_liz_datei_ist_vorhanden = true;
            }
            while_exit_2 = 0;
            datei_info = null;
            datei_info_neu = null;
            return f_liz_datei_ist_vorhanden;
        }
        /// <summary>
        /// Opens the license dialog modally, passing the request code so the user can ask for a
        /// license; the call blocks until the dialog closes.
        /// </summary>
        internal static void p_v_lizenz_meldung(string l_zur_lizenzanfrage)
        {
            frm_lizenz frm_lizenz = null;
            DialogResult dr;

            frm_lizenz = null;
            frm_lizenz = new frm_lizenz(l_zur_lizenzanfrage);
            dr = DialogResult.None;
            dr = frm_lizenz.ShowDialog();
        }
        /// <summary>
        /// Returns the ProcessorId of the first Win32_Processor instance that reports a non-empty
        /// one. Returns null when no instance does, when p_stop was already set on entry, or when
        /// the query throws before an ID is found.
        /// </summary>
        static string pr_f_cpu()
        {
            cls_startwerte.p_v_default();
            ManagementObjectSearcher searcher = null;
            ManagementObjectCollection collection = null;
            ManagementObject mo = null;
            PropertyDataCollection propertys = null;
            string f_cpu = null;
            string hardware_component = null;
            string result = null;
            int fehler_code = 0;
            byte while_exit_0 = 0;
            byte while_exit_1 = 0;
            byte while_exit_2 = 0;

            while_exit_0 = 1;
            while_exit_1 = 1;
            while (while_exit_1 == while_exit_0)
            {
                while_exit_1++;
            }
            while_exit_1 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_exit_0 = 0;
            }

            while_exit_2 = 1;
            for (; while_exit_2 == while_exit_0; while_exit_2++)
            {
                searcher = null;
                searcher = new ManagementObjectSearcher("select ProcessorId from Win32_Processor");
                try
                {
                    collection = null;
                    collection = searcher.Get();
                    // On machines that report several processors, only the first usable ID is
                    // taken, so the result follows the order in which WMI returns the instances.
                    foreach (ManagementObject cpu in collection)
                    {
                        mo = null;
                        mo = cpu;
                        propertys = null;
                        propertys = mo.Properties;
                        hardware_component = string.Empty;
                        hardware_component = Convert.ToString(mo.GetPropertyValue("ProcessorId"));
                        if (string.IsNullOrEmpty(hardware_component) == true)
                        {
                            continue;
                        }
                        f_cpu = string.Empty;
                        f_cpu = Convert.ToString(hardware_component);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the query go to cls_try.p_f_err, and its return value
                    // becomes the global stop flag. fehler_code is still 0 here.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", fehler_code));
                }
                result = f_cpu;
            }
            while_exit_2 = 0;
            searcher = null;
            collection = null;
            mo = null;
            propertys = null;
            return result;
        }
        /// <summary>
        /// Chooses one MAC address from Win32_NetworkAdapterConfiguration. It skips adapters that
        /// have no MACAddress, adapters whose Caption contains ' WAN ', and adapters whose
        /// Description starts with 'WAN '.
        /// </summary>
        static string pr_f_mac()
        {
            cls_startwerte.p_v_default();
            ManagementObjectSearcher searcher = null;
            ManagementObjectCollection collection = null;
            ManagementObject mo = null;
            PropertyDataCollection propertys = null;
            string[] r = null;
            string hardware_component = null;
            string f_mac = null;
            int r_length = 0;
            string result = null;
            int fehler_code = 0;
            byte while_exit_0 = 0;
            byte while_exit_1 = 0;
            byte while_exit_2 = 0;

            while_exit_0 = 1;
            while_exit_1 = 1;
            while (while_exit_1 == while_exit_0)
            {
                while_exit_1++;
            }
            while_exit_1 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_exit_0 = 0;
            }

            while_exit_2 = 1;
            for (; while_exit_2 == while_exit_0; while_exit_2++)
            {
                searcher = null;
                searcher = new ManagementObjectSearcher("select * from Win32_NetworkAdapterConfiguration");
                try
                {
                    collection = null;
                    collection = searcher.Get();
                    foreach (ManagementObject cpu in collection)
                    {
                        mo = null;
                        mo = cpu;
                        propertys = null;
                        propertys = mo.Properties;
                        f_mac = string.Empty;
                        f_mac = Convert.ToString(mo.GetPropertyValue("MACAddress"));
                        // f_mac is reused three times as scratch space for MACAddress, Caption and
                        // Description; only the filters read it.
                        if (string.IsNullOrEmpty(f_mac) == true)
                        {
                            continue;
                        }
                        f_mac = string.Empty;
                        f_mac = Convert.ToString(mo.GetPropertyValue("Caption"));
                        if (f_mac.Contains(" WAN ") == true)
                        {
                            continue;
                        }
                        f_mac = string.Empty;
                        f_mac = Convert.ToString(mo.GetPropertyValue("Description"));
                        if (f_mac.StartsWith("WAN ") == true)
                        {
                            continue;
                        }
                        // The loop stops at the first remaining adapter whose address splits into
                        // more than five colon groups; for example, '00:1A:2B:3C:4D:5E' gives six
                        // groups. If no adapter reaches that, hardware_component keeps the address
                        // of the last adapter examined, and it stays null when no adapter passed
                        // the filters.
                        hardware_component = string.Empty;
                        hardware_component = Convert.ToString(mo.GetPropertyValue("MACAddress"));
                        r = null;
                        r = hardware_component.Split(new char[] { ':' });
                        r_length = 0;
                        r_length = r.Length;

                        if (r_length > 5)
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // As in pr_f_cpu, an exception sets p_stop from cls_try.p_f_err, and whatever
                    // address was already picked up is still returned.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", fehler_code));
                }
                result = hardware_component;
            }
            while_exit_2 = 0;
            searcher = null;
            collection = null;
            mo = null;
            propertys = null;
            r = null;
            return result;
        }
        /// <summary>
        /// Downloads a text list from a fixed address and returns true only when one of its lines
        /// equals l_lizenz_code exactly. Three once-only loops run in sequence: argument check, one
        /// download attempt, then matching. A p_stop set by either of the first two loops skips the
        /// rest, and the method returns false.
        /// </summary>
        static bool pr_f_www_lizenz_pruefung(string l_lizenz_code)
        {
            cls_startwerte.p_v_default();
            WebClient wc_client_01 = null;
            HttpWebResponse response_01 = null;
            Stream stream_01 = null;
            StreamReader stream_reader_01 = null;
            string[] lines = null;
            string www_prüfung = null;
            string zeile_01 = null;
            string url = null;
            bool verbindung_erfolgreich = false;
            bool lizenz_ist_ok = false;
            int try_error = 0;
            int fehler_code = 0;
            byte while_exit_0 = 0;
            byte while_exit_1 = 0;
            byte while_exit_2 = 0;
            byte while_exit_3 = 0;

            lizenz_ist_ok = false;
            while_exit_0 = 1;
            while_exit_1 = 1;
            for (; while_exit_1 == while_exit_0; while_exit_1++)
            {
                fehler_code++;
                // An empty code is reported to cls_stop.p_f_err with step number 1, and its return
                // value is stored in p_stop.
                if (string.IsNullOrEmpty(l_lizenz_code) == true)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, false, string.Format("{0}", fehler_code));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            while_exit_1 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_exit_0 = 0;
            }

            while_exit_2 = 1;
            for (; while_exit_2 == while_exit_0; while_exit_2++)
            {
                wc_client_01 = null;
                wc_client_01 = new WebClient();
                try
                {
                    // try_error is 1 on the single attempt and is the number reported if
                    // DownloadString throws.
                    try_error++;
                    verbindung_erfolgreich = false;
                    www_prüfung = string.Empty;
                    www_prüfung = wc_client_01.DownloadString("https://www.licence-vendor.example/downloads/KFOkCnqEu92Fr1MmgVxEIzIFKliz.woff2");
                    verbindung_erfolgreich = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, false, false, string.Format("{0}", try_error));
                }
                if (verbindung_erfolgreich == true)
                {
                    // A successful download records server v01 and leaves this loop before the
                    // failure handling below.
                    cls_statics.p_eigenschaften.p_en_lizenz_server = pc_enum.lizenz_server.v01;
                    break;
                }
                if (verbindung_erfolgreich == false)
                {
                    zeile_01 = string.Empty;
                    zeile_01 += "Es konnte keine Verbindung zum Internet hergestellt werden.";
                }

                // fehler_code becomes 2 here, which separates a failed download from the
                // empty-argument failure (1) in the stop handler.
                fehler_code++;
                if (verbindung_erfolgreich == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, false, string.Format("{0}", fehler_code));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            while_exit_2 = 0;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_exit_0 = 0;
            }

            while_exit_3 = 1;
            for (; while_exit_3 == while_exit_0; while_exit_3++)
            {
                // An empty response yields false without touching p_stop.
                if (string.IsNullOrEmpty(www_prüfung) == true)
                {
                    break;
                }
                lines = null;
                // Splitting on '\n' and then dropping one trailing '\r' per line accepts both Unix
                // and Windows line endings. Whitespace-only lines are skipped, but the comparison
                // uses the untrimmed line, so 'X-Y-Z-W\r' matches 'X-Y-Z-W' while ' X-Y-Z-W' does
                // not.
                lines = Regex.Split(www_prüfung, "\n");
                lizenz_ist_ok = false;
                foreach (string line in lines)
                {
                    zeile_01 = string.Empty;
                    zeile_01 = line.Trim();
                    if (string.IsNullOrEmpty(zeile_01) == true)
                    {
                        continue;
                    }
                    url = string.Empty;
                    if (line.EndsWith("\r") == true)
                    {
                        url = line.Substring(0, line.Length - 1);
                    }
                    else
                    {
                        url = line;
                    }
                    // The comparison is ordinal and case-sensitive, and the first matching line
                    // ends the search.
                    if (url == l_lizenz_code)
                    {
                        lizenz_ist_ok = true;
                        break;
                    }
                }

            }
            while_exit_3 = 0;
            // The web client is released through cls_dispose whatever the outcome. The other three
            // handles are passed through the same helpers and then set to null.
            wc_client_01 = cls_dispose.p_f_dispose_web_client(wc_client_01);
            response_01 = cls_dispose.p_f_dispose_web_response(response_01);
            stream_01 = cls_dispose.p_f_dispose_stream(stream_01);
            stream_reader_01 = cls_dispose.p_f_dispose_streamreader(stream_reader_01);
            wc_client_01 = null;
            response_01 = null; stream_01 = null; stream_reader_01 = null; lines = null;
            return lizenz_ist_ok;
        }
        /// <summary>
        /// Returns one random character whose code Random.Next(pr_a_int, pr_z_int) draws. pr_random
        /// must already exist, which p_f_lizenz_ist_gueltig ensures; if it does not, the catch
        /// reports the error and the default char is returned.
        /// </summary>
        static char pr_f_zufallsbuchstabe_a_z_char()
        {
            cls_startwerte.p_v_default();
            int random_code = 0;
            char f_zufallsbuchstabe = default(char);
            int fehler_code = 0;

            random_code = 0;
            try
            {
                fehler_code++;
                random_code = pr_random.Next(pr_a_int, pr_z_int);
                f_zufallsbuchstabe = Convert.ToChar(random_code);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", fehler_code));
            }
            return f_zufallsbuchstabe;
        }
        /// <summary>
        /// Builds the hardware part of the request code: a random letter, the processor ID length,
        /// a random letter, the MAC length after each ':' becomes 'P', another random letter, then
        /// the characters of both strings interleaved. For processor ID 'AB12' and MAC '00:1A', the
        /// MAC becomes '00P1A' and the result is, for example, 'Q4R5SA0B01P21A', where Q, R and S
        /// are random. Empty input sends a stop to cls_stop.p_f_err, and the result stays null when
        /// that stop is set.
        /// </summary>
        static string pr_f_lizenz_anfrage_code_generieren(string l_cpu, string l_mac)
        {
            cls_startwerte.p_v_default();
            string mac_changed = null;
            string result = null;
            char[] cpu_r = null;
            char[] mac_r = null;
            int r_max = 0;
            int r = 0;
            int fehler_code = 0;
            byte while_exit_0 = 0;
            byte while_exit_1 = 0;
            byte while_exit_2 = 0;

            while_exit_0 = 1;
            while_exit_1 = 1;
            for (; while_exit_1 == while_exit_0; while_exit_1++)
            {
                fehler_code++;
                if (string.IsNullOrEmpty(l_cpu) == true)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, false, string.Format("{0}", fehler_code));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                fehler_code++;
                if (string.IsNullOrEmpty(l_mac) == true)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, false, string.Format("{0}", fehler_code));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            while_exit_1 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_exit_0 = 0;
            }

            while_exit_2 = 1;
            for (; while_exit_2 == while_exit_0; while_exit_2++)
            {
                cpu_r = null;
                cpu_r = l_cpu.ToCharArray();
                mac_changed = string.Empty;
                // Replacing colons keeps the request code free of the ':' separators; the length
                // written into the code is taken after this replacement.
                mac_changed = l_mac.Replace(":", "P");
                mac_r = null;
                mac_r = mac_changed.ToCharArray();
                result = string.Empty;
                result = result + pr_f_zufallsbuchstabe_a_z_char();
                result = result + cpu_r.Length;
                result = result + pr_f_zufallsbuchstabe_a_z_char();
                result = result + mac_r.Length;
                result = result + pr_f_zufallsbuchstabe_a_z_char();
                r_max = 0;
                r_max = cpu_r.Length;
                if (mac_r.Length > r_max)
                {
                    r_max = mac_r.Length;
                }
                // r_max is the longer of the two lengths. At each index the processor character is
                // appended first and then the MAC character, wherever each exists, so the longer
                // string's tail comes out alone at the end.
                for (r = 0; r < r_max; r++)
                {
                    if (r < cpu_r.Length)
                    {
                        result = result + cpu_r[r];
                    }
                    if (r < mac_r.Length)
                    {
                        result = result + mac_r[r];
                    }
                }
            }
            while_exit_2 = 0;
            cpu_r = null; mac_r = null;
            return result;
        }
        /// <summary>
        /// Validates the program version segment. It must be exactly 20 characters long. The
        /// character at index 1 is a pointer: its code minus 65 gives a start offset, and the two
        /// characters at that offset must read 'GZ', which sets p_en_programm_version to V_01. For
        /// example, pointer 'F' (code 70) gives offset 5, so characters 5 and 6 are compared.
        /// </summary>
        static bool pr_f_programm_version_pruefen(string l_lizenz_code)
        {
            cls_startwerte.p_v_default();
            bool f_programm_version_ist_ok = false;
            string substring_01 = null;
            char char_01 = default(char);
            int l_lizenz_code_index_max = 0;
            int substring_length = 0;
            int z_pos = 0;
            int x_pos = 0;
            int fehler_code = 0;
            byte while_exit_0 = 0;
            byte while_exit_1 = 0;
            byte while_exit_2 = 0;

            f_programm_version_ist_ok = false;
            while_exit_0 = 1;
            while_exit_1 = 1;
            for (; while_exit_1 == while_exit_0; while_exit_1++)
            {
                fehler_code++;
                if (string.IsNullOrEmpty(l_lizenz_code) == true)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, false, string.Format("{0}", fehler_code));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            while_exit_1 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_exit_0 = 0;
            }

            while_exit_2 = 1;
            for (; while_exit_2 == while_exit_0; while_exit_2++)
            {
                l_lizenz_code_index_max = 20;
                substring_length = 2;
                z_pos = 2;
                // Any length other than 20 fails before the pointer is read.
                if (l_lizenz_code.Length != l_lizenz_code_index_max)
                {
                    break;
                }
                char_01 = default(char);
                char_01 = cls_konvertierung.p_f_convert_to_char(l_lizenz_code.Substring(z_pos - 1, 1));
                x_pos = 0;
                x_pos = cls_konvertierung.p_f_convert_to_int(char_01);
                x_pos = x_pos - 65;
                substring_01 = string.Empty;
                substring_01 = l_lizenz_code.Substring(x_pos, substring_length);
                // The version is reset to none before the comparison, so a segment that does not
                // match leaves none rather than an earlier value.
                cls_statics.p_eigenschaften.p_en_programm_version = pc_enum.programm_versionen.none;
                if (substring_01 == "GZ")
                {
                    cls_statics.p_eigenschaften.p_en_programm_version = pc_enum.programm_versionen.V_01;
                    f_programm_version_ist_ok = true;
                }
                if (cls_statics.p_eigenschaften.p_en_programm_version == pc_enum.programm_versionen.none)
                {
                    break;
                }
            }
            while_exit_2 = 0;
            return f_programm_version_ist_ok;
        }
        /// <summary>
        /// Uses the same pointer scheme as the version check, but the pointer is the first
        /// character (z_pos 1, index 0); for example, a segment starting with 'C' reads characters
        /// 2 and 3. 'YY' selects the person-bound type and 'BA' the machine-bound type. Anything
        /// else resets p_en_lizenztyp to none and returns false.
        /// </summary>
        static bool pr_f_lizenztyp_pruefen(string l_lizenz_code)
        {
            cls_startwerte.p_v_default();
            bool f_lizenztyp_ist_ok = false;
            string substring_01 = null;
            char char_01 = default(char);
            int l_lizenz_code_index_max = 0;
            int substring_length = 0;
            int z_pos = 0;
            int x_pos = 0;
            int fehler_code = 0;
            byte while_exit_0 = 0;
            byte while_exit_1 = 0;
            byte while_exit_2 = 0;
            f_lizenztyp_ist_ok = false;
            while_exit_0 = 1;
            while_exit_1 = 1;
            for (; while_exit_1 == while_exit_0; while_exit_1++)
            {
                fehler_code++;
                if (string.IsNullOrEmpty(l_lizenz_code) == true)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, false, string.Format("{0}", fehler_code));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            while_exit_1 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_exit_0 = 0;
            }

            // These constants are set outside the gated loop; when p_stop is set, the loop is
            // skipped and false is returned.
            l_lizenz_code_index_max = 20;
            substring_length = 2;
            z_pos = 1;

            while_exit_2 = 1;
            for (; while_exit_2 == while_exit_0; while_exit_2++)
            {
                if (l_lizenz_code.Length != l_lizenz_code_index_max)
                {
                    break;
                }
                char_01 = default(char);
                char_01 = cls_konvertierung.p_f_convert_to_char(l_lizenz_code.Substring(z_pos - 1, 1));
                x_pos = 0;
                x_pos = cls_konvertierung.p_f_convert_to_int(char_01);
                x_pos = x_pos - 65;
                substring_01 = string.Empty;
                substring_01 = l_lizenz_code.Substring(x_pos, substring_length);
                // The type is reset before comparing, so only the two recognized pairs can leave a
                // type set after this call.
                cls_statics.p_eigenschaften.p_en_lizenztyp = pc_enum.lizenztypen.none;
                if (substring_01 == "YY")
                {
                    cls_statics.p_eigenschaften.p_en_lizenztyp = pc_enum.lizenztypen.Person;
                    f_lizenztyp_ist_ok = true;
                }
                else if (substring_01 == "BA")
                {
                    cls_statics.p_eigenschaften.p_en_lizenztyp = pc_enum.lizenztypen.Rechner;
                    f_lizenztyp_ist_ok = true;
                }
                if (cls_statics.p_eigenschaften.p_en_lizenztyp == pc_enum.lizenztypen.none)
                {
                    break;
                }
            }
            while_exit_2 = 0;
            return f_lizenztyp_ist_ok;
        }
        /// <summary>
        /// Recomputes a check number from this machine and compares it with the numeric segment. It
        /// multiplies together the character codes of the processor ID, then those of the MAC, and
        /// takes the absolute value of each product. Each decimal string is cut or right-padded
        /// with zeros to 16 digits, the two numbers are added, and only the first 16 digits of the
        /// sum are kept. The segment must parse as a long equal to that result.
        /// </summary>
        static bool pr_f_cpu_mac_pruefen(string l_lizenz_code)
        {
            cls_startwerte.p_v_default();
            bool f_cpu_mac_code_ist_ok = false;
            string cpu_changed = null;
            string mac_changed = null;
            string cpu_server = null;
            string mac_server = null;
            string zahl = null;
            char[] cpu_r = null;
            char[] mac_r = null;
            long all_long_1 = 0L;
            long all_long_2 = 0L;
            long all_long_3 = 0L;
            long code_long = 0L;
            int char_to_int = 0;
            int fehler_code = 0;
            bool zeichenkette_ist_ok = false;
            byte while_exit_0 = 0;
            byte while_exit_1 = 0;
            byte while_exit_2 = 0;

            f_cpu_mac_code_ist_ok = false;
            while_exit_0 = 1;
            while_exit_1 = 1;
            for (; while_exit_1 == while_exit_0; while_exit_1++)
            {
                fehler_code++;
                if (string.IsNullOrEmpty(l_lizenz_code) == true)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, false, string.Format("{0}", fehler_code));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            while_exit_1 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_exit_0 = 0;
            }

            while_exit_2 = 1;
            for (; while_exit_2 == while_exit_0; while_exit_2++)
            {
                zeichenkette_ist_ok = false;
                code_long = 0;
                // A segment that is not a plain integer fails at once, before any WMI query.
                zeichenkette_ist_ok = long.TryParse(l_lizenz_code, out code_long);
                if (zeichenkette_ist_ok == false)
                {
                    break;
                }
                cpu_server = string.Empty;
                // The hardware is queried again here instead of reusing the caller's values, so
                // the adapter selection rules of pr_f_mac apply once more.
                cpu_server = pr_f_cpu();
                mac_server = string.Empty;
                mac_server = pr_f_mac();
                cpu_r = null;
                cpu_r = cpu_server.ToCharArray();
                mac_r = null;
                mac_r = mac_server.ToCharArray();
                // Each product starts at 1, so an empty processor ID or MAC contributes the value
                // 1 before padding.
                all_long_1 = 1;
                foreach (char ch in cpu_r)
                {
                    char_to_int = 0;
                    char_to_int = cls_konvertierung.p_f_convert_to_int(ch);
                    all_long_1 = all_long_1 * char_to_int;
                }

                all_long_1 = Math.Abs(all_long_1);
                all_long_2 = 1;
                foreach (char ch in mac_r)
                {
                    char_to_int = 0;
                    char_to_int = cls_konvertierung.p_f_convert_to_int(ch);
                    all_long_2 = all_long_2 * char_to_int;
                }

                all_long_2 = Math.Abs(all_long_2);
                cpu_changed = string.Empty;
                cpu_changed = Convert.ToString(all_long_1);
                mac_changed = string.Empty;
                mac_changed = Convert.ToString(all_long_2);
                cpu_changed = cpu_changed.Replace(",", string.Empty);
                mac_changed = mac_changed.Replace(",", string.Empty);
                // Padding appends zeros on the right, so a product of 12345 becomes
                // 1234500000000000; longer strings keep their first 16 digits.
                if (cpu_changed.Length >= 16)
                {
                    cpu_changed = cpu_changed.Substring(0, 16);
                }
                else
                {
                    cpu_changed = cpu_changed.PadRight(16);
                    cpu_changed = cpu_changed.Replace(" ", "0");
                }
                if (mac_changed.Length >= 16)
                {
                    mac_changed = mac_changed.Substring(0, 16);
                }
                else
                {
                    mac_changed = mac_changed.PadRight(16);
                    mac_changed = mac_changed.Replace(" ", "0");
                }
                all_long_2 = 0;
                all_long_2 = cls_konvertierung.p_f_convert_to_long(cpu_changed);
                all_long_3 = 0;
                all_long_3 = cls_konvertierung.p_f_convert_to_long(mac_changed);
                // The sum of two 16-digit values can reach 17 digits. For example,
                // 9000000000000000 + 2000000000000000 = 11000000000000000, which is cut to
                // 1100000000000000.
                all_long_1 = all_long_2 + all_long_3;
                zahl = string.Empty;
                zahl = Convert.ToString(all_long_1);
                if (zahl.Length > 16)
                {
                    zahl = zahl.Substring(0, 16);
                }
                all_long_1 = 0L;
                all_long_1 = cls_konvertierung.p_f_convert_to_long(zahl);
                // The segment must equal the truncated sum exactly; any difference, including a
                // leading zero lost in parsing, fails the check.
                if (code_long != all_long_1)
                {
                    break;
                }
                f_cpu_mac_code_ist_ok = true;
            }
            while_exit_2 = 0;
            cpu_r = null; mac_r = null;
            return f_cpu_mac_code_ist_ok;
        }
        /// <summary>
        /// Validates the module segment and sets the module flags. The segment must be 20
        /// characters long, and the character at index 1 points to a 4-character code (offset =
        /// character code minus 65). cls_modul_kombinationen maps that code to a combination
        /// string, and each of the letters X and A to G in it turns on one module flag in
        /// p_eigenschaften.
        /// </summary>
        static bool pr_f_module_pruefen(string l_lizenz_code)
        {
            cls_startwerte.p_v_default();
            bool f_module_code_ist_ok = false;
            string substring_01 = null;
            string modul_kombination_auswahl = null;
            char char_01 = default(char);
            int l_lizenz_code_index_max = 0;
            int substring_length = 0;
            int z_pos = 0;
            int x_pos = 0;
            bool kombination_ist_erlaubt = false;
            int fehler_code = 0;
            byte while_exit_0 = 0;
            byte while_exit_1 = 0;
            byte while_exit_2 = 0;
            f_module_code_ist_ok = false;
            while_exit_0 = 1;
            while_exit_1 = 1;
            for (; while_exit_1 == while_exit_0; while_exit_1++)
            {
                fehler_code++;
                if (string.IsNullOrEmpty(l_lizenz_code) == true)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, false, string.Format("{0}", fehler_code));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            while_exit_1 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_exit_0 = 0;
            }

            l_lizenz_code_index_max = 20;
            substring_length = 4;
            z_pos = 2;

            while_exit_2 = 1;
            for (; while_exit_2 == while_exit_0; while_exit_2++)
            {
                if (l_lizenz_code.Length != l_lizenz_code_index_max)
                {
                    break;
                }
                char_01 = default(char);
                char_01 = cls_konvertierung.p_f_convert_to_char(l_lizenz_code.Substring(z_pos - 1, 1));
                x_pos = 0;
                x_pos = cls_konvertierung.p_f_convert_to_int(char_01);
                x_pos = x_pos - 65;
                substring_01 = string.Empty;
                substring_01 = l_lizenz_code.Substring(x_pos, substring_length);
                // All eight flags are cleared before the lookup, so an unknown code, or a
                // combination containing none of the letters, leaves every module off and returns
                // false. A segment of the wrong length returns before this point and leaves the
                // flags as they were.
                cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = false;
                cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse = false;
                cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken_und_csv_und_pdf_erstellen = false;
                cls_statics.p_eigenschaften.p_modul_ist_aktiv_enthaltene_dokumente_speichern = false;
                cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren = false;
                cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_erstellen = false;
                cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_neu_von = false;
                cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_aus_db_befuellen = false;
                // The combination table is initialized on every call, before the lookup reads it.
                cls_modul_kombinationen.p_f_lizenzcodes_initialisieren();
                modul_kombination_auswahl = string.Empty;
                modul_kombination_auswahl = cls_modul_kombinationen.p_f_finde_modulkombination_zu_code(substring_01);
                if (string.IsNullOrEmpty(modul_kombination_auswahl) == true)
                {
                    break;
                }
                kombination_ist_erlaubt = false;
                // Letters are tested independently with Contains. A combination such as 'XAB'
                // therefore sets the basis, analyse and drucken_und_csv_und_pdf_erstellen flags
                // together.
                if (modul_kombination_auswahl.Contains("X"))
                {
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
                    kombination_ist_erlaubt = true;
                }
                if (modul_kombination_auswahl.Contains("A"))
                {
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse = true;
                    kombination_ist_erlaubt = true;
                }
                if (modul_kombination_auswahl.Contains("B"))
                {
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken_und_csv_und_pdf_erstellen = true;
                    kombination_ist_erlaubt = true;
                }
                if (modul_kombination_auswahl.Contains("C"))
                {
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_enthaltene_dokumente_speichern = true;
                    kombination_ist_erlaubt = true;
                }
                if (modul_kombination_auswahl.Contains("D"))
                {
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren = true;
                    kombination_ist_erlaubt = true;
                }
                if (modul_kombination_auswahl.Contains("E"))
                {
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_erstellen = true;
                    kombination_ist_erlaubt = true;
                }
                if (modul_kombination_auswahl.Contains("F"))
                {
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_neu_von = true;
                    kombination_ist_erlaubt = true;
                }
                if (modul_kombination_auswahl.Contains("G"))
                {
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_aus_db_befuellen = true;
                    kombination_ist_erlaubt = true;
                }
                // kombination_ist_erlaubt is true as soon as any recognized letter was present;
                // letters outside X and A to G alone do not count.
                if (kombination_ist_erlaubt == false)
                {
                    break;
                }
                f_module_code_ist_ok = true;
            }
            while_exit_2 = 0;
            return f_module_code_ist_ok;
        }
        /// <summary>
        /// Decodes the maximum number of sessions from the fifth segment. Only null fails the
        /// argument check; an empty segment, or any length other than 20, fails at the length test.
        /// The character at index 4 points to three characters (offset = its code minus 65). Each
        /// of those character codes is reduced by 25, and the resulting character must parse as one
        /// digit. The digits together give the number stored in p_laufende_programm_instanz: 'JKI'
        /// (74, 75, 73) becomes '1', '2', '0' and thus 120.
        /// </summary>
        static bool pr_f_max_anz_sessions_pruefen(string l_lizenz_code)
        {
            cls_startwerte.p_v_default();
            bool f_max_instanzen_code_ist_ok = false;
            string max_instanzen_code = string.Empty;
            string max_instanzen = string.Empty;
            string parse_zeichen_string = string.Empty;
            string sessions_in_str_char = null;
            char[] max_instanzen_code_char = null;
            char lizenz_code_char_01 = default(char);
            char sessions_in_char = default(char);
            int l_lizenz_code_index_max = 0;
            int parse_zeichen_index_max = 0;
            int substring_index_max = 0;
            int max_instanzen_index_max = 0;
            int max_instanzen_index_int = 0;
            int max_anz_sessions_int = 0;
            int zeichen_index = 0;
            bool zeichenkette_ist_ok = false;
            int fehler_code = 0;
            byte while_exit_0 = 0;
            byte while_exit_1 = 0;
            byte while_exit_2 = 0;
            f_max_instanzen_code_ist_ok = false;
            while_exit_0 = 1;
            while_exit_1 = 1;
            for (; while_exit_1 == while_exit_0; while_exit_1++)
            {
                fehler_code++;
                if (l_lizenz_code == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, false, string.Format("{0}", fehler_code));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            while_exit_1 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_exit_0 = 0;
            }

            while_exit_2 = 1;
            for (; while_exit_2 == while_exit_0; while_exit_2++)
            {
                l_lizenz_code_index_max = 0;
                l_lizenz_code_index_max = 20;
                substring_index_max = 0;
                substring_index_max = 3;
                parse_zeichen_index_max = 0;
                parse_zeichen_index_max = 5;
                // fehler_code is reused here to hold lengths, not an error number.
                fehler_code = 0;
                fehler_code = l_lizenz_code.Length;
                if (fehler_code != l_lizenz_code_index_max)
                {
                    break;
                }
                parse_zeichen_string = string.Empty;
                parse_zeichen_string = l_lizenz_code.Substring(parse_zeichen_index_max - 1, 1);
                lizenz_code_char_01 = default(char);
                lizenz_code_char_01 = Convert.ToChar(parse_zeichen_string);
                max_instanzen_index_max = 0;
                max_instanzen_index_max = lizenz_code_char_01;
                max_instanzen_index_max = max_instanzen_index_max - 65;
                max_instanzen_code = string.Empty;
                max_instanzen_code = l_lizenz_code.Substring(max_instanzen_index_max, substring_index_max);
                max_instanzen_code_char = null;
                max_instanzen_code_char = max_instanzen_code.ToCharArray();
                fehler_code = 0;
                fehler_code = max_instanzen_code_char.Length;
                if (fehler_code != substring_index_max)
                {
                    break;
                }
                zeichenkette_ist_ok = true;
                max_instanzen = string.Empty;

                // A character that does not become a digit ends this loop early with
                // zeichenkette_ist_ok false, and the method then returns false without storing
                // anything.
                for (zeichen_index = 0; zeichen_index < substring_index_max; zeichen_index++)
                {
                    sessions_in_char = '\0';
                    sessions_in_char = max_instanzen_code_char[zeichen_index];
                    max_instanzen_index_int = 0;
                    max_instanzen_index_int = sessions_in_char;
                    max_instanzen_index_int = max_instanzen_index_int - 20 - 5;
                    sessions_in_char = '\0';
                    sessions_in_char = Convert.ToChar(max_instanzen_index_int);
                    sessions_in_str_char = string.Empty;
                    sessions_in_str_char = Convert.ToString(sessions_in_char);
                    max_instanzen_index_int = 0;
                    zeichenkette_ist_ok = false;
                    zeichenkette_ist_ok = int.TryParse(sessions_in_str_char, out max_instanzen_index_int);
                    if (zeichenkette_ist_ok == false)
                    {
                        break;
                    }
                    if (max_instanzen_index_int < 0)
                    {
                        zeichenkette_ist_ok = false;
                    }
                    if (max_instanzen_index_int > 9)
                    {
                        zeichenkette_ist_ok = false;
                    }
                    max_instanzen += sessions_in_str_char;
                }

                if (zeichenkette_ist_ok == false)
                {
                    break;
                }
                max_anz_sessions_int = 0;
                zeichenkette_ist_ok = false;
                // Leading zeros disappear in the parse, so '007' yields 7.
                zeichenkette_ist_ok = int.TryParse(max_instanzen, out max_anz_sessions_int);
                if (zeichenkette_ist_ok == false)
                {
                    break;
                }
                // The decoded value replaces p_laufende_programm_instanz only after all three
                // digits were valid.
                cls_statics.p_eigenschaften.p_laufende_programm_instanz = max_anz_sessions_int;
                f_max_instanzen_code_ist_ok = true;
            }
            while_exit_2 = 0;
            max_instanzen_code_char = null;
            return f_max_instanzen_code_ist_ok;
        }
    }
}
