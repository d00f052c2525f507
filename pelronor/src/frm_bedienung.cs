/*
 * Main window of the invoice viewer. It keeps the list box of loaded XML invoice paths in step
 * with the shared list p_liste_geladene_rechnung_02, and picking an entry brings that invoice's
 * window, and any matching plausibility report, to the front. On first show it analyses a file
 * passed through the options, then counts the windows titled with the product name that belong to
 * this application and closes itself if the lookup fails or the count exceeds the licensed
 * instance number. Closing sets a shared flag first, then closes or disposes every form in the
 * shared window lists, the options form and all visible report forms. Whenever code changes the
 * list itself, the selection handler is detached so the change doesn't start window activation.
 */
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WF = System.Windows.Forms;
using pelronor.Properties;

namespace pelronor
{
    #region class frm_bedienung
    internal partial class frm_bedienung : System.Windows.Forms.Form
    {
        #region Properties / member
        /// <summary>
        /// liste de xml dateien
        /// </summary>
        internal ListBox p_lbo_rechnungen { get { return lbo_rechnungen; } set { lbo_rechnungen = value; } }
        /// <summary>
        /// Static hidden button, replaced and added to this form's controls each time the
        /// constructor runs, so only the latest form's button is referenced here.
        /// </summary>
        private static System.Windows.Forms.Button pr_btn_dummy { get; set; }
        private static System.IO.FileInfo pr_app_datei_info { get; set; }
        private static string pr_app_pfad { get; set; }
        private static string pr_xml_datei { get; set; }
        #endregion Properties

        #region construktor
        /// <summary>
        /// Aufbau Fenster, wird nur einmal augerufen
        /// </summary>
        internal frm_bedienung()
        {
            cls_startwerte.p_v_default();
            this.DoubleBuffered = true;

            // The handlers below can only be attached after this call, because lbo_rechnungen is
            // created inside it and would still be null before.
            InitializeComponent();

            //Load-Event beim Laden der Form
            this.Load += new System.EventHandler(pr_v_load);
            //des Shown-Event beim ersten Erscheinen der Form
            this.Shown += new System.EventHandler(pr_v_shown);
            //des Schliessens-Event beim Schliessen der Form
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(pr_v_form_closing);
            //des Closed-Event nachdem die Form geschlossen wurde
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(pr_v_form_closed);

            lbo_rechnungen.KeyUp += new System.Windows.Forms.KeyEventHandler(pr_v_lbo_rechnungen_key_up);
            lbo_rechnungen.SelectedIndexChanged += new System.EventHandler(pr_v_lbo_rechnungen_selected_index_changed);

            // The button is created and hidden right away, so it never shows in the layout.
            pr_btn_dummy = null;
            pr_btn_dummy = new System.Windows.Forms.Button();
            this.Controls.Add(pr_btn_dummy);
            pr_btn_dummy.Hide();

            // The title must contain the product name, because pr_v_shown finds windows by that
            // text and this form has to count toward the instance limit.
            this.Text = cls_statics.p_eigenschaften.p_programm_produkt_name;
            this.BackColor = cls_statics.p_hintergrund_farbe;
            // Starts at None, which matters because closing logic skips any form whose
            // DialogResult is Cancel.
            DialogResult = System.Windows.Forms.DialogResult.None;
            Icon = Resources.auge_12;
        }
        #endregion Construktors

        #region Methoden
        /// <summary>
        /// Ausgangsposition
        /// </summary>
        private void pr_v_load(object sender, System.EventArgs e)
        {
            cls_startwerte.p_v_default();

            // Counter passed as text to the error handler, marking which try block failed; it is
            // raised once per block.
            int i_call_stack = 0;

            // The shared static menu bar is built first, then named and added below.
            cls_menue_ml_frm_bedienung.p_v_ml_erstellen(this);

            try
            {
                i_call_stack++;
                // The name is what this.Controls[...] looks up later in pr_v_shown and
                // p_v_lbo_rechnungen_selection_clear to focus the menu bar, so both depend on it.
                cls_menue_ml_frm_bedienung.p_menueleiste.Name = "ml_frm_bedienung";
                this.Controls.Add(cls_menue_ml_frm_bedienung.p_menueleiste);
            }
            catch (System.Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_call_stack)); }

            // Assigned after the strip is added to the controls, so the form uses it as its main
            // menu.
            MainMenuStrip = cls_menue_ml_frm_bedienung.p_menueleiste;
            // Reset here and set to true only in pr_v_form_closing.
            cls_statics.p_eigenschaften.p_frm_bedienung_wird_geschlossen = false;
        }

        /// <summary>
        /// ausgangslage
        /// wurde Option -f für die direkte Datei Öffnung ausgewählt
        /// </summary>
        private void pr_v_shown(object sender, System.EventArgs e)
        {
            IEnumerable<IntPtr> l_list_windows = null;
            Control l_window_from_handle = null;
            Control l_window_from_child_handle = null;
            string l_message = null;
            int l_windows_handle = 0;
            bool l_ok = false;
            int i_call_stack = 0;

            // A file given on the command line is analysed once, then cleared so the option is
            // used up.
            if (!string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_xml_datei_aus_optionen))
            {
                cls_menue_funktionen.p_v_rechnung_analysieren(this, cls_statics.p_eigenschaften.p_xml_datei_aus_optionen);
                cls_statics.p_eigenschaften.p_xml_datei_aus_optionen = string.Empty;
            }

            l_list_windows = null;
            try
            {
                i_call_stack++;
                // Stays null if this call throws, because the catch only records the error; null
                // is then treated as a failed license check.
                l_list_windows = cls_programm_instanz.FindWindowsWithText(cls_statics.p_eigenschaften.p_programm_produkt_name);
            }
            catch (System.Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_call_stack)); }

            // A null result shows the error message and closes the form, which in turn runs
            // pr_v_form_closing.
            if (l_list_windows == null)
            {
                l_message = string.Empty;
                l_message += "Bei der Prüfung der Lizenz ist ein Fehler aufgetreten." + Environment.NewLine;
                l_message += Environment.NewLine;
                l_message += "Die Programm Ausführung wird abgebrochen.";

                cls_msgbox.p_f_frm_msgbox_error_ok(l_message, true, null, true);

                this.Close();
            }
            else
            {
                // Counts only handles that resolve to a Windows Forms control of this application;
                // handles mapping to no control are skipped. Example: three matching handles of
                // which two resolve gives 2.
                l_windows_handle = 0;
                try
                {
                    i_call_stack++;

                    // Becomes true only if the whole enumeration finishes; an exception while
                    // iterating leaves it false and takes the error branch below.
                    l_ok = false;
                    foreach (IntPtr hwnd in l_list_windows)
                    {
                        l_window_from_handle = null;
                        l_window_from_handle = Control.FromHandle(hwnd);
                        l_window_from_child_handle = null;
                        l_window_from_child_handle = Control.FromChildHandle(hwnd);
                        if (l_window_from_handle == null && l_window_from_child_handle == null)
                        {
                            continue;
                        }

                        l_windows_handle += 1;
                    }
                    l_ok = true;
                }
                catch (System.Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_call_stack)); }

                if (!l_ok)
                {
                    l_message = string.Empty;
                    l_message += "Bei der Prüfung der Lizenz ist ein Fehler aufgetreten." + Environment.NewLine;
                    l_message += Environment.NewLine;
                    l_message += "Die Programm Ausführung wird abgebrochen.";

                    cls_msgbox.p_f_frm_msgbox_error_ok(l_message, true, null, true);

                    this.Close();
                }
                else if (l_windows_handle > cls_statics.p_eigenschaften.p_laufende_programm_instanz)
                {

                    l_message = string.Empty;
                    l_message += "Die Lizenz ist ungültig." + Environment.NewLine;
                    l_message += "Es stehen nicht ausreichend Lizenzen zur Verfügung." + Environment.NewLine;
                    l_message += Environment.NewLine;
                    l_message += "Die Programm Ausführung wird abgebrochen.";

                    cls_msgbox.p_f_frm_msgbox_error_ok(l_message, true, null, true);

                    this.Close();
                }
                else
                {
                    // With a valid count the form comes to the front and focus goes to the menu
                    // bar, found by the name set in pr_v_load.
                    cls_frm_code.p_v_frm_in_den_vordergrund(this);
                    this.Controls[cls_menue_ml_frm_bedienung.p_menueleiste.Name].Focus();
                    l_window_from_handle = null;
                    l_window_from_child_handle = null;
                }
            }
        }

        /// <summary>
        /// beim Schliessen der Form
        /// werden alle offenen Formulare geschlossen
        /// </summary>
        private void pr_v_form_closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            int i_call_stack = 0;

            // Set before any other form is closed below, so code running during those closes
            // already sees true.
            cls_statics.p_eigenschaften.p_frm_bedienung_wird_geschlossen = true;

            // a copy: a window closed here takes itself out of the list in its FormClosing (frm_rechnung)
            foreach (Form l_item in cls_statics.p_eigenschaften.p_liste_fenster_alle.ToArray())
            {
                // Pumps pending messages before each form is handled, so earlier closes can
                // finish.
                System.Windows.Forms.Application.DoEvents();

                if (l_item == null)
                {
                    continue;
                }

                // Visible forms are closed through Invoke on their own thread; hidden but
                // undisposed forms are disposed, except frm_suche_02, which gets its own close
                // method.
                if (l_item.Visible)
                {
                    // Forms whose DialogResult is Cancel are left untouched, whether visible or
                    // hidden.
                    if (l_item.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        continue;
                    }

                    try
                    {
                        i_call_stack++;
                        l_item.Invoke(new MethodInvoker(() => { l_item.Close(); }));
                        System.Windows.Forms.Application.DoEvents();
                    }
                    catch (System.Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_call_stack)); }

                    // After closing a frm_suche_02 the thread blocks for 500 ms before the next
                    // form.
                    if (l_item.GetType() == typeof(frm_suche_02))
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                }
                else if (!l_item.IsDisposed)
                {
                    if (l_item.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        continue;
                    }

                    if (l_item.GetType() == typeof(frm_suche_02))
                    {
                        try
                        {
                            i_call_stack++;
                            // Calls the shared p_frm_suche_02 reference rather than l_item, then
                            // waits 500 ms as in the visible case.
                            cls_statics.p_eigenschaften.p_frm_suche_02.Invoke(new MethodInvoker(() => { cls_statics.p_eigenschaften.p_frm_suche_02.p_v_frm_schliessen(); }));
                            System.Windows.Forms.Application.DoEvents();
                        }
                        catch (System.Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_call_stack)); }

                        System.Threading.Thread.Sleep(500);
                    }
                    else
                    {
                        try
                        {
                            i_call_stack++;
                            l_item.Dispose();
                            System.Windows.Forms.Application.DoEvents();
                        }
                        catch (System.Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_call_stack)); }
                    }
                }
            }

            // The options form is closed only when it exists and is visible; a hidden one is not
            // touched.
            if (cls_statics.p_eigenschaften.p_frm_optionen != null)
            {
                if (cls_statics.p_eigenschaften.p_frm_optionen.Visible)
                {
                    try
                    {
                        i_call_stack++;
                        cls_statics.p_eigenschaften.p_frm_optionen.Invoke(new MethodInvoker(() => { cls_statics.p_eigenschaften.p_frm_optionen.p_v_frm_close(); }));
                    }
                    catch (System.Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_call_stack)); }
                }
            }

            // Report forms are closed only if visible; hidden report forms are neither closed nor
            // disposed here.
            if (cls_statics.p_eigenschaften.p_liste_frm_plausibilitaetspruefung_meldung != null)
            {
                foreach (frm_dgv l_item in cls_statics.p_eigenschaften.p_liste_frm_plausibilitaetspruefung_meldung)
                {
                    if (l_item.Visible)
                    {
                        try
                        {
                            i_call_stack++;
                            l_item.Invoke(new MethodInvoker(() => { l_item.p_v_frm_close(); }));
                            System.Windows.Forms.Application.DoEvents();
                        }
                        catch (System.Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_call_stack)); }
                    }
                }
            }
        }

        /// <summary>
        /// Aktionen nach dem Schliessen der Form
        /// </summary>
        private void pr_v_form_closed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// eine evt makierung löschen
        /// </summary>
        private void pr_v_lbo_rechnungen_key_up(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only Escape clears the selection; every other key is ignored.
            if (e.KeyCode != Keys.Escape) { return; }

            p_v_lbo_rechnungen_selection_clear();
        }

        /// <summary>
        /// Auswahl nach xml Datei in der lbo aktiv
        /// </summary>
        private void pr_v_lbo_rechnungen_selected_index_changed(object sender, System.EventArgs e)
        {
            cls_startwerte.p_v_default();

            string l_xml_datei = null;
            int i_call_stack = 0;

            l_xml_datei = string.Empty;
            // Convert.ToString turns a missing selection into an empty string, and the add method
            // never puts an empty path in the list box.
            l_xml_datei = Convert.ToString(lbo_rechnungen.SelectedItem);

            // Each loaded invoice is compared by path; only one with an existing, visible window
            // is acted on.
            foreach (cls_rechnung l_item in cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02)
            {
                if (l_item.p_xml_datei != l_xml_datei) { continue; }

                if (l_item.p_frm_rechnung_02 != null)
                {
                    if (l_item.p_frm_rechnung_02.Visible)
                    {
                        // A minimized window is restored through its own bring-to-front method
                        // together with its report; a window that isn't minimized is only
                        // activated.
                        if (l_item.p_frm_rechnung_02.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                        {
                            try
                            {
                                i_call_stack++;
                                l_item.p_frm_rechnung_02.Invoke(new MethodInvoker(() => { l_item.p_frm_rechnung_02.p_v_frm_bring_to_front(); }));
                            }
                            catch (System.Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_call_stack)); }


                            // The report list may be null, so it is checked before the search;
                            // only the first report with the same path is brought forward.
                            if (cls_statics.p_eigenschaften.p_liste_frm_plausibilitaetspruefung_meldung != null)
                            {
                                foreach (frm_dgv l_item_02 in cls_statics.p_eigenschaften.p_liste_frm_plausibilitaetspruefung_meldung)
                                {
                                    if (l_item_02.p_xml_datei == l_item.p_xml_datei)
                                    {
                                        try
                                        {
                                            i_call_stack++;
                                            l_item_02.Invoke(new MethodInvoker(() => { l_item_02.p_v_frm_bring_to_front(); }));
                                        }
                                        catch (System.Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_call_stack)); }

                                        break;
                                    }
                                }
                            }

                            // Clearing lets a new click on the same entry raise
                            // SelectedIndexChanged again, since the event fires only when the
                            // selection changes; this branch has no break, so later entries with
                            // the same path are handled too.
                            p_v_lbo_rechnungen_selection_clear();
                        }
                        else
                        {
                            try
                            {
                                i_call_stack++;
                                l_item.p_frm_rechnung_02.Invoke(new MethodInvoker(() => { l_item.p_frm_rechnung_02.Activate(); }));
                            }
                            catch (System.Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_call_stack)); }

                            p_v_lbo_rechnungen_selection_clear();
                            // Leaves the loop after the first visible, non-minimized match.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// xml Datei oeffnen
        /// </summary>
        internal void p_v_ml_datei_oeffnen()
        {
            string[] l_dateien = null;
            l_dateien = null;
            // A null result returns without action; otherwise each returned path is analysed in
            // the order given.
            l_dateien = cls_menue_funktionen.p_f_datei_oeffnen(this, true);
            if (l_dateien == null) { return; }

            foreach (string l_datei in l_dateien)
            {
                cls_menue_funktionen.p_v_rechnung_analysieren(this, l_datei);
            }
        }

        /// <summary>
        /// Programm beenden
        /// </summary>
        internal void p_v_ml_datei_beenden()
        {
            // Shutdown work runs before Close, which then triggers pr_v_form_closing and the
            // closing of all other windows.
            cls_menue_funktionen.p_v_datei_beenden();
            this.Close();
        }

        /// <summary>
        /// Info auswählen
        /// </summary>
        internal void p_v_ml_hilfe_info()
        {
            cls_menue_funktionen.p_v_hilfe_info(this);
        }

        /// <summary>
        /// die xml datei wurde geschlossen, diese wird jetzt aus der
        /// liste (lbo_rechnungen) entfernt
        /// </summary>
        internal void p_v_aus_der_liste_entfernen(string l_datei)
        {
            cls_startwerte.p_v_default();

            cls_rechnung l_rechnung = null;
            int l_geladene_rechnung_count = 0;
            int l_index = 0;

            // An empty or null path is ignored before the handler is detached, so attach and
            // detach stay paired.
            if (string.IsNullOrEmpty(l_datei)) { return; }

            // Detached so removing the item doesn't start the selection handler; removal with a
            // new delegate works because delegates with the same target and method compare equal.
            lbo_rechnungen.SelectedIndexChanged -= new EventHandler(pr_v_lbo_rechnungen_selected_index_changed);

            l_geladene_rechnung_count = 0;
            // The count is taken before the loop; the break right after Remove keeps the index
            // from running past the shortened list.
            l_geladene_rechnung_count = cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Count;
            for (l_index = 0; l_index < l_geladene_rechnung_count; l_index++)
            {
                l_rechnung = null;
                l_rechnung = cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02[l_index];
                if (l_rechnung.p_xml_datei == l_datei)
                {
                    // Removes the first list box entry equal to the path, then the matching
                    // invoice from the shared list, keeping both in step.
                    lbo_rechnungen.Items.Remove(l_rechnung.p_xml_datei);
                    cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Remove(l_rechnung);
                    break;
                }
            }
            l_index = 0;
            l_rechnung = null;

            // Reattached in every case after the search, even when no invoice matched.
            lbo_rechnungen.SelectedIndexChanged += new EventHandler(pr_v_lbo_rechnungen_selected_index_changed);
        }

        /// <summary>
        /// eine evt makierung löschen
        /// </summary>
        internal void p_v_lbo_rechnungen_selection_clear()
        {
            // Without detaching, ClearSelected would raise SelectedIndexChanged and run the window
            // lookup with an empty path.
            lbo_rechnungen.SelectedIndexChanged -= new EventHandler(pr_v_lbo_rechnungen_selected_index_changed);
            lbo_rechnungen.ClearSelected();
            // Focus moves to the menu bar, found by the name set in pr_v_load.
            this.Controls[cls_menue_ml_frm_bedienung.p_menueleiste.Name].Focus();
            lbo_rechnungen.SelectedIndexChanged += new EventHandler(pr_v_lbo_rechnungen_selected_index_changed);
        }

        /// <summary>
        /// ein item der listbox lbo_rechnungen hinzufügen
        /// </summary>
        internal void p_v_lbo_rechnungen_item_hinzufuegen(string l_xml_datei)
        {
            int i_call_stack_try = 0;
            int i_call_stack = 0;

            i_call_stack++;
            // An empty path sets p_stop through cls_stop; the check below also returns when p_stop
            // is already true from earlier errors, so nothing is added then either.
            if (string.IsNullOrEmpty(l_xml_datei))
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", i_call_stack));
            }
            if (cls_statics.p_eigenschaften.p_stop) { return; }

            try
            {
                i_call_stack_try++;
                // The property refers to the same list box, so the entry appears where selection
                // handling reads it.
                p_lbo_rechnungen.Items.Add(l_xml_datei);
            }
            catch (System.Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_call_stack_try)); }

        }

        /// <summary>
        /// Focuses the form itself, while other paths in this class focus the menu bar.
        /// </summary>
        internal void p_v_frm_focus()
        {
            this.Focus();
        }
        #endregion Methoden
    }
    #endregion class frm_bedienung
}
