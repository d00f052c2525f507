/*
 * Menu and context-menu handlers for an application that opens, analyses, creates, prints, exports
 * and archives XML e-invoices, backs up a Firebird database and sizes grid columns and rows. Each
 * static method works out its target from the sender or from the shared object
 * cls_statics.p_eigenschaften, then hands the work to a form, an invoice object or a helper class.
 * Failures are not thrown; they go to cls_try.p_f_err or cls_stop.p_f_err, whose result is written
 * into the global p_stop flag. Later steps test that flag and leave single-pass loops with break.
 * The grid handlers get a DataGridView and the clicked cell from the menu item and pass them to
 * pr_f_dgv_spaltenbreite or pr_f_dgv_zeilenhoehe. Those helpers either ask for a value or let the
 * grid autosize, then read the measured sizes back and fix them.
 */
namespace pelronor
{
    using FirebirdSql.Data.FirebirdClient;
    using IWshRuntimeLibrary;
    using ns_bits_controls;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// cls_menue_funktionen (1.2.0.0)
    /// </summary>
    internal class cls_menue_funktionen
    {
        /// <summary>
        /// pr_v_registry_explorer_km_hinzufuegen_v1
        /// </summary>
        private static void pr_v_registry_explorer_km_hinzufuegen_v1()
        {
            // Forwards variant v1 of the registry explorer km addition to cls_registry with no
            // argument. The removal wrappers below pass a boolean instead.
            cls_registry.p_v_registry_explorer_km_hinzufuegen_v1();
        }
        // -

        /// <summary>
        /// pr_v_registry_explorer_km_hinzufuegen_v2
        /// </summary>
        private static void pr_v_registry_explorer_km_hinzufuegen_v2()
        {
            // Same pattern as the v1 wrapper, for variant v2; any registry work happens inside
            // cls_registry.
            cls_registry.p_v_registry_explorer_km_hinzufuegen_v2();
        }
        // -

        /// <summary>
        /// pr_v_registry_explorer_km_entfernen_v1
        /// </summary>
        private static void pr_v_registry_explorer_km_entfernen_v1()
        {
            // Passes true here. p_v_registry_explorer_km_entfernen_v3 further down calls the same
            // cls_registry routine with false, so the flag's meaning is decided entirely in
            // cls_registry.
            cls_registry.p_v_registry_explorer_km_entfernen_v1(true);
        }
        // -

        /// <summary>
        /// pr_v_registry_explorer_km_entfernen_v2
        /// </summary>
        private static void pr_v_registry_explorer_km_entfernen_v2()
        {
            // Mirrors the v1 removal wrapper for variant v2 and also passes true.
            cls_registry.p_v_registry_explorer_km_entfernen_v2(true);
        }
        // -

        /// <summary>
        /// p_v_rechnung_analysieren (1.2.0.0)
        /// </summary>
        /// <param name="l_xml_datei">l_xml_datei</param>
        internal static void p_v_rechnung_analysieren( frm_bedienung l_frm_bedienung, string l_xml_datei)
        {
            // Opens one XML e-invoice in several steps. It rejects a path already listed in
            // p_lbo_rechnungen, then builds a cls_rechnung, initialises it in oeffnen mode and
            // registers it globally. After that it analyses the invoice, adds the path to the list
            // box on the form's thread and finally gives the form focus again. Any failed step
            // ends the method early through return.
            cls_startwerte.p_v_default(); // clst_1210_02_startwerte instanzieren und p_eigenschaften instanzieren
            cls_rechnung l_rechnung = null; // neu im Code
            bool l_f_rc = false; // wenn ein konkretes true gebraucht wird
            // l_int_try counts the guarded steps, and its value is passed as the context text of
            // each error report. Initialisation reports "1" and analysis reports "2", so a log
            // entry shows which step failed.
            int l_int_try = 0; // neu im Code

            // prüfung

            foreach (string l_item_xml_datei in l_frm_bedienung.p_lbo_rechnungen.Items)
            {
                // foreach casts every list-box item to string, so the list must hold only strings.
                // The == comparison is ordinal and case-sensitive, so "C:\a.xml" and "c:\A.xml"
                // count as two different invoices.
                if (l_item_xml_datei == l_xml_datei)
                {
                    // A duplicate only shows the message and returns. No invoice object is
                    // created, nothing is added to the shared list, and focus is not moved.
                    cls_msgbox.p_f_frm_msgbox_information_ok("Diese E-Rechnung wird bereits angezeigt.", true, null, true);
                    return;
                }
            }

            // hauptteil
            byte l_byte_x = 2; // eine Prüfung
            // l_byte_x starts at 2 and is never changed, so the loop condition stays true. The
            // body still runs only once because every path ends in return or in the break at the
            // bottom. The loop just gives the steps a block they can leave.
            while (l_byte_x == 2)
            {
                l_rechnung = null;

                // A fresh cls_rechnung is built for every call. Any earlier invoice object is not
                // reused, even for the same file.
                l_rechnung = new cls_rechnung();

                l_f_rc = false;
                // Initialisation receives the open mode and the file path. If it returns false,
                // the failure is turned into a p_stop value below.
                l_f_rc = l_rechnung.p_f_initialisieren(pc_enum.ausfuehrung_modus.oeffnen, l_xml_datei);
                ++l_int_try;
                if (!l_f_rc)
                {
                    // p_stop is overwritten with the result of cls_stop.p_f_err. The check that
                    // follows reads the global flag, so a p_stop that was already true from
                    // earlier work also makes this method return, even when initialisation
                    // succeeded.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    return;
                }

                // The invoice is published before it is analysed. It is stored in
                // cls_code_spez.p_rechnung_02 and appended to p_liste_geladene_rechnung_02. If the
                // analysis then fails and the method returns, the object stays in that list, and
                // p_v_datei_beenden will still close it later.
                cls_code_spez.p_rechnung_02 = l_rechnung;
                cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Add(l_rechnung);

                l_f_rc = false;
                // The analysis result is handled like initialisation. false becomes a cls_stop
                // report with try count 2, and a true p_stop ends the method.
                l_f_rc = l_rechnung.p_f_analysieren(true, true);
                ++l_int_try;
                if (!l_f_rc)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    return;
                }

                // The global form reference is used here, not the l_frm_bedienung parameter that
                // the duplicate check read. A null or hidden form gets no list entry, but the
                // invoice stays registered.
                if (cls_statics.p_eigenschaften.p_frm_bedienung != null)
                {
                    if (cls_statics.p_eigenschaften.p_frm_bedienung.Visible)
                    {
                        try
                        {
                            // Invoke runs the delegate on the thread that created the form and
                            // waits for it to finish. The list-box update therefore works whether
                            // this method runs on the UI thread or on a worker thread.
                            cls_statics.p_eigenschaften.p_frm_bedienung.Invoke(new MethodInvoker(delegate () { cls_statics.p_eigenschaften.p_frm_bedienung.p_v_lbo_rechnungen_item_hinzufuegen(l_xml_datei); }));
                        }
                        catch (Exception l_e)
                        {
                            // An exception from Invoke, for example when the form's handle no
                            // longer exists, is passed to cls_try.p_f_err. The resulting flag is
                            // stored in p_stop instead of being rethrown.
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_e, false, true, false, string.Format("{0}", 1));
                        }
                    }
                }
                // Leaves the single pass after a successful open. Only this path reaches the focus
                // step below; every early return skips it.
                break;
            }

            // zum Schluss

            if (cls_statics.p_eigenschaften.p_frm_bedienung != null)
            {
                if (cls_statics.p_eigenschaften.p_frm_bedienung.Visible)
                {
                    try
                    {
                        // Focus is requested through Invoke for the same threading reason as the
                        // list update, and the same visibility check applies.
                        cls_statics.p_eigenschaften.p_frm_bedienung.Invoke(new MethodInvoker(delegate () { cls_statics.p_eigenschaften.p_frm_bedienung.p_v_frm_focus(); }));
                    }
                    catch (Exception l_e)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_e, false, true, false, string.Format("{0}", 1));
                    }
                }
            }
        }
        // -

        /// <summary>
        /// p_v_hilfe_update_check (1.0.0.0)
        /// </summary>
        internal static void p_v_hilfe_update_check()
        {
            // Forwards directly to cls_update. Startup values are not set up here first.
            cls_update.p_v_update_check();
        }
        // -

        /// <summary>
        /// p_v_registry_explorer_km_hinzufuegen_v3
        /// </summary>
        internal static void p_v_registry_explorer_km_hinzufuegen_v3()
        {
            // Adds the v3 entry twice, once with false and once with true. Both calls always run
            // because there is no check between them.
            cls_registry.p_v_registry_explorer_km_hinzufuegen_v3(false);
            cls_registry.p_v_registry_explorer_km_hinzufuegen_v3(true);
        }
        // -

        /// <summary>
        /// p_v_registry_explorer_km_entfernen_v3
        /// </summary>
        internal static void p_v_registry_explorer_km_entfernen_v3()
        {
            // Removes the v3 entry for both flag values and then the older v2 and v1 entries with
            // false. One call therefore clears all three variants that this class handles.
            cls_registry.p_v_registry_explorer_km_entfernen_v3(false);
            cls_registry.p_v_registry_explorer_km_entfernen_v3(true);
            cls_registry.p_v_registry_explorer_km_entfernen_v2(false);
            cls_registry.p_v_registry_explorer_km_entfernen_v1(false);
        }
        // -

        /// <summary>
        /// p_v_admin_log_anzeigen (1.0.0.0)
        /// </summary>
        internal static void p_v_admin_log_anzeigen()
        {
            // Shows the collected messages in p_liste_meldungen. Each entry is followed by
            // Environment.NewLine, so the list ["A","B"] becomes "A\r\nB\r\n" on Windows.
            cls_startwerte.p_v_default(); // clst_1210_02_startwerte instanzieren und p_eigenschaften instanzieren

            // hauptteil

            string l_str_meldungen = null;
            l_str_meldungen = string.Empty;
            foreach (string l_item in cls_statics.p_eigenschaften.p_liste_meldungen)
            {
                l_str_meldungen += l_item + Environment.NewLine;
            }
            // The text stays empty only when the list has no entries. A list holding only empty
            // strings still produces newline characters, so the placeholder is not shown in that
            // case.
            if (string.IsNullOrEmpty(l_str_meldungen))
            {
                l_str_meldungen = "Die Liste ist leer.";
            }

            // zum Schluss

            cls_msgbox.p_f_frm_msgbox_information_ok(l_str_meldungen, false, "Meldungen", false);
        }
        // -

        /// <summary>
        /// p_v_admin_err_log_anzeigen (1.0.0.0)
        /// </summary>
        internal static void p_v_admin_err_log_anzeigen()
        {
            // Works the same way as p_v_admin_log_anzeigen but reads p_liste_error_meldungen and
            // uses the title "Error Meldungen". The same empty-list placeholder rule applies.
            cls_startwerte.p_v_default(); // clst_1210_02_startwerte instanzieren und p_eigenschaften instanzieren

            // hauptteil

            string l_str_error_meldungen = null;
            l_str_error_meldungen = string.Empty;
            foreach (string l_item in cls_statics.p_eigenschaften.p_liste_error_meldungen)
            {
                l_str_error_meldungen += l_item + Environment.NewLine;
            }
            if (string.IsNullOrEmpty(l_str_error_meldungen))
            {
                l_str_error_meldungen = "Die Liste ist leer.";
            }

            // zum Schluss

            cls_msgbox.p_f_frm_msgbox_information_ok(l_str_error_meldungen, false, "Error Meldungen", false);
        }
        // -

        /// <summary>
        /// p_v_hilfe_info (1.0.0.0)
        /// </summary>
        internal static void p_v_hilfe_info(frm_bedienung l_frm_bedienung)
        {
            // Shows the fixed text pc_txt.sollelin_its_info_v2 in the rich-text message box.
            // l_ausgabe is assigned from that constant and is not changed afterwards.
            cls_startwerte.p_v_default(); // clst_1210_02_startwerte instanzieren und p_eigenschaften instanzieren

            // hauptteil

            string l_ausgabe = null;
            l_ausgabe = string.Empty;

            l_ausgabe = pc_txt.sollelin_its_info_v2;

            if (cls_statics.p_eigenschaften.p_lizenz_pruefung)
            {
                if (cls_statics.p_eigenschaften.p_ini_debug_mode)
                {
                }
            }

            // The rich-text variant of the message box is used here, not the plain information box
            // used by the log views.
            cls_msgbox.p_f_frm_msgbox_rtb_ok(l_ausgabe, false, null, true);
        }
        // -

        /// <summary>
        /// p_v_hilfe_doku (1.0.4.0)
        /// </summary>
        /// <param name="l_hilfe_modus">l_hilfe_modus</param>
        internal static void p_v_hilfe_doku(pc_enum.hilfe_modus l_hilfe_modus)
        {
            string l_hilfe_datei = null; // neu im Code
            int l_int_try = 0; // neu im Code

            // hauptteil

            l_hilfe_datei = string.Empty;
            // cls_hilfe maps the requested help mode to a file path. An empty or null result makes
            // the method do nothing, with no message.
            l_hilfe_datei = cls_hilfe.p_f_hilfe_datei_zu_hilfe_modus(l_hilfe_modus);

            if (!string.IsNullOrEmpty(l_hilfe_datei))
            {
                try
                {
                    l_int_try++;
                    // Any exception from Process.Start is passed to cls_try.p_f_err with try count
                    // 1 and stored in p_stop, so a missing or unopenable help file does not crash
                    // the menu.
                    Process.Start(l_hilfe_datei);
                }
                catch (Exception l_e)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_e, false, true, false, string.Format("{0}", l_int_try));
                }
            }
        }
        // -

        /// <summary>
        /// p_v_datei_oeffnen (1.0.0.0)
        /// </summary>
        /// <param name="l_multiselect">True ist Mehrfachauswahl</param>
        /// <returns>XML-Dateien</returns>
        internal static string[] p_f_datei_oeffnen(frm_bedienung l_frm_bedienung, bool l_multiselect)
        {
            // Shows an open-file dialog for XML e-invoices and returns the chosen paths, or null
            // when the user does not confirm. The folder of the first chosen file is saved in
            // p_letzter_ordner, so the next call starts there.
            cls_startwerte.p_v_default(); // clst_1210_02_startwerte instanzieren und p_eigenschaften instanzieren

            OpenFileDialog l_oSaveFileDialog = null; // gültig nach 1.0.0.0
            DialogResult l_dr;
            string[] l_oFiles = null;
            int l_int_try = 0; // neu im Code
            l_oFiles = null;
            l_oSaveFileDialog = null;
            l_oSaveFileDialog = new OpenFileDialog();
            l_oSaveFileDialog.DefaultExt = ".xml";
            // The filter has two entries. The XML entry comes first and is preselected, because
            // the dialog's FilterIndex starts at 1.
            l_oSaveFileDialog.Filter = "E-Rechnung(*.xml)|*.xml|Alle Dateien(*.*)|*.*";
            // InitialDirectory is set only when a folder has been remembered. Otherwise the dialog
            // chooses its own start folder.
            if (!string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_letzter_ordner))
            {
                l_oSaveFileDialog.InitialDirectory = cls_statics.p_eigenschaften.p_letzter_ordner;
            }
            if (!l_multiselect)
            {
                l_oSaveFileDialog.Multiselect = false;
            }
            else
            {
                l_oSaveFileDialog.Multiselect = true;
            }

            // l_dr starts as None. If ShowDialog throws, the check below treats that like a cancel
            // and returns null.
            l_dr = DialogResult.None;
            try
            {
                l_int_try++;
                l_dr = l_oSaveFileDialog.ShowDialog(); // Wichtig! (beim nächsten Aufruf öffnet der Dialog im zuletzt benutzen Ordner)
            }
            catch (Exception l_e)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_e, false, true, false, string.Format("{0}", l_int_try));
            }

            // Any result other than OK, including Cancel, returns the still-null l_oFiles. Callers
            // must therefore handle null.
            if (l_dr != DialogResult.OK)
            {
                return l_oFiles;
            }

            // hauptteil

            if (!l_multiselect)
            {
                // In single-select mode FileName is wrapped in a one-element array, so callers get
                // an array in both modes.
                l_oFiles = new string[] { l_oSaveFileDialog.FileName };
            }
            else
            {
                l_oFiles = l_oSaveFileDialog.FileNames;
            }

            if (l_oFiles != null)
            {
                // Only the first file's folder is stored. Multiselect cannot span folders, so one
                // folder fits all selected files. Example: "C:\Rech\a.xml" stores "C:\Rech".
                cls_statics.p_eigenschaften.p_letzter_ordner = new FileInfo(l_oFiles[0]).DirectoryName;
            }

            return l_oFiles;
        }
        // -

        /// <summary>
        /// p_v_datei_beenden (1.0.0.0)
        /// </summary>
        internal static void p_v_datei_beenden()
        {
            // Closes every loaded invoice when the program ends. The closing flag is set first, so
            // it is already true while each p_v_schliessen runs.
            cls_startwerte.p_v_default(); // clst_1210_02_startwerte instanzieren und p_eigenschaften instanzieren

            // hauptteil

            cls_statics.p_eigenschaften.p_frm_bedienung_wird_geschlossen = true;

            cls_rechnung l_rechnung = null;
            int l_int_anz = 0;
            l_int_anz = 0;
            l_int_anz = cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Count;
            // Each pass takes element 0 again. The loop ends only because p_v_schliessen(null)
            // removes that invoice from p_liste_geladene_rechnung_02; an invoice that stayed in
            // the list would be picked again on every pass.
            while (cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Count > 0)
            {
                l_rechnung = null;
                l_rechnung = cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02[0];
                l_rechnung.p_v_schliessen(null);
            }
            l_rechnung = null;
        }
        // -

        /// <summary>
        /// p_v_suchen (1.3.7.0)
        /// </summary>
        internal static void p_v_suchen()
        {
            cls_thread_frm_suche_02 l_task_frm_suche_02 = null; // neu im Code

            l_task_frm_suche_02 = null;
            // Each call builds a new cls_thread_frm_suche_02 and starts it through p_v_task_start.
            // The search form's lifetime is then managed by that object, not by this method.
            l_task_frm_suche_02 = new cls_thread_frm_suche_02();
            l_task_frm_suche_02.p_v_task_start();
        }
        // -

        /// <summary>
        /// p_v_verknuepfung_erstellen (1.2.1.0)
        /// </summary>
        internal static void p_v_verknuepfung_erstellen()
        {
            // Creates a desktop shortcut named p_programm_produkt_name plus ".lnk". It points at
            // the running assembly's file, and its working directory is that file's folder. If a
            // shortcut with this name already exists, it reports that and stops. Each step is
            // guarded, and a failure sets p_stop and ends the pass.
            cls_startwerte.p_v_default(); // cls_1210_02_startwerte instanzieren und p_eigenschaften instanzieren

            WshShell l_shell = null; // Late Binding
            IWshShortcut l_shortCut = null; // Late Binding
            System.Reflection.Assembly l_Register_Assembly = null;
            FileInfo[] l_vorhandendeVerknuepfung = null;
            FileInfo l_FileInfo = null;
            DirectoryInfo l_shellFile_als_DirectoryInfo = null;
            object l_shellFile_als_object = null;
            object l_shellKey_Name = null;
            string l_Register_Assembly_Dateipfad = null; // 1.0.2.0
            string l_Arbeitsverzeichnis = null;
            string l_filePath = null;

            int l_int_anzahl_elemente = 0; // neu Code
            bool l_bool_boolean = false; // neu im Code
            int l_int_try = 0; // neu im Code
            int l_int_stop = 0; // neu im Code

            #region prüfung

            byte l_bool_x = 0;
            byte l_bool_y = 0;
            l_bool_x = 1;
            l_bool_y = 1;
            // l_bool_y starts equal to l_bool_x (both 1), and the increment after the first pass
            // makes them differ. The loop therefore runs at most once, and each break works as an
            // early exit.
            for (; l_bool_y == l_bool_x; ++l_bool_y)
            {
                l_Register_Assembly = null;

                try
                {
                    ++l_int_try;

                    // GetExecutingAssembly returns the assembly that contains this class. Its
                    // Location is used below as the shortcut target.
                    l_Register_Assembly = System.Reflection.Assembly.GetExecutingAssembly(); // Hinzugefügt! 1.5.1.0
                }
                catch (Exception l_e)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_e, false, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }

                // Two counters are used side by side. l_int_try numbers the guarded calls and
                // l_int_stop numbers the checks after them. Example: an exception while building
                // the FileInfo reports try 3, while a null FileInfo reports stop 3.
                ++l_int_stop;
                if (l_Register_Assembly == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_stop)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_Register_Assembly_Dateipfad = string.Empty;
                try
                {
                    ++l_int_try;

                    // Location is an empty string for an assembly loaded from bytes. The
                    // IsNullOrEmpty check below stops in that case before any shortcut path is
                    // built.
                    l_Register_Assembly_Dateipfad = l_Register_Assembly.Location; // 1.0.2.0
                }
                catch (Exception l_e)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_e, false, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }
                ++l_int_stop;
                if (string.IsNullOrEmpty(l_Register_Assembly_Dateipfad))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_stop)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_FileInfo = null;

                try
                {
                    ++l_int_try;

                    // FileInfo supplies DirectoryName for the working directory later. Its
                    // constructor throws for malformed paths, and that exception is reported as
                    // try 3.
                    l_FileInfo = new FileInfo(l_Register_Assembly_Dateipfad); // 1.0.2.0
                }
                catch (Exception l_e)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_e, false, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }
                ++l_int_stop;
                if (l_FileInfo == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_stop)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_shellKey_Name = null;

                l_shell = null;
                l_shellFile_als_object = null;
                l_shellFile_als_DirectoryInfo = null;
                l_vorhandendeVerknuepfung = null;
                try
                {
                    ++l_int_try;

                    // l_bool_boolean is reset to false and set to true only as the last statement
                    // of the try. It is true only if the shell, the desktop lookup and the file
                    // search all completed.
                    l_bool_boolean = false;
                    l_shellKey_Name = "Desktop";
                    l_shell = new WshShell(); // Late Binding
                    // SpecialFolders.Item takes the key as a ref object, which is why the name
                    // "Desktop" is stored in an object variable. It returns the path of the
                    // current user's desktop folder.
                    l_shellFile_als_object = l_shell.SpecialFolders.Item(ref l_shellKey_Name);
                    l_shellFile_als_DirectoryInfo = new DirectoryInfo(Convert.ToString(l_shellFile_als_object));
                    // The search pattern is the exact shortcut file name. A product name
                    // containing * or ? would act as a wildcard in GetFiles.
                    l_vorhandendeVerknuepfung = l_shellFile_als_DirectoryInfo.GetFiles(cls_statics.p_eigenschaften.p_programm_produkt_name + ".lnk");

                    l_bool_boolean = true;
                }
                catch (Exception l_e)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_e, false, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }
                ++l_int_stop;
                if (!l_bool_boolean)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_stop)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_int_anzahl_elemente = 0;
                l_int_anzahl_elemente = l_vorhandendeVerknuepfung.Length;

                // Any match shows an information message naming the product and leaves the pass.
                // The existing shortcut is not overwritten.
                if (l_int_anzahl_elemente > 0)
                {
                    string Meldung = string.Empty;
                    Meldung += "Es existiert bereits eine Verknüpfung mit dem Namen:";
                    Meldung += Environment.NewLine;
                    Meldung += cls_statics.p_eigenschaften.p_programm_produkt_name;
                    cls_msgbox.p_f_frm_msgbox_information_ok(Meldung, true, null, true);

                    break;
                }

                l_shortCut = null;
                l_filePath = string.Empty;
                try
                {
                    ++l_int_try;

                    l_bool_boolean = false;
                    l_filePath += Convert.ToString(l_shell.SpecialFolders.Item(ref l_shellKey_Name));
                    l_filePath += "\\" + cls_statics.p_eigenschaften.p_programm_produkt_name + ".lnk";
                    // CreateShortcut only builds the shortcut object in memory. The .lnk file
                    // appears on disk only when Save runs at the end of this try block.
                    l_shortCut = (IWshShortcut)l_shell.CreateShortcut(l_filePath); // Late Binding
                    l_shortCut.TargetPath = l_Register_Assembly_Dateipfad; // 1.0.2.0 // Gefahr! nicht als String setzen
                    // A trailing backslash is added to the folder, so "C:\Prog" becomes "C:\Prog\"
                    // as the shortcut's working directory.
                    l_Arbeitsverzeichnis = l_FileInfo.DirectoryName + "\\"; // 1.0.2.0
                    l_shortCut.WorkingDirectory = l_Arbeitsverzeichnis;
                    l_shortCut.Save(); // Late Binding

                    l_bool_boolean = true;
                }
                catch (Exception l_e)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_e, false, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }
                ++l_int_stop;
                if (!l_bool_boolean)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_stop)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                {
                    // The success message is shown only after Save has finished without an
                    // exception and without setting p_stop.
                    string l_auskunft = string.Empty;
                    l_auskunft += "Die Verknüpfung mit dem Namen:";
                    l_auskunft += Environment.NewLine;
                    l_auskunft += "\"" + cls_statics.p_eigenschaften.p_programm_produkt_name + "\"";
                    l_auskunft += Environment.NewLine;
                    l_auskunft += "wurde erfolgreich auf dem Desktop erstellt.";
                    cls_msgbox.p_f_frm_msgbox_information_ok(l_auskunft, true, null, true);
                }

                l_shell = null;
                l_shortCut = null;
                l_Register_Assembly = null;
                l_vorhandendeVerknuepfung = null;
                l_shellFile_als_DirectoryInfo = null;
                l_shellFile_als_object = null;
                l_shellKey_Name = null;

                // Ends the single pass after clearing the COM and reflection references, so the
                // loop counter does not have to be relied on.
                break;
            }
            l_bool_y = 0;
            #endregion
        }

        /// <summary>
        /// p_v_datenbank_info (1.0.3.0)
        /// </summary>
        internal static void p_v_datenbank_info()
        {
            bool l_f_rc = false; // nützlich im Code

            l_f_rc = false;
            // Forwards to cls_fb_code with true. The returned flag is stored but not acted on, so
            // a failure is reported only by cls_fb_code itself.
            l_f_rc = cls_fb_code.p_f_fb_db_verbindung_info(true);
        }

        /// <summary>
        /// p_v_datenbank_backup_erstellen (1.6.5.4)
        /// </summary>
        internal static void p_v_datenbank_backup_erstellen()
        {
            // Backs up the Firebird database in two stages. Stage A makes sure a backup folder is
            // configured, opening the options dialog if it is empty, and checks that the folder
            // exists. Stage B creates a new subfolder named by a date-time string, runs the backup
            // into it and reports the result. Each stage is a single-pass for loop that runs only
            // while l_byte_x is 1.
            cls_startwerte.p_v_default(); // cls_1210_02_startwerte instanzieren und p_eigenschaften instanzieren

            string l_ausgabe = null; // neu im Code
            string l_meldung = null; // neu im Code
            string l_dateiname_backup_ordner_neu = null; // neu im Code
            string l_error_meldung = null; // neu im Code
            bool l_f_rc = false; // neu im Code
            int l_int_try = 0; // neu im Code

            byte l_byte_x = 0;
            byte l_byte_y = 0;
            byte l_byte_z = 0;
            byte l_byte_a = 0;
            l_byte_x = 1;
            l_byte_y = 1;
            // This loop raises l_byte_y from 1 to 2 once and exits, and the next line sets it back
            // to 0. The block leaves no state behind.
            while (l_byte_y == l_byte_x)
            {
                ++l_byte_y;
            }
            l_byte_y = 0;
            // If p_stop is already true, l_byte_x becomes 0. Both stage loops start with l_byte_y
            // at 1 and run only while it equals l_byte_x, so neither stage runs.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_byte_x = 0;
            }

            // klausel A

            l_byte_z = 1;
            l_byte_y = 1;
            for (; l_byte_y == l_byte_x; ++l_byte_y)
            {
                // With no folder configured, the options dialog opens in datenbank mode and shows
                // l_meldung. The user can then enter a folder, which lands in the same
                // p_ini_datenbank_backup_ordner property read below.
                if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_datenbank_backup_ordner))
                {
                    l_meldung = string.Empty;
                    l_meldung += "Es ist kein Verzeichnis für das \"Datenbank Backup\" angegeben." + Environment.NewLine;
                    l_meldung += "Geben Sie bitte im folgenden Dialog ein Verzeichnis für das \"Datenbank Backup\" an.";

                    l_f_rc = false;
                    l_f_rc = cls_extras_optionen.p_f_frm_optionen_oeffnen(pc_enum.frm_optionen_modus.datenbank, l_meldung);
                    cls_statics.p_eigenschaften.p_dummy = "hier nicht"; // hier nicht sinnvoll zu setzen
                    ++l_int_try;
                    if (!l_f_rc)
                    {
                        // A false result from the options dialog is reported with all three flags
                        // false. Whether that stops the backup depends on the value
                        // cls_stop.p_f_err returns.
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", l_int_try)); // Gefahr, false! 1.5.1.0
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {

                    }
                }
                // The existence check runs whether or not the dialog was shown. It reads the
                // folder property again, so a value entered in the dialog is checked here.
                l_error_meldung = string.Empty;
                l_error_meldung += "Es wurde kein Verzeichnis für das \"Datenbank Backup\" angegeben" + Environment.NewLine;
                l_error_meldung += "oder das Verzeichnis existiert nicht." + Environment.NewLine;
                l_error_meldung += "Die Funktion wird abgebrochen.";

                l_f_rc = false;
                // The error text is handed to cls_dateisystem, which receives the message to use
                // if the folder is missing or unset. A false result sets p_stop and ends stage A.
                l_f_rc = cls_dateisystem.p_f_ordner_existenz_pruefung(cls_statics.p_eigenschaften.p_ini_datenbank_backup_ordner, l_error_meldung);
                ++l_int_try;
                if (!l_f_rc)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            l_byte_y = 0;
            // A failure in stage A sets l_byte_x to 0 so stage B is skipped.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_byte_x = 0;
            }

            // klausel B

            l_byte_a = 1;
            l_byte_y = 1;
            for (; l_byte_y == l_byte_x; ++l_byte_y)
            {
                l_dateiname_backup_ordner_neu = string.Empty;
                l_dateiname_backup_ordner_neu += cls_statics.p_eigenschaften.p_ini_datenbank_backup_ordner;
                // The new folder is the backup folder, a backslash and the string from
                // cls_texte.p_f_datum_zeit_string(). Example: "D:\Backup" plus "\" plus that
                // string. The name depends on what that helper returns at call time.
                l_dateiname_backup_ordner_neu += "\\" + cls_texte.p_f_datum_zeit_string();

                l_error_meldung = string.Empty;
                l_error_meldung += "Beim Anlegen dieses Ordners ist ein Fehler aufgetreten:" + Environment.NewLine;
                l_error_meldung += l_dateiname_backup_ordner_neu;

                l_f_rc = false;
                // On failure, the same error text that was passed to p_f_ordner_anlegen is also
                // shown here in an information box, and then p_stop is set.
                l_f_rc = cls_dateisystem.p_f_ordner_anlegen(l_dateiname_backup_ordner_neu, l_error_meldung);
                if (!l_f_rc)
                {
                    cls_msgbox.p_f_frm_msgbox_information_ok(l_error_meldung, true, null, true);
                }
                ++l_int_try;
                if (!l_f_rc)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_meldung = string.Empty;
                // The backup receives the full database file path from p_fb_db_verbindung and the
                // new folder. An empty or null return means failure. Any other text is added to
                // the success message.
                l_meldung = cls_fb_code.p_f_fb_db_backup(cls_statics.p_eigenschaften.p_fb_db_verbindung.p_db_datei_komplett, l_dateiname_backup_ordner_neu);
                if (string.IsNullOrEmpty(l_meldung))
                {
                    l_ausgabe = string.Empty;
                    l_ausgabe += "Beim Erstellen des Datenbank Backup ist ein Fehler aufgetreten.";

                    // A failed backup produces a warning box first and then a cls_stop report with
                    // the next try count.
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(l_ausgabe, true, null, true);
                }
                ++l_int_try;
                if (string.IsNullOrEmpty(l_meldung))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_ausgabe = string.Empty;
                l_ausgabe = "Das Datenbank Backup wurde erfolgreich erstellt:" + Environment.NewLine;
                l_ausgabe += l_meldung;

                // The success box lists the text returned by p_f_fb_db_backup under the success
                // line.
                cls_msgbox.p_f_frm_msgbox_information_ok(l_ausgabe, false, null, true);
            }
            l_byte_y = 0;
        }

        /// <summary>
        /// p_v_optionen (1.1.0.0)
        /// </summary>
        internal static void p_v_optionen()
        {
            // Opens the options dialog on its drucker section. Unlike the backup path, no message
            // is passed.
            cls_extras_optionen.p_v_optionen_oeffnen(pc_enum.frm_optionen_modus.drucker);
        }
        // -

        /// <summary>
        /// p_v_enthaltene_dateien_anzeigen (1.2.8.0)
        /// </summary>
        /// <param name="l_frm_rechnung_02">l_frm_rechnung_02</param>
        internal static void p_v_enthaltene_dateien_anzeigen(frm_rechnung l_frm_rechnung_02)
        {
            // prüfung

            if (l_frm_rechnung_02.p_rechnung_02.p_dt_enthaltene_dateien.Rows.Count <= 0)
            {
                // The grid of embedded files is left alone when the invoice's
                // p_dt_enthaltene_dateien table has no rows. The row count cannot be negative, so
                // this returns only for an empty table.
                return;
            }

            // hauptteil

            l_frm_rechnung_02.p_rechnung_02.p_task_frm_enthaltene_dateien = null;
            // Each call replaces the invoice's p_task_frm_enthaltene_dateien with a new
            // cls_thread_frm_enthaltene_dateien built over the same invoice and starts it. An
            // earlier task object is no longer referenced from the invoice.
            l_frm_rechnung_02.p_rechnung_02.p_task_frm_enthaltene_dateien = new cls_thread_frm_enthaltene_dateien(l_frm_rechnung_02.p_rechnung_02);
            l_frm_rechnung_02.p_rechnung_02.p_task_frm_enthaltene_dateien.p_v_task_start();
        }
        // -

        /// <summary>
        /// p_v_dgv_spaltenbreite_einstellen (1.3.7.7)
        /// </summary>
        /// <param name="sender">Object</param>
        internal static void p_v_dgv_spaltenbreite_einstellen(Object sender)
        {
            // Resolves the clicked menu item, the grid and the grid cell from the sender, then
            // passes the item's Name to pr_f_dgv_spaltenbreite, which picks the sizing action. The
            // grid comes from a frm_suche_02, then from a frm_datenbank_suche, then from the
            // context menu itself, and finally from a cell stored in the item's Tag.
            cls_startwerte.p_v_default(); // cls_1210_02_startwerte instanzieren und p_eigenschaften instanzieren

            frm_suche_02 l_frm_suche_02 = null; // neu im Code
            frm_datenbank_suche l_frm_datenbank_suche = null; // neu im Code
            DataGridView l_dgv = null; // neu im Code
            DataGridViewCell l_dgv_cell = null; // neu im Code
            ToolStripMenuItem l_tsmi = null; // neu im Code
            string l_tsmi_name = null; // neu im Code
            bool l_f_rc = false; // neu im Code
            int l_int_try = 0; // neu im Code

            byte l_byte_x = 0;
            byte l_byte_y = 0;
            l_byte_x = 1;
            l_byte_y = 1;
            // The loop condition is always true, but each path through the body ends in break, so
            // it runs once.
            while (l_byte_y == l_byte_x)
            {
                l_tsmi = null;
                l_tsmi = cls_konvertierung.p_f_sender_als_tsmi(sender);
                ++l_int_try;
                if (l_tsmi == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_tsmi_name = string.Empty;
                l_tsmi_name = l_tsmi.Name;
                l_frm_suche_02 = null;
                l_frm_datenbank_suche = null;
                // The database search form is looked up only when no frm_suche_02 was found, and
                // the context-menu grid only when neither form was found. The first hit wins.
                l_frm_suche_02 = cls_konvertierung.p_f_cms_tsmi_frm_suche_02(sender);
                if (l_frm_suche_02 == null)
                {
                    l_frm_datenbank_suche = cls_konvertierung.p_f_cms_tsmi_frm_datenbank_suche(sender);
                }

                l_dgv = null;
                l_dgv_cell = null;
                if (l_frm_suche_02 == null)
                {
                    if (l_frm_datenbank_suche == null)
                    {
                        l_dgv = cls_konvertierung.p_f_cms_tsmi_dgv(sender);
                    }
                }

                if (l_dgv == null)
                {
                    if (l_frm_suche_02 != null)
                    {
                        // The two known forms give their own grid: dgv for frm_suche_02 and
                        // p_uc_dgv for frm_datenbank_suche.
                        l_dgv = l_frm_suche_02.dgv;
                    }
                    else if (l_frm_datenbank_suche != null)
                    {
                        l_dgv = l_frm_datenbank_suche.p_uc_dgv;
                    }
                }
                if (l_dgv == null)
                {
                    // Used only when no grid was found so far. A DataGridViewCell in the Tag then
                    // supplies both the cell and the grid that owns it.
                    if (l_tsmi.Tag != null)
                    {
                        if (l_tsmi.Tag is DataGridViewCell)
                        {
                            l_dgv_cell = l_tsmi.Tag as DataGridViewCell;
                            l_dgv = l_dgv_cell.DataGridView;
                        }
                    }
                }
                if (l_dgv_cell == null)
                {
                    // Whenever the cell is still missing and the Tag holds one, the grid is
                    // replaced by the cell's own grid. Example: a sender from frm_suche_02 whose
                    // Tag is a cell skips the block above, because dgv is already set, and here
                    // switches l_dgv to cell.DataGridView.
                    if (l_tsmi.Tag != null)
                    {
                        if (l_tsmi.Tag is DataGridViewCell)
                        {
                            l_dgv_cell = l_tsmi.Tag as DataGridViewCell;
                            l_dgv = l_dgv_cell.DataGridView; // dito
                        }
                    }
                }

                ++l_int_try;
                if (l_dgv == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // A cell is required here as well, so pr_f_dgv_spaltenbreite is reached only when
                // both grid and cell are present.
                ++l_int_try;
                if (l_dgv_cell == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_f_rc = false;
                // The menu item name, such as "mnu_spaltenbreite_alle", decides inside the helper
                // whether a width is requested or an autosize mode is applied.
                l_f_rc = pr_f_dgv_spaltenbreite(l_dgv, l_dgv_cell, l_tsmi_name);
                ++l_int_try;
                if (!l_f_rc)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                break;
            }
            l_byte_y = 0;

            l_frm_suche_02 = null;
            l_tsmi = null;
        }
        // -

        /// <summary>
        /// p_v_dgv_zeilenhoehe_einstellen (1.3.7.7)
        /// </summary>
        /// <param name="sender">Object</param>
        internal static void p_v_dgv_zeilenhoehe_einstellen(Object sender)
        {
            // Resolves the menu item and the cell stored in its Tag, then sizes rows through
            // pr_f_dgv_zeilenhoehe. The grid always comes from the cell. If a frm_suche_02 is
            // found, through the context menu or as the cell grid's top-level control, that form's
            // dgv is passed to the helper instead.
            cls_startwerte.p_v_default(); // cls_1210_02_startwerte instanzieren und p_eigenschaften instanzieren

            frm_suche_02 l_frm_suche_02 = null; // neu im Code
            Control l_control = null; // neu im Code
            DataGridView l_dgv = null; // neu im Code
            DataGridViewCell l_dgv_cell = null; // neu im Code
            ToolStripMenuItem l_tsmi = null; // neu im Code
            string l_tsmi_name = null; // neu im Code
            bool l_f_rc = false; // neu im Code
            int l_int_try = 0; // neu im Code

            byte l_byte_x = 0;
            byte l_byte_y = 0;
            l_byte_x = 1;
            l_byte_y = 1;
            while (l_byte_y == l_byte_x)
            {
                l_tsmi = null;
                l_tsmi = cls_konvertierung.p_f_sender_als_tsmi(sender);
                ++l_int_try;
                if (l_tsmi == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_tsmi_name = string.Empty;
                l_tsmi_name = l_tsmi.Name;
                l_dgv_cell = null;
                // Only a Tag of type DataGridViewCell supplies a cell. Any other Tag leaves
                // l_dgv_cell null, and the check below then stops the method.
                if (l_tsmi.Tag != null)
                {
                    if (l_tsmi.Tag is DataGridViewCell)
                    {
                        l_dgv_cell = l_tsmi.Tag as DataGridViewCell;
                    }
                }
                l_frm_suche_02 = null;

                l_frm_suche_02 = cls_konvertierung.p_f_cms_tsmi_frm_suche_02(sender);
                if (l_frm_suche_02 == null)
                {
                    if (l_dgv_cell != null)
                    {
                        l_control = null;
                        // TopLevelControl is the form hosting the grid, or null when it has none.
                        // is returns false for null, so a parentless grid leaves l_frm_suche_02
                        // null.
                        l_control = l_dgv_cell.DataGridView.TopLevelControl;
                        if (l_control is frm_suche_02)
                        {
                            l_frm_suche_02 = l_control as frm_suche_02;
                        }
                    }
                }

                // l_dgv has not been assigned earlier in this method, so whenever a cell exists
                // its DataGridView becomes the grid.
                if (l_dgv == null)
                {
                    if (l_dgv_cell != null)
                    {
                        l_dgv = l_dgv_cell.DataGridView;
                    }
                }
                ++l_int_try;
                if (l_dgv == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                ++l_int_try;
                if (l_dgv_cell == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_f_rc = false;
                // With a search form found, its dgv is sized, not the cell's grid. Both are passed
                // with the same cell, whose RowIndex the helper uses for the current-row option.
                if (l_frm_suche_02 != null)
                {
                    l_f_rc = pr_f_dgv_zeilenhoehe(l_frm_suche_02.dgv, l_dgv_cell, l_tsmi_name);
                }
                else
                {
                    l_f_rc = pr_f_dgv_zeilenhoehe(l_dgv, l_dgv_cell, l_tsmi_name);
                }
                ++l_int_try;
                if (!l_f_rc)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                break;
            }
            l_byte_y = 0;

            l_control = null;
            l_dgv = null;
            l_dgv_cell = null;
            l_frm_suche_02 = null;
            l_tsmi = null;
        }
        // -

        /// <summary>
        /// p_v_ml_e_rechnung_erstellen_neu (1.0.0.0)
        /// </summary>
        internal static void p_v_ml_e_rechnung_erstellen_neu()
        {
            // Starts a new empty invoice through cls_rechnung_erstellen. No sender is needed.
            cls_rechnung_erstellen.p_f_rechnung_erstellen_neu();
        }
        // -

        /// <summary>
        /// p_v_ml_e_rechnung_erstellen_neu_von (1.0.0.0)
        /// </summary>
        /// <param name="sender">Object</param>
        internal static void p_v_ml_e_rechnung_erstellen_neu_von(Object sender) // v3
        {
            frm_bedienung l_frm_bedienung = null; // neu im Code

            // The frm_bedienung comes from the menu item's Tag via cls_konvertierung. Without one
            // the handler returns silently, with no message and no p_stop.
            l_frm_bedienung = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_bedienung(sender);
            if (l_frm_bedienung == null)
            {
                return;
            }

            cls_rechnung_erstellen.p_f_rechnung_erstellen_neu_von(l_frm_bedienung);
        }
        // -

        /// <summary>
        /// p_v_druck_vorschau (1.3.7.6)
        /// </summary>
        /// <param name="sender">l_sender</param>
        internal static void p_v_druck_vorschau(Object sender)
        {
            frm_rechnung l_rechnung = null; // neu im Code

            // The print, PDF, CSV, embedded-files and close handlers all follow this pattern. The
            // sender must yield a frm_rechnung through the menu item's Tag, otherwise the handler
            // returns without a message. Print preview is the only one that passes the sender on.
            l_rechnung = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);
            if (l_rechnung == null)
            {
                return;
            }

            l_rechnung.p_v_druck_vorschau(sender);
        }
        // -

        /// <summary>
        /// p_v_drucken_windows_standard_drucker (1.2.5.8)
        /// </summary>
        /// <param name="sender">l_sender</param>
        internal static void p_v_drucken_windows_standard_drucker(Object sender)
        {
            frm_rechnung l_rechnung = null; // neu im Code

            l_rechnung = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);
            if (l_rechnung == null)
            {
                return;
            }
            // Printing to the Windows default printer is done entirely by the invoice form.
            l_rechnung.p_v_drucken_windows_standard_drucker();
        }
        // -

        /// <summary>
        /// p_v_drucken_symedex_standard_drucker (1.2.5.8)
        /// </summary>
        /// <param name="sender">l_sender</param>
        internal static void p_v_drucken_symedex_standard_drucker(Object sender)
        {
            frm_rechnung l_rechnung = null; // neu im Code

            l_rechnung = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);
            if (l_rechnung == null)
            {
                return;
            }

            // The form method is called without arguments, like the other print variants except
            // preview.
            l_rechnung.p_v_drucken_symedex_standard_drucker();
        }
        // -

        /// <summary>
        /// p_v_drucken_auswahl (1.3.7.5)
        /// </summary>
        /// <param name="sender">l_sender</param>
        internal static void p_v_drucken_auswahl(Object sender)
        {
            frm_rechnung l_rechnung = null; // neu im Code

            l_rechnung = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);
            if (l_rechnung == null)
            {
                return;
            }

            // Printer selection is left to the invoice form.
            l_rechnung.p_v_drucken_auswahl();
        }
        // -

        /// <summary>
        /// p_v_pdf_erstellen (1.2.0.5)
        /// </summary>
        /// <param name="sender">l_sender</param>
        internal static void p_v_pdf_erstellen(Object sender) // v3
        {
            frm_rechnung l_rechnung = null; // neu im Code

            l_rechnung = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);
            if (l_rechnung == null)
            {
                return;
            }

            // PDF creation runs in the invoice form; its result is not checked here.
            l_rechnung.p_v_pdf_erstellen();
        }
        // -

        /// <summary>
        /// p_v_pdf_speichern_unter (1.2.0.5)
        /// </summary>
        /// <param name="sender">l_sender</param>
        internal static void p_v_pdf_speichern_unter(Object sender) // v5
        {
            frm_rechnung l_rechnung = null; // neu im Code

            l_rechnung = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);
            if (l_rechnung == null)
            {
                return;
            }

            // The save-as variant of PDF output is also delegated without a return value.
            l_rechnung.p_v_pdf_speichern_unter();
        }
        // -

        /// <summary>
        /// p_v_csv_erstellen (1.0.0.0)
        /// </summary>
        /// <param name="sender">l_sender</param>
        internal static void p_v_csv_erstellen(Object sender) // v3
        {
            frm_rechnung l_rechnung = null; // neu im Code

            l_rechnung = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);
            if (l_rechnung == null)
            {
                return;
            }

            // CSV output follows the same pattern as PDF output.
            l_rechnung.p_v_csv_erstellen();
        }
        // -

        /// <summary>
        /// p_v_csv_speichern_unter (1.0.0.0)
        /// </summary>
        /// <param name="sender">l_sender</param>
        internal static void p_v_csv_speichern_unter(Object sender)
        {
            frm_rechnung l_rechnung = null; // neu im Code

            l_rechnung = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);
            if (l_rechnung == null)
            {
                return;
            }

            // The CSV save-as dialog is run by the invoice form.
            l_rechnung.p_v_csv_speichern_unter();
        }
        // -

        /// <summary>
        /// p_v_archivieren (1.3.7.4)
        /// </summary>
        /// <param name="sender">Object</param>
        internal static void p_v_archivieren(Object sender) // v3
        {
            // Archives either an opened invoice or the one in the creation form. A sender that
            // yields a frm_rechnung is archived through that form and the method returns. Only
            // when that lookup fails is a frm_rechnung_erstellen tried.
            cls_startwerte.p_v_default(); // cls_1210_02_startwerte instanzieren und p_eigenschaften instanzieren

            frm_rechnung l_rechnung = null; // neu im Code
            frm_rechnung_erstellen l_frm_rechnung_erstellen = null; // neu im Code
            cls_fb_archivieren l_fb_archivieren = null; // neu im Code
            bool l_f_rc = false; // neu im Code
            int l_int_try = 0; // neu im Code

            l_rechnung = null;
            l_rechnung = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);
            if (l_rechnung != null)
            {
                l_f_rc = false;
                // A false result from p_f_archivieren sets p_stop with try count 1. The method
                // then returns whether archiving succeeded or not.
                l_f_rc = l_rechnung.p_f_archivieren();
                ++l_int_try;
                if (!l_f_rc)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                }
                return;
            }

            l_frm_rechnung_erstellen = null;
            l_frm_rechnung_erstellen = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_erstellen_03(sender);
            if (l_frm_rechnung_erstellen != null)
            {
                l_fb_archivieren = null;
                // A new cls_fb_archivieren is built over the creation form's p_rechnung_02 for
                // each call, and p_f_archivieren(true) does the work.
                l_fb_archivieren = new cls_fb_archivieren(l_frm_rechnung_erstellen.p_rechnung_02);

                l_f_rc = false;
                l_f_rc = l_fb_archivieren.p_f_archivieren(true);
                ++l_int_try;
                if (!l_f_rc)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                }
            }
        }
        // -

        /// <summary>
        /// p_f_enthaltene_dateien_anzeigen (1.2.8.0)
        /// </summary>
        /// <param name="sender">Object</param>
        internal static void p_v_enthaltene_dateien_anzeigen(Object sender) // v3
        {
            frm_rechnung l_rechnung = null; // neu im Code

            // This overload takes the menu sender. The other overload takes a frm_rechnung and
            // starts the embedded-files task directly.
            l_rechnung = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);
            if (l_rechnung == null)
            {
                return;
            }

            l_rechnung.p_v_enthaltene_dateien_anzeigen();
        }
        // -

        /// <summary>
        /// p_v_schliessen (1.0.0.0)
        /// </summary>
        /// <param name="sender">Object</param>
        internal static void p_v_schliessen(Object sender) // v3
        {
            frm_rechnung l_rechnung = null; // neu im Code

            l_rechnung = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);
            if (l_rechnung == null)
            {
                return;
            }

            // Closing is delegated to the invoice form. This overload takes no argument, unlike
            // p_v_schliessen(null) used when the program ends.
            l_rechnung.p_v_schliessen();
        }
        // -

        /// <summary>
        /// p_v_frm_suche_02_datei_oeffnen (1.0.0.0)
        /// </summary>
        /// <param name="sender">Object</param>
        internal static void p_v_frm_suche_02_datei_oeffnen(Object sender)
        {
            frm_suche_02 l_frm_suche_02 = null; // neu im Code
            bool l_f_rc = false; // neu im Code
            int l_int_try = 0; // neu im Code

            l_frm_suche_02 = null;
            // The search form comes from the menu item's Tag. If there is none, nothing happens.
            l_frm_suche_02 = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_suche_02(sender);
            if (l_frm_suche_02 == null)
            {
                return;
            }

            l_f_rc = false;
            // A false result from opening the selected invoice is reported through cls_stop with
            // try count 1. Nothing else is done afterwards.
            l_f_rc = l_frm_suche_02.p_f_rechnung_oeffnen();
            ++l_int_try;
            if (!l_f_rc)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
            }
        }
        // -

        /// <summary>
        /// p_v_frm_suche_02_datei_speichern_unter (1.0.0.0)
        /// </summary>
        /// <param name="sender">Object</param>
        internal static void p_v_frm_suche_02_datei_speichern_unter(Object sender)
        {
            frm_suche_02 l_frm_suche_02 = null; // neu im Code
            bool l_f_rc = false; // neu im Code
            int l_int_try = 0; // neu im Code

            l_frm_suche_02 = null;
            l_frm_suche_02 = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_suche_02(sender);
            if (l_frm_suche_02 == null)
            {
                return;
            }

            l_f_rc = false;
            // Same reporting as the open handler, for saving the selected invoice under a new
            // name.
            l_f_rc = l_frm_suche_02.p_f_rechnung_speichern_unter();
            ++l_int_try;
            if (!l_f_rc)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
            }
        }
        // -

        /// <summary>
        /// p_v_frm_suche_02_datei_beenden (1.0.0.0)
        /// </summary>
        /// <param name="sender">Object</param>
        internal static void p_v_frm_suche_02_datei_beenden(Object sender)
        {
            frm_suche_02 l_frm_suche_02 = null; // neu im Code

            l_frm_suche_02 = null;
            l_frm_suche_02 = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_suche_02(sender);
            if (l_frm_suche_02 == null)
            {
                return;
            }

            // Closes the search form through its own p_v_frm_schliessen.
            l_frm_suche_02.p_v_frm_schliessen();
        }
        // -

        /// <summary>
        /// p_v_frm_rechnung_erstellen_datei_beenden (1.0.0.0)
        /// </summary>
        /// <param name="sender">Object</param>
        internal static void p_v_frm_rechnung_erstellen_datei_beenden(Object sender)
        {
            frm_rechnung_erstellen l_frm_rechnung_erstellen = null; // neu im Code

            l_frm_rechnung_erstellen = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_erstellen_03(sender);
            if (l_frm_rechnung_erstellen == null)
            {
                return;
            }

            // Closes the invoice creation form through its own p_v_frm_schliessen.
            l_frm_rechnung_erstellen.p_v_frm_schliessen();
        }
        // -

        /// <summary>
        /// p_v_frm_rechnung_erstellen_speichern (1.1.0.0)
        /// </summary>
        /// <param name="sender">Object</param>
        private static void pr_v_frm_rechnung_erstellen_speichern(Object sender)
        {
            frm_rechnung_erstellen l_frm_rechnung_erstellen = null; // neu im Code

            l_frm_rechnung_erstellen = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_erstellen_03(sender);
            if (l_frm_rechnung_erstellen == null)
            {
                return;
            }

            // All four save handlers call p_f_rechnung_erstellen_v1 and differ only in the format
            // argument. This private one and the save-as handler pass none; the other two pass
            // XRechnung and ZUGFeRD.
            cls_rechnung_erstellen.p_f_rechnung_erstellen_v1(l_frm_rechnung_erstellen, pc_enum.xml_speichern_format.none);
        }
        // -

        /// <summary>
        /// p_v_frm_rechnung_erstellen_speichern_unter (1.0.0.0)
        /// </summary>
        /// <param name="sender">Object</param>
        internal static void p_v_frm_rechnung_erstellen_speichern_unter(Object sender)
        {
            frm_rechnung_erstellen l_frm_rechnung_erstellen = null; // neu im Code

            l_frm_rechnung_erstellen = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_erstellen_03(sender);
            if (l_frm_rechnung_erstellen == null)
            {
                return;
            }

            cls_rechnung_erstellen.p_f_rechnung_erstellen_v1(l_frm_rechnung_erstellen, pc_enum.xml_speichern_format.none);
        }
        // -

        /// <summary>
        /// p_v_frm_rechnung_erstellen_speichern_xrechnung (1.0.0.0)
        /// </summary>
        /// <param name="sender">Object</param>
        internal static void p_v_frm_rechnung_erstellen_speichern_xrechnung(Object sender)
        {
            frm_rechnung_erstellen l_frm_rechnung_erstellen = null; // neu im Code

            l_frm_rechnung_erstellen = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_erstellen_03(sender);
            if (l_frm_rechnung_erstellen == null)
            {
                return;
            }

            // The XRechnung format value selects that XML layout inside cls_rechnung_erstellen.
            cls_rechnung_erstellen.p_f_rechnung_erstellen_v1(l_frm_rechnung_erstellen, pc_enum.xml_speichern_format.XRechnung);
        }
        // -

        /// <summary>
        /// p_v_frm_rechnung_erstellen_speichern_zugferd (1.0.0.0)
        /// </summary>
        /// <param name="sender">Object</param>
        internal static void p_v_frm_rechnung_erstellen_speichern_zugferd(Object sender)
        {
            frm_rechnung_erstellen l_frm_rechnung_erstellen = null; // neu im Code

            l_frm_rechnung_erstellen = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_erstellen_03(sender);
            if (l_frm_rechnung_erstellen == null)
            {
                return;
            }

            // The ZUGFeRD format value selects that XML layout inside cls_rechnung_erstellen.
            cls_rechnung_erstellen.p_f_rechnung_erstellen_v1(l_frm_rechnung_erstellen, pc_enum.xml_speichern_format.ZUGFeRD);
        }
        // -

        /// <summary>
        /// p_v_km_tn_leeren (1.5.1.0)
        /// </summary>
        /// <param name="sender">l_sender</param>
        internal static void p_v_km_tn_leeren(Object sender)
        {
            // Clears the input field linked to the selected tree node in the invoice creation form
            // and unchecks the node. The controls are looked up in the TableLayoutPanel of the
            // selected tab: a control's name must end with the node's Name and its Text must equal
            // the node's Text. The nodes "paid_amount" and "rounding_amount" are handled through
            // the document-totals object instead, and the selection then moves to the totals node.
            cls_startwerte.p_v_default(); // cls_1210_02_startwerte instanzieren und p_eigenschaften instanzieren

            frm_rechnung_erstellen l_frm_rechnung_erstellen = null; // neu im Code
            cls_tn_tp_tag l_tn_tp_tag = null; // neu im Code
            cls_tag l_tag = null; // neu im Code
            TreeView l_trv = null; // nahezu einheitlich
            TreeNode l_tn = null; // nahezu einheitlich
            TabPage l_tabPage = null; // nahezu einheitlich
            TableLayoutPanel l_tlp = null; // nahezu einheitlich
            ToolStripMenuItem l_tsmi = null; // nahezu einheitlich
            List<Control> l_li = null; // nahezu einheitlich
            Label l_label = null; // nahezu einheitlich

            Type l_typ_von_objekt = null; // neu im Code
            string l_tn_name = null; // neu im Code
            string l_tn_text = null; // neu im Code
            bool l_f_rc = false; // neu im Code

            int l_int_try = 0; // neu im Code

            byte l_byte_x = 0;
            byte l_byte_y = 0;

            l_byte_x = 1;
            l_byte_y = 1;
            // Single pass: l_byte_y equals l_byte_x only before the first increment. Every check
            // below calls cls_meldungen.p_v_erreicht and breaks, and these paths do not set
            // p_stop.
            for (; l_byte_y == l_byte_x; ++l_byte_y)
            {
                if (sender == null)
                {
                    cls_meldungen.p_v_erreicht(); // neu im Code
                    break;
                }

                // GetType() == typeof compares the exact type, so subclasses of ToolStripMenuItem
                // or TreeView are rejected. The sender is accepted either as a menu item whose Tag
                // is a TreeView or as the TreeView itself.
                if (sender.GetType() == typeof(ToolStripMenuItem))
                {
                    if (sender.GetType() != typeof(ToolStripMenuItem))
                    {
                        cls_meldungen.p_v_erreicht(); // neu im Code
                        break;
                    }
                    l_tsmi = null;
                    l_tsmi = sender as ToolStripMenuItem;
                    if (l_tsmi.Tag == null)
                    {
                        cls_meldungen.p_v_erreicht(); // neu im Code
                        break;
                    }
                    if (l_tsmi.Tag.GetType() != typeof(TreeView))
                    {
                        cls_meldungen.p_v_erreicht(); // neu im Code
                        break;
                    }
                    l_trv = null;
                    l_trv = l_tsmi.Tag as TreeView;
                }
                else if (sender.GetType() == typeof(TreeView))
                {
                    l_trv = null;
                    l_trv = sender as TreeView;
                }
                else
                {
                    cls_meldungen.p_v_erreicht(); // neu im Code
                    break;
                }
                if (l_trv == null)
                {
                    cls_meldungen.p_v_erreicht(); // neu im Code
                    break;
                }

                l_tn = null;
                // A node must be selected, and its Tag must be exactly a cls_tn_tp_tag, which
                // later supplies p_treenode_name.
                l_tn = l_trv.SelectedNode;
                if (l_tn == null)
                {
                    cls_meldungen.p_v_erreicht(); // neu im Code
                    break;
                }
                if (l_tn.Tag == null)
                {
                    cls_meldungen.p_v_erreicht(); // neu im Code
                    break;
                }
                if (l_tn.Tag.GetType() != typeof(cls_tn_tp_tag))
                {
                    cls_meldungen.p_v_erreicht(); // neu im Code
                    break;
                }
                l_tn_tp_tag = null;
                l_tn_tp_tag = l_tn.Tag as cls_tn_tp_tag;

                l_tn_name = string.Empty;
                l_tn_name = l_tn.Name;

                l_tn_text = string.Empty;
                l_tn_text = l_tn.Text;

                // The tree must sit on a frm_rechnung_erstellen as its top-level form. That form
                // provides the tabs, the invoice model and p_trv.
                if (l_trv.TopLevelControl.GetType() != typeof(frm_rechnung_erstellen))
                {
                    cls_meldungen.p_v_erreicht(); // neu im Code
                    break;
                }
                l_frm_rechnung_erstellen = null;
                l_frm_rechnung_erstellen = (l_trv.TopLevelControl as frm_rechnung_erstellen);

                l_tabPage = null;
                l_tabPage = l_frm_rechnung_erstellen.p_tabs.SelectedTab;

                l_tlp = null;
                // cls_frm_code finds the TableLayoutPanel on the selected tab. Without one there
                // is nothing to search.
                l_tlp = cls_frm_code.p_f_tlp_aus_tabpage(l_tabPage);

                if (l_tlp == null)
                {
                    cls_meldungen.p_v_erreicht(); // neu im Code
                    break;
                }
                l_li = null;
                l_li = new List<Control>();

                foreach (Control l_control in l_tlp.Controls) // Suche nach Controls die zu dem Treenode passen
                {
                    // EndsWith matches suffixes. Example: a node named "x" with Text "T" matches a
                    // control "lbl_x" whose Text is "T", but not "tb_x" whose Text differs. An
                    // empty node name would match every name.
                    if (!l_control.Name.EndsWith(l_tn_name))
                    {
                        continue; // das nützliche continue
                    }
                    if (l_control.Text != l_tn_text) // vielleicht obsolet
                    {
                        continue;
                    }
                    l_li.Add(l_control); // Matching Controls suchen und in einer Liste hinzufügen. Da das Ziel immer ein Control ist muss das nicht wirklich in einer Liste statt finden
                }
                // If no control matched, the totals container whose name ends with
                // "cls_BG_22_DOCUMENT_TOTALS" is looked for. When exactly one exists, paid_amount
                // or rounding_amount in p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS is set to null
                // according to p_treenode_name.
                if (l_li.Count == 0)
                {
                    foreach (Control l_control in l_tlp.Controls)
                    {
                        if (!l_control.Name.EndsWith("cls_BG_22_DOCUMENT_TOTALS"))
                        {
                            continue; // das nützliche continue
                        }
                        l_li.Add(l_control);
                    }

                    if (l_li.Count == 1)
                    {
                        if (l_tn_tp_tag.p_treenode_name == "paid_amount")
                        {
                            cls_meldungen.p_v_erreicht(); // neu im Code
                            l_frm_rechnung_erstellen.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.paid_amount = null;
                        }
                        else if (l_tn_tp_tag.p_treenode_name == "rounding_amount")
                        {
                            cls_meldungen.p_v_erreicht(); // neu im Code
                            l_frm_rechnung_erstellen.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.rounding_amount = null;
                        }
                    }

                    // The list is emptied after the totals fallback, so the clearing loop below
                    // does nothing for that case. Only the model value was reset.
                    l_li.Clear();
                }

                // Types are compared exactly, and every clearing branch ends with break, so at
                // most one control is cleared per call. Controls of other types fall through to
                // the next list entry.
                foreach (Control l_control in l_li) // Alle Controls in der Liste
                {
                    l_typ_von_objekt = null;
                    l_typ_von_objekt = l_control.GetType();

                    // A label is cleared through the control stored in its cls_tag Tag. The fields
                    // are tried in the order p_textbox, p_uc_dtp, p_uc_textbox_text,
                    // p_uc_textbox_zahl, and the first non-null one is cleared. A label without
                    // such a Tag is skipped with continue.
                    if (l_typ_von_objekt == typeof(Label)) // für Labels mit Tag Wert Control suchen
                    {
                        l_label = null;
                        l_label = l_control as Label;

                        if (l_label.Tag == null)
                        {
                            cls_meldungen.p_v_erreicht(); // neu im Code
                            continue;
                        }

                        if (l_label.Tag.GetType() != typeof(cls_tag))
                        {
                            cls_meldungen.p_v_erreicht(); // neu im Code
                            continue;
                        }

                        l_tag = null;
                        l_tag = l_label.Tag as cls_tag;

                        if (l_tag.p_textbox != null)
                        {
                            cls_meldungen.p_v_erreicht(); // neu im Code
                            l_tag.p_textbox.Text = null;
                            break;
                        }
                        if (l_tag.p_uc_dtp != null)
                        {
                            cls_meldungen.p_v_erreicht(); // neu im Code
                            l_tag.p_uc_dtp.Text = null;
                            break;
                        }
                        if (l_tag.p_uc_textbox_text != null)
                        {
                            l_tag.p_uc_textbox_text.Text = null;
                            break;
                        }
                        if (l_tag.p_uc_textbox_zahl != null)
                        {
                            cls_meldungen.p_v_erreicht(); // neu im Code
                            l_tag.p_uc_textbox_zahl.Text = null;
                            break;
                        }
                    }
                    else if (l_typ_von_objekt == typeof(TextBox))
                    {
                        cls_meldungen.p_v_erreicht(); // neu im Code
                        (l_control as TextBox).Text = null;
                        break;
                    }
                    else if (l_typ_von_objekt == typeof(uc_textbox_text))
                    {
                        cls_meldungen.p_v_erreicht(); // neu im Code
                        (l_control as uc_textbox_text).Text = null;
                        break;
                    }
                    else if (l_typ_von_objekt == typeof(uc_textbox_zahl))
                    {
                        cls_meldungen.p_v_erreicht(); // neu im Code
                        (l_control as uc_textbox_zahl).p_textbox_uebergabe.Text = null;
                        break;
                    }
                    else if (l_typ_von_objekt == typeof(uc_cob_liste))
                    {
                        cls_meldungen.p_v_erreicht(); // neu im Code

                        l_f_rc = false;
                        // A uc_cob_liste is reset by passing null as the new value. A false result
                        // is reported with the first flag false, and the loop still ends.
                        l_f_rc = (l_control as uc_cob_liste).p_f_wert_an_das_uc_cob_liste_uebergeben(null);
                        ++l_int_try;
                        if (!l_f_rc)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_int_try)); // Hinzugefügt! 1.5.1.0
                        }

                        break;
                    }
                    else if (l_typ_von_objekt == typeof(uc_dtp))
                    {
                        cls_meldungen.p_v_erreicht(); // neu im Code
                        (l_control as uc_dtp).p_textbox.Text = null;
                        break;
                    }
                    else if (l_typ_von_objekt == typeof(uc_dgv))
                    {
                        cls_meldungen.p_v_erreicht(); // neu im Code
                        // A uc_dgv is matched but not cleared. The break only ends the search.
                        break;
                    }
                }

                // The node is unchecked even when nothing was cleared, for example for a uc_dgv
                // match or the totals fallback.
                l_trv.SelectedNode.Checked = false;

                if (l_tn_tp_tag.p_treenode_name == "paid_amount")
                {
                    // Nodes[key] searches only the top level of p_trv by node Name and returns
                    // null when no node has that name, so the selection is then cleared.
                    l_frm_rechnung_erstellen.p_trv.SelectedNode = l_frm_rechnung_erstellen.p_trv.Nodes["cls_BG_22_DOCUMENT_TOTALS"];
                }
                else if (l_tn_tp_tag.p_treenode_name == "rounding_amount")
                {
                    l_frm_rechnung_erstellen.p_trv.SelectedNode = l_frm_rechnung_erstellen.p_trv.Nodes["cls_BG_22_DOCUMENT_TOTALS"];
                }
            }
            l_byte_y = 0;

            // zum Schluss

            l_frm_rechnung_erstellen = null;
            l_tn_tp_tag = null;
            l_tag = null;
            l_trv = null;
            l_tn = null;
            l_tabPage = null;
            l_tlp = null;
            l_tsmi = null;
            l_li = null;
            l_label = null;
            l_typ_von_objekt = null;
        }
        // -

        /// <summary>
        /// pr_f_dgv_spaltenbreite
        /// </summary>
        /// <param name="l_dgv">DataGridView</param>
        /// <param name="l_dgv_cell">DataGridViewCell</param>
        /// <param name="l_tsmi_name">Name des Menüeintrags</param>
        /// <returns>true bei Erfolg</returns>
        private static bool pr_f_dgv_spaltenbreite(DataGridView l_dgv, DataGridViewCell l_dgv_cell, string l_tsmi_name)
        {
            // Sets column widths according to the menu item name. The two "_dlg" items ask for a
            // width and apply it to all columns or to the clicked cell's column. The other known
            // names pick a DataGridViewAutoSizeColumnMode, let every column autosize, read back
            // the widths, then switch to NotSet and write those widths as fixed values. Layout of
            // the search forms' grid is suspended during the work and resumed at the end.
            cls_startwerte.p_v_default(); // cls_1210_02_startwerte instanzieren und p_eigenschaften instanzieren

            frm_suche_02 l_frm_suche_02 = null; // neu im Code
            frm_datenbank_suche l_frm_datenbank_suche = null; // neu im Code
            Form l_form = null; // neu im Code
            DataGridViewColumn l_dgv_column = null; // neu im Code
            DataGridViewAutoSizeColumnMode l_auto_size_mode = DataGridViewAutoSizeColumnMode.None; // neu im Code
            List<int> l_li_spaltenbreiten = null; // neu im Code
            string l_lbl_meldung = null; // neu im Code
            int l_spalten_index = 0; // neu im Code
            int l_spaltenbreite = 0; // neu im Code
            int l_int_anzahl = 0; // neu im Code
            int l_int_index = 0; // neu im Code
            bool l_f_ergebnis = false; // neu im Code
            bool l_f_rc = false; // neu im Code
            int l_int_try = 0; // neu im Code
            int l_int_stop = 0; // neu im Code

            byte l_byte_x = 0;
            byte l_byte_y = 0;
            byte l_byte_z = 0;

            l_f_ergebnis = false;

            // prüfung

            l_byte_x = 1;
            l_byte_y = 1;
            // Validation pass. A null grid or an empty item name sets p_stop. A null cell is
            // reported with all flags false, so whether that stops depends on cls_stop.p_f_err.
            for (; l_byte_y == l_byte_x; ++l_byte_y)
            {
                ++l_int_stop;
                if (l_dgv == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_stop));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                ++l_int_stop;
                if (l_dgv_cell == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", l_int_stop));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                ++l_int_stop;
                if (string.IsNullOrEmpty(l_tsmi_name))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_stop));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            l_byte_y = 0;
            // A failed validation sets l_byte_x to 0, so the main loop, which compares l_byte_z
            // with it, does not run.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_byte_x = 0;
            }

            // hauptteil

            l_byte_z = 1;
            for (; l_byte_z == l_byte_x; ++l_byte_z)
            {
                l_form = null;
                // FindForm returns the form containing the grid. It is needed to tell which search
                // form owns the grid; without one the method stops.
                l_form = l_dgv.FindForm();
                ++l_int_stop;
                if (l_form == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_stop));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_auto_size_mode = DataGridViewAutoSizeColumnMode.None;
                // Both dialog items and any unknown name keep None. Example:
                // "mnu_spaltenbreite_kopf" gives ColumnHeader and
                // "mnu_spaltenbreite_alle_sichtbaren" gives DisplayedCells.
                if (l_tsmi_name == "mnu_spaltenbreite_alle_dlg")
                {
                    l_auto_size_mode = DataGridViewAutoSizeColumnMode.None;
                }
                else if (l_tsmi_name == "mnu_spaltenbreite_aktuelle_dlg")
                {
                    l_auto_size_mode = DataGridViewAutoSizeColumnMode.None;
                }
                else if (l_tsmi_name == "mnu_spaltenbreite_alle")
                {
                    l_auto_size_mode = DataGridViewAutoSizeColumnMode.AllCells;
                }
                else if (l_tsmi_name == "mnu_spaltenbreite_kopf")
                {
                    l_auto_size_mode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                }
                else if (l_tsmi_name == "mnu_spaltenbreite_alle_sichtbaren")
                {
                    l_auto_size_mode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                }
                else if (l_tsmi_name == "mnu_spaltenbreite_alle_ohne_kopf")
                {
                    l_auto_size_mode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
                }
                else if (l_tsmi_name == "mnu_spaltenbreite_alle_sichtbaren_ohne_kopf")
                {
                    l_auto_size_mode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
                }

                if (l_auto_size_mode == DataGridViewAutoSizeColumnMode.None)
                {
                    l_lbl_meldung = string.Empty;
                    // The label text depends on a substring. "mnu_spaltenbreite_alle_dlg" contains
                    // "_alle_" and gets "(alle)". A name containing neither substring gets an
                    // empty label.
                    if (l_tsmi_name.Contains("_alle_"))
                    {
                        l_lbl_meldung = "Spaltenbreite (alle): ";
                    }
                    else if (l_tsmi_name.Contains("_aktuelle_"))
                    {
                        l_lbl_meldung = "Spaltenbreite (aktuelle): ";
                    }

                    l_spaltenbreite = 0;
                    // The prompt shows cls_statics.p_suche_min_breite_letzte_spalte as its default
                    // value. If the request leaves p_stop set, p_abbruch is raised and l_byte_x is
                    // cleared, so the caller can tell an abort from a failure.
                    l_spaltenbreite = cls_frm_code.p_f_spaltenbreite_zeilenhoehe_wert_anfrage(" Spaltenbreite ", l_lbl_meldung, Convert.ToString(cls_statics.p_suche_min_breite_letzte_spalte));
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        cls_statics.p_eigenschaften.p_abbruch = true;
                        l_byte_x = 0;
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }

                l_frm_suche_02 = null;
                l_frm_datenbank_suche = null;
                // The helper fills at most one of the two ref variables depending on the form
                // type. Layout is suspended only when one was found, and the resume after the loop
                // uses the same test, so the two calls stay paired even when the loop ends through
                // break.
                cls_frm_code.p_v_form_nach_frm_suche_02_oder_frm_datenbank_suche(l_form, ref l_frm_suche_02, ref l_frm_datenbank_suche);
                if (l_frm_suche_02 != null || l_frm_datenbank_suche != null)
                {
                    cls_frm_code.p_v_frm_suche_02_oder_frm_datenbank_suche_dgv_suspend_layout(l_frm_suche_02, l_frm_datenbank_suche, ref l_dgv);
                }

                if (l_auto_size_mode == DataGridViewAutoSizeColumnMode.None)
                {
                    if (l_tsmi_name == "mnu_spaltenbreite_alle_dlg")
                    {
                        l_int_anzahl = 0;
                        l_int_anzahl = l_dgv.Columns.Count;
                        for (int i = 0; i < l_int_anzahl; i++)
                        {
                            l_dgv_column = null;
                            l_dgv_column = l_dgv.Columns[i];
                            // AutoSizeMode is switched to NotSet before the width is written,
                            // because a column that is still autosizing would recompute its width
                            // and override the value.
                            if (l_dgv_column.AutoSizeMode != DataGridViewAutoSizeColumnMode.NotSet)
                            {
                                l_dgv_column.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                            }
                            if (l_dgv_column.Width != l_spaltenbreite)
                            {
                                l_dgv_column.Width = l_spaltenbreite;
                            }
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }

                        if (l_dgv != null)
                        {
                            try
                            {
                                ++l_int_try;
                                l_f_rc = false;
                                // After all columns have been sized, the last visible column is
                                // adjusted with the same width through cls_frm_code. An exception
                                // there is caught and reported, and l_f_rc stays false.
                                cls_frm_code.p_v_spaltenbreite_letzte_sichtbare_spalte_einstellen(l_dgv, l_spaltenbreite);
                                l_f_rc = true;
                            }
                            catch (Exception l_e)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_e, false, true, false, string.Format("{0}", l_int_try));
                            }
                            ++l_int_stop;
                            if (!l_f_rc)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_stop));
                            }
                            if (cls_statics.p_eigenschaften.p_stop)
                            {
                                break;
                            }
                            l_f_ergebnis = true;
                        }
                        break;
                    }

                    if (l_tsmi_name == "mnu_spaltenbreite_aktuelle_dlg")
                    {
                        // The current-column option needs the cell. Its ColumnIndex picks the
                        // single column that gets the requested width.
                        if (l_dgv_cell == null)
                        {
                            break;
                        }
                        l_spalten_index = 0;
                        l_spalten_index = l_dgv_cell.ColumnIndex;
                        l_dgv_column = null;
                        l_dgv_column = l_dgv.Columns[l_spalten_index];
                        if (l_dgv_column.AutoSizeMode != DataGridViewAutoSizeColumnMode.NotSet)
                        {
                            l_dgv_column.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                        }
                        if (l_dgv_column.Width != l_spaltenbreite)
                        {
                            l_dgv_column.Width = l_spaltenbreite;
                        }
                        l_f_ergebnis = true;
                        break;
                    }
                }

                // automatische Breite ermitteln
                l_int_anzahl = 0;
                // First step of the autosize path: every column gets the chosen mode, and the grid
                // measures its widths.
                l_int_anzahl = l_dgv.Columns.Count;
                for (int i = 0; i < l_int_anzahl; i++)
                {
                    l_dgv_column = null;
                    l_dgv_column = l_dgv.Columns[i];
                    l_dgv_column.AutoSizeMode = l_auto_size_mode;
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // ermittelte Breiten merken
                l_li_spaltenbreiten = null;
                // Second step: the measured widths are copied in column order. Example: AllCells
                // might give [120, 45, 300].
                l_li_spaltenbreiten = new List<int>();
                l_int_anzahl = 0;
                l_int_anzahl = l_dgv.Columns.Count;
                for (int i = 0; i < l_int_anzahl; i++)
                {
                    l_dgv_column = null;
                    l_dgv_column = l_dgv.Columns[i];
                    l_li_spaltenbreiten.Add(l_dgv_column.Width);
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // gemerkte Breiten fest einstellen
                l_int_index = -1;
                l_int_anzahl = 0;
                l_int_anzahl = l_dgv.Columns.Count;
                for (int i = 0; i < l_int_anzahl; i++)
                {
                    l_dgv_column = null;
                    l_dgv_column = l_dgv.Columns[i];
                    if (l_dgv_column.AutoSizeMode != DataGridViewAutoSizeColumnMode.NotSet)
                    {
                        l_dgv_column.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                    }
                    ++l_int_index;
                    l_dgv_column.Width = l_li_spaltenbreiten[l_int_index];
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // With 0 as the width, cls_frm_code sizes the last visible column by its own rule,
                // not to a fixed value.
                cls_frm_code.p_v_spaltenbreite_letzte_sichtbare_spalte_einstellen(l_dgv, 0);
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            l_byte_z = 0;

            // zum Schluss

            if (!cls_statics.p_eigenschaften.p_stop)
            {
                l_f_ergebnis = true;
            }

            if (l_frm_suche_02 != null || l_frm_datenbank_suche != null)
            {
                cls_frm_code.p_v_frm_suche_02_oder_frm_datenbank_suche_dgv_resume_layout(l_frm_suche_02, l_frm_datenbank_suche, ref l_dgv);
            }

            l_frm_suche_02 = null;
            l_frm_datenbank_suche = null;
            l_form = null;
            l_li_spaltenbreiten = null;
            l_dgv_column = null;

            return l_f_ergebnis;
        }
        // -

        /// <summary>
        /// pr_f_dgv_zeilenhoehe
        /// </summary>
        /// <param name="l_dgv">DataGridView</param>
        /// <param name="l_dgv_cell">DataGridViewCell</param>
        /// <param name="l_tsmi_name">Name des Menüeintrags</param>
        /// <returns>true bei Erfolg</returns>
        private static bool pr_f_dgv_zeilenhoehe(DataGridView l_dgv, DataGridViewCell l_dgv_cell, string l_tsmi_name)
        {
            // Sets row heights according to the menu item name, in the same way as
            // pr_f_dgv_spaltenbreite. The dialog items ask for a height for all rows or for the
            // clicked cell's row. The kopf item resets every row to a default height. The other
            // known names autosize, read back the heights and fix them with autosizing switched
            // off.
            cls_startwerte.p_v_default(); // cls_1210_02_startwerte instanzieren und p_eigenschaften instanzieren

            frm_suche_02 l_frm_suche_02 = null; // neu im Code
            frm_datenbank_suche l_frm_datenbank_suche = null; // neu im Code
            Form l_form = null; // neu im Code
            DataGridViewAutoSizeRowsMode l_auto_size_mode = DataGridViewAutoSizeRowsMode.None; // neu im Code
            DataGridViewRow l_dgv_row = null; // neu im Code
            List<int> l_li_zeilenhoehen = null; // neu im Code
            string l_lbl_meldung = null; // neu im Code
            int l_zeilenhoehe = 0; // neu im Code
            int l_zeilen_index = 0; // neu im Code
            int l_int_anzahl = 0; // neu im Code
            int l_int_index = 0; // neu im Code
            bool l_f_ergebnis = false; // neu im Code
            int l_int_stop = 0; // neu im Code

            byte l_byte_x = 0;
            byte l_byte_y = 0;
            byte l_byte_z = 0;

            l_f_ergebnis = false;

            // prüfung

            l_byte_x = 1;
            l_byte_y = 1;
            // Validation works as in the column method: grid and item name are required, and a
            // missing cell is reported with all flags false.
            for (; l_byte_y == l_byte_x; ++l_byte_y)
            {
                ++l_int_stop;
                if (l_dgv == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_stop));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                ++l_int_stop;
                if (l_dgv_cell == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", l_int_stop));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                ++l_int_stop;
                if (string.IsNullOrEmpty(l_tsmi_name))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_stop));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            l_byte_y = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_byte_x = 0;
            }

            // hauptteil

            l_byte_z = 1;
            for (; l_byte_z == l_byte_x; ++l_byte_z)
            {
                l_form = null;
                l_form = l_dgv.FindForm();
                ++l_int_stop;
                if (l_form == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_stop));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_auto_size_mode = DataGridViewAutoSizeRowsMode.None;
                if (l_tsmi_name == "mnu_zeilenhoehe_alle_dlg")
                {
                    l_auto_size_mode = DataGridViewAutoSizeRowsMode.None;
                }
                else if (l_tsmi_name == "mnu_zeilenhoehe_aktuelle_dlg")
                {
                    l_auto_size_mode = DataGridViewAutoSizeRowsMode.None;
                }
                else if (l_tsmi_name == "mnu_zeilenhoehe_alle")
                {
                    l_auto_size_mode = DataGridViewAutoSizeRowsMode.AllCells;
                }
                else if (l_tsmi_name == "mnu_zeilenhoehe_kopf")
                {
                    // The kopf item first assigns AllHeaders and then AllCells, so the dialog
                    // branch is skipped. l_zeilenhoehe takes the Height of a new detached
                    // DataGridViewRow, and that value is later applied to every row.
                    l_auto_size_mode = DataGridViewAutoSizeRowsMode.AllHeaders;
                    l_zeilenhoehe = 0;
                    l_zeilenhoehe = new DataGridViewRow().Height; // Standardhöhe einer Zeile
                    l_auto_size_mode = DataGridViewAutoSizeRowsMode.AllCells;
                }
                else if (l_tsmi_name == "mnu_zeilenhoehe_alle_sichtbaren")
                {
                    l_auto_size_mode = DataGridViewAutoSizeRowsMode.DisplayedCells;
                }
                else if (l_tsmi_name == "mnu_zeilenhoehe_alle_ohne_kopf")
                {
                    l_auto_size_mode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
                }
                else if (l_tsmi_name == "mnu_zeilenhoehe_alle_sichtbaren_ohne_kopf")
                {
                    l_auto_size_mode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
                }

                l_frm_suche_02 = null;
                l_frm_datenbank_suche = null;
                cls_frm_code.p_v_form_nach_frm_suche_02_oder_frm_datenbank_suche(l_form, ref l_frm_suche_02, ref l_frm_datenbank_suche);
                if (l_frm_suche_02 != null || l_frm_datenbank_suche != null)
                {
                    cls_frm_code.p_v_frm_suche_02_oder_frm_datenbank_suche_dgv_suspend_layout(l_frm_suche_02, l_frm_datenbank_suche, ref l_dgv);
                }

                // Both dialog items and any unknown name lead to the prompt, which shows
                // cls_statics.p_zeilenhoehe_vorgabe as its default value.
                if (l_auto_size_mode == DataGridViewAutoSizeRowsMode.None)
                {
                    l_lbl_meldung = string.Empty;
                    if (l_tsmi_name.Contains("_alle_"))
                    {
                        l_lbl_meldung = "Zeilenhöhe (alle): ";
                    }
                    else if (l_tsmi_name.Contains("_aktuelle_"))
                    {
                        l_lbl_meldung = "Zeilenhöhe (aktuelle): ";
                    }

                    l_zeilenhoehe = 0;
                    l_zeilenhoehe = cls_frm_code.p_f_spaltenbreite_zeilenhoehe_wert_anfrage(" Zeilenhöhe ", l_lbl_meldung, Convert.ToString(cls_statics.p_zeilenhoehe_vorgabe));
                    // If the request leaves p_stop set, p_abbruch is raised and l_byte_x is
                    // cleared, which ends the pass with l_f_ergebnis false.
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        cls_statics.p_eigenschaften.p_abbruch = true;
                        l_byte_x = 0;
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    if (l_tsmi_name == "mnu_zeilenhoehe_alle_dlg")
                    {
                        // Grid AutoSize and AutoSizeRowsMode are switched off first, so the manual
                        // heights are not recomputed. Then every row gets the requested height.
                        l_dgv.AutoSize = false;
                        l_dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                        l_int_anzahl = 0;
                        l_int_anzahl = l_dgv.Rows.Count;
                        for (int i = 0; i < l_int_anzahl; i++)
                        {
                            l_dgv_row = null;
                            l_dgv_row = l_dgv.Rows[i];
                            l_dgv_row.Height = l_zeilenhoehe;
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        l_f_ergebnis = true;
                        break;
                    }

                    if (l_tsmi_name == "mnu_zeilenhoehe_aktuelle_dlg")
                    {
                        if (l_dgv_cell == null)
                        {
                            break;
                        }
                        l_zeilen_index = 0;
                        // The current-row option uses the cell's RowIndex and changes only that
                        // row's height.
                        l_zeilen_index = l_dgv_cell.RowIndex;
                        l_dgv_row = null;
                        l_dgv_row = l_dgv.Rows[l_zeilen_index];
                        l_dgv_row.Height = l_zeilenhoehe;
                        l_f_ergebnis = true;
                        break;
                    }
                }

                if (l_tsmi_name == "mnu_zeilenhoehe_kopf")
                {
                    // The kopf path writes the default height from above into every row, with
                    // autosizing off.
                    l_dgv.AutoSize = false;
                    l_dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                    l_int_anzahl = 0;
                    l_int_anzahl = l_dgv.Rows.Count;
                    for (int i = 0; i < l_int_anzahl; i++)
                    {
                        l_dgv_row = null;
                        l_dgv_row = l_dgv.Rows[i];
                        l_dgv_row.Height = l_zeilenhoehe;
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }
                else
                {
                    // automatische Höhe ermitteln und merken
                    l_dgv.AutoSize = true;
                    // Row autosizing is applied to the whole grid, and the measured heights are
                    // copied in row order. Example: AllCells might give [22, 40, 22].
                    l_dgv.AutoSizeRowsMode = l_auto_size_mode;
                    l_li_zeilenhoehen = null;
                    l_li_zeilenhoehen = new List<int>();
                    l_int_anzahl = 0;
                    l_int_anzahl = l_dgv.Rows.Count;
                    for (int i = 0; i < l_int_anzahl; i++)
                    {
                        l_dgv_row = null;
                        l_dgv_row = l_dgv.Rows[i];
                        l_li_zeilenhoehen.Add(l_dgv_row.Height);
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    // gemerkte Höhen fest einstellen
                    l_dgv.AutoSize = false;
                    // Autosizing is switched off again before the stored heights are written back.
                    // l_int_index moves in step with i, so [22, 40, 22] returns to rows 0, 1 and 2
                    // as fixed heights.
                    l_dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                    l_int_index = -1;
                    l_int_anzahl = 0;
                    l_int_anzahl = l_dgv.Rows.Count;
                    for (int i = 0; i < l_int_anzahl; i++)
                    {
                        l_dgv_row = null;
                        l_dgv_row = l_dgv.Rows[i];
                        ++l_int_index;
                        l_dgv_row.Height = l_li_zeilenhoehen[l_int_index];
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }
                // Reached only by the kopf and autosize paths. Unlike the column method, there is
                // no final fallback from p_stop, so the result is true only when a branch reached
                // its own success line.
                l_f_ergebnis = true;
            }
            l_byte_z = 0;

            // zum Schluss

            if (l_frm_suche_02 != null || l_frm_datenbank_suche != null)
            {
                // Resumes the search form's grid layout that was suspended above, under the same
                // condition, so the calls stay paired after any break.
                cls_frm_code.p_v_frm_suche_02_oder_frm_datenbank_suche_dgv_resume_layout(l_frm_suche_02, l_frm_datenbank_suche, ref l_dgv);
            }

            l_frm_suche_02 = null;
            l_frm_datenbank_suche = null;
            l_li_zeilenhoehen = null;

            return l_f_ergebnis;
        }
        // -

        /// <summary>
        /// alt_pr_f_dgv_spaltenbreite
        /// </summary>
        /// <param name="l_dgv">DataGridView</param>
        /// <param name="l_dgv_auto_size_columns_mode">DataGridViewAutoSizeColumnMode</param>
        /// <returns>true bei Erfolg</returns>
        private static bool alt_pr_f_dgv_spaltenbreite(DataGridView l_dgv, DataGridViewAutoSizeColumnMode l_dgv_auto_size_columns_mode)
        {
            // Older column-width variant that takes the autosize mode as a parameter. For None it
            // builds and shows its own frm_anfrage, parses the entered text as an integer and
            // applies it to every column. Otherwise it autosizes, reads back the widths and fixes
            // them. It acts only when the grid's form is a frm_suche_02; for other forms it breaks
            // without changing anything.
            cls_startwerte.p_v_default(); // cls_1210_02_startwerte instanzieren und p_eigenschaften instanzieren

            frm_suche_02 l_frm_suche_02 = null; // neu im Code
            frm_anfrage l_frm_anfrage = null; // neu im Code
            Form l_form = null; // neu im Code
            DataGridViewColumn l_dgv_column = null; // neu im Code
            List<int> l_li_spaltenbreiten = null; // neu im Code
            string l_eingabe = null; // neu im Code
            int l_spaltenbreite = 0; // neu im Code
            int l_int_anzahl = 0; // neu im Code
            int l_int_index = 0; // neu im Code
            bool l_f_ergebnis = false; // neu im Code
            bool l_f_rc = false; // neu im Code
            int l_int_stop = 0; // neu im Code

            byte l_byte_x = 0;
            byte l_byte_y = 0;
            byte l_byte_z = 0;

            l_f_ergebnis = false;

            // prüfung

            l_byte_x = 1;
            l_byte_y = 1;
            for (; l_byte_y == l_byte_x; ++l_byte_y)
            {
                ++l_int_stop;
                if (l_dgv == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_stop));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            l_byte_y = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_byte_x = 0;
            }

            // hauptteil

            l_byte_z = 1;
            for (; l_byte_z == l_byte_x; ++l_byte_z)
            {
                l_form = null;
                l_form = l_dgv.FindForm();
                ++l_int_stop;
                if (l_form == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_stop));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                if (l_dgv_auto_size_columns_mode == DataGridViewAutoSizeColumnMode.None)
                {
                    // The request dialog is set up with OK and Cancel buttons and a selected input
                    // field that holds cls_statics.p_suche_min_breite_letzte_spalte. p_abbruch is
                    // reset to false before the dialog is shown, and any result other than OK sets
                    // it to true and ends the pass.
                    l_frm_anfrage = null;
                    l_frm_anfrage = new frm_anfrage();
                    l_frm_anfrage.p_aktuelle_programm_funktion = cls_statics.p_eigenschaften.p_en_aktuelle_programm_funktion;
                    l_frm_anfrage.p_aktives_element = pc_enum.button_modus.eingabe;
                    l_frm_anfrage.p_controlbox_anzeigen = false;
                    l_frm_anfrage.p_tb_eingabe = Convert.ToString(cls_statics.p_suche_min_breite_letzte_spalte);
                    l_frm_anfrage.p_eingabe_anzeigen = true;
                    l_frm_anfrage.p_eingabe_selektieren = true;
                    l_frm_anfrage.p_enter_ist_ok = false;
                    l_frm_anfrage.p_frm_weisser_hintergrund = false;
                    l_frm_anfrage.p_icon_anzeigen = false;
                    l_frm_anfrage.p_info_button_anzeigen = false;
                    l_frm_anfrage.p_lbl_meldung_weisser_hintergrund = true;
                    l_frm_anfrage.p_lbl_meldung_anzeigen = true;
                    l_frm_anfrage.p_lbl_meldung = "Spaltenbreite (alle): ";
                    l_frm_anfrage.p_position_berechnen = false;
                    l_frm_anfrage.p_std_buttons = pc_enum.button_modus.ok_abbrechen;
                    l_frm_anfrage.p_frm_titel = " Spaltenbreite ";
                    l_frm_anfrage.p_true_type_font = true;
                    l_frm_anfrage.StartPosition = FormStartPosition.CenterParent;
                    cls_statics.p_eigenschaften.p_abbruch = false;
                    l_frm_anfrage.ShowDialog();
                    if (l_frm_anfrage.DialogResult != DialogResult.OK)
                    {
                        cls_statics.p_eigenschaften.p_abbruch = true;
                        l_byte_x = 0;
                        break;
                    }

                    l_eingabe = string.Empty;
                    l_eingabe = l_frm_anfrage.p_tb_eingabe;
                    l_spaltenbreite = 0;
                    l_f_rc = false;
                    // TryParse turns the entered text into the width. "250" gives 250, while "abc"
                    // fails and sets p_stop. The text "-5" parses as well, because only the format
                    // is checked.
                    l_f_rc = int.TryParse(l_eingabe, out l_spaltenbreite);
                    ++l_int_stop;
                    if (!l_f_rc)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_stop));
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }

                l_frm_suche_02 = null;
                // The exact form type is compared. Only then is the form converted through
                // cls_konvertierung. A grid on any other form makes the next check leave the pass.
                if (l_form.GetType() == typeof(frm_suche_02))
                {
                    l_frm_suche_02 = cls_konvertierung.p_f_objekt_als_frm_suche_02(l_form);
                    ++l_int_stop;
                    if (l_frm_suche_02 == null)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_stop));
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }
                if (l_frm_suche_02 == null)
                {
                    break;
                }

                if (l_dgv_auto_size_columns_mode == DataGridViewAutoSizeColumnMode.None)
                {
                    // Each column is switched to NotSet and given the entered width, and the pass
                    // ends with success.
                    l_int_anzahl = 0;
                    l_int_anzahl = l_dgv.Columns.Count;
                    for (int i = 0; i < l_int_anzahl; i++)
                    {
                        l_dgv_column = null;
                        l_dgv_column = l_dgv.Columns[i];
                        if (l_dgv_column.AutoSizeMode != DataGridViewAutoSizeColumnMode.NotSet)
                        {
                            l_dgv_column.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                        }
                        if (l_dgv_column.Width != l_spaltenbreite)
                        {
                            l_dgv_column.Width = l_spaltenbreite;
                        }
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    l_f_ergebnis = true;
                    break;
                }

                // Autosize path: apply the mode to all columns, copy the measured widths, then
                // switch each column to NotSet and write the width back, as in
                // pr_f_dgv_spaltenbreite.
                l_int_anzahl = 0;
                l_int_anzahl = l_dgv.Columns.Count;
                for (int i = 0; i < l_int_anzahl; i++)
                {
                    l_dgv_column = null;
                    l_dgv_column = l_dgv.Columns[i];
                    l_dgv_column.AutoSizeMode = l_dgv_auto_size_columns_mode;
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_li_spaltenbreiten = null;
                l_li_spaltenbreiten = new List<int>();
                l_int_anzahl = 0;
                l_int_anzahl = l_dgv.Columns.Count;
                for (int i = 0; i < l_int_anzahl; i++)
                {
                    l_dgv_column = null;
                    l_dgv_column = l_dgv.Columns[i];
                    l_li_spaltenbreiten.Add(l_dgv_column.Width);
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_int_index = -1;
                l_int_anzahl = 0;
                l_int_anzahl = l_dgv.Columns.Count;
                for (int i = 0; i < l_int_anzahl; i++)
                {
                    l_dgv_column = null;
                    l_dgv_column = l_dgv.Columns[i];
                    if (l_dgv_column.AutoSizeMode != DataGridViewAutoSizeColumnMode.NotSet)
                    {
                        l_dgv_column.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                    }
                    ++l_int_index;
                    l_dgv_column.Width = l_li_spaltenbreiten[l_int_index];
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            l_byte_z = 0;

            // zum Schluss

            if (!cls_statics.p_eigenschaften.p_stop)
            {
                l_f_ergebnis = true;
            }

            if (l_frm_suche_02 != null)
            {
                // DoEvents processes the queued window messages, so pending repaints of the
                // resized grid run before the method returns.
                Application.DoEvents();
            }

            l_frm_suche_02 = null;
            // The request dialog is disposed here because ShowDialog does not dispose it.
            if (l_frm_anfrage != null) { l_frm_anfrage.Dispose(); }
            l_frm_anfrage = null;
            l_form = null;
            l_li_spaltenbreiten = null;
            l_dgv_column = null;

            return l_f_ergebnis;
        }
        // -

        /// <summary>
        /// alt_pr_f_dgv_zeilenhoehe
        /// </summary>
        /// <param name="l_dgv">DataGridView</param>
        /// <param name="l_dgv_auto_size_rows_mode">DataGridViewAutoSizeRowsMode</param>
        /// <returns>true bei Erfolg</returns>
        private static bool alt_pr_f_dgv_zeilenhoehe(DataGridView l_dgv, DataGridViewAutoSizeRowsMode l_dgv_auto_size_rows_mode)
        {
            // Older row-height variant that takes the autosize mode directly and needs no form
            // lookup. It suspends the grid's layout itself. For None it asks for a height through
            // its own frm_anfrage, applies it to every row and sets the last row's MinimumHeight.
            // Otherwise it autosizes, reads back the heights and fixes them.
            cls_startwerte.p_v_default(); // cls_1210_02_startwerte instanzieren und p_eigenschaften instanzieren

            frm_anfrage l_frm_anfrage = null; // neu im Code
            DataGridViewRow l_dgv_row = null; // neu im Code
            List<int> l_li_zeilenhoehen = null; // neu im Code
            string l_eingabe = null; // neu im Code
            int l_letzte_zeile = 0; // neu im Code
            int l_zeilenhoehe = 0; // neu im Code
            int l_int_anzahl = 0; // neu im Code
            int l_int_index = 0; // neu im Code
            bool l_f_ergebnis = false; // neu im Code
            bool l_f_rc = false; // neu im Code
            int l_int_stop = 0; // neu im Code

            byte l_byte_x = 0;
            byte l_byte_y = 0;
            byte l_byte_z = 0;

            l_f_ergebnis = false;

            // prüfung

            l_byte_x = 1;
            l_byte_y = 1;
            for (; l_byte_y == l_byte_x; ++l_byte_y)
            {
                ++l_int_stop;
                if (l_dgv == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_stop));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            l_byte_y = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_byte_x = 0;
            }

            // hauptteil

            l_byte_z = 1;
            for (; l_byte_z == l_byte_x; ++l_byte_z)
            {
                if (l_dgv_auto_size_rows_mode == DataGridViewAutoSizeRowsMode.None)
                {
                    l_frm_anfrage = null;
                    l_frm_anfrage = new frm_anfrage();
                    l_frm_anfrage.p_aktuelle_programm_funktion = cls_statics.p_eigenschaften.p_en_aktuelle_programm_funktion;
                    l_frm_anfrage.p_aktives_element = pc_enum.button_modus.eingabe;
                    l_frm_anfrage.p_controlbox_anzeigen = false;
                    l_frm_anfrage.p_tb_eingabe = Convert.ToString(cls_statics.p_zeilenhoehe_vorgabe);
                    l_frm_anfrage.p_eingabe_anzeigen = true;
                    l_frm_anfrage.p_eingabe_selektieren = true;
                    l_frm_anfrage.p_enter_ist_ok = false;
                    l_frm_anfrage.p_frm_weisser_hintergrund = false;
                    l_frm_anfrage.p_icon_anzeigen = false;
                    l_frm_anfrage.p_info_button_anzeigen = false;
                    l_frm_anfrage.p_lbl_meldung_weisser_hintergrund = true;
                    l_frm_anfrage.p_lbl_meldung_anzeigen = true;
                    l_frm_anfrage.p_lbl_meldung = "Zeilenhöhe (alle): ";
                    l_frm_anfrage.p_position_berechnen = false;
                    l_frm_anfrage.p_std_buttons = pc_enum.button_modus.ok_abbrechen;
                    l_frm_anfrage.p_frm_titel = " Zeilenhöhe ";
                    l_frm_anfrage.p_true_type_font = true;
                    l_frm_anfrage.StartPosition = FormStartPosition.CenterParent;
                    cls_statics.p_eigenschaften.p_abbruch = false;
                    l_frm_anfrage.ShowDialog();
                    // p_en_aktuelle_programm_funktion is reset to none right after the dialog
                    // closes, whether or not OK was chosen.
                    cls_statics.p_eigenschaften.p_en_aktuelle_programm_funktion = pc_enum.programm_funktion.none;
                    if (l_frm_anfrage.DialogResult != DialogResult.OK)
                    {
                        cls_statics.p_eigenschaften.p_abbruch = true;
                        l_byte_x = 0;
                        break;
                    }

                    l_eingabe = string.Empty;
                    l_eingabe = l_frm_anfrage.p_tb_eingabe;
                    l_zeilenhoehe = 0;
                    l_f_rc = false;
                    // The entered text must parse as an integer. Example: "30" gives 30, and a
                    // non-numeric entry sets p_stop before any row is changed.
                    l_f_rc = int.TryParse(l_eingabe, out l_zeilenhoehe);
                    ++l_int_stop;
                    if (!l_f_rc)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_stop));
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    // Layout is suspended before the grid's autosizing is switched off and the
                    // rows are resized. The matching ResumeLayout runs after the loop.
                    l_dgv.SuspendLayout();
                    l_dgv.AutoSize = false;
                    l_dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                    l_int_anzahl = 0;
                    l_int_anzahl = l_dgv.Rows.Count;
                    for (int i = 0; i < l_int_anzahl; i++)
                    {
                        l_dgv_row = null;
                        l_dgv_row = l_dgv.Rows[i];
                        l_dgv_row.Height = l_zeilenhoehe;
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    // The last row index is the row count minus one. Example: 5 rows give index 4,
                    // whose MinimumHeight is set to the entered height.
                    l_letzte_zeile = 0;
                    l_letzte_zeile = l_dgv.Rows.Count;
                    --l_letzte_zeile;
                    l_dgv.Rows[l_letzte_zeile].MinimumHeight = l_zeilenhoehe;
                    l_f_ergebnis = true;
                    break;
                }

                // Autosize path: suspend layout, enable the chosen row mode, copy each row's
                // height, then switch autosizing off and write the heights back in the same order.
                l_dgv.SuspendLayout();
                l_dgv.AutoSize = true;
                l_dgv.AutoSizeRowsMode = l_dgv_auto_size_rows_mode;
                l_li_zeilenhoehen = null;
                l_li_zeilenhoehen = new List<int>();
                l_int_anzahl = 0;
                l_int_anzahl = l_dgv.Rows.Count;
                for (int i = 0; i < l_int_anzahl; i++)
                {
                    l_dgv_row = null;
                    l_dgv_row = l_dgv.Rows[i];
                    l_li_zeilenhoehen.Add(l_dgv_row.Height);
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_dgv.AutoSize = false;
                l_dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                l_int_index = -1;
                l_int_anzahl = 0;
                l_int_anzahl = l_dgv.Rows.Count;
                for (int i = 0; i < l_int_anzahl; i++)
                {
                    l_dgv_row = null;
                    l_dgv_row = l_dgv.Rows[i];
                    ++l_int_index;
                    l_dgv_row.Height = l_li_zeilenhoehen[l_int_index];
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_f_ergebnis = true;
            }
            l_byte_z = 0;

            // zum Schluss

            if (l_dgv != null)
            {
                // Runs whenever the grid exists, pairing the SuspendLayout calls above even when
                // the pass ended through break.
                l_dgv.ResumeLayout();
            }

            // The request dialog is disposed only when it was created, which happens only on the
            // None path.
            if (l_frm_anfrage != null) { l_frm_anfrage.Dispose(); }
            l_frm_anfrage = null;
            l_li_zeilenhoehen = null;

            return l_f_ergebnis;
        }
        // -
    }
}
