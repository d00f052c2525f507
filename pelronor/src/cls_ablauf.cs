/*
 * Runs program startup and shutdown through one long static method, p_f_app_start, which fills the
 * shared settings object in cls_statics.p_eigenschaften step by step. The steps are: defaults,
 * program info, file names, lists, required files, the program INI and the sheet-settings INI,
 * licensing and instance count, references, command-line options and an optional database read,
 * and then the modal main form is shown. Every step follows one pattern: on failure it appends a
 * line to the static error text, raises a step counter, asks cls_stop.p_f_err whether to stop, and
 * leaves its single-pass loop when p_stop is set. After the form closes, the INI files may be
 * saved, the database is closed, open simple message boxes are closed, and collected errors are
 * shown and logged. The private methods repeat single stages of that sequence, and add INI backup,
 * delete and re-create helpers that share a backup path and the error text through static fields.
 */
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// Static holder for the startup sequence; all members are static and nothing is kept per
    /// instance. The three fields below are shared between p_f_app_start and the private stage
    /// methods, so calling the stages in a different order changes what each of them sees.
    /// </summary>
    class cls_ablauf
    {
        /// <summary>
        /// Accumulates readable error lines across steps and across methods. Only p_f_app_start
        /// resets it to empty; the private stage methods only append to it. If it is non-empty at
        /// the end of p_f_app_start it is shown as one warning.
        /// </summary>
        static String pr_text_fehler;
        /// <summary>
        /// Holds the reply of the required-files check. An empty or null value means no file was
        /// reported missing; any other text is treated as the list of missing files and copied into
        /// pr_text_fehler.
        /// </summary>
        static String pr_rueckmeldung;
        /// <summary>
        /// Full path of the most recent INI backup, built from an INI path whose last four
        /// characters are replaced by an underscore, a date string and ".ini". pr_f_ini_backup and
        /// pr_f_ini_blatt_einstellungen_backup write it and the two backup-delete methods read it,
        /// so a backup must run before its delete, and a later backup replaces the path of an
        /// earlier one.
        /// </summary>
        static String pr_ini_backup;

        /// <summary>
        /// Number of running program instances as reported by cls_programm_instanz. p_f_app_start
        /// treats 0 as a licensing error, and any count above
        /// p_eigenschaften.p_laufende_programm_instanz as a shortage of licenses.
        /// </summary>
        static int pr_laufende_programm_instanz;
        

        /// <summary>
        /// Runs the whole program lifetime and returns true only when the final block finishes,
        /// either because INI saving at exit is switched off or because all INI files were saved
        /// with no stop and no end request pending. It returns false on any stop during startup, on
        /// a product-name mismatch, or on a stop or end request during saving. l_args is the
        /// command line handed to the options object.
        /// </summary>
        internal static Boolean p_f_app_start(String[] l_args)
        {
            // Scratch string reused in turn for the version text, the product name, check results
            // and message texts.
            String l_strErrorMeldung = null;
            Boolean boo_return = false;
            // boo_haelt is the method's result and starts false; only the third block below can
            // set it true.
            Boolean boo_haelt = false;

            // i_try counts the steps reached. Each p_f_err call gets its current value as text, so
            // the number tells which step failed: the standard defaults step passes "1", the user
            // defaults step "2", the program info step "3", and so on.
            Int32 i_try = 0;
            // int_z is a position marker handed to cls_try.p_f_err when a caught exception is
            // reported; it is raised before the calls that can throw.
            Int32 int_z = 0;

            // int_stop and the three loop counters form breakable blocks: each for loop starts its
            // counter at 1 and runs while the counter equals int_stop, so the body runs once when
            // int_stop is 1 and not at all when it is 0, and break leaves the block early. Setting
            // int_stop to 0 after a stop therefore skips every later block.
            Byte int_stop = 1;
            Byte int_stop2 = 0;
            Byte int_stop3 = 0;
            Byte int_stop4 = 0;

            // The error text is reset only here, so each full start begins with an empty report.
            pr_text_fehler = String.Empty;
            boo_return = false;

            int_stop = 1;
            // First block: always runs once and creates the shared settings object that every
            // later step reads and writes.
            for (int_stop2 = 1; int_stop2 == int_stop; int_stop2++)
            {
                // Declares a default value of each ZUGFeRD code enum from the invoice library,
                // which ties those library types into this method; the values are only handed to
                // dummy below.
                ContentCodes ContentCodes = default(ContentCodes);
                CountryCodes CountryCodes = default(CountryCodes);
                CurrencyCodes CurrencyCodes = default(CurrencyCodes);
                InvoiceType InvoiceType = default(InvoiceType);
                PaymentMeansTypeCodes PaymentMeansTypeCodes = default(PaymentMeansTypeCodes);
                QuantityCodes QuantityCodes = default(QuantityCodes);
                TaxTypes TaxTypes = default(TaxTypes);
                TaxCategoryCodes TaxCategoryCodes = default(TaxCategoryCodes);
                SubjectCodes SubjectCodes = default(SubjectCodes);
                Object dummy = null;

                #region Dummys
                dummy = ContentCodes;
                dummy = CountryCodes;
                dummy = CurrencyCodes;
                dummy = InvoiceType;
                dummy = PaymentMeansTypeCodes;
                dummy = QuantityCodes;
                dummy = TaxTypes;
                dummy = TaxCategoryCodes;
                dummy = SubjectCodes;
                #endregion

                // Takes the machine name, then replaces it with the DNS host name and resolves
                // that name to its addresses and host entry; the results stay local to this block.
                String hostname = Environment.MachineName;
                hostname = System.Net.Dns.GetHostName();
                var ads = System.Net.Dns.GetHostAddresses(hostname);
                System.Net.IPHostEntry ipe = System.Net.Dns.GetHostEntry(hostname);

                #region 1. Eigenschaften
                // A fresh cls_eigenschaften replaces any previous instance, so settings from an
                // earlier run are dropped; all later steps reach it through
                // cls_statics.p_eigenschaften.
                cls_statics.p_eigenschaften = null;
                cls_statics.p_eigenschaften = new cls_eigenschaften();
                #endregion

                #region 2. Startwerte
                // Sets the minimal start values on the new object; its p_stop value is read right
                // after this block to decide whether startup goes on.
                cls_startwerte.p_v_minimal();
                #endregion
            }
            int_stop2 = 0;

            // A stop requested while the minimal start values were set turns int_stop to 0, so the
            // second loop does not run its body.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                int_stop = 0;
            }

            // Second block: the startup steps and the main form. Any break here skips the rest of
            // the block, but the shutdown code after the blocks still runs.
            for (int_stop3 = 1; int_stop == int_stop3; int_stop3++)
            {
                cls_statics.p_eigenschaften.p_assembly = null;
                // The running assembly and process are stored for later steps; the assembly's file
                // location is read below to get its product name.
                cls_statics.p_eigenschaften.p_assembly = System.Reflection.Assembly.GetExecutingAssembly();

                cls_statics.p_eigenschaften.p_process = null;
                cls_statics.p_eigenschaften.p_process = System.Diagnostics.Process.GetCurrentProcess();

                boo_return = false;
                // Standard defaults first, then the user-specific defaults; both come before the
                // version, license and INI steps that work on the same object.
                boo_return = cls_statics.p_eigenschaften.p_f_default_werte();
                if (boo_return == false)
                {
                    // Every failure appends a two-line message naming the step, so if p_f_err lets
                    // startup continue, several failed steps add up in the final warning.
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Standard Parameter setzen" + Environment.NewLine;
                }
                // The counter goes up whether or not the step failed, so the number handed to
                // p_f_err stays tied to the position of the step.
                i_try++;
                if (boo_return == false)
                {
                    // p_f_err is asked only on failure, and its result replaces p_stop; when it
                    // returns false, startup continues past the failed step.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                // Stop test after each step: break leaves the second block, skipping the remaining
                // steps and the main form.
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                boo_return = false;
                // User-specific defaults run after the standard ones and are handled with the same
                // append, count, ask and break pattern.
                boo_return = cls_statics.p_eigenschaften.p_f_default_werte_eigene();
                if (boo_return == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Anwender Parameter setzen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                //? 1. Tag des Jahres ermitteln
                cls_statics.p_eigenschaften.p_tag_des_jahres = 0;
                cls_statics.p_eigenschaften.p_tag_des_jahres = DateTime.Now.DayOfYear;

                //? Versionsnummer ermitteln und auswerten
                l_strErrorMeldung = String.Empty;
                l_strErrorMeldung = Application.ProductVersion; //7.100.2.75 - 7.100 Jahr, 2 Monat 75. Tag des Jahres
                // The day of the year is taken from the product version: the text after the last
                // dot loses its first two characters and the rest is parsed. For a last segment of
                // 12345 the rest is "345" and the day becomes 345. If the rest is not a number,
                // TryParse leaves 0.
                l_strErrorMeldung = l_strErrorMeldung.Substring(l_strErrorMeldung.LastIndexOf(".") + 1); //75
                l_strErrorMeldung = l_strErrorMeldung.Substring(2);
                //? den Tag des Jahres global setzen
                cls_statics.p_eigenschaften.p_tag_des_jahres = 0;
                // The parsed value replaces the calendar day set just above; when parsing fails
                // the field stays 0.
                Int32.TryParse(l_strErrorMeldung, out cls_statics.p_eigenschaften.p_tag_des_jahres);


                //2. aktuelles Programm Datum ermitteln
                DateTime dt_aktuelles_programm_datum;
                dt_aktuelles_programm_datum = new DateTime();

                // The date text starts empty, so a failure in the conversion below leaves it empty
                // instead of stale.
                pc_txt.aktuelles_programm_datum = String.Empty;
                try
                {
                    //2.2 Datum aus Jahreszahl und Tag des Jahres ermitteln
                    dt_aktuelles_programm_datum = new DateTime(DateTime.Now.Year, 1, 1);
                    // Counts from 1 January of the current calendar year: day 345 in a 365-day
                    // year gives 11 December, and day 0 gives AddDays(-1), which is 31 December of
                    // the previous year.
                    dt_aktuelles_programm_datum = dt_aktuelles_programm_datum.AddDays(cls_statics.p_eigenschaften.p_tag_des_jahres - 1);
                    //2.3 Datum als Text für Versionsprüfung verfügbar machen
                    pc_txt.aktuelles_programm_datum = dt_aktuelles_programm_datum.ToShortDateString();
                }
                catch (Exception err)
                {
                    #region Fehlerbehandlung
                    // int_z is still 0 here, so the handler receives "0" as its marker. Its result
                    // goes into p_stop but no break follows, so a stop requested here takes effect
                    // at the next stop test, after the program info step.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, String.Format("{0}", int_z));
                    #endregion
                }





                #region 3. Lizenzierungskram - hier nur Sachen mit globaler wirkung - restliche Variablen im pc_values in a_Start_OnStart()
                // The license version is reset to none and then set again by whichever branch
                // below runs.
                cls_statics.p_eigenschaften.p_en_lizenzversion = pc_enum.lizenz_version.none;

                #region 3.1 Pruefung auf Lite
                cls_statics.p_eigenschaften.p_lite = false;

                //21.12.2019
                l_strErrorMeldung = String.Empty;
                // Reads the product name from the version resource of the program file that holds
                // this assembly, not from the host process; the branches below compare it with the
                // p_lite flag.
                l_strErrorMeldung = System.Diagnostics.FileVersionInfo.GetVersionInfo(cls_statics.p_eigenschaften.p_assembly.Location).ProductName; // the program file's (under Mono the main module is the runtime)

                if (cls_statics.p_eigenschaften.p_lite)
                {
                    //21.12.2019
                    if (l_strErrorMeldung.Contains("Lite") == false)
                    {
                        l_strErrorMeldung = "\"Lite\" Version bitte in den Assembylinformationen kennzeichnen.";
                        cls_msgbox.p_f_std_msgbox_error_ok(l_strErrorMeldung, false, null);
                        return false;
                    }
                    //21.12.2019


                    //1* Es besteht keine Notwendigkeit auf eine gültige Lizenz zu prüfen
                    cls_statics.p_eigenschaften.p_lite = true;
                    cls_statics.p_eigenschaften.p_lizenz_pruefung = false;
                    cls_statics.p_eigenschaften.p_laufende_programm_instanz = 1;
                    cls_statics.p_eigenschaften.p_en_lizenztyp = pc_enum.lizenztypen.Lite;
                    cls_statics.p_eigenschaften.p_en_lizenzversion = pc_enum.lizenz_version.v01;

                    //landing 24.03.2020
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse = false;
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken_und_csv_und_pdf_erstellen = true;
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_enthaltene_dokumente_speichern = false;
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren = false;
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_erstellen = true;
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_neu_von = false;
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_aus_db_befuellen = false;
                    //landing 24.03.2020
                }
                else
                {
                    //21.12.2019
                    if (l_strErrorMeldung.Contains("Lite") == true)
                    {
                        // A product name containing Lite while p_lite is false is rejected with an
                        // error message box.
                        l_strErrorMeldung = "\"Lite\" Version bitte aus den Assembylinformationen entfernen.";
                        cls_msgbox.p_f_std_msgbox_error_ok(l_strErrorMeldung, false, null);
                        // Returns false at once, so the database close, the message-box cleanup,
                        // the error warning and the log writing at the end of this method do not
                        // run.
                        return false;
                    }

                    //21.12.2019

                    //2* Es besteht ggf. die Notwendigkeit auf eine gültige Lizenz zu prüfen
                    cls_statics.p_eigenschaften.p_lite = false;
                    // Without the lite flag, license checking is switched on and the allowed
                    // instance count starts at 0; the license steps further down run because of
                    // this flag.
                    cls_statics.p_eigenschaften.p_lizenz_pruefung = true;
                    cls_statics.p_eigenschaften.p_laufende_programm_instanz = 0;
                    cls_statics.p_eigenschaften.p_en_lizenztyp = pc_enum.lizenztypen.none;
                    cls_statics.p_eigenschaften.p_en_lizenzversion = pc_enum.lizenz_version.v01;
                }
                #endregion



                #region 3.2 Pruefung auf debug mode

                cls_statics.p_eigenschaften.p_ini_debug_mode = false;

                if (cls_statics.p_eigenschaften.p_ini_debug_mode)
                {
                    cls_statics.p_eigenschaften.p_ini_admin_mode = true;
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben = pc_enum.try_stop_modus.individuell;
                    cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
                    cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben = pc_enum.try_stop_modus.individuell;

                    cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pc_enum.try_stop_modus.alle;
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben = pc_enum.try_stop_modus.alle;
                    cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen = pc_enum.try_stop_modus.alle;
                    cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben = pc_enum.try_stop_modus.alle;

                    cls_statics.p_eigenschaften.p_startwerte_log_schreiben = true;
                    cls_statics.p_eigenschaften.p_ini_error_meldungen_einzeln = true;

                    //5. SQL loggen?
                    cls_statics.p_eigenschaften.p_sql_loggen = true;
                }
                #endregion
                #endregion



                #region 4. Standard Eigenschaften prüfen und ergänzen falls nötig
                boo_return = false;
                // Program information, file names, standard lists and user lists are built in this
                // order before the required files are checked.
                boo_return = cls_info.p_f_programm_infos_erstellen();
                if (boo_return == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Programm Informationen erstellen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                boo_return = false;
                // File names are built next; each of these steps adds its own step name to the
                // error text on failure.
                boo_return = cls_dateinamen.p_f_dateinamen_erstellen();
                if (boo_return == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Dateinamen erstellen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                boo_return = false;
                // Standard lists and then user lists; both use the shared append, count, ask and
                // break pattern.
                boo_return = cls_listen.p_f_listen_erstellen();
                if (boo_return == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Standard Listen erstellen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }



                boo_return = false;
                boo_return = cls_listen.p_f_listen_erstellen_v2();
                if (boo_return == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Anwender Listen erstellen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }




                pr_rueckmeldung = String.Empty;
                // Checks the files named in p_liste_erforderliche_programm_dateien inside
                // p_programm_ordner. Any non-empty reply is treated as the list of missing files
                // and copied into the error text after a header and a blank line.
                pr_rueckmeldung = cls_allgemeine.p_f_liste_dateien_checken(cls_statics.p_eigenschaften.p_programm_ordner, cls_statics.p_eigenschaften.p_liste_erforderliche_programm_dateien);
                if (String.IsNullOrEmpty(pr_rueckmeldung) == false)
                {
                    pr_text_fehler +=
                        "Diese Dateien wurden nicht gefunden: ";
                    pr_text_fehler += Environment.NewLine;
                    pr_text_fehler += Environment.NewLine;
                    pr_text_fehler += pr_rueckmeldung;
                }
                i_try++;
                if (String.IsNullOrEmpty(pr_rueckmeldung) == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion



                #region 5. INI Datei sollte auch vorhanden sein
                // Only the path string is tested: a null or empty p_ini_datei fails this step
                // whether or not a file exists.
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_datei))
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Dateiliste prüfen" + Environment.NewLine;
                }
                i_try++;
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_datei))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion

                #region 6. Liste mit erlaubtzen iniparametern
                cls_statics.p_eigenschaften.p_dic_ini_parameter = null;
                // Builds the dictionary of allowed program INI parameters used by the check in
                // step 7. A null result goes to p_f_err without adding error text, so the final
                // warning has no line for this step.
                cls_statics.p_eigenschaften.p_dic_ini_parameter = cls_listen.p_f_dic_erstellen_ini_parameter_v2();
                i_try++;
                if (cls_statics.p_eigenschaften.p_dic_ini_parameter == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion

                if (cls_statics.p_eigenschaften.p_ini_debug_mode)
                {
                    cls_thread_frm_dgv_simple cls_thread_frm_dgv_simple = null;
                    cls_thread_frm_dgv_simple = new cls_thread_frm_dgv_simple();
                }

                #region 7. INI Datei wird geprüft - wenn vorhanden
                l_strErrorMeldung = String.Empty;
                // p_f_ini_check returns its findings as text; null or empty means the INI passed,
                // any other text is added to the report as it is. The third argument is true here,
                // while the re-create helpers further down pass false.
                l_strErrorMeldung = cls_ini.p_f_ini_check(cls_statics.p_eigenschaften.p_ini_datei, cls_statics.p_eigenschaften.p_dic_ini_parameter, true);

                if (String.IsNullOrEmpty(l_strErrorMeldung) == false)
                {
                    pr_text_fehler += l_strErrorMeldung;
                }
                i_try++;
                if (String.IsNullOrEmpty(l_strErrorMeldung) == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion

                #region 8. INI Datei einlesen
                cls_statics.p_eigenschaften.p_ini_file = null;
                // Parses the program INI into p_ini_file; a null result means the file could not
                // be read and counts as a failure.
                cls_statics.p_eigenschaften.p_ini_file = cls_ini.p_f_ini_auswerten_v4(cls_statics.p_eigenschaften.p_ini_datei);
                if (cls_statics.p_eigenschaften.p_ini_file == null)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Programm Parameter einlesen" + Environment.NewLine;
                }
                i_try++;
                if (cls_statics.p_eigenschaften.p_ini_file == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion

                #region 9. INI Datei - Programm - Parameter prüfen
                boo_return = false;
                // Checks the values just read; it comes after p_ini_file was filled in step 8.
                boo_return = cls_ini.p_f_ini_werte_pruefen();
                if (boo_return == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Programm Parameter prüfen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion

                #region 10. INI Datei Programm - Blatteinstellungen vorhanden?;
                cls_statics.p_eigenschaften.p_dic_ini_parameter = null;
                // The program parameter dictionary is built a second time after the INI values
                // were read and checked, replacing the instance from step 6; a null result again
                // goes to p_f_err without error text.
                cls_statics.p_eigenschaften.p_dic_ini_parameter = cls_listen.p_f_dic_erstellen_ini_parameter_v2();
                i_try++;
                if (cls_statics.p_eigenschaften.p_dic_ini_parameter == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion

                #region 11. INI Datei - Programm - Parameter prüfen
                // The sheet-settings INI path must be non-empty; as in step 5, only the string is
                // tested.
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei))
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Programm Parameter anwenden" + Environment.NewLine;
                }
                i_try++;
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion

                #region 12. INI Datei - Programm - Dic rein
                cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = null;
                // Dictionary of allowed sheet-settings parameters, needed by the check of that INI
                // in the next step.
                cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = cls_listen.p_f_dic_erstellen_ini_blatt_einstellungen_parameter_v2();
                i_try++;
                if (cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion

                #region 13. INI Datei Programm - Blatteinstellungen - ihrerseits prüfen
                l_strErrorMeldung = String.Empty;
                // Same check as step 7, now for the sheet-settings INI against its own parameter
                // dictionary.
                l_strErrorMeldung = cls_ini.p_f_ini_check(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei, cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter, true);

                if (String.IsNullOrEmpty(l_strErrorMeldung) == false)
                {
                    pr_text_fehler += l_strErrorMeldung;
                }
                i_try++;
                if (String.IsNullOrEmpty(l_strErrorMeldung) == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion

                #region 14. INI Datei - Programm Blatteinstellungen - Parameter prüfen
                boo_return = false;
                // Reads and applies the sheet-settings INI from the path tested in step 11.
                boo_return = cls_blatt_einstellungen.p_f_blatt_einstellungen_ini_auswerten(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei);
                if (boo_return == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Blatteinstellungen einlesen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion

                #region 15. INI Datei Programm - Blatteinstellungen - Erlaubte Parameter
                cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = null;
                // The sheet-settings dictionary is rebuilt after that INI was read, replacing the
                // one from step 12.
                cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = cls_listen.p_f_dic_erstellen_ini_blatt_einstellungen_parameter_v2();
                i_try++;
                if (cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion

                #region 17. Globale Eigenschaften prüfen und ergänzen falls nötig


                #region 17.1 Pruefung auf debug mode________________________________________________________________________________________________________________
                cls_statics.p_eigenschaften.p_ini_debug_mode = false;


                if (cls_statics.p_eigenschaften.p_ini_debug_mode)
                {
                    cls_statics.p_eigenschaften.p_ini_debug_mode = true;
                    cls_statics.p_eigenschaften.p_ini_admin_mode = true;
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben = pc_enum.try_stop_modus.individuell;
                    cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
                    cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben = pc_enum.try_stop_modus.individuell;

                    cls_statics.p_eigenschaften.p_startwerte_log_schreiben = true;
                    cls_statics.p_eigenschaften.p_ini_error_meldungen_einzeln = true;

                    cls_meldungen.p_v_debug_mode_meldung_v2();
                }
                #endregion

                //  1.1. wenn der Parameter "lizenz_pruefung" in der "bits_rechnung_pdf.exe.Ini" aktiviert "true" ist, 
                //  sollte eine Lizenz vorhanden sein
                if (cls_statics.p_eigenschaften.p_lizenz_pruefung)
                {
                    //2. wenn alte Lizenzdatei gefunden wird, einlesen und neue Lizenzdatei erstellen
                    boo_return = false;
                    // Both license steps run only when license checking is on. The old license
                    // file is handled first, then the current license is validated; a failure in
                    // either goes to p_f_err with no text added to the error report.
                    boo_return = cls_lizensierung.p_f_pruefung_auf_alte_lizenz_datei();
                    i_try++;
                    if (boo_return == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    //3. wenn neue Lizenzdatei gefunden wird, einlesen
                    boo_return = false;
                    boo_return = cls_lizensierung.p_f_lizenz_ist_gueltig();
                    i_try++;
                    if (boo_return == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }

                if (cls_statics.p_eigenschaften.p_en_lizenzversion == pc_enum.lizenz_version.v01)
                {
                    l_strErrorMeldung = String.Empty;
                    l_strErrorMeldung += "wozu sollte das gut sein ???";
                }

                //4. prüfen, dass nicht zu viele Instanzen laufen
                pr_laufende_programm_instanz = 0;
                // The instance count is kept in the static field; p_stop is tested right after the
                // call, before the count is judged.
                pr_laufende_programm_instanz = cls_programm_instanz.p_f_laufende_programm_instanz_pruefen();
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                // A count of 0 is reported as a licensing error.
                if (pr_laufende_programm_instanz == 0)
                {
                    l_strErrorMeldung = String.Empty;
                    l_strErrorMeldung += "Bei der Lizensierung ist ein Fehler aufgetreten.";
                    pr_text_fehler += l_strErrorMeldung;
                }
                i_try++;
                if (pr_laufende_programm_instanz == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                //! Aktuell nur einen Programmstart zugelassen
                if (pr_laufende_programm_instanz > cls_statics.p_eigenschaften.p_laufende_programm_instanz)
                {
                    // More running instances than allowed is reported as a license shortage; with
                    // an allowed count of 1 and a reported count of 2, the test 2 > 1 adds this
                    // message and asks p_f_err.
                    l_strErrorMeldung = String.Empty;
                    l_strErrorMeldung += "Es stehen nicht ausreichend Lizenzen zur Verfügung.";
                    pr_text_fehler += l_strErrorMeldung;
                }
                i_try++;
                if (pr_laufende_programm_instanz > cls_statics.p_eigenschaften.p_laufende_programm_instanz)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion

                #region 19. Globale Eigenschaften prüfen auf Referenzen
                boo_return = false;
                // Checks the program's references; a false result is reported like the other
                // steps.
                boo_return = cls_dll_check.p_f_reference_check();
                if (boo_return == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Programm Referenzen prüfen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion

                #region 21.c Klasse und Optionen neu erstellen
                cls_statics.p_eigenschaften.p_optionen = null;
                // A new options object replaces any previous one and is initialised from the
                // program option list and the command-line arguments.
                cls_statics.p_eigenschaften.p_optionen = new cls_optionen();
                boo_return = false;
                boo_return = cls_statics.p_eigenschaften.p_optionen.p_f_initialisieren_v2(cls_statics.p_eigenschaften.p_liste_programm_optionen, l_args);
                if (boo_return == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Programm Optionen einlesen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion

                #region 21.d Optionen auswerten aus der Kommandozeile
                if (l_args == null)
                {
                }
                if (l_args.Length == 0)
                {
                }

                // p_beenden is cleared before the options are evaluated, so only the evaluation
                // can set it. When it is set, the block is left without a stop: the main form is
                // not shown, and the third block still runs.
                cls_statics.p_eigenschaften.p_beenden = false;
                boo_return = false;
                boo_return = cls_statics.p_eigenschaften.p_optionen.p_f_optionen_auswerten_v2();
                if (boo_return == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Programm Optionen auswerten" + Environment.NewLine;
                }
                i_try++;
                if (boo_return == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                if (cls_statics.p_eigenschaften.p_beenden)
                {
                    break;
                }
                #endregion

                #region 22. alter Kram 1
                #region 20 Datenbank anschließen und prüfen
                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren)
                {
                    //prüfung notwendig
                    //zugriff datenbank geht nur mit kaltem pc
                    boo_return = false;
                    // Reads the database through cls_fb_code only when the archive module is
                    // active; unlike the other steps, no error text is added on failure.
                    boo_return = cls_fb_code.p_f_fb_db_auslesen(true);
                    i_try++;
                    if (boo_return == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                    }
                    // p_stop and p_beenden are both cleared after the database step, so neither a
                    // failure nor an end request from it ends startup; only the p_f_err call
                    // records it.
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        cls_statics.p_eigenschaften.p_stop = false;
                    }
                    if (cls_statics.p_eigenschaften.p_beenden)
                    {
                        cls_statics.p_eigenschaften.p_beenden = false;
                    }
                }
                #endregion

                





                //? die Form für die globale Eigenschaft
                cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02 = null;
                // A new empty invoice list replaces any previous one before the main form opens.
                cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02 = new List<cls_rechnung>();
                 

                cls_statics.p_eigenschaften.p_frm_bedienung = null;
                // A new main form is created, stored in the shared object and then shown modally:
                // ShowDialog blocks until the user closes it, so everything after it is the
                // shutdown path.
                cls_statics.p_eigenschaften.p_frm_bedienung = new frm_bedienung();

                try
                {
                    // int_z is raised before the call, so the handler gets "1" as its marker if
                    // showing the form throws.
                    int_z += 1;
                    cls_statics.p_eigenschaften.p_frm_bedienung.ShowDialog();
                }
                catch (Exception err)
                {
                    #region Fehlerbehandlung
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, String.Format("{0}", int_z));
                    #endregion
                }

                // A stop present once the form has closed, whether from the form or from the
                // handler above, resets the start values to their defaults.
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_startwerte.p_v_default();
                }

                #endregion
            }
            int_stop3 = 2;

            // A stop at any point in the second block sets int_stop to 0, so the third block, INI
            // saving at exit, is skipped and the method returns false.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                int_stop = 0;
            }

            // Third block: runs once when no stop is pending and decides the return value.
            for (int_stop4 = 1; int_stop == int_stop4; int_stop4++)
            {
                // With INI saving at exit switched off, the run counts as successful without
                // touching the files.
                if (cls_statics.p_eigenschaften.p_ini_programm_ende_ini_speichern == false)
                {
                    int_stop = 0;
                    boo_haelt = true;
                    break;
                }

                #region alle relevanten ini's speichern
                boo_return = false;
                // p_f_ini_dateien_speichern receives the current error text and returns it,
                // possibly extended, while reporting success through boo_return.
                pr_text_fehler = cls_ini.p_f_ini_dateien_speichern(pr_text_fehler, out boo_return);


                i_try++;
                if (boo_return == false)
                {
                    // A failed save is handled like a startup step; the step counter continues
                    // from where the second block left off.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // An end request left over from option evaluation also leaves here, before
                // boo_haelt is set, so the method returns false even though the INI files were
                // saved.
                if (cls_statics.p_eigenschaften.p_beenden)
                {
                    break;
                }
                #endregion
                // Reached only when saving succeeded and neither a stop nor an end request is
                // pending.
                boo_haelt = true;
            }
            int_stop4 = 0;

            //-------------------------------------------------------------------------
            //neu 24.02.2020

            boo_return = false;
            // The database is closed on every path that reaches this point, whatever the outcome
            // of the blocks above; the result is not checked.
            boo_return = cls_fb_code.p_f_fb_db_schliessen();


            // Open simple message boxes are closed at shutdown. Each visible one is closed through
            // Invoke, which runs the close on the thread that owns that form. An exception ends
            // the loop, leaving later boxes open, and is passed to cls_try.p_f_err.
            if (cls_statics.p_eigenschaften.p_liste_frm_msgbox_simple != null)
            {
                try
                {
                    // int_z becomes 2 here if the main form was shown, and 1 if startup ended
                    // before it.
                    int_z += 1;

                    foreach (frm_msgbox_simple l_item in cls_statics.p_eigenschaften.p_liste_frm_msgbox_simple)
                    {
                        if (l_item.Visible)
                        {
                            l_item.Invoke(new MethodInvoker(delegate ()
                            {
                                l_item.p_v_frm_close();
                            }));
                        }
                    }
                }
                catch (Exception err)
                {
                    #region Fehlerbehandlung
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, String.Format("{0}", int_z));
                    #endregion
                }
            }

            // Any collected error text gets a closing line saying execution is aborted and is
            // shown as one warning. This also happens after a run that reached the form, if a step
            // added text but p_f_err let startup continue.
            if (String.IsNullOrEmpty(pr_text_fehler) == false)
            {
                pr_text_fehler += Environment.NewLine;
                pr_text_fehler += "Die Programm Ausführung wird abgebrochen.";
                cls_meldungen.p_v_warn_meldung_anzeigen(pr_text_fehler, String.Empty);
            }

            if (cls_statics.p_eigenschaften.p_lite == false)
            {
                // Both message lists are written through cls_fehler_loggen unless the lite flag is
                // set: the general list with false and the error list with true, each replaced by
                // the list the call returns.
                cls_statics.p_eigenschaften.p_liste_meldungen = cls_fehler_loggen.p_f_liste_meldungen_schreiben(cls_statics.p_eigenschaften.p_liste_meldungen, false);
                cls_statics.p_eigenschaften.p_liste_error_meldungen = cls_fehler_loggen.p_f_liste_meldungen_schreiben(cls_statics.p_eigenschaften.p_liste_error_meldungen, true);
            }

            // boo_haelt is true only if the third block completed or skipped saving by setting;
            // every other path leaves it false.
            return boo_haelt;
        }

        /// <summary>
        /// Repeats the two default-value steps of startup on their own, standard defaults then user
        /// defaults, appending to the shared error text on failure. Returns false if a stop is set
        /// after either step, true otherwise.
        /// </summary>
        static Boolean pr_f_default_werte()
        {
            // Every stage method begins with cls_startwerte.p_v_default, so the start values are
            // at their defaults before the stage runs.
            cls_startwerte.p_v_default();

            Boolean boo_return = false;
            Boolean boo_return2 = false;


            // i_try is local, so step numbers passed to p_f_err restart at 1 in each stage method
            // and do not match the numbers used by p_f_app_start.
            Int32 i_try = 0;

            Byte int_stop = 1;
            Byte int_stop2 = 0;

            boo_return = false;

            int_stop = 1;
            // Same single-pass loop as in p_f_app_start: a break skips the final assignment, so
            // the method returns false.
            for (int_stop2 = 1; int_stop2 == int_stop; int_stop2++)
            {
                boo_return2 = false;
                boo_return2 = cls_statics.p_eigenschaften.p_f_default_werte();
                if (boo_return2 == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Standard Parameter setzen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                boo_return2 = false;
                // User defaults follow the standard defaults, as in startup.
                boo_return2 = cls_statics.p_eigenschaften.p_f_default_werte_eigene();
                if (boo_return2 == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Anwender Parameter setzen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // Reached only when no stop ended the loop; this is the only place where the
                // result becomes true.
                boo_return = true;
            }
            int_stop2 = 0;

            return boo_return;
        }

        /// <summary>
        /// License and module settings as in startup step 3, followed by a fixed override at the
        /// end. Returns false only on a product-name mismatch, and true otherwise.
        /// </summary>
        static Boolean pr_f_lizenz_default()
        {
            cls_startwerte.p_v_default();

            String l_strErrorMeldung = null;
            Boolean boo_return = false;

            Byte int_stop = 1;
            Byte int_stop2 = 0;

            boo_return = false;

            int_stop = 1;
            for (int_stop2 = 1; int_stop2 == int_stop; int_stop2++)
            {
                #region 3. Lizenzierungskram - hier nur Sachen mit globaler wirkung - restliche Variablen im pc_values in a_Start_OnStart()
                // The license version is reset to none before the branch below sets it again.
                cls_statics.p_eigenschaften.p_en_lizenzversion = pc_enum.lizenz_version.none;

                #region 3.1 Pruefung auf Lite
                cls_statics.p_eigenschaften.p_lite = false;

                //21.12.2019
                l_strErrorMeldung = String.Empty;
                // Same product-name lookup as in p_f_app_start; the result decides whether a
                // mismatch message is shown.
                l_strErrorMeldung = System.Diagnostics.FileVersionInfo.GetVersionInfo(cls_statics.p_eigenschaften.p_assembly.Location).ProductName; // the program file's (under Mono the main module is the runtime)

                if (cls_statics.p_eigenschaften.p_lite)
                {
                    //21.12.2019
                    if (l_strErrorMeldung.Contains("Lite") == false)
                    {
                        l_strErrorMeldung = "\"Lite\" Version bitte in den Assembylinformationen kennzeichnen.";
                        cls_msgbox.p_f_std_msgbox_error_ok(l_strErrorMeldung, false, null);
                        return false;
                    }
                    //21.12.2019


                    //1* Es besteht keine Notwendigkeit auf eine gültige Lizenz zu prüfen
                    cls_statics.p_eigenschaften.p_lite = true;
                    cls_statics.p_eigenschaften.p_lizenz_pruefung = false;
                    cls_statics.p_eigenschaften.p_laufende_programm_instanz = 1;
                    cls_statics.p_eigenschaften.p_en_lizenztyp = pc_enum.lizenztypen.Lite;
                    cls_statics.p_eigenschaften.p_en_lizenzversion = pc_enum.lizenz_version.v01;

                    //landing 24.03.2020
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse = false;
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken_und_csv_und_pdf_erstellen = true;
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_enthaltene_dokumente_speichern = false;
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren = false;
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_erstellen = false;
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_neu_von = false;
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_aus_db_befuellen = false;
                    //landing 24.03.2020
                }
                else
                {
                    //21.12.2019
                    if (l_strErrorMeldung.Contains("Lite") == true)
                    {
                        // A product name containing Lite while p_lite is false shows a message box
                        // and returns false before the override below is applied.
                        l_strErrorMeldung = "\"Lite\" Version bitte aus den Assembylinformationen entfernen.";
                        cls_msgbox.p_f_std_msgbox_error_ok(l_strErrorMeldung, false, null);
                        return false;
                    }

                    //21.12.2019

                    //2* Es besteht ggf. die Notwendigkeit auf eine gültige Lizenz zu prüfen
                    cls_statics.p_eigenschaften.p_lite = false;
                    // Without the lite flag: license checking on, allowed instances 0, license
                    // type none, version v01, as in startup.
                    cls_statics.p_eigenschaften.p_lizenz_pruefung = true;
                    cls_statics.p_eigenschaften.p_laufende_programm_instanz = 0;
                    cls_statics.p_eigenschaften.p_en_lizenztyp = pc_enum.lizenztypen.none;
                    cls_statics.p_eigenschaften.p_en_lizenzversion = pc_enum.lizenz_version.v01;
                }
                #endregion



                #region 3.2 Pruefung auf debug mode

                cls_statics.p_eigenschaften.p_ini_debug_mode = false;

                if (cls_statics.p_eigenschaften.p_ini_debug_mode)
                {
                    cls_statics.p_eigenschaften.p_ini_admin_mode = true;
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben = pc_enum.try_stop_modus.individuell;
                    cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
                    cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben = pc_enum.try_stop_modus.individuell;

                    cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pc_enum.try_stop_modus.alle;
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben = pc_enum.try_stop_modus.alle;
                    cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen = pc_enum.try_stop_modus.alle;
                    cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben = pc_enum.try_stop_modus.alle;

                    cls_statics.p_eigenschaften.p_startwerte_log_schreiben = true;
                    cls_statics.p_eigenschaften.p_ini_error_meldungen_einzeln = true;
                }
                //lizenz vorläufig zu Testzwecken
                cls_statics.p_eigenschaften.p_lite = false;
                // After the branch above, license checking is switched off, up to 5 instances are
                // allowed and every module flag is set active, overriding the branch; license type
                // and version stay as the branch left them.
                cls_statics.p_eigenschaften.p_lizenz_pruefung = false;
                cls_statics.p_eigenschaften.p_laufende_programm_instanz = 5;
                //landing 24.03.2020
                cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
                cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse = true;
                cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken_und_csv_und_pdf_erstellen = true;
                cls_statics.p_eigenschaften.p_modul_ist_aktiv_enthaltene_dokumente_speichern = true;
                cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren = true;
                cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_erstellen = true;
                cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_neu_von = true;
                cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_aus_db_befuellen = true;
                //------------------------------------
                #endregion
                #endregion
                boo_return = true;
            }
            int_stop2 = 0;

            return boo_return;
        }

        /// <summary>
        /// Runs only the program information step of startup; returns false if a stop is set after
        /// it, true otherwise.
        /// </summary>
        static Boolean pr_f_programm_infos()
        {
            cls_startwerte.p_v_default();

            Boolean boo_return = false;
            Boolean boo_return2 = false;


            Int32 i_try = 0;

            Byte int_stop = 1;
            Byte int_stop2 = 0;

            boo_return = false;

            int_stop = 1;
            for (int_stop2 = 1; int_stop2 == int_stop; int_stop2++)
            {
                boo_return2 = false;
                // Program information is built here the same way as in startup step 4, with the
                // same error line on failure.
                boo_return2 = cls_info.p_f_programm_infos_erstellen();
                if (boo_return2 == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Programm Informationen erstellen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                boo_return = true;
            }
            int_stop2 = 0;

            return boo_return;
        }

        /// <summary>
        /// Runs only the file-name step of startup; returns false if a stop is set after it, true
        /// otherwise.
        /// </summary>
        static Boolean pr_f_dateinamen()
        {
            cls_startwerte.p_v_default();

            Boolean boo_return = false;
            Boolean boo_return2 = false;


            Int32 i_try = 0;

            Byte int_stop = 1;
            Byte int_stop2 = 0;

            boo_return = false;

            int_stop = 1;
            for (int_stop2 = 1; int_stop2 == int_stop; int_stop2++)
            {
                boo_return2 = false;
                // File names are built the same way as at startup; on failure the shared error
                // text gets the "Dateinamen erstellen" line.
                boo_return2 = cls_dateinamen.p_f_dateinamen_erstellen();
                if (boo_return2 == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Dateinamen erstellen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                boo_return = true;
            }
            int_stop2 = 0;

            return boo_return;
        }

        /// <summary>
        /// Runs the standard list step, the user list step and the required-file check, in the
        /// order used at startup; returns false if any of them leads to a stop.
        /// </summary>
        static Boolean pr_f_listen()
        {
            cls_startwerte.p_v_default();

            Boolean boo_return = false;
            Boolean boo_return2 = false;


            Int32 i_try = 0;

            Byte int_stop = 1;
            Byte int_stop2 = 0;

            boo_return = false;

            int_stop = 1;
            for (int_stop2 = 1; int_stop2 == int_stop; int_stop2++)
            {
                boo_return2 = false;
                boo_return2 = cls_listen.p_f_listen_erstellen();
                if (boo_return2 == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Standard Listen erstellen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                boo_return2 = false;
                // User lists come after the standard lists, as at startup.
                boo_return2 = cls_listen.p_f_listen_erstellen_v2();
                if (boo_return2 == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Anwender Listen erstellen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                pr_rueckmeldung = String.Empty;
                // The required-file check reuses pr_rueckmeldung; any non-empty reply is copied
                // into the error text as the list of missing files.
                pr_rueckmeldung = cls_allgemeine.p_f_liste_dateien_checken(cls_statics.p_eigenschaften.p_programm_ordner, cls_statics.p_eigenschaften.p_liste_erforderliche_programm_dateien);
                if (String.IsNullOrEmpty(pr_rueckmeldung) == false)
                {
                    pr_text_fehler +=
                        "Diese Dateien wurden nicht gefunden: ";
                    pr_text_fehler += Environment.NewLine;
                    pr_text_fehler += Environment.NewLine;
                    pr_text_fehler += pr_rueckmeldung;
                }
                i_try++;
                if (String.IsNullOrEmpty(pr_rueckmeldung) == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                boo_return = true;
            }
            int_stop2 = 0;

            return boo_return;
        }

        /// <summary>
        /// Repeats startup steps 5 to 15 for the program INI and the sheet-settings INI: path test,
        /// parameter dictionary, check, read, value check and dictionary rebuild, then the same for
        /// the sheet settings. Each step relies on fields filled by the one before; for example
        /// p_ini_file is set before its values are checked. Returns true only when the loop runs to
        /// its end.
        /// </summary>
        static Boolean pr_f_ini_datei()
        {
            cls_startwerte.p_v_default();

            String l_strErrorMeldung = null;
            Boolean boo_return = false;
            Boolean boo_return2 = false;


            Int32 i_try = 0;

            Byte int_stop = 1;
            Byte int_stop2 = 0;

            boo_return = false;

            int_stop = 1;
            for (int_stop2 = 1; int_stop2 == int_stop; int_stop2++)
            {
                // A null or empty INI path fails before any file is touched.
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_datei))
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Dateiliste prüfen" + Environment.NewLine;
                }
                i_try++;
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_datei))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                cls_statics.p_eigenschaften.p_dic_ini_parameter = null;
                // The allowed-parameter dictionary must exist before the check below; a null
                // result goes to p_f_err with no error text.
                cls_statics.p_eigenschaften.p_dic_ini_parameter = cls_listen.p_f_dic_erstellen_ini_parameter_v2();
                i_try++;
                if (cls_statics.p_eigenschaften.p_dic_ini_parameter == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_strErrorMeldung = String.Empty;
                // Checks the program INI against that dictionary with true as the third argument,
                // as at startup; returned text is added to the report unchanged.
                l_strErrorMeldung = cls_ini.p_f_ini_check(cls_statics.p_eigenschaften.p_ini_datei, cls_statics.p_eigenschaften.p_dic_ini_parameter, true);

                if (String.IsNullOrEmpty(l_strErrorMeldung) == false)
                {
                    pr_text_fehler += l_strErrorMeldung;
                }
                i_try++;
                if (String.IsNullOrEmpty(l_strErrorMeldung) == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                cls_statics.p_eigenschaften.p_ini_file = null;
                // Parses the INI; a null result counts as a failure.
                cls_statics.p_eigenschaften.p_ini_file = cls_ini.p_f_ini_auswerten_v4(cls_statics.p_eigenschaften.p_ini_datei);
                if (cls_statics.p_eigenschaften.p_ini_file == null)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Programm Parameter einlesen" + Environment.NewLine;
                }
                i_try++;
                if (cls_statics.p_eigenschaften.p_ini_file == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                boo_return2 = false;
                // Value check on the parsed INI, only reached when p_ini_file is not null or a
                // failed read did not stop the stage.
                boo_return2 = cls_ini.p_f_ini_werte_pruefen();
                if (boo_return2 == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Programm Parameter prüfen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                cls_statics.p_eigenschaften.p_dic_ini_parameter = null;
                // Rebuilds the program parameter dictionary after the values were checked, as
                // startup step 10 does.
                cls_statics.p_eigenschaften.p_dic_ini_parameter = cls_listen.p_f_dic_erstellen_ini_parameter_v2();
                i_try++;
                if (cls_statics.p_eigenschaften.p_dic_ini_parameter == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // The sheet-settings path must be non-empty before its dictionary and check run.
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei))
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Programm Parameter anwenden" + Environment.NewLine;
                }
                i_try++;
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = null;
                cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = cls_listen.p_f_dic_erstellen_ini_blatt_einstellungen_parameter_v2();
                i_try++;
                if (cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_strErrorMeldung = String.Empty;
                // Checks the sheet-settings INI against its own dictionary, built just above.
                l_strErrorMeldung = cls_ini.p_f_ini_check(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei, cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter, true);

                if (String.IsNullOrEmpty(l_strErrorMeldung) == false)
                {
                    pr_text_fehler += l_strErrorMeldung;
                }
                i_try++;
                if (String.IsNullOrEmpty(l_strErrorMeldung) == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                boo_return2 = false;
                // Reads the sheet-settings INI from the path tested above.
                boo_return2 = cls_blatt_einstellungen.p_f_blatt_einstellungen_ini_auswerten(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei);
                if (boo_return2 == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Blatteinstellungen einlesen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = null;
                // Rebuilds the sheet-settings dictionary after that INI was read, as startup step
                // 15 does.
                cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = cls_listen.p_f_dic_erstellen_ini_blatt_einstellungen_parameter_v2();
                i_try++;
                if (cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                boo_return = true;
            }
            int_stop2 = 0;

            return boo_return;
        }

        /// <summary>
        /// Licensing part of startup after the INI files were read: validates the license when
        /// checking is on, then compares the running instance count with the allowed one.
        /// </summary>
        static Boolean pr_f_lizenz_nach_ini()
        {
            cls_startwerte.p_v_default();

            String l_strErrorMeldung = null;
            Boolean boo_return = false;
            Boolean boo_return2 = false;


            Int32 i_try = 0;

            Byte int_stop = 1;
            Byte int_stop2 = 0;

            boo_return = false;

            int_stop = 1;
            for (int_stop2 = 1; int_stop2 == int_stop; int_stop2++)
            {
                cls_statics.p_eigenschaften.p_ini_debug_mode = false;

                if (cls_statics.p_eigenschaften.p_ini_debug_mode)
                {
                    cls_statics.p_eigenschaften.p_ini_debug_mode = true;
                    cls_statics.p_eigenschaften.p_ini_admin_mode = true;
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben = pc_enum.try_stop_modus.individuell;
                    cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
                    cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben = pc_enum.try_stop_modus.individuell;

                    cls_statics.p_eigenschaften.p_startwerte_log_schreiben = true;
                    cls_statics.p_eigenschaften.p_ini_error_meldungen_einzeln = true;

                    cls_meldungen.p_v_debug_mode_meldung_v2();
                }

                // Unlike startup, the old license file step is not run here; only the validity
                // check is.
                if (cls_statics.p_eigenschaften.p_lizenz_pruefung)
                {
                    boo_return2 = false;
                    boo_return2 = cls_lizensierung.p_f_lizenz_ist_gueltig();
                    i_try++;
                    if (boo_return2 == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }

                if (cls_statics.p_eigenschaften.p_en_lizenzversion == pc_enum.lizenz_version.v01)
                {
                    l_strErrorMeldung = String.Empty;
                    l_strErrorMeldung += "wozu sollte das gut sein ???";
                }

                //4. prüfen, dass nicht zu viele Instanzen laufen
                pr_laufende_programm_instanz = 0;
                // Only a count above the allowed number is rejected here; a count of 0 passes,
                // whereas p_f_app_start reports 0 as a licensing error.
                pr_laufende_programm_instanz = cls_programm_instanz.p_f_laufende_programm_instanz_pruefen();
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                //! Aktuell nur einen Programmstart zugelassen
                if (pr_laufende_programm_instanz > cls_statics.p_eigenschaften.p_laufende_programm_instanz)
                {
                    // For example, with 5 instances allowed as pr_f_lizenz_default sets it and 6
                    // running, 6 > 5 adds this message and asks p_f_err.
                    l_strErrorMeldung = String.Empty;
                    l_strErrorMeldung += "Es stehen nicht ausreichend Lizenzen zur Verfügung.";
                    pr_text_fehler += l_strErrorMeldung;
                }
                i_try++;
                if (pr_laufende_programm_instanz > cls_statics.p_eigenschaften.p_laufende_programm_instanz)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                boo_return = true;
            }
            int_stop2 = 0;

            return boo_return;
        }
        /// <summary>
        /// Runs only the reference check of startup; returns false if a stop is set after it, true
        /// otherwise.
        /// </summary>
        static Boolean pr_f_referenzen()
        {
            cls_startwerte.p_v_default();

            Boolean boo_return = false;
            Boolean boo_return2 = false;


            Int32 i_try = 0;

            Byte int_stop = 1;
            Byte int_stop2 = 0;

            boo_return = false;

            int_stop = 1;
            for (int_stop2 = 1; int_stop2 == int_stop; int_stop2++)
            {
                boo_return2 = false;
                // Same reference check as startup step 19, with the same error line on failure.
                boo_return2 = cls_dll_check.p_f_reference_check();
                if (boo_return2 == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Programm Referenzen prüfen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                boo_return = true;
            }
            int_stop2 = 0;

            return boo_return;
        }

        /// <summary>
        /// Rebuilds the options object from the option list and l_args and evaluates it, as startup
        /// steps 21.c and 21.d do. If the evaluation sets p_beenden, the loop is left and the
        /// method returns false even without an error.
        /// </summary>
        static Boolean pr_f_optionen(String[] l_args)
        {
            cls_startwerte.p_v_default();

            Boolean boo_return = false;
            Boolean boo_return2 = false;

            Int32 i_try = 0;

            Byte int_stop = 1;
            Byte int_stop2 = 0;

            boo_return = false;

            int_stop = 1;
            for (int_stop2 = 1; int_stop2 == int_stop; int_stop2++)
            {
                cls_statics.p_eigenschaften.p_optionen = null;
                cls_statics.p_eigenschaften.p_optionen = new cls_optionen();
                boo_return2 = false;
                // A new options object replaces the previous one before it is initialised with the
                // option list and the command line.
                boo_return2 = cls_statics.p_eigenschaften.p_optionen.p_f_initialisieren_v2(cls_statics.p_eigenschaften.p_liste_programm_optionen, l_args);
                if (boo_return2 == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Programm Optionen einlesen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                if (l_args == null)
                {
                }
                if (l_args.Length == 0)
                {
                }

                // Clearing p_beenden first means a true value afterwards can only come from this
                // evaluation.
                cls_statics.p_eigenschaften.p_beenden = false;
                boo_return2 = false;
                boo_return2 = cls_statics.p_eigenschaften.p_optionen.p_f_optionen_auswerten_v2();
                if (boo_return2 == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Programm Optionen auswerten" + Environment.NewLine;
                }
                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                if (cls_statics.p_eigenschaften.p_beenden)
                {
                    break;
                }

                boo_return = true;
            }
            int_stop2 = 0;

            return boo_return;
        }

        /// <summary>
        /// Reads the database when the archive module is active; with the module inactive it
        /// returns true without touching the database.
        /// </summary>
        static Boolean pr_f_datenbank()
        {
            cls_startwerte.p_v_default();

            Boolean boo_return = false;
            Boolean boo_return2 = false;

            Int32 i_try = 0;

            Byte int_stop = 1;
            Byte int_stop2 = 0;

            boo_return = false;

            int_stop = 1;
            for (int_stop2 = 1; int_stop2 == int_stop; int_stop2++)
            {
                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren)
                {
                    //prüfung notwendig
                    //zugriff datenbank geht nur mit kaltem pc
                    boo_return2 = false;
                    // Unlike startup, a failure here adds error text and can end the stage, and
                    // p_stop and p_beenden are not cleared afterwards.
                    boo_return2 = cls_fb_code.p_f_fb_db_auslesen(true);
                    if (boo_return2 == false)
                    {
                        pr_text_fehler +=
                            "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                            "- Datenbank erstellen und auslesen" + Environment.NewLine;
                    }
                    i_try++;
                    if (boo_return2 == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    // An end request after the database read also makes the stage return false.
                    if (cls_statics.p_eigenschaften.p_beenden)
                    {
                        break;
                    }
                }

                boo_return = true;
            }
            int_stop2 = 0;

            return boo_return;
        }

        /// <summary>
        /// Copies the program INI to a dated backup next to it and keeps the backup path in
        /// pr_ini_backup for pr_f_ini_backup_loeschen.
        /// </summary>
        static Boolean pr_f_ini_backup()
        {
            cls_startwerte.p_v_default();

            String l_strErrorMeldung = null;
            Boolean boo_return = false;
            Boolean boo_return2 = false;

            Int32 i_try = 0;

            Byte int_stop = 1;
            Byte int_stop2 = 0;

            boo_return = false;

            int_stop = 1;
            for (int_stop2 = 1; int_stop2 == int_stop; int_stop2++)
            {
                pr_ini_backup = String.Empty;
                // Drops the last four characters of the path by length alone and appends an
                // underscore, the date string from cls_texte and ".ini", so prog.ini becomes prog_
                // plus the date plus .ini; any four-character ending is replaced the same way.
                pr_ini_backup = cls_statics.p_eigenschaften.p_ini_datei.Substring(0, cls_statics.p_eigenschaften.p_ini_datei.Length - ".ini".Length);
                pr_ini_backup = pr_ini_backup + "_" + cls_texte.p_f_datum_string() + ".ini";

                l_strErrorMeldung = String.Empty;
                l_strErrorMeldung = l_strErrorMeldung + "Beim Kopieren dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                l_strErrorMeldung += cls_statics.p_eigenschaften.p_ini_datei;

                boo_return2 = false;
                // Copies the INI to the backup path built above.
                boo_return2 = cls_dateisystem.p_f_datei_kopieren(cls_statics.p_eigenschaften.p_ini_datei, pr_ini_backup, true, String.Empty);
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                i_try++;
                if (boo_return2 == false)
                {
                    // On failure p_f_err is called twice: first with false as its first argument,
                    // then, after the error text is added, with true. Only the second result is in
                    // p_stop at the stop test, and the counter rises between them, so the two
                    // calls get 1 and 2.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, i_try.ToString());
                }

                if (boo_return2 == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Programm ini Datei Backup anlegen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // An end request present after the copy also makes the stage return false.
                if (cls_statics.p_eigenschaften.p_beenden)
                {
                    break;
                }

                boo_return = true;
            }
            int_stop2 = 0;

            return boo_return;
        }

        /// <summary>
        /// Deletes the program INI itself through cls_dateisystem and reports a failure like the
        /// backup method, with two p_f_err calls numbered 1 and 2.
        /// </summary>
        static Boolean pr_f_ini_loeschen()
        {
            cls_startwerte.p_v_default();

            String l_strErrorMeldung = null;
            Boolean boo_return = false;
            Boolean boo_return2 = false;

            Int32 i_try = 0;

            Byte int_stop = 1;
            Byte int_stop2 = 0;

            boo_return = false;

            int_stop = 1;
            for (int_stop2 = 1; int_stop2 == int_stop; int_stop2++)
            {
                l_strErrorMeldung = String.Empty;
                l_strErrorMeldung = l_strErrorMeldung + "Beim Löschen dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                l_strErrorMeldung += cls_statics.p_eigenschaften.p_ini_datei;

                boo_return2 = false;
                // The path comes straight from p_ini_datei; no backup is made here, so
                // pr_f_ini_backup has to run first if the old file is to be kept.
                boo_return2 = cls_dateisystem.p_f_datei_loeschen(cls_statics.p_eigenschaften.p_ini_datei, String.Empty);
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, i_try.ToString());
                }

                if (boo_return2 == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Programm ini Datei löschen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                if (cls_statics.p_eigenschaften.p_beenden)
                {
                    break;
                }

                boo_return = true;
            }
            int_stop2 = 0;

            return boo_return;
        }

        /// <summary>
        /// Rebuilds the program parameter dictionary and runs p_f_ini_check on the program INI with
        /// false as its third argument, where startup passes true. Returns false if a stop is set
        /// after either step.
        /// </summary>
        static Boolean pr_f_ini_neu_anlegen()
        {
            cls_startwerte.p_v_default();

            String l_strErrorMeldung = null;
            Boolean boo_return = false;

            Int32 i_try = 0;

            Byte int_stop = 1;
            Byte int_stop2 = 0;

            boo_return = false;

            int_stop = 1;
            for (int_stop2 = 1; int_stop2 == int_stop; int_stop2++)
            {
                cls_statics.p_eigenschaften.p_dic_ini_parameter = null;
                cls_statics.p_eigenschaften.p_dic_ini_parameter = cls_listen.p_f_dic_erstellen_ini_parameter_v2();
                i_try++;
                if (cls_statics.p_eigenschaften.p_dic_ini_parameter == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_strErrorMeldung = String.Empty;
                // Any non-empty result fails the stage: a header naming this step and the returned
                // text are both added to the error report.
                l_strErrorMeldung = cls_ini.p_f_ini_check(cls_statics.p_eigenschaften.p_ini_datei, cls_statics.p_eigenschaften.p_dic_ini_parameter, false);
                if (String.IsNullOrEmpty(l_strErrorMeldung) == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Neue Programm ini Datei anlegen" + Environment.NewLine;
                }
                if (String.IsNullOrEmpty(l_strErrorMeldung) == false)
                {
                    pr_text_fehler += l_strErrorMeldung;
                }
                i_try++;
                if (String.IsNullOrEmpty(l_strErrorMeldung) == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                boo_return = true;
            }
            int_stop2 = 0;

            return boo_return;
        }

        /// <summary>
        /// Deletes the file whose path pr_ini_backup holds. Only the two backup methods set that
        /// field, so one of them must run first, and the backup made last is the one removed.
        /// </summary>
        static Boolean pr_f_ini_backup_loeschen()
        {
            cls_startwerte.p_v_default();

            String l_strErrorMeldung = null;
            Boolean boo_return = false;
            Boolean boo_return2 = false;

            Int32 i_try = 0;

            Byte int_stop = 1;
            Byte int_stop2 = 0;

            boo_return = false;

            int_stop = 1;
            for (int_stop2 = 1; int_stop2 == int_stop; int_stop2++)
            {
                l_strErrorMeldung = String.Empty;
                l_strErrorMeldung = l_strErrorMeldung + "Beim Löschen dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                l_strErrorMeldung += pr_ini_backup;


                boo_return2 = false;
                // pr_ini_backup is used as it stands; until a backup method has run in this
                // process it is still null.
                boo_return2 = cls_dateisystem.p_f_datei_loeschen(pr_ini_backup, String.Empty);
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, i_try.ToString());
                }

                if (boo_return2 == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Programm ini Datei Backup löschen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                if (cls_statics.p_eigenschaften.p_beenden)
                {
                    break;
                }

                boo_return = true;
            }
            int_stop2 = 0;

            return boo_return;
        }

        /// <summary>
        /// Same as pr_f_ini_backup, but for the sheet-settings INI; it also writes pr_ini_backup,
        /// replacing any path stored by the program INI backup.
        /// </summary>
        static Boolean pr_f_ini_blatt_einstellungen_backup()
        {
            cls_startwerte.p_v_default();

            String l_strErrorMeldung = null;
            Boolean boo_return = false;
            Boolean boo_return2 = false;

            Int32 i_try = 0;

            Byte int_stop = 1;
            Byte int_stop2 = 0;

            boo_return = false;

            int_stop = 1;
            for (int_stop2 = 1; int_stop2 == int_stop; int_stop2++)
            {
                pr_ini_backup = String.Empty;
                // Same name rule as the program INI backup: the last four characters are replaced
                // by an underscore, the date string and ".ini".
                pr_ini_backup = cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei.Substring(0, cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei.Length - ".ini".Length);
                pr_ini_backup = pr_ini_backup + "_" + cls_texte.p_f_datum_string() + ".ini";

                l_strErrorMeldung = String.Empty;
                l_strErrorMeldung = l_strErrorMeldung + "Beim Kopieren dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                l_strErrorMeldung += cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei;

                boo_return2 = false;
                boo_return2 = cls_dateisystem.p_f_datei_kopieren(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei, pr_ini_backup, true, String.Empty);
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                i_try++;
                if (boo_return2 == false)
                {
                    // Same double p_f_err pattern as the other file methods: false first, then
                    // true after the error text is added.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, i_try.ToString());
                }

                if (boo_return2 == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Blatteinstellungen ini Datei Backup anlegen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                if (cls_statics.p_eigenschaften.p_beenden)
                {
                    break;
                }

                boo_return = true;
            }
            int_stop2 = 0;

            return boo_return;
        }

        /// <summary>
        /// Deletes the sheet-settings INI and reports a failure with the same double p_f_err
        /// pattern as the other file methods.
        /// </summary>
        static Boolean pr_f_ini_blatt_einstellungen_loeschen()
        {
            cls_startwerte.p_v_default();

            String l_strErrorMeldung = null;
            Boolean boo_return = false;
            Boolean boo_return2 = false;

            Int32 i_try = 0;

            Byte int_stop = 1;
            Byte int_stop2 = 0;

            boo_return = false;

            int_stop = 1;
            for (int_stop2 = 1; int_stop2 == int_stop; int_stop2++)
            {
                l_strErrorMeldung = String.Empty;
                l_strErrorMeldung = l_strErrorMeldung + "Beim Löschen dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                l_strErrorMeldung += cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei;


                boo_return2 = false;
                // The path comes straight from p_ini_blatt_einstellungen_datei;
                // pr_f_ini_blatt_einstellungen_backup has to run first if the old file is to be
                // kept.
                boo_return2 = cls_dateisystem.p_f_datei_loeschen(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei, String.Empty);
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, i_try.ToString());
                }

                if (boo_return2 == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Blatteinstellungen ini Datei löschen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                if (cls_statics.p_eigenschaften.p_beenden)
                {
                    break;
                }

                boo_return = true;
            }
            int_stop2 = 0;

            return boo_return;
        }

        /// <summary>
        /// Counterpart of pr_f_ini_neu_anlegen for the sheet-settings INI: rebuilds that parameter
        /// dictionary, then checks the file with false as the third argument.
        /// </summary>
        static Boolean pr_f_ini_blatt_einstellungen_neu_anlegen()
        {
            cls_startwerte.p_v_default();

            String l_strErrorMeldung = null;
            Boolean boo_return = false;

            Int32 i_try = 0;

            Byte int_stop = 1;
            Byte int_stop2 = 0;

            boo_return = false;

            int_stop = 1;
            for (int_stop2 = 1; int_stop2 == int_stop; int_stop2++)
            {
                cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = null;
                cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = cls_listen.p_f_dic_erstellen_ini_blatt_einstellungen_parameter_v2();
                i_try++;
                if (cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }



                l_strErrorMeldung = String.Empty;
                // Any returned text fails the stage, adding a header for this step and the text
                // itself to the report.
                l_strErrorMeldung = cls_ini.p_f_ini_check(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei, cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter, false);
                if (String.IsNullOrEmpty(l_strErrorMeldung) == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Neue Blatteinstellungen ini Datei anlegen" + Environment.NewLine;
                }
                if (String.IsNullOrEmpty(l_strErrorMeldung) == false)
                {
                    pr_text_fehler += l_strErrorMeldung;
                }
                i_try++;
                if (String.IsNullOrEmpty(l_strErrorMeldung) == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                boo_return = true;
            }
            int_stop2 = 0;

            return boo_return;
        }

        /// <summary>
        /// Deletes the file named in pr_ini_backup, which after pr_f_ini_blatt_einstellungen_backup
        /// is the sheet-settings backup; run after pr_f_ini_backup instead, it removes the program
        /// INI backup.
        /// </summary>
        static Boolean pr_f_ini_blatt_einstellungen_backup_loeschen()
        {
            cls_startwerte.p_v_default();

            String l_strErrorMeldung = null;
            Boolean boo_return = false;
            Boolean boo_return2 = false;

            Int32 i_try = 0;

            Byte int_stop = 1;
            Byte int_stop2 = 0;

            boo_return = false;

            int_stop = 1;
            for (int_stop2 = 1; int_stop2 == int_stop; int_stop2++)
            {
                l_strErrorMeldung = String.Empty;
                l_strErrorMeldung = l_strErrorMeldung + "Beim Löschen dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                l_strErrorMeldung += pr_ini_backup;


                boo_return2 = false;
                boo_return2 = cls_dateisystem.p_f_datei_loeschen(pr_ini_backup, String.Empty);
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                i_try++;
                if (boo_return2 == false)
                {
                    // Failure handling matches the other delete methods: two p_f_err calls
                    // numbered 1 and 2, and only the second result is tested for a stop.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, i_try.ToString());
                }

                if (boo_return2 == false)
                {
                    pr_text_fehler +=
                        "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + Environment.NewLine +
                        "- Blatteinstellungen ini Datei Backup löschen" + Environment.NewLine;
                }
                i_try++;
                if (boo_return2 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, i_try.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                if (cls_statics.p_eigenschaften.p_beenden)
                {
                    break;
                }

                boo_return = true;
            }
            int_stop2 = 0;

            return boo_return;
        }
    }
}
