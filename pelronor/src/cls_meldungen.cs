/*
 * Builds and shows the program's messages to the user: warning, information and error boxes
 * through cls_msgbox or frm_msgbox_simple forms, a grid dialog listing analysis errors, and two
 * banner dialogs started on background threads. Most methods join lines with Environment.NewLine,
 * show a modal form and then dispose it. Any exception from showing a form goes to
 * cls_try.p_f_err, whose return value sets the shared p_stop flag. A few methods only store text
 * in shared cls_statics.p_eigenschaften state instead of showing it. The counter passed to the
 * error routines marks which guarded step failed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace pelronor
{
    internal class cls_meldungen
    {
        /// <summary>
        /// Shows l_meldung followed by each list entry on its own line, with an empty line after
        /// the message: "A" with ["x","y"] gives A, a blank line, x, y. Nothing is shown if l_liste
        /// is null or p_stop is set. A null list is first reported to cls_stop.p_f_err with counter
        /// 1, even when p_stop was already set.
        /// </summary>
        internal static void p_v_meldung_warnung(string l_meldung, List<string> l_liste)
        {

            cls_startwerte.p_v_default();

            //======================================================

            string l_text = null;


            int l_aufruf_z = default;


            byte l_w = default;


            byte l_try = default;


            byte l_while = default;



            //======================================================

            l_w = 1;

            //---------

            l_try = 1;

            l_while = l_try;

            // Runs its null check once: l_while++ ends the loop, and break leaves early when the
            // stop flag is set.
            while (l_while == l_try)
            {

                l_aufruf_z += 1;

                if (l_liste == null)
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

                l_while++;
            }

            //---------

            l_while = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_w = 0;
            }

            // Single pass that builds and shows the text; l_w is 0 after any stop, including one
            // set before this call, which skips the pass entirely.
            for (; l_w == l_try; l_w++)
            {

                l_text = string.Empty;

                l_text += l_meldung;

                l_text += System.Environment.NewLine;

                // Each entry is preceded by a newline, so the text ends with the last entry and
                // has no trailing line break.
                foreach (string l_txt in l_liste)
                {
                    l_text +=
                        System.Environment.NewLine;

                    l_text += l_txt;

                }

                cls_msgbox.p_f_frm_msgbox_warnung_ok(
                    l_text,
                    true);
            }

            l_w = 0;

        }

        internal static void p_v_hier_noch_mal_pruefen()
        {

            if (cls_statics.p_eigenschaften.p_lite)
            {

            }
            else
            {
                if (cls_statics.p_eigenschaften.p_ini_debug_mode)
                {

                }
            }


        }

        internal static void p_v_hier_geht_es_weiter()
        {

            if (cls_statics.p_eigenschaften.p_lite)
            {

            }
            else
            {
                if (cls_statics.p_eigenschaften.p_ini_debug_mode)
                {

                }
            }
        }

        internal static void p_v_erreicht()
        {

            string melde_mich = string.Empty;

        }

        internal static void p_v_todo()
        {

            string todo = string.Empty;

        }

        internal static void p_v_datenbank_aktivieren()
        {

        }

        internal static void p_v_daten_sammeln_bei_der_entwicklung()
        {

        }

        internal static
        void p_v_nicht_alle_nodes_abgearbeitet(
            List<XmlNode> l_liste_xml_node)
        {

            if (l_liste_xml_node.Count == 0)
            { }
            else
            {

                byte l = 0;

                //======================================================

                if (l == 0)
                {
                    return;
                }

                if (cls_code_spez.p_rechnung_02 == null)
                {
                    return;
                }

                if (cls_code_spez.p_rechnung_02.p_liste_meldungen == null)
                {
                    return;
                }

            }
        }

        /// <summary>
        /// Reports and returns whether l_dateiname exists after a save: true with an information
        /// box naming the file, false with an error box. File.Exists also returns false for null,
        /// empty or invalid paths, so those lead to the error box.
        /// </summary>
        internal static bool p_f_datei_speichern_erfolgfreich_meldung(
            string l_dateiname)
        {

            //==============================================

            string l_text = null;

            //==============================================

            if (File.Exists(l_dateiname))
            {
                //===================================

                l_text = string.Empty;

                l_text +=
                    "Die Datei wurde erfolgreich angelegt:";

                l_text +=
                    System.Environment.NewLine;

                l_text +=
                    System.Environment.NewLine;

                l_text += l_dateiname;

                cls_msgbox.p_f_frm_msgbox_information_ok(
                    l_text);

                return true;
            }
            else
            {
                //==============================

                l_text = string.Empty;

                l_text +=
                    "Beim Speichern der Datei " +
                    "ist ein Fehler aufgetreten:";

                l_text +=
                    System.Environment.NewLine;

                l_text +=
                    System.Environment.NewLine;

                l_text += l_dateiname;

                cls_msgbox.p_f_frm_msgbox_error_ok(
                    l_text);

                return false;
            }
        }

        internal static void p_v_programm_admin_rechte_noetig()
        {
            string l_text = null;

            l_text = string.Empty;

            l_text += "Die Funktion konnte nicht ausgeführt werden.";

            l_text += System.Environment.NewLine;

            l_text += "Starten Sie das Programm als Administrator";

            l_text += System.Environment.NewLine;

            l_text += "und führen Sie die Funktion erneut aus.";

            cls_msgbox.p_f_frm_msgbox_information_ok(
                l_text,
                true);
        }

        internal static void p_v_lizenz_ungueltig()
        {
            string l_text = null;

            l_text = string.Empty;

            l_text = "Die Lizenz ist ungültig!";

            cls_msgbox.p_f_frm_msgbox_error_ok(
                l_text,
                true);
        }

        /// <summary>
        /// Only adds the text to the shared list; nothing is displayed here.
        /// </summary>
        internal static void p_v_xml_einlesen_und_analysieren(string l_text)
        {
            cls_statics.p_eigenschaften.p_liste_meldungen_xml_einlesen_und_analysieren.Add(l_text);
        }

        /// <summary>
        /// Shows the new-database hint only when all of these hold: the path is not empty,
        /// cls_dateisystem.p_f_datei_info returns a FileInfo, the file exists, and its folder
        /// equals p_programm_ordner. Otherwise it returns without a message; a null FileInfo is
        /// reported with counter 1 first.
        /// </summary>
        internal static void p_v_datenbank_erste_erstellung(
            string l_datenbank_datei)
        {
            FileInfo l_fileinfo = null;

            string l_text = null;

            bool l_exists = default;


            int l_aufruf_z = default;



            if (
               string.IsNullOrEmpty(l_datenbank_datei))
            { }
            else
            {

                l_fileinfo = null;

                l_fileinfo =
                    cls_dateisystem.p_f_datei_info(l_datenbank_datei);

                l_aufruf_z += 1;

                if (l_fileinfo == null)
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
                    return;
                }

                l_exists = false;

                l_exists = l_fileinfo.Exists;

                if (!l_exists)
                {
                    return;
                }

                // The folder is compared as an exact, case-sensitive string, so p_programm_ordner
                // must be spelled the same way, including any trailing separator, or the hint is
                // skipped.
                if (l_fileinfo.DirectoryName
                    !=
                    cls_statics.p_eigenschaften.p_programm_ordner)
                {
                    return;
                }

                l_text = string.Empty;

                l_text = l_text +
                     "Es wurde eine neue Datenbank Datei angelegt." +
                     System.Environment.NewLine;

                l_text += System.Environment.NewLine;

                l_text = l_text +
                    "Es wird dringend empfohlen die für Ihr System" +
                    System.Environment.NewLine;

                l_text = l_text +
                    "passenden Pfade vor der ersten Archivierung" +
                    System.Environment.NewLine;

                l_text = l_text +
                    "anzupassen." +
                    System.Environment.NewLine;

                l_text += System.Environment.NewLine;

                l_text = l_text +
                    "Ein nachträgliches Ändern der Pfade" +
                    System.Environment.NewLine;

                l_text += "erfordert eine sorgfältige Planung.";


                //=====================================

                cls_msgbox.p_f_frm_msgbox_information_ok(
                    l_text);
            }
        }

        internal static void p_v_verzeichnis_ist_ungueltig()
        {
            string l_text = null;

            l_text = string.Empty;

            l_text = l_text +
                "Das angegebene Verzeichnis ist ungültig" +
                System.Environment.NewLine;

            l_text = l_text +
                "oder kann nicht gefunden werden." +
                System.Environment.NewLine;

            l_text += "Bitte geben Sie ein gültiges verzeichnis an.";

            cls_msgbox.p_f_frm_msgbox_information_ok(
                l_text,
                true);
        }

        /// <summary>
        /// Shows every line of the error messages in a one-column grid dialog, then logs the same
        /// text. Both arguments must be non-null, because the list is enumerated and l_rechnung_02
        /// is read for the hint flag.
        /// </summary>
        internal static void p_v_fehlermeldungen_anzeigen(
            cls_rechnung l_rechnung_02,
            List<string> l_liste_fehlermeldungen)
        {

            cls_startwerte.p_v_default();

            //=======================================

            frm_dgv l_frm_dgv = null;


            DialogResult l_frm_dgv_result = default;


            DataTable l_datatable = null;


            string[] l_strings = null;


            string l_txt = null;


            int l_aufruf_z = default;


            byte l_w = default;


            byte l_try = default;


            byte l_while = default;



            //=======================================

            l_w = 1;

            //------------

            l_try = 1;

            l_while = 1;

            // Runs once; l_while++ ends it after the single pass.
            while (l_while == l_try)
            {

                l_datatable = null;

                l_datatable = new DataTable();

                l_datatable.Columns.Add();

                l_txt = string.Empty;

                l_txt = l_txt +
                    "Die Analyse ergab folgende Fehler/Warnungen:" +
                    System.Environment.NewLine;

                l_txt += System.Environment.NewLine;

                // Row 1 holds the heading and row 2 stays empty as a spacer, so the message lines
                // start at row 3.
                l_datatable.Rows.Add(
                    new object[]
                    {
                        "Die Analyse ergab folgende Fehler/Warnungen:"
                    });

                l_datatable.Rows.Add();

                foreach (string l_liste_fehlermeldung in l_liste_fehlermeldungen)
                {
                    l_strings = null;

                    // Splits each message on CRLF and drops empty pieces: "A\r\n\r\nB" gives rows
                    // A and B. A bare \n does not split, so a message that uses it stays in one
                    // row.
                    l_strings = Regex.Split(l_liste_fehlermeldung, "\r\n");

                    foreach (string l_string in l_strings)
                    {
                        if (string.IsNullOrEmpty(l_string))
                        {
                            continue;
                        }

                        // l_txt collects the same lines for the log, after the heading and an
                        // empty line.
                        l_txt = l_txt + l_string +
                            System.Environment.NewLine;

                        l_datatable.Rows.Add(
                            new object[]
                            {
                                l_string
                            });
                    }
                }

                l_frm_dgv = null;

                l_frm_dgv = new frm_dgv(l_datatable, string.Empty);

                l_frm_dgv.p_immer_im_vordergrund_halten = true;

                l_frm_dgv.p_std_buttons_v2 = pc_enum.std_buttons_v2.ok;

                l_frm_dgv.p_rechnung_02 =
                    l_rechnung_02;

                // The hint is shown unless p_berechnungsfehler_hinweis_nicht_mehr_anzeigen is set
                // on l_rechnung_02.
                l_frm_dgv.p_hinweis_anzeigen =
                    !l_rechnung_02.p_berechnungsfehler_hinweis_nicht_mehr_anzeigen;

                //---------

                l_frm_dgv_result = DialogResult.None;

                // An exception from the dialog goes to cls_try.p_f_err, and its result becomes
                // p_stop. The method still disposes the form and logs the text afterwards.
                try
                {

                    l_aufruf_z += 1;

                    l_frm_dgv_result = l_frm_dgv.ShowDialog();

                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_try.p_f_err(
                            ex,
                            false,
                            true,
                            false,
                            string.Format(
                                "{0}",
                                l_aufruf_z));
                }

                l_frm_dgv.Dispose();

                //-------------------

                cls_loggen.p_f_meldung_loggen(
                            l_txt);

                l_while++;
            }

            //------------

            l_try = 0;

            // Releases the table through the helper once the dialog has been closed and disposed.
            l_datatable =
                cls_dispose.p_f_dispose_datatable(
                    l_datatable);

            l_datatable = null;

            l_strings = null;

        }

        /// <summary>
        /// Stores the message in shared state for other code to read; nothing is displayed.
        /// </summary>
        internal static void p_v_meldung(string l_meldung)
        {

            //--------------------------------------------

            cls_statics.p_eigenschaften.p_dateisystem_meldung =
                l_meldung;

        }

        /// <summary>
        /// Does nothing for a null or empty message. Otherwise it appends l_zusatz on a new line
        /// when present and shows the text modally with the title " Warnung: " and the warning
        /// icon. The form is disposed whether or not ShowDialog throws, since the exception is
        /// caught first.
        /// </summary>
        internal static void
        p_v_warn_meldung_anzeigen(
            string l_meldung,
            string l_zusatz)
        {
            //-------------

            cls_startwerte.p_v_default();
            //=======================================

            frm_msgbox_simple l_msgbox = null;


            int l_aufruf_z = default;


            if (string.IsNullOrEmpty(
                    l_meldung))
            {

            }
            else
            {

                if (!string.IsNullOrEmpty(
                    l_zusatz))
                {
                    l_meldung += System.Environment.NewLine;

                    l_meldung += l_zusatz;
                }

                l_msgbox = null;

                l_msgbox = new frm_msgbox_simple();

                l_msgbox.p_buttons_anzeigen = true;

                l_msgbox.p_titeltext = " Warnung: ";

                l_msgbox.p_meldung = l_meldung;

                l_msgbox.Icon = SystemIcons.Warning;

                //-----------------

                try
                {
                    //=====================================

                    l_aufruf_z += 1;

                    l_msgbox.ShowDialog();

                }
                catch (Exception ex)
                {

                    cls_statics.p_eigenschaften.p_stop =
                        cls_try.p_f_err(
                                ex,
                                false,
                                true,
                                false,
                                string.Format(
                                    "{0}",
                                    l_aufruf_z));

                }

                l_msgbox.Dispose();
            }

        }

        /// <summary>
        /// Same as the two-argument overload, but uses a title chosen by the caller, falling back
        /// to " Warnung: " when it is empty, and hides the size grip.
        /// </summary>
        internal static void
        p_v_warn_meldung_anzeigen(
            string l_meldung,
            string l_zusatz,
            string l_titelzeile)
        {
            //-------------

            cls_startwerte.p_v_default();
            //=======================================

            frm_msgbox_simple l_msgbox = null;


            int l_aufruf_z = default;


            if (string.IsNullOrEmpty(
                    l_meldung))
            {

            }
            else
            {

                if (!string.IsNullOrEmpty(
                    l_zusatz))
                {
                    l_meldung += System.Environment.NewLine;

                    l_meldung += l_zusatz;
                }

                if (string.IsNullOrEmpty(l_titelzeile))
                {
                    l_titelzeile = " Warnung: ";
                }

                l_msgbox = null;

                l_msgbox = new frm_msgbox_simple();

                l_msgbox.p_buttons_anzeigen = true;

                l_msgbox.p_titeltext = l_titelzeile;

                l_msgbox.p_meldung = l_meldung;

                l_msgbox.Icon = SystemIcons.Warning;

                l_msgbox.SizeGripStyle = SizeGripStyle.Hide;

                //-----------------

                try
                {
                    //=====================================

                    l_aufruf_z += 1;

                    l_msgbox.ShowDialog();

                }
                catch (Exception ex)
                {

                    cls_statics.p_eigenschaften.p_stop =
                        cls_try.p_f_err(
                                ex,
                                false,
                                true,
                                false,
                                string.Format(
                                    "{0}",
                                    l_aufruf_z));

                }

                l_msgbox.Dispose();
            }
        }

        /// <summary>
        /// Returns right after starting a background thread that shows the DEBUG banner, so the
        /// modal form does not block the caller. The thread goes into the shared p_thread field,
        /// which p_v_meldung_spezielle_lizenz also overwrites, so the field holds only the most
        /// recently started banner thread.
        /// </summary>
        internal static void p_v_debug_mode_meldung_v2()
        {
            cls_startwerte.p_v_default();
            //=======================================

            int l_aufruf_z = default;



            //=======================================

            cls_statics.p_eigenschaften.p_thread = null;

            cls_statics.p_eigenschaften.p_thread =
                new Thread(pr_v_thread_action_debug_mode);

            //-----------------

            try
            {
                l_aufruf_z += 1;

                // A background thread does not keep the process alive, so an open banner cannot
                // stop the program from exiting.
                cls_statics.p_eigenschaften.p_thread.IsBackground = true;

                cls_statics.p_eigenschaften.p_thread.Start();
            }
            catch (Exception ex)
            {

                // A failure to start the thread is reported with counter 1, and the result becomes
                // p_stop.
                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(
                            ex,
                            false,
                            true,
                            false,
                            string.Format(
                                "{0}",
                                l_aufruf_z));

            }
        }

        /// <summary>
        /// Builds the text as the message, an empty line, the object and a newline. It returns
        /// whatever cls_msgbox.p_f_frm_msgbox_warnung_ok returns for it.
        /// </summary>
        internal static DialogResult
        p_f_dateisystem_meldung(
            string l_meldung,
            string l_objekt)
        {
            cls_startwerte.p_v_default();
            //====================================================

            //------------------

            DialogResult l_ergebnis = DialogResult.None;


            string l_text = null;


            //------------------

            l_text = string.Empty;

            l_text += l_meldung;

            l_text += System.Environment.NewLine;

            l_text += System.Environment.NewLine;

            l_text += l_objekt;

            l_text += System.Environment.NewLine;

            //--------

            l_ergebnis = DialogResult.None;

            l_ergebnis =
                cls_msgbox.p_f_frm_msgbox_warnung_ok(
                    l_text);

            return l_ergebnis;
        }

        /// <summary>
        /// Shows the pc_txt.optionen_hilfe text centred on screen, without buttons, in the
        /// p_font_consolas_9 font. The call blocks until the form is closed, and the form is
        /// disposed afterwards.
        /// </summary>
        internal static void p_v_hilfe()
        {
            cls_startwerte.p_v_default();
            //==========================================================

            //------------------

            frm_msgbox_simple l_frm_msgbox = null;


            string l_text = null;


            int l_aufruf_z = default;


            //------------------

            l_text = string.Empty;

            l_text = pc_txt.optionen_hilfe;

            l_frm_msgbox = null;

            l_frm_msgbox =
                new frm_msgbox_simple();

            l_frm_msgbox.p_meldung =
                l_text;

            l_frm_msgbox.p_titeltext =
                " Information: ";

            l_frm_msgbox.p_buttons_anzeigen =
                false;

            l_frm_msgbox.p_schrift_art =
                cls_statics.p_font_consolas_9;

            l_frm_msgbox.p_schrift_farbe =
                cls_statics.p_schrift_farbe;

            l_frm_msgbox.Icon =
                SystemIcons.Information;

            l_frm_msgbox.StartPosition =
                FormStartPosition.CenterScreen;

            //------------------

            try
            {
                //=====================================

                l_aufruf_z += 1;

                l_frm_msgbox.ShowDialog();

            }
            catch (Exception ex)
            {

                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(
                            ex,
                            false,
                            true,
                            false,
                            string.Format(
                                "{0}",
                                l_aufruf_z));

            }

            l_frm_msgbox.Dispose();

        }

        /// <summary>
        /// Like p_v_hilfe, but uses frm_msgbox_simple_tlp set to its rtb element for
        /// pc_txt.sollelin_its_info_v2, and drops its reference after disposal.
        /// </summary>
        internal static void p_v_info()
        {
            cls_startwerte.p_v_default();
            //==========================================================

            //------------------

            frm_msgbox_simple_tlp l_frm_msgbox = null;


            int l_aufruf_z = default;


            //------------------

            l_frm_msgbox = null;

            l_frm_msgbox =
                new frm_msgbox_simple_tlp();

            l_frm_msgbox.p_titeltext = " Information: ";

            l_frm_msgbox.p_meldung =
                pc_txt.sollelin_its_info_v2;

            l_frm_msgbox.p_frm_msgbox_simple_tlp_element =
                pc_enum.frm_msgbox_simple_tlp_element.rtb;

            l_frm_msgbox.p_schrift_art =
                cls_statics.p_font_ms_sans_serif_9_75;

            l_frm_msgbox.p_schrift_farbe =
                cls_statics.p_schrift_farbe;

            l_frm_msgbox.SizeGripStyle =
                SizeGripStyle.Hide;

            l_frm_msgbox.Icon =
                SystemIcons.Information;

            l_frm_msgbox.StartPosition =
                FormStartPosition.CenterScreen;

            //------------------

            try
            {
                //=====================================

                l_aufruf_z += 1;

                l_frm_msgbox.ShowDialog();

            }
            catch (Exception ex)
            {

                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(
                            ex,
                            false,
                            true,
                            false,
                            string.Format(
                                "{0}",
                                l_aufruf_z));

            }

            l_frm_msgbox.Dispose();

            l_frm_msgbox = null;

        }

        /// <summary>
        /// Starts the license banner the same way p_v_debug_mode_meldung_v2 starts its banner,
        /// replacing the thread reference in p_thread.
        /// </summary>
        internal static void p_v_meldung_spezielle_lizenz()
        {
            cls_startwerte.p_v_default();
            //=======================================

            int l_aufruf_z = default;


            //=======================================

            cls_statics.p_eigenschaften.p_thread = null;

            cls_statics.p_eigenschaften.p_thread =
                new Thread(pr_v_thread_action_spezielle_lizenz);

            //-----------------

            try
            {
                l_aufruf_z += 1;

                cls_statics.p_eigenschaften.p_thread.IsBackground = true;

                cls_statics.p_eigenschaften.p_thread.Start();
            }
            catch (Exception ex)
            {

                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(
                            ex,
                            false,
                            true,
                            false,
                            string.Format(
                                "{0}",
                                l_aufruf_z));

            }

        }

        /// <summary>
        /// Thread body: creates the banner and adds it to the shared p_liste_frm_msgbox_simple so
        /// code outside this thread can reach it. It then places the banner at the top-left corner
        /// and blocks this thread in ShowDialog until the form is closed. The form is not disposed
        /// here.
        /// </summary>
        private static void pr_v_thread_action_debug_mode()
        {

            cls_startwerte.p_v_default();

            //=================================================

            frm_msgbox_simple l_msgbox = null;


            int l_aufruf_z = default;


            //=================================================

            l_msgbox = null;

            l_msgbox = new frm_msgbox_simple();

            cls_statics.p_eigenschaften.p_liste_frm_msgbox_simple.Add(l_msgbox);

            l_msgbox.p_meldung = " Das Programm arbeitet im DEBUG Mode. ";

            l_msgbox.p_titeltext = " DEBUG Mode ";

            l_msgbox.p_buttons_anzeigen = false;

            l_msgbox.StartPosition = FormStartPosition.Manual;

            l_msgbox.Location = new Point(0, 0);

            try
            {
                l_aufruf_z += 1;

                l_msgbox.ShowDialog();

            }
            catch (Exception ex)
            {

                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(
                            ex,
                            false,
                            true,
                            false,
                            string.Format(
                                "{0}",
                                l_aufruf_z));

            }
        }

        /// <summary>
        /// Same as the debug banner, but with red text from p_schrift_farbe_rot and placed 300
        /// pixels to the right of it.
        /// </summary>
        private static void pr_v_thread_action_spezielle_lizenz()
        {

            cls_startwerte.p_v_default();

            //=================================================

            frm_msgbox_simple l_msgbox = null;


            int l_aufruf_z = default;


            //=================================================

            l_msgbox = null;

            l_msgbox = new frm_msgbox_simple();

            cls_statics.p_eigenschaften.p_liste_frm_msgbox_simple.Add(l_msgbox);

            l_msgbox.p_meldung = " Spezielle Lizenz! ";

            l_msgbox.p_titeltext = " LIZENZ Mode ";

            l_msgbox.p_schrift_farbe = cls_statics.p_schrift_farbe_rot;

            l_msgbox.p_buttons_anzeigen = false;

            l_msgbox.StartPosition = FormStartPosition.Manual;

            l_msgbox.Location = new Point(300, 0);

            try
            {
                l_aufruf_z += 1;

                l_msgbox.ShowDialog();

            }
            catch (Exception ex)
            {

                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(
                            ex,
                            false,
                            true,
                            false,
                            string.Format(
                                "{0}",
                                l_aufruf_z));

            }
        }
    }
}
