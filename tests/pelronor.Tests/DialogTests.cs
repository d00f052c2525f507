// Tests for the line dialog frm_dgv_zeile (invoice line, document allowance), the plausibility list that stays open
// (cls_thread_frm_dgv_plausibilitaetspruefung) and the save format dialog
// frm_rechnung_speichern_optionen. The invoice form runs on its own thread as the program opens it,
// the line dialog on the thread cls_thread_frm_dgv_zeile starts; the test drives both through their
// controls with BeginInvoke, and a watcher thread answers the other dialogs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ns_bits_controls;
using Xunit;

namespace pelronor.Tests
{
    /// <summary>
    /// Drives the invoice form and its line dialog through their real controls in German culture,
    /// then checks the bound invoice model, the grids the form draws, the plausibility lists and
    /// the XML files written. Each test calls pr_v_start and then opens a Waechter, whose
    /// background thread polls the open windows every 100 ms and answers the side dialogs while the
    /// test thread waits in CreateTests.p_f_warten polls. Work on a form runs on that form's own
    /// thread through CreateTests.p_v_ui/p_f_ui or BeginInvoke. Tests that open the invoice form
    /// close it and any line dialog in finally, then write the watcher's log to the test output.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// xUnit's per-test output sink; pr_v_protokoll writes the watcher log and the program's
        /// error list to it, so a failed UI run leaves a trace.
        /// </summary>
        private readonly Xunit.Abstractions.ITestOutputHelper pr_ausgabe;

        public DialogTests(Xunit.Abstractions.ITestOutputHelper l_ausgabe)
        {
            pr_ausgabe = l_ausgabe;
        }

        /// <summary>
        /// Prints the watcher messages with the prefix "W: ", then the program's error messages
        /// with "E: ", then the global stop flag. The watcher list is read under the same lock its
        /// thread writes with. The error list is copied with ToArray so the loop walks a snapshot
        /// while other threads can still add to it, and it is skipped when null.
        /// </summary>
        private void pr_v_protokoll(Waechter l_waechter)
        {
            lock (l_waechter.p_meldungen) { foreach (string l_s in l_waechter.p_meldungen) { pr_ausgabe.WriteLine("W: " + l_s); } }
            List<string> l_fehler = cls_statics.p_eigenschaften.p_liste_error_meldungen;
            if (l_fehler != null) { foreach (string l_s in l_fehler.ToArray()) { pr_ausgabe.WriteLine("E: " + l_s); } }
            pr_ausgabe.WriteLine("stop: " + cls_statics.p_eigenschaften.p_stop);
        }

        #region Hilfen

        /// <summary>
        /// The start of cls_ablauf.p_f_app_start up to the licence check, then behind it with
        /// cls_ablauf.pr_f_lizenz_default (test use only).
        /// </summary>
        private static void pr_v_start()
        {
            // German culture comes first, so comma decimals such as "24,90" and expected strings
            // such as "135,00" parse and format the way the assertions assume.
            TestStart.p_v_kultur_de();
            TestStart.p_v_bis_zur_lizenzpruefung();

            TestStart.p_v_lizenz_default();
            // Individuell makes a save ask for the format through frm_rechnung_speichern_optionen,
            // which the watcher answers with p_format. p_stop is static program state, so it is
            // set back to false to keep one test's stop out of the next.
            cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format = pc_enum.xml_speichern_format.Individuell;
            cls_statics.p_eigenschaften.p_stop = false;
        }

        /// <summary>
        /// Calls a protected On... method of Control by reflection, so a test can run the KeyDown,
        /// KeyUp or LostFocus handlers the way the control itself would. It must run on the
        /// control's thread, so callers wrap it in CreateTests.p_v_ui.
        /// </summary>
        private static void pr_v_protected(Control l_c, string l_methode, EventArgs l_e)
        {
            typeof(Control).GetMethod(l_methode, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(l_c, new object[] { l_e });
        }

        /// <summary>
        /// NumberStyles.Number accepts group separators and a decimal point in the current culture.
        /// In German culture "1.234,50" gives 1234.50 and "135,00" gives 135.00m. Empty or
        /// non-numeric text throws FormatException.
        /// </summary>
        private static decimal pr_f_zahl(string l_text)
        {
            return decimal.Parse(l_text, NumberStyles.Number, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Answers the dialogs other than the invoice form and the line dialog: message boxes are
        /// read and closed, the plausibility lists (frm_dgv) are read and answered with p_pruef_knopf,
        /// the save format dialog gets p_format, a file dialog gets p_datei.
        /// </summary>
        internal sealed class Waechter : IDisposable
        {
            private readonly Thread pr_thread;
            /// <summary>
            /// Volatile, so the loop sees the stop request from Dispose without a lock.
            /// </summary>
            private volatile bool pr_ende;
            /// <summary>
            /// Holds the forms already answered or already open at construction. After the
            /// constructor only the watcher thread touches it, so it needs no lock, and each form
            /// is handled at most once.
            /// </summary>
            private readonly HashSet<Form> pr_erledigt = new HashSet<Form>();
            /// <summary>
            /// Log lines. Every access locks the list itself because the test thread reads it.
            /// </summary>
            internal readonly List<string> p_meldungen = new List<string>();
            /// <summary>
            /// One entry per plausibility list seen, holding its cells flattened row by row. This
            /// list and the two below are appended together under the lock on p_pruef_listen, so
            /// one index describes the same list in all three.
            /// </summary>
            internal readonly List<List<string>> p_pruef_listen = new List<List<string>>();
            internal readonly List<bool> p_pruef_weiter_aktiv = new List<bool>();
            internal readonly List<bool> p_pruef_rechnung_aktiv = new List<bool>();
            /// <summary>
            /// Name of the button to click in a plausibility list; btn_schliessen is used instead
            /// when that button is missing, hidden or disabled. Volatile because the test sets it
            /// after the thread has started.
            /// </summary>
            internal volatile string p_pruef_knopf = "btn_schliessen";
            /// <summary>
            /// "ZUGFeRD" selects rb_zugferd; any other value, null included, selects rb_xrechnung.
            /// </summary>
            internal volatile string p_format;
            /// <summary>
            /// Path typed into a file dialog's name box.
            /// </summary>
            internal volatile string p_datei;

            internal Waechter()
            {
                // a window left open by an earlier test is not this test's
                pr_erledigt.UnionWith(CreateTests.p_f_offene_fenster());
                // A background thread, so a loop that hangs cannot keep the test process alive.
                pr_thread = new Thread(pr_v_schleife) { IsBackground = true };
                pr_thread.Start();
            }

            /// <summary>
            /// Runs until Dispose sets pr_ende. A window that throws only adds "Fehler: " and the
            /// message to the log, so the loop keeps going. A form that is not yet visible is not
            /// added to pr_erledigt and is tried again on the next pass.
            /// </summary>
            private void pr_v_schleife()
            {
                while (!pr_ende)
                {
                    Thread.Sleep(100);
                    foreach (Form l_f in CreateTests.p_f_offene_fenster())
                    {
                        if (pr_erledigt.Contains(l_f)) { continue; }
                        try { pr_v_fenster(l_f); }
                        catch (Exception l_ex) { lock (p_meldungen) { p_meldungen.Add("Fehler: " + l_ex.Message); } }
                    }
                }
            }

            /// <summary>
            /// Skips forms that are disposed, have no handle yet, or belong to the watcher's own
            /// thread (InvokeRequired is false). The invoice form, the line dialog and
            /// frm_bedienung are left to the test. A form is marked as done only after these checks
            /// and a visibility read on its own thread.
            /// </summary>
            private void pr_v_fenster(Form l_f)
            {
                if (l_f.IsDisposed || !l_f.IsHandleCreated || !l_f.InvokeRequired) { return; }
                if (l_f is frm_rechnung_erstellen || l_f is frm_dgv_zeile || l_f is frm_bedienung) { return; }
                if (!CreateTests.p_f_ui(l_f, () => l_f.Visible)) { return; }
                pr_erledigt.Add(l_f);

                // Plausibility list: reads the grid, notes whether btn_weiter could be used and
                // whether every open invoice form was enabled at that moment, then clicks the
                // chosen button. All() over no open invoice form yields true. This all runs inside
                // p_v_ui on the list's own thread.
                if (l_f is frm_dgv)
                {
                    CreateTests.p_v_ui(l_f, () =>
                    {
                        DataGridView l_dgv = (DataGridView)CreateTests.p_f_suchen(l_f, c => c is DataGridView);
                        List<string> l_liste = new List<string>();
                        foreach (DataGridViewRow l_row in l_dgv.Rows)
                        {
                            foreach (DataGridViewCell l_cell in l_row.Cells) { l_liste.Add(Convert.ToString(l_cell.Value)); }
                        }
                        Button l_weiter = (Button)CreateTests.p_f_suchen(l_f, c => c is Button && c.Name == "btn_weiter");
                        lock (p_pruef_listen)
                        {
                            p_pruef_listen.Add(l_liste);
                            // "Weiter" counts as active only when it is both visible and enabled.
                            p_pruef_weiter_aktiv.Add(l_weiter.Visible && l_weiter.Enabled);
                            p_pruef_rechnung_aktiv.Add(CreateTests.p_f_offene_fenster().OfType<frm_rechnung_erstellen>().All(f => f.Enabled));
                        }
                        // where the button asked for is off, the list is closed (no list stays for the next test)
                        Button l_knopf = (Button)CreateTests.p_f_suchen(l_f, c => c is Button && c.Name == p_pruef_knopf);
                        // The fallback makes sure a click always closes the list when the
                        // requested button cannot be pressed.
                        if (l_knopf == null || !l_knopf.Visible || !l_knopf.Enabled) { l_knopf = (Button)CreateTests.p_f_suchen(l_f, c => c is Button && c.Name == "btn_schliessen"); }
                        l_knopf.PerformClick();
                    });
                    return;
                }
                // Format dialog: logs both radio captions so a test can check which formats are
                // offered, then checks the option for p_format and confirms with OK.
                if (l_f is frm_rechnung_speichern_optionen)
                {
                    frm_rechnung_speichern_optionen l_opt = (frm_rechnung_speichern_optionen)l_f;
                    CreateTests.p_v_ui(l_f, () =>
                    {
                        lock (p_meldungen) { p_meldungen.Add("Format: " + l_opt.rb_xrechnung.Text + " / " + l_opt.rb_zugferd.Text); }
                        if (p_format == "ZUGFeRD") { l_opt.rb_zugferd.Checked = true; } else { l_opt.rb_xrechnung.Checked = true; }
                        l_opt.btn_ok.PerformClick();
                    });
                    return;
                }
                // File dialogs are recognised by their type name. The name box is the editable
                // ComboBox (DropDownList combos are excluded). The confirm button is found by its
                // English or German caption, so either UI language works.
                if (l_f.GetType().FullName.Contains("DialogForm"))
                {
                    CreateTests.p_v_ui(l_f, () =>
                    {
                        ComboBox l_cb = (ComboBox)CreateTests.p_f_suchen(l_f, c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList);
                        l_cb.Text = p_datei;
                        ((Button)CreateTests.p_f_suchen(l_f, c => c is Button && (c.Text == "Save" || c.Text == "Speichern" || c.Text == "Open" || c.Text == "Öffnen"))).PerformClick();
                    });
                    return;
                }
                // Any other window, for example a message box, has its type and caption logged. A
                // modal one is ended by setting DialogResult.OK, which closes it and returns to
                // the code that showed it; a modeless one is closed.
                CreateTests.p_v_ui(l_f, () =>
                {
                    lock (p_meldungen) { p_meldungen.Add(l_f.GetType().Name + ": " + l_f.Text); }
                    if (l_f.Modal) { l_f.DialogResult = DialogResult.OK; } else { l_f.Close(); }
                });
            }

            /// <summary>
            /// Stops the loop and waits at most 2 s for the thread to end.
            /// </summary>
            public void Dispose()
            {
                pr_ende = true;
                pr_thread.Join(2000);
            }
        }

        /// <summary>
        /// Datei > E-Rechnung erstellen (neu) and waits for the invoice form's Load to end (it selects the
        /// invoice node last; the first page is selected before). cls_tabpage_erstellen calls
        /// Application.DoEvents, so steps sent before then run inside Load, where a line's row would go into
        /// a table that Load then sets up anew.
        /// </summary>
        private static frm_rechnung_erstellen pr_f_rechnung_neu()
        {
            // The menu function opens the form. The wait finds the first invoice form that is
            // visible, has pages and tree nodes, and has both the selected tab and the selected
            // tree node on cls_BG_00_INVOICE.
            cls_menue_funktionen.p_v_ml_e_rechnung_erstellen_neu();
            frm_rechnung_erstellen l_frm = CreateTests.p_f_warten(() =>
                CreateTests.p_f_offene_fenster().OfType<frm_rechnung_erstellen>().FirstOrDefault(f => f.IsHandleCreated && !f.IsDisposed
                    && CreateTests.p_f_ui(f, () => f.Visible && f.p_tabs.TabPages.Count > 0 && f.p_trv.Nodes.Count > 0
                    && f.p_tabs.SelectedTab != null && f.p_tabs.SelectedTab.Name == "cls_BG_00_INVOICE"
                    && f.p_trv.SelectedNode != null && f.p_trv.SelectedNode.Name == "cls_BG_00_INVOICE")));
            Assert.NotNull(l_frm);
            // An extra pause after the condition holds, before the caller sends its first step.
            Thread.Sleep(300);
            return l_frm;
        }

        /// <summary>
        /// Clicks an entry of the form's menu (searched through the submenus, as CreateTests does) without waiting for it.
        /// </summary>
        private static void pr_v_menue(frm_rechnung_erstellen l_frm, string l_name)
        {
            // The lookup runs on the form's thread. The click is posted with BeginInvoke, so the
            // test thread returns at once while the watcher answers the dialogs that the click
            // opens, such as the format choice and the file dialog.
            ToolStripItem l_tsmi = CreateTests.p_f_ui(l_frm, () => CreateTests.p_f_menue_eintrag(l_frm.MainMenuStrip.Items, l_name));
            Assert.True(l_tsmi != null, "Menüeintrag fehlt: " + l_name);
            l_frm.BeginInvoke(new MethodInvoker(delegate { l_tsmi.PerformClick(); }));
        }

        private static void pr_v_schliessen(frm_rechnung_erstellen l_frm)
        {
            // a line dialog left open by a failed step would stay for the next test
            foreach (frm_dgv_zeile l_dlg in CreateTests.p_f_offene_fenster().OfType<frm_dgv_zeile>())
            {
                // An exception from BeginInvoke on a dialog that is closing at that moment is
                // ignored.
                try { if (!l_dlg.IsDisposed && l_dlg.IsHandleCreated) { l_dlg.BeginInvoke(new MethodInvoker(delegate { l_dlg.Close(); })); } }
                catch (Exception) { }
                // Waits up to 5 s for each line dialog to be gone or hidden before the form itself
                // is closed.
                CreateTests.p_f_warten(() => l_dlg.IsDisposed || !l_dlg.Visible ? "zu" : null, 5000);
            }
            // Line dialogs are handled even when the form never opened or is already disposed,
            // because they are separate windows.
            if (l_frm == null || l_frm.IsDisposed) { return; }
            CreateTests.p_v_schliessen(l_frm);
            Assert.True(l_frm.IsDisposed || !l_frm.Visible);
        }

        /// <summary>
        /// Selects the page (checking its tree node first) and clicks "Hinzufügen"; returns the line dialog.
        /// </summary>
        private static frm_dgv_zeile pr_f_dialog_hinzufuegen(frm_rechnung_erstellen l_frm, string l_tabpage, string l_feld)
        {
            // The node is checked before it is selected. The node may be absent, and then only the
            // later wait for the page decides whether the step succeeds.
            CreateTests.p_v_ui(l_frm, () =>
            {
                TreeNode l_tn = l_frm.p_trv.Nodes[l_tabpage];
                if (l_tn != null)
                {
                    if (!l_tn.Checked) { l_tn.Checked = true; }
                    l_frm.p_trv.SelectedNode = l_tn;
                }
            });
            // the form builds its pages after it is shown
            Assert.NotNull(CreateTests.p_f_warten(() => CreateTests.p_f_ui(l_frm, () => l_frm.p_tabs.TabPages[l_tabpage])));
            // Selects the tab directly and asserts it, rather than relying on the node selection
            // alone.
            CreateTests.p_v_ui(l_frm, () => l_frm.p_tabs.SelectedTab = l_frm.p_tabs.TabPages[l_tabpage]);
            Assert.Equal(l_tabpage, CreateTests.p_f_ui(l_frm, () => l_frm.p_tabs.SelectedTab.Name));
            // CreateTests opens the dialog through "Hinzufügen". The check on l_feld confirms that
            // the dialog belongs to this page.
            frm_dgv_zeile l_dlg = CreateTests.p_f_dialog_hinzufuegen(l_frm);
            Assert.True(CreateTests.p_f_ui(l_dlg, () => CreateTests.p_f_suchen(l_dlg, c => c.Name == l_feld) != null), "Feld fehlt: " + l_feld);
            return l_dlg;
        }

        private static Control pr_f_feld(frm_dgv_zeile l_dlg, string l_name)
        {
            // Searches the dialog's whole control tree by name on the dialog's thread. The test
            // fails with the field name when nothing is found.
            Control l_c = CreateTests.p_f_ui(l_dlg, () => CreateTests.p_f_suchen(l_dlg, c => c.Name == l_name));
            Assert.True(l_c != null, "Feld fehlt: " + l_name);
            return l_c;
        }

        /// <summary>
        /// Types a value as a user does: key down, text, key up, then the field is left.
        /// </summary>
        private static void pr_v_tippen(frm_dgv_zeile l_dlg, string l_name, string l_wert)
        {
            Control l_c = pr_f_feld(l_dlg, l_name);
            CreateTests.p_v_ui(l_dlg, () =>
            {
                // All four steps run in one call on the dialog's thread, in the order a user
                // produces them, so handlers that react to key up or to leaving the field see the
                // new text. Keys.D0 only supplies a key code for the events.
                pr_v_protected(l_c, "OnKeyDown", new KeyEventArgs(Keys.D0));
                // A uc_cob_liste takes the text in its inner p_textbox rather than in the outer
                // control.
                if (l_c is uc_cob_liste) { ((uc_cob_liste)l_c).p_textbox.Text = l_wert; } else { l_c.Text = l_wert; }
                pr_v_protected(l_c, "OnKeyUp", new KeyEventArgs(Keys.D0));
                pr_v_protected(l_c, "OnLostFocus", EventArgs.Empty);
            });
        }

        /// <summary>
        /// "Übernehmen", then waits until the invoice form shows the result (l_fertig, read on its
        /// thread); a dialog that is still open then is closed (as CreateTests does).
        /// </summary>
        private static void pr_v_uebernehmen(frm_rechnung_erstellen l_frm, frm_dgv_zeile l_dlg, Func<cls_BG_00_INVOICE, bool> l_fertig)
        {
            // The click is posted, so the test thread does not wait for the dialog's handler.
            // l_fertig is then polled on the form's thread until both the invoice model and the
            // grid show the change.
            l_dlg.BeginInvoke(new MethodInvoker(delegate { l_dlg.btn_ok.PerformClick(); }));
            Assert.NotNull(CreateTests.p_f_warten(() => CreateTests.p_f_ui(l_frm, () => l_fertig(l_frm.p_BG_00_INVOICE)) ? "ok" : null));
            // Then waits up to 5 s for the dialog to close. If it is still open, it is closed and
            // waited for again, so no dialog stays behind for the next step.
            CreateTests.p_f_warten(() => l_dlg.IsDisposed || !l_dlg.Visible ? "zu" : null, 5000);
            try
            {
                if (!l_dlg.IsDisposed && l_dlg.IsHandleCreated) { l_dlg.BeginInvoke(new MethodInvoker(delegate { l_dlg.Close(); })); }
            }
            catch (Exception) { }
            CreateTests.p_f_warten(() => l_dlg.IsDisposed || !l_dlg.Visible ? "zu" : null, 5000);
        }

        /// <summary>
        /// One line through the dialog: net price, then quantity typed; the dialog computes the total.
        /// </summary>
        private static frm_dgv_zeile pr_f_position(frm_rechnung_erstellen l_frm, string l_menge, string l_preis, string l_mwst)
        {
            // tb_net_price is the field that proves the line dialog opened. The price goes in
            // before the quantity, so the quantity's handlers have both values and fill
            // tb_line_net_amount: quantity 3 and price 45 give 135.
            frm_dgv_zeile l_dlg = pr_f_dialog_hinzufuegen(l_frm, "cls_BG_25_INVOICE_LINE", "tb_net_price");
            pr_v_tippen(l_dlg, "tb_line_identifier", "1");
            pr_v_tippen(l_dlg, "tb_name", "Werkzeugkoffer");
            pr_v_tippen(l_dlg, "tb_item_vat_rate", l_mwst);
            pr_v_tippen(l_dlg, "tb_net_price", l_preis);
            pr_v_tippen(l_dlg, "tb_quantity", l_menge);
            return l_dlg;
        }

        #endregion Hilfen

        [Fact]
        public void Position_ueber_den_dialog_gibt_gesamtpreis_zeile_und_summen()
        {
            pr_v_start();
            using (Waechter l_waechter = new Waechter())
            {
                frm_rechnung_erstellen l_frm = pr_f_rechnung_neu();
                try
                {
                    // Quantity 3, net price 45, VAT rate 19 %.
                    frm_dgv_zeile l_dlg = pr_f_position(l_frm, "3", "45", "19");

                    // the dialog computed the line total while the quantity was typed
                    Control l_gesamt = pr_f_feld(l_dlg, "tb_line_net_amount");
                    // 3 × 45 = 135. The field shows "135,00", which pr_f_zahl reads in German
                    // culture.
                    Assert.Equal(135.00m, pr_f_zahl(CreateTests.p_f_ui(l_dlg, () => l_gesamt.Text)));

                    // Waits until the model holds one line and the grid one row, so the reads
                    // below see the saved line.
                    pr_v_uebernehmen(l_frm, l_dlg, i => i.p_liste_BG_25_INVOICE_LINES.Count == 1
                        && CreateTests.p_f_uc_dgv(l_frm, "cls_BG_25_INVOICE_LINE").Rows.Count == 1);
                    cls_BG_25_INVOICE_LINE l_line = CreateTests.p_f_ui(l_frm, () => l_frm.p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES[0]);
                    Assert.Equal(135.00m, l_line.bits_line_net_amount_dec);
                    Assert.Equal(3m, l_line.bits_quantity_dec);
                    Assert.Equal("Werkzeugkoffer", l_line.BG_31_INVOICE_LINE_ITEM_INFORMATION.name);

                    // Second line: 2 × 24,90 = 49,80 at 7 %.
                    pr_v_uebernehmen(l_frm, pr_f_position(l_frm, "2", "24,90", "7"), i => i.p_liste_BG_25_INVOICE_LINES.Count == 2
                        && CreateTests.p_f_uc_dgv(l_frm, "cls_BG_25_INVOICE_LINE").Rows.Count == 2);
                    // 135,00 + 49,80 = 184,80.
                    Assert.Equal(184.80m, CreateTests.p_f_ui(l_frm, () => l_frm.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_invoice_line_net_amount_dec));
                    // 135,00 × 19 % = 25,65 and 49,80 × 7 % = 3,486, rounded to 3,49; together
                    // 29,14.
                    Assert.Equal(29.14m, CreateTests.p_f_ui(l_frm, () => l_frm.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_vat_amount_dec));

                    // the form shows each value under its header, in German, and draws it
                    Assert.Equal(new List<string> {
                        "Nr=1;Ebene=1;Pos=1;ArtikelNr=;Bezeichnung=Werkzeugkoffer;Menge=3;Einheit=C62;Einzelpreis netto=45;MwSt %=19,00;Gesamtpreis netto=135,00",
                        "Nr=2;Ebene=1;Pos=1;ArtikelNr=;Bezeichnung=Werkzeugkoffer;Menge=2;Einheit=C62;Einzelpreis netto=24,9;MwSt %=7,00;Gesamtpreis netto=49,80" },
                        CreateTests.p_f_zeilen(l_frm, "cls_BG_25_INVOICE_LINE"));
                    // Each rate gets its own VAT row, and the total is 184,80 + 29,14 = 213,94.
                    // The unit prices appear as entered ("45", "24,9"), while amounts carry two
                    // decimals.
                    Assert.Equal(new List<string> { "Name=Positionssumme;Wert=184,80", "Name=MwSt 19,00%;Wert=25,65", "Name=MwSt 7,00%;Wert=3,49",
                        "Name=MwSt gesamt;Wert=29,14", "Name=Gesamtbetrag;Wert=213,94" }, CreateTests.p_f_zeilen(l_frm, "cls_BG_22_DOCUMENT_TOTALS"));
                    // One breakdown row per rate, both in category S, each with the line total of
                    // that rate as its basis.
                    Assert.Equal(new List<string> {
                        "Kategorie=S;Steuerbefreiungsgrund_Code=;Steuerbefreiungsgrund=;Grundbetrag=135,00;MwSt=19,00;Steuerbetrag=25,65",
                        "Kategorie=S;Steuerbefreiungsgrund_Code=;Steuerbefreiungsgrund=;Grundbetrag=49,80;MwSt=7,00;Steuerbetrag=3,49" },
                        CreateTests.p_f_zeilen(l_frm, "cls_BG_23_VAT_BREAKDOWN"));
                    // p_f_gezeichnet checks the named column of each grid.
                    Assert.True(CreateTests.p_f_gezeichnet(l_frm, "cls_BG_25_INVOICE_LINE", "col_menge"), "Menge nicht gezeichnet");
                    Assert.True(CreateTests.p_f_gezeichnet(l_frm, "cls_BG_22_DOCUMENT_TOTALS", "col_wert"), "Summe nicht gezeichnet");
                    Assert.True(CreateTests.p_f_gezeichnet(l_frm, "cls_BG_23_VAT_BREAKDOWN", "col_steuerbetrag"), "Steuerbetrag nicht gezeichnet");
                }
                finally
                {
                    pr_v_schliessen(l_frm);
                    pr_v_protokoll(l_waechter);
                }
            }
        }

        [Fact]
        public void Anlage_ohne_datei_wird_mit_kennung_und_verweis_uebernommen()
        {
            pr_v_start();
            using (Waechter l_waechter = new Waechter())
            {
                frm_rechnung_erstellen l_frm = pr_f_rechnung_neu();
                try
                {
                    // an attachment that only refers to a document kept elsewhere: no file chosen
                    frm_dgv_zeile l_dlg = pr_f_dialog_hinzufuegen(l_frm, "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS", "tb_kennung");
                    // A reference and a location are the only inputs; no file is chosen.
                    pr_v_tippen(l_dlg, "tb_kennung", "LS-4711");
                    pr_v_tippen(l_dlg, "tb_verweis", "https://www.example.com/lieferschein.pdf");
                    // Waits until the model holds one attachment and the grid one row.
                    pr_v_uebernehmen(l_frm, l_dlg, i => i.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Count == 1
                        && CreateTests.p_f_uc_dgv(l_frm, "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS").Rows.Count == 1);
                    cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS l_anlage = CreateTests.p_f_ui(l_frm, () => l_frm.p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS[0]);
                    Assert.Equal("LS-4711", l_anlage.supporting_document_reference);
                    Assert.Equal("https://www.example.com/lieferschein.pdf", l_anlage.external_document_location);
                    // No file was chosen, so the attachment holds no bytes.
                    Assert.Null(l_anlage.bits_bytes);
                }
                finally
                {
                    pr_v_schliessen(l_frm);
                    pr_v_protokoll(l_waechter);
                }
            }
        }

        [Fact]
        public void Nachlass_in_prozent_aendert_die_summen_und_steht_in_der_xrechnung()
        {
            pr_v_start();
            // The GUID keeps repeated runs apart. The watcher types this path into the save file
            // dialog.
            string l_datei = Path.Combine(Path.GetTempPath(), "nachlass_" + Guid.NewGuid().ToString("N") + ".xml");
            using (Waechter l_waechter = new Waechter())
            {
                l_waechter.p_datei = l_datei;
                frm_rechnung_erstellen l_frm = pr_f_rechnung_neu();
                try
                {
                    // seller, buyer, transfer and two lines: 120,00 at 19 %, 51,00 at 7 %
                    CreateTests.p_v_rechnung_ausfuellen(l_frm, "RE-2026-200");

                    // Abschlag of 10 % on the lines at 19 % (Grundbetrag = netto Summe aller Positionen)
                    frm_dgv_zeile l_dlg = pr_f_dialog_hinzufuegen(l_frm, "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES", "tb_mwst");
                    // These choice lists are filled the same way as text fields: the text is typed
                    // into them, then the field is left.
                    pr_v_tippen(l_dlg, "col_zuschlag_abschlag", "Abschlag");
                    pr_v_tippen(l_dlg, "col_betrag_prozent", "Prozent");
                    pr_v_tippen(l_dlg, "col_positionssumme", "Grundbetrag = netto Summe aller Positionen");
                    pr_v_tippen(l_dlg, "col_BG_20_reason_code", "(95) Discount");
                    pr_v_tippen(l_dlg, "tb_art", "Treuerabatt");
                    pr_v_tippen(l_dlg, "tb_prozentsatz", "10");
                    pr_v_tippen(l_dlg, "tb_mwst", "19");
                    // Waits until the allowance sum is no longer zero and the grid shows the
                    // allowance row.
                    pr_v_uebernehmen(l_frm, l_dlg, i => i.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec != 0
                        && CreateTests.p_f_uc_dgv(l_frm, "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES").Rows.Count == 1);

                    string l_summen = string.Join(" / ", CreateTests.p_f_zeilen(l_frm, "cls_BG_22_DOCUMENT_TOTALS"));
                    // 10 % of 120,00 = 12,00. Net: 120,00 + 51,00 − 12,00 = 159,00. VAT: (120,00 −
                    // 12,00) × 19 % = 20,52 plus 51,00 × 7 % = 3,57, giving 24,09. Total: 159,00 +
                    // 24,09 = 183,09. p_f_betrag formats each amount the way the grid shows it.
                    foreach (decimal l_d in new[] { 12.00m, 159.00m, 24.09m, 183.09m }) { Assert.Contains(CreateTests.p_f_betrag(l_d), l_summen); }
                    string l_mwst = string.Join(" / ", CreateTests.p_f_zeilen(l_frm, "cls_BG_23_VAT_BREAKDOWN"));
                    // The 19 % row carries the allowance: 108,00 × 19 % = 20,52.
                    Assert.Contains(CreateTests.p_f_betrag(20.52m), l_mwst);

                    // The watcher answers any format or file dialog this save shows and types
                    // l_datei.
                    pr_v_menue(l_frm, "mnu_rechnung_speichern_xrechnung");
                    // Waits until the file exists and is no longer empty.
                    Assert.NotNull(CreateTests.p_f_warten(() => File.Exists(l_datei) && new FileInfo(l_datei).Length > 0 ? l_datei : null));
                    Thread.Sleep(500);
                }
                finally
                {
                    pr_v_schliessen(l_frm);
                    pr_v_protokoll(l_waechter);
                }
            }
            // The file is read back after the form is closed, so these checks cover what was
            // written, not the form's state.
            cls_rechnung l_rechnung = CreateTests.p_f_oeffnen(l_datei);
            Assert.Equal(pc_enum.rechnungsstruktur.xrechnung, l_rechnung.p_en_rechnungsstruktur);
            cls_BG_00_INVOICE l_inv = CreateTests.p_f_invoice(l_rechnung);
            cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES l_nachlass = Assert.Single(l_inv.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES);
            Assert.Equal(12.00m, CreateTests.p_f_dec(l_nachlass.amount));
            // The base is 120,00, the sum of the lines at 19 %, and not the 171,00 of all lines.
            Assert.Equal(120.00m, CreateTests.p_f_dec(l_nachlass.base_amount));
            Assert.Equal(10m, CreateTests.p_f_dec(l_nachlass.percentage));
            Assert.Equal("Treuerabatt", l_nachlass.reason);
            // Only the code is stored, without the label text of the choice list entry.
            Assert.Equal("95", l_nachlass.reason_code);
            Assert.Equal(12.00m, CreateTests.p_f_dec(l_inv.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_doc_level));
            Assert.Equal(183.09m, CreateTests.p_f_dec(l_inv.BG_22_DOCUMENT_TOTALS.amount_due_for_payment));
            // Deleted only when every check above has passed.
            File.Delete(l_datei);
        }

        [Fact]
        public void Plausibilitaet_weiter_laesst_die_meldungen_offen()
        {
            pr_v_start();
            using (Waechter l_waechter = new Waechter())
            {
                frm_rechnung_erstellen l_frm = pr_f_rechnung_neu();
                try
                {
                    // the check of a new invoice without invoice number; "Weiter" keeps the list open
                    l_waechter.p_pruef_knopf = "btn_weiter";
                    // The invoice object is read on the form's thread.
                    cls_rechnung l_rechnung = CreateTests.p_f_ui(l_frm, () => l_frm.p_rechnung_02);
                    // The check shows Windows Forms windows, so it runs on its own STA thread
                    // while the watcher answers them.
                    Thread l_pruefung = new Thread(() => cls_plausibilitaet.p_f_pruefung_ausfuehren(l_rechnung)) { IsBackground = true };
                    l_pruefung.SetApartmentState(ApartmentState.STA);
                    l_pruefung.Start();

                    // Two lists are expected: clicking "Weiter" on the first leads to a second
                    // list with the same messages.
                    Assert.NotNull(CreateTests.p_f_warten(() => { lock (l_waechter.p_pruef_listen) { return l_waechter.p_pruef_listen.Count >= 2 ? "ok" : null; } }));
                    lock (l_waechter.p_pruef_listen)
                    {
                        string l_erste = string.Join(" / ", l_waechter.p_pruef_listen[0]);
                        // The trailing space keeps, for example, "BR-20" from matching.
                        Assert.Contains("BR-2 ", l_erste);
                        Assert.Contains("(BT-1)", l_erste);
                        Assert.Equal(l_waechter.p_pruef_listen[0], l_waechter.p_pruef_listen[1]);
                        // The first list offered "Weiter"; the list left open afterwards no longer
                        // does.
                        Assert.True(l_waechter.p_pruef_weiter_aktiv[0]);
                        Assert.False(l_waechter.p_pruef_weiter_aktiv[1]);
                        // the list left open beside the program: the invoice form can be worked on
                        Assert.True(l_waechter.p_pruef_rechnung_aktiv[1]);
                    }
                }
                finally
                {
                    pr_v_schliessen(l_frm);
                    pr_v_protokoll(l_waechter);
                }
            }
        }

        [Fact]
        public void Speichern_individuell_fragt_das_format_und_schreibt_zugferd()
        {
            pr_v_start();
            string l_datei = Path.Combine(Path.GetTempPath(), "dialog_" + Guid.NewGuid().ToString("N") + ".xml");
            // A UBL sample from the test output's data folder is the invoice to save.
            s2industries.ZUGFeRD.InvoiceDescriptor l_zgf = s2industries.ZUGFeRD.InvoiceDescriptor.Load(
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "viewer", "viewer_ubl.xml"));
            // saves through the format question, answered with l_format, and returns the file written
            Func<pc_enum.xml_speichern_format, string, string> l_speichern = (l_argument, l_format) =>
            {
                // Each call gets its own watcher. The save runs on an STA thread and must end
                // within 30 s, after which the log must show the format dialog with both captions.
                using (Waechter l_waechter = new Waechter())
                {
                    l_waechter.p_format = l_format;
                    l_waechter.p_datei = l_datei;
                    Thread l_thread = new Thread(() => cls_datei.p_f_e_rechnung_speichern(l_zgf, l_argument)) { IsBackground = true };
                    l_thread.SetApartmentState(ApartmentState.STA);
                    l_thread.Start();
                    Assert.True(l_thread.Join(30000));

                    pr_v_protokoll(l_waechter);
                    lock (l_waechter.p_meldungen) { Assert.Contains("Format: XRechnung (UBL) / ZUGFeRD (CII)", l_waechter.p_meldungen); }
                }
                // The file is read and then deleted, so the second call can write to the same
                // path.
                Assert.True(File.Exists(l_datei));
                string l_inhalt = File.ReadAllText(l_datei);
                File.Delete(l_datei);
                return l_inhalt;
            };

            // The caller passes Individuell and the watcher answers ZUGFeRD, so the file has the
            // CII root element.
            string l_xml = l_speichern(pc_enum.xml_speichern_format.Individuell, "ZUGFeRD");
            Assert.Contains("CrossIndustryInvoice", l_xml);
            Assert.Contains(l_zgf.InvoiceNo, l_xml);

            // no format from the caller ("Rechnung speichern unter"): the INI's Individuell asks it too
            l_xml = l_speichern(pc_enum.xml_speichern_format.none, "XRechnung");
            // The UBL Invoice-2 namespace shows that the XRechnung answer was followed.
            Assert.Contains("urn:oasis:names:specification:ubl:schema:xsd:Invoice-2", l_xml);
            Assert.Contains(l_zgf.InvoiceNo, l_xml);
        }

        [Fact]
        public void Herkunftsland_der_position_bleibt_beim_bearbeiten()
        {
            pr_v_start();
            using (Waechter l_waechter = new Waechter())
            {
                frm_rechnung_erstellen l_frm = pr_f_rechnung_neu();
                try
                {
                    frm_dgv_zeile l_dlg = pr_f_position(l_frm, "3", "45", "19");
                    // The country goes into the inner textbox of the uc_cob_liste.
                    pr_v_tippen(l_dlg, "col_country_of_origin", "FR");
                    pr_v_uebernehmen(l_frm, l_dlg, i => i.p_liste_BG_25_INVOICE_LINES.Count == 1
                        && CreateTests.p_f_uc_dgv(l_frm, "cls_BG_25_INVOICE_LINE").Rows.Count == 1);
                    cls_BG_25_INVOICE_LINE l_line = CreateTests.p_f_ui(l_frm, () => l_frm.p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES[0]);
                    Assert.Equal("FR", l_line.BG_31_INVOICE_LINE_ITEM_INFORMATION.country_of_origin);

                    // the line opened again with "Bearbeiten" shows its country and keeps it
                    cls_frm_events.p_v_uc_textbox_text_changed_gross_price_ausfuehren = false;
                    // Only row 0 is selected, so "Bearbeiten" opens that line.
                    CreateTests.p_v_ui(l_frm, () =>
                    {
                        uc_dgv l_dgv = CreateTests.p_f_uc_dgv(l_frm, "cls_BG_25_INVOICE_LINE");
                        l_dgv.ClearSelection();
                        l_dgv.Rows[0].Selected = true;
                        ((Button)CreateTests.p_f_suchen(l_frm, c => c.Name == "btn_bearbeiten")).PerformClick();
                    });
                    // The static flag was reset before the click. The wait treats the flag turning
                    // true, together with a visible line dialog on another thread, as the sign
                    // that the dialog has finished loading.
                    l_dlg = CreateTests.p_f_warten(() => cls_frm_events.p_v_uc_textbox_text_changed_gross_price_ausfuehren
                        ? CreateTests.p_f_offene_fenster().OfType<frm_dgv_zeile>().FirstOrDefault(f => f.IsHandleCreated && !f.IsDisposed && f.InvokeRequired && CreateTests.p_f_ui(f, () => f.Visible)) : null);
                    Assert.True(l_dlg != null, "Der Zeilendialog wurde nicht fertig geladen.");
                    Control l_land = pr_f_feld(l_dlg, "col_country_of_origin");
                    // Read from the inner textbox of the list control.
                    Assert.Equal("FR", CreateTests.p_f_ui(l_dlg, () => ((uc_cob_liste)l_land).p_textbox.Text));
                    // Still one row: editing replaces the line instead of adding one.
                    pr_v_uebernehmen(l_frm, l_dlg, i => CreateTests.p_f_uc_dgv(l_frm, "cls_BG_25_INVOICE_LINE").Rows.Count == 1);
                    Assert.Equal("FR", CreateTests.p_f_ui(l_frm, () => l_frm.p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES[0].BG_31_INVOICE_LINE_ITEM_INFORMATION.country_of_origin));
                }
                finally
                {
                    pr_v_schliessen(l_frm);
                    pr_v_protokoll(l_waechter);
                }
            }
        }

        [Fact]
        public void Menge_nach_listenpreis_je_basismenge_behaelt_listenpreis_und_basismenge()
        {
            pr_v_start();
            using (Waechter l_waechter = new Waechter())
            {
                frm_rechnung_erstellen l_frm = pr_f_rechnung_neu();
                try
                {
                    frm_dgv_zeile l_dlg = pr_f_dialog_hinzufuegen(l_frm, "cls_BG_25_INVOICE_LINE", "tb_gross_price");
                    // The base quantity goes in first, then the list price, then the quantity.
                    pr_v_tippen(l_dlg, "tb_price_base_quantity", "2");
                    pr_v_tippen(l_dlg, "tb_gross_price", "10");
                    pr_v_tippen(l_dlg, "tb_quantity", "3");

                    // 10 per 2 pieces is a net price of 5: the list price and its base quantity stay
                    cls_BG_29_INVOICE_LINE_PRICE_DETAILS l_preis = CreateTests.p_f_ui(l_dlg, () => l_dlg.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS);
                    Control l_gesamt = pr_f_feld(l_dlg, "tb_line_net_amount");
                    // 10 per 2 pieces gives a net price of 10 / 2 = 5, and 3 × 5 = 15,00.
                    Assert.Equal(5m, l_preis.bits_net_price_dec);
                    Assert.Equal(10m, l_preis.bits_gross_price_dec);
                    Assert.Equal(2m, l_preis.bits_price_base_quantity_dec);
                    Assert.Equal(15.00m, pr_f_zahl(CreateTests.p_f_ui(l_dlg, () => l_gesamt.Text)));
                    // Closed without "Übernehmen"; the values were read from the dialog's own line
                    // object.
                    l_dlg.BeginInvoke(new MethodInvoker(delegate { l_dlg.Close(); }));
                }
                finally
                {
                    pr_v_schliessen(l_frm);
                    pr_v_protokoll(l_waechter);
                }
            }
        }

        [Fact]
        public void Plausibilitaet_zaehlt_positionen_zweier_kategorien_mit_gleichem_satz_einmal()
        {
            pr_v_start();
            // lines at 19 % (S), 0 % (Z) and 0 % (E): the totals 230,00 are right
            cls_rechnung l_rechnung = CreateTests.p_f_oeffnen(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "viewer", "viewer_ubl_null_prozent.xml"));
            using (Waechter l_waechter = new Waechter())
            {
                // No invoice form is open here. The watcher closes the list with its default
                // button btn_schliessen.
                Thread l_pruefung = new Thread(() => cls_plausibilitaet.p_f_pruefung_ausfuehren(l_rechnung)) { IsBackground = true };
                l_pruefung.SetApartmentState(ApartmentState.STA);
                l_pruefung.Start();
                Assert.NotNull(CreateTests.p_f_warten(() => { lock (l_waechter.p_pruef_listen) { return l_waechter.p_pruef_listen.Count >= 1 ? "ok" : null; } }));
                string l_liste;
                lock (l_waechter.p_pruef_listen) { l_liste = string.Join(" / ", l_waechter.p_pruef_listen[0]); }
                pr_ausgabe.WriteLine(l_liste);
                // Neither total message may appear, which shows that the two 0 % categories are
                // not counted twice against the totals.
                Assert.DoesNotContain("Gesamt netto", l_liste);
                Assert.DoesNotContain("Positionssumme", l_liste);
                pr_v_protokoll(l_waechter);
            }
        }

        [Fact]
        public void Betrag_1234_bleibt_nach_dem_verlassen_1234_und_leeren_leert_den_gebundenen_wert()
        {
            pr_v_start();
            using (Waechter l_waechter = new Waechter())
            {
                frm_rechnung_erstellen l_frm = pr_f_rechnung_neu();
                try
                {
                    frm_dgv_zeile l_dlg = pr_f_dialog_hinzufuegen(l_frm, "cls_BG_25_INVOICE_LINE", "tb_net_price");
                    // The cast shows that the net price field is a uc_textbox_zahl.
                    uc_textbox_zahl l_preis = (uc_textbox_zahl)pr_f_feld(l_dlg, "tb_net_price");
                    Control l_menge = pr_f_feld(l_dlg, "tb_quantity");
                    // Reads the bound net_price string from the dialog's line on its thread, fresh
                    // on each call.
                    Func<string> l_gebunden = () => CreateTests.p_f_ui(l_dlg, () => l_dlg.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price);

                    // 1234 is shown as 1.234 while typing; the first digit deleted again leaves 234
                    CreateTests.p_v_ui(l_dlg, () => l_preis.Focus());
                    // p_v_eingabe types into the field that has the focus.
                    CreateTests.p_v_eingabe(l_dlg, l_dlg, "tb_net_price", "1234");
                    Assert.Equal("1.234", CreateTests.p_f_ui(l_dlg, () => l_preis.Text));
                    // Record.Exception yields null when the edit throws nothing. Deleting the "1"
                    // of "1.234" must not throw, and the next assertion expects the leftover
                    // separator to be gone.
                    Assert.Null(CreateTests.p_f_ui(l_dlg, () => Record.Exception(() => { l_preis.SelectionStart = 0; l_preis.SelectionLength = 1; l_preis.SelectedText = string.Empty; })));
                    Assert.Equal("234", CreateTests.p_f_ui(l_dlg, () => l_preis.Text));

                    // typed again and left: still 1234, shown and bound
                    CreateTests.p_v_eingabe(l_dlg, l_dlg, "tb_net_price", "1234");
                    // Moving the focus to the quantity field leaves the price field.
                    CreateTests.p_v_ui(l_dlg, () => l_menge.Focus());
                    Assert.Equal("1.234", CreateTests.p_f_ui(l_dlg, () => l_preis.Text));
                    // p_textbox_uebergabe holds the unformatted digits that are bound, while the
                    // visible text keeps the group separator.
                    Assert.Equal("1234", CreateTests.p_f_ui(l_dlg, () => l_preis.p_textbox_uebergabe.Text));
                    Assert.Equal("1234", l_gebunden());

                    // cleared and left: the bound value is gone too
                    CreateTests.p_v_ui(l_dlg, () => l_preis.Focus());
                    CreateTests.p_v_eingabe(l_dlg, l_dlg, "tb_net_price", string.Empty);
                    CreateTests.p_v_ui(l_dlg, () => l_menge.Focus());
                    Assert.Equal(string.Empty, CreateTests.p_f_ui(l_dlg, () => l_preis.p_textbox_uebergabe.Text));
                    // Both null and empty count as cleared.
                    Assert.True(string.IsNullOrEmpty(l_gebunden()), "gebunden: " + l_gebunden());
                }
                finally
                {
                    pr_v_schliessen(l_frm);
                    pr_v_protokoll(l_waechter);
                }
            }
        }
    }
}
