/*
 * Wraps System.IO file and folder work for a Windows Forms program: existence checks, creating,
 * copying, moving and deleting, turning relative or environment-variable paths into full paths
 * based on Application.StartupPath, and moving archive files listed in a Firebird table to a new
 * folder. Many methods share one pattern: a single-pass guard loop validates arguments, a second
 * single-pass loop does the work, and break serves as an early exit to the return. Exceptions go
 * to cls_try.p_f_err and failed checks to cls_stop.p_f_err, and both results are written to the
 * shared flag cls_statics.p_eigenschaften.p_stop, which later steps read. The p_f_si_ methods skip
 * the loop pattern.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using FirebirdSql.Data.FirebirdClient;

namespace pelronor
{
    /// <summary>
    /// Holds only static methods and no fields, so each call works on its arguments, the file
    /// system and the shared stop flag in cls_statics.p_eigenschaften. The methods build on each
    /// other: p_f_ordner_namen_korrektur uses the two existence checks, p_f_archiv_ordner_umziehen
    /// uses the info, copy, create and delete helpers, and p_f_datei_ordner_operation calls itself
    /// and the recursive delete and copy methods.
    /// </summary>
    internal class cls_dateisystem
    {
        /// <summary>
        /// prüft ob eine Datei existiert auf Wunsch mit Löschung wenn bestätigt wird
        /// </summary>
        /// <param name="l_dateiname">Name (komplett) für Datei</param>
        /// <returns>true wenn Datei existiert und bestätigt wird dass Datei überschrieben wird</returns>
        internal static bool p_f_datei_vorhanden_ggfs_ersetzen(string l_dateiname)
        {
            // Returns true when the file is absent from the start. It also returns true when the
            // file existed, the user confirmed, a write probe succeeded and the file was deleted.
            // Every other path returns false. The name is not checked for null or empty here;
            // File.Exists reports false for such input, so the method then returns true.
            cls_startwerte.p_v_default();
            DialogResult l_antwort = DialogResult.None;
            string l_meldung = null;
            bool l_ret = false;
            bool l_info = false;
            bool l_ok = false;
            int l_try = 0;
            int l_err = 0;
            byte l_gefunden = 0, l_nicht_gefunden = 0;

            l_ret = false;
            l_gefunden = 1;
            l_nicht_gefunden = 1;

            bool l_existiert = false;
            // l_gefunden and l_nicht_gefunden both start at 1, so the condition holds once; after
            // the body the increment makes l_nicht_gefunden 2 and the loop ends. The loop
            // therefore runs at most one pass, and each break below is an early exit to the return
            // with the l_ret gathered so far.
            for (; l_nicht_gefunden == l_gefunden; l_nicht_gefunden++)
            {
                l_existiert = false;
                l_existiert = File.Exists(l_dateiname);
                if (!l_existiert)
                {
                    l_ret = true;
                    break;
                }
                l_meldung = string.Empty;
                l_meldung += "Diese Datei existiert bereits.";
                l_meldung += Environment.NewLine;
                l_meldung += "Soll diese Datei überschrieben werden?";
                l_meldung += Environment.NewLine;
                l_meldung += Environment.NewLine;
                l_meldung += l_dateiname;
                l_antwort = DialogResult.None;
                // Only DialogResult.OK counts as consent; any other answer ends the pass with
                // l_ret false, so the caller learns that the existing file was kept.
                l_antwort = cls_msgbox.p_f_frm_msgbox_question_ja_nein(l_meldung, true, null, true);
                if (l_antwort != DialogResult.OK)
                {
                    break;
                }
                try
                {
                    // The file is opened for writing and closed at once without changing its
                    // content. File.Open with only a mode and an access value shares nothing, so
                    // it throws when another process holds the file open, and it also throws for a
                    // read-only file or missing rights. Doing this probe before File.Delete lets a
                    // locked file produce the access message rather than the delete message.
                    l_try++;
                    l_info = false;
                    using (
                        FileStream l_stream = File.Open(
                        l_dateiname,
                        FileMode.Open,
                        FileAccess.Write))
                    {
                    }
                    l_info = true;
                }
                catch (Exception l_ex)
                {
                    // The exception is reported together with the attempt counter l_try as text,
                    // and the result becomes the shared stop flag; l_info stays false because the
                    // assignment after the using block was not reached.
                    cls_statics.p_eigenschaften.p_stop =
                        cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
                }
                //weil c# ein unreachable code vermuten würde wenn stop noch auf true geändert werden könnte
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                // l_err numbers the checkpoints of this method and is passed as text to
                // cls_stop.p_f_err, so a report tells which check failed: 1 for the write probe
                // here, 2 for the deletion further down.
                l_err++;
                if (!l_info)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(
                        false, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                }

                // The decision rests on l_info, not on the shared flag: a failed probe always
                // shows the access warning and leaves the loop with l_ret false.
                if (!l_info)
                {
                    l_meldung = string.Empty;
                    l_meldung += "Diese Datei existiert bereits aber es besteht kein Zugriff.";
                    l_meldung += Environment.NewLine;
                    l_meldung += "Eventuell wird die Datei von einem anderen Programm verwendet.";
                    l_meldung += Environment.NewLine;
                    l_meldung += Environment.NewLine;
                    l_meldung += l_dateiname;
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
                    break;
                }
                try
                {
                    // l_try keeps counting across both try blocks, so a failed deletion is
                    // reported with 2 after the probe used 1.
                    l_try++;
                    l_ok = false;
                    File.Delete(l_dateiname);
                    l_ok = true;
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
                }
                //weil c# ein unreachable code vermuten würde wenn stop noch auf true geändert werden könnte
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                l_err++;
                if (!l_ok)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(
                        false, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                }

                // If File.Delete threw, the warning names the path and the pass ends with l_ret
                // false; reaching the assignment after this block means File.Delete returned
                // without an exception.
                if (!l_ok)
                {
                    l_meldung = string.Empty;
                    l_meldung +=
                        "Diese Datei existiert bereits und konnte nicht gelöscht werden:";
                    l_meldung += Environment.NewLine;
                    l_meldung += Environment.NewLine;
                    l_meldung += l_dateiname;
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
                    break;
                }
                l_ret = true;
            }
            return l_ret;
        }

        /// <summary>
        /// legt einen Ordner an mit optionaler Meldung bei einem Fehler
        /// </summary>
        /// <param name="l_ordner">Name des Ordners</param>
        /// <param name="l_meldung">Meldung</param>
        /// <returns>true wenn der Ordner angelegt wurde oder existiert</returns>
        internal static bool p_f_ordner_anlegen(string l_ordner, string l_meldung)
        {
            // Returns true when the folder already exists or exists after
            // Directory.CreateDirectory. A non-empty l_meldung is shown as a warning on failure,
            // while null or empty suppresses every dialog in this method. The guard loop checks
            // the name, and the work loop runs only while the shared stop flag is clear.
            cls_startwerte.p_v_default();
            DirectoryInfo l_ordner_info = null;
            bool l_ok = false;
            int l_try = 0;
            int l_err = 0;
            byte l_gefunden = 0, l_nicht_gefunden = 0, l_kein_fehler = 0;

            l_ok = false;
            l_gefunden = 1;
            l_nicht_gefunden = 1;

            for (; l_nicht_gefunden == l_gefunden; l_nicht_gefunden++)
            {
                // Guard pass: a null or empty name is reported as check 1, and if cls_stop.p_f_err
                // sets the shared flag the guard breaks. The flag is read even when the name is
                // fine, so a flag that is still set at this point also ends the guard.
                l_err++;
                if (string.IsNullOrEmpty(l_ordner))
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            //die Abweisung oben wird nur ausgeführt solange kein stop gesetzt wurde aber nun kommt wieder
            //ein l_nicht_gefunden wegen der eigentlichen Abfrage auf Existenz des Ordners unten
            l_nicht_gefunden = 0;
            // Setting l_gefunden to 0 when the flag is set makes the work loop condition 0 == 1
            // false, so the body is skipped and l_ok stays false; otherwise 1 == 1 gives exactly
            // one pass before l_kein_fehler becomes 2.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_gefunden = 0;
            }
            l_kein_fehler = 1;
            for (; l_gefunden == l_kein_fehler; l_kein_fehler++)
            {
                // An existing folder counts as success without calling CreateDirectory.
                if (Directory.Exists(l_ordner))
                {
                    l_ok = true;
                    break;
                }
                l_ordner_info = null;
                try
                {
                    l_try++;
                    l_ordner_info = Directory.CreateDirectory(l_ordner);
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
                }
                //weil c# ein unreachable code vermuten würde wenn stop noch auf true geändert werden könnte
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                l_err++;
                // CreateDirectory returns a DirectoryInfo on success, so a null l_ordner_info here
                // means it threw; that is reported as check 2 of l_err.
                if (l_ordner_info == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(
                        false, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                }

                bool l_meldung_da = false;
                l_meldung_da = !string.IsNullOrEmpty(l_meldung);
                // When creation failed and a message was given, the warning appears and the pass
                // ends with false. Without a message the code falls through to the existence check
                // below, and if that finds no folder the pass ends with false because
                // l_kein_fehler is incremented to 2.
                if (l_ordner_info == null)
                {
                    if (l_meldung_da)
                    {
                        cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, true, null, true);
                        break;
                    }
                }
                // Directory.Exists, not the return value of CreateDirectory, decides success, so a
                // folder is only reported as present when the file system confirms it.
                if (Directory.Exists(l_ordner))
                {
                    l_ok = true;
                    break;
                }
                // This point is reached when CreateDirectory returned an object but
                // Directory.Exists still reports no folder, or when creation failed without a
                // message; the warning shows only if a message was given.
                if (l_meldung_da)
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, true, null, true);
                }
            }
            l_ordner_info = null;
            return l_ok;
        }

        /// <summary>
        /// prüft das Vorhandensein eines Ordners
        /// </summary>
        /// <param name="l_ordner">Name des Ordners</param>
        /// <param name="l_meldung">Meldung</param>
        /// <returns>true wenn der Ordner existiert</returns>
        internal static bool p_f_ordner_existenz_pruefung(string l_ordner, string l_meldung)
        {
            // Returns true only for an existing folder. A null or empty name goes to
            // cls_stop.p_f_err, and a missing folder shows l_meldung when that is not empty.
            // p_f_ordner_namen_korrektur passes string.Empty here to check without a dialog and
            // then shows its own, more specific message.
            cls_startwerte.p_v_default();
            bool l_ret = false;
            bool l_meldung_da = false;
            int l_err = 0;
            byte l_gefunden = 0, l_nicht_gefunden = 0, l_kein_fehler = 0;

            l_ret = false;
            l_gefunden = 1;
            l_nicht_gefunden = 1;

            for (; l_nicht_gefunden == l_gefunden; l_nicht_gefunden++)
            {
                l_err++;
                if (string.IsNullOrEmpty(l_ordner))
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            //die Abweisung oben wird nur ausgeführt solange kein stop gesetzt wurde aber nun kommt wieder
            //ein l_nicht_gefunden wegen der eigentlichen Abfrage auf Existenz des Ordners unten
            l_nicht_gefunden = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_gefunden = 0;
            }
            l_kein_fehler = 1;
            for (; l_gefunden == l_kein_fehler; l_kein_fehler++)
            {
                // Directory.Exists is false for a path that names a file, so a file path given
                // here counts as a missing folder.
                if (Directory.Exists(l_ordner))
                {
                    l_ret = true;
                    break;
                }
                l_meldung_da = false;
                l_meldung_da = !string.IsNullOrEmpty(l_meldung);
                if (l_meldung_da)
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, true, null, true);
                }
            }
            return l_ret;
        }

        /// <summary>
        /// prüft ob eine Datei existiert mit optionaler Meldung bei nicht vorhandener Datei
        /// </summary>
        /// <param name="l_datei">Name der Datei</param>
        /// <param name="l_meldung">Meldung</param>
        /// <returns>true wenn die Datei existiert</returns>
        internal static bool p_f_datei_existenz_pruefung(string l_datei, string l_meldung)
        {
            // Same steps as the folder check, but File.Exists decides. A null or empty name goes
            // through cls_stop.p_f_err, and a non-empty l_meldung appears as a warning when the
            // file is missing. A folder path counts as missing here, since File.Exists is false
            // for directories.
            cls_startwerte.p_v_default();
            bool l_ret = false;
            bool l_meldung_da = false;
            int l_err = 0;
            byte l_gefunden = 0, l_nicht_gefunden = 0, l_kein_fehler = 0;

            l_ret = false;
            l_gefunden = 1;
            l_nicht_gefunden = 1;

            for (; l_nicht_gefunden == l_gefunden; l_nicht_gefunden++)
            {
                l_err++;
                if (string.IsNullOrEmpty(l_datei))
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            //die Abweisung oben wird nur ausgeführt solange kein stop gesetzt wurde aber nun kommt wieder
            //ein l_nicht_gefunden wegen der eigentlichen Abfrage auf Existenz der Datei unten
            l_nicht_gefunden = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_gefunden = 0;
            }
            l_kein_fehler = 1;
            for (; l_gefunden == l_kein_fehler; l_kein_fehler++)
            {
                if (File.Exists(l_datei))
                {
                    l_ret = true;
                    break;
                }
                l_meldung_da = false;
                l_meldung_da = !string.IsNullOrEmpty(l_meldung);
                if (l_meldung_da)
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, true, null, true);
                }
            }
            return l_ret;
        }
        /// <summary>
        /// kopiert eine Datei in eine andere Datei
        /// </summary>
        /// <param name="l_name_vorher">Name der Datei</param>
        /// <param name="l_name_nachher">Name der neuen Datei</param>
        /// <param name="l_ueberschreiben">true wenn vorhandene Datei überschrieben kann</param>
        /// <param name="l_meldung">Meldung</param>
        /// <returns>true wenn die Datei kopiert wurde</returns>
        internal static bool p_f_datei_kopieren(
            string l_name_vorher, string l_name_nachher, bool l_ueberschreiben, string l_meldung)
        {
            // Copies l_name_vorher to l_name_nachher and returns true once the target is confirmed
            // to exist. With an existing target and l_ueberschreiben false it returns true at once
            // and copies nothing, so true means the target is present, not that it was written
            // now. Every failure shows the same l_meldung, if one was given.
            cls_startwerte.p_v_default();
            bool l_ret = false;
            bool l_info = false;
            bool l_meldung_da = false;
            int l_try = 0;
            int l_err = 0;
            byte l_gefunden = 0, l_nicht_gefunden = 0, l_kein_fehler = 0;

            l_ret = false;
            l_gefunden = 1;
            l_nicht_gefunden = 1;

            // Both names are checked in turn, with l_err 1 for the source and 2 for the target, so
            // the report passed to cls_stop.p_f_err tells which name was empty.
            for (; l_nicht_gefunden == l_gefunden; l_nicht_gefunden++)
            {
                l_err++;
                if (string.IsNullOrEmpty(l_name_vorher))
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_err++;
                if (string.IsNullOrEmpty(l_name_nachher))
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            //die Abweisung oben wird nur ausgeführt solange kein stop gesetzt wurde aber nun kommt wieder
            //ein l_nicht_gefunden wegen der eigentlichen Abfrage auf Existenz der Datei unten
            l_nicht_gefunden = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_gefunden = 0;
            }
            l_kein_fehler = 1;
            for (; l_gefunden == l_kein_fehler; l_kein_fehler++)
            {
                l_meldung_da = false;
                l_meldung_da = !string.IsNullOrEmpty(l_meldung);
                // The old target is deleted first because File.Copy below uses the two-argument
                // form, which throws when the target already exists.
                if (File.Exists(l_name_nachher))
                {
                    if (!l_ueberschreiben)
                    {
                        l_ret = true;
                        break;
                    }
                    try
                    {
                        l_try++;
                        l_info = false;
                        File.Delete(l_name_nachher);
                        l_info = true;
                    }
                    catch (Exception l_ex)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
                    }
                    //weil c# ein unreachable code vermuten würde wenn stop noch auf true geändert werden könnte
                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                    // This is check 3 of l_err. The decision that follows rests on File.Exists
                    // rather than on l_info, so only a target that is still present after the
                    // deletion attempt stops the copy.
                    l_err++;
                    if (!l_info)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(
                            false, true, false, string.Format("{0}", l_err));
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                    }

                    if (File.Exists(l_name_nachher))
                    {
                        if (l_meldung_da)
                        {
                            cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, true, null, true);
                        }
                        break;
                    }
                }

                // A missing source ends the pass with false after the optional warning; File.Copy
                // is not tried.
                if (!File.Exists(l_name_vorher))
                {
                    if (l_meldung_da)
                    {
                        cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, true, null, true);
                    }
                    break;
                }
                try
                {
                    l_try++;
                    l_info = false;
                    File.Copy(l_name_vorher, l_name_nachher);
                    l_info = true;
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
                }
                //weil c# ein unreachable code vermuten würde wenn stop noch auf true geändert werden könnte
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                // l_err becomes 3 here when no target existed, or 4 after the deletion branch ran,
                // so the number reported for a failed copy depends on that branch.
                l_err++;
                if (!l_info)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(
                        false, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                }

                // Success comes from File.Exists on the target after the copy, so l_ret is set
                // only when the new file is actually present.
                if (!File.Exists(l_name_nachher))
                {
                    if (l_meldung_da)
                    {
                        cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, true, null, true);
                    }
                    break;
                }
                l_ret = true;
            }
            return l_ret;
        }
        /// <summary>
        /// löscht eine Datei wenn sie existiert mit optionaler Meldung bei einem Fehler
        /// </summary>
        /// <param name="l_datei">Name der Datei</param>
        /// <param name="l_meldung">Meldung</param>
        /// <returns>true wenn die Datei nicht existiert oder gelöscht wurde</returns>
        internal static bool p_f_datei_loeschen(string l_datei, string l_meldung)
        {
            // Returns true when the file is absent, either from the start or after File.Delete; a
            // file that is still there afterwards shows l_meldung when one was given and returns
            // false. A null or empty name is reported through cls_stop.p_f_err, and when that sets
            // the stop flag the work loop is skipped and the result is false.
            cls_startwerte.p_v_default();
            bool l_ret = false;
            bool l_info = false;
            bool l_meldung_da = false;
            int l_try = 0;
            int l_err = 0;
            byte l_gefunden = 0, l_nicht_gefunden = 0, l_kein_fehler = 0;

            l_ret = false;
            l_gefunden = 1;
            l_nicht_gefunden = 1;

            for (; l_nicht_gefunden == l_gefunden; l_nicht_gefunden++)
            {
                l_err++;
                if (string.IsNullOrEmpty(l_datei))
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            //die Abweisung oben wird nur ausgeführt solange kein stop gesetzt wurde aber nun kommt wieder
            //ein l_nicht_gefunden wegen der eigentlichen Abfrage auf Existenz der Datei unten
            l_nicht_gefunden = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_gefunden = 0;
            }
            l_kein_fehler = 1;
            for (; l_gefunden == l_kein_fehler; l_kein_fehler++)
            {
                if (!File.Exists(l_datei))
                {
                    l_ret = true;
                    break;
                }
                try
                {
                    l_try++;
                    l_info = false;
                    File.Delete(l_datei);
                    l_info = true;
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                        l_ex, false, true, false, string.Format("{0}", l_try));
                }
                //weil c# ein unreachable code vermuten würde wenn stop noch auf true geändert werden könnte
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                l_err++;
                if (!l_info)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(
                        false, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                }

                // The second existence check, not l_info, decides the result, so a deletion that
                // threw but left no file still counts as success.
                if (!File.Exists(l_datei))
                {
                    l_ret = true;
                    break;
                }
                l_meldung_da = false;
                l_meldung_da = !string.IsNullOrEmpty(l_meldung);
                if (l_meldung_da)
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, true, null, true);
                }
            }
            return l_ret;
        }
        /// <summary>
        /// prüft die Namen der übergebenen Datei oder Ordner z.B. ".\Daten".
        /// Diese Pfadangabe wird dann in z.B. "C:\Program Files\Programm\Daten" umgewandelt.
        /// Zusätzlich wird geprüft ob diese Datei bzw. Ordner existiert.
        /// Unter Windows ist in der Ordnerbezeichnung der : ungültig da damit ein Laufwerk beschrieben wird.
        /// In c# sind aber z.B. "\\?\G:\Dir" gültig womit der : auch in einer Ordnerangabe erlaubt ist.
        /// Auch die Pfadangaben "C:" bzw. ".\" werden akzeptiert also das komplette Programm-Stammverzeichnis.
        /// </summary>
        /// <param name="l_ordner_name">Ordnerangabe</param>
        /// <param name="l_dateisystem_modus">Ordner oder Datei</param>
        /// <returns>korrigierter Name des Ordners bei Erfolg, string.Empty bei Fehler</returns>
        internal static string p_f_ordner_namen_korrektur(
            string l_ordner_name, pc_enum.dateisystem_modus l_dateisystem_modus)
        {
            // Turns a path given by the user or the configuration into a full path and returns it
            // only when the file or folder chosen by l_dateisystem_modus exists. Every failure
            // returns string.Empty, because l_ergebnis is assigned only in the last step.
            // cls_stop.p_f_err receives l_err 1 for an empty name, 2 for an exception, 3 for an
            // unsupported form and 4 for a missing target.
            cls_startwerte.p_v_default();
            string l_ret = null;
            bool l_info = false;
            bool l_datei_ordner_existiert = false;
            string l_ergebnis = null;
            string l_meldung = null;
            int l_try = 0;
            int l_err = 0;
            byte l_gefunden = 0, l_nicht_gefunden = 0, l_kein_fehler = 0;

            l_ergebnis = string.Empty;
            l_gefunden = 1;
            l_nicht_gefunden = 1;

            //wegen return
            for (; l_nicht_gefunden == l_gefunden; l_nicht_gefunden++)
            {
                l_err++;
                if (string.IsNullOrEmpty(l_ordner_name))
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            l_nicht_gefunden = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_gefunden = 0;
            }
            l_kein_fehler = 1;
            for (; l_gefunden == l_kein_fehler; l_kein_fehler++)
            {
                // l_ret is reset to empty so that the branches that assign nothing, those for the
                // \\.\UNC, \\.\ and \\?\ prefixes, leave it empty and trigger the message about an
                // unsupported path.
                l_ret = string.Empty;
                try
                {
                    l_try++;
                    l_info = false;

                    //UNC wird nicht unterstützt
                    if (l_ordner_name.StartsWith(".."))
                    {
                        // Relative forms beginning with a dot are joined to
                        // Application.StartupPath and normalised by Path.GetFullPath; with
                        // StartupPath C:\App\bin, ..\Daten becomes C:\App\Daten and .\Daten
                        // becomes C:\App\bin\Daten.
                        l_ret = Path.GetFullPath(Path.Combine(Application.StartupPath, l_ordner_name));
                    }
                    else if (
                    l_ordner_name.StartsWith(".\\"))
                    {
                        l_ret = Path.GetFullPath(Path.Combine(Application.StartupPath, l_ordner_name));
                    }
                    else if (
                    l_ordner_name.StartsWith("."))
                    {
                        l_ret = Path.GetFullPath(Path.Combine(Application.StartupPath, l_ordner_name));
                    }
                    else if (
                    l_ordner_name.StartsWith("%"))
                    {
                        // A leading percent sign marks environment variables, which
                        // Environment.ExpandEnvironmentVariables replaces; unknown variables stay
                        // as written, and the result is not joined with StartupPath.
                        l_ret = Environment.ExpandEnvironmentVariables(l_ordner_name);
                    }
                    else if (
                    (l_ordner_name.Length == 2 && l_ordner_name[1] == ':') ||
                    (l_ordner_name.Length > 2 && l_ordner_name.Substring(1, 2) == @":\"))
                    {
                        // A drive letter alone, such as C:, or a drive root path such as C:\Daten
                        // is taken unchanged. The Length tests keep Substring(1, 2) from running
                        // on names shorter than three characters.
                        l_ret = l_ordner_name;
                    }
                    else if (
                    l_ordner_name.StartsWith("\\\\.\\UNC"))
                    {
                    }
                    else if (
                    l_ordner_name.StartsWith(@"\\.\"))
                    {
                    }
                    else if (
                    l_ordner_name.StartsWith(@"\\?\"))
                    {
                    }
                    else if (
                    l_ordner_name.StartsWith(@"\\"))
                    {
                        // Names starting with two backslashes, a share such as
                        // \\server\share\Daten, are passed on unchanged. The device and long-path
                        // prefixes also start with two backslashes, which is why the branches for
                        // them come first.
                        l_ret = l_ordner_name;
                    }
                    else if (
                    l_ordner_name.StartsWith("\\"))
                    {
                        // A single leading backslash gets a dot in front before joining, because
                        // Path.Combine returns its second argument alone when that is rooted; this
                        // way \Daten becomes StartupPath\Daten instead of a path from the drive
                        // root.
                        l_ret = Path.GetFullPath(Path.Combine(Application.StartupPath, "." + l_ordner_name));
                    }
                    else if (
                    Path.IsPathRooted(l_ordner_name))
                    {
                        // Other rooted forms land here, for example C:Daten, which misses the
                        // drive tests above because its second and third characters are not :\ ;
                        // such names are taken unchanged.
                        l_ret = l_ordner_name;
                    }
                    else
                    {
                        //das ist ungewöhnlich wird aber auch angewendet
                        l_ret = Path.GetFullPath(Path.Combine(Application.StartupPath, ".\\" + l_ordner_name));
                    }

                    // Every branch reaches this line, including those that left l_ret empty; a
                    // plain word such as Daten took the last branch and became StartupPath\Daten.
                    // l_info only records that no exception occurred, and an empty l_ret is
                    // checked separately below.
                    l_info = true;
                }
                catch (Exception l_ex)
                {
                    // Path.GetFullPath and Path.Combine throw for names with invalid characters or
                    // a bad format; such an exception leaves l_info false, which becomes check 2
                    // just below.
                    cls_statics.p_eigenschaften.p_stop =
                        cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
                }
                l_err++;
                if (!l_info)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                // The dialog shows the original input rather than the expanded path, so the user
                // sees the text as it was entered or configured.
                if (
                string.IsNullOrEmpty(l_ret))
                {
                    cls_msgbox.p_f_frm_msgbox_error_ok(
                        "Diese Pfadangabe ist unzulässig:" + "\r\n" + l_ordner_name, true, null, true);
                }
                l_err++;
                if (string.IsNullOrEmpty(l_ret))
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_datei_ordner_existiert = false;
                // The mode picks the existence check; both are called with an empty message so
                // that only the specific dialogs below appear. A mode other than ordner or datei
                // matches no case, l_datei_ordner_existiert stays false and check 4 fails without
                // a dialog.
                switch (l_dateisystem_modus)
                {
                case pc_enum.dateisystem_modus.ordner:
                    l_datei_ordner_existiert =
                        p_f_ordner_existenz_pruefung(l_ret, string.Empty);

                    //zeigt auf eine Datei im Netzwerk auf Server SERVER-NAME Freigabe SHARE-NAME Datei datei.txt
                    // \\SERVER-NAME\SHARE-NAME\datei.txt
                    if (!l_datei_ordner_existiert)
                    {
                        // The hint about logging on to the server is added when the original input
                        // starts with two backslashes, that is a network share; other missing
                        // folders get the short message.
                        if (l_ordner_name.StartsWith(@"\\"))
                        {
                            l_meldung =
                                "Das angegebene Verzeichnis konnte nicht gefunden werden:" + "\r\n" + l_ordner_name +
                                "\r\n\r\n" + "Info:" + "\r\n" +
                                "Bei Netzwerk Verzeichnissen ist die Anmeldung am Server erforderlich um Zugriffsrechte zu erhalten.";
                            cls_msgbox.p_f_frm_msgbox_error_ok(l_meldung, true, null, true);
                        }
                        else
                        {
                            l_meldung =
                                "Das angegebene Verzeichnis konnte nicht gefunden werden:" + "\r\n" + l_ordner_name;
                            cls_msgbox.p_f_frm_msgbox_error_ok(l_meldung, true, null, true);
                        }
                    }
                    break;
                case pc_enum.dateisystem_modus.datei:
                    l_datei_ordner_existiert =
                        p_f_datei_existenz_pruefung(l_ret, string.Empty);

                    //zeigt auf eine Datei im Netzwerk auf Server SERVER-NAME Freigabe SHARE-NAME Datei datei.txt
                    // \\SERVER-NAME\SHARE-NAME\datei.txt
                    if (!l_datei_ordner_existiert)
                    {
                        // Same choice between the network hint and the short message as for
                        // folders, with the text for a missing file.
                        if (l_ordner_name.StartsWith(@"\\"))
                        {
                            l_meldung =
                                "Die angegebene Datei konnte nicht gefunden werden:" + "\r\n" + l_ordner_name +
                                "\r\n\r\n" + "Info:" + "\r\n" +
                                "Bei Netzwerk Verzeichnissen ist die Anmeldung am Server erforderlich um Zugriffsrechte zu erhalten.";
                            cls_msgbox.p_f_frm_msgbox_error_ok(l_meldung, true, null, true);
                        }
                        else
                        {
                            l_meldung =
                                "Die angegebene Datei konnte nicht gefunden werden:" + "\r\n" + l_ordner_name;
                            cls_msgbox.p_f_frm_msgbox_error_ok(l_meldung, true, null, true);
                        }
                    }
                    break;
                }
                l_err++;
                if (!l_datei_ordner_existiert)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                // Only here does l_ergebnis receive the corrected path, so each break above
                // returns string.Empty.
                l_ergebnis = l_ret;
            }
            return l_ergebnis;
        }

        /// <summary>
        /// verschiebt den Inhalt des Archiv-Ordners in einen neuen Ordner
        /// prüft zuerst ob der bisherige Ordner existiert und ob der neue Order existiert
        /// bei Bedarf kann in dieser Routine auch nach den Ordnern gefragt werden
        /// </summary>
        /// <param name="l_alter_ordner">Name des bisherigen Ordners</param>
        /// <param name="l_neuer_ordner">Name des neuen Ordners</param>
        /// <param name="l_abfrage_text">wenn null oder String.Empty kein Meldung bei Existenz neuer Ordner sonst Abfrage</param>
        /// <returns>true wenn die Dateien übernommen wurden</returns>
        internal static bool p_f_archiv_ordner_umziehen(
            string l_alter_ordner, string l_neuer_ordner, string l_abfrage_text)
        {
            // Moves the files listed in the archive_file column of the ARCHIV table from
            // l_alter_ordner to l_neuer_ordner. Every listed file is copied first; only files that
            // were copied and then found in the new folder are deleted from the old folder
            // afterwards. Returns true when the work pass finishes or the user answers with Abort,
            // and false for invalid input, any other answer or an empty table.
            cls_startwerte.p_v_default();
            DataTable l_dt_archiv = null;
            DirectoryInfo l_info_alter = null;
            DirectoryInfo l_info_neuer = null;
            FileInfo[] l_files_neuer = null;
            FileInfo l_file = null;
            DialogResult l_ergebnis = DialogResult.None;
            List<string> l_dateien_umgezogen = null;
            List<string> l_dateien_geloescht = null;
            string l_sql = null;
            string l_meldung = null;
            string l_org_datei = null;
            string l_neu_datei = null;
            int l_anz = 0;
            bool l_ret = false;
            bool l_info = false;
            int l_umzug = 0;
            int l_error = 0;
            int l_err = 0;
            byte l_gefunden = 0, l_nicht_gefunden = 0, l_kein_fehler = 0;

            l_ret = false;
            l_gefunden = 1;
            l_nicht_gefunden = 1;

            //wegen return unter anderem
            for (; l_nicht_gefunden == l_gefunden; l_nicht_gefunden++)
            {
                l_err++;
                if (string.IsNullOrEmpty(l_alter_ordner))
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_err++;
                if (string.IsNullOrEmpty(l_neuer_ordner))
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            l_nicht_gefunden = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_gefunden = 0;
            }
            l_kein_fehler = 1;
            for (; l_gefunden == l_kein_fehler; l_kein_fehler++)
            {
                l_info_alter = null;
                // p_f_ordner_info only builds DirectoryInfo objects and does not require the
                // folders to exist. A null result means an empty or invalid name and is check 3
                // for the old folder and check 4 for the new one.
                l_info_alter = p_f_ordner_info(l_alter_ordner);
                l_err++;
                if (l_info_alter == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_info_neuer = null;
                l_info_neuer = p_f_ordner_info(l_neuer_ordner);
                l_err++;
                if (l_info_neuer == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_files_neuer = null;
                l_anz = 0;
                // The target is searched recursively, so a file in any subfolder of the new folder
                // counts. GetFiles runs only when the folder exists, because it throws for a
                // missing directory.
                if (p_f_ordner_existiert(l_info_neuer))
                {
                    l_files_neuer = l_info_neuer.GetFiles(
                        "*.*", SearchOption.AllDirectories);
                    l_anz = l_files_neuer.Length;
                }
                if (l_anz > 0)
                {
                    l_meldung = string.Empty;
                    l_meldung += "Das neue Verzeichnis ist nicht leer." + Environment.NewLine;
                    l_meldung += "Beim Umziehen der Dateien kann es vorkommen" + Environment.NewLine;
                    l_meldung += "dass vorhandene Dateien überschrieben werden." + Environment.NewLine;
                    l_meldung += Environment.NewLine;
                    l_meldung += "Soll das Umziehen der Dateien jetzt ausgeführt werden?";
                    l_ergebnis = DialogResult.None;
                    l_ergebnis = cls_msgbox.p_f_frm_msgbox_question_ja_nein(l_meldung, false, null, true);
                    // Only OK and Abort go on: OK continues with the move, Abort ends the pass
                    // with l_ret true without moving anything, and any other answer ends it with
                    // false.
                    if (l_ergebnis != DialogResult.Abort && l_ergebnis != DialogResult.OK)
                    {
                        break;
                    }
                    if (l_ergebnis == DialogResult.Abort)
                    {
                        l_ret = true;
                        break;
                    }
                }
                //sql statement
                l_sql = string.Empty;
                // The identifiers are quoted, so Firebird matches them case-sensitively: the table
                // must be named ARCHIV in upper case and the column archive_file in lower case.
                // Only this first column is read below, through l_row[0].
                l_sql = //
                 "SELECT " +
                  "\"archive_file\" " +
                 "FROM " + "\"ARCHIV\";";
                l_dt_archiv = null;
                l_dt_archiv = cls_fb_code.p_f_fb_db_daten_auslesen(l_sql, true);
                //archiv-Datei-Namen holen
                l_anz = 0;
                l_anz = l_dt_archiv.Columns.Count;
                // A result without columns or without rows ends the pass with l_ret false and no
                // dialog; nothing has been copied or deleted at that point.
                if (l_anz == 0)
                {
                    break;
                }
                l_anz = 0;
                l_anz = l_dt_archiv.Rows.Count;
                if (l_anz == 0)
                {
                    break;
                }
                l_dateien_umgezogen = null;
                l_dateien_umgezogen = new List<string>();
                l_umzug = 0;
                l_error = 0;
                // Each row yields a path relative to both folders. With old folder D:\Alt, new
                // folder E:\Neu and the value kunden\brief.pdf, the source is
                // D:\Alt\kunden\brief.pdf and the target E:\Neu\kunden\brief.pdf. A backslash is
                // added only when FullName does not already end with one, as for a drive root like
                // D:\.
                foreach (DataRow l_row in l_dt_archiv.Rows)
                {
                    //string.IsNullOrEmpty wird nicht benötigt weil Dateien zugeordnet werden und dann kein null Wert vorhanden ist
                    l_org_datei = string.Empty;
                    l_org_datei += l_info_alter.FullName;
                    if (!l_org_datei.EndsWith("\\"))
                    {
                        l_org_datei += "\\";
                    }
                    l_org_datei += l_row[0];
                    // A listed file that is missing in the old folder counts as an error and is
                    // skipped; it never enters l_dateien_umgezogen, so nothing is deleted for it.
                    if (!p_f_datei_existiert(l_org_datei))
                    {
                        l_error++;
                        continue;
                    }
                    l_neu_datei = string.Empty;
                    l_neu_datei += l_info_neuer.FullName;
                    if (!l_neu_datei.EndsWith("\\"))
                    {
                        l_neu_datei += "\\";
                    }
                    l_neu_datei += l_row[0];
                    l_file = null;
                    l_file = p_f_datei_info(l_neu_datei);
                    if (l_file == null)
                    {
                        l_error++;
                        continue;
                    }
                    // The stored value may contain subfolders, so the parent folder of the target
                    // is created when missing; the null message keeps p_f_ordner_anlegen from
                    // showing a dialog.
                    if (!l_file.Directory.Exists)
                    {
                        l_info = false;
                        l_info = p_f_ordner_anlegen(l_file.Directory.FullName, null);
                        if (!l_info)
                        {
                            l_error++;
                            continue;
                        }
                    }
                    l_info = false;
                    // The copy overwrites an existing target file, which is what the question
                    // above warns about. The copy is then confirmed with File.Exists before the
                    // source is queued for deletion.
                    l_info = p_f_datei_ordner_operation(pc_enum.datei_ordner_operation.datei_kopieren,
                        l_org_datei, l_neu_datei, true);
                    if (!l_info)
                    {
                        l_error++;
                        continue;
                    }
                    if (!p_f_datei_existiert(l_neu_datei))
                    {
                        l_error++;
                        continue;
                    }
                    l_umzug++;
                    l_dateien_umgezogen.Add(l_org_datei);
                }
                l_dateien_geloescht = null;
                l_dateien_geloescht = new List<string>();
                // Deletion starts only after the copy loop has finished, so an error during
                // copying never removes an original. Each source goes through p_f_datei_loeschen
                // without a message, and each failed deletion adds to l_error.
                foreach (string l_alte_datei in l_dateien_umgezogen)
                {
                    l_info = false;
                    l_info = p_f_datei_loeschen(l_alte_datei, null);
                    if (!l_info)
                    {
                        l_error++;
                        continue;
                    }
                    l_dateien_geloescht.Add(l_alte_datei);
                }
                // l_error sums missing sources, invalid target names, failed folder creations,
                // failed copies and failed deletions. When a deletion failed, the two lists differ
                // in length and a warning with the same count follows; otherwise an information
                // box reports how many files were moved.
                if (l_error > 0)
                {
                    l_meldung = string.Empty;
                    l_meldung += "Beim Umziehen des Verzeichnisses sind " + l_error;
                    l_meldung += " Fehler aufgetreten.";
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, true, null, true);
                }
                if (l_dateien_umgezogen.Count != l_dateien_geloescht.Count)
                {
                    l_meldung = string.Empty;
                    l_meldung += "Beim Umziehen des Verzeichnisses sind " + l_error;
                    l_meldung += " Fehler aufgetreten.";
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, true, null, true);
                }
                else
                {
                    l_meldung = string.Empty;
                    l_meldung += "Es wurden " + l_dateien_umgezogen.Count + " Dateien umgezogen in das neue Verzeichnis.";
                    cls_msgbox.p_f_frm_msgbox_information_ok(l_meldung, true, null, true);
                }
                // l_ret is true even when l_error is above zero; the dialogs above are the only
                // report of partial failure.
                l_ret = true;
            }
            // Runs after every path through the work loop, including the early breaks; the
            // DataTable is handed to cls_dispose.p_f_dispose_datatable and the local references
            // are cleared.
            l_dt_archiv = cls_dispose.p_f_dispose_datatable(l_dt_archiv);
            l_dt_archiv = null;
            l_info_alter = null;
            l_info_neuer = null;
            l_files_neuer = null;
            l_file = null;
            return l_ret;
        }
        /// <summary>
        /// prüft ob eine Datei eine Firebird Datenbank ist
        /// </summary>
        /// <param name="l_datei">Datei</param>
        /// <param name="l_einzelnes_wort_akzeptieren">true wenn einzelnes Wort ohne Pfadangabe gültig ist</param>
        /// <returns>true wenn eine vorhandene Datenbank</returns>
        internal static bool p_f_ist_fb_datenbank_datei(string l_datei, bool l_einzelnes_wort_akzeptieren = false)
        {
            // Checks the name only and never touches the file system. The name must end with .fdb
            // in any letter case and start with a dot, percent sign, drive root or backslash, or
            // otherwise be rooted; a plain name passes only when l_einzelnes_wort_akzeptieren is
            // true. Examples: C:\db\daten.fdb gives true, daten.FDB gives true only with the flag,
            // and daten.txt gives false.
            cls_startwerte.p_v_default();
            bool l_ret = false;
            bool l_info = false;
            int l_try = 0;
            int l_err = 0;
            byte l_gefunden = 0, l_nicht_gefunden = 0, l_kein_fehler = 0;

            l_ret = false;
            l_gefunden = 1;
            l_nicht_gefunden = 1;
            // This loop has no checks; it only moves l_nicht_gefunden from 1 to 2. No argument
            // guard runs, so the work loop depends only on the stop flag as it stands at this
            // point, and an empty name is handled inside the work loop without a report.
            while (l_nicht_gefunden == l_gefunden)
            {
                l_nicht_gefunden++;
            }
            l_nicht_gefunden = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_gefunden = 0;
            }
            l_kein_fehler = 1;
            for (; l_gefunden == l_kein_fehler; l_kein_fehler++)
            {
                if (string.IsNullOrEmpty(l_datei))
                {
                    break;
                }
                // ToLower on the name makes the extension test case-insensitive, so .FDB and .Fdb
                // pass too.
                if (!l_datei.ToLower().EndsWith(".fdb".ToLower()))
                {
                    break;
                }
                try
                {
                    l_try++;
                    l_info = false;

                    //um Exceptions abzufangen hier nicht die Eingabe prüfen
                    //unten beginnend bei der speziellen Ordnerbezeichnung
                    if (l_datei.StartsWith(".."))
                    {
                        l_ret = true;
                    }
                    else if (
                    l_datei.StartsWith(".\\"))
                    {
                        l_ret = true;
                    }
                    else if (
                    l_datei.StartsWith("."))
                    {
                        l_ret = true;
                    }
                    else if (
                    l_datei.StartsWith("%"))
                    {
                        l_ret = true;
                    }
                    else if (
                    l_datei.Substring(1, 2) == @":\")
                    {
                        // Names that reach this test have at least five characters, because a
                        // four-character name ending in .fdb is .fdb itself and took the dot
                        // branch; Substring(1, 2) therefore stays in range.
                        l_ret = true;
                    }
                    else if (
                    l_datei.StartsWith("\\\\.\\UNC"))
                    {
                        l_ret = true;
                    }
                    else if (
                    l_datei.StartsWith(@"\\.\"))
                    {
                        l_ret = true;
                    }
                    else if (
                    l_datei.StartsWith(@"\\?\"))
                    {
                        l_ret = true;
                    }
                    else if (
                    l_datei.StartsWith(@"\\"))
                    {
                        l_ret = true;
                    }
                    else if (
                    l_datei.StartsWith("\\"))
                    {
                        l_ret = true;
                    }
                    else if (
                    Path.IsPathRooted(l_datei))
                    {
                        l_ret = true;
                    }
                    else
                    {
                        // A plain relative name such as daten.fdb is accepted only when the caller
                        // asks for it.
                        if (l_einzelnes_wort_akzeptieren)
                        {
                            l_ret = true;
                        }
                    }
                    l_info = true;
                }
                catch (Exception l_ex)
                {
                    // An exception from StartsWith, Substring or Path.IsPathRooted is reported
                    // here; l_info then stays false, and check 1 goes to cls_stop.p_f_err.
                    cls_statics.p_eigenschaften.p_stop =
                        cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
                }
                l_err++;
                if (!l_info)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            return l_ret;
        }
        /// <summary>
        /// prüft ob ein String wie ein Ordnername aussieht (testet nur die Syntax)
        /// </summary>
        /// <param name="l_ordner">String</param>
        /// <param name="l_einzelnes_wort_akzeptieren">true wenn einzelnes Wort ohne Pfadangabe gültig ist</param>
        /// <returns>true wenn gültiger Ordnername</returns>
        internal static bool p_f_ist_ordner(string l_ordner, bool l_einzelnes_wort_akzeptieren = false)
        {
            // Same syntax test as the database check, without the extension rule. Null or empty
            // gives false, the listed prefixes and rooted paths give true, and a plain word gives
            // true only with l_einzelnes_wort_akzeptieren. For example C: passes through
            // Path.IsPathRooted, Daten alone is false by default, and nothing is looked up on
            // disk.
            cls_startwerte.p_v_default();
            bool l_ret = false;
            bool l_info = false;
            int l_try = 0;
            int l_err = 0;
            byte l_gefunden = 0, l_nicht_gefunden = 0, l_kein_fehler = 0;

            l_ret = false;
            l_gefunden = 1;
            l_nicht_gefunden = 1;
            while (l_nicht_gefunden == l_gefunden)
            {
                l_nicht_gefunden++;
            }
            l_nicht_gefunden = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_gefunden = 0;
            }
            l_kein_fehler = 1;
            for (; l_gefunden == l_kein_fehler; l_kein_fehler++)
            {
                if (string.IsNullOrEmpty(l_ordner))
                {
                    break;
                }
                try
                {
                    l_try++;
                    l_info = false;

                    //um Exceptions abzufangen hier nicht die Eingabe prüfen
                    //unten beginnend bei der speziellen Ordnerbezeichnung
                    if (l_ordner.StartsWith(".."))
                    {
                        l_ret = true;
                    }
                    else if (
                    l_ordner.StartsWith(".\\"))
                    {
                        l_ret = true;
                    }
                    else if (
                    l_ordner.StartsWith("."))
                    {
                        l_ret = true;
                    }
                    else if (
                    l_ordner.StartsWith("%"))
                    {
                        l_ret = true;
                    }
                    else if (
                    l_ordner.Length > 2 && l_ordner.Substring(1, 2) == @":\")
                    {
                        // The Length test keeps Substring(1, 2) within range for names of one or
                        // two characters; a two-letter name like C: falls through to
                        // Path.IsPathRooted instead.
                        l_ret = true;
                    }
                    else if (
                    l_ordner.StartsWith("\\\\.\\UNC"))
                    {
                        l_ret = true;
                    }
                    else if (
                    l_ordner.StartsWith(@"\\.\"))
                    {
                        l_ret = true;
                    }
                    else if (
                    l_ordner.StartsWith(@"\\?\"))
                    {
                        l_ret = true;
                    }
                    else if (
                    l_ordner.StartsWith(@"\\"))
                    {
                        l_ret = true;
                    }
                    else if (
                    l_ordner.StartsWith("\\"))
                    {
                        l_ret = true;
                    }
                    else if (
                    Path.IsPathRooted(l_ordner))
                    {
                        l_ret = true;
                    }
                    else
                    {
                        if (l_einzelnes_wort_akzeptieren)
                        {
                            l_ret = true;
                        }
                    }
                    l_info = true;
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
                }
                l_err++;
                if (!l_info)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            return l_ret;
        }

        /// <summary>
        /// prüft das Vorhandensein einer Datei oder eines Ordners
        /// </summary>
        /// <param name="l_name">Name der Datei oder des Ordners</param>
        /// <param name="l_dateisystem_modus">Ordner oder Datei</param>
        /// <param name="l_meldung_anzeigen">true wenn ggfs. Meldung angezeigt werden soll</param>
        /// <returns>true wenn existiert</returns>
        internal static bool p_f_datei_ordner_existiert(
            string l_name, pc_enum.dateisystem_modus l_dateisystem_modus, bool l_meldung_anzeigen)
        {
            // Checks for a file or a folder depending on l_dateisystem_modus and can show a
            // warning. The guard rejects an empty name as check 1 and the mode none as check 2.
            // When the stop flag is set at the time of the warning, the text adds that the
            // function is ended.
            cls_startwerte.p_v_default();
            string l_meldung = null;
            bool l_ret = false;
            bool l_vorhanden = false;
            int l_err = 0;
            byte l_gefunden = 0, l_nicht_gefunden = 0, l_kein_fehler = 0;

            l_ret = false;
            l_gefunden = 1;
            l_nicht_gefunden = 1;

            for (; l_nicht_gefunden == l_gefunden; l_nicht_gefunden++)
            {
                l_err++;
                if (string.IsNullOrEmpty(l_name))
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_err++;
                if (l_dateisystem_modus == pc_enum.dateisystem_modus.none)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            l_nicht_gefunden = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_gefunden = 0;
            }
            l_kein_fehler = 1;
            for (; l_gefunden == l_kein_fehler; l_kein_fehler++)
            {
                l_vorhanden = false;
                // The two mode tests are separate ifs; for a value other than datei or ordner
                // neither runs, and l_vorhanden stays false.
                if (l_dateisystem_modus == pc_enum.dateisystem_modus.datei)
                {
                    l_vorhanden = p_f_datei_existiert(l_name);
                }
                if (l_dateisystem_modus == pc_enum.dateisystem_modus.ordner)
                {
                    l_vorhanden = p_f_ordner_existiert(l_name);
                }
                if (!l_vorhanden)
                {
                    //wegen return weiter unten dieselbe Vorhandensein Prüfung nochmal
                    if (l_meldung_anzeigen)
                    {
                        l_meldung = string.Empty;
                        if (l_dateisystem_modus == pc_enum.dateisystem_modus.datei)
                        {
                            l_meldung += "Diese Datei existiert nicht: ";
                        }
                        if (l_dateisystem_modus == pc_enum.dateisystem_modus.ordner)
                        {
                            l_meldung += "Dieses Verzeichnis existiert nicht: ";
                        }
                        l_meldung += Environment.NewLine;
                        l_meldung += l_name;
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            l_meldung += Environment.NewLine;
                            l_meldung += "Die Funktion wird beendet.";
                        }
                        cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, true, null, true);
                    }
                }
                if (!l_vorhanden)
                {
                    break;
                }
                l_ret = true;
            }
            return l_ret;
        }

        /// <summary>
        /// Datei oder Ordneroperation
        /// </summary>
        /// <param name="l_operation">Operation</param>
        /// <param name="l_name_vorher">Name der vorhandenen Datei oder des Ordners</param>
        /// <param name="l_name_nachher">Name für "_umbenennen" "_verschieben" "_kopieren" "</param>
        /// <param name="l_ueberschreiben">true wenn existierende Datei oder Ordner überschrieben werden kann</param>
        /// <returns>true wenn erfolgreich</returns>
        internal static bool p_f_datei_ordner_operation(
            pc_enum.datei_ordner_operation l_operation,
            string l_name_vorher,
            string l_name_nachher = null,
            bool l_ueberschreiben = false)
        {
            // Carries out the single operation chosen by l_operation on l_name_vorher, with
            // l_name_nachher as the target for rename, move and copy. All work sits in one try
            // block, so an exception from System.IO ends the call with false through the final
            // check. Folder deletion and copying go to p_f_ordner_loeschen_rekursiv and
            // p_f_ordner_incl_dateien_rekursiv_kopieren, and replacing a folder calls this method
            // again with ordner_loeschen.
            cls_startwerte.p_v_default();
            DirectoryInfo l_ordner_info = null;
            FileStream l_file_stream = null;
            StreamWriter l_stream_writer = null;
            bool l_ret = false;
            bool l_ok = false;
            bool l_info = false;
            int l_try = 0;
            int l_err = 0;
            byte l_gefunden = 0, l_nicht_gefunden = 0, l_kein_fehler = 0;

            l_ret = false;
            l_gefunden = 1;
            l_nicht_gefunden = 1;

            for (; l_nicht_gefunden == l_gefunden; l_nicht_gefunden++)
            {
                l_err++;
                if (l_operation == pc_enum.datei_ordner_operation.none)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_err++;
                if (string.IsNullOrEmpty(l_name_vorher))
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            l_nicht_gefunden = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_gefunden = 0;
            }
            l_kein_fehler = 1;
            // The while loop ends with a break, so it also runs at most once; the break statements
            // inside the switch only leave the switch.
            while (l_gefunden == l_kein_fehler)
            {
                try
                {
                    l_try++;
                    l_info = false;

                    switch (l_operation)
                    {
                    case pc_enum.datei_ordner_operation.datei_neu:
                        l_file_stream = null;
                        // File.Create makes an empty file and empties an existing file of that
                        // name; the stream is closed at once, and the using block disposes it
                        // again.
                        using (
                        l_file_stream = File.Create(l_name_vorher))
                        {
                            l_file_stream.Close();
                        }
                        break;
                    case pc_enum.datei_ordner_operation.datei_text_neu:
                        l_stream_writer = null;
                        // File.CreateText also creates an empty file or empties an existing one,
                        // opening it as a UTF-8 text writer that is closed at once.
                        using (
                        l_stream_writer = File.CreateText(l_name_vorher))
                        {
                            l_stream_writer.Close();
                        }
                        break;
                    case pc_enum.datei_ordner_operation.datei_umbenennen:
                        // Without overwrite File.Move throws when the target exists, which ends
                        // the call with false through the catch; with overwrite an existing target
                        // file is deleted first. Rename and move run the same code.
                        if (!l_ueberschreiben)
                        {
                            File.Move(l_name_vorher, l_name_nachher);
                        }
                        if (l_ueberschreiben)
                        {
                            if (p_f_datei_existiert(l_name_nachher))
                            {
                                File.Delete(l_name_nachher);
                            }
                            File.Move(l_name_vorher, l_name_nachher);
                        }
                        break;
                    case pc_enum.datei_ordner_operation.datei_verschieben:
                        if (!l_ueberschreiben)
                        {
                            File.Move(l_name_vorher, l_name_nachher);
                        }
                        if (l_ueberschreiben)
                        {
                            if (p_f_datei_existiert(l_name_nachher))
                            {
                                File.Delete(l_name_nachher);
                            }
                            File.Move(l_name_vorher, l_name_nachher);
                        }
                        break;
                    case pc_enum.datei_ordner_operation.datei_kopieren:
                        // File.Copy receives l_ueberschreiben directly and throws when the target
                        // exists and overwriting is off.
                        File.Copy(l_name_vorher, l_name_nachher, l_ueberschreiben);
                        break;
                    case pc_enum.datei_ordner_operation.datei_loeschen:
                        // File.Delete does not throw for a missing file in an existing folder, so
                        // deleting an absent file returns true.
                        File.Delete(l_name_vorher);
                        break;
                    case pc_enum.datei_ordner_operation.ordner_neu:
                        if (!l_ueberschreiben)
                        {
                            l_ordner_info = null;
                            l_ordner_info = Directory.CreateDirectory(l_name_vorher);
                        }
                        if (l_ueberschreiben)
                        {
                            // The nested call uses ordner_loeschen, which deletes without
                            // recursion, so only an empty existing folder can be removed; a folder
                            // with content makes the nested deletion return false, and the result
                            // of cls_stop.p_f_err decides what follows.
                            if (p_f_ordner_existiert(l_name_vorher))
                            {
                                l_ok = false;
                                l_ok =
                                    p_f_datei_ordner_operation(
                                    pc_enum.datei_ordner_operation.ordner_loeschen, l_name_vorher, null, false);
                                l_err++;
                                if (!l_ok)
                                {
                                    cls_statics.p_eigenschaften.p_stop =
                                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                                }
                                if (cls_statics.p_eigenschaften.p_stop)
                                {
                                    // This break only leaves the switch, after which l_info
                                    // becomes true; the stop flag, checked after the try block, is
                                    // what ends the loop without setting l_ret.
                                    break;
                                }
                            }
                            l_ordner_info = null;
                            l_ordner_info = Directory.CreateDirectory(l_name_vorher);
                        }
                        break;
                    case pc_enum.datei_ordner_operation.ordner_umbenennen:
                        if (!l_ueberschreiben)
                        {
                            // Directory.Move throws when the target exists, so without overwrite
                            // an existing target ends the call with false. With overwrite the
                            // target is first removed through ordner_loeschen, which also only
                            // succeeds for an empty target folder.
                            Directory.Move(l_name_vorher, l_name_nachher);
                        }
                        if (l_ueberschreiben)
                        {
                            if (p_f_ordner_existiert(l_name_nachher))
                            {
                                l_ok = false;
                                l_ok =
                                    p_f_datei_ordner_operation(
                                    pc_enum.datei_ordner_operation.ordner_loeschen, l_name_nachher, null, false);
                                l_err++;
                                if (!l_ok)
                                {
                                    cls_statics.p_eigenschaften.p_stop =
                                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                                }
                                if (cls_statics.p_eigenschaften.p_stop)
                                {
                                    break;
                                }
                            }
                            Directory.Move(l_name_vorher, l_name_nachher);
                        }
                        break;
                    case pc_enum.datei_ordner_operation.ordner_verschieben:
                        if (!l_ueberschreiben)
                        {
                            // Same steps as ordner_umbenennen, including removal of an existing
                            // empty target when overwriting is requested.
                            Directory.Move(l_name_vorher, l_name_nachher);
                        }
                        if (l_ueberschreiben)
                        {
                            if (p_f_ordner_existiert(l_name_nachher))
                            {
                                l_ok = false;
                                l_ok =
                                    p_f_datei_ordner_operation(
                                    pc_enum.datei_ordner_operation.ordner_loeschen, l_name_nachher, null, false);
                                l_err++;
                                if (!l_ok)
                                {
                                    cls_statics.p_eigenschaften.p_stop =
                                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                                }
                                if (cls_statics.p_eigenschaften.p_stop)
                                {
                                    break;
                                }
                            }
                            Directory.Move(l_name_vorher, l_name_nachher);
                        }
                        break;
                    case pc_enum.datei_ordner_operation.ordner_loeschen:
                        l_ok = false;
                        // false means Directory.Delete without recursion, so a folder that still
                        // has entries is not removed and l_ok is false.
                        l_ok =
                            p_f_ordner_loeschen_rekursiv(l_name_vorher, false);
                        l_err++;
                        if (!l_ok)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        break;
                    case pc_enum.datei_ordner_operation.ordner_loeschen_rekursiv:
                        l_ok = false;
                        // true removes the folder together with all its files and subfolders.
                        l_ok =
                            p_f_ordner_loeschen_rekursiv(l_name_vorher, true);
                        l_err++;
                        if (!l_ok)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        break;
                    case pc_enum.datei_ordner_operation.ordner_kopieren:
                        l_ok = false;
                        // l_ueberschreiben is passed on; p_f_ordner_incl_dateien_rekursiv_kopieren
                        // decides how an existing target folder is treated.
                        l_ok =
                            p_f_ordner_incl_dateien_rekursiv_kopieren(l_name_vorher, l_name_nachher, l_ueberschreiben);
                        l_err++;
                        if (!l_ok)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        break;
                    }
                    l_info = true;
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
                }
                l_err++;
                if (!l_info)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                // Reached only when no exception occurred and the stop flag is clear, so l_ret
                // reflects the flag as well as the operation itself.
                l_ret = true;
                break;
            }
            l_ordner_info = null;
            l_file_stream = null;
            l_stream_writer = null;
            return l_ret;
        }
        /// <summary>
        /// löscht einen Ordner mit optionaler Rekursion und gibt true zurück wenn der Ordner nicht existiert
        /// </summary>
        /// <param name="l_ordner">Ordnername</param>
        /// <param name="l_rekursiv">true wenn der Ordner mit Inhalt gelöscht werden soll</param>
        /// <returns>true wenn der Ordner nach der Löschung nicht mehr existiert</returns>
        internal static bool p_f_ordner_loeschen_rekursiv(string l_ordner, bool l_rekursiv)
        {
            // Returns true when the folder is absent, either before the call or after
            // Directory.Delete. With l_rekursiv false only an empty folder can be removed; with
            // true the folder goes with all its content. A missing folder returns true directly
            // from inside the work loop.
            cls_startwerte.p_v_default();
            bool l_ret = false;
            bool l_exception = false;
            bool l_ok = false;
            int l_try = 0;
            int l_err = 0;
            byte l_gefunden = 0, l_nicht_gefunden = 0, l_kein_fehler = 0;

            l_ret = false;
            l_gefunden = 1;
            l_nicht_gefunden = 1;

            //wegen return
            for (; l_nicht_gefunden == l_gefunden; l_nicht_gefunden++)
            {
                l_err++;
                if (string.IsNullOrEmpty(l_ordner))
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            l_nicht_gefunden = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_gefunden = 0;
            }
            l_kein_fehler = 1;
            for (; l_gefunden == l_kein_fehler; l_kein_fehler++)
            {
                l_ok = false;
                l_ok = p_f_ordner_existiert(l_ordner);
                if (!l_ok)
                {
                    return true;
                }
                try
                {
                    l_try++;
                    l_exception = false;
                    // l_exception becomes true only when Directory.Delete returned without
                    // throwing; a non-empty folder with l_rekursiv false, a locked file or missing
                    // rights make it throw and leave l_exception false.
                    Directory.Delete(l_ordner, l_rekursiv);
                    l_exception = true;
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
                }
                l_err++;
                if (!l_exception)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_ret = true;
            }
            return l_ret;
        }
        /// <summary>
        /// kopiert einen quell Ordner mit optionaler Rekursion in einen Ziel Ordner
        /// </summary>
        /// <param name="l_quell_ordner">Name vom bisherigen Ordner</param>
        /// <param name="l_ziel_ordner">Name vom neuen Ordner</param>
        /// <param name="l_ueberschreiben">true wenn vorhandene Dateien überschrieben werden können</param>
        /// <returns>true wenn erfolgreich kopiert</returns>
        internal static bool p_f_ordner_incl_dateien_rekursiv_kopieren(
            string l_quell_ordner,
            string l_ziel_ordner, bool l_ueberschreiben)
        {
            // Copies a whole source tree into the target in three steps: prepare the target
            // folder, create every source subfolder below it, then copy every file. Paths are
            // mapped by replacing the source path with the target path inside each full name. The
            // first failing step sets the stop flag through cls_stop.p_f_err and ends the call
            // with false; steps already done stay on disk.
            cls_startwerte.p_v_default();
            DirectoryInfo l_ordner_info = null;
            string[] l_inhalt_org = null;
            string[] l_inhalt_ziel = null;
            string[] l_files_org = null;
            string l_meldung = null;
            string l_ordner = null;
            string l_inhalt_neu = null;
            string l_file_neu = null;
            int l_anz = 0;
            bool l_ret = false;
            bool l_vorhanden_neu = false;
            bool l_loeschung = false;
            bool l_vorhanden_org = false;
            bool l_info = false;
            int l_try = 0;
            int l_err = 0;
            int l_org = 0, l_anz_org = 0;
            int l_files = 0, l_anz_files = 0;
            byte l_gefunden = 0, l_nicht_gefunden = 0, l_kein_fehler = 0;

            l_ret = false;
            l_gefunden = 1;
            l_nicht_gefunden = 1;

            //wegen return
            for (; l_nicht_gefunden == l_gefunden; l_nicht_gefunden++)
            {
                l_err++;
                if (string.IsNullOrEmpty(l_quell_ordner))
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_err++;
                if (string.IsNullOrEmpty(l_ziel_ordner))
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            l_nicht_gefunden = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_gefunden = 0;
            }
            l_kein_fehler = 1;
            for (; l_gefunden == l_kein_fehler; l_kein_fehler++)
            {
                // Both roots pass through cls_texte.p_f_letztes_backslash_loeschen before any use;
                // the Replace calls below depend on l_quell_ordner having the same form as the
                // start of the paths that Directory.GetDirectories and Directory.GetFiles return.
                l_quell_ordner = cls_texte.p_f_letztes_backslash_loeschen(l_quell_ordner);
                l_ziel_ordner = cls_texte.p_f_letztes_backslash_loeschen(l_ziel_ordner);
                l_vorhanden_org = false;
                l_vorhanden_org =
                    p_f_datei_ordner_existiert(l_quell_ordner, pc_enum.dateisystem_modus.ordner, false);
                l_err++;
                if (!l_vorhanden_org)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_vorhanden_neu = false;
                l_vorhanden_neu =
                    p_f_datei_ordner_existiert(l_ziel_ordner, pc_enum.dateisystem_modus.ordner, false);
                // An existing target is handled by l_ueberschreiben. Without it, a target holding
                // any file in any subfolder leads to a warning and a stop, while an empty target
                // is reused. With it, the whole target tree is deleted and created again below, so
                // old content is not merged with the copied files.
                if (l_vorhanden_neu)
                {
                    //Verzeichnis existiert bevor quelle Dateien kopiert wurden
                    if (!l_ueberschreiben)
                    {
                        l_inhalt_ziel = null;
                        l_inhalt_ziel =
                            Directory.GetFiles(l_ziel_ordner, "*", SearchOption.AllDirectories);
                        l_anz = 0;
                        l_anz = l_inhalt_ziel.Length;
                        if (l_anz > 0)
                        {
                            l_meldung = string.Empty;
                            l_meldung += "Dieses Verzeichnis existiert bereits: ";
                            l_meldung += Environment.NewLine;
                            l_meldung += l_ziel_ordner;
                            l_meldung += Environment.NewLine;
                            l_meldung += "Dieses Verzeichnis ist nicht leer.";

                            cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, true, null, true);
                            l_err++;
                            if (l_vorhanden_neu)
                            {
                                cls_statics.p_eigenschaften.p_stop =
                                    cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                            }
                            if (cls_statics.p_eigenschaften.p_stop)
                            {
                                break;
                            }
                        }
                    }
                    if (l_ueberschreiben)
                    {
                        l_loeschung = false;
                        l_loeschung = p_f_ordner_loeschen_rekursiv(l_ziel_ordner, true);
                        l_err++;
                        if (!l_loeschung)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        // After the recursive deletion the folder must be gone. If it still
                        // exists, this is reported; otherwise l_vorhanden_neu becomes false and
                        // the creation step below runs.
                        l_vorhanden_neu = false;
                        l_vorhanden_neu =
                            p_f_datei_ordner_existiert(l_ziel_ordner, pc_enum.dateisystem_modus.ordner, false);
                        l_err++;
                        if (l_vorhanden_neu)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                    }
                }
                // Creation is verified twice: a null DirectoryInfo means CreateDirectory threw,
                // and the existence check afterwards confirms that the folder is there.
                if (!l_vorhanden_neu)
                {
                    try
                    {
                        l_try++;
                        l_ordner_info = null;
                        l_ordner_info = Directory.CreateDirectory(l_ziel_ordner);
                    }
                    catch (Exception l_ex)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
                    }
                    l_err++;
                    if (l_ordner_info == null)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    l_vorhanden_neu = false;
                    l_vorhanden_neu =
                        p_f_datei_ordner_existiert(l_ziel_ordner, pc_enum.dateisystem_modus.ordner, false);
                    l_err++;
                    if (!l_vorhanden_neu)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }
                l_inhalt_org = null;
                // Subfolders are created before any file is copied, because File.Copy does not
                // create missing parent folders; this also reproduces empty subfolders of the
                // source.
                l_inhalt_org =
                    Directory.GetDirectories(l_quell_ordner, "*", SearchOption.AllDirectories);
                l_err++;
                if (l_inhalt_org == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_anz_org = 0;
                l_anz_org = l_inhalt_org.Length;
                l_org = 0;
                for (; l_org < l_anz_org; l_org++)
                {
                    l_ordner = string.Empty;
                    l_ordner = l_inhalt_org[l_org];
                    l_ordner = cls_texte.p_f_letztes_backslash_loeschen(l_ordner);
                    l_inhalt_neu = string.Empty;
                    // Example: with source D:\Daten and target E:\Kopie, the subfolder
                    // D:\Daten\sub\tief becomes E:\Kopie\sub\tief. Directory.CreateDirectory also
                    // creates missing parents and returns normally for an existing folder, so the
                    // order of the list does not matter.
                    l_inhalt_neu = l_ordner.Replace(l_quell_ordner, l_ziel_ordner);
                    try
                    {
                        l_try++;
                        l_ordner_info = null;
                        l_ordner_info = Directory.CreateDirectory(l_inhalt_neu);
                    }
                    catch (Exception l_ex)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
                    }
                    l_err++;
                    if (l_ordner_info == null)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        // This break only leaves the inner for loop; the flag check right after it
                        // leaves the work loop.
                        break;
                    }
                }
                l_org = 0;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_files_org = null;
                l_files_org =
                    Directory.GetFiles(l_quell_ordner, "*", SearchOption.AllDirectories);
                l_err++;
                if (l_files_org == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_anz_files = 0;
                l_anz_files = l_files_org.Length;
                l_files = 0;
                for (; l_files < l_anz_files; l_files++)
                {
                    l_file_neu = string.Empty;
                    l_file_neu = l_files_org[l_files];
                    // Same mapping as for folders: D:\Daten\sub\x.txt becomes E:\Kopie\sub\x.txt,
                    // and File.Copy receives l_ueberschreiben.
                    l_file_neu = l_file_neu.Replace(l_quell_ordner, l_ziel_ordner);
                    try
                    {
                        l_try++;
                        l_info = false;
                        File.Copy(l_files_org[l_files], l_file_neu, l_ueberschreiben);
                        l_info = true;
                    }
                    catch (Exception l_ex)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
                    }
                    l_err++;
                    if (!l_info)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }
                l_files = 0;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                // l_ret becomes true only after every folder was created and every file was copied
                // without a stop.
                l_ret = true;
            }
            l_ordner_info = null;
            l_inhalt_org = null;
            l_inhalt_ziel = null;
            l_files_org = null;
            return l_ret;
        }

        /// <summary>
        /// löscht eine Datei wenn sie existiert
        /// </summary>
        /// <param name="l_datei">Name der Datei</param>
        /// <returns>true wenn die Datei nicht existiert oder gelöscht wurde</returns>
        internal static bool p_f_si_datei_loeschen(string l_datei)
        {
            // Unlike p_f_datei_loeschen, this uses no guard loop and no dialog. A missing file
            // counts as success, which includes a null or empty name since File.Exists is false
            // for those. An exception from File.Delete goes to cls_try.p_f_err with the method
            // name instead of a counter and gives false.
            if (!p_f_datei_existiert(l_datei))
            {
                return true;
            }
            try
            {
                File.Delete(l_datei);
                return true;
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, MethodBase.GetCurrentMethod().Name);
            }
            return false;
        }
        /// <summary>
        /// löscht eine Datei in den Papierkorb wenn sie existiert
        /// </summary>
        /// <param name="l_datei">Name der Datei</param>
        /// <returns>true wenn die Datei nicht existiert oder gelöscht wurde</returns>
        internal static bool p_f_si_datei_loeschen_in_papierkorb(string l_datei)
        {
            // A missing file counts as success; otherwise the result of
            // NativeMethods.move_to_recycle_bin is returned as is, and an exception from it is
            // reported with the method name and gives false.
            if (!p_f_datei_existiert(l_datei))
            {
                return true;
            }
            try
            {
                return NativeMethods.move_to_recycle_bin(l_datei);
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, MethodBase.GetCurrentMethod().Name);
            }
            return false;
        }
        /// <summary>
        /// kopiert eine Datei in eine andere Datei
        /// </summary>
        /// <param name="l_datei_org">Name der Original Datei</param>
        /// <param name="l_datei_ziel">Name der neuen Datei</param>
        /// <param name="l_ueberschreiben">true wenn vorhandene Datei überschrieben kann</param>
        /// <returns>true wenn die Datei kopiert wurde</returns>
        internal static bool p_f_si_datei_kopieren(string l_datei_org, string l_datei_ziel, bool l_ueberschreiben)
        {
            // Here a missing source returns false, unlike the delete helpers, where absence means
            // success. File.Copy throws when the target exists and l_ueberschreiben is false,
            // which also gives false after the report.
            if (!p_f_datei_existiert(l_datei_org))
            {
                return false;
            }
            try
            {
                File.Copy(l_datei_org, l_datei_ziel, l_ueberschreiben);
                return true;
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, MethodBase.GetCurrentMethod().Name);
            }
            return false;
        }
        /// <summary>
        /// verschiebt eine Datei wenn sie existiert
        /// </summary>
        /// <param name="l_datei_org">Name der Datei</param>
        /// <param name="l_datei_ziel">Name der neuen Datei</param>
        /// <returns>true wenn die Datei verschoben wurde</returns>
        internal static bool p_f_si_datei_verschieben(string l_datei_org, string l_datei_ziel)
        {
            // File.Move here has no overwrite option, so an existing target makes it throw and the
            // method returns false after the report.
            if (!p_f_datei_existiert(l_datei_org))
            {
                return false;
            }
            try
            {
                File.Move(l_datei_org, l_datei_ziel);
                return true;
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, MethodBase.GetCurrentMethod().Name);
            }
            return false;
        }
        /// <summary>
        /// löscht einen leeren Ordner wenn er existiert
        /// </summary>
        /// <param name="l_ordner">Name des Ordners</param>
        /// <param name="l_rekursiv_wenn_keine_dateien">wenn Ordner Dateien enthält wird nichts gelöscht ausser wenn true und der Ordner keine Dateien enthält aber eine Ordnerstruktur besitzt</param>
        /// <returns>true wenn der Ordner nicht existiert oder gelöscht wurde</returns>
        internal static bool p_f_si_ordner_loeschen(string l_ordner, bool l_rekursiv_wenn_keine_dateien)
        {
            // Two rules decide what may be deleted. With l_rekursiv_wenn_keine_dateien true, the
            // folder is deleted only if no file exists anywhere below it, and then the whole empty
            // tree goes, for example A containing only A\B\C. With false, it is deleted only when
            // it has no direct subfolder and no direct file. An absent folder returns true; a
            // refusal or an exception gives false.
            if (!p_f_ordner_existiert(l_ordner))
            {
                return true;
            }
            if (l_rekursiv_wenn_keine_dateien)
            {
                if (Directory.GetFiles(l_ordner, "*", SearchOption.AllDirectories).Length != 0)
                {
                    return false;
                }
                try
                {
                    Directory.Delete(l_ordner, true);
                    return true;
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, MethodBase.GetCurrentMethod().Name);
                }
            }
            else
            {
                if (Directory.GetDirectories(l_ordner).Length != 0)
                {
                    return false;
                }
                if (Directory.GetFiles(l_ordner).Length != 0)
                {
                    return false;
                }
                try
                {
                    Directory.Delete(l_ordner);
                    return true;
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, MethodBase.GetCurrentMethod().Name);
                }
            }
            return false;
        }
        /// <summary>
        /// löscht einen leeren Ordner in den Papierkorb wenn er existiert
        /// </summary>
        /// <param name="l_ordner">Name des Ordners</param>
        /// <returns>true wenn der Ordner nicht existiert oder gelöscht wurde</returns>
        internal static bool p_f_si_ordner_loeschen_in_papierkorb(string l_ordner)
        {
            if (!p_f_ordner_existiert(l_ordner))
            {
                return true;
            }
            // The folder must have neither subfolders nor files at its top level before it is
            // handed to NativeMethods.move_to_recycle_bin.
            if (Directory.GetDirectories(l_ordner).Length != 0)
            {
                return false;
            }
            if (Directory.GetFiles(l_ordner).Length != 0)
            {
                return false;
            }
            try
            {
                return NativeMethods.move_to_recycle_bin(l_ordner);
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, MethodBase.GetCurrentMethod().Name);
            }
            return false;
        }
        /// <summary>
        /// erstellt einen Ordner und liefert das Ordnerobjekt zurück
        /// </summary>
        /// <param name="l_ordner">Name des Ordners</param>
        /// <returns>DirectoryInfo-Objekt oder null wenn der Name unzulässig ist oder der Ordner konnte nicht erstellt werden</returns>
        internal static DirectoryInfo p_f_si_ordner_erstellen(string l_ordner)
        {
            DirectoryInfo l_ordner_info = null;
            // Returns a DirectoryInfo for an existing folder without changing it, and otherwise
            // creates the folder. A null result means the constructor or CreateDirectory threw,
            // for example for an invalid name; since Directory.Exists is false for null or empty
            // input, such a name goes to CreateDirectory, throws there and yields null.
            if (p_f_ordner_existiert(l_ordner))
            {
                try
                {
                    l_ordner_info = new DirectoryInfo(l_ordner);
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, MethodBase.GetCurrentMethod().Name);
                }
            }
            else
            {
                try
                {
                    l_ordner_info = Directory.CreateDirectory(l_ordner);
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, MethodBase.GetCurrentMethod().Name);
                }
            }
            return l_ordner_info;
        }

        /// <summary>
        /// prüft Datei vorhanden und meldet einen Fehler
        /// </summary>
        /// <param name="l_datei">Name der Datei</param>
        internal static void p_v_pruefung_meldung_datei_geloescht(string l_datei)
        {
            // Checks the outcome of an earlier deletion: the text goes to
            // cls_meldungen.p_v_meldung only when the file still exists, and nothing is returned.
            if (p_f_datei_existiert(l_datei))
            {
                string l_meldung = string.Empty;
                l_meldung += "Diese Datei konnte nicht gelöscht werden: ";
                l_meldung += Environment.NewLine;
                l_meldung += l_datei;
                cls_meldungen.p_v_meldung(l_meldung);
            }
        }
        /// <summary>
        /// prüft Verzeichnis vorhanden und meldet einen Fehler
        /// </summary>
        /// <param name="l_ordner">Name des Verzeichnis</param>
        internal static void p_v_pruefung_meldung_ordner_geloescht(string l_ordner)
        {
            // Same check for a folder: the message appears only when the folder still exists.
            if (p_f_ordner_existiert(l_ordner))
            {
                string l_meldung = string.Empty;
                l_meldung += "Dieses Verzeichnis konnte nicht gelöscht werden: ";
                l_meldung += Environment.NewLine;
                l_meldung += l_ordner;
                cls_meldungen.p_v_meldung(l_meldung);
            }
        }
        /// <summary>
        /// prüft Datei vorhanden und meldet einen Fehler
        /// vergleicht auch Größe und Datum
        /// </summary>
        /// <param name="l_datei_org">Name der Datei</param>
        /// <param name="l_datei_ziel">Name der neuen Datei</param>
        /// <param name="l_meldung_anzeigen">Ausgabetext der Meldung</param>
        internal static void p_v_pruefung_meldung_dateteien_identisch(
            string l_datei_org,
            string l_datei_ziel, string l_meldung_anzeigen)
        {
            // Sends l_meldung_anzeigen followed by both paths to cls_meldungen.p_v_meldung when
            // the target is missing or differs from the original in length or LastWriteTimeUtc.
            // l_identisch starts false, so a missing target always produces the message. For
            // example 1024 bytes on both sides with the same write time gives no message, and 1024
            // against 2048 bytes gives one.
            bool l_identisch = false;
            if (p_f_datei_existiert(l_datei_ziel))
            {
                FileInfo l_ziel_info = null;
                FileInfo l_org_info = null;
                l_identisch = true;
                l_ziel_info = p_f_datei_info(l_datei_ziel);
                // p_f_datei_info returns null once the stop flag is set, so these returns keep the
                // comparison from reading a null object; in that case no message is sent.
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    return;
                }
                l_org_info = p_f_datei_info(l_datei_org);
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    return;
                }
                if (l_ziel_info.Length != l_org_info.Length)
                {
                    l_identisch = false;
                }
                else
                {
                    // Times are compared in UTC, so a change of the local time zone between the
                    // two writes does not count as a difference; the time is compared only when
                    // the lengths match.
                    if (l_ziel_info.LastWriteTimeUtc != l_org_info.LastWriteTimeUtc)
                    {
                        l_identisch = false;
                    }
                }
                l_ziel_info = null;
                l_org_info = null;
            }
            if (!l_identisch)
            {
                string l_wert = string.Empty;
                l_wert += l_meldung_anzeigen;
                l_wert += Environment.NewLine;
                l_wert += l_datei_org;
                l_wert += Environment.NewLine;
                l_wert += l_datei_ziel;
                cls_meldungen.p_v_meldung(l_wert);
            }
        }
        /// <summary>
        /// prüft Verzeichnis vorhanden und meldet einen Fehler
        /// </summary>
        /// <param name="l_ordner">Name des Verzeichnis</param>
        internal static void p_v_pruefung_meldung_ordner_erstellt(string l_ordner)
        {
            // Opposite test to the deletion checks: the message appears when the folder is missing
            // after it should have been created.
            if (!p_f_ordner_existiert(l_ordner))
            {
                string l_meldung = string.Empty;
                l_meldung += "Dieses Verzeichnis konnte nicht angelegt werden: ";
                l_meldung += Environment.NewLine;
                l_meldung += l_ordner;
                cls_meldungen.p_v_meldung(l_meldung);
            }
        }
        /// <summary>
        /// erstellt ein FileInfo Objekt
        /// </summary>
        /// <param name="l_datei">Name der Datei</param>
        /// <returns>FileInfo Objekt oder null wenn die Datei ungültiger Syntax ist</returns>
        internal static FileInfo p_f_datei_info(string l_datei)
        {
            // new FileInfo does not require the file to exist; it only throws for a name it cannot
            // parse, which is why a null result signals a bad name. A null or empty name returns
            // null at once without any report.
            cls_startwerte.p_v_default();
            FileInfo l_info = null;
            int l_try = 0;
            int l_err = 0;
            l_info = null;
            if (string.IsNullOrEmpty(l_datei))
            {
                return l_info;
            }
            try
            {
                l_try++;
                l_info = new FileInfo(l_datei);
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
            }
            l_err++;
            if (l_info == null)
            {
                cls_statics.p_eigenschaften.p_stop =
                    cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
            }
            // Unlike p_f_ordner_info, this method also returns null when the shared flag is set at
            // this point, even if l_info was built.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                return null;
            }
            return l_info;
        }
        /// <summary>
        /// erstellt ein DirectoryInfo Objekt
        /// </summary>
        /// <param name="l_ordner">Name des Ordners</param>
        /// <returns>DirectoryInfo Objekt oder null wenn der Ordner ungültiger Syntax ist</returns>
        internal static DirectoryInfo p_f_ordner_info(string l_ordner)
        {
            // Builds a DirectoryInfo without touching the disk. A null or empty name gives null
            // without a report, and an invalid name is reported through both cls_try.p_f_err and
            // cls_stop.p_f_err. The object is returned whatever value the stop flag holds.
            cls_startwerte.p_v_default();
            DirectoryInfo l_ordner_info = null;
            int l_try = 0;
            int l_err = 0;
            l_ordner_info = null;
            if (string.IsNullOrEmpty(l_ordner))
            {
                return l_ordner_info;
            }
            try
            {
                l_try++;
                l_ordner_info = new DirectoryInfo(l_ordner);
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_try));
            }
            l_err++;
            if (l_ordner_info == null)
            {
                cls_statics.p_eigenschaften.p_stop =
                    cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
            }
            return l_ordner_info;
        }

        /// <summary>
        /// prüft ob die Datei existiert anhand des Namens der Datei
        /// </summary>
        /// <param name="l_datei">Name der Datei</param>
        /// <returns>true wenn vorhanden</returns>
        internal static bool p_f_datei_existiert(string l_datei)
        {
            // File.Exists returns false rather than throwing for null, empty or invalid names and
            // for paths the caller has no permission to read, so it can be used on unchecked
            // input.
            return File.Exists(l_datei);
        }
        /// <summary>
        /// prüft ob die Datei existiert anhand des FileInfo Objektes
        /// </summary>
        /// <param name="l_datei_info">FileInfo Objekt</param>
        /// <returns>true wenn vorhanden</returns>
        internal static bool p_f_datei_existiert(FileInfo l_datei_info)
        {
            // FileInfo keeps the state it read at its first query, so Refresh is needed to get a
            // current Exists value; the argument must not be null, since Refresh is called on it
            // directly.
            l_datei_info.Refresh();
            return l_datei_info.Exists;
        }
        /// <summary>
        /// prüft ob der Ordner existiert anhand des Namens des Ordners
        /// </summary>
        /// <param name="l_ordner">Name des Ordners</param>
        /// <returns>true wenn vorhanden</returns>
        internal static bool p_f_ordner_existiert(string l_ordner)
        {
            // Directory.Exists is false for a path that names a file and for null or empty input.
            return Directory.Exists(l_ordner);
        }
        /// <summary>
        /// prüft ob der Ordner existiert anhand des DirectoryInfo Objektes
        /// </summary>
        /// <param name="l_ordner_info">DirectoryInfo Objekt</param>
        /// <returns>true wenn vorhanden</returns>
        internal static bool p_f_ordner_existiert(DirectoryInfo l_ordner_info)
        {
            // Refresh updates the state that DirectoryInfo keeps from its first query, so Exists
            // reflects the disk now; the argument must not be null.
            l_ordner_info.Refresh();
            return l_ordner_info.Exists;
        }
    }
}
