// Tests of the Firebird database jobs: archive, search the archive, database info and backup.
// They need the Firebird server on localhost with the database alias "pelronor"
// (sh pelronor/db/firebird_setup.sh, run as root, sets it up and starts it).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace pelronor.Tests
{
    /// <summary>
    /// Shared set-up: settings from an INI file as cls_ini reads them, an empty archive,
    /// and two test invoices archived through the viewer's menu function.
    /// </summary>
    public class DatabaseFixture : IDisposable
    {
        internal string p_ordner;
        internal List<cls_rechnung> p_rechnungen = new List<cls_rechnung>();
        internal List<string> p_meldungen_archivieren = new List<string>();

        public DatabaseFixture()
        {
            p_ordner = Path.Combine(Path.GetTempPath(), "pelronor_db_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(p_ordner, "archiv"));
            Directory.CreateDirectory(Path.Combine(p_ordner, "archiv_bck"));
            Directory.CreateDirectory(Path.Combine(p_ordner, "db_bck"));

            p_meldungen_archivieren = DatabaseTests.p_f_mit_dialogen(pr_v_einrichten);
        }

        private void pr_v_einrichten()
        {
            DatabaseTests.p_v_einstellungen(p_ordner);

            // empty archive
            foreach (DataTable l_dt in cls_statics.p_eigenschaften.p_liste_aller_datenbank_tabellen)
            {
                Assert.True(cls_fb_code.p_f_fb_datenbank_schreiben("DELETE FROM \"" + l_dt.TableName + "\";", false), l_dt.TableName);
            }

            foreach (string l_datei in DatabaseTests.p_f_testrechnungen())
            {
                cls_rechnung l_rechnung = DatabaseTests.p_f_rechnung_laden(l_datei);
                p_rechnungen.Add(l_rechnung);

                // viewer menu "Archivieren"
                frm_rechnung l_frm = new frm_rechnung();
                l_frm.p_rechnung_02 = l_rechnung;
                ToolStripMenuItem l_tsmi = new ToolStripMenuItem("Archivieren") { Tag = l_frm };
                cls_menue_funktionen.p_v_archivieren(l_tsmi);
                l_frm.Dispose();
            }
        }

        public void Dispose()
        {
            cls_fb_code.p_f_fb_db_schliessen();
            try { Directory.Delete(p_ordner, true); } catch (Exception) { }
        }
    }

    public class DatabaseTests : IClassFixture<DatabaseFixture>
    {
        private readonly DatabaseFixture pr_fixture;

        public DatabaseTests(DatabaseFixture l_fixture)
        {
            pr_fixture = l_fixture;
            p_f_mit_dialogen(() => p_v_einstellungen(pr_fixture.p_ordner));
        }

        #region helpers

        private static readonly object pr_sperre = new object();

        /// <summary>
        /// The start of cls_ablauf.p_f_app_start with the INI file in the test folder (the database settings
        /// as cls_ini reads them), then the database step of the start ("Datenbank anschliessen und pruefen"); German culture as on
        /// the users' machines.
        /// </summary>
        internal static void p_v_einstellungen(string l_ordner)
        {
            lock (pr_sperre)
            {
                TestStart.p_v_kultur_de();
                TestStart.p_v_bis_zur_lizenzpruefung();

                // the archive folders as the options take them: cls_dateisystem.p_f_ordner_namen_korrektur resolves
                // %variables%, drive and relative paths (the database backup folder is used as written)
                Environment.SetEnvironmentVariable("PELRONOR_DB_TEST", l_ordner);
                cls_statics.p_eigenschaften.p_ini_datei = Path.Combine(l_ordner, "pelronor.ini");
                File.WriteAllText(cls_statics.p_eigenschaften.p_ini_datei,
                    "[Parameter]\r\n" +
                    "ServerTyp=Default\r\n" +
                    "DataSource=localhost\r\n" +
                    "DatenbankOrdner={pelronor}\r\n" +
                    "DatenbankBackupOrdner=" + Path.Combine(l_ordner, "db_bck") + "\r\n" +
                    "ArchivOrdner=%PELRONOR_DB_TEST%/archiv\r\n" +
                    "ArchivBackupOrdner=%PELRONOR_DB_TEST%/archiv_bck\r\n");
                cls_statics.p_eigenschaften.p_ini_file = cls_ini.p_f_ini_auswerten_v4(cls_statics.p_eigenschaften.p_ini_datei);
                Assert.NotNull(cls_statics.p_eigenschaften.p_ini_file);
                cls_statics.p_eigenschaften.p_laufende_programm_instanz = 1;
                cls_statics.p_eigenschaften.p_stop = false;

                Assert.True(cls_fb_code.p_f_fb_db_auslesen(true), "Datenbank anschliessen (Server auf localhost, Alias pelronor)");
                cls_statics.p_eigenschaften.p_stop = false;
            }
        }

        /// <summary>the hand-made test invoices (two of them)</summary>
        internal static List<string> p_f_testrechnungen()
        {
            string l_ordner = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "zugferd");
            List<string> l_dateien = Directory.GetFiles(l_ordner, "*.xml").OrderBy(l_d => l_d).Take(2).ToList();
            Assert.Equal(2, l_dateien.Count);
            return l_dateien;
        }

        /// <summary>loads an invoice as the viewer does (without showing it)</summary>
        internal static cls_rechnung p_f_rechnung_laden(string l_datei)
        {
            cls_rechnung l_rechnung = new cls_rechnung();
            Assert.True(l_rechnung.p_f_initialisieren(pc_enum.ausfuehrung_modus.oeffnen, l_datei), "initialisieren " + l_datei);
            Assert.True(l_rechnung.p_f_analysieren(true, false), "analysieren " + l_datei);
            return l_rechnung;
        }

        internal static cls_BG_00_INVOICE p_f_invoice(cls_rechnung l_rechnung)
        {
            if (l_rechnung.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd) return l_rechnung.p_zugferd.p_BG_00_INVOICE;
            return l_rechnung.p_xrechnung.p_BG_00_INVOICE;
        }

        /// <summary>
        /// runs an action and closes every modal dialog it shows on this thread (message boxes),
        /// returning the texts the dialogs showed
        /// </summary>
        internal static List<string> p_f_mit_dialogen(Action l_aktion)
        {
            List<string> l_texte = new List<string>();
            using (System.Windows.Forms.Timer l_timer = new System.Windows.Forms.Timer())
            {
                l_timer.Interval = 50;
                l_timer.Tick += (l_s, l_e) =>
                {
                    foreach (Form l_form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!l_form.InvokeRequired)
                        {
                            if (!l_form.Modal || !l_form.Visible) continue;
                            l_texte.Add(pr_f_texte(l_form));
                            l_form.DialogResult = DialogResult.OK;
                            l_form.Close();
                        }
                        else if (l_form.GetType().Name.StartsWith("frm_msgbox") && !l_form.IsDisposed)
                        {
                            // a message box of a window that runs in its own thread (search windows)
                            Form l_box = l_form;
                            l_box.BeginInvoke(new Action(() =>
                            {
                                if (!l_box.Visible || !l_box.Modal) return;
                                l_texte.Add(pr_f_texte(l_box));
                                l_box.DialogResult = DialogResult.OK;
                                l_box.Close();
                            }));
                        }
                    }
                };
                l_timer.Start();
                l_aktion();
                l_timer.Stop();
            }
            return l_texte;
        }

        private static string pr_f_texte(Control l_control)
        {
            string l_text = l_control.Text ?? string.Empty;
            // the message texts cls_msgbox hands to the message box
            foreach (string l_name in new[] { "p_tb_anzeigetext", "p_lbl_meldung", "p_rtb_meldung", "p_meldung" })
            {
                PropertyInfo l_property = l_control.GetType().GetProperty(l_name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (l_property != null && l_property.PropertyType == typeof(string)) l_text += "\n" + l_property.GetValue(l_control);
            }
            foreach (Control l_kind in l_control.Controls) l_text += "\n" + pr_f_texte(l_kind);
            return l_text;
        }

        private static T pr_f_feld<T>(object l_objekt, string l_name)
        {
            FieldInfo l_feld = l_objekt.GetType().GetField(l_name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            Assert.NotNull(l_feld);
            return (T)l_feld.GetValue(l_objekt);
        }

        private static DataTable pr_f_archiv()
        {
            return cls_fb_code.p_f_fb_db_daten_auslesen("SELECT * FROM \"ARCHIV\" ORDER BY \"invoice_id\";", false);
        }

        /// <summary>
        /// opens the search window through the menu function (Datei > Suchen, own thread) and waits for it until its Load has
        /// run: Mono raises Load inside CreateHandle, with the handle created and the window visible, and marks the window's
        /// thread (InvokeRequired) only afterwards; before that the dialog closer of p_f_mit_dialogen would take it for a
        /// dialog of its own thread and close it in the middle of Load
        /// </summary>
        private static frm_suche_02 pr_f_suchfenster_oeffnen()
        {
            cls_statics.p_eigenschaften.p_frm_suche_02 = null;
            cls_menue_funktionen.p_v_suchen();
            frm_suche_02 l_frm = null;
            Assert.True(TestStart.p_f_warten(() => (l_frm = cls_statics.p_eigenschaften.p_frm_suche_02) != null && l_frm.IsHandleCreated && l_frm.Visible && l_frm.InvokeRequired, 60000), "Das Suchfenster wurde nicht geöffnet.");
            return l_frm;
        }

        /// <summary>runs an action on the thread of the search window (with a time limit, so a dialog there cannot hang the test)</summary>
        private static T pr_f_im_suchfenster<T>(frm_suche_02 l_frm, Func<T> l_aktion)
        {
            IAsyncResult l_ergebnis = null;
            p_f_mit_dialogen(() =>
            {
                l_ergebnis = l_frm.BeginInvoke(l_aktion);
                pr_v_warten(l_ergebnis, "Das Suchfenster antwortet nicht.");
            });
            return (T)l_frm.EndInvoke(l_ergebnis);
        }

        /// <summary>types into one criteria box (the others emptied) and clicks "Suchen"; returns the rows found</summary>
        private static List<string> pr_f_suchen(frm_suche_02 l_frm, string l_textbox, string l_text)
        {
            return pr_f_im_suchfenster(l_frm, () =>
            {
                pr_f_feld<TextBox>(l_frm, "tb_rechnungsnr_bt_1").Text = string.Empty;
                pr_f_feld<TextBox>(l_frm, "tb_verkaeufer_name").Text = string.Empty;
                pr_f_feld<TextBox>(l_frm, l_textbox).Text = l_text;
                // what a click on "Suchen" runs
                l_frm.GetType().GetMethod("pr_v_btn_suchen_click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(l_frm, new object[] { pr_f_feld<Button>(l_frm, "btn_suchen"), EventArgs.Empty });
                return pr_f_zeilen(l_frm);
            });
        }

        private static void pr_v_suchfenster_schliessen(frm_suche_02 l_frm)
        {
            pr_f_im_suchfenster(l_frm, () => { l_frm.p_v_frm_schliessen(); return true; });
        }

        /// <summary>waits for work in another window's thread while this thread goes on handling its messages</summary>
        private static void pr_v_warten(IAsyncResult l_ergebnis, string l_meldung)
        {
            DateTime l_ende = DateTime.Now.AddSeconds(120);
            while (!l_ergebnis.IsCompleted && DateTime.Now < l_ende)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(l_ergebnis.IsCompleted, l_meldung);
        }

        private static List<string> pr_f_zeilen(frm_suche_02 l_frm)
        {
            List<string> l_zeilen = new List<string>();
            foreach (DataGridViewRow l_row in l_frm.dgv.Rows)
            {
                if (l_row.IsNewRow) continue;
                l_zeilen.Add(string.Join("|", l_row.Cells.Cast<DataGridViewCell>().Select(l_c => Convert.ToString(l_c.Value))));
            }
            return l_zeilen;
        }

        #endregion

        [Fact]
        public void Archivieren_legt_beide_Rechnungen_im_Archiv_und_in_den_Ordnern_ab()
        {
            DataTable l_archiv = pr_f_archiv();
            Assert.Equal(2, l_archiv.Rows.Count);
            Assert.Contains(pr_fixture.p_meldungen_archivieren, l_m => l_m.Contains("erfolgreich archiviert"));

            for (int l_i = 0; l_i < 2; l_i++)
            {
                cls_BG_00_INVOICE l_invoice = p_f_invoice(pr_fixture.p_rechnungen[l_i]);
                object l_anzahl = cls_fb_code.p_f_fb_wert_auslesen(
                    "SELECT COUNT(*) FROM \"INVOICE\" WHERE \"invoice_number\" = @nr AND \"invoice_id\" = @id;",
                    new Dictionary<string, object> { { "@nr", l_invoice.invoice_number.identifier }, { "@id", l_invoice.p_invoice_id } });
                Assert.Equal(1L, Convert.ToInt64(l_anzahl));

                // the archived copy of the XML file, in the archive and in the archive backup
                string l_archive_file = Convert.ToString(l_archiv.Rows[l_i]["archive_file"]);
                Assert.True(File.Exists(cls_dateisystem.p_f_ordner_namen_korrektur(cls_statics.p_eigenschaften.p_ini_archiv_ordner, pc_enum.dateisystem_modus.ordner) + "\\" + l_archive_file), l_archive_file);
                Assert.True(File.Exists(cls_dateisystem.p_f_ordner_namen_korrektur(cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner, pc_enum.dateisystem_modus.ordner) + "\\" + l_archive_file), l_archive_file);
            }
        }

        [Fact]
        public void Archivieren_derselben_Rechnung_meldet_bereits_archiviert_und_legt_nichts_neu_an()
        {
            cls_rechnung l_rechnung = p_f_rechnung_laden(p_f_testrechnungen()[0]);
            bool l_ok = false;
            List<string> l_meldungen = p_f_mit_dialogen(() => l_ok = new cls_fb_archivieren(l_rechnung).p_f_archivieren(true));

            Assert.True(l_ok);
            Assert.Contains(l_meldungen, l_m => l_m.Contains("bereits archiviert"));
            Assert.Equal(2, pr_f_archiv().Rows.Count);
        }

        [Fact]
        public void Suche_findet_jede_Rechnung_nach_Nummer_und_Verkaeufer_oeffnet_und_speichert_sie()
        {
            cls_statics.p_eigenschaften.p_frm_bedienung = new frm_bedienung();
            IntPtr l_handle = cls_statics.p_eigenschaften.p_frm_bedienung.Handle;
            frm_suche_02 l_frm = pr_f_suchfenster_oeffnen();

            foreach (cls_rechnung l_rechnung in pr_fixture.p_rechnungen)
            {
                cls_BG_00_INVOICE l_invoice = p_f_invoice(l_rechnung);
                string l_nummer = l_invoice.invoice_number.identifier;
                string l_verkaeufer = l_invoice.BG_04_SELLER.name;

                List<string> l_zeilen = pr_f_suchen(l_frm, "tb_rechnungsnr_bt_1", l_nummer);
                Assert.Single(l_zeilen);
                Assert.Contains(l_nummer, l_zeilen[0]);

                l_zeilen = pr_f_suchen(l_frm, "tb_verkaeufer_name", l_verkaeufer);
                Assert.Contains(l_zeilen, l_z => l_z.Contains(l_nummer) && l_z.Contains(l_verkaeufer));

                // open the found invoice in the viewer
                int l_geladen = cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Count;
                bool l_geoeffnet = pr_f_im_suchfenster(l_frm, () =>
                {
                    DataGridViewRow l_row = l_frm.dgv.Rows.Cast<DataGridViewRow>().First(l_r => !l_r.IsNewRow && Convert.ToString(l_r.Cells[1].Value) == l_nummer);
                    l_frm.dgv.ClearSelection();
                    l_frm.dgv.CurrentCell = l_row.Cells[0];
                    l_row.Cells[0].Selected = true;
                    return l_frm.p_f_rechnung_oeffnen();
                });
                Assert.True(l_geoeffnet);
                Assert.Equal(l_geladen + 1, cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Count);
                cls_rechnung l_offen = cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Last();
                Assert.Equal(l_nummer, p_f_invoice(l_offen).invoice_number.identifier);

                // the viewer shows it in its own thread; close it as its menu "Schliessen" does, in that thread (its closing calls
                // back into frm_bedienung's thread, this one, which therefore goes on handling messages; p_v_schliessen(null) from
                // here is for the program's end only and would wait on the viewer while the viewer waits on this thread)
                TestStart.p_f_warten(() => l_offen.p_frm_rechnung_02 != null && l_offen.p_frm_rechnung_02.IsHandleCreated && l_offen.p_frm_rechnung_02.InvokeRequired, 60000);
                pr_v_warten(l_offen.p_frm_rechnung_02.BeginInvoke(new Action(l_offen.p_frm_rechnung_02.p_v_schliessen)), "Der Viewer schließt nicht.");

                // save it as a file: in the save dialog (Mono's own form, modal in the search window's thread) the target is typed in and accepted
                string l_ziel = Path.Combine(pr_fixture.p_ordner, "gespeichert_" + l_nummer + ".xml");
                Assert.True(pr_f_im_suchfenster(l_frm, () => pr_f_mit_speicherdialog(l_ziel, l_frm.p_f_rechnung_speichern_unter)));
                Assert.Contains(l_nummer, File.ReadAllText(l_ziel));
            }

            pr_v_suchfenster_schliessen(l_frm);
        }

        [Fact]
        public void Suche_ohne_Treffer_meldet_keine_Rechnungen_gefunden()
        {
            frm_suche_02 l_frm = pr_f_suchfenster_oeffnen();

            Assert.Empty(pr_f_suchen(l_frm, "tb_rechnungsnr_bt_1", "GIBT-ES-NICHT-4711"));
            Assert.Equal("Es wurden keine E-Rechnungen gefunden.", pr_f_im_suchfenster(l_frm, () => pr_f_feld<Label>(l_frm, "lbl_meldung").Text));

            pr_v_suchfenster_schliessen(l_frm);
        }

        /// <summary>waits until a window of the type is shown and loaded (the database search opens in its own thread; see pr_f_suchfenster_oeffnen)</summary>
        private static T pr_f_fenster_abwarten<T>() where T : Form
        {
            DateTime l_ende = DateTime.Now.AddSeconds(60);
            while (DateTime.Now < l_ende)
            {
                Application.DoEvents();
                T l_frm = Application.OpenForms.OfType<T>().FirstOrDefault(l_f => l_f.IsHandleCreated && l_f.Visible && l_f.InvokeRequired);
                if (l_frm != null) return l_frm;
                Thread.Sleep(100);
            }
            Assert.Fail(typeof(T).Name + " wurde nicht geöffnet.");
            return null;
        }

        /// <summary>
        /// Runs l_aktion in this thread while a timer of this thread confirms the program's messages, types l_ziel
        /// into the save dialog (Mono's own form, modal in this thread) and accepts it.
        /// </summary>
        private static bool pr_f_mit_speicherdialog(string l_ziel, Func<bool> l_aktion)
        {
            using (System.Windows.Forms.Timer l_timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                l_timer.Tick += (l_s, l_e) =>
                {
                    Form l_dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(l_f => l_f.Modal && l_f.Visible && !l_f.InvokeRequired);
                    if (l_dialog == null) return;
                    if (l_dialog.GetType().Assembly != typeof(Form).Assembly) { l_dialog.DialogResult = DialogResult.OK; return; }
                    l_timer.Stop();
                    CreateTests.p_f_suchen(l_dialog, l_c => l_c.GetType() == typeof(ComboBox) && ((ComboBox)l_c).DropDownStyle != ComboBoxStyle.DropDownList).Text = l_ziel;
                    ((Button)l_dialog.AcceptButton).PerformClick();
                    l_timer.Start();
                };
                l_timer.Start();
                return l_aktion();
            }
        }

        /// <summary>
        /// in the invoice form: the database search of the selected tab, then the row whose column has the value
        /// is taken over ("Übernehmen") in the search window's thread
        /// </summary>
        private static void pr_v_aus_datenbank_uebernehmen(frm_rechnung_erstellen l_frm, TabPage l_tab, string l_spalte, string l_wert)
        {
            l_frm.p_tabs.SelectedTab = l_tab;
            Application.DoEvents();
            Assert.True(cls_db_suche_zur_befuellung.p_f_db_suche(l_frm));

            frm_datenbank_suche l_suche = pr_f_fenster_abwarten<frm_datenbank_suche>();
            IAsyncResult l_ergebnis = null;
            List<string> l_meldungen = p_f_mit_dialogen(() =>
            {
                l_ergebnis = l_suche.BeginInvoke(new Func<bool>(() =>
                {
                    DataGridView l_dgv = pr_f_feld<DataGridView>(l_suche, "uc_dgv");
                    DataGridViewRow l_row = l_dgv.Rows.Cast<DataGridViewRow>().First(l_r => !l_r.IsNewRow && Convert.ToString(((DataRowView)l_r.DataBoundItem).Row[l_spalte]) == l_wert);
                    l_dgv.ClearSelection();
                    l_dgv.CurrentCell = l_row.Cells[0];
                    l_row.Selected = true;
                    return (bool)l_suche.GetType().GetMethod("pr_f_uebernehmen", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(l_suche, null);
                }));
                pr_v_warten(l_ergebnis, "Die Datenbank Suche antwortet nicht.");
            });
            Assert.True((bool)l_suche.EndInvoke(l_ergebnis), string.Join(" / ", l_meldungen));
            l_suche.BeginInvoke(new Action(() => l_suche.Close()));
            // the next search must not take this window for its own: wait until its thread has disposed it
            TestStart.p_f_warten(() => l_suche.IsDisposed, 60000);
        }

        [Fact]
        public void Firma_und_Artikel_aus_der_Datenbank_befuellen_die_Rechnung_und_die_Zeile()
        {
            cls_BG_00_INVOICE l_archiviert = p_f_invoice(pr_fixture.p_rechnungen[0]);
            string l_verkaeufer = l_archiviert.BG_04_SELLER.name;
            string l_artikel = l_archiviert.p_liste_BG_25_INVOICE_LINES[0].BG_31_INVOICE_LINE_ITEM_INFORMATION.name;

            // the search table names its columns by their headings
            string l_spalte_name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["name"];

            frm_rechnung_erstellen l_frm = new frm_rechnung_erstellen(null);
            l_frm.Show();
            Application.DoEvents();

            // company: the seller tab's database search fills the seller of the new invoice
            pr_v_aus_datenbank_uebernehmen(l_frm, l_frm.p_tabpage_BG_04_SELLER, l_spalte_name, l_verkaeufer);
            Assert.Equal(l_verkaeufer, l_frm.p_BG_00_INVOICE.BG_04_SELLER.name);
            Assert.Equal(l_archiviert.BG_04_SELLER.BG_POSTAL_ADDRESS.city, l_frm.p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.city);
            // a seller with an identifier: shown and ticked as "neu von" does
            cls_BG_99_COMPANY l_mit_kennung = p_f_invoice(pr_fixture.p_rechnungen[1]).BG_04_SELLER;
            pr_v_aus_datenbank_uebernehmen(l_frm, l_frm.p_tabpage_BG_04_SELLER, l_spalte_name, l_mit_kennung.name);
            Assert.True(l_frm.p_trv.Nodes["cls_BG_04_SELLER"].Nodes["identifier"].Checked);
            Assert.Equal(l_mit_kennung.p_liste_identifier[0].identifier, CreateTests.p_f_suchen(l_frm.p_tabpage_BG_04_SELLER, l_c => l_c.Name == "tb_identifier").Text);
            pr_v_aus_datenbank_uebernehmen(l_frm, l_frm.p_tabpage_BG_07_BUYER, l_spalte_name, l_archiviert.BG_07_BUYER.name);

            // saved as XRechnung (messages confirmed, the save dialog given the path) the file holds what the database filled in
            string l_ziel = Path.Combine(pr_fixture.p_ordner, "aus_datenbank.xml");
            Assert.True(pr_f_mit_speicherdialog(l_ziel, () => cls_rechnung_erstellen.p_f_rechnung_erstellen_v1(l_frm, pc_enum.xml_speichern_format.XRechnung)));
            string l_xml = File.ReadAllText(l_ziel);
            foreach (string l_wert in new[] { l_mit_kennung.electronic_address.identifier, l_mit_kennung.legal_registration_identifier.identifier,
                l_mit_kennung.p_liste_identifier[0].identifier, l_mit_kennung.BG_POSTAL_ADDRESS.address_line_1, l_archiviert.BG_07_BUYER.BG_POSTAL_ADDRESS.address_line_1, l_archiviert.BG_07_BUYER.BG_POSTAL_ADDRESS.address_line_2 })
            {
                Assert.False(string.IsNullOrEmpty(l_wert));
                Assert.Contains(l_wert, l_xml);
            }

            // article: the line tab's database search opens the line dialog with the article
            pr_v_aus_datenbank_uebernehmen(l_frm, l_frm.p_tabpage_BG_25_INVOICE_LINE, l_spalte_name, l_artikel);
            frm_dgv_zeile l_zeile = pr_f_fenster_abwarten<frm_dgv_zeile>();
            Assert.Equal(l_artikel, l_zeile.p_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.name);
            l_zeile.BeginInvoke(new Action(() => l_zeile.Close()));

            l_frm.Close();
            l_frm.Dispose();
        }

        [Fact]
        public void Datenbank_Info_zeigt_die_Werte_der_Datenbank()
        {
            List<string> l_meldungen = p_f_mit_dialogen(() => cls_menue_funktionen.p_v_datenbank_info());

            string l_info = l_meldungen.FirstOrDefault(l_m => l_m.Contains("ODS Version"));
            Assert.NotNull(l_info);
            Assert.Contains("Server Version: ", l_info);
            Assert.Contains("Seitengröße: 16384 Byte", l_info);
            Assert.Contains("Archivierte E-Rechnungen: 2", l_info);
        }

        [Fact]
        public void Datenbank_Backup_schreibt_eine_Backup_Datei_in_den_Backup_Ordner()
        {
            List<string> l_meldungen = p_f_mit_dialogen(() => cls_menue_funktionen.p_v_datenbank_backup_erstellen());

            string l_meldung = l_meldungen.FirstOrDefault(l_m => l_m.Contains("erfolgreich erstellt"));
            Assert.NotNull(l_meldung);
            string l_datei = l_meldung.Split('\n').Select(l_z => l_z.Trim()).First(l_z => l_z.EndsWith(".fbk"));
            Assert.StartsWith(Path.Combine(pr_fixture.p_ordner, "db_bck"), l_datei);
            Assert.True(new FileInfo(l_datei).Length > 0);
        }

        [Fact]
        public void Lange_Namen_werden_gekuerzt_und_nur_gemeldet_wenn_sie_danach_nicht_mehr_eindeutig_sind()
        {
            DataTable l_dt = new DataTable("T");
            l_dt.Columns.Add("sum_of_charges_on_document_level");
            l_dt.Columns.Add("total_vat_amount_in_account_curr");
            List<string> l_liste = new List<string>();
            cls_fb_code.p_f_pruefung_lange_spaltennamen(l_liste, l_dt);
            Assert.Empty(l_liste);

            l_dt.Columns.Add("total_vat_amount_in_account_curr_2");
            cls_fb_code.p_f_pruefung_lange_spaltennamen(l_liste, l_dt);
            Assert.Equal(new[] { "T.total_vat_amount_in_account_curr", "T.total_vat_amount_in_account_curr_2" }, l_liste);

            // the 40-character table name and 32-character column reach Firebird 3 cut to 31 characters
            Assert.True(cls_fb_code.p_f_fb_datenbank_schreiben(
                "INSERT INTO \"SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS\" (\"invoice_id\", \"city\") VALUES (-1, 'Text mit \"\"x\"\" und ''y''');", false));
            Assert.Equal("Text mit \"\"x\"\" und 'y'", Convert.ToString(cls_fb_code.p_f_fb_wert_auslesen(
                "SELECT \"city\" FROM \"SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS\" WHERE \"invoice_id\" = -1;")));
            Assert.True(cls_fb_code.p_f_fb_datenbank_schreiben("DELETE FROM \"SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS\" WHERE \"invoice_id\" = -1;", false));
        }

        [Fact]
        public void Suche_nach_Rechnungsdatum_findet_nur_die_Rechnungen_im_Zeitraum()
        {
            frm_suche_02 l_frm = pr_f_suchfenster_oeffnen();

            // the range as a pick in the calendar sets it (Mono raises ValueChanged only): the fixture's invoices are of 30.11.2026 and 27.11.2026
            pr_f_im_suchfenster(l_frm, () => pr_f_feld<DateTimePicker>(l_frm, "dtp_von").Value = new DateTime(2026, 11, 1));
            pr_f_im_suchfenster(l_frm, () => pr_f_feld<DateTimePicker>(l_frm, "dtp_bis").Value = new DateTime(2026, 11, 28));
            List<string> l_zeilen = pr_f_suchen(l_frm, "tb_rechnungsnr_bt_1", string.Empty);
            Assert.Single(l_zeilen);
            Assert.Contains(p_f_invoice(pr_fixture.p_rechnungen[1]).invoice_number.identifier, l_zeilen[0]);

            // von and bis on the invoice date of the fixture's second invoice (27.11.2026): the range includes its boundary days
            pr_f_im_suchfenster(l_frm, () => pr_f_feld<DateTimePicker>(l_frm, "dtp_von").Value = new DateTime(2026, 11, 27));
            pr_f_im_suchfenster(l_frm, () => pr_f_feld<DateTimePicker>(l_frm, "dtp_bis").Value = new DateTime(2026, 11, 27));
            l_zeilen = pr_f_suchen(l_frm, "tb_rechnungsnr_bt_1", string.Empty);
            Assert.Single(l_zeilen);
            Assert.Contains(p_f_invoice(pr_fixture.p_rechnungen[1]).invoice_number.identifier, l_zeilen[0]);

            pr_v_suchfenster_schliessen(l_frm);
        }

        [Fact]
        public void Archivieren_das_scheitert_hinterlaesst_keine_Rechnung_und_keine_Dateien()
        {
            string l_archiv = Path.Combine(pr_fixture.p_ordner, "archiv");
            string l_backup = Path.Combine(pr_fixture.p_ordner, "archiv_bck");
            long l_id = Convert.ToInt64(cls_fb_code.p_f_fb_wert_auslesen("SELECT COALESCE(MAX(\"ID\"), 0) + 1 FROM \"INVOICE\";"));
            Func<long> l_zeilen = () => cls_statics.p_eigenschaften.p_liste_aller_datenbank_tabellen.Cast<DataTable>().Sum(l_dt => Convert.ToInt64(cls_fb_code.p_f_fb_wert_auslesen(
                "SELECT COUNT(*) FROM \"" + l_dt.TableName + "\" WHERE \"invoice_id\" = @id;", new Dictionary<string, object> { { "@id", l_id } })));

            // a new invoice whose line has a description longer than a column of the archive can take (Firebird, UTF8: 8191 characters):
            // writing the line fails after the invoice row, its seller and the copies of the XML file were made
            cls_rechnung l_rechnung = p_f_rechnung_laden(p_f_testrechnungen()[1]);
            p_f_invoice(l_rechnung).invoice_number.identifier = "LANG-1";
            p_f_invoice(l_rechnung).p_liste_BG_25_INVOICE_LINES[0].BG_31_INVOICE_LINE_ITEM_INFORMATION.description = new string('x', 9000);
            bool l_ok = true;
            p_f_mit_dialogen(() => l_ok = new cls_fb_archivieren(l_rechnung).p_f_archivieren(true));
            Assert.False(l_ok);
            // nothing of it is left, so a new try is not taken for "already archived"
            Assert.Equal(0L, l_zeilen());
            Assert.Empty(Directory.GetFiles(l_archiv, l_id + ".xml", SearchOption.AllDirectories));
            Assert.Empty(Directory.GetFiles(l_backup, l_id + ".xml", SearchOption.AllDirectories));
            p_f_mit_dialogen(() => l_ok = cls_fb_code.p_f_rechnung_bereits_gespeichert(l_rechnung));
            Assert.False(l_ok);

            // a new invoice whose copy would overwrite a file in the archive (as after the restore of an older database backup): archiving stops
            l_rechnung = p_f_rechnung_laden(p_f_testrechnungen()[1]);
            p_f_invoice(l_rechnung).invoice_number.identifier = "BELEGT-1";
            string l_belegt = Path.Combine(l_archiv, Convert.ToString(p_f_invoice(l_rechnung).bits_invoice_issue_date_date.Year), l_id + ".xml");
            Directory.CreateDirectory(Path.GetDirectoryName(l_belegt));
            File.WriteAllText(l_belegt, "belegt");
            l_ok = true;
            List<string> l_meldungen = p_f_mit_dialogen(() => l_ok = new cls_fb_archivieren(l_rechnung).p_f_archivieren(true));
            Assert.Equal("belegt", File.ReadAllText(l_belegt));
            File.Delete(l_belegt);
            Assert.False(l_ok);
            Assert.DoesNotContain(l_meldungen, l_m => l_m.Contains("erfolgreich archiviert"));
            Assert.Equal(0L, l_zeilen());
            Assert.Equal(2, pr_f_archiv().Rows.Count);
        }

        [Fact]
        public void Oeffnen_ohne_Archivdatei_rekonstruiert_jedes_Konto_mit_seiner_IBAN()
        {
            cls_rechnung l_rechnung = p_f_rechnung_laden(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "database", "ubl_rekonstruktion.xml"));
            cls_BG_00_INVOICE l_invoice = p_f_invoice(l_rechnung);
            // a second account beside the file's one (BG-17 may repeat)
            cls_BG_17_CREDIT_TRANSFER l_zweites_konto = new cls_BG_17_CREDIT_TRANSFER(l_rechnung) { account_name = "Büro Möller Handels GmbH" };
            l_zweites_konto.account_identifier.identifier = "DE89370400440532013000";
            l_zweites_konto.service_provider_identifier.identifier = "COBADEFFXXX";
            l_invoice.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS.Add(l_zweites_konto);
            bool l_ok = false;
            p_f_mit_dialogen(() => l_ok = new cls_fb_archivieren(l_rechnung).p_f_archivieren(true));
            Assert.True(l_ok);
            Dictionary<string, object> l_id = new Dictionary<string, object> { { "@id", l_invoice.p_invoice_id } };
            try
            {
                // the archived file is gone: the program rebuilds the invoice from the database
                string l_archive_file = Convert.ToString(cls_fb_code.p_f_fb_wert_auslesen("SELECT \"archive_file\" FROM \"ARCHIV\" WHERE \"invoice_id\" = @id;", l_id));
                File.Delete(cls_dateisystem.p_f_ordner_namen_korrektur(cls_statics.p_eigenschaften.p_ini_archiv_ordner, pc_enum.dateisystem_modus.ordner) + "\\" + l_archive_file);

                cls_statics.p_eigenschaften.p_frm_bedienung = new frm_bedienung();
                IntPtr l_handle = cls_statics.p_eigenschaften.p_frm_bedienung.Handle;
                frm_suche_02 l_frm = pr_f_suchfenster_oeffnen();
                Assert.Single(pr_f_suchen(l_frm, "tb_rechnungsnr_bt_1", "2026-11-0816"));
                Assert.True(pr_f_im_suchfenster(l_frm, () =>
                {
                    l_frm.dgv.ClearSelection();
                    l_frm.dgv.CurrentCell = l_frm.dgv.Rows[0].Cells[0];
                    l_frm.dgv.Rows[0].Cells[0].Selected = true;
                    return l_frm.p_f_rechnung_oeffnen();
                }));
                frm_rechnung l_viewer = null;
                Assert.True(TestStart.p_f_warten(() => (l_viewer = Application.OpenForms.OfType<frm_rechnung>().FirstOrDefault(l_f => l_f.p_rechnung_02 != null
                    && p_f_invoice(l_f.p_rechnung_02) != null && p_f_invoice(l_f.p_rechnung_02).invoice_number.identifier == "2026-11-0816" && l_f.IsHandleCreated && l_f.InvokeRequired)) != null, 60000), "Die Rechnung wurde nicht rekonstruiert.");
                List<cls_BG_17_CREDIT_TRANSFER> l_konten = p_f_invoice(l_viewer.p_rechnung_02).BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS;
                pr_v_warten(l_viewer.BeginInvoke(new Action(l_viewer.p_v_schliessen)), "Der Viewer schließt nicht.");
                pr_v_suchfenster_schliessen(l_frm);

                Assert.Equal(new[] { "DE75512108001245126199", "DE89370400440532013000" }, l_konten.Select(l_k => l_k.account_identifier.identifier));
                Assert.Equal(new[] { "SOGEDEFFXXX", "COBADEFFXXX" }, l_konten.Select(l_k => l_k.service_provider_identifier.identifier));
            }
            finally
            {
                foreach (DataTable l_dt in cls_statics.p_eigenschaften.p_liste_aller_datenbank_tabellen)
                {
                    if (l_dt.Columns.Contains("invoice_id")) { cls_fb_code.p_f_fb_datenbank_schreiben("DELETE FROM \"" + l_dt.TableName + "\" WHERE \"invoice_id\" = @id;", l_id, false); }
                }
                foreach (string l_kopie in Directory.GetFiles(pr_fixture.p_ordner, l_invoice.p_invoice_id + ".xml", SearchOption.AllDirectories)) { File.Delete(l_kopie); }
            }
        }
    }
}
