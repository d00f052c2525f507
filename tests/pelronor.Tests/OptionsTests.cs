// Tests for the jobs of the main window's menus Extras and Hilfe, the admin logs and Datei > Beenden:
// each is started through its menu item of frm_bedienung (found by name in the window's menu bar and
// clicked on the window's thread). A watcher thread reads every message box the program shows and
// closes it, so no modal dialog blocks.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace pelronor.Tests
{
    /// <summary>
    /// The program behind the licence check with its main window on its own thread; the INI files
    /// and the desktop live in a folder of this test run.
    /// </summary>
    public sealed class OptionsFixture : IDisposable
    {
        internal frm_bedienung p_frm_bedienung;
        internal readonly string p_ordner;
        internal readonly string p_desktop;
        private readonly List<string> pr_meldungen = new List<string>();
        private volatile bool pr_ende;

        public OptionsFixture()
        {
            p_ordner = Path.Combine(Path.GetTempPath(), "pelronor_options_" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(p_ordner);

            // the desktop of this machine is where XDG_DESKTOP_DIR points
            p_desktop = Path.Combine(p_ordner, "desktop");
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", p_desktop);

            // the test host runs a shadow copy of the program: the stand-in for wininet.dll, which the
            // build puts beside the program, goes beside the copy, where the runtime looks for it
            string l_stand_in = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libwininet.so");
            string l_programm_kopie = Path.GetDirectoryName(typeof(cls_update).Assembly.Location);
            if (File.Exists(l_stand_in) && !File.Exists(Path.Combine(l_programm_kopie, "libwininet.so")))
            {
                File.Copy(l_stand_in, Path.Combine(l_programm_kopie, "libwininet.so"));
            }

            p_frm_bedienung = TestStart.p_f_hauptfenster_starten(pr_v_programm_starten,
                () => TestStart.p_v_fenster_beobachten(() => pr_ende, 100, pr_v_meldung_schliessen));
        }

        /// <summary>
        /// The start of cls_ablauf.p_f_app_start with its INI steps (files in the test folder), then
        /// stands behind the licence check with pr_f_lizenz_default; debug mode as the start option
        /// gives it, so that the admin menu items are there.
        /// </summary>
        private void pr_v_programm_starten()
        {
            TestStart.p_v_bis_zur_lizenzpruefung();
            cls_statics.p_eigenschaften.p_ini_datei = Path.Combine(p_ordner, "pelronor.ini");
            cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei = Path.Combine(p_ordner, "blatt_einstellungen.ini");
            p_v_ini_lesen();
            TestStart.p_v_lizenz_default();
            cls_statics.p_eigenschaften.p_ini_debug_mode = true;
            cls_statics.p_eigenschaften.p_stop = false;
        }

        /// <summary>
        /// INI steps of the start (cls_ablauf 6 to 15): the files are made with the defaults when
        /// missing, then read.
        /// </summary>
        internal static void p_v_ini_lesen()
        {
            cls_statics.p_eigenschaften.p_dic_ini_parameter = cls_listen.p_f_dic_erstellen_ini_parameter_v2();
            cls_ini.p_f_ini_check(cls_statics.p_eigenschaften.p_ini_datei, cls_statics.p_eigenschaften.p_dic_ini_parameter, false);
            cls_statics.p_eigenschaften.p_ini_file = cls_ini.p_f_ini_auswerten_v4(cls_statics.p_eigenschaften.p_ini_datei);
            cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = cls_listen.p_f_dic_erstellen_ini_blatt_einstellungen_parameter_v2();
            cls_ini.p_f_ini_check(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei, cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter, false);
            cls_blatt_einstellungen.p_f_blatt_einstellungen_ini_auswerten(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei);
        }

        /// <summary>
        /// clicks the menu item of the given main window on the window's thread
        /// </summary>
        internal static void p_v_menue(frm_bedienung l_frm, string l_name)
        {
            l_frm.Invoke((MethodInvoker)delegate ()
            {
                ToolStripMenuItem l_tsmi = pr_f_tsmi(l_frm.MainMenuStrip.Items, l_name);
                Assert.True(l_tsmi != null, "Menüpunkt fehlt: " + l_name);
                l_tsmi.PerformClick();
            });
        }

        private static ToolStripMenuItem pr_f_tsmi(ToolStripItemCollection l_items, string l_name)
        {
            foreach (ToolStripItem l_item in l_items)
            {
                ToolStripMenuItem l_tsmi = l_item as ToolStripMenuItem;
                if (l_tsmi == null) { continue; }
                if (l_tsmi.Name == l_name) { return l_tsmi; }
                ToolStripMenuItem l_unter = pr_f_tsmi(l_tsmi.DropDownItems, l_name);
                if (l_unter != null) { return l_unter; }
            }
            return null;
        }

        /// <summary>
        /// the texts of the message boxes (frm_msgbox, frm_msgbox_simple) shown since the last call
        /// </summary>
        internal string[] p_f_meldungen_holen()
        {
            lock (pr_meldungen)
            {
                string[] l_ret = pr_meldungen.ToArray();
                pr_meldungen.Clear();
                return l_ret;
            }
        }

        internal bool p_f_meldung_warten(Func<string, bool> l_bedingung, List<string> l_gesehen)
        {
            return TestStart.p_f_warten(() =>
            {
                l_gesehen.AddRange(p_f_meldungen_holen());
                return l_gesehen.Any(l_bedingung);
            });
        }

        private void pr_v_meldung_schliessen(Form l_form)
        {
            string l_typ = l_form.GetType().FullName;
            if (l_typ != "pelronor.frm_msgbox" && l_typ != "pelronor.frm_msgbox_simple") { return; }
            if (l_form.IsDisposed || !l_form.IsHandleCreated) { return; }
            l_form.Invoke((MethodInvoker)delegate ()
            {
                if (!l_form.Visible) { return; }
                string l_text = pr_f_text(l_form, "p_tb_anzeigetext") + pr_f_text(l_form, "p_rtb_meldung") + pr_f_text(l_form, "p_meldung");
                lock (pr_meldungen) { pr_meldungen.Add(l_text); }
                l_form.DialogResult = DialogResult.OK;
                l_form.Close();
            });
        }

        private static string pr_f_text(Form l_form, string l_eigenschaft)
        {
            PropertyInfo l_pi = l_form.GetType().GetProperty(l_eigenschaft, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (l_pi == null || !l_pi.CanRead) { return string.Empty; }
            return Convert.ToString(l_pi.GetValue(l_form));
        }

        public void Dispose()
        {
            pr_ende = true;
            try
            {
                if (p_frm_bedienung != null && p_frm_bedienung.IsHandleCreated)
                {
                    p_frm_bedienung.BeginInvoke((MethodInvoker)delegate () { p_frm_bedienung.Close(); });
                }
            }
            catch { }
            try { Directory.Delete(p_ordner, true); } catch { }
        }
    }

    public class OptionsTests : IClassFixture<OptionsFixture>
    {
        private readonly OptionsFixture pr_fixture;

        public OptionsTests(OptionsFixture l_fixture)
        {
            pr_fixture = l_fixture;
            cls_statics.p_eigenschaften.p_stop = false;
            pr_fixture.p_f_meldungen_holen();
        }

        /// <summary>
        /// Extras > Optionen; returns the window once its dialog runs on its own thread
        /// </summary>
        private frm_optionen pr_f_optionen_oeffnen()
        {
            frm_optionen l_frm = null;

            OptionsFixture.p_v_menue(pr_fixture.p_frm_bedienung, "mnu_optionen");
            Assert.True(TestStart.p_f_warten(() =>
            {
                l_frm = cls_statics.p_eigenschaften.p_frm_optionen;
                // Mono's Invoke runs the call on the caller's thread until the handle's creation has
                // noted the window's thread (InvokeRequired), though IsHandleCreated is true before
                return l_frm != null && !l_frm.IsDisposed && l_frm.IsHandleCreated && l_frm.Visible && l_frm.InvokeRequired;
            }), "Das Fenster Optionen wurde nicht angezeigt.");
            // answered only when the window's message loop runs, that is after Load
            l_frm.Invoke((MethodInvoker)delegate () { });
            return l_frm;
        }

        private string pr_f_ordner(string l_name)
        {
            string l_ordner = Path.Combine(pr_fixture.p_ordner, l_name);
            Directory.CreateDirectory(l_ordner);
            return l_ordner;
        }

        /// <summary>
        /// Extras > Optionen: folders and save format changed in the window are taken over when it
        /// closes, written to the INI at the program's end (as cls_ablauf does) and read at the next
        /// start.
        /// </summary>
        [Fact]
        public void Optionen_stehen_nach_dem_Beenden_in_der_ini_und_gelten_beim_naechsten_Start()
        {
            string l_pdf = pr_f_ordner("pdf_ausgabe");
            string l_csv = pr_f_ordner("csv_ausgabe");
            string l_db_backup = pr_f_ordner("db_backup");
            List<string> l_meldungen = new List<string>();

            frm_optionen l_frm = pr_f_optionen_oeffnen();
            Assert.Equal(pc_enum.frm_optionen_modus.drucker, l_frm.p_frm_extras_optionen_modus);

            l_frm.Invoke((MethodInvoker)delegate ()
            {
                l_frm.p_tb_pdf_ausgabe_pfad.Text = l_pdf;
                l_frm.p_tb_csv_ausgabe_pfad.Text = l_csv;
                l_frm.p_rb_speichern_zugferd.Checked = true;
            });
            l_frm.BeginInvoke((MethodInvoker)delegate () { l_frm.p_tb_datenbank_backup_ordner.Text = l_db_backup; });
            Assert.True(pr_fixture.p_f_meldung_warten(m => m.Contains("Das neue Verzeichnis wurde registriert") && m.Contains(l_db_backup), l_meldungen), string.Join(" / ", l_meldungen));

            l_frm.Invoke((MethodInvoker)delegate () { l_frm.p_v_frm_close(); });
            // its thread disposes the window after the dialog ends
            Assert.True(TestStart.p_f_warten(() => l_frm.IsDisposed), "Das Fenster Optionen wurde nicht geschlossen.");

            Assert.Equal(l_pdf, cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad);
            Assert.Equal(l_csv, cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad);
            Assert.Equal(l_db_backup, cls_statics.p_eigenschaften.p_ini_datenbank_backup_ordner);
            Assert.Equal(pc_enum.xml_speichern_format.ZUGFeRD, cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format);

            // program end: cls_ablauf saves the INI files
            bool l_ok = false;
            cls_ini.p_f_ini_dateien_speichern(string.Empty, out l_ok);
            Assert.True(l_ok, "Die ini Dateien wurden nicht gespeichert.");
            string l_ini = File.ReadAllText(cls_statics.p_eigenschaften.p_ini_datei);
            Assert.Contains(l_pdf, l_ini);
            Assert.Contains(l_db_backup, l_ini);

            // next start: new properties with their defaults, then the INI
            cls_eigenschaften l_dieser_lauf = cls_statics.p_eigenschaften;
            try
            {
                TestStart.p_v_eigenschaften_neu();
                cls_statics.p_eigenschaften.p_f_default_werte();
                cls_statics.p_eigenschaften.p_f_default_werte_eigene();
                cls_statics.p_eigenschaften.p_ini_datei = l_dieser_lauf.p_ini_datei;
                cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei = l_dieser_lauf.p_ini_blatt_einstellungen_datei;
                Assert.NotEqual(l_pdf, cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad);

                OptionsFixture.p_v_ini_lesen();

                Assert.Equal(l_pdf, cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad);
                Assert.Equal(l_csv, cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad);
                Assert.Equal(l_db_backup, cls_statics.p_eigenschaften.p_ini_datenbank_backup_ordner);
                Assert.Equal(pc_enum.xml_speichern_format.ZUGFeRD, cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format);
            }
            finally
            {
                cls_statics.p_eigenschaften = l_dieser_lauf;
            }
        }

        /// <summary>
        /// A folder that does not exist is not taken: the window keeps the folder it had.
        /// </summary>
        [Fact]
        public void Optionen_ungueltiges_Verzeichnis_wird_nicht_uebernommen()
        {
            string l_alt = cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner;
            List<string> l_meldungen = new List<string>();

            frm_optionen l_frm = pr_f_optionen_oeffnen();

            l_frm.BeginInvoke((MethodInvoker)delegate () { l_frm.p_tb_archiv_backup_ordner.Text = Path.Combine(pr_fixture.p_ordner, "gibt_es_nicht"); });
            Assert.True(pr_fixture.p_f_meldung_warten(m => m.Contains("Das angegebene Verzeichnis ist ungültig"), l_meldungen), string.Join(" / ", l_meldungen));
            Assert.True(TestStart.p_f_warten(() => (string)l_frm.Invoke((Func<string>)(() => l_frm.p_tb_archiv_backup_ordner.Text)) == l_alt));

            l_frm.Invoke((MethodInvoker)delegate () { l_frm.p_v_frm_close(); });
            Assert.True(TestStart.p_f_warten(() => l_frm.IsDisposed));
            Assert.Equal(l_alt, cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner);
            Assert.DoesNotContain(l_meldungen, m => m.Contains("Das neue Verzeichnis wurde registriert"));
        }

        /// <summary>
        /// Extras > Desktop Icon: the shortcut file on the desktop names the program's file.
        /// </summary>
        [Fact]
        public void Desktop_Verknuepfung_wird_mit_dem_Programmpfad_erstellt()
        {
            List<string> l_meldungen = new List<string>();
            string l_lnk = Path.Combine(pr_fixture.p_desktop, cls_statics.p_eigenschaften.p_programm_produkt_name + ".lnk");
            if (File.Exists(l_lnk)) { File.Delete(l_lnk); }

            OptionsFixture.p_v_menue(pr_fixture.p_frm_bedienung, "mnu_desktop_shortcut");

            Assert.True(pr_fixture.p_f_meldung_warten(m => m.Contains("wurde erfolgreich auf dem Desktop erstellt"), l_meldungen), string.Join(" / ", l_meldungen));
            Assert.True(File.Exists(l_lnk), "Die Verknüpfung fehlt: " + l_lnk);
            Assert.Contains(typeof(cls_rechnung).Assembly.Location, File.ReadAllText(l_lnk));

            // a second time: the program says the shortcut is there already
            OptionsFixture.p_v_menue(pr_fixture.p_frm_bedienung, "mnu_desktop_shortcut");
            Assert.True(pr_fixture.p_f_meldung_warten(m => m.Contains("Es existiert bereits eine Verknüpfung"), l_meldungen), string.Join(" / ", l_meldungen));
        }

        /// <summary>
        /// Extras > Explorer Kontextmenü hinzufügen / entfernen: the keys are in the registry after
        /// adding and gone after removing.
        /// </summary>
        [Fact]
        public void Explorer_Kontextmenue_hinzufuegen_und_entfernen()
        {
            List<string> l_meldungen = new List<string>();
            string l_key = "Software\\Classes\\Applications\\" + cls_statics.p_eigenschaften.p_programm_name + ".exe";
            bool l_xml_auto_file_vorher = Registry.CurrentUser.OpenSubKey("Software\\Classes\\xml_auto_file") != null;

            OptionsFixture.p_v_menue(pr_fixture.p_frm_bedienung, "mnu_registry_explorer_km_hinzufuegen");
            Assert.True(pr_fixture.p_f_meldung_warten(m => m.Contains("Die Registrierung wurde erfolgreich ausgeführt."), l_meldungen), string.Join(" / ", l_meldungen));
            using (RegistryKey l_command = Registry.CurrentUser.OpenSubKey(l_key + "\\shell\\open\\command"))
            {
                Assert.NotNull(l_command);
                Assert.Contains(cls_statics.p_eigenschaften.p_assembly.Location, Convert.ToString(l_command.GetValue(string.Empty)));
            }
            using (RegistryKey l_programm = Registry.CurrentUser.OpenSubKey(l_key))
            {
                Assert.Equal(cls_statics.p_eigenschaften.p_programm_produkt_name, Convert.ToString(l_programm.GetValue("FriendlyAppName")));
            }

            OptionsFixture.p_v_menue(pr_fixture.p_frm_bedienung, "mnu_registry_explorer_km_entfernen");
            Assert.True(pr_fixture.p_f_meldung_warten(m => m.Contains("Die Entfernung der Registrierung wurde erfolgreich ausgeführt."), l_meldungen), string.Join(" / ", l_meldungen));
            Assert.Null(Registry.CurrentUser.OpenSubKey(l_key));

            if (!l_xml_auto_file_vorher)
            {
                Registry.CurrentUser.DeleteSubKeyTree("Software\\Classes\\xml_auto_file", false);
            }
        }

        /// <summary>
        /// Hilfe > Info shows the program's name and version.
        /// </summary>
        [Fact]
        public void Info_zeigt_Programmname_und_Version()
        {
            List<string> l_meldungen = new List<string>();
            string l_version = FileVersionInfo.GetVersionInfo(typeof(cls_rechnung).Assembly.Location).FileVersion;
            Assert.False(string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_produkt_name));

            OptionsFixture.p_v_menue(pr_fixture.p_frm_bedienung, "mnu_info");

            Assert.True(pr_fixture.p_f_meldung_warten(m => m.Contains(" Programm: \t " + cls_statics.p_eigenschaften.p_programm_produkt_name) && m.Contains(" Version:  \t " + l_version), l_meldungen), string.Join(" / ", l_meldungen));
        }

        /// <summary>
        /// Hilfe > Dokumentation: the file the code opens ships in the program folder (in the test,
        /// the folder of the test build, where the build copies the program's files).
        /// </summary>
        [Fact]
        public void Dokumentation_liegt_im_Programmordner()
        {
            string l_datei = cls_hilfe.p_f_hilfe_datei_zu_hilfe_modus(pc_enum.hilfe_modus.index);
            string l_im_programmordner = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "doku", "index.html");

            OptionsFixture.p_v_menue(pr_fixture.p_frm_bedienung, "mnu_doku");

            Assert.Equal(Application.StartupPath + "\\doku\\index.html", l_datei);
            Assert.True(File.Exists(l_im_programmordner), "Die Dokumentation fehlt: " + l_im_programmordner);
            Assert.Contains("<h1>Dokumentation</h1>", File.ReadAllText(l_im_programmordner));
        }

        /// <summary>
        /// Hilfe > Auf Update prüfen ends in the program's message about the missing connection.
        /// </summary>
        [Fact]
        public void Update_Pruefung_meldet_fehlende_Verbindung()
        {
            List<string> l_meldungen = new List<string>();

            OptionsFixture.p_v_menue(pr_fixture.p_frm_bedienung, "mnu_update_check");

            Assert.True(pr_fixture.p_f_meldung_warten(m => m.Contains("Es konnte keine Verbindung zum Internet hergestellt werden."), l_meldungen), string.Join(" / ", l_meldungen));
        }

        /// <summary>
        /// ADMIN: log anzeigen shows the lines an earlier job logged (the update check logs its
        /// message).
        /// </summary>
        [Fact]
        public void Admin_Log_zeigt_Zeilen_eines_frueheren_Laufs()
        {
            List<string> l_meldungen = new List<string>();
            OptionsFixture.p_v_menue(pr_fixture.p_frm_bedienung, "mnu_update_check");
            Assert.True(pr_fixture.p_f_meldung_warten(m => m.Contains("Es konnte keine Verbindung"), l_meldungen));
            l_meldungen.Clear();

            OptionsFixture.p_v_menue(pr_fixture.p_frm_bedienung, "mnu_admin_log_anzeigen");

            Assert.True(pr_fixture.p_f_meldung_warten(m => m.Contains(" - Es konnte keine Verbindung zum Internet hergestellt werden."), l_meldungen), string.Join(" / ", l_meldungen));
        }

        /// <summary>
        /// ADMIN: Error log anzeigen shows the lines cls_fehler_loggen took from an earlier error.
        /// </summary>
        [Fact]
        public void Admin_Error_Log_zeigt_Zeilen_eines_frueheren_Fehlers()
        {
            List<string> l_meldungen = new List<string>();
            cls_fehler_loggen.p_f_meldung_loggen("Fehler eines früheren Laufs " + Process.GetCurrentProcess().Id, false);

            OptionsFixture.p_v_menue(pr_fixture.p_frm_bedienung, "mnu_admin_err_log_anzeigen");

            Assert.True(pr_fixture.p_f_meldung_warten(m => m.Contains(" - Fehler eines früheren Laufs " + Process.GetCurrentProcess().Id), l_meldungen), string.Join(" / ", l_meldungen));
        }

        /// <summary>
        /// Datei > Beenden closes the open e-invoices and the main window.
        /// </summary>
        [Fact]
        public void Beenden_schliesst_alle_Rechnungen_und_das_Hauptfenster()
        {
            frm_bedienung l_frm = null;
            string l_xml = Path.Combine(pr_f_ordner("beenden"), "rechnung.xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "options", "rechnung.xml"), l_xml, true);

            // a second main window counts as a second instance for the licence check of its Shown
            cls_statics.p_eigenschaften.p_laufende_programm_instanz = 2;
            // without the analysis module the viewer opens without the plausibility list first
            cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse = false;
            pr_fixture.p_frm_bedienung.Invoke((MethodInvoker)delegate ()
            {
                l_frm = new frm_bedienung();
                l_frm.Show();
            });
            Assert.True(TestStart.p_f_warten(() => l_frm.Visible));
            l_frm.Invoke((MethodInvoker)delegate () { cls_menue_funktionen.p_v_rechnung_analysieren(l_frm, l_xml); });
            Assert.True(TestStart.p_f_warten(() => cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Any(r => r.p_xml_datei == l_xml && r.p_frm_rechnung_02 != null && r.p_frm_rechnung_02.Visible)), "Die Rechnung wurde nicht angezeigt.");
            frm_rechnung l_viewer = cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.First(r => r.p_xml_datei == l_xml).p_frm_rechnung_02;

            try
            {
                // the open viewer leaves the main window usable, as a user's click needs
                Assert.True((bool)l_frm.Invoke((Func<bool>)(() => l_frm.Enabled)), "Das Hauptfenster ist gesperrt.");
                OptionsFixture.p_v_menue(l_frm, "mnu_beenden");

                Assert.True(TestStart.p_f_warten(() => l_frm.IsDisposed || !l_frm.Visible), "Das Hauptfenster wurde nicht geschlossen.");
                Assert.True(TestStart.p_f_warten(() => l_viewer.IsDisposed || !l_viewer.Visible), "Die Rechnung wurde nicht geschlossen.");
                Assert.Empty(cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02);
            }
            finally
            {
                cls_statics.p_eigenschaften.p_frm_bedienung_wird_geschlossen = false;
                cls_statics.p_eigenschaften.p_laufende_programm_instanz = 1;
                cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse = true;
            }
        }
    }
}
