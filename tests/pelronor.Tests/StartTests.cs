// Tests for the start of the program (cls_ablauf.p_f_app_start): its steps up to the licence check
// (defaults, file names, lists with the check of the required program files, the INI files), the
// refusal of the check without a licence, the code behind the check up to the main window
// frm_bedienung, and the command line options. The steps are cls_ablauf's own step methods
// (pr_f_...), called in the order of p_f_app_start on an STA thread; cls_ablauf.pr_f_lizenz_default
// (test use only) stands behind the check. A watcher thread notes every dialog that is shown and
// closes it, so no modal dialog blocks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace pelronor.Tests
{
    public class StartTests
    {
        /// <summary>
        /// The folder of the test build: the build copies the program files the start checks for
        /// (common\, zugferd\, fb40x64\, the DLLs) here as into the program's folder.
        /// </summary>
        private static readonly string pr_programm_ordner = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');

        #region Hilfen

        /// <summary>
        /// Notes the dialogs shown (type and all texts) and closes them: a modal one with Cancel
        /// (frm_lizenz: "Abbrechen"), others with Close. The main window is left open.
        /// </summary>
        private sealed class DialogWaechter : IDisposable
        {
            private readonly Thread pr_thread;
            private volatile bool pr_ende;
            private readonly HashSet<Form> pr_erledigt = new HashSet<Form>();
            private readonly HashSet<Form> pr_gesehen = new HashSet<Form>();
            private readonly List<string> pr_dialoge = new List<string>();

            internal DialogWaechter()
            {
                pr_thread = new Thread(() => TestStart.p_v_fenster_beobachten(() => pr_ende, 100, pr_v_fenster)) { IsBackground = true };
                pr_thread.Start();
            }

            internal string[] p_dialoge
            {
                get { lock (pr_dialoge) { return pr_dialoge.ToArray(); } }
            }

            private void pr_v_fenster(Form l_form)
            {
                if (l_form is frm_bedienung || pr_erledigt.Contains(l_form)) { return; }
                if (l_form.IsDisposed || !l_form.IsHandleCreated || !l_form.Visible) { return; }
                // read one poll after it became visible, when its Load has filled it
                if (!pr_gesehen.Contains(l_form)) { pr_gesehen.Add(l_form); return; }
                pr_erledigt.Add(l_form);
                l_form.Invoke((MethodInvoker)delegate ()
                {
                    lock (pr_dialoge) { pr_dialoge.Add(l_form.GetType().Name + ": " + l_form.Text + pr_f_texte(l_form)); }
                    if (l_form.Modal) { l_form.DialogResult = DialogResult.Cancel; } else { l_form.Close(); }
                });
            }

            private static string pr_f_texte(Control l_c)
            {
                string l_s = string.Empty;
                foreach (Control l_k in l_c.Controls) { l_s += " | " + l_k.Text + pr_f_texte(l_k); }
                return l_s;
            }

            public void Dispose()
            {
                pr_ende = true;
                pr_thread.Join(2000);
            }
        }

        /// <summary>
        /// Runs l_f on an STA thread as the program's UI thread and returns its result.
        /// </summary>
        private static T pr_f_im_ui_thread<T>(Func<T> l_f)
        {
            T l_ergebnis = default(T);
            Exception l_fehler = null;
            Thread l_thread = new Thread(() =>
            {
                try { l_ergebnis = l_f(); }
                catch (Exception l_ex) { l_fehler = l_ex; }
            });
            l_thread.SetApartmentState(ApartmentState.STA);
            l_thread.IsBackground = true;
            l_thread.Start();
            Assert.True(l_thread.Join(120000), "the start did not end within two minutes");
            if (l_fehler != null) { throw new Exception("error on the UI thread", l_fehler); }
            return l_ergebnis;
        }

        /// <summary>
        /// Calls a step method of cls_ablauf (pr_f_...) as p_f_app_start runs the step.
        /// </summary>
        private static bool pr_f_schritt(string l_name, params object[] l_args)
        {
            MethodInfo l_mi = typeof(cls_ablauf).GetMethod(l_name, BindingFlags.NonPublic | BindingFlags.Static);
            Assert.NotNull(l_mi);
            return (bool)l_mi.Invoke(null, l_mi.GetParameters().Length == 0 ? null : l_args);
        }

        /// <summary>
        /// A step that must succeed; on failure the start's collected error text is shown.
        /// </summary>
        private static void pr_v_schritt_ok(string l_name, params object[] l_args)
        {
            bool l_ok = pr_f_schritt(l_name, l_args);
            string l_text = (string)typeof(cls_ablauf).GetField("pr_text_fehler", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.True(l_ok, l_name + ": " + l_text);
        }

        private static string pr_f_arbeitsordner()
        {
            string l_ordner = Path.Combine(Path.GetTempPath(), "pelronor_start_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(l_ordner);
            return l_ordner;
        }

        /// <summary>
        /// The start up to the licence check: properties, defaults, program infos, file names,
        /// lists with the check of the required program files, INI files. The INI, licence and
        /// sheet files go to l_ordner (the program puts them beside the program).
        /// </summary>
        private static void pr_v_bis_zur_lizenzpruefung(string l_ordner)
        {
            TestStart.p_v_eigenschaften_neu();

            pr_v_schritt_ok("pr_f_default_werte");

            cls_statics.p_eigenschaften.p_programm_ordner = pr_programm_ordner;
            cls_statics.p_eigenschaften.p_ini_datei = Path.Combine(l_ordner, "pelronor.ini");
            cls_statics.p_eigenschaften.p_lizenz_datei = Path.Combine(l_ordner, "pelronor.liz");
            cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei = Path.Combine(l_ordner, "blatt_einstellungen.ini");

            pr_v_schritt_ok("pr_f_programm_infos");
            pr_v_schritt_ok("pr_f_dateinamen");
            pr_v_schritt_ok("pr_f_listen");

            // not "Lite": the licence is to be checked (3.1 of p_f_app_start)
            cls_statics.p_eigenschaften.p_lite = false;
            cls_statics.p_eigenschaften.p_lizenz_pruefung = true;
            cls_statics.p_eigenschaften.p_laufende_programm_instanz = 0;

            pr_v_schritt_ok("pr_f_ini_datei");
        }

        /// <summary>
        /// The start up to the check, then behind it (pr_f_lizenz_default, test use only) the
        /// steps that follow: instances, references, command line options.
        /// </summary>
        private static bool pr_f_hinter_der_lizenzpruefung(string l_ordner, string[] l_args)
        {
            pr_v_bis_zur_lizenzpruefung(l_ordner);
            pr_v_schritt_ok("pr_f_lizenz_default");
            cls_statics.p_eigenschaften.p_stop = false;
            pr_v_schritt_ok("pr_f_lizenz_nach_ini");
            pr_v_schritt_ok("pr_f_referenzen");
            return pr_f_schritt("pr_f_optionen", new object[] { l_args });
        }

        #endregion Hilfen

        [Fact]
        public void Start_ohne_Lizenz_endet_bei_der_Lizenzpruefung_mit_ihrer_Meldung()
        {
            string l_ordner = pr_f_arbeitsordner();
            using (DialogWaechter l_waechter = new DialogWaechter())
            {
                bool l_ergebnis = pr_f_im_ui_thread(() =>
                {
                    pr_v_bis_zur_lizenzpruefung(l_ordner);
                    // the steps before the check wrote the INI files
                    Assert.True(File.Exists(cls_statics.p_eigenschaften.p_ini_datei));
                    Assert.True(File.Exists(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei));
                    Assert.NotNull(cls_statics.p_eigenschaften.p_ini_file);

                    Assert.True(cls_lizensierung.p_f_pruefung_auf_alte_lizenz_datei());
                    return pr_f_schritt("pr_f_lizenz_nach_ini");
                });

                Assert.False(l_ergebnis);
                Assert.True(cls_statics.p_eigenschaften.p_stop);
                Assert.False(File.Exists(cls_statics.p_eigenschaften.p_lizenz_datei));

                // the check says why: the licence form with the computer code, or (where no
                // hardware id can be read) the hardware message
                string[] l_dialoge = l_waechter.p_dialoge;
                Assert.Contains(l_dialoge, d =>
                    (d.StartsWith("frm_lizenz") && d.Contains("Es konnte keine Lizenz Datei oder keine gültige Lizenz gefunden werden!"))
                    || (d.StartsWith("frm_msgbox") && d.Contains("Es konnte keine benötigte Hardware gefunden werden.")));
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is frm_bedienung);
            }
        }

        [Fact]
        public void Hinter_der_Lizenzpruefung_oeffnet_das_Hauptfenster_mit_Menues_und_Rechnungsliste()
        {
            string l_ordner = pr_f_arbeitsordner();
            using (DialogWaechter l_waechter = new DialogWaechter())
            {
                string[] l_menues = pr_f_im_ui_thread(() =>
                {
                    Assert.True(pr_f_hinter_der_lizenzpruefung(l_ordner, new string[0]));
                    Assert.False(cls_statics.p_eigenschaften.p_beenden);

                    // as p_f_app_start goes on: the list of loaded invoices, the main window
                    cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02 = new List<cls_rechnung>();
                    cls_statics.p_eigenschaften.p_frm_bedienung = new frm_bedienung();
                    frm_bedienung l_frm = cls_statics.p_eigenschaften.p_frm_bedienung;
                    l_frm.Show();
                    for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(20); }

                    Assert.True(l_frm.Visible);
                    Assert.Same(cls_menue_ml_frm_bedienung.p_menueleiste, l_frm.MainMenuStrip);
                    Assert.NotNull(l_frm.p_lbo_rechnungen);
                    Assert.Equal(cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Count, l_frm.p_lbo_rechnungen.Items.Count);
                    string[] l_namen = l_frm.MainMenuStrip.Items.Cast<ToolStripItem>().Select(t => t.Name + "=" + t.Text).ToArray();

                    l_frm.Close();
                    l_frm.Dispose();
                    return l_namen;
                });

                Assert.Equal(new[] { "mnu_datei=Datei/Rechnung", "mnu_datenbank=Datenbank", "mnu_extras=Extras", "mnu_hilfe=Hilfe" }, l_menues);
                // the instance check of the main window let it stay open without a message
                Assert.DoesNotContain(l_waechter.p_dialoge, d => d.Contains("Lizenz"));
            }
        }

        [Fact]
        public void Option_Fragezeichen_zeigt_die_Hilfe_und_beendet_den_Start()
        {
            string l_ordner = pr_f_arbeitsordner();
            using (DialogWaechter l_waechter = new DialogWaechter())
            {
                bool l_ergebnis = pr_f_im_ui_thread(() => pr_f_hinter_der_lizenzpruefung(l_ordner, new[] { "?" }));

                // p_f_app_start ends here (p_beenden), before the main window
                Assert.False(l_ergebnis);
                Assert.True(cls_statics.p_eigenschaften.p_beenden);
                Assert.Contains(l_waechter.p_dialoge, d => d.StartsWith("frm_msgbox_simple") && d.Contains("Befehlszeilenargumente") && d.Contains("/h oder /?"));
            }
        }

        [Fact]
        public void Option_minus_h_ist_keine_Option_des_Programms_der_Start_geht_weiter()
        {
            // the options are "?" and "h" (given as /? and /h, '/' separates them); "-h" is
            // neither, is not refused (only one-letter texts are checked) and shows no help
            string l_ordner = pr_f_arbeitsordner();
            using (DialogWaechter l_waechter = new DialogWaechter())
            {
                bool l_ergebnis = pr_f_im_ui_thread(() => pr_f_hinter_der_lizenzpruefung(l_ordner, new[] { "-h" }));

                Assert.True(l_ergebnis);
                Assert.False(cls_statics.p_eigenschaften.p_beenden);
                Assert.Empty(l_waechter.p_dialoge);
            }
        }

        [Fact]
        public void Unbekannte_Option_wird_gemeldet_und_der_Start_abgebrochen()
        {
            string l_ordner = pr_f_arbeitsordner();
            using (DialogWaechter l_waechter = new DialogWaechter())
            {
                bool l_ergebnis = pr_f_im_ui_thread(() => pr_f_hinter_der_lizenzpruefung(l_ordner, new[] { "/x" }));

                Assert.False(l_ergebnis);
                Assert.True(cls_statics.p_eigenschaften.p_stop);
                Assert.Contains(l_waechter.p_dialoge, d => d.StartsWith("frm_msgbox") && d.Contains("Unbekannte Option: x"));
            }
        }

        [Fact]
        public void Fehlende_Programmdateien_halten_den_Start_vor_der_Lizenzpruefung_an()
        {
            string l_leer = pr_f_arbeitsordner();
            using (new DialogWaechter())
            {
                bool l_ergebnis = pr_f_im_ui_thread(() =>
                {
                    TestStart.p_v_eigenschaften_neu();
                    pr_v_schritt_ok("pr_f_default_werte");
                    // a program folder without the files of the list
                    cls_statics.p_eigenschaften.p_programm_ordner = l_leer;
                    pr_v_schritt_ok("pr_f_programm_infos");
                    return pr_f_schritt("pr_f_listen");
                });

                Assert.False(l_ergebnis);
                Assert.True(cls_statics.p_eigenschaften.p_stop);
                string l_text = (string)typeof(cls_ablauf).GetField("pr_text_fehler", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Assert.Contains("Diese Dateien wurden nicht gefunden", l_text);
                Assert.Contains("UBL-Invoice-2.1.xsd", l_text);
            }
        }

        [Fact]
        public void Vorhandene_INI_Datei_wird_beim_Start_gelesen()
        {
            string l_ordner = pr_f_arbeitsordner();
            File.WriteAllText(Path.Combine(l_ordner, "pelronor.ini"),
                "; Einstellungen" + Environment.NewLine +
                "[Parameter]" + Environment.NewLine +
                "StandardDrucker=\"Drucker im Flur\"" + Environment.NewLine +
                "FormRechnungBreite=1234" + Environment.NewLine +
                "ProgrammEndeIniSpeichern=True" + Environment.NewLine);

            using (new DialogWaechter())
            {
                pr_f_im_ui_thread(() => { pr_v_bis_zur_lizenzpruefung(l_ordner); return true; });
            }

            Assert.Equal("Drucker im Flur", cls_statics.p_eigenschaften.p_ini_standard_drucker);
            Assert.Equal(1234, cls_statics.p_eigenschaften.p_ini_frm_rechnung_breite);
            Assert.True(cls_statics.p_eigenschaften.p_ini_programm_ende_ini_speichern);
            // keys the file lacks keep their defaults
            Assert.Equal(".\\archiv", cls_statics.p_eigenschaften.p_ini_archiv_ordner);
        }
    }
}
