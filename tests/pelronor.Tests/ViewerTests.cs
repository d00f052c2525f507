/*
 * Starts the program once for the whole test class and drives its invoice viewer the way a user
 * would. ViewerFixture runs the main window on a background STA thread with one invoice on the
 * command line, while a watcher thread checks the open forms every 150 ms: it closes message
 * boxes, collects their texts and fills in file dialogs. Each test copies an invoice into its own
 * subfolder of the fixture's temp folder and opens it through the main window's open handler. It
 * waits until the viewer has laid the invoice out, then calls menu handlers on the viewer's thread
 * and checks the csv table, written files or collected messages. All tests share
 * cls_statics.p_eigenschaften, so a test that changes an option sets it back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using pelronor;
using Xunit;

namespace pelronor.Tests
{
    /// <summary>
    /// Runs the program behind the licence check: the main window on its own UI thread, and a
    /// helper that answers the dialogs the program shows (message boxes, file, folder and print
    /// dialogs) the way a user would, so that no modal dialog blocks a test.
    /// </summary>
    public sealed class ViewerFixture : IDisposable
    {
        /// <summary>
        /// Set once the main window has been shown; tests run the main window's handlers on its
        /// thread through this control.
        /// </summary>
        internal frm_bedienung p_frm_bedienung;
        /// <summary>
        /// The watcher thread appends here, and the list itself is the lock object. Tests count the
        /// entries before an action and then look only at the newer ones.
        /// </summary>
        internal readonly List<string> p_meldungen = new List<string>();
        /// <summary>
        /// File name the next file dialog gets; null lets it keep its folder and accept.
        /// </summary>
        internal volatile string p_dateiname_fuer_dialog;
        /// <summary>
        /// Holds every copied invoice and every output; the process id in the name keeps concurrent
        /// test runs apart, and Dispose deletes the whole folder.
        /// </summary>
        internal string p_ordner;
        /// <summary>
        /// Invoice given on the command line of the started program.
        /// </summary>
        internal string p_datei_kommandozeile;

        /// <summary>
        /// Keyed by form instance. Only the watcher thread reads or writes it, so it takes no lock;
        /// entries are never removed.
        /// </summary>
        private readonly Dictionary<Form, DateTime> pr_dic_beantwortet = new Dictionary<Form, DateTime>();
        /// <summary>
        /// Set by Dispose on the test thread and read by the watcher's loop on another thread;
        /// volatile makes the change visible there.
        /// </summary>
        private volatile bool pr_ende;

        /// <summary>
        /// The order matters: the invoice must exist before the start, because the start passes it
        /// on the command line. The command-line check may only run after the main window is shown.
        /// </summary>
        public ViewerFixture()
        {
            // Path.GetTempPath plus "pelronor_viewer_<pid>"; the kommandozeile subfolder keeps
            // this copy apart from the per-test copies.
            p_ordner = Path.Combine(Path.GetTempPath(), "pelronor_viewer_" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(Path.Combine(p_ordner, "kommandozeile"));
            p_datei_kommandozeile = Path.Combine(p_ordner, "kommandozeile", "viewer_ubl.xml");
            // The source comes from data/viewer in the test output folder; overwrite true lets the
            // copy replace an older file of the same name.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "viewer", "viewer_ubl.xml"), p_datei_kommandozeile, true);
            // "/" separates the options of the command line, so the path is given with "\" as
            // on Windows (MONO_IOMAP=all maps it).
            p_datei_kommandozeile = p_datei_kommandozeile.Replace('/', '\\');

            // The first lambda runs on the new UI thread before the main window is built. The
            // second is the watcher loop: it keeps running until pr_ende is set and passes each
            // open form to pr_v_dialog_beantworten every 150 ms.
            p_frm_bedienung = TestStart.p_f_hauptfenster_starten(() => pr_v_programm_starten(p_datei_kommandozeile),
                () => TestStart.p_v_fenster_beobachten(() => pr_ende, 150, pr_v_dialog_beantworten));
            // Its results go into fields, because the viewer it found is closed again before any
            // test runs.
            pr_v_kommandozeile_pruefen();
        }

        /// <summary>
        /// What the start made of the invoice on the command line, noted before its viewer is
        /// closed again: only one viewer at a time is open in these tests, because Mono's
        /// windows on several threads share one caret.
        /// </summary>
        internal bool p_kommandozeile_viewer_angezeigt;
        /// <summary>
        /// True when the main window's list box holds the command-line path as one whole string.
        /// </summary>
        internal bool p_kommandozeile_in_der_liste;
        /// <summary>
        /// The csv table of that viewer: fields joined by ";" and rows by "\n", the same format as
        /// pr_f_csv_text.
        /// </summary>
        internal string p_kommandozeile_angezeigt;

        /// <summary>
        /// Polls for up to 30 s for a loaded invoice that has the command-line path and a visible
        /// viewer with a handle. If none appears, the three fields keep false, false and null, and
        /// the command-line test reports that. Otherwise it records the list entry and the table,
        /// then closes the viewer.
        /// </summary>
        private void pr_v_kommandozeile_pruefen()
        {
            // Captured by the polling lambda so that the match found in the last poll can be used
            // after the wait.
            cls_rechnung l_rechnung = null;
            frm_rechnung l_viewer = null;

            p_kommandozeile_viewer_angezeigt = TestStart.p_f_warten(() =>
            {
                // Compares by exact string, so the program must keep the backslash form that was
                // passed on the command line.
                l_rechnung = cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.FirstOrDefault(r => r.p_xml_datei == p_datei_kommandozeile);
                return l_rechnung != null && l_rechnung.p_frm_rechnung_02 != null && l_rechnung.p_frm_rechnung_02.Visible && l_rechnung.p_frm_rechnung_02.IsHandleCreated;
            });
            if (!p_kommandozeile_viewer_angezeigt) { return; }

            l_viewer = l_rechnung.p_frm_rechnung_02;
            p_v_warten_bis_angezeigt(l_viewer);
            p_kommandozeile_in_der_liste = p_frm_bedienung.p_lbo_rechnungen.Items.Cast<string>().Contains(p_datei_kommandozeile);
            p_kommandozeile_angezeigt = string.Join("\n", l_rechnung.p_dt_csv_ausgabe_tabelle.Rows.Cast<System.Data.DataRow>()
                .Select(r => string.Join(";", r.ItemArray.Select(Convert.ToString))));

            // Closes the viewer through the same handler the menu uses; the Tag of the new menu
            // item carries the window to close.
            p_v_im_ui_thread(l_viewer, () => cls_menue_events_ml.p_v_ml_schliessen(new ToolStripMenuItem() { Tag = l_viewer }, EventArgs.Empty));
            // The result is ignored; the fixture goes on even if the viewer is still visible after
            // 10 s.
            TestStart.p_f_warten(() => l_viewer.IsDisposed || !l_viewer.Visible, 10000);
        }

        /// <summary>
        /// The start of cls_ablauf.p_f_app_start up to the licence check, then what a valid
        /// licence gives (all modules, one running instance), then the command line.
        /// </summary>
        private static void pr_v_programm_starten(string l_datei_kommandozeile)
        {
            // Runs first, so everything the start parses or formats on this thread uses de-DE.
            TestStart.p_v_kultur_de();
            TestStart.p_v_bis_zur_lizenzpruefung();
            // Needs the p_eigenschaften that p_v_bis_zur_lizenzpruefung created, so it comes after
            // that call.
            TestStart.p_v_lizenz_default();
            // These module flags are set after the licence defaults, so they are the values in
            // effect: analysis off, everything else on.
            cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
            cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse = false;
            cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken_und_csv_und_pdf_erstellen = true;
            cls_statics.p_eigenschaften.p_modul_ist_aktiv_enthaltene_dokumente_speichern = true;
            cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren = true;
            // The printer the "Drucker der Optionen" tests print on; the missing-printer test
            // changes it and sets it back to "PDF".
            cls_statics.p_eigenschaften.p_ini_standard_drucker = "PDF";
            // The file dialogs start in the folder used last (else in the desktop folder, which
            // this machine lacks).
            cls_statics.p_eigenschaften.p_letzter_ordner = Path.GetTempPath();

            // The options get the program's option list and an argument array with the invoice
            // path as its only element. Evaluating them is expected to open that invoice in a
            // viewer, which pr_v_kommandozeile_pruefen then looks for.
            cls_statics.p_eigenschaften.p_optionen = new cls_optionen();
            cls_statics.p_eigenschaften.p_optionen.p_f_initialisieren_v2(cls_statics.p_eigenschaften.p_liste_programm_optionen, new string[] { l_datei_kommandozeile });
            cls_statics.p_eigenschaften.p_optionen.p_f_optionen_auswerten_v2();
        }

        /// <summary>
        /// Control.Invoke blocks the caller until the action has run on the control's thread and
        /// passes its exceptions back to the caller. A handler that opens a modal dialog therefore
        /// returns only after the watcher has answered that dialog.
        /// </summary>
        internal void p_v_im_ui_thread(Control l_control, Action l_aktion)
        {
            l_control.Invoke((MethodInvoker)delegate () { l_aktion(); });
        }

        /// <summary>
        /// Load of the viewer has laid out the invoice when the csv table has rows and the mode
        /// "anzeige" is over.
        /// </summary>
        internal void p_v_warten_bis_angezeigt(frm_rechnung l_viewer)
        {
            // Waits up to 30 s and ignores the result, so a viewer that never finishes shows up in
            // the test's own assertions, not here.
            TestStart.p_f_warten(() => l_viewer.p_rechnung_02.p_dt_csv_ausgabe_tabelle.Rows.Count > 0
                && l_viewer.p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.none);
            // An empty delegate run synchronously on the viewer's thread: it returns only after
            // that thread has processed what was queued before it.
            p_v_im_ui_thread(l_viewer, () => { });
        }

        internal string[] p_f_meldungen()
        {
            // Returns a copy made under the lock, so the caller can enumerate it while the watcher
            // keeps appending.
            lock (p_meldungen) { return p_meldungen.ToArray(); }
        }

        /// <summary>
        /// Lazy depth-first walk: each child is yielded before its own descendants; the starting
        /// control is not yielded.
        /// </summary>
        private static IEnumerable<Control> pr_f_alle(Control l_control)
        {
            foreach (Control l_kind in l_control.Controls)
            {
                yield return l_kind;
                foreach (Control l_enkel in pr_f_alle(l_kind)) { yield return l_enkel; }
            }
        }

        /// <summary>
        /// Answers on the dialog's own thread without waiting for it (a click may open the next
        /// dialog there), once a second at most per dialog.
        /// </summary>
        private void pr_v_dialog_beantworten(Form l_form)
        {
            string l_typ = l_form.GetType().FullName;
            // BeginInvoke needs a window handle, and a hidden form may already be closing, so such
            // forms are left for a later pass.
            if (!l_form.Visible || !l_form.IsHandleCreated) { return; }
            // Closing is only posted, so the next pass 150 ms later can still see the same form
            // open. Example: answered at t, seen again at t+0.15 s and skipped; the form is
            // answered again only if it is still open after t+1 s. This keeps a text from being
            // recorded twice.
            if (pr_dic_beantwortet.ContainsKey(l_form) && (DateTime.Now - pr_dic_beantwortet[l_form]).TotalSeconds < 1) { return; }

            if (l_typ == "pelronor.frm_msgbox" || l_typ == "pelronor.frm_msgbox_simple")
            {
                pr_dic_beantwortet[l_form] = DateTime.Now;
                // The two message box types keep their text under different member names; the
                // lookup takes public and non-public instance members.
                string l_name = l_typ == "pelronor.frm_msgbox" ? "p_tb_anzeigetext" : "p_meldung";
                BindingFlags l_flags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
                PropertyInfo l_property = l_form.GetType().GetProperty(l_name, l_flags);
                FieldInfo l_field = l_form.GetType().GetField(l_name, l_flags);
                // A property with that name wins over a field, and a field wins over the window
                // title.
                object l_text = l_property != null ? l_property.GetValue(l_form) : (l_field != null ? l_field.GetValue(l_form) : l_form.Text);
                lock (p_meldungen) { p_meldungen.Add(Convert.ToString(l_text)); }
                // Sets OK and closes on the dialog's own thread. The watcher does not wait,
                // because the click may open the next dialog there.
                l_form.BeginInvoke((MethodInvoker)delegate () { l_form.DialogResult = DialogResult.OK; l_form.Close(); });
            }
            else if (l_typ.EndsWith("MessageBoxForm"))
            {
                pr_dic_beantwortet[l_form] = DateTime.Now;
                lock (p_meldungen) { p_meldungen.Add(l_form.Text); }
                // Yes, so a yes/no question lets the program continue.
                l_form.BeginInvoke((MethodInvoker)delegate () { l_form.DialogResult = DialogResult.Yes; l_form.Close(); });
            }
            else if (l_typ.EndsWith("CommonDialog+DialogForm"))
            {
                pr_dic_beantwortet[l_form] = DateTime.Now;
                l_form.BeginInvoke((MethodInvoker)delegate ()
                {
                    // The exact type check skips classes derived from ComboBox; the first plain
                    // drop-down combo box found is taken as the file name box.
                    ComboBox l_dateiname = pr_f_alle(l_form).OfType<ComboBox>()
                        .FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                    // Reads the volatile name that the test thread set before it triggered the
                    // dialog; with null the dialog accepts what it already shows.
                    if (l_dateiname != null && p_dateiname_fuer_dialog != null)
                    {
                        l_dateiname.Text = p_dateiname_fuer_dialog;
                    }
                    // A dialog without an accept button is left open here and handled again on a
                    // later pass.
                    if (l_form.AcceptButton != null) { l_form.AcceptButton.PerformClick(); }
                });
            }
        }

        /// <summary>
        /// The main window stays open on its background thread until the test process ends.
        /// </summary>
        public void Dispose()
        {
            // Stops the watcher at its next loop check. A failure to delete the folder, for
            // example because a file is still in use, is ignored.
            pr_ende = true;
            try { Directory.Delete(p_ordner, true); } catch { }
        }
    }

    /// <summary>
    /// Opening an e-invoice in the viewer and the jobs of its menu, each through the menu event
    /// the user triggers.
    /// </summary>
    public class ViewerTests : IClassFixture<ViewerFixture>
    {
        /// <summary>
        /// xUnit creates one ViewerFixture for the class and passes it to every test instance, so
        /// all tests share one main window.
        /// </summary>
        private readonly ViewerFixture pr_fixture;

        public ViewerTests(ViewerFixture l_fixture)
        {
            pr_fixture = l_fixture;
        }

        private static string pr_f_testdatei(string l_name)
        {
            // The test invoices are copied to data/viewer below the test output folder.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "viewer", l_name);
        }

        /// <summary>
        /// Copies the invoice into a folder of its own, so that files made beside it do not
        /// meet files of other tests.
        /// </summary>
        private string pr_f_kopie(string l_name, string l_test)
        {
            // The folder is named after the test, so files written beside the invoice stay apart
            // from those of other tests.
            string l_ordner = Path.Combine(pr_fixture.p_ordner, l_test);
            Directory.CreateDirectory(l_ordner);
            string l_datei = Path.Combine(l_ordner, l_name);
            File.Copy(pr_f_testdatei(l_name), l_datei, true);
            return l_datei;
        }

        /// <summary>
        /// Datei > Öffnen in the main window with the file typed into the open dialog.
        /// </summary>
        private void pr_v_oeffnen(string l_datei)
        {
            // The name must be set before the handler runs, because the watcher reads it when the
            // open dialog appears.
            frm_bedienung l_bedienung = pr_fixture.p_frm_bedienung;
            pr_fixture.p_dateiname_fuer_dialog = l_datei;
            // This returns only after the handler has returned, and the handler returns only after
            // its dialog was answered, so clearing the name afterwards cannot come before the
            // dialog.
            pr_fixture.p_v_im_ui_thread(l_bedienung, () =>
            {
                ToolStripMenuItem l_tsmi = new ToolStripMenuItem() { Tag = l_bedienung };
                cls_menue_events_ml.p_v_ml_datei_oeffnen(l_tsmi, EventArgs.Empty);
            });
            // Cleared so that later dialogs, such as the attachment "Speichern", keep the folder
            // they offer.
            pr_fixture.p_dateiname_fuer_dialog = null;
        }

        private frm_rechnung pr_f_viewer_oeffnen(string l_datei)
        {
            cls_rechnung l_rechnung = null;

            pr_v_oeffnen(l_datei);
            // Same test as in the fixture: a loaded invoice with this exact path whose viewer is
            // visible and has a handle, polled for up to 30 s.
            Assert.True(TestStart.p_f_warten(() =>
            {
                l_rechnung = cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.FirstOrDefault(r => r.p_xml_datei == l_datei);
                return l_rechnung != null && l_rechnung.p_frm_rechnung_02 != null && l_rechnung.p_frm_rechnung_02.Visible && l_rechnung.p_frm_rechnung_02.IsHandleCreated;
            }), "Der Viewer wurde nicht angezeigt.");
            // Visible is not enough; the assertions need the filled csv table and the finished
            // "anzeige" mode.
            pr_fixture.p_v_warten_bis_angezeigt(l_rechnung.p_frm_rechnung_02);
            return l_rechnung.p_frm_rechnung_02;
        }

        private void pr_v_menue(frm_rechnung l_viewer, EventHandler l_event)
        {
            // The handler runs synchronously on the viewer's thread, so assertions right after
            // this call see its finished result; the Tag carries the viewer the handler acts on.
            pr_fixture.p_v_im_ui_thread(l_viewer, () =>
            {
                ToolStripMenuItem l_tsmi = new ToolStripMenuItem() { Tag = l_viewer };
                l_event(l_tsmi, EventArgs.Empty);
            });
        }

        /// <summary>
        /// Closes the viewer and waits until it is gone, so that the next test meets no window of
        /// this one.
        /// </summary>
        private void pr_v_schliessen(frm_rechnung l_viewer)
        {
            // Invoke on a disposed window, or on one without a handle, would throw, so there is
            // nothing to close.
            if (l_viewer.IsDisposed || !l_viewer.IsHandleCreated) { return; }
            // The viewer can go away between the check and the Invoke; those two exceptions are
            // ignored, and any other one still fails the test.
            try { pr_v_menue(l_viewer, cls_menue_events_ml.p_v_ml_schliessen); } catch (ObjectDisposedException) { } catch (InvalidOperationException) { }
            TestStart.p_f_warten(() => l_viewer.IsDisposed || !l_viewer.Visible, 10000);
        }

        private static string pr_f_csv_text(cls_rechnung l_rechnung)
        {
            // Fields joined by ";" and rows by "\n", so several fields of one row can be searched
            // as one piece of text.
            return string.Join("\n", l_rechnung.p_dt_csv_ausgabe_tabelle.Rows.Cast<System.Data.DataRow>()
                .Select(r => string.Join(";", r.ItemArray.Select(Convert.ToString))));
        }

        private static string pr_f_pdf_text(string l_pdf_datei)
        {
            // Calls the pdftotext command line tool with "-" as its output, so the text is written
            // to standard output; the tool must be on the PATH.
            ProcessStartInfo l_start = new ProcessStartInfo("pdftotext", "\"" + l_pdf_datei + "\" -")
            {
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            using (Process l_process = Process.Start(l_start))
            {
                // The output is read to the end before WaitForExit, so a full pipe cannot hold up
                // the child process.
                string l_text = l_process.StandardOutput.ReadToEnd();
                l_process.WaitForExit();
                return l_text;
            }
        }

        [Fact]
        public void Oeffnen_UBL_zeigt_Verkaeufer_Kaeufer_Positionen_und_Summen()
        {
            string l_datei = pr_f_kopie("viewer_ubl.xml", "oeffnen_ubl");
            frm_rechnung l_viewer = pr_f_viewer_oeffnen(l_datei);
            try
            {
                // Opening also adds the path to the main window's list box.
                Assert.Contains(l_datei, pr_fixture.p_frm_bedienung.p_lbo_rechnungen.Items.Cast<string>());
                string l_angezeigt = pr_f_csv_text(l_viewer.p_rechnung_02);
                Assert.Contains("UBL Lieferant GmbH", l_angezeigt);
                Assert.Contains("UBL Kunde AG", l_angezeigt);
                // BT-44 only in cac:PartyLegalEntity/cbc:RegistrationName is the buyer name (no BR-7)
                Assert.Equal("UBL Kunde AG", l_viewer.p_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.name);
                Assert.Contains("Bohrmaschine Viewer", l_angezeigt);
                Assert.Contains("Fachbuch Viewer", l_angezeigt);
                // The total carries a decimal comma because the program runs with de-DE.
                Assert.Contains("270,10", l_angezeigt);
                Assert.Contains("Lindenallee 17", l_angezeigt);
                Assert.Contains("LIEF-778899", l_angezeigt);
                Assert.Contains("SEPACreditTransfer", l_angezeigt);
            }
            finally { pr_v_schliessen(l_viewer); }
        }

        [Fact]
        public void Oeffnen_CII_zeigt_Verkaeufer_Kaeufer_Positionen_und_Summen()
        {
            string l_datei = pr_f_kopie("viewer_cii.xml", "oeffnen_cii");
            frm_rechnung l_viewer = pr_f_viewer_oeffnen(l_datei);
            try
            {
                string l_angezeigt = pr_f_csv_text(l_viewer.p_rechnung_02);
                Assert.Contains("CII Handel KG", l_angezeigt);
                Assert.Contains("CII Kundschaft GmbH", l_angezeigt);
                Assert.Contains("Werkzeugkoffer CII", l_angezeigt);
                Assert.Contains("Kochbuch CII", l_angezeigt);
                Assert.Contains("291,50", l_angezeigt);
            }
            finally { pr_v_schliessen(l_viewer); }
        }

        [Fact]
        public void Datei_auf_der_Kommandozeile_wird_beim_Start_geoeffnet()
        {
            // The fixture recorded these values before it closed its viewer, so this test does not
            // depend on the order in which the tests run.
            Assert.True(pr_fixture.p_kommandozeile_viewer_angezeigt);
            Assert.True(pr_fixture.p_kommandozeile_in_der_liste);
            Assert.Contains("UBL Kunde AG", pr_fixture.p_kommandozeile_angezeigt);
        }

        [Fact]
        public void Oeffnen_leere_xml_gibt_Fehlermeldung_und_keinen_Viewer()
        {
            string l_datei = pr_f_kopie("leer.xml", "leer");
            // Only messages after this count are looked at, because the list keeps every message
            // since the fixture started.
            int l_anz_vorher = pr_fixture.p_f_meldungen().Length;

            pr_v_oeffnen(l_datei);

            // Polls up to 30 s, because the error box appears through the watcher and not within
            // the Invoke.
            Assert.True(TestStart.p_f_warten(() => pr_fixture.p_f_meldungen().Skip(l_anz_vorher).Any(m => m.Contains("Beim Laden der xml Datei ist ein Fehler aufgetreten"))));
            Assert.DoesNotContain(l_datei, pr_fixture.p_frm_bedienung.p_lbo_rechnungen.Items.Cast<string>());
            // A loaded entry without a viewer would pass; the test only requires that no viewer
            // exists for this file.
            Assert.Null(cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.FirstOrDefault(r => r.p_xml_datei == l_datei && r.p_frm_rechnung_02 != null));
        }

        /// <summary>
        /// "... erstellen" (l_art pdf or csv) of the viewer into the folder of the options, which
        /// names an environment variable, then the file made holds l_erwartet.
        /// </summary>
        private void pr_v_im_ordner_der_optionen_erstellen(string l_name, string l_art, EventHandler l_event, Action<string> l_ordner_setzen, Func<string, string> l_f_text, params string[] l_erwartet)
        {
            // Example: l_art "pdf" copies the invoice into pdf_erstellen and writes into
            // pdf_ausgabe.
            string l_datei = pr_f_kopie(l_name, l_art + "_erstellen");
            string l_ordner = Path.Combine(pr_fixture.p_ordner, l_art + "_ausgabe");
            Directory.CreateDirectory(l_ordner);
            // A folder of the options may name an environment variable.
            Environment.SetEnvironmentVariable("PELRONOR_VIEWER_" + l_art.ToUpper(), l_ordner);
            // The option holds "%PELRONOR_VIEWER_PDF%" rather than the path, so the file only
            // lands in l_ordner if the program expands the variable.
            l_ordner_setzen("%PELRONOR_VIEWER_" + l_art.ToUpper() + "%");
            // Example: viewer_cii.xml becomes viewer_cii.pdf in l_ordner.
            string l_ausgabe = Path.Combine(l_ordner, Path.ChangeExtension(l_name, l_art));
            frm_rechnung l_viewer = pr_f_viewer_oeffnen(l_datei);
            try
            {
                // Synchronous, so the file is checked at once without polling.
                pr_v_menue(l_viewer, l_event);

                Assert.True(File.Exists(l_ausgabe));
                string l_text = l_f_text(l_ausgabe);
                foreach (string l_s in l_erwartet) { Assert.Contains(l_s, l_text); }
            }
            finally
            {
                pr_v_schliessen(l_viewer);
                // Runs even if an assertion failed, so later tests see the option as "default"
                // again.
                l_ordner_setzen("default");
            }
        }

        [Fact]
        public void Pdf_erstellen_im_Ordner_der_Optionen_enthaelt_die_Rechnung()
        {
            // The setter lambda lets the shared helper change the pdf output option; pr_f_pdf_text
            // turns the PDF into searchable text.
            pr_v_im_ordner_der_optionen_erstellen("viewer_cii.xml", "pdf", cls_menue_events_ml.p_v_ml_pdf_erstellen, l => cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad = l,
                pr_f_pdf_text, "CII Handel KG", "CII Kundschaft GmbH", "Werkzeugkoffer CII", "291,50");
        }

        [Fact]
        public void Pdf_speichern_unter_schreibt_die_gewaehlte_Datei()
        {
            string l_datei = pr_f_kopie("viewer_ubl.xml", "pdf_unter");
            string l_pdf = Path.Combine(Path.GetDirectoryName(l_datei), "gewaehlt.pdf");
            frm_rechnung l_viewer = pr_f_viewer_oeffnen(l_datei);
            try
            {
                pr_fixture.p_dateiname_fuer_dialog = l_pdf;
                pr_v_menue(l_viewer, cls_menue_events_ml.p_v_ml_pdf_speichern_unter);

                // Polls until the file exists and is not empty, because it can be created before
                // anything is written to it.
                Assert.True(TestStart.p_f_warten(() => File.Exists(l_pdf) && new FileInfo(l_pdf).Length > 0));
                pr_fixture.p_dateiname_fuer_dialog = null;
                string l_text = pr_f_pdf_text(l_pdf);
                Assert.Contains("UBL Lieferant GmbH", l_text);
                Assert.Contains("Fachbuch Viewer", l_text);
            }
            finally { pr_v_schliessen(l_viewer); }
        }

        [Fact]
        public void Csv_erstellen_im_Ordner_der_Optionen_enthaelt_die_Rechnung()
        {
            // A csv file is plain text, so File.ReadAllText serves as the text reader here.
            pr_v_im_ordner_der_optionen_erstellen("viewer_ubl.xml", "csv", cls_menue_events_ml.p_v_ml_csv_erstellen, l => cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad = l,
                File.ReadAllText, "UBL Lieferant GmbH", "UBL Kunde AG", "Bohrmaschine Viewer", "270,10", "Lindenallee 17", "LIEF-778899", "SEPACreditTransfer");
        }

        [Fact]
        public void Csv_speichern_unter_schreibt_die_gewaehlte_Datei()
        {
            string l_datei = pr_f_kopie("viewer_cii.xml", "csv_unter");
            string l_csv = Path.Combine(Path.GetDirectoryName(l_datei), "gewaehlt.csv");
            frm_rechnung l_viewer = pr_f_viewer_oeffnen(l_datei);
            try
            {
                pr_fixture.p_dateiname_fuer_dialog = l_csv;
                pr_v_menue(l_viewer, cls_menue_events_ml.p_v_ml_csv_speichern_unter);

                // Polls until the content arrives, because the file can exist before it is fully
                // written.
                Assert.True(TestStart.p_f_warten(() => File.Exists(l_csv) && File.ReadAllText(l_csv).Contains("Kochbuch CII")));
                pr_fixture.p_dateiname_fuer_dialog = null;
            }
            finally { pr_v_schliessen(l_viewer); }
        }

        [Fact]
        public void Druckvorschau_zeigt_Seiten_und_gibt_das_Drucken_frei()
        {
            string l_datei = pr_f_kopie("viewer_ubl.xml", "vorschau");
            frm_rechnung l_viewer = pr_f_viewer_oeffnen(l_datei);
            try
            {
                // scrolled to the end of the invoice (the totals) before and again after the preview
                Panel l_pnl = (Panel)l_viewer.Controls.Find("pnl_rechnung", true)[0];
                // Sets the scroll position to 100000, which the panel limits to its maximum. The
                // end counts as reached when the scroll bar is shown and the bottom of pb_rechnung
                // fits inside the client height. It runs while the main window's thread is held.
                Func<bool> l_f_ende_erreicht = () =>
                {
                    bool l_ende = false;
                    pr_v_hauptfenster_wartet(() => pr_fixture.p_v_im_ui_thread(l_viewer, () =>
                    {
                        l_pnl.AutoScrollPosition = new System.Drawing.Point(0, 100000);
                        l_ende = l_pnl.VerticalScroll.Visible && l_pnl.Controls.Find("pb_rechnung", false)[0].Bottom <= l_pnl.ClientSize.Height;
                    }));
                    return l_ende;
                };
                // The first check, before the preview, shows that the invoice can be scrolled to
                // its totals at all.
                Assert.True(l_f_ende_erreicht());
                pr_v_menue(l_viewer, cls_menue_events_ml.p_v_ml_druck_vorschau);

                // The preview counts the pages it laid out; a value above 0 means it rendered the
                // invoice.
                Assert.True(TestStart.p_f_warten(() => l_viewer.p_anz_seiten_letzter_druck > 0));
                ToolStripMenuItem l_rechnung = (ToolStripMenuItem)l_viewer.MainMenuStrip.Items["mnu_rechnung"];
                // After the preview, the print item must be enabled and the item for the system
                // default printer must be present.
                Assert.True(l_rechnung.DropDownItems["mnu_drucken"].Enabled);
                Assert.NotNull(l_rechnung.DropDownItems["mnu_drucken_windows_standard_drucker"]);

                // The preview handler runs a second time, again with the main window's thread
                // held, before the scrolling check is repeated.
                pr_v_hauptfenster_wartet(() => pr_v_menue(l_viewer, cls_menue_events_ml.p_v_ml_druck_vorschau));
                Assert.True(l_f_ende_erreicht(), "Nach der Druckvorschau laesst sich die Rechnung nicht bis zu den Summen rollen.");
            }
            finally { pr_v_schliessen(l_viewer); }
        }

        [Fact]
        public void Drucken_auf_dem_Standarddrucker_des_Systems()
        {
            string l_datei = pr_f_kopie("viewer_cii.xml", "drucken_system");
            frm_rechnung l_viewer = pr_f_viewer_oeffnen(l_datei);
            try
            {
                // The handler prints synchronously inside the Invoke, so the page count can be
                // read at once.
                pr_v_menue(l_viewer, cls_menue_events_ml.p_v_ml_drucken_windows_standard_drucker);
                Assert.True(l_viewer.p_anz_seiten_letzter_druck > 0);
            }
            finally { pr_v_schliessen(l_viewer); }
        }

        [Fact]
        public void Drucken_auf_dem_Drucker_der_Optionen()
        {
            string l_datei = pr_f_kopie("viewer_ubl.xml", "drucken_optionen");
            frm_rechnung l_viewer = pr_f_viewer_oeffnen(l_datei);
            try
            {
                // Prints on p_ini_standard_drucker, which the fixture set to "PDF".
                pr_v_menue(l_viewer, cls_menue_events_ml.p_v_ml_drucken_symedex_standard_drucker);
                Assert.True(l_viewer.p_anz_seiten_letzter_druck > 0);
            }
            finally { pr_v_schliessen(l_viewer); }
        }

        [Fact]
        public void Drucken_auf_einem_fehlenden_Drucker_der_Optionen_meldet_ihn()
        {
            string l_datei = pr_f_kopie("viewer_ubl.xml", "drucken_fehlt");
            frm_rechnung l_viewer = pr_f_viewer_oeffnen(l_datei);
            int l_anz_vorher = pr_fixture.p_f_meldungen().Length;
            // Set after the viewer opened, so only the print call sees the unknown printer name.
            cls_statics.p_eigenschaften.p_ini_standard_drucker = "Kein_Drucker_Viewer";
            try
            {
                pr_v_menue(l_viewer, cls_menue_events_ml.p_v_ml_drucken_symedex_standard_drucker);
                // The message is recorded by the watcher while the handler waits inside its
                // Invoke.
                Assert.Contains(pr_fixture.p_f_meldungen().Skip(l_anz_vorher), m => m.Contains("Kein_Drucker_Viewer"));
                // No page may count when the printer is missing.
                Assert.Equal(0, l_viewer.p_anz_seiten_letzter_druck);
            }
            finally
            {
                cls_statics.p_eigenschaften.p_ini_standard_drucker = "PDF";
                pr_v_schliessen(l_viewer);
            }
        }

        [Fact]
        public void Drucken_auf_dem_im_Dialog_gewaehlten_Drucker()
        {
            string l_datei = pr_f_kopie("viewer_cii.xml", "drucken_auswahl");
            frm_rechnung l_viewer = pr_f_viewer_oeffnen(l_datei);
            try
            {
                // The printer dialog this opens is accepted by the watcher with its preselected
                // printer.
                pr_v_menue(l_viewer, cls_menue_events_ml.p_v_ml_drucken_auswahl);
                Assert.True(l_viewer.p_anz_seiten_letzter_druck > 0);
            }
            finally { pr_v_schliessen(l_viewer); }
        }

        [Fact]
        public void Enthaltene_Dateien_werden_gelistet_und_gespeichert()
        {
            string l_datei = pr_f_kopie("viewer_ubl.xml", "anhang");
            string l_anhang = Path.Combine(Path.GetDirectoryName(l_datei), "anhang_viewer.txt");
            frm_rechnung l_viewer = pr_f_viewer_oeffnen(l_datei);
            try
            {
                pr_v_menue(l_viewer, cls_menue_events_ml.p_v_ml_enthaltene_dateien_anzeigen);

                frm_enthaltene_dateien l_liste = null;
                // The attachment list opens as a window of its own; it is found through the
                // invoice that owns it.
                Assert.True(TestStart.p_f_warten(() =>
                {
                    l_liste = l_viewer.p_rechnung_02.p_frm_enthaltene_dateien;
                    return l_liste != null && l_liste.Visible;
                }));
                // Single fails the test unless exactly one grid of that name exists.
                DataGridView l_dgv = l_liste.Controls.Find("dgv_dateien", true).OfType<DataGridView>().Single();
                string l_erste_datei = null;
                // The grid is read on the list's thread and polled until its first row has a
                // value.
                TestStart.p_f_warten(() =>
                {
                    pr_fixture.p_v_im_ui_thread(l_liste, () => { l_erste_datei = l_dgv.Rows.Count > 0 ? Convert.ToString(l_dgv.Rows[0].Cells[0].Value) : null; });
                    return l_erste_datei != null;
                });
                // viewer_ubl.xml has a reference without a file (LS-4711) before the attachment
                Assert.Equal("anhang_viewer.txt", l_erste_datei);

                // "Speichern ..." with the folder the dialog offers: the folder of the invoice.
                l_liste.BeginInvoke((MethodInvoker)delegate () { ((Button)l_liste.Controls.Find("btn_speichern", true)[0]).PerformClick(); });

                // The click is only posted, so the saved file is polled for.
                Assert.True(TestStart.p_f_warten(() => File.Exists(l_anhang)));
                // The exact text of the saved attachment, including its trailing "\n".
                Assert.Equal("Anhang zur Rechnung R-2026-0815\n", File.ReadAllText(l_anhang));
            }
            finally { pr_v_schliessen(l_viewer); }
        }

        [Fact]
        public void Schliessen_nimmt_die_Rechnung_aus_der_Liste()
        {
            string l_datei = pr_f_kopie("viewer_cii.xml", "schliessen");
            frm_rechnung l_viewer = pr_f_viewer_oeffnen(l_datei);

            // Here the close is the action under test, so it is not placed in a finally.
            pr_v_menue(l_viewer, cls_menue_events_ml.p_v_ml_schliessen);

            Assert.True(TestStart.p_f_warten(() => l_viewer.IsDisposed || !l_viewer.Visible));
            // Polls, because the list box entry can be removed after the window is gone.
            Assert.True(TestStart.p_f_warten(() => !pr_fixture.p_frm_bedienung.p_lbo_rechnungen.Items.Cast<string>().Contains(l_datei)));
            Assert.DoesNotContain(cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02, r => r.p_xml_datei == l_datei);
        }

        [Fact]
        public void Pdf_erstellen_in_einem_absoluten_Ordner_der_Optionen()
        {
            string l_datei = pr_f_kopie("viewer_ubl.xml", "pdf_absolut");
            string l_ordner = Path.Combine(pr_fixture.p_ordner, "pdf_absolut_ausgabe");
            Directory.CreateDirectory(l_ordner);
            // Set before opening, as a plain path with no environment variable, so the absolute
            // path is used as it stands.
            cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad = l_ordner;
            frm_rechnung l_viewer = pr_f_viewer_oeffnen(l_datei);
            try
            {
                pr_v_menue(l_viewer, cls_menue_events_ml.p_v_ml_pdf_erstellen);

                string l_pdf = Path.Combine(l_ordner, "viewer_ubl.pdf");
                Assert.True(File.Exists(l_pdf));
                Assert.Contains("Lindenallee 17", pr_f_pdf_text(l_pdf));
            }
            finally
            {
                pr_v_schliessen(l_viewer);
                // Sets the option back in every case, even if an assertion failed.
                cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad = "default";
            }
        }

        /// <summary>
        /// Runs l_aktion while the main window's thread waits: Mono's scrolling of the viewer waits
        /// for an X event that the main window's thread may take first.
        /// </summary>
        private void pr_v_hauptfenster_wartet(Action l_aktion)
        {
            // Two events form a handshake: the main window's thread signals l_wartet and then
            // blocks on l_weiter.
            ManualResetEvent l_wartet = new ManualResetEvent(false);
            ManualResetEvent l_weiter = new ManualResetEvent(false);
            // Holds the main window's thread for at most 30 s, so a failed test cannot block it
            // for longer.
            pr_fixture.p_frm_bedienung.BeginInvoke((MethodInvoker)delegate () { l_wartet.Set(); l_weiter.WaitOne(30000); });
            // Waits at most 10 s for the main window's thread to be held and then runs the action
            // in any case.
            l_wartet.WaitOne(10000);
            // The finally releases the main window's thread even if the action throws.
            try { l_aktion(); } finally { l_weiter.Set(); }
        }

        [Fact]
        public void Oeffnen_UBL_Buchungshilfe_zeigt_den_deutschen_Rechnungstyp()
        {
            string l_datei = pr_f_kopie("viewer_ubl.xml", "rechnungstyp_751");
            // Changes the invoice type code of the copy from 380 to 751; the viewer should show
            // that type with its German name.
            File.WriteAllText(l_datei, File.ReadAllText(l_datei).Replace("<cbc:InvoiceTypeCode>380<", "<cbc:InvoiceTypeCode>751<"));
            frm_rechnung l_viewer = pr_f_viewer_oeffnen(l_datei);
            try
            {
                Assert.Contains("Buchungshilfe (751)", pr_f_csv_text(l_viewer.p_rechnung_02));
            }
            finally { pr_v_schliessen(l_viewer); }
        }

        [Fact]
        public void Oeffnen_UBL_Reverse_Charge_Position_vor_anderer_Kategorie_bleibt_Reverse_Charge()
        {
            string l_datei = pr_f_kopie("viewer_ubl.xml", "reverse_charge");
            File.WriteAllText(l_datei, File.ReadAllText(l_datei).Replace("<cac:ClassifiedTaxCategory><cbc:ID>S</cbc:ID><cbc:Percent>19<", "<cac:ClassifiedTaxCategory><cbc:ID>AE</cbc:ID><cbc:Percent>0<"));
            frm_rechnung l_viewer = pr_f_viewer_oeffnen(l_datei);
            try
            {
                // line 1 AE (reverse charge), line 2 S 7 %: the invoice is reverse charge
                Assert.True(l_viewer.p_rechnung_02.p_ist_reverse_charge);
            }
            finally { pr_v_schliessen(l_viewer); }
        }

        [Fact]
        public void Steuervertreter_mit_nur_der_Umsatzsteuer_ID_wird_gelesen()
        {
            // A standalone CII element that carries only a VAT registration with scheme VA and no
            // name or address.
            System.Xml.XmlDocument l_doc = new System.Xml.XmlDocument();
            l_doc.LoadXml("<ram:SellerTaxRepresentativeTradeParty xmlns:ram=\"urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100\">"
                + "<ram:SpecifiedTaxRegistration><ram:ID schemeID=\"VA\">FR13420354785</ram:ID></ram:SpecifiedTaxRegistration></ram:SellerTaxRepresentativeTradeParty>");
            cls_rechnung l_rechnung = new cls_rechnung();
            // Built with a new invoice as its owner. The analysis runs directly on the XML
            // element, with no viewer and no UI thread.
            cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY l_BG_11 = new cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY(l_rechnung);

            // The analysis has to succeed with the VAT ID alone, and it keeps both the identifier
            // and its scheme.
            Assert.True(l_BG_11.p_f_analysieren(l_doc.DocumentElement));
            Assert.Equal("FR13420354785", l_BG_11.tax_rep_vat_ident.identifier);
            Assert.Equal("VA", l_BG_11.tax_rep_vat_ident.scheme_id);
        }
    }
}
