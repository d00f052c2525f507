/*
 * Turns messages into time-stamped log lines and writes them to one of two files, the normal log
 * or the error log. Their paths are computed once by cls_dateinamen.p_f_log_dateiname and cached
 * in cls_statics.p_eigenschaften. p_f_log_schreiben writes a single message at once: it creates
 * the file through cls_fehler_datei.p_f_log_datei_anlegen and appends through
 * p_f_log_datei_schreiben. p_f_meldung_loggen only formats a message and adds it to the shared
 * list p_liste_error_meldungen. p_f_liste_meldungen_schreiben later appends a list of such entries
 * in one go and empties it on success. pr_f_log_text_aufbereiten does the formatting for both
 * routes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using i_txt = pelronor.pc_txt;

namespace pelronor
{
    internal class cls_fehler_loggen
    {
        //******************************
        // LOG-Datei
        //
        //******************************
        internal static bool p_f_log_schreiben(string l_meldung, bool l_error_log)
        {
            // Returns true for an empty message or after the formatted text was appended. Returns
            // false when creating or writing the file failed or the stop flag was set. l_error_log
            // = true selects the error log, false the normal log.
            cls_startwerte.p_v_minimal();
            //
            string l_log_datei = null;
            string l_meldung_formatiert = null;
            bool l_logeintrag_geschrieben = false;
            bool ok = false;
            int z_stop = 0;
            byte p_do = 0;
            byte p_max_do = 0;
            byte p_do_goto = 0;
            //
            l_logeintrag_geschrieben = false;
            // p_do_goto starts equal to p_do, so the body runs once and break can leave it early.
            p_do = 1;
            p_max_do = 1;
            for (p_do_goto = p_do; p_do_goto == p_do; p_do_goto++)
            {
                //
                //------------------------------
                if (String.IsNullOrEmpty(l_meldung))
                {
                    l_logeintrag_geschrieben = true;
                    break;
                }
                //------------------------------
                l_log_datei = string.Empty;
                // The two ifs exclude each other, so exactly one path is chosen. The file name is
                // requested only while the cached property is empty, so later calls reuse it.
                if (!l_error_log)
                {
                    if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_log_datei))
                    {
                        //
                        cls_statics.p_eigenschaften.p_log_datei = cls_dateinamen.p_f_log_dateiname(false);
                    }
                    l_log_datei = cls_statics.p_eigenschaften.p_log_datei;
                }
                if (l_error_log)
                {
                    if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_err_log_datei))
                    {
                        //
                        cls_statics.p_eigenschaften.p_err_log_datei = cls_dateinamen.p_f_log_dateiname(true);
                    }
                    l_log_datei = cls_statics.p_eigenschaften.p_err_log_datei;
                }
                //------------------------------
                // LOG-Datei anlegen
                ok = false;
                // Encoding.Default is passed to both the create call and the write call, so the
                // header and the entries share one encoding. For a file that already exists, the
                // create call returns true without touching it.
                ok = cls_fehler_datei.p_f_log_datei_anlegen(l_datei: l_log_datei, l_encoding: Encoding.Default);
                //
                z_stop++;
                // z_stop = 1 marks a failed create, and z_stop = 2 below marks a failed write.
                if (!ok)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            false,
                            true,
                            z_stop.ToString()
                        );
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                //------------------------------
                // LOG-Datei schreiben
                l_meldung_formatiert = string.Empty;
                // The formatted text already ends with a line break, and WriteLine adds another.
                // For "a" the file therefore receives "T - a", a line break and an empty line,
                // where T is the time stamp.
                l_meldung_formatiert = pr_f_log_text_aufbereiten(l_meldung: l_meldung);
                //
                ok = false;
                ok = cls_fehler_datei.p_f_log_datei_schreiben(l_datei: l_log_datei, l_encoding: Encoding.Default, l_meldung: l_meldung_formatiert);
                //
                z_stop++;
                if (!ok)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            false,
                            true,
                            z_stop.ToString()
                        );
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                //------------------------------
                l_logeintrag_geschrieben = true;
                break;
            }
            p_do_goto = 0;
            //
            cls_startwerte.p_v_alten_p_stop_zustand_wiederherstellen();
            //
            return l_logeintrag_geschrieben;
        }
        //
        //******************************
        // Neu
        internal static string p_f_meldung_loggen(string l_meldung, bool l_anzeigen = true)
        {
            //
            if (String.IsNullOrEmpty(l_meldung))
            {
                // Null or empty input returns the empty string and adds nothing to the list.
                return String.Empty;
            }
            //
            if (cls_statics.p_eigenschaften.p_ini_debug_mode)
            {
                // The prefix is added only in debug mode and only when l_anzeigen is true. The
                // caller gets the prefixed text back, while the list gets the time-stamped
                // version.
                if (l_anzeigen)
                {
                    //
                    l_meldung = "DEBUG Meldung:\r\n" + Environment.NewLine + l_meldung;
                }
            }
            // With Environment.NewLine being "\r\n", "DEBUG Meldung:\r\n" + NewLine + "abc" splits
            // into "DEBUG Meldung:", "" and "abc". The list entry thus holds three time-stamped
            // lines, the middle one just "T - ". Nothing is written to disk here; the entry waits
            // for p_f_liste_meldungen_schreiben.
            cls_statics.p_eigenschaften.p_liste_error_meldungen.Add(pr_f_log_text_aufbereiten(l_meldung: l_meldung));
            //
            return l_meldung;
        }
        //******************************
        // LOG-Datei
        //
        //******************************
        internal static List<string> p_f_liste_meldungen_schreiben(List<string> l_liste_meldung, bool l_error_log)
        {
            // Appends every entry of l_liste_meldung to the chosen log file and returns the same
            // list. It is emptied after a successful write and left unchanged otherwise, so
            // unwritten entries stay for a later call. A null list yields a new empty list, and an
            // empty list comes back as it is, without any file access.
            cls_startwerte.p_v_minimal();
            //
            // erstellt den StreamWriter und füllt ihn mit den Informationen {void WriteLine(string value)}
            StreamWriter l_schreiben = null;
            string l_datei = null;
            bool ok = false;
            bool l_datei_existiert = false;
            bool sw_ok = false;
            //
            int z_try = 0;
            int z_stop = 0;
            if (l_liste_meldung == null)
            {
                return new List<string>();
            }
            if (l_liste_meldung.Count == 0)
            {
                return l_liste_meldung;
            }
            //------------------------------
            // wenn die Datei schon existiert, wird die anderen Meldungen Angehangen.
            l_datei = string.Empty;
            // The path is selected as in p_f_log_schreiben, with l_error_log passed straight to
            // p_f_log_dateiname.
            if (!l_error_log)
            {
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_log_datei))
                {
                    //
                    cls_statics.p_eigenschaften.p_log_datei = cls_dateinamen.p_f_log_dateiname(l_error_log);
                }
                l_datei = cls_statics.p_eigenschaften.p_log_datei;
            }
            else
            {
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_err_log_datei))
                {
                    //
                    cls_statics.p_eigenschaften.p_err_log_datei = cls_dateinamen.p_f_log_dateiname(l_error_log);
                }
                l_datei = cls_statics.p_eigenschaften.p_err_log_datei;
            }
            //------------------------------
            l_datei_existiert = false;
            // The create step runs only when the file is missing; an existing file is appended to
            // directly.
            l_datei_existiert = cls_dateisystem.p_f_datei_existiert(l_datei);
            if (!l_datei_existiert)
            {
                // LOG_Datei anlegen.
                ok = false;
                ok = cls_fehler_datei.p_f_log_datei_anlegen(l_datei: l_datei, l_encoding: Encoding.Default);
                //
                z_stop++;
                if (!ok)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            false,
                            true,
                            z_stop.ToString()
                        );
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    // Returning before the write keeps all entries in the list.
                    return l_liste_meldung;
                }
            }
            //------------------------------
            // LOG-Datei schreiben
            l_schreiben = null;
            //
            try
            {
                //
                // erstellt den StreamWriter und füllt ihn mit den Informationen {void WriteLine(string value)}
                z_try++;
                //
                sw_ok = false;
                // Entries are written as given, with no time stamp added here. Entries from
                // p_f_meldung_loggen already end with a line break, so each is followed by an
                // empty line. There is no separate access test here, so a locked file shows up as
                // an exception from this constructor.
                using (l_schreiben = new StreamWriter(l_datei, append: true, encoding: Encoding.Default))
                {
                    foreach (string str in l_liste_meldung)
                    {
                        l_schreiben.WriteLine(str);
                    }
                }
                // Clear runs only after the using block has flushed and closed the file. If an
                // exception stops the loop partway, the list keeps all its entries, including
                // those already written.
                l_liste_meldung.Clear();
                sw_ok = true;
            }
            catch (Exception try_err)
            {
                // z_try is 1. The cls_stop report below uses z_stop = 1 when no create step ran,
                // or 2 after one.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                        try_err,
                        false,
                        false,
                        true,
                        z_try.ToString()
                    );
            }
            z_stop++;
            if (!sw_ok)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        false,
                        true,
                        z_stop.ToString()
                    );
            }
            // Both branches return the same list, so success shows only in the list now being
            // empty.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                return l_liste_meldung;
            }
            return l_liste_meldung;
        }
        //
        //
        private static string pr_f_log_text_aufbereiten(string l_meldung)
        {
            // Splits l_meldung on Environment.NewLine, trims each piece and builds "T - piece"
            // plus a line break, where T is the current time in the format string below. For
            // "a\r\n  b " the result is "T - a\r\nT - b\r\n". Null or empty input returns the
            // empty string.
            cls_startwerte.p_v_minimal();
            //
            string[] str;
            string l_datum_zeit = null;
            string zeile = null;
            string text = null;
            string l_return = null;
            int i;
            int durchgang = 0;
            int z_stop = 0;
            byte p_do = 0;
            byte p_do_goto = 0;
            //
            l_return = string.Empty;
            p_do = 1;
            for (p_do_goto = p_do; p_do_goto == p_do; p_do_goto++)
            {
                //
                //------------------------------
                if (String.IsNullOrEmpty(l_meldung))
                {
                    break;
                }
                //------------------------------
                text = string.Empty;
                str = null;
                //
                str = Regex.Split(l_meldung, Environment.NewLine);
                //
                durchgang = 0;
                durchgang = str.Length;
                //
                for (i = 0; i < durchgang; i++)
                {
                    //
                    zeile = null;
                    zeile = str[i];
                    zeile = zeile.Trim();

                    l_datum_zeit = string.Empty;
                    // The time is read again for every line, so the lines of one message can carry
                    // different seconds.
                    l_datum_zeit += cls_texte.p_f_format_1_parameter("{0:dd.MM.yyyy HH:mm:ss}", DateTime.Now);
                    //
                    z_stop++;
                    // If the stop flag becomes set during formatting, cls_stop.p_f_err decides its
                    // new value. If it stays set, the loop ends and the lines built so far are
                    // still returned through l_return below.
                    if (cls_statics.p_eigenschaften.p_stop)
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
                    l_datum_zeit += " - ";
                    l_datum_zeit += zeile;
                    l_datum_zeit += Environment.NewLine;
                    //
                    text += l_datum_zeit;
                    //
                }
                i = 0;
                //
                l_return = text;
            }
            p_do_goto = 0;
            //
            cls_startwerte.p_v_alten_p_stop_zustand_wiederherstellen();
            //
            str = null;
            return l_return;
        }
    }
}
