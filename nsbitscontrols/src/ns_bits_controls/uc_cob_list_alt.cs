/*
 * Turns an external TextBox and Button into a combo-box-like picker. A ListBox created here shows
 * the items of p_data_source; it is added to the host form below this control when the button is
 * clicked and removed again when it closes. Typed or chosen text flows through p_text, which looks
 * the value up in an optional enum type whose members carry an EnumStringValueAttribute string,
 * searches the list entries for that string, and stores the matching full entry in
 * p_wert_ungekuerzt for display. Handlers detach and reattach TextChanged, SelectedValueChanged
 * and KeyUp around programmatic changes so one change does not re-enter the lookup. p_textbox,
 * uc_btn_liste_oeffnen and p_form must be assigned before Load and before the list is opened,
 * because Load subscribes to their events and opening adds the list to the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace ns_bits_controls
{
    /// <summary>
    /// Keeps the dropdown ListBox private and off the form until it is opened; both
    /// pr_listbox_geoeffnet and Visible record whether it is open, and the button click closes the
    /// list when either says so.
    /// </summary>
    class uc_cob_list_alt : UserControl
    {
        /// <summary>
        /// Host form that receives the ListBox as a child while it is open; the list position is
        /// computed in this form's client coordinates.
        /// </summary>
        public Form p_form
        {
            get { return pr_form; }
            set { pr_form = value; }
        }

        /// <summary>
        /// Setting a type caches its member names for the exact-name test in p_text; setting null
        /// stores null but leaves the names of the previous type cached.
        /// </summary>
        public Type p_enum_type
        {
            get
            {
                return pr_enum_type;
            }
            set
            {
                pr_enum_type = value;

                if (value == null) { return; }

                pr_enum_names = null;
                pr_enum_names = Enum.GetNames(value);
            }
        }

        /// <summary>
        /// Same object as uc_textbox, since both the getter and the setter go through that
        /// property, so writes through either name change one control.
        /// </summary>
        public TextBox p_textbox
        {
            get { return uc_textbox; }
            set { uc_textbox = value; }
        }

        

        /// <summary>
        /// Result of the last p_text lookup: an enum value parsed from a member name, the typed
        /// text itself when only a list entry contained it, or null when nothing matched; the
        /// enum-code path leaves it unchanged.
        /// </summary>
        public object p_enum_wert
        {
            get
            {
                return pr_enum_wert;
            }
            set
            {
                pr_enum_wert = value;
            }
        }

        public Font p_schrift_textbox
        {
            get
            {
                return uc_textbox.Font;
            }
            set
            {
                uc_textbox.Font = value;
                // Re-measures the list rows, because the dropdown height is row height times shown
                // rows; without a data source this returns without effect.
                pr_v_listbox_resize();
            }
        }

        public Font p_schrift_liste
        {
            get
            {
                return pr_listbox.Font;
            }
            set
            {
                pr_listbox.Font = value;
                // The list font sets the measured row height, so the list size is recomputed.
                pr_v_listbox_resize();
            }
        }

        public Color p_schrift_farbe_textbox
        {
            get
            {
                return uc_textbox.ForeColor;
            }
            set
            {
                uc_textbox.ForeColor = value;
            }
        }

        public Color p_schrift_farbe_liste
        {
            get
            {
                return pr_listbox.ForeColor;
            }
            set
            {
                pr_listbox.ForeColor = value;
            }
        }

        /// <summary>
        /// Binds the ListBox to any object, but only a List&lt;string&gt; is cached in
        /// pr_datasource for searching and sizing; other types leave the previously cached list in
        /// place.
        /// </summary>
        public object p_data_source
        {
            get
            {
                return pr_data_source;
            }
            set
            {
                pr_data_source = value;
                pr_listbox.DataSource = value;

                if (p_data_source != null)
                {
                    if (p_data_source is List<string>)
                    {
                        pr_datasource = null;
                        pr_datasource = p_data_source as List<string>;

                        // The open button is enabled only with two or more entries. Example: a
                        // list of one entry disables it, a list of two enables it.
                        if(pr_datasource.Count < 2)
                        {
                            uc_btn_liste_oeffnen.Enabled = false;
                        }
                        else
                        {
                            uc_btn_liste_oeffnen.Enabled = true;
                        }
                    }
                    
                }
            }
        }

        /// <summary>
        /// Central lookup: stores the text as both pr_text and the full value, then tries three
        /// matches in order: an enum code via the attribute, an exact enum member name after
        /// stripping a leading parenthesised code, and finally any list entry containing the text.
        /// </summary>
        public string p_text
        {
            get
            {
                return pr_text;
            }
            set
            {
                pr_text = value;

                p_wert_ungekuerzt = value;

                string l_kuerzel = string.Empty;

                // Returns the attribute string of the enum member named by value, or value itself
                // when it equals some member's attribute string, or an empty string.
                l_kuerzel = p_f_text_in_enum_v2(value);

                if (!string.IsNullOrEmpty(l_kuerzel))
                {
                    // Searches list entries that contain the code; if exactly one does, it becomes
                    // the full value and the textbox text.
                    pr_v_enum_wert_suchen_u_uebertragen(l_kuerzel);

                    // Picks up the full entry chosen by the search, or the original value when
                    // zero or several entries matched.
                    pr_text = p_wert_ungekuerzt;
                }
                else
                {
                    if (p_enum_type != null)
                    {
                        // Reset first so that a failed lookup below leaves null rather than the
                        // previous value.
                        p_enum_wert = null;

                        if (value == null) { return; }

                        // Reduces a display entry to its parenthesised code. Example: for "(AB)
                        // Alpha", ")" is at index 3, so Substring(1, 2) yields "AB"; "()" yields
                        // an empty string and clears the value.
                        if (value.Trim().StartsWith("("))
                        {
                            int l_pos = 0;
                            l_pos = value.IndexOf(")");

                            if (l_pos > -1)
                            {
                                l_pos = l_pos - 1;
                                value = value.Substring(1, l_pos);
                            }
                        }

                        if (string.IsNullOrEmpty(value))
                        {
                            p_enum_wert = null;
                        }
                        else
                        {
                            bool l_gefunden = false;
                            l_gefunden = false;
                            // Exact, case-sensitive match against the names cached by p_enum_type;
                            // only a match leads to Enum.Parse.
                            foreach (string l_enum_n in pr_enum_names)
                            {
                                if (l_enum_n == value)
                                {
                                    l_gefunden = true;
                                    break;
                                }
                            }

                            if (l_gefunden == true)
                            {
                                // Parse failures are swallowed, which leaves p_enum_wert null and
                                // pr_text as the full input.
                                try
                                {
                                    p_enum_wert = Enum.Parse(p_enum_type, value);

                                    pr_text = value;
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // Fallback: the first entry containing the text makes the text
                                // itself, a string rather than an enum, the value of p_enum_wert;
                                // if no entry contains it, the value stays null.
                                if (p_enum_wert == null && pr_datasource != null)
                                {
                                    // die Liste durchsuchen nach einem String, der den Text enthält.

                                    foreach(string l_zeile in pr_datasource)
                                    {
                                        if(!l_zeile.Contains(value))
                                        {
                                            continue;
                                        }

                                        pr_text = value;
                                        p_enum_wert = value;

                                        break;
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Full list entry that the textbox displays; pr_v_p_text_in_uc_textbox_uebertragen copies
        /// it into the textbox, and the open button uses it to preselect the list row.
        /// </summary>
        public string p_wert_ungekuerzt
        {
            get
            {
                return pr_wert_ungekuerzt;
            }
            set
            {
                pr_wert_ungekuerzt = value;
            }
        }

        

        /// <summary>
        /// Upper bound on the rows used for the dropdown height; at the default 0 the height is
        /// only the list margins, so it must be set for the list to show any rows.
        /// </summary>
        public int p_max_anz_angezeite_items { get; set; } = 0;

        // Variablen
        private Form pr_form = null;

        /// <summary>
        /// Dropdown created in the constructor; it is parented to p_form only while it is open.
        /// </summary>
        private ListBox pr_listbox { get; set; } = null;

        /// <summary>
        /// Assigned from outside before Load, which subscribes to its KeyUp, TextChanged and
        /// LostFocus events.
        /// </summary>
        public TextBox uc_textbox { get; set; } = null;

        /// <summary>
        /// Assigned from outside before Load, which subscribes to its Click event; p_data_source
        /// enables or disables it.
        /// </summary>
        public Button uc_btn_liste_oeffnen { get; set; } = null;

        private Type pr_enum_type = null;

        /// <summary>
        /// Typed copy of p_data_source when that is a List&lt;string&gt;; while it is null,
        /// searching, sizing and opening do nothing.
        /// </summary>
        private List<string> pr_datasource { get; set; } = null;

        private object pr_enum_wert = null;

        private object pr_data_source = null;

        private string[] pr_enum_names { get; set; } = null;

        private string pr_text = null;

        /// <summary>
        /// Selected index captured before a key is processed; it is compared after the key to
        /// detect that Up or Down could not move any further and must wrap.
        /// </summary>
        private int pr_letzter_index { get; set; } = 0;

        private string pr_wert_ungekuerzt = null;

        /// <summary>
        /// Backing field of pr_listbox_geoeffnet: true from the start of opening until
        /// pr_v_schliessen, or until the brief hide during preselection.
        /// </summary>
        private bool ppr_listbox_geoeffnet = false;

        /// <summary>
        /// True only while the open button handler runs; it lets a resize close the list even
        /// though the list cannot take focus yet.
        /// </summary>
        private bool pr_listbox_events_ausfueheren { get; set; } = false;

        /// <summary>
        /// Gate for the TextChanged handler: false until Load has wired the events, and false while
        /// pr_v_enum_wert_suchen_u_uebertragen writes the textbox.
        /// </summary>
        private bool pr_textbox_text_changed_ausfuehren { get; set; } = false;

        private bool pr_listbox_geoeffnet 
        { 
            get 
            { 
                return ppr_listbox_geoeffnet; 
            } 
            set 
            { 
                ppr_listbox_geoeffnet = value; 
            } 
        }


        /// <summary>
        /// Only creates the ListBox; event wiring waits for Load because the textbox and button are
        /// not set at construction.
        /// </summary>
        public uc_cob_list_alt()
        {
            DoubleBuffered = true;

            this.Load += new System.EventHandler(pr_v_uc_load);

            this.Padding = new Padding(0);
            this.Margin = new Padding(0);

            pr_listbox = null;
            pr_listbox = new ListBox();
            // IntegralHeight lets the ListBox size itself to whole rows.
            pr_listbox.IntegralHeight = true;
        }


        /// <summary>
        /// Wires all handlers, enables the TextChanged gate, then runs any text already in the
        /// textbox through p_text so the control starts in the state a user entry would give.
        /// </summary>
        private void pr_v_uc_load(object sender, EventArgs e)
        {
         

            // Single-pass loop: the body runs once, with i equal to 1; the same shape is used
            // throughout this class.
            for (byte i = 1; i == 1; i++)
            {
                this.Resize += new System.EventHandler(pr_v_uc_resize);
                this.pr_listbox.KeyUp += new System.Windows.Forms.KeyEventHandler(pr_v_listbox_key_up);
                this.pr_listbox.PreviewKeyDown += new PreviewKeyDownEventHandler(pr_v_listbox_preview_key_down);
                this.pr_listbox.MouseDoubleClick += new MouseEventHandler(pr_v_listbox_mouse_double_click);
                // Single clicks go to the double-click handler too, so one left click commits the
                // item.
                this.pr_listbox.MouseClick += new MouseEventHandler(pr_v_listbox_mouse_double_click);
                this.pr_listbox.SelectedValueChanged += new System.EventHandler(pr_v_listbox_selected_value_changed);
                this.pr_listbox.LostFocus += new System.EventHandler(pr_v_listbox_lost_focus);

                this.uc_textbox.KeyUp += new System.Windows.Forms.KeyEventHandler(pr_v_textbox_key_up);
                this.uc_textbox.TextChanged += new System.EventHandler(pr_v_textbox_text_changed);
                this.uc_textbox.LostFocus += new System.EventHandler(pr_v_textbox_lost_focus);

                this.uc_btn_liste_oeffnen.Click += new System.EventHandler(pr_v_btn_liste_oeffnen_click);

                // From here on, TextChanged runs the matching logic.
                pr_textbox_text_changed_ausfuehren = true;

                if(!string.IsNullOrEmpty(p_textbox.Text))
                {
                    this.p_text = p_textbox.Text;
                    // Reads back the textbox, which p_text may just have replaced with a full list
                    // entry.
                    this.p_wert_ungekuerzt = p_textbox.Text;
                }

                // The list starts closed and hidden.
                pr_listbox.Hide();
                pr_listbox_geoeffnet = false;
                this.pr_listbox.VisibleChanged += new System.EventHandler(this.pr_v_listbox_visible_changed);


            }

            
        }

        /// <summary>
        /// Closes an open list when this control is resized, because the list takes this control's
        /// width and sits just below it.
        /// </summary>
        private void pr_v_uc_resize(object sender, EventArgs e)
        {
            // Nothing to do while this control is hidden or disabled.
            if(!this.CanFocus)
            {
                return;
            }

            // A closed list cannot take focus; in that case only a resize during the open button
            // handler goes on to close it.
            if(!pr_listbox.CanFocus)
            {
                if(!pr_listbox_events_ausfueheren)
                {
                    return;
                }
            }

            
            this.pr_v_schliessen();
        }

        /// <summary>
        /// Closes the list once focus leaves it for anything other than the textbox, the button or
        /// the list itself; focus on the button keeps it open so the button click can close it.
        /// </summary>
        private void pr_v_listbox_lost_focus(object sender, EventArgs e)
        {
            for(byte i = 1; i == 1; i++)
            {
               
                if(this.uc_textbox.Focused)
                {
                    return;
                }

                if(this.uc_btn_liste_oeffnen.Focused)
                {
                    return;
                }

                if(this.pr_listbox.Focused)
                {
                    return;
                }

                pr_v_schliessen();
            }
        }

        /// <summary>
        /// Toggles the dropdown: closes it when it is open; otherwise adds it to p_form, sizes it
        /// and places it below this control, preselects the row matching the current value and
        /// gives it focus.
        /// </summary>
        private void pr_v_btn_liste_oeffnen_click(object sender, EventArgs e)
        {
            

            for(byte i = 1; i == 1; i++)
            {
                if(pr_datasource == null)
                {
                    return;
                }

                // A single entry that is already shown in the textbox leaves nothing to open.
                if(pr_datasource.Count == 1)
                {
                    if(uc_textbox.Text == pr_datasource[0]) { return; }
                }

                if (pr_listbox.Visible)
                {
                    this.pr_v_schliessen();
                    return;
                }

                // Also closes when the list is flagged open but hidden, so the flag and the
                // visibility cannot drift apart across clicks.
                if(pr_listbox_geoeffnet)
                {
                    this.pr_v_schliessen();
                    return;
                }

                pr_listbox_geoeffnet = true;

                // Added again on each open because pr_v_schliessen removes it from the form.
                if (!p_form.Controls.Contains(pr_listbox))
                {
                    p_form.Controls.Add(pr_listbox);
                }

                pr_listbox_events_ausfueheren = true;

                pr_v_listbox_resize();
                pr_v_listbox_location();

                if (String.IsNullOrEmpty(uc_textbox.Text))
                {
                    pr_v_listbox_clear_selected();
                }
                else
                {
                    // Without a stored full value, the textbox text is tried as the row; if that
                    // assignment did not select it, the row is selected again while the list is
                    // briefly shown.
                    if (String.IsNullOrEmpty(p_wert_ungekuerzt))
                    {
                        pr_listbox.SelectedItem = uc_textbox.Text;

                        if(Convert.ToString(pr_listbox.SelectedItem) != uc_textbox.Text)
                        {
                            pr_v_listbox_show();
                            pr_listbox.SelectedItem = uc_textbox.Text;
                            pr_listbox.Hide();
                            pr_listbox_geoeffnet = false;

                            
                        }
                    }
                    else
                    {
                        if (!pr_listbox.Visible)
                        {
                            string l_wert_ungekuerzt = null;
                            l_wert_ungekuerzt = p_wert_ungekuerzt;

                            // The list is made visible with the SelectedValueChanged handler
                            // detached, and the saved full value is restored afterwards, so
                            // showing the list cannot rewrite p_text or the full value.
                            pr_listbox.SelectedValueChanged -= new System.EventHandler(pr_v_listbox_selected_value_changed);
                            pr_listbox.Visible = true;
                            pr_listbox.SelectedValueChanged += new System.EventHandler(pr_v_listbox_selected_value_changed);

                            p_wert_ungekuerzt = l_wert_ungekuerzt;
                        }

                        

                        // Prefers the full entry; the textbox text is tried only when no full
                        // value exists.
                        if (!String.IsNullOrEmpty(p_wert_ungekuerzt))
                        {
                            pr_listbox.SelectedItem = p_wert_ungekuerzt;
                        }
                        else if(!String.IsNullOrEmpty(uc_textbox.Text))
                        {
                            pr_listbox.SelectedItem = uc_textbox.Text;

                           
                        }
                    }
                }

                this.pr_v_listbox_show();
                // BringToFront puts the list above the form's other controls; Focus makes its key
                // handlers and its LostFocus close logic active.
                pr_listbox.BringToFront();
                
                pr_listbox.Focus();

                
            }

            // Reached after every open; all early returns above happen before the flag is set.
            pr_listbox_events_ausfueheren = false;
        }

        /// <summary>
        /// Commits the clicked row on a left click or double click: p_text resolves it, the full
        /// value goes to the textbox, and the list closes with no selection left.
        /// </summary>
        private void pr_v_listbox_mouse_double_click(object sender, MouseEventArgs e)
        {
            for(byte i = 1; i == 1; i++)
            {
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                p_text = Convert.ToString(pr_listbox.SelectedItem);
                
                pr_v_p_text_in_uc_textbox_uebertragen();

                // Cleared before closing; the handler is detached inside, so this does not touch
                // p_text.
                pr_v_listbox_clear_selected();

                this.pr_v_schliessen();
            }
        }

        /// <summary>
        /// Runs before the ListBox moves its selection, so pr_letzter_index holds the index the key
        /// started from.
        /// </summary>
        private void pr_v_listbox_preview_key_down(object sender, PreviewKeyDownEventArgs e)
        {
            pr_letzter_index = pr_listbox.SelectedIndex;
        }

        /// <summary>
        /// Return commits the selected row, Escape and Page Up close without committing, Up and
        /// Down wrap at the ends, Shift is ignored, and other keys are left to the ListBox's own
        /// handling.
        /// </summary>
        private void pr_v_listbox_key_up(object sender, KeyEventArgs e)
        {

            for(byte i = 1; i == 1;i++)
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (pr_listbox.SelectedItem != null)
                    {
                        p_text = Convert.ToString(pr_listbox.SelectedItem);

                        pr_v_p_text_in_uc_textbox_uebertragen();

                        this.pr_v_listbox_clear_selected();
                        this.pr_v_schliessen();
                        // Places the caret at the start of the textbox with nothing selected.
                        uc_textbox.Select(0, 0);

                        return;
                    }
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    this.pr_v_listbox_clear_selected();
                    this.pr_v_schliessen();
                }
                else if (e.KeyCode == Keys.Prior)
                {
                    this.pr_v_listbox_clear_selected();
                    this.pr_v_schliessen();
                }
                else if (e.KeyCode == Keys.Up)
                {
                    pr_v_listbox_key_up();
                }
                else if (e.KeyCode == Keys.Down)
                {
                    pr_v_listbox_key_down();
                }
                else if (e.KeyCode == Keys.ShiftKey)
                {
                    return;
                }

            }

        }

        /// <summary>
        /// A user-driven selection change updates p_text at once, so moving through the list
        /// updates the stored full value; text equal to the textbox is skipped to avoid a redundant
        /// lookup.
        /// </summary>
        private void pr_v_listbox_selected_value_changed(object sender, EventArgs e)
        {
            for (byte i = 1; i == 1; i++)
            {
                if (pr_listbox.SelectedItem == null) { return; }

                if (Convert.ToString(pr_listbox.SelectedItem) == uc_textbox.Text) { return; }

                p_text = Convert.ToString(pr_listbox.SelectedItem);
            }
        }

        private void pr_v_listbox_visible_changed(object sender, EventArgs e)
        {

           
        }

        /// <summary>
        /// Same keys as the list handler except Page Up, acting on the list's current selection
        /// while focus stays in the textbox.
        /// </summary>
        private void pr_v_textbox_key_up(object sender, KeyEventArgs e)
        {
            for (byte i = 1; i == 1; i++)
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (pr_listbox.SelectedItem != null)
                    {
                        p_text = Convert.ToString(pr_listbox.SelectedItem);

                        pr_v_p_text_in_uc_textbox_uebertragen();

                        this.pr_v_schliessen();
                        this.pr_v_listbox_clear_selected();
                        uc_textbox.Select(0, 0);

                        return;
                    }
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    this.pr_v_listbox_clear_selected();
                    this.pr_v_schliessen();
                }
                else if (e.KeyCode == Keys.Up)
                {
                    pr_v_listbox_key_up();
                }
                else if (e.KeyCode == Keys.Down)
                {
                    pr_v_listbox_key_down();
                }
            }
        }

        /// <summary>
        /// Live matching while typing: empty text clears the value, text that matches an enum name
        /// or code goes through the code search, and other text is searched in the list, which
        /// selects the first matching row.
        /// </summary>
        private void pr_v_textbox_text_changed(object sender, EventArgs e)
        {
            string l_text = null;
            string l_kuerzel = null;
            string l_ein_datenwert = null;
            int l_pos = 0;
            int l_anzahl = 0;

            for (byte i = 1; i == 1; i++)
            {
                // Closed until Load has wired the events, and while the code search writes the
                // textbox.
                if (!pr_textbox_text_changed_ausfuehren)
                {
                    break;
                }

                l_text = "";
                l_text = uc_textbox.Text;

                // wenn das Textfeld leer ist, dann den Wert löschen
                if (string.IsNullOrEmpty(l_text))
                {
                    // Clears the stored value and writes the empty value back with TextChanged
                    // detached, so the write does not recurse.
                    p_text = string.Empty;
                    pr_v_p_text_in_uc_textbox_uebertragen();

                    break;
                }

                try
                {
                    if (l_text.StartsWith("("))
                    {
                        l_pos = 0;
                        l_pos = l_text.IndexOf(")");

                        if (l_pos > -1)
                        {
                            l_pos = l_pos - 1;
                            l_text = l_text.Substring(1, l_pos);
                        }
                    }
                    else
                    {
                        l_kuerzel = "";
                        l_kuerzel = p_f_text_in_enum_v2(l_text);

                        if (!string.IsNullOrEmpty(l_kuerzel))
                        {
                            pr_v_enum_wert_suchen_u_uebertragen(l_kuerzel);

                            break;
                        }
                        else
                        {
                            if (pr_datasource != null)
                            {
                                l_anzahl = 0;
                                l_ein_datenwert = string.Empty;
                                foreach (string l_wert in pr_datasource)
                                {
                                    // Case-sensitive substring search of the live textbox text.
                                    // Example: for entries "(A) Apfel", "(B) Birne" and "(C)
                                    // Banane", typing "B" hits "(B) Birne" and then "(C) Banane",
                                    // so the first is selected at the second hit and the scan
                                    // stops; typing "Bir" hits only once.
                                    if (!l_wert.Contains(uc_textbox.Text))
                                    {
                                        continue;
                                    }

                                    // On the second hit, the first match is selected with the
                                    // handlers attached, so SelectedValueChanged also updates
                                    // p_text.
                                    if (l_anzahl == 1) // aus Performancegründen
                                    {
                                        pr_listbox.SelectedItem = l_ein_datenwert;
                                        return;
                                    }

                                    l_ein_datenwert = l_wert;

                                    l_anzahl++;
                                }

                                // das zu findende Wort ist nur ein mal vorhanden
                                if (l_anzahl == 1)
                                {
                                    // A single hit is selected with TextChanged,
                                    // SelectedValueChanged and KeyUp detached, so only the row
                                    // selection changes and p_text is not touched.
                                    this.uc_textbox.TextChanged -= new System.EventHandler(pr_v_textbox_text_changed);
                                    pr_listbox.SelectedValueChanged -= new System.EventHandler(pr_v_listbox_selected_value_changed);
                                    this.uc_textbox.KeyUp -= new System.Windows.Forms.KeyEventHandler(pr_v_textbox_key_up);

                                    pr_listbox.SelectedItem = l_ein_datenwert;

                                    this.uc_textbox.TextChanged += new System.EventHandler(pr_v_textbox_text_changed);

                                    pr_listbox.SelectedValueChanged += new System.EventHandler(pr_v_listbox_selected_value_changed);
                                    this.uc_textbox.KeyUp += new System.Windows.Forms.KeyEventHandler(pr_v_textbox_key_up);

                                    

                                }
                            }
                        }




                    }
                }
                catch
                {
                }
            }
        }

        private void pr_v_textbox_lost_focus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the list without letting a selection applied on show reach p_text, and records the
        /// list as open.
        /// </summary>
        private void pr_v_listbox_show()
        {
            pr_listbox.SelectedValueChanged -= new System.EventHandler(pr_v_listbox_selected_value_changed);
            pr_listbox.Show();
            pr_listbox_geoeffnet = true;
            pr_listbox.SelectedValueChanged += new System.EventHandler(pr_v_listbox_selected_value_changed);

           

        }

        /// <summary>
        /// Fixes the list to this control's width and to the smaller of the entry count and
        /// p_max_anz_angezeite_items rows, measuring one sample entry with the list font. Example:
        /// 10 entries, a limit of 5, a row height of 15 and margins of 3 and 3 give 5 * 15 + 6 =
        /// 81.
        /// </summary>
        private void pr_v_listbox_resize()
        {
            

            Size l_size;

            int l_width = 0;
            int l_anzahl = 0;
            int l_height = 0;

            for (byte i = 1; i == 1; i++)
            {
                // Needs at least one entry: the sample row is entry 2, or entry 1 (entry 0 when
                // only one exists) when fewer than three rows are shown.
                if (pr_datasource == null || pr_datasource.Count == 0) { return; }

                l_width = 0;
                l_width = this.Width;

                l_anzahl = 0;
                l_anzahl = pr_datasource.Count;

                // Caps the rows at the limit; with the limit at 0 this gives 0 rows.
                if(l_anzahl > p_max_anz_angezeite_items)
                {
                    l_anzahl = p_max_anz_angezeite_items;
                }

                l_size = new Size();

                
                if(l_anzahl > 2)
                {
                    // l_anzahl is at most the entry count, so index 2 exists here.
                    l_size = TextRenderer.MeasureText(pr_datasource[2], pr_listbox.Font);
                }
                else
                {
                    l_size = TextRenderer.MeasureText(pr_datasource[pr_datasource.Count > 1 ? 1 : 0], pr_listbox.Font);
                    
                }

                l_height = 0;
                l_height = l_anzahl * l_size.Height;

                l_height = l_height + pr_listbox.Margin.Top + pr_listbox.Margin.Bottom;

                // Setting the minimum and maximum equal to the size holds the list at exactly this
                // size.
                pr_listbox.MinimumSize = new Size(l_width, l_height);
                pr_listbox.MaximumSize = new Size(l_width, l_height);
                pr_listbox.Size = new Size(l_width, l_height);
            }
        }

        /// <summary>
        /// Places the list just below this control in p_form's client coordinates. Both
        /// PointToClient calls get the same point, so their difference is this control's screen
        /// origin minus the form client's, which is this control's position in the form whatever
        /// the point. Example: a control at (100, 40) in the form with height 22 gives (99, 61).
        /// </summary>
        private void pr_v_listbox_location()
        {


            Point l_textbox_p;
            Point l_this_p;
            Point l_this_f_p;
            Point l_this_f_p_temp;
            Point l_neue_schnell_auswahl_p;

            int l_x;
            int l_y;

            for (byte i = 1; i == 1; i++)
            {
                // Without a host form, the list keeps its current location.
                if (this.p_form == null)
                {
                    break;
                }

                l_textbox_p = new Point();
                l_textbox_p = uc_textbox.Location;

                l_this_p = new Point();
                l_this_p = this.Location;

                l_this_f_p_temp = new Point();
                l_this_f_p_temp = p_form.PointToClient(l_this_p);

                l_this_f_p = new Point();
                l_this_f_p = this.PointToClient(l_this_p);

                l_x = 0;
                l_x = (l_this_f_p_temp.X - l_this_f_p.X) - 1;

                l_y = 0;
                l_y = (l_this_f_p_temp.Y - l_this_f_p.Y) + this.Height - 1;



                l_neue_schnell_auswahl_p = new Point(l_x, l_y);


                pr_listbox.Location = l_neue_schnell_auswahl_p;
            }
        }

        /// <summary>
        /// Up arrow: at index 0, compares with the index before the key; if that was already 0 the
        /// key could not move, so the list wraps to the last row. In every case the stored full
        /// value is copied to the textbox. Example: 5 rows at index 0 selects row 4.
        /// </summary>
        private void pr_v_listbox_key_up()
        {
            int l_index = 0;
            for(byte i = 1; i == 1; i ++)
            {
                l_index = 0;
                l_index = pr_listbox.SelectedIndex;

                if(l_index == 0)
                {
                    if (pr_letzter_index == 0)
                    {
                        pr_listbox.SelectedIndex = pr_listbox.Items.Count - 1;
                        // Assigning the index also raises SelectedValueChanged, but that handler
                        // skips text equal to the textbox; this explicit call runs p_text in every
                        // case.
                        p_text = Convert.ToString(pr_listbox.SelectedItem);
                    }
                    else
                    {
                        p_text = Convert.ToString(pr_listbox.SelectedItem);
                    }
                }

                pr_v_p_text_in_uc_textbox_uebertragen();
            }
        }

        /// <summary>
        /// Down arrow mirrors the Up handling: staying on the last row wraps to row 0. Example: 5
        /// rows at index 4 before and after the key selects row 0. Moves inside the list have
        /// already set p_text through SelectedValueChanged, so only the textbox copy happens here.
        /// </summary>
        private void pr_v_listbox_key_down()
        {
            int l_index = 0;
            for (byte i = 1; i == 1; i++)
            {
                l_index = 0;
                l_index = pr_listbox.SelectedIndex;

                if (l_index == (pr_listbox.Items.Count - 1))
                {
                    if (pr_letzter_index == (pr_listbox.Items.Count - 1))
                    {
                        pr_listbox.SelectedIndex = 0;
                        p_text = Convert.ToString(pr_listbox.SelectedItem);
                    }
                    else
                    {
                        p_text = Convert.ToString(pr_listbox.SelectedItem);
                    }
                }

                pr_v_p_text_in_uc_textbox_uebertragen();
            }
        }

        /// <summary>
        /// Writes the full value into the textbox with TextChanged detached, so showing a chosen
        /// entry does not restart matching on it.
        /// </summary>
        private void pr_v_p_text_in_uc_textbox_uebertragen()
        {
            this.uc_textbox.TextChanged -= new System.EventHandler(pr_v_textbox_text_changed);

            this.uc_textbox.Text = p_wert_ungekuerzt;
            p_textbox.Text = p_wert_ungekuerzt;
           
            this.uc_textbox.TextChanged += new System.EventHandler(pr_v_textbox_text_changed);
        }


        /// <summary>
        /// Clears the selection without running p_text.
        /// </summary>
        private void pr_v_listbox_clear_selected()
        {
            pr_listbox.SelectedValueChanged -= new System.EventHandler(pr_v_listbox_selected_value_changed);
            this.pr_listbox.ClearSelected();
            pr_listbox.SelectedValueChanged += new System.EventHandler(pr_v_listbox_selected_value_changed);
        }

        /// <summary>
        /// Hides the list and detaches it from the form; the next open adds it back.
        /// </summary>
        private void pr_v_schliessen()
        {
            for (byte i = 1; i == 1; i++)
            {

                this.pr_listbox.Hide();
                pr_listbox_geoeffnet = false;


                if (p_form != null)
                {
                    p_form.Controls.Remove(pr_listbox);
                }
            }
        }

        /// <summary>
        /// Finds the list entries that contain the code. Exactly one match makes that entry the
        /// selected row, the full value and the textbox text; several matches select the first and
        /// return without changing the full value; no match changes nothing.
        /// </summary>
        private void pr_v_enum_wert_suchen_u_uebertragen(string l_text)
        {
            string l_ein_datenwert = null;
            int l_anzahl = 0;

            for (byte i = 1; i == 1; i++)
            {
                if (pr_datasource == null) { return; }

                l_ein_datenwert = string.Empty;
                foreach (string l_wert in pr_datasource)
                {
                    // Plain substring test on the bare code, so a short code also matches inside
                    // other entries' text and counts toward several matches.
                    if (!l_wert.Contains(l_text) )
                    {
                        continue;
                    }

                    if (l_anzahl == 1) // aus Performancegründen
                    {
                        pr_listbox.SelectedItem = l_ein_datenwert;
                        return;
                    }

                    
                    l_anzahl++;
                    l_ein_datenwert = l_wert;
                }

                // das zu findende Wort ist nur ein mal vorhanden
                if (l_anzahl == 1)
                {
                    // Both the gate flag and the detached handler keep this textbox write from
                    // triggering TextChanged matching; KeyUp and SelectedValueChanged are detached
                    // as well.
                    pr_textbox_text_changed_ausfuehren = false;

                    this.uc_textbox.TextChanged -= new System.EventHandler(pr_v_textbox_text_changed);
                    pr_listbox.SelectedValueChanged -= new System.EventHandler(pr_v_listbox_selected_value_changed);
                    this.uc_textbox.KeyUp -= new System.Windows.Forms.KeyEventHandler(pr_v_textbox_key_up);

                    pr_listbox.SelectedItem = l_ein_datenwert;
                    pr_wert_ungekuerzt = l_ein_datenwert;
                    uc_textbox.Text = l_ein_datenwert;

                    this.uc_textbox.TextChanged += new System.EventHandler(pr_v_textbox_text_changed);

                    pr_listbox.SelectedValueChanged += new System.EventHandler(pr_v_listbox_selected_value_changed);
                    this.uc_textbox.KeyUp += new System.Windows.Forms.KeyEventHandler(pr_v_textbox_key_up);

                    pr_textbox_text_changed_ausfuehren = true;

                   
                }
            }

        }

        /// <summary>
        /// Maps text to an enum member's EnumStringValueAttribute string: first by exact member
        /// name, then, if that finds no attribute string, by comparing the text with each
        /// attribute's string. Returns empty without an enum type, on no match, or on a reflection
        /// error. Example: for member Alpha with attribute string "A1", "Alpha" and "A1" both
        /// return "A1".
        /// </summary>
        internal string p_f_text_in_enum_v2(string l_text)
        {
            Array enumValues = null;
            FieldInfo l_field = null;
            bool l_okay = false;
            string l_kuerzel = null;

            l_kuerzel = string.Empty;

            if (p_enum_type != null)
            {
                try
                {
                    enumValues = null;
                    enumValues = Enum.GetValues(p_enum_type);

                    l_okay = false;

                    foreach (object l_enum_wert in enumValues)
                    {

                        if (Convert.ToString(l_enum_wert) != l_text)
                        {
                            continue;
                        }

                        l_field = null;
                        l_field = l_enum_wert.GetType().GetField(l_enum_wert.ToString());
                        foreach (CustomAttributeData customAttributeData in l_field.CustomAttributes)
                        {
                            // The attribute is matched by class name only, so any type with that
                            // name qualifies; its first constructor argument is taken as the code.
                            if (customAttributeData.AttributeType.Name != "EnumStringValueAttribute")
                            {
                                continue;
                            }

                            foreach (CustomAttributeTypedArgument constructorArgument in customAttributeData.ConstructorArguments)
                            {
                                l_kuerzel = Convert.ToString(constructorArgument.Value);
                                l_okay = true;
                                break;

                            }

                            if (l_okay)
                            {
                                break;
                            }

                        }

                        if (l_okay)
                        {
                            break;
                        }
                    }

                    // Die Kuerzel wurden doppelt vergeben, deswegen kann die Übereinstimmung des Textes im 1. Durchlauf nicht gefunden werden!
                    if (!l_okay)
                    {
                        // The second pass accepts the member whose attribute string equals the
                        // text, and returns that same text.
                        foreach (object l_enum_wert in enumValues)
                        {

                          
                            l_field = null;
                            l_field = l_enum_wert.GetType().GetField(l_enum_wert.ToString());
                            foreach (CustomAttributeData customAttributeData in l_field.CustomAttributes)
                            {
                                if (customAttributeData.AttributeType.Name != "EnumStringValueAttribute")
                                {
                                    continue;
                                }

                                foreach (CustomAttributeTypedArgument constructorArgument in customAttributeData.ConstructorArguments)
                                {
                                    if (Convert.ToString(constructorArgument.Value) != l_text)
                                    {
                                        continue;
                                    }

                                    l_kuerzel = Convert.ToString(constructorArgument.Value);
                                    l_okay = true;
                                    break;

                                }

                                if (l_okay)
                                {
                                    break;
                                }

                            }

                            if (l_okay)
                            {
                                break;
                            }
                        }
                    }


                }
                catch
                {
                }
            }

            enumValues = null;
            l_field = null;

            return l_kuerzel;

        }

        /// <summary>
        /// Übergibt einen Wert an das Control; der ungekürzte Wert wird übernommen und im Textfeld angezeigt.
        /// </summary>
        /// <param name="l_text"></param>
        /// <returns></returns>
        public bool p_f_wert_an_das_uc_cob_liste_uebergeben(string l_text)
        {

            bool l_okay = false;
            l_okay = false;

            // Stores the text as the full value, then writes the textbox, which runs TextChanged
            // matching once Load has wired it; the result is always true.
            p_wert_ungekuerzt = l_text;
            uc_textbox.Text = l_text;
            l_okay = true;


            return l_okay;

        }

        /// <summary>
        /// Shows the list entry that belongs to an enum value: reads the member's
        /// EnumStringValueAttribute string, wraps it as "(code)", and puts the first entry
        /// containing that into the full value and the textbox. Returns false when T is not an
        /// enum, the value is not a defined member, no code exists, p_data_source is not exactly
        /// List&lt;string&gt;, or no entry contains the code.
        /// </summary>
        public bool p_f_wert_an_das_uc_cob_liste_uebergeben<T>(T l_enum)
        {

            Array enumValues = null;
            FieldInfo l_field = null;
            T l_enum_wert_temp = default(T);
            List<string> l_liste = null;
            string l_kuerzel = null;
            string l_vorgabewert = null;
            bool l_okay = false;
            bool l_gefunden = false;

            l_okay = false;

            try
            {
                enumValues = null;
                enumValues = Enum.GetValues(typeof(T));
            }
            catch (Exception)
            {

               
            }

            if(enumValues == null)
            {
                return l_okay;
            }

            l_gefunden = false;

            l_enum_wert_temp = default(T);

            try
            {
                // Compares with each defined value, so an undefined numeric value is rejected.
                foreach (T l_enum_wert in enumValues)
                {
                    if (l_enum_wert.Equals(l_enum))
                    {
                        l_enum_wert_temp = l_enum_wert;
                        l_gefunden = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                
            }
            

            if(!l_gefunden)
            {
                return l_okay;
            }

            try
            {
                l_field = null;
                // GetField by the member name returns the field that carries the attributes.
                l_field = l_enum_wert_temp.GetType().GetField(l_enum_wert_temp.ToString());
            }
            catch (Exception)
            {

            }

            if(l_field == null)
            {
                return l_okay;
            }

           

            l_kuerzel = string.Empty;

            foreach (CustomAttributeData customAttributeData in l_field.CustomAttributes)
            {
                if (customAttributeData.AttributeType.Name != "EnumStringValueAttribute")
                {
                    continue;
                }

                // Only the first constructor argument is used as the code.
                l_kuerzel = Convert.ToString(customAttributeData.ConstructorArguments[0].Value);

                break;
                
            }

            if (string.IsNullOrEmpty(l_kuerzel))
            {
                return l_okay;
            }

            // Exact type comparison: a subclass of List<string> is rejected here, although the
            // p_data_source setter accepts it.
            if (p_data_source.GetType() != typeof(List<string>))
            {
                return l_okay;
            }

            l_liste = null;
            l_liste = p_data_source as List<string>;

            // The parentheses keep the code from matching a longer code. Example: "(A1)" is not
            // found in "(A12) Zwei".
            l_kuerzel = "(" + l_kuerzel + ")";

            l_vorgabewert = string.Empty;
            foreach(string l_wert in l_liste)
            {
                if(!l_wert.Contains(l_kuerzel))
                {
                    continue;
                }

                l_vorgabewert = l_wert;

                break;
            }

            if(string.IsNullOrEmpty(l_vorgabewert))
            {
                return l_okay;
            }

            // Sets the backing field and the textbox; once TextChanged is wired, the textbox write
            // also runs the typing handler.
            pr_wert_ungekuerzt = l_vorgabewert;
            p_textbox.Text = l_vorgabewert;

            l_okay = true;

            enumValues = null;
            l_field = null;
            l_liste = null;
            return l_okay;


        }

    }
}
