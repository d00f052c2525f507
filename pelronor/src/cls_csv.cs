/*
 * Writes a DataTable to a semicolon-separated UTF-8 file for an invoice object. In create mode,
 * p_f_csv_erstellen takes the file name from the invoice's XML file and the folder from the
 * configured output path. It writes through p_f_dateien_schreiben when the file is new or may be
 * replaced, and otherwise hands table and path to a save-as thread. In save-as mode it always
 * starts that thread. Both methods store every error routine's result in the shared p_stop flag
 * and skip the remaining work once it is true.
 */
using System.Windows.Forms;

namespace pelronor
{
    internal class cls_csv
    {
        //Prüfung: nicht erfolgreich false
        internal static bool p_f_csv_erstellen(cls_rechnung l_rechnung_02, System.Data.DataTable l_tabelle, pc_enum.datei_erstellen_modus l_en_datei_erstellen_modus)
        {
            // 10.03.2021 1
            cls_startwerte.p_v_default();

            // Threadtool für Speichern unter
            cls_thread_csv_datei_speichern_unter l_thread_02 = null;

            System.IO.FileInfo l_dateiinfo = null;

            string l_csv_dateiname = null;
            string l_csv_dateipfad = null;

            bool l_ok = false;
            bool l_check_ok = false;
            bool l_get_ok = false;
            bool l_datei_vorhanden = false;

            int l_dummy_try = 0;
            int l_dummy = 0;

            byte l_gs = 0;
            byte l_j = 0;
            byte l_loopexit = 0;

            ////---------------------------------

            l_ok = false;
            l_gs = 1;
            l_j = 1;

            // Runs exactly once (l_j goes from 1 to 2), so break can leave the input checks early.
            // A null invoice or table reports an error and sets p_stop.
            for (; l_j == l_gs; l_j++)
            {
                ////---------------------------------
                l_dummy++;
                if (l_rechnung_02 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_dummy));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                ////---------------------------------

                l_dummy++;

                if (l_tabelle == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_dummy));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            l_j = 0;

            // With l_gs at 0 the work loop below, which starts with l_loopexit at 1, runs zero
            // times, so nothing is written after a failed check.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                l_gs = 0;
            }


            l_loopexit = 1;

            ////---------------------------------
            for (; l_loopexit == l_gs; l_loopexit++)
            {
                // feststellen, ob erstellen oder speichern unter

                l_check_ok = false;
                // If the configured output path fails this check, the loop ends with l_ok still
                // false and p_stop is not set here.
                l_check_ok = cls_allgemeine.p_f_programmvariable_pruefen("p_ini_csv_ausgabe_pfad", cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad);

                if (l_check_ok == false)
                {
                    break;
                }

                //------------------- erstllen --------------------------------------
                // ------------------------------------------------
                if (l_en_datei_erstellen_modus == pc_enum.datei_erstellen_modus.erstellen)
                {
                    l_dateiinfo = null;
                    l_dateiinfo = new System.IO.FileInfo(l_rechnung_02.p_xml_datei);

                    l_csv_dateiname = string.Empty;
                    // Strips the extension from the XML file name and adds .csv, so invoice.xml
                    // becomes invoice.csv.
                    l_csv_dateiname += l_dateiinfo.Name.Substring(0, l_dateiinfo.Name.Length - l_dateiinfo.Extension.Length);
                    l_csv_dateiname += ".csv";

                    l_csv_dateipfad = string.Empty;

                    // Default -> Drectory der xml-Datei
                    // manuell ausgewählt: Directory:

                    try
                    {
                        l_dummy_try++;
                        // 09.03.2021 3
                        l_get_ok = false;
                        // The setting "default" puts the CSV next to the XML file. Any other value
                        // is used as the folder after passing through the folder-name correction.
                        if (cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad == "default")
                        {
                            l_csv_dateipfad += l_dateiinfo.DirectoryName;
                        }
                        else
                        {
                            l_csv_dateipfad = cls_dateisystem.p_f_ordner_namen_korrektur(cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad, pc_enum.dateisystem_modus.ordner);
                        }
                        l_get_ok = true;
                    }

                    catch (System.Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_dummy_try));
                    }

                    l_dummy++;

                    // l_get_ok stays false only when the folder lookup threw, so that failure is
                    // also reported through the stop routine and the run ends.
                    if (l_get_ok == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_dummy));
                    }

                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }

                    // Joins folder and name with a backslash, so C:\out plus invoice.csv gives
                    // C:\out\invoice.csv.
                    l_csv_dateipfad += @"\";
                    l_csv_dateipfad += l_csv_dateiname;

                    l_datei_vorhanden = false;

                    l_datei_vorhanden = cls_dateisystem.p_f_datei_existiert(l_csv_dateipfad);

                    if (l_datei_vorhanden == false)
                    {
                        // ok = true, weil erstellen, kein speicher unter.
                        l_check_ok = false;
                        // A new file is written directly. A failed write sets p_stop but leaves
                        // l_ok false, so the caller receives false.
                        l_check_ok = p_f_dateien_schreiben(l_tabelle, l_csv_dateipfad);

                        cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                        l_dummy++;


                        if (l_check_ok == false)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_dummy));
                        }

                        if (l_check_ok == true)
                        {
                            l_ok = true;
                        }
                    }
                    else if (l_datei_vorhanden == true)
                    {
                        l_check_ok = false;

                        // The result chooses between overwriting (true) and asking for another
                        // location on a separate thread (false).
                        l_check_ok = cls_dateisystem.p_f_datei_vorhanden_ggfs_ersetzen(l_csv_dateipfad);

                        if (l_check_ok == false)
                        {
                            l_thread_02 = null;
                            // The thread gets the table and the proposed path. l_ok becomes true
                            // as soon as the thread starts, so true here does not mean the file
                            // exists yet.
                            l_thread_02 = new cls_thread_csv_datei_speichern_unter(l_tabelle, l_csv_dateipfad);
                            l_thread_02.p_v_thread_start();

                            l_ok = true;

                        }
                        else
                        {
                            l_check_ok = false;

                            // ok = true wegen erstellen
                            l_check_ok = p_f_dateien_schreiben(l_tabelle, l_csv_dateipfad);

                            l_dummy++;

                            if (l_check_ok == false)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_dummy));

                            }

                            // A failed overwrite breaks out before l_ok is set, so the method
                            // returns false.
                            if (cls_statics.p_eigenschaften.p_stop == true)
                            {
                                break;
                            }

                        }

                        // Reached after both the thread path and a successful overwrite, so either
                        // counts as success.
                        l_ok = true;
                    }
                }
                else if (l_en_datei_erstellen_modus == pc_enum.datei_erstellen_modus.speichern_unter)
                {
                    l_thread_02 = null;
                    // Save-as mode passes the configured output path itself, not a derived file
                    // name, and reports success once the thread has started.
                    l_thread_02 = new cls_thread_csv_datei_speichern_unter(l_tabelle, cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad);
                    l_thread_02.p_v_thread_start();
                    l_ok = true;
                }
            }
            l_loopexit = 0;

            l_dateiinfo = null;

            return l_ok;
        }

        /// <summary>
        /// Overwrites l_dateipfad with one line per table row. Returns true only when the file was
        /// written and the success-message routine also returned true. Every failure passes through
        /// an error routine and returns false.
        /// </summary>
        internal static bool p_f_dateien_schreiben(System.Data.DataTable l_tabelle, string l_dateipfad)
        {
            // 10.03.2021 1
            cls_startwerte.p_v_default();

            System.IO.StreamWriter l_sw = null;
            string l_k = string.Empty;
            string l_csv_text = null;

            bool l_ok = false;
            bool l_check_ok = false;

            int l_dummy = 0;

            byte l_gs = 0;
            byte l_j = 0;
            byte l_loopexit = 0;

            ////---------------------------------

            l_ok = false;
            l_gs = 1;
            l_j = 1;

            // Runs as a single-pass check block. A null table or an empty path sets p_stop, and
            // l_gs = 0 below then skips the writing.
            for (; l_j == l_gs; l_j++)
            {


                ////---------------------------------
                l_dummy++;
                if (l_tabelle == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_dummy));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                ////---------------------------------

                l_dummy++;

                if (string.IsNullOrEmpty(l_dateipfad) == true)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_dummy));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            l_j = 0;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                l_gs = 0;
            }


            l_loopexit = 1;

            for (; l_loopexit == l_gs; l_loopexit++)
            {
                l_csv_text = null;

                try
                {
                // The append argument false truncates an existing file, and Encoding.UTF8 writes a
                // byte-order mark at the start.
                using (l_sw = new System.IO.StreamWriter(l_dateipfad, false, System.Text.Encoding.UTF8))
                {
                    foreach (System.Data.DataRow l_dr in l_tabelle.Rows)
                    {
                        string l_text = string.Empty;

                        // Each value is prefixed with a semicolon. DBNull becomes an empty field,
                        // and other values go through Convert.ToString, which uses the current
                        // culture.
                        foreach (var l_wert in l_dr.ItemArray)
                        {
                            if (l_wert is System.DBNull)
                            {
                                l_csv_text = string.Empty;
                            }
                            else
                            {
                                l_csv_text = System.Convert.ToString(l_wert);
                            }

                            l_text += ";" + l_csv_text;
                        }

                        // Drops the leading semicolon, so the values 1, DBNull and "a" give
                        // ";1;;a" and then "1;;a". A table with no columns leaves an empty string,
                        // which Substring(1) rejects with an exception that the catch below
                        // reports.
                        l_text = l_text.Substring(1);
                        l_sw.WriteLine(l_text);

                    }
                }
                }
                catch (System.Exception ex)
                {
                    // An exception while opening or writing stores the error result in p_stop and
                    // leaves with l_check_ok false, so the success message is not shown.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_dummy));
                    break;
                }

                l_ok = false;
                // The message is shown only after the writer has been closed. Its return value,
                // not the write itself, is checked next.
                l_ok = cls_meldungen.p_f_datei_speichern_erfolgfreich_meldung(l_dateipfad);

                l_dummy++;
                if (l_ok == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_dummy));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                // Reached only when both the write and the message succeeded. This flag, not l_ok,
                // is what the method returns.
                l_check_ok = true;
            }
            l_loopexit = 0;

            l_sw = cls_dispose.p_f_dispose_streamwriter(l_sw);
            
            l_sw = null;

            return l_check_ok;
        }
    }
}
