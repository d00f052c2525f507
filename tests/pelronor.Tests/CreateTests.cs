// Tests for the form frm_rechnung_erstellen: new invoice, new from a file, save as XRechnung and
// as ZUGFeRD, plausibility finding. The form runs modal on its own thread (as the program opens it);
// the test drives it through its controls with Invoke, and a watcher thread answers the dialogs that
// the form's thread shows (file dialogs, plausibility list, message boxes).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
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
    /// Every test here runs against the program's shared static state. pr_v_start resets that state
    /// under pr_sperre. The test then opens an invoice form through cls_menue_funktionen and
    /// registers the form's thread with a DialogWaechter. In a finally block it closes the form
    /// with p_v_schliessen, so the form's thread has ended before the next form opens.
    /// </summary>
    public class CreateTests
    {
        /// <summary>
        /// Folder data/create below the directory the test assembly runs from. Both Neu_von tests
        /// read neu_von_ubl.xml from here; the last test writes only a changed copy of it, into the
        /// temp folder.
        /// </summary>
        private static readonly string pr_daten = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "create");

        #region Hilfen

        /// <summary>
        /// Serialises the bodies of pr_v_start, which change process-wide state (environment
        /// variables, cls_statics). The lock is released before the test goes on, so it does not
        /// keep the forms of two tests apart.
        /// </summary>
        private static readonly object pr_sperre = new object();

        /// <summary>
        /// The start of cls_ablauf.p_f_app_start up to the licence check, then stands behind it
        /// with cls_ablauf.pr_f_lizenz_default (test use only): all modules, analysis included.
        /// </summary>
        private static void pr_v_start()
        {
            lock (pr_sperre)
            {
                TestStart.p_v_kultur_de();
                // the program reads the system temp folder from TEMP (not set under Linux)
                if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("TEMP")))
                {
                    Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());
                }
                // Mono's file dialogs start in the desktop folder, which a bare Linux account lacks
                Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? Path.GetTempPath(), "Desktop"));
                TestStart.p_v_bis_zur_lizenzpruefung();

                TestStart.p_v_lizenz_default();
                // Both settings are written on every start, after the licence step, so each test
                // begins with the same values whatever an earlier test in this process left in
                // cls_statics.
                cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format = pc_enum.xml_speichern_format.Individuell;
                cls_statics.p_eigenschaften.p_stop = false;
            }
        }

        /// <summary>
        /// Depth-first search below l_wurzel: a child is tested before its own children, and the
        /// first match in that order is returned. l_wurzel itself is never tested, and null comes
        /// back when nothing matches. It reads Controls, so every caller here runs it on the
        /// window's thread inside p_f_ui or p_v_ui.
        /// </summary>
        internal static Control p_f_suchen(Control l_wurzel, Func<Control, bool> l_bedingung)
        {
            foreach (Control l_c in l_wurzel.Controls)
            {
                if (l_bedingung(l_c)) { return l_c; }
                Control l_r = p_f_suchen(l_c, l_bedingung);
                if (l_r != null) { return l_r; }
            }
            return null;
        }

        /// <summary>
        /// Runs l_f on the thread of l_c and returns its result; gives up after 60 s (a window
        /// whose thread has ended answers no more).
        /// </summary>
        internal static T p_f_ui<T>(Control l_c, Func<T> l_f)
        {
            T l_ret = default(T);
            // BeginInvoke with a bounded wait is used instead of Invoke, which would block for
            // good on a thread that no longer pumps messages. l_ret is written on the control's
            // thread and read here only after the wait handle has been signalled.
            IAsyncResult l_ar = l_c.BeginInvoke(new MethodInvoker(delegate { l_ret = l_f(); }));
            if (!l_ar.AsyncWaitHandle.WaitOne(60000)) { throw new TimeoutException("Keine Antwort von " + l_c.Name); }
            // EndInvoke rethrows an exception that l_f raised on the control's thread, so a failed
            // Assert inside the delegate fails the caller.
            l_c.EndInvoke(l_ar);
            return l_ret;
        }

        internal static void p_v_ui(Control l_c, Action l_a)
        {
            // Wraps the action as a function with a dummy result, so the same timeout and
            // exception passing apply.
            p_f_ui(l_c, () => { l_a(); return 0; });
        }

        internal static Form[] p_f_offene_fenster()
        {
            // Application.OpenForms changes when another thread opens or closes a form, and
            // enumerating it then throws InvalidOperationException. Up to 10 tries, 20 ms apart
            // (about 200 ms), are made before an empty array is returned, which callers see as no
            // window.
            for (int i = 0; i < 10; i++)
            {
                try { return Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { Thread.Sleep(20); }
            }
            return new Form[0];
        }

        internal static T p_f_warten<T>(Func<T> l_f, int l_ms = 30000) where T : class
        {
            // Polls l_f every 100 ms until it returns non-null or l_ms have passed (30 s by
            // default), then gives null. An exception from l_f, e.g. from a window disposed
            // meanwhile, counts as not yet. T must be a class so null can mean not yet, so boolean
            // waits return a string such as "ok" or "zu".
            DateTime l_ende = DateTime.Now.AddMilliseconds(l_ms);
            while (DateTime.Now < l_ende)
            {
                T l_r = null;
                try { l_r = l_f(); } catch (Exception) { l_r = null; }
                if (l_r != null) { return l_r; }
                Thread.Sleep(100);
            }
            return null;
        }

        /// <summary>
        /// Answers the dialogs shown on the given threads: a save dialog gets the next path from
        /// p_speichern (null = cancel), an open dialog p_oeffnen, the plausibility list (frm_dgv) is
        /// read into p_pruef_meldungen and closed with "Schliessen", other dialogs are closed.
        /// </summary>
        internal sealed class DialogWaechter : IDisposable
        {
            private readonly Thread pr_thread;
            private volatile bool pr_ende;
            /// <summary>
            /// Windows already handled, so each dialog is answered once. Only the watcher thread
            /// touches this set, through pr_v_schleife and pr_v_fenster.
            /// </summary>
            private readonly HashSet<Form> pr_erledigt = new HashSet<Form>();
            /// <summary>
            /// Managed ids of the threads whose windows are answered. pr_f_formular adds the form's
            /// thread from the test thread, and the "Neu von" thread adds itself, so adds come from
            /// several threads.
            /// </summary>
            internal readonly ConcurrentBag<int> p_threads = new ConcurrentBag<int>();
            /// <summary>
            /// One path per save dialog, taken in queue order. A null entry, or an empty queue,
            /// makes the watcher press Cancel.
            /// </summary>
            internal readonly ConcurrentQueue<string> p_speichern = new ConcurrentQueue<string>();
            /// <summary>
            /// Answer for every open dialog; it is only read, never taken, so it stays for later
            /// open dialogs.
            /// </summary>
            internal string p_oeffnen;
            /// <summary>
            /// Cell texts of the plausibility list, row by row. Writers and the test lock the list
            /// itself.
            /// </summary>
            internal readonly List<string> p_pruef_meldungen = new List<string>();
            internal readonly List<string> p_protokoll = new List<string>();
            /// <summary>
            /// Set only after p_pruef_meldungen has been filled, so a thread that sees it true
            /// finds the messages in place.
            /// </summary>
            internal volatile bool p_pruefung_gesehen;
            /// <summary>
            /// Whether p_pruef_datei already existed at the moment the plausibility list was shown.
            /// This tells whether the finding came before any file was written.
            /// </summary>
            internal volatile bool p_datei_bei_pruefung_vorhanden;
            internal string p_pruef_datei;

            internal DialogWaechter()
            {
                // IsBackground keeps this thread from holding the process open if Dispose is never
                // reached.
                pr_thread = new Thread(pr_v_schleife) { IsBackground = true };
                pr_thread.Start();
            }

            private void pr_v_schleife()
            {
                while (!pr_ende)
                {
                    Thread.Sleep(100);
                    foreach (Form l_f in p_f_offene_fenster())
                    {
                        if (pr_erledigt.Contains(l_f)) { continue; }
                        // An exception while handling one window is logged in p_protokoll, and the
                        // loop goes on with the next window.
                        try { pr_v_fenster(l_f); }
                        catch (Exception l_ex) { lock (p_protokoll) { p_protokoll.Add("Fehler: " + l_ex.Message); } }
                    }
                }
            }

            private void pr_v_fenster(Form l_f)
            {
                // The checks below go through p_f_ui, which posts to the window's thread and
                // waits. A window without a handle, or one owned by the watcher's own thread
                // (InvokeRequired false), could not answer that.
                if (l_f.IsDisposed || !l_f.IsHandleCreated || !l_f.InvokeRequired) { return; }
                // These windows are driven by the tests through their controls, so the watcher
                // leaves them alone.
                if (l_f is frm_rechnung_erstellen || l_f is frm_bedienung || l_f.GetType().Name == "frm_dgv_zeile") { return; }
                int l_tid = p_f_ui(l_f, () => Thread.CurrentThread.ManagedThreadId);
                // Windows of unregistered threads are left open and unmarked, so they are looked
                // at again once their thread is registered.
                if (!p_threads.Contains(l_tid)) { return; }
                // An invisible window is not marked either and is checked again in the next round.
                if (!p_f_ui(l_f, () => l_f.Visible)) { return; }

                string l_typ = l_f.GetType().FullName;
                // A form whose type name contains DialogForm is handled as a file dialog. Like the
                // other cases, it is marked before handling, so a failure inside is logged once
                // and not on every round.
                if (l_typ.Contains("DialogForm"))
                {
                    pr_erledigt.Add(l_f);
                    pr_v_datei_dialog(l_f);
                    return;
                }
                if (l_f.GetType() == typeof(frm_dgv))
                {
                    pr_erledigt.Add(l_f);
                    p_v_ui(l_f, () =>
                    {
                        DataGridView l_dgv = (DataGridView)p_f_suchen(l_f, c => c is DataGridView);
                        lock (p_pruef_meldungen)
                        {
                            foreach (DataGridViewRow l_row in l_dgv.Rows)
                            {
                                foreach (DataGridViewCell l_cell in l_row.Cells) { p_pruef_meldungen.Add(Convert.ToString(l_cell.Value)); }
                            }
                        }
                        // Written before p_pruefung_gesehen, so a test waiting for that flag reads
                        // the file state from the moment the list was shown.
                        p_datei_bei_pruefung_vorhanden = p_pruef_datei != null && File.Exists(p_pruef_datei);
                        p_pruefung_gesehen = true;
                        // The list is closed with its btn_schliessen button only after both flags
                        // are set.
                        Button l_btn = (Button)p_f_suchen(l_f, c => c is Button && c.Name == "btn_schliessen");
                        l_btn.PerformClick();
                    });
                    return;
                }
                pr_erledigt.Add(l_f);
                p_v_ui(l_f, () =>
                {
                    lock (p_protokoll) { p_protokoll.Add(l_typ + ": " + l_f.Text + " " + pr_f_texte(l_f)); }
                    // Any other window, such as a message box, has its title and every control
                    // text logged. Setting DialogResult ends ShowDialog of a modal window; a
                    // modeless one is closed.
                    if (l_f.Modal) { l_f.DialogResult = DialogResult.OK; } else { l_f.Close(); }
                });
            }

            private static string pr_f_texte(Control l_c)
            {
                // Appends " | " and the text of each descendant in depth-first order. For example,
                // a label "A" and then a button "OK" give " | A | OK".
                string l_s = string.Empty;
                foreach (Control l_k in l_c.Controls) { l_s += " | " + l_k.Text + pr_f_texte(l_k); }
                return l_s;
            }

            private void pr_v_datei_dialog(Form l_f)
            {
                p_v_ui(l_f, () =>
                {
                    // A save dialog is told from an open dialog by a button labelled Save or
                    // Speichern, so English and German dialogs are both recognised.
                    bool l_speichern = p_f_suchen(l_f, c => c is Button && (c.Text == "Save" || c.Text == "Speichern")) != null;
                    string l_pfad = null;
                    // TryDequeue leaves l_pfad null on an empty queue, which cancels the dialog
                    // just like a queued null.
                    if (l_speichern) { if (!p_speichern.TryDequeue(out l_pfad)) { l_pfad = null; } }
                    else { l_pfad = p_oeffnen; }
                    lock (p_protokoll) { p_protokoll.Add("Dateidialog " + l_f.Text + ": " + (l_pfad ?? "abbrechen")); }
                    if (l_pfad == null)
                    {
                        Button l_abbrechen = (Button)p_f_suchen(l_f, c => c is Button && c.Text == "Cancel");
                        // Posted with BeginInvoke, so the click runs after this delegate returns
                        // and p_v_ui is not held by whatever the click starts.
                        l_f.BeginInvoke(new MethodInvoker(delegate { l_abbrechen.PerformClick(); }));
                        return;
                    }
                    // The file name field is the editable ComboBox of exactly that type, which
                    // excludes subclasses and drop-down lists. The path typed there is what Save
                    // or Open then accepts.
                    ComboBox l_cb = (ComboBox)p_f_suchen(l_f, c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList);
                    l_cb.Text = l_pfad;
                    // the click runs after this Invoke, so that a message it shows does not hold the watcher
                    Button l_btn = (Button)p_f_suchen(l_f, c => c is Button && (c.Text == "Save" || c.Text == "Open" || c.Text == "Speichern" || c.Text == "Öffnen"));
                    l_f.BeginInvoke(new MethodInvoker(delegate { l_btn.PerformClick(); }));
                });
            }

            internal string p_f_protokoll()
            {
                // Entries are joined with " / " for assertion messages, under the same lock the
                // writers use.
                lock (p_protokoll) { return string.Join(" / ", p_protokoll); }
            }

            public void Dispose()
            {
                // pr_ende is volatile, so the loop sees it on its next round. Join waits at most 2
                // s, so a watcher still inside a 60 s p_f_ui keeps running in the background after
                // Dispose returns.
                pr_ende = true;
                pr_thread.Join(2000);
            }
        }

        /// <summary>
        /// Runs "Neu von" from the menu on its own UI thread; the watcher answers the open dialog with l_vorlage,
        /// which starts in the vorlage's folder as the last folder used. Returns the invoice form it opened.
        /// </summary>
        private static frm_rechnung_erstellen pr_f_neu_von(DialogWaechter l_waechter, string l_vorlage)
        {
            // Both values are set before the thread starts, since the open dialog appears on that
            // thread and must find its answer and its start folder.
            l_waechter.p_oeffnen = l_vorlage;
            cls_statics.p_eigenschaften.p_letzter_ordner = Path.GetDirectoryName(l_vorlage);
            Thread l_t = new Thread(() =>
            {
                // The thread registers itself before the menu function runs, so the open dialog it
                // shows is answered. pr_f_formular adds the form's thread as well.
                l_waechter.p_threads.Add(Thread.CurrentThread.ManagedThreadId);
                cls_menue_funktionen.p_v_ml_e_rechnung_erstellen_neu_von(new ToolStripMenuItem() { Tag = new frm_bedienung() });
            });
            // STA, as Windows Forms dialogs need it. IsBackground keeps a form that is still open
            // from holding the process.
            l_t.SetApartmentState(ApartmentState.STA);
            l_t.IsBackground = true;
            l_t.Start();
            return pr_f_formular(l_waechter);
        }

        /// <summary>
        /// Waits for the invoice form that the program opened and registers its thread with the watcher.
        /// </summary>
        private static frm_rechnung_erstellen pr_f_formular(DialogWaechter l_waechter, frm_rechnung_erstellen l_nicht = null)
        {
            // loaded: all mandatory pages there and the invoice page selected at the end of Load
            Func<frm_rechnung_erstellen, bool> l_geladen = f => p_f_ui(f, () => f.Visible && f.p_tabs.TabPages.ContainsKey("cls_BG_25_INVOICE_LINE")
                && f.p_tabs.SelectedTab != null && f.p_tabs.SelectedTab.Name == "cls_BG_00_INVOICE"
                && f.p_trv.SelectedNode != null && f.p_trv.SelectedNode.Name == "cls_BG_00_INVOICE");
            // Waits up to 30 s for a form other than l_nicht that has a handle, is not disposed
            // and passes l_geladen. l_geladen runs on the form's thread through p_f_ui, and an
            // exception there counts as not loaded.
            frm_rechnung_erstellen l_frm = p_f_warten(() =>
                p_f_offene_fenster().OfType<frm_rechnung_erstellen>().FirstOrDefault(f => f != l_nicht && f.IsHandleCreated && !f.IsDisposed
                    && l_geladen(f)));
            Thread.Sleep(500);
            // The watcher's log goes into the message, showing which windows it saw and answered
            // when the form never appeared.
            Assert.True(l_frm != null, "Das Formular wurde nicht angezeigt. " + l_waechter.p_f_protokoll());
            // The loaded state must still hold after the pause.
            Assert.True(l_geladen(l_frm));
            // From now on the dialogs of the form's thread (file dialogs, plausibility list,
            // message boxes) are answered.
            l_waechter.p_threads.Add(p_f_ui(l_frm, () => Thread.CurrentThread.ManagedThreadId));
            Thread.Sleep(300);
            return l_frm;
        }

        private static TabPage pr_f_tabpage(frm_rechnung_erstellen l_frm, string l_name)
        {
            // The key indexer gives null when no page has that name; the optional-group checks
            // assert on this.
            return p_f_ui(l_frm, () => l_frm.p_tabs.TabPages[l_name]);
        }

        /// <summary>
        /// Selects the group in the tree (its page comes to the front) and returns the page.
        /// </summary>
        private static TabPage pr_f_tabpage_zeigen(frm_rechnung_erstellen l_frm, string l_name)
        {
            // Selecting the node is what brings the page to the front. The 200 ms pause lets the
            // form's thread handle the selection before the page is checked.
            p_v_ui(l_frm, () => l_frm.p_trv.SelectedNode = l_frm.p_trv.Nodes[l_name]);
            Thread.Sleep(200);
            TabPage l_tp = pr_f_tabpage(l_frm, l_name);
            Assert.True(l_tp != null && p_f_ui(l_frm, () => l_frm.p_tabs.SelectedTab == l_tp), "Seite nicht gewählt: " + l_name);
            // the tab control shows this page alone
            Assert.Equal(new[] { l_name }, p_f_ui(l_frm, () => l_frm.p_tabs.TabPages.Cast<TabPage>().Where(t => t.Visible).Select(t => t.Name).ToArray()));
            return l_tp;
        }

        /// <summary>
        /// Types a value into the input below l_wurzel whose name is l_name (uc_textbox_text,
        /// uc_textbox_zahl, uc_dtp or the text box of a uc_cob_liste).
        /// </summary>
        internal static void p_v_eingabe(Form l_frm, Control l_wurzel, string l_name, string l_wert)
        {
            p_v_ui(l_frm, () =>
            {
                // A visible control of that name is preferred. The fallback takes a hidden one,
                // the first in depth-first order.
                Control l_c = p_f_suchen(l_wurzel, c => c.Name == l_name && c.Visible);
                if (l_c == null) { l_c = p_f_suchen(l_wurzel, c => c.Name == l_name); }
                Assert.True(l_c != null, "Feld fehlt: " + l_name);
                // A uc_cob_liste takes the text in its inner text box.
                if (l_c is uc_cob_liste) { ((uc_cob_liste)l_c).p_textbox.Text = l_wert; }
                else { l_c.Text = l_wert; }
            });
        }

        private static void pr_v_knoten(frm_rechnung_erstellen l_frm, string l_haupt, string l_unter)
        {
            p_v_ui(l_frm, () =>
            {
                // With l_unter, only the sub-node is checked and selected; the main node just
                // leads to it.
                TreeNode l_tn = l_frm.p_trv.Nodes[l_haupt];
                if (l_unter != null) { l_tn = l_tn.Nodes[l_unter]; }
                l_tn.Checked = true;
                l_frm.p_trv.SelectedNode = l_tn;
            });
        }

        /// <summary>
        /// Clicks "Hinzufügen" of the selected page and returns the line dialog once its Load has ended: Load
        /// turns the line events of cls_frm_events on as its last step (one is turned off here before), and
        /// steps sent before then run inside Load (cls_tabpage_erstellen calls Application.DoEvents).
        /// </summary>
        internal static frm_dgv_zeile p_f_dialog_hinzufuegen(frm_rechnung_erstellen l_frm)
        {
            // The static flag is cleared before the click, so its return to true marks the end of
            // this dialog's Load. An earlier dialog would otherwise look loaded at once.
            cls_frm_events.p_v_uc_textbox_text_changed_gross_price_ausfuehren = false;
            p_v_ui(l_frm, () => ((Button)p_f_suchen(l_frm, c => c.Name == "btn_hinzufuegen")).PerformClick());
            // The dialog counts only when the flag is true again and the dialog is visible on a
            // thread other than the waiting one.
            frm_dgv_zeile l_dlg = p_f_warten(() => cls_frm_events.p_v_uc_textbox_text_changed_gross_price_ausfuehren
                ? p_f_offene_fenster().OfType<frm_dgv_zeile>().FirstOrDefault(f => f.IsHandleCreated && !f.IsDisposed && f.InvokeRequired && p_f_ui(f, () => f.Visible)) : null);
            Assert.True(l_dlg != null, "Der Zeilendialog wurde nicht fertig geladen.");
            Thread.Sleep(200);
            return l_dlg;
        }

        /// <summary>
        /// One invoice line through the form's button "Hinzufügen" and the line dialog.
        /// </summary>
        private static void pr_v_position(frm_rechnung_erstellen l_frm, string l_pos, string l_artikel, string l_name,
            string l_menge, string l_preis, string l_mwst, string l_netto)
        {
            // The line node and page are selected first, because p_f_dialog_hinzufuegen clicks the
            // button found by name over the whole form and expects the line page to be selected.
            p_v_ui(l_frm, () => { l_frm.p_trv.SelectedNode = l_frm.p_trv.Nodes["cls_BG_25_INVOICE_LINE"]; l_frm.p_tabs.SelectedTab = l_frm.p_tabs.TabPages["cls_BG_25_INVOICE_LINE"]; });
            // Line count before the dialog, compared with the count after the click to see the new
            // line arrive.
            int l_anzahl = p_f_ui(l_frm, () => l_frm.p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Count);
            Form l_dlg = p_f_dialog_hinzufuegen(l_frm);

            p_v_eingabe(l_dlg, l_dlg, "tb_line_identifier", l_pos);
            p_v_eingabe(l_dlg, l_dlg, "tb_sellers_identifier", l_artikel);
            p_v_eingabe(l_dlg, l_dlg, "tb_name", l_name);
            // Every line gets unit H87 and VAT category S; only rate, quantity, price and net
            // amount vary.
            p_v_eingabe(l_dlg, l_dlg, "col_quantity_unit_of_measure_code", "H87");
            p_v_eingabe(l_dlg, l_dlg, "col_item_vat_category_code", "S");
            p_v_eingabe(l_dlg, l_dlg, "tb_item_vat_rate", l_mwst);
            p_v_eingabe(l_dlg, l_dlg, "tb_quantity", l_menge);
            p_v_eingabe(l_dlg, l_dlg, "tb_net_price", l_preis);
            p_v_eingabe(l_dlg, l_dlg, "tb_line_net_amount", l_netto);

            p_v_ui(l_dlg, () =>
            {
                // Found by name, or by a text containing "bernehmen", which matches the label
                // whatever form its first letter takes. Only a visible, enabled button qualifies.
                Button l_btn = (Button)p_f_suchen(l_dlg, c => c is Button && c.Visible && c.Enabled && (c.Name.Contains("uebernehmen") || c.Text.Contains("bernehmen")));
                Assert.True(l_btn != null, "Übernehmen fehlt");
                // Posted, so the click runs after this delegate and a message box it shows cannot
                // hold the test thread inside p_v_ui.
                l_dlg.BeginInvoke(new MethodInvoker(delegate { l_btn.PerformClick(); }));
            });

            // Both the invoice model and the grid must have more lines than before, so the check
            // passes only once the line was taken over and shown.
            Assert.NotNull(p_f_warten(() => p_f_ui(l_frm, () => l_frm.p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Count > l_anzahl
                && p_f_uc_dgv(l_frm, "cls_BG_25_INVOICE_LINE").Rows.Count > l_anzahl) ? "ok" : null));
            // The dialog gets 5 s to close by itself. If it is still open, Close is posted and up
            // to 5 s more are waited. The catch covers a dialog disposed between the check and
            // BeginInvoke.
            p_f_warten(() => l_dlg.IsDisposed || !l_dlg.Visible ? "zu" : null, 5000);
            try
            {
                if (!l_dlg.IsDisposed && l_dlg.IsHandleCreated) { l_dlg.BeginInvoke(new MethodInvoker(delegate { l_dlg.Close(); })); }
            }
            catch (Exception) { }
            p_f_warten(() => l_dlg.IsDisposed || !l_dlg.Visible ? "zu" : null, 5000);
        }

        internal static uc_dgv p_f_uc_dgv(frm_rechnung_erstellen l_frm, string l_tabpage)
        {
            return (uc_dgv)p_f_suchen(l_frm.p_tabs.TabPages[l_tabpage], c => c is uc_dgv);
        }

        /// <summary>
        /// The rows of the page's grid as shown: "header=formatted value" per cell.
        /// </summary>
        internal static List<string> p_f_zeilen(frm_rechnung_erstellen l_frm, string l_tabpage)
        {
            return p_f_ui(l_frm, () =>
            {
                List<string> l_liste = new List<string>();
                foreach (DataGridViewRow l_row in p_f_uc_dgv(l_frm, l_tabpage).Rows)
                {
                    // FormattedValue gives the text the grid shows, e.g. "...;Gesamtpreis
                    // netto=120,00". Cells are joined with ";" in the order of the row's Cells.
                    l_liste.Add(string.Join(";", l_row.Cells.Cast<DataGridViewCell>().Select(c => c.OwningColumn.HeaderText + "=" + Convert.ToString(c.FormattedValue))));
                }
                return l_liste;
            });
        }

        /// <summary>
        /// Selects the page in the tree and tells whether its grid draws the first row's value in column
        /// l_spalte: ink in the cell on a picture of the grid.
        /// </summary>
        internal static bool p_f_gezeichnet(frm_rechnung_erstellen l_frm, string l_tabpage, string l_spalte)
        {
            p_v_ui(l_frm, () => l_frm.p_trv.SelectedNode = l_frm.p_trv.Nodes[l_tabpage]);
            // The 300 ms pause lets the selected page come up before its grid is drawn.
            Thread.Sleep(300);
            return p_f_ui(l_frm, () =>
            {
                uc_dgv l_dgv = p_f_uc_dgv(l_frm, l_tabpage);
                // Display rectangle of row 0 in the named column, clipped to its visible part. A
                // cell off screen gives an empty rectangle and no sampled pixel, and Max below
                // then throws InvalidOperationException.
                Rectangle l_r = l_dgv.GetCellDisplayRectangle(l_dgv.Columns[l_spalte].Index, 0, true);
                List<int> l_punkte = new List<int>();
                using (Bitmap l_bild = new Bitmap(l_dgv.Width, l_dgv.Height))
                {
                    l_dgv.DrawToBitmap(l_bild, new Rectangle(0, 0, l_dgv.Width, l_dgv.Height));
                    // A 2 px margin inside each edge is skipped, which keeps grid lines and the
                    // cell border out of the sample.
                    for (int x = l_r.Left + 2; x < l_r.Right - 2; x++) { for (int y = l_r.Top + 2; y < l_r.Bottom - 2; y++) { l_punkte.Add(l_bild.GetPixel(x, y).ToArgb()); } }
                }
                // Pixels that differ from the most common colour (the cell background) count as
                // ink, and more than 5 mean drawn. E.g. a 60 × 20 cell samples 56 × 16 = 896
                // pixels; with 880 of them in background colour, 16 differ and the result is true.
                return l_punkte.Count - l_punkte.GroupBy(p => p).Max(g => g.Count()) > 5;
            });
        }

        /// <summary>
        /// Fills a new invoice through the form: number, seller, buyer, transfer, two lines at 19 % and 7 %.
        /// </summary>
        internal static void p_v_rechnung_ausfuellen(frm_rechnung_erstellen l_frm, string l_rechnungsnr)
        {
            // A null number leaves tb_identifier as the new form has it, which the missing-number
            // test relies on.
            TabPage l_tp = pr_f_tabpage_zeigen(l_frm, "cls_BG_00_INVOICE");
            if (l_rechnungsnr != null) { p_v_eingabe(l_frm, l_tp, "tb_identifier", l_rechnungsnr); }

            l_tp = pr_f_tabpage_zeigen(l_frm, "cls_BG_04_SELLER");
            p_v_eingabe(l_frm, l_tp, "tb_name", "Neu Erstellt GmbH");
            p_v_eingabe(l_frm, l_tp, "tb_address_line_1", "Werkstrasse 5");
            p_v_eingabe(l_frm, l_tp, "tb_post_code", "80331");
            p_v_eingabe(l_frm, l_tp, "tb_city", "Muenchen");
            p_v_eingabe(l_frm, l_tp, "tb_vat_identifier", "DE999888777");

            l_tp = pr_f_tabpage_zeigen(l_frm, "cls_BG_07_BUYER");
            p_v_eingabe(l_frm, l_tp, "tb_name", "Kaeufer Nord AG");
            p_v_eingabe(l_frm, l_tp, "tb_address_line_1", "Hafenstrasse 12");
            p_v_eingabe(l_frm, l_tp, "tb_post_code", "28195");
            p_v_eingabe(l_frm, l_tp, "tb_city", "Bremen");

            // The credit transfer sub-group is checked before the payment page is filled. The
            // saved file is later expected to hold the account in its first credit transfer.
            pr_v_knoten(l_frm, "cls_BG_16_PAYMENT_INSTRUCTIONS", "cls_BG_17_CREDIT_TRANSFER");
            l_tp = pr_f_tabpage_zeigen(l_frm, "cls_BG_16_PAYMENT_INSTRUCTIONS");
            p_v_eingabe(l_frm, l_tp, "tb_account_name", "Neu Erstellt GmbH");
            p_v_eingabe(l_frm, l_tp, "tb_account_identifier", "DE75512108001245126199");

            pr_v_position(l_frm, "1", "A-19", "Werkzeugkoffer", "3", p_f_betrag(40.00m), "19", p_f_betrag(120.00m));
            pr_v_position(l_frm, "2", "B-07", "Fachbuch Technik", "2", p_f_betrag(25.50m), "7", p_f_betrag(51.00m));
        }

        internal static ToolStripItem p_f_menue_eintrag(ToolStripItemCollection l_items, string l_name)
        {
            // Depth-first by Name through every drop-down level; null when no item has that name.
            foreach (ToolStripItem l_item in l_items)
            {
                if (l_item.Name == l_name) { return l_item; }
                if (l_item is ToolStripMenuItem)
                {
                    ToolStripItem l_r = p_f_menue_eintrag(((ToolStripMenuItem)l_item).DropDownItems, l_name);
                    if (l_r != null) { return l_r; }
                }
            }
            return null;
        }

        /// <summary>
        /// Clicks an entry of the form's menu (on the form's thread, without waiting for it).
        /// </summary>
        private static void pr_v_menue(frm_rechnung_erstellen l_frm, string l_name)
        {
            ToolStripItem l_tsmi = p_f_ui(l_frm, () => p_f_menue_eintrag(l_frm.MainMenuStrip.Items, l_name));
            Assert.True(l_tsmi != null, "Menüeintrag fehlt: " + l_name);
            // Posted rather than invoked, so the test thread goes on while the click, and any
            // modal dialog it opens, run on the form's thread. Invoke would wait until that dialog
            // closed.
            l_frm.BeginInvoke(new MethodInvoker(delegate { l_tsmi.PerformClick(); }));
        }

        /// <summary>
        /// Datei > Schließen, then waits until the form's thread has ended: a window thread still ending
        /// beside the next test's new windows can take Mono's X11 driver down (its caret is shared by all threads).
        /// </summary>
        internal static void p_v_schliessen(frm_rechnung_erstellen l_frm)
        {
            if (l_frm.IsDisposed) { return; }
            Thread l_thread = null;
            // The form's Thread object is fetched before the click, since a closed window can no
            // longer be asked for it. Any failure, e.g. with a form already closing, is swallowed
            // and the waits below still run.
            try { l_thread = p_f_ui(l_frm, () => Thread.CurrentThread); pr_v_menue(l_frm, "mnu_schliessen"); } catch (Exception) { }
            // Waits up to 10 s for the form to be gone, then up to 10 s for its thread to end. If
            // the thread could not be fetched, only the first wait applies.
            p_f_warten(() => l_frm.IsDisposed || !l_frm.Visible ? "zu" : null, 10000);
            if (l_thread != null) { l_thread.Join(10000); }
        }

        internal static cls_rechnung p_f_oeffnen(string l_datei)
        {
            cls_rechnung l_rechnung = new cls_rechnung();
            // Reads the file the way the program's open mode does; both initialising and analysing
            // must succeed.
            Assert.True(l_rechnung.p_f_initialisieren(pc_enum.ausfuehrung_modus.oeffnen, l_datei));
            Assert.True(l_rechnung.p_f_analysieren(false, false));
            return l_rechnung;
        }

        internal static cls_BG_00_INVOICE p_f_invoice(cls_rechnung l_rechnung)
        {
            // Any structure other than zugferd is read through p_xrechnung.
            return l_rechnung.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd
                ? l_rechnung.p_zugferd.p_BG_00_INVOICE
                : l_rechnung.p_xrechnung.p_BG_00_INVOICE;
        }

        /// <summary>
        /// An amount as the program shows it (cls_konvertierung: "#,##0.00" in the current culture).
        /// </summary>
        internal static string p_f_betrag(decimal l_d)
        {
            // Uses the current culture. Under a culture with comma decimals and dot grouping,
            // 1234.5m gives "1.234,50" and 40m gives "40,00".
            return string.Format("{0:#,##0.00}", l_d);
        }

        internal static decimal p_f_dec(string l_s)
        {
            // Spaces, "€" and "EUR" are removed and the rest is parsed in the invariant culture,
            // so "197.37 EUR" gives 197.37 and model strings are read with a dot as the decimal
            // mark.
            return decimal.Parse(l_s.Replace(" ", "").Replace("€", "").Replace("EUR", ""), System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Fills, checks the totals shown, saves through the menu and opens the file again.
        /// </summary>
        private static void pr_v_erstellen_und_speichern(string l_menue, pc_enum.rechnungsstruktur l_erwartet)
        {
            pr_v_start();
            // A fresh temp name per run, e.g. create_mnu_rechnung_speichern_zugferd_ followed by
            // 32 hex digits and .xml, so no run meets an old file.
            string l_datei = Path.Combine(Path.GetTempPath(), "create_" + l_menue + "_" + Guid.NewGuid().ToString("N") + ".xml");
            using (DialogWaechter l_waechter = new DialogWaechter())
            {
                cls_menue_funktionen.p_v_ml_e_rechnung_erstellen_neu();
                frm_rechnung_erstellen l_frm = pr_f_formular(l_waechter);
                try
                {
                    p_v_rechnung_ausfuellen(l_frm, "RE-2026-100");

                    // the totals and the tax breakdown shown on the form
                    string l_summen_text = string.Join(" / ", p_f_zeilen(l_frm, "cls_BG_22_DOCUMENT_TOTALS"));
                    Assert.Contains(p_f_betrag(171.00m), l_summen_text);
                    Assert.Contains(p_f_betrag(26.37m), l_summen_text);
                    Assert.Contains(p_f_betrag(197.37m), l_summen_text);
                    string l_mwst_text = string.Join(" / ", p_f_zeilen(l_frm, "cls_BG_23_VAT_BREAKDOWN"));
                    Assert.Contains(p_f_betrag(22.80m), l_mwst_text);
                    Assert.Contains(p_f_betrag(3.57m), l_mwst_text);

                    // Queued before the menu click, so the watcher has the path when the save
                    // dialog appears.
                    l_waechter.p_speichern.Enqueue(l_datei);
                    pr_v_menue(l_frm, l_menue);
                    // The file counts as written once it exists and is not empty. If it never
                    // appears, the watcher's log is added to the message.
                    Assert.True(p_f_warten(() => File.Exists(l_datei) && new FileInfo(l_datei).Length > 0 ? l_datei : null) != null,
                        "Die Datei wurde nicht geschrieben. " + l_waechter.p_f_protokoll());
                    Thread.Sleep(500);
                }
                finally
                {
                    // Closed in finally, so the form's thread has ended even after a failed
                    // assertion.
                    p_v_schliessen(l_frm);
                }
            }

            // Opened again through the program's own reader only after the form is closed and the
            // watcher disposed. The structure found must match the save format of the menu entry.
            cls_rechnung l_rechnung = p_f_oeffnen(l_datei);
            Assert.Equal(l_erwartet, l_rechnung.p_en_rechnungsstruktur);
            cls_BG_00_INVOICE l_inv = p_f_invoice(l_rechnung);
            Assert.Equal("RE-2026-100", l_inv.invoice_number.identifier);
            Assert.Equal("Neu Erstellt GmbH", l_inv.BG_04_SELLER.name);
            Assert.Equal("Muenchen", l_inv.BG_04_SELLER.BG_POSTAL_ADDRESS.city);
            Assert.Equal("DE999888777", l_inv.BG_04_SELLER.vat_identifier.identifier);
            Assert.Equal("Kaeufer Nord AG", l_inv.BG_07_BUYER.name);
            Assert.Equal("28195", l_inv.BG_07_BUYER.BG_POSTAL_ADDRESS.post_code);
            Assert.Equal("DE75512108001245126199", l_inv.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS[0].account_identifier.identifier);
            Assert.Equal(2, l_inv.p_liste_BG_25_INVOICE_LINES.Count);
            Assert.Equal("Werkzeugkoffer", l_inv.p_liste_BG_25_INVOICE_LINES[0].BG_31_INVOICE_LINE_ITEM_INFORMATION.name);
            Assert.Equal(51.00m, p_f_dec(l_inv.p_liste_BG_25_INVOICE_LINES[1].line_net_amount));
            Assert.Equal(171.00m, p_f_dec(l_inv.BG_22_DOCUMENT_TOTALS.sum_of_invoice_line_net_amount));
            Assert.Equal(26.37m, p_f_dec(l_inv.BG_22_DOCUMENT_TOTALS.total_vat_amount));
            Assert.Equal(197.37m, p_f_dec(l_inv.BG_22_DOCUMENT_TOTALS.amount_due_for_payment));
            // Tax amounts of all subtotals, sorted so the comparison does not depend on the order
            // of the breakdowns.
            List<decimal> l_steuern = l_inv.p_liste_BG_23_VAT_BREAKDOWNS.SelectMany(b => b.p_liste_TAX_SUB_TOTALS)
                .Select(t => p_f_dec(t.category_tax_amount)).OrderBy(d => d).ToList();
            Assert.Equal(new List<decimal> { 3.57m, 22.80m }, l_steuern);
            // Deleted only when every check passed; a failure leaves the file in the temp folder.
            File.Delete(l_datei);
        }

        #endregion Hilfen

        /// <summary>
        /// Checks the empty new invoice: mandatory pages, the optional payee page only after its
        /// node is checked, default values, and the wrap-around of a closed list.
        /// </summary>
        [Fact]
        public void Neu_oeffnet_leere_rechnung_mit_pflichtseiten_und_vorgaben()
        {
            pr_v_start();
            using (DialogWaechter l_waechter = new DialogWaechter())
            {
                cls_menue_funktionen.p_v_ml_e_rechnung_erstellen_neu();
                frm_rechnung_erstellen l_frm = pr_f_formular(l_waechter);
                try
                {
                    List<string> l_seiten = p_f_ui(l_frm, () => l_frm.p_tabs.TabPages.Cast<TabPage>().Select(t => t.Name).ToList());
                    foreach (string l_pflicht in new[] { "cls_BG_00_INVOICE", "cls_BG_04_SELLER", "cls_BG_07_BUYER", "cls_BG_16_PAYMENT_INSTRUCTIONS",
                        "cls_BG_25_INVOICE_LINE", "cls_BG_22_DOCUMENT_TOTALS", "cls_BG_23_VAT_BREAKDOWN" })
                    {
                        Assert.Contains(l_pflicht, l_seiten);
                    }
                    Assert.DoesNotContain("cls_BG_10_PAYEE", l_seiten);
                    Assert.Equal(pc_enum.ausfuehrung_modus.neu, l_frm.p_rechnung_02.p_en_ausfuehrung_modus);
                    Assert.Equal("(380) Invoice", p_f_ui(l_frm, () => l_frm.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("invoice_type_code", "cls_BG_00_INVOICE").p_textbox.Text));
                    // the payment means list shows the German names of the codes
                    uc_cob_liste l_cob = p_f_ui(l_frm, () => l_frm.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("means_type_code", "cls_BG_16_PAYMENT_INSTRUCTIONS"));
                    List<string> l_zahlungsarten = p_f_ui(l_frm, () => l_cob.p_data_source);
                    Assert.Contains("(10) Bar", l_zahlungsarten);
                    Assert.Contains("(30) Überweisung", l_zahlungsarten);
                    // closed list: after Down, the first entry typed and Up gives the last entry; the last typed and Down the first
                    MethodInfo l_key_up = typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance);
                    foreach (Keys l_taste in new[] { Keys.Up, Keys.Down })
                    {
                        string l_getippt = l_taste == Keys.Up ? l_zahlungsarten[0] : l_zahlungsarten[l_zahlungsarten.Count - 1];
                        p_v_ui(l_frm, () =>
                        {
                            l_cob.p_textbox.Text = l_zahlungsarten[0];
                            l_key_up.Invoke(l_cob.p_textbox, new object[] { new KeyEventArgs(Keys.Down) });
                            l_cob.p_textbox.Text = l_getippt;
                            l_key_up.Invoke(l_cob.p_textbox, new object[] { new KeyEventArgs(l_taste) });
                        });
                        Assert.Equal(l_taste == Keys.Up ? l_zahlungsarten[l_zahlungsarten.Count - 1] : l_zahlungsarten[0], p_f_ui(l_frm, () => l_cob.p_textbox.Text));
                    }
                    // The issue date in the model is compared with today's date in the current
                    // culture's short format.
                    Assert.Equal(DateTime.Now.ToShortDateString(), l_frm.p_BG_00_INVOICE.invoice_issue_date);

                    // an optional group: checked it gets its page, unchecked the page goes again
                    pr_v_knoten(l_frm, "cls_BG_10_PAYEE", null);
                    Assert.NotNull(pr_f_tabpage(l_frm, "cls_BG_10_PAYEE"));
                    p_v_ui(l_frm, () => l_frm.p_trv.Nodes["cls_BG_10_PAYEE"].Checked = false);
                    Assert.Null(pr_f_tabpage(l_frm, "cls_BG_10_PAYEE"));
                    // a mandatory group stays
                    p_v_ui(l_frm, () => l_frm.p_trv.Nodes["cls_BG_04_SELLER"].Checked = false);
                    Assert.True(p_f_ui(l_frm, () => l_frm.p_trv.Nodes["cls_BG_04_SELLER"].Checked));
                    Assert.NotNull(pr_f_tabpage(l_frm, "cls_BG_04_SELLER"));
                }
                finally
                {
                    p_v_schliessen(l_frm);
                }
                Assert.True(l_frm.IsDisposed || !l_frm.Visible);
            }
        }

        /// <summary>
        /// Opens "Neu von" with neu_von_ubl.xml and compares fields, lines and the VAT breakdown
        /// with the file's values.
        /// </summary>
        [Fact]
        public void Neu_von_befuellt_das_formular_mit_den_werten_der_datei()
        {
            pr_v_start();
            using (DialogWaechter l_waechter = new DialogWaechter())
            {
                frm_rechnung_erstellen l_frm = pr_f_neu_von(l_waechter, Path.Combine(pr_daten, "neu_von_ubl.xml"));
                try
                {
                    Assert.Equal(pc_enum.ausfuehrung_modus.neu_von, l_frm.p_rechnung_02.p_en_ausfuehrung_modus);

                    TabPage l_tp = pr_f_tabpage_zeigen(l_frm, "cls_BG_04_SELLER");
                    Assert.Equal("Vorlage Handel GmbH", p_f_ui(l_frm, () => p_f_suchen(l_tp, c => c.Name == "tb_name").Text));
                    Assert.Equal("Altstadt", p_f_ui(l_frm, () => p_f_suchen(l_tp, c => c.Name == "tb_city").Text));
                    Assert.Equal("4000001999997", p_f_ui(l_frm, () => p_f_suchen(l_tp, c => c.Name == "tb_identifier").Text));
                    l_tp = pr_f_tabpage_zeigen(l_frm, "cls_BG_07_BUYER");
                    Assert.Equal("Kunde Neustadt KG", p_f_ui(l_frm, () => p_f_suchen(l_tp, c => c.Name == "tb_name").Text));
                    Assert.Equal("20095", p_f_ui(l_frm, () => p_f_suchen(l_tp, c => c.Name == "tb_post_code").Text));

                    l_tp = pr_f_tabpage_zeigen(l_frm, "cls_BG_16_PAYMENT_INSTRUCTIONS");
                    Assert.True(p_f_ui(l_frm, () => l_frm.p_trv.Nodes["cls_BG_16_PAYMENT_INSTRUCTIONS"].Nodes["cls_BG_17_CREDIT_TRANSFER"].Checked));
                    Assert.Equal("DE89370400440532013000", p_f_ui(l_frm, () => p_f_suchen(l_tp, c => c.Name == "tb_account_identifier").Text));

                    List<string> l_pos = p_f_zeilen(l_frm, "cls_BG_25_INVOICE_LINE");
                    Assert.Equal(2, l_pos.Count);
                    Assert.Contains("Schraubstock Vorlage", l_pos[0]);
                    Assert.Contains("Handbuch Vorlage", l_pos[1]);
                    // The net price shows as 30 while amounts carry two decimals: 4 × 30 = 120,00
                    // and 2 × 37,85 = 75,70.
                    Assert.EndsWith("Menge=4;Einheit=H87;Einzelpreis netto=30;MwSt %=19,00;Gesamtpreis netto=120,00", l_pos[0]);
                    Assert.EndsWith("Menge=2;Einheit=H87;Einzelpreis netto=37,85;MwSt %=7,00;Gesamtpreis netto=75,70", l_pos[1]);
                    // The cell value alone does not prove the quantity is painted, so the cell's
                    // pixels are checked.
                    Assert.True(p_f_gezeichnet(l_frm, "cls_BG_25_INVOICE_LINE", "col_menge"), "Menge nicht gezeichnet");
                    string l_mwst_text = string.Join(" / ", p_f_zeilen(l_frm, "cls_BG_23_VAT_BREAKDOWN"));
                    Assert.Contains(p_f_betrag(22.80m), l_mwst_text);
                    // 120,00 × 19 % = 22,80 and 75,70 × 7 % = 5,299, shown as 5,30.
                    Assert.Contains(p_f_betrag(5.30m), l_mwst_text);
                }
                finally
                {
                    p_v_schliessen(l_frm);
                }
            }
        }

        /// <summary>
        /// Both save tests run the same flow; they differ only in the menu entry and in the
        /// structure the saved file must be read as.
        /// </summary>
        [Fact]
        public void Speichern_als_XRechnung_schreibt_eine_datei_mit_den_werten_des_formulars()
        {
            pr_v_erstellen_und_speichern("mnu_rechnung_speichern_xrechnung", pc_enum.rechnungsstruktur.xrechnung);
        }

        [Fact]
        public void Speichern_als_ZUGFeRD_schreibt_eine_datei_mit_den_werten_des_formulars()
        {
            pr_v_erstellen_und_speichern("mnu_rechnung_speichern_zugferd", pc_enum.rechnungsstruktur.zugferd);
        }

        [Fact]
        public void Fehlende_rechnungsnummer_gibt_den_pruefhinweis_vor_dem_speichern()
        {
            pr_v_start();
            string l_datei = Path.Combine(Path.GetTempPath(), "create_ohne_nr_" + Guid.NewGuid().ToString("N") + ".xml");
            using (DialogWaechter l_waechter = new DialogWaechter())
            {
                // Set before the form opens, so the watcher knows which file to look for when the
                // plausibility list appears.
                l_waechter.p_pruef_datei = l_datei;
                cls_menue_funktionen.p_v_ml_e_rechnung_erstellen_neu();
                frm_rechnung_erstellen l_frm = pr_f_formular(l_waechter);
                try
                {
                    p_v_rechnung_ausfuellen(l_frm, null);

                    // the user reads the finding and then cancels the save dialog
                    l_waechter.p_speichern.Enqueue(null);
                    pr_v_menue(l_frm, "mnu_rechnung_speichern_xrechnung");
                    // Waits until the watcher has read and closed the list. The 1000 ms that
                    // follow give the cancelled save dialog time to go.
                    Assert.NotNull(p_f_warten(() => l_waechter.p_pruefung_gesehen ? "ja" : null));
                    Thread.Sleep(1000);
                }
                finally
                {
                    p_v_schliessen(l_frm);
                }
                lock (l_waechter.p_pruef_meldungen)
                {
                    // A finding starting with "BR-2 " must be present, and the message for an
                    // analysis without errors must not.
                    Assert.Contains(l_waechter.p_pruef_meldungen, m => m != null && m.StartsWith("BR-2 "));
                    Assert.DoesNotContain(l_waechter.p_pruef_meldungen, m => m == "Die Analyse ergab keine Fehler.");
                }
                // The file did not exist when the list was shown. Since the save dialog was
                // cancelled, it does not exist afterwards either.
                Assert.False(l_waechter.p_datei_bei_pruefung_vorhanden);
            }
            Assert.False(File.Exists(l_datei));
        }

        /// <summary>
        /// A new invoice made from a file with an exempt VAT subtotal (category E, reason code VATEX-EU-132 as the
        /// file writes it) keeps the reason code (BT-121) and the reason (BT-120) when it is saved as XRechnung.
        /// </summary>
        [Fact]
        public void Neu_von_behaelt_den_Steuerbefreiungsgrund_beim_Speichern()
        {
            pr_v_start();
            string l_vorlage = Path.Combine(Path.GetTempPath(), "neu_von_befreit_" + Guid.NewGuid().ToString("N") + ".xml");
            string l_datei = Path.Combine(Path.GetTempPath(), "create_befreit_" + Guid.NewGuid().ToString("N") + ".xml");
            // The template is neu_von_ubl.xml changed by plain text replacement. Every 5.30 tax
            // amount becomes 0.00. Each TaxCategory with S and 7 becomes E and 0, plus the
            // exemption code and reason. Then any other S/7 pair becomes E/0. The longer pattern
            // must run first, or the last replacement would remove the text it looks for. Patterns
            // match only without whitespace between the tags.
            File.WriteAllText(l_vorlage, File.ReadAllText(Path.Combine(pr_daten, "neu_von_ubl.xml"))
                .Replace("5.30</cbc:TaxAmount>", "0.00</cbc:TaxAmount>")
                .Replace("<cac:TaxCategory><cbc:ID>S</cbc:ID><cbc:Percent>7</cbc:Percent>", "<cac:TaxCategory><cbc:ID>E</cbc:ID><cbc:Percent>0</cbc:Percent>"
                    + "<cbc:TaxExemptionReasonCode>VATEX-EU-132</cbc:TaxExemptionReasonCode><cbc:TaxExemptionReason>Steuerfrei nach § 4 Nr. 21 UStG</cbc:TaxExemptionReason>")
                .Replace("<cbc:ID>S</cbc:ID><cbc:Percent>7</cbc:Percent>", "<cbc:ID>E</cbc:ID><cbc:Percent>0</cbc:Percent>"));
            using (DialogWaechter l_waechter = new DialogWaechter())
            {
                frm_rechnung_erstellen l_frm = pr_f_neu_von(l_waechter, l_vorlage);
                try
                {
                    l_waechter.p_speichern.Enqueue(l_datei);
                    pr_v_menue(l_frm, "mnu_rechnung_speichern_xrechnung");
                    Assert.True(p_f_warten(() => File.Exists(l_datei) && new FileInfo(l_datei).Length > 0 ? l_datei : null) != null,
                        "Die Datei wurde nicht geschrieben. " + l_waechter.p_f_protokoll());
                    Thread.Sleep(500);
                }
                finally
                {
                    p_v_schliessen(l_frm);
                }
            }

            // Single fails unless the saved file gives exactly one subtotal of category E.
            cls_BG_99_TAX_CATEGORY l_befreit = p_f_invoice(p_f_oeffnen(l_datei)).p_liste_BG_23_VAT_BREAKDOWNS.SelectMany(b => b.p_liste_TAX_SUB_TOTALS)
                .Single(t => t.CLASSIFIED_TAX_CATEGORY.id == "E").CLASSIFIED_TAX_CATEGORY;
            Assert.Equal("VATEX-EU-132", l_befreit.tax_exemption_reason_code);
            Assert.Equal("Steuerfrei nach § 4 Nr. 21 UStG", l_befreit.tax_exemption_reason);
            // Both temp files are deleted only when the checks passed.
            File.Delete(l_vorlage);
            File.Delete(l_datei);
        }
    }
}
