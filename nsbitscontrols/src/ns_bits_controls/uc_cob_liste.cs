/*
 * Implements a drop-down style input made of a text box, a button and a pop-up ListBox. The
 * ListBox is not a child of this control: it is added to the host form in p_form when opened and
 * removed when closed. Typed text is matched against p_data_source, arrow keys cycle through
 * entries, Enter or Tab commit a value, and leaving the text box checks the text and pulls focus
 * back on failure. Entries may have the form "(key) label"; typed text is then matched by key.
 * Boolean guard flags stop TextChanged and LostFocus handling while the code changes text or focus
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ns_bits_controls
{
    public partial class uc_cob_liste : UserControl
    {
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public System.Windows.Forms.TextBox uc_textbox;
        private System.Windows.Forms.Button uc_btn_liste_oeffnen;

        /// <summary>
        /// Host form that receives the pop-up ListBox; while it is null the list never opens,
        /// because pr_v_listbox_anzeigen returns at once.
        /// </summary>
        public Form p_form { get; set; } = null;

        private System.Collections.Generic.List<string> pr_data_source = null;
        /// <summary>
        /// The setter also binds the list as the ListBox DataSource, so ListBox indexes equal list
        /// indexes, which the arrow-key wrap logic relies on.
        /// </summary>
        public System.Collections.Generic.List<string> p_data_source
        {
            get { return pr_data_source; }
            set
            {
                pr_data_source = value;
                pr_listbox.DataSource = value;
            }
        }

        private System.Type pr_enum_type = null;
        /// <summary>
        /// Only fills the data source when none is set yet; an existing list is kept.
        /// </summary>
        public System.Type p_enum_type
        {
            get { return pr_enum_type; }
            set
            {
                pr_enum_type = value;
                if (p_data_source == null)
                {
                    p_data_source = l_datasource_erstellen();
                }
            }
        }

        public TextBox p_textbox { get { return uc_textbox; } set { uc_textbox = value; } }
        public System.Drawing.Font p_schrift_textbox { get { return uc_textbox.Font; } set { uc_textbox.Font = value; } }
        public System.Drawing.Font p_schrift_liste { get { return pr_listbox.Font; } set { pr_listbox.Font = value; } }
        public System.Drawing.Color p_schrift_farbe_textbox { get { return uc_textbox.ForeColor; } set { uc_textbox.ForeColor = value; } }
        public System.Drawing.Color p_schrift_farbe_liste { get { return pr_listbox.ForeColor; } set { pr_listbox.ForeColor = value; } }

        /// <summary>
        /// Rows the pop-up shows. Height is this value times the measured text height plus the
        /// ListBox top and bottom margins, e.g. 8 rows of 15 px with margins 3 and 3 give 126 px;
        /// the default 0 leaves only the margins.
        /// </summary>
        public int p_max_anz_angezeite_items { get; set; } = 0;

        private System.Windows.Forms.ListBox pr_listbox { get; set; } = null;
        private System.Collections.Generic.List<string> pr_enum_typ_get_values { get; set; } = null;
        /// <summary>
        /// Index of the entry last reached by arrow navigation; it is compared with 0 and Count - 1
        /// to decide when to wrap around.
        /// </summary>
        private int pr_letzter_index { get; set; } = 0;

        /// <summary>
        /// True between pr_v_listbox_anzeigen and pr_v_listbox_schliessen; handlers branch on it to
        /// work on the text box or on the ListBox selection.
        /// </summary>
        private bool pr_listbox_geoeffnet { get; set; } = false;
        /// <summary>
        /// Each guard flag is cleared before the code changes text or focus itself and set again
        /// afterwards; the matching handler returns at once while its flag is false.
        /// </summary>
        private bool pr_event_uc_textbox_text_changed_ausfuehren_var = false;
        private bool pr_event_uc_textbox_text_changed_ausfuehren { get { return pr_event_uc_textbox_text_changed_ausfuehren_var; } set { pr_event_uc_textbox_text_changed_ausfuehren_var = value; } }
        private bool pr_event_uc_textbox_key_up_ausfuehren_var = false;
        private bool pr_event_uc_textbox_key_up_ausfuehren { get { return pr_event_uc_textbox_key_up_ausfuehren_var; } set { pr_event_uc_textbox_key_up_ausfuehren_var = value; } }
        private bool pr_event_uc_textbox_lost_focus_ausfuehren_var = false;
        private bool pr_event_uc_textbox_lost_focus_ausfuehren { get { return pr_event_uc_textbox_lost_focus_ausfuehren_var; } set { pr_event_uc_textbox_lost_focus_ausfuehren_var = value; } }
        /// <summary>
        /// Cleared after a failed check so the next Enter key-up in the text box does not commit;
        /// that handler sets it true again.
        /// </summary>
        private bool pr_auf_enter_reagieren_var = false;
        private bool pr_auf_enter_reagieren { get { return pr_auf_enter_reagieren_var; } set { pr_auf_enter_reagieren_var = value; } }
        /// <summary>
        /// Recomputed on every pr_v_item_aus_liste call; true means typed text is treated as a key
        /// and matched against "(key) " prefixes.
        /// </summary>
        private bool pr_methode_mit_enum_attribute_var = false;
        private bool pr_methode_mit_enum_attribute { get { return pr_methode_mit_enum_attribute_var; } set { pr_methode_mit_enum_attribute_var = value; } }

        /// <summary>
        /// Wires the handlers and enables the guard flags. The ListBox is created here but is only
        /// attached to a form when it opens; IntegralHeight keeps its height to whole rows.
        /// </summary>
        public uc_cob_liste()
        {
            this.DoubleBuffered = true;

            InitializeComponent();

            Load += new System.EventHandler(pr_v_uc_load);
            Resize += new System.EventHandler(pr_v_uc_resize);
            uc_btn_liste_oeffnen.Click += new System.EventHandler(pr_v_btn_liste_oeffnen_click);
            uc_btn_liste_oeffnen.KeyUp += new System.Windows.Forms.KeyEventHandler(pr_v_uc_btn_liste_oeffnen_key_up);
            uc_textbox.TextChanged += new System.EventHandler(pr_v_textbox_text_changed);
            pr_event_uc_textbox_text_changed_ausfuehren = true;
            uc_textbox.KeyUp += new System.Windows.Forms.KeyEventHandler(pr_v_textbox_key_up);
            pr_event_uc_textbox_key_up_ausfuehren = true;
            uc_textbox.LostFocus += new System.EventHandler(pr_v_textbox_lost_focus);
            pr_event_uc_textbox_lost_focus_ausfuehren = true;
            pr_auf_enter_reagieren = true;

            this.Padding = new System.Windows.Forms.Padding(0);
            this.Margin = new System.Windows.Forms.Padding(0);

            pr_listbox = null;
            pr_listbox = new ListBox();
            pr_listbox.IntegralHeight = true;
        }

        /// <summary>
        /// Reassigns the data source to itself, marks the list closed and puts the caret in the
        /// text box.
        /// </summary>
        private void pr_v_uc_load(object sender, EventArgs e)
        {
            p_data_source = l_datasource_erstellen();

            pr_listbox_geoeffnet = false;

            uc_textbox.Focus();
        }

        /// <summary>
        /// While the list is open, a resize keeps the pop-up width equal to this control's width.
        /// </summary>
        private void pr_v_uc_resize(object sender, EventArgs e)
        {
            if (pr_listbox_geoeffnet)
            {
                pr_v_erreicht();
                pr_v_listbox_hohe_u_breite_einstellen();
            }
        }

        private void pr_v_btn_liste_oeffnen_click(object sender, EventArgs e)
        {
            pr_v_listbox_oeffnen();
        }

        /// <summary>
        /// Keys on the button: Page Down and F4 show the list and Page Up closes it. Unlike a
        /// click, these keys do not toggle.
        /// </summary>
        private void pr_v_uc_btn_liste_oeffnen_key_up(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Next)
            {
                pr_v_listbox_anzeigen();
            }
            else if (e.KeyCode == Keys.Prior)
            {
                pr_v_erreicht();
                pr_v_listbox_schliessen();
            }
            else if (e.KeyCode == Keys.F4)
            {
                pr_v_erreicht();
                pr_v_listbox_anzeigen();
            }
        }

        /// <summary>
        /// While the list is closed, text equal to an entry or to its key is replaced by the full
        /// entry. For example, with keyed entries, typing "A" becomes "(A) Alpha". The flag is
        /// cleared first so that this assignment does not re-enter the handler.
        /// </summary>
        private void pr_v_textbox_text_changed(object sender, EventArgs e)
        {
            if (!pr_event_uc_textbox_text_changed_ausfuehren) { return; }
            pr_event_uc_textbox_text_changed_ausfuehren = false;
            // Changed text must be checked again when the text box loses focus.
            pr_event_uc_textbox_lost_focus_ausfuehren = true;

            string l_text = string.Empty;
            l_text = uc_textbox.Text;

            string l_wert = string.Empty;

            if (!pr_listbox_geoeffnet)
            {
                l_wert = pr_v_item_aus_liste(l_text);
                if (!string.IsNullOrEmpty(l_wert))
                {
                    uc_textbox.Text = l_wert;
                }
            }
            else
            {
                // While the list is open, the first entry that contains the typed text
                // (case-sensitive) is selected; for example, "ph" selects "(A) Alpha".
                foreach (string item in p_data_source)
                {
                    if (item.Contains(l_text))
                    {
                        l_wert = item;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(l_wert))
                {
                    pr_listbox.SelectedItem = l_wert;
                }
            }

            pr_event_uc_textbox_text_changed_ausfuehren = true;
        }

        /// <summary>
        /// Page Down, F4 and Alt+Down open the list, Page Up closes it, plain Up and Down step to
        /// the previous or next entry, and Enter and Tab commit.
        /// </summary>
        private void pr_v_textbox_key_up(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Next)
            {
                pr_v_listbox_anzeigen();
            }
            else if (e.KeyCode == Keys.Prior)
            {
                pr_v_listbox_schliessen();
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (!e.Alt) { pr_v_listbox_key_up(); }
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (e.Alt)
                {
                    pr_v_listbox_anzeigen();
                }
                else
                {
                    pr_v_listbox_key_down();
                }
            }
            else if (e.KeyCode == Keys.F4)
            {
                pr_v_listbox_anzeigen();
            }
            else if (e.KeyCode == Keys.Return)
            {
                if (pr_auf_enter_reagieren)
                {
                    pr_v_wert_uebergabe();
                }
                pr_auf_enter_reagieren = true;
            }
            else if (e.KeyCode == Keys.Tab)
            {
                pr_v_wert_uebergabe();
            }
        }

        /// <summary>
        /// Checks the text when the text box loses focus. On failure, focus goes back to the text
        /// box with this handler disabled, so the refocus does not start a second check; the next
        /// text change or list opening enables it again. On success, the text becomes the matching
        /// entry and the list closes, with TextChanged suppressed.
        /// </summary>
        private void pr_v_textbox_lost_focus(object sender, EventArgs e)
        {
            if (!pr_event_uc_textbox_lost_focus_ausfuehren) { return; }

            bool l_pruefung_ok = false;
            l_pruefung_ok = pr_v_uc_textbox_text_pruefung();

            if (!l_pruefung_ok)
            {
                pr_event_uc_textbox_lost_focus_ausfuehren = false;
                this.Focus();
                uc_textbox.Focus();
            }
            else
            {
                pr_event_uc_textbox_text_changed_ausfuehren = false;
                pr_v_wert_uebergabe();
                pr_v_listbox_schliessen();
                pr_event_uc_textbox_text_changed_ausfuehren = true;
            }
        }

        /// <summary>
        /// Escape and Page Up close the list without committing; Enter and Tab commit the selected
        /// item. The ListBox has already moved its selection on key-down, so Up and Down here only
        /// record the index or wrap around.
        /// </summary>
        private void pr_v_listbox_key_up(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                pr_v_listbox_schliessen();
            }
            else if (e.KeyCode == Keys.Prior)
            {
                pr_v_listbox_schliessen();
            }
            else if (e.KeyCode == Keys.Return)
            {
                pr_v_wert_uebergabe();
            }
            else if (e.KeyCode == Keys.Tab)
            {
                pr_v_erreicht();
                pr_v_wert_uebergabe();
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (!e.Alt) { pr_v_listbox_key_up(); }
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (!e.Alt) { pr_v_listbox_key_down(); }
            }
        }

        /// <summary>
        /// A double-click commits the item under the selection.
        /// </summary>
        private void pr_v_listbox_mouse_double_click(object sender, MouseEventArgs e)
        {
            pr_v_wert_uebergabe();
        }

        /// <summary>
        /// The list stays open when focus moved to the text box or the button; the button click
        /// then toggles it itself. Otherwise the list closes.
        /// </summary>
        private void pr_v_listbox_lost_focus(object sender, EventArgs e)
        {
            if (uc_textbox.Focused) { return; }
            if (uc_btn_liste_oeffnen.Focused) { return; }

            if (pr_listbox.Focused) { pr_v_erreicht(); }
            else pr_v_listbox_schliessen();
        }

        /// <summary>
        /// Adds the ListBox to p_form, places it under this control, sizes it, preselects the
        /// current text, then shows and focuses the list.
        /// </summary>
        private void pr_v_listbox_anzeigen()
        {
            if (p_form == null) { return; }
            if (p_form != null)
            {
                p_form.Controls.Add(pr_listbox);
            }

            pr_v_listbox_location();

            pr_v_listbox_hohe_u_breite_einstellen();
            if (!string.IsNullOrEmpty(uc_textbox.Text))
            {
                pr_listbox.SelectedItem = uc_textbox.Text;
                pr_letzter_index = pr_listbox.SelectedIndex;
            }
            else
            {
                pr_letzter_index = pr_listbox.SelectedIndex;
            }

            pr_listbox.Show();

            // Disables the check while focus moves from the text box into the list, so half-typed
            // text does not raise the error message.
            pr_event_uc_textbox_lost_focus_ausfuehren = false;
            pr_listbox.BringToFront();
            pr_listbox.Focus();
            pr_listbox_geoeffnet = true;
            pr_event_uc_textbox_lost_focus_ausfuehren = true;

            // The handlers exist only while the list is open; pr_v_listbox_schliessen removes
            // them. Removal with a new delegate works because delegates compare equal by target
            // and method.
            pr_listbox.KeyUp -= new KeyEventHandler(pr_v_listbox_key_up);
            pr_listbox.MouseDoubleClick -= new MouseEventHandler(pr_v_listbox_mouse_double_click);
            pr_listbox.LostFocus -= new EventHandler(pr_v_listbox_lost_focus);
            pr_listbox.KeyUp += new KeyEventHandler(pr_v_listbox_key_up);
            pr_listbox.MouseDoubleClick += new MouseEventHandler(pr_v_listbox_mouse_double_click);
            pr_listbox.LostFocus += new EventHandler(pr_v_listbox_lost_focus);
        }

        /// <summary>
        /// The early return keeps a second close from removing handlers or the control again.
        /// </summary>
        private void pr_v_listbox_schliessen()
        {
            if (!pr_listbox_geoeffnet) { return; }

            pr_listbox.KeyUp -= new KeyEventHandler(pr_v_listbox_key_up);
            pr_listbox.MouseDoubleClick -= new MouseEventHandler(pr_v_listbox_mouse_double_click);
            pr_listbox.LostFocus -= new EventHandler(pr_v_listbox_lost_focus);

            pr_listbox.Hide();
            pr_listbox_geoeffnet = false;
            if (p_form != null)
            {
                p_form.Controls.Remove(pr_listbox);
            }
        }

        /// <summary>
        /// Places the list just below this control in the form's client coordinates. Both
        /// PointToClient calls convert the same screen point, so their difference is this control's
        /// client origin relative to the form's client origin. For example, an origin at (100, 41)
        /// with Height 17 gives (99, 57). The -1 on both axes offsets the one-pixel FixedSingle
        /// border, so the list starts at the outer left and bottom edges.
        /// </summary>
        private void pr_v_listbox_location()
        {
            Point l_punkt_1 = new System.Drawing.Point();
            Point l_punkt_2 = new System.Drawing.Point();
            Point l_punkt_3 = new System.Drawing.Point();
            Point l_punkt_4 = new System.Drawing.Point();

            int x_Wert = 0;
            int y_Wert = 0;

            // The loop body runs exactly once; break serves as an early exit when no form is set.
            for (var weiter = 1; weiter == 1; weiter++)
            {
                if (p_form == null) { break; }

                l_punkt_1 = new System.Drawing.Point();
                l_punkt_1 = Location;

                l_punkt_3 = new System.Drawing.Point();
                l_punkt_3 = p_form.PointToClient(l_punkt_1);

                l_punkt_4 = new System.Drawing.Point();
                l_punkt_4 = PointToClient(l_punkt_1);

                x_Wert = 0;
                x_Wert = l_punkt_3.X - l_punkt_4.X - 1;

                y_Wert = 0;
                y_Wert = l_punkt_3.Y - l_punkt_4.Y + Height - 1;

                l_punkt_2 = new System.Drawing.Point();
                l_punkt_2 = new System.Drawing.Point(x_Wert, y_Wert);
                pr_listbox.Location = l_punkt_2;
            }
        }

        /// <summary>
        /// The height of "(Test)" in the list font serves as the row height. Setting the minimum,
        /// maximum and actual size to the same value pins the list to that size.
        /// </summary>
        private void pr_v_listbox_hohe_u_breite_einstellen()
        {
            var l_groesse = new Size();
            int l_hohe = 0;
            int l_breite = 0;

            l_groesse = new Size();
            l_groesse = TextRenderer.MeasureText("(Test)", pr_listbox.Font);

            l_hohe = 0;
            l_hohe = p_max_anz_angezeite_items * l_groesse.Height;
            l_hohe = l_hohe + pr_listbox.Margin.Top + pr_listbox.Margin.Bottom;

            l_breite = 0;
            l_breite = Width;

            pr_listbox.MinimumSize = new Size(l_breite, l_hohe);
            pr_listbox.MaximumSize = new Size(l_breite, l_hohe);
            pr_listbox.Size = new Size(l_breite, l_hohe);
        }

        /// <summary>
        /// Commits a value. With the list open, it takes the selected item (an empty string when
        /// nothing is selected). With the list closed, it takes the entry matching the text and
        /// does nothing when none matches. It then writes the value without triggering TextChanged,
        /// closes the list and clears the selection.
        /// </summary>
        private void pr_v_wert_uebergabe()
        {
            string l_text = null;

            string l_wert = null;

            l_wert = string.Empty;

            if (pr_listbox_geoeffnet)
            {
                l_wert = Convert.ToString(pr_listbox.SelectedItem);
            }
            else
            {
                l_text = string.Empty;
                l_text = uc_textbox.Text;

                l_wert = pr_v_item_aus_liste(l_text);

                if (string.IsNullOrEmpty(l_wert)) { return; }
            }

            // A single space, either an entry or the marker for empty text, stands for the empty
            // value and is written as an empty text.
            if (l_wert == " ") { l_wert = string.Empty; }

            pr_event_uc_textbox_text_changed_ausfuehren = false;
            uc_textbox.Text = l_wert;

            pr_v_listbox_schliessen();
            pr_event_uc_textbox_text_changed_ausfuehren = true;
            uc_textbox.SelectionLength = 0;
        }

        /// <summary>
        /// With the list closed and the stored index at 0, the text wraps to the last entry.
        /// Otherwise it moves to the entry before the current text's position. For example, with A,
        /// B, C and text "C", it shows B, then A, then C again.
        /// </summary>
        private void pr_v_listbox_key_up()
        {
            int l_index = 0;

            pr_event_uc_textbox_text_changed_ausfuehren = false;

            if (!pr_listbox_geoeffnet)
            {
                if (pr_letzter_index == 0)
                {
                    uc_textbox.Text = pr_data_source[pr_data_source.Count - 1];
                    pr_letzter_index = pr_data_source.Count - 1;
                }
                else
                {
                    l_index = 0;
                    l_index = pr_data_source.IndexOf(uc_textbox.Text);
                    l_index = l_index - 1;
                    if (l_index < 0) { l_index = pr_data_source.Count - 1; }

                    uc_textbox.Text = pr_data_source[l_index];
                    pr_letzter_index = l_index;
                }
            }
            else
            {
                if (pr_letzter_index == 0)
                {
                    pr_listbox.SelectedIndex = pr_data_source.Count - 1;
                    pr_letzter_index = pr_listbox.SelectedIndex;
                }
                else
                {
                    pr_letzter_index = pr_listbox.SelectedIndex;
                }
            }

            // Puts the caret after the new text.
            uc_textbox.SelectionStart = uc_textbox.Text.Length;
            pr_event_uc_textbox_text_changed_ausfuehren = true;
        }

        /// <summary>
        /// The mirror of the previous method. With the list closed and the stored index at Count -
        /// 1, the text wraps to the first entry; otherwise it moves one entry after the current
        /// text's position, e.g. A becomes B. With the list open, it only records the index or
        /// wraps to 0.
        /// </summary>
        private void pr_v_listbox_key_down()
        {
            int l_index = 0;

            pr_event_uc_textbox_text_changed_ausfuehren = false;

            if (!pr_listbox_geoeffnet)
            {
                if (pr_letzter_index == pr_data_source.Count - 1)
                {
                    uc_textbox.Text = pr_data_source[0];
                    pr_letzter_index = 0;
                }
                else
                {
                    l_index = 0;
                    l_index = pr_data_source.IndexOf(uc_textbox.Text);
                    l_index = l_index + 1;
                    if (l_index >= pr_data_source.Count) { l_index = 0; }

                    uc_textbox.Text = pr_data_source[l_index];
                    pr_letzter_index = l_index;
                }
            }
            else
            {
                if (pr_letzter_index == pr_data_source.Count - 1)
                {
                    pr_listbox.SelectedIndex = 0;
                    pr_letzter_index = pr_listbox.SelectedIndex;
                }
                else
                {
                    pr_letzter_index = pr_listbox.SelectedIndex;
                }
            }

            uc_textbox.SelectionStart = uc_textbox.Text.Length;
            pr_event_uc_textbox_text_changed_ausfuehren = true;
        }

        /// <summary>
        /// A button click toggles the list.
        /// </summary>
        private void pr_v_listbox_oeffnen()
        {
            if (!pr_listbox_geoeffnet)
            {
                pr_v_listbox_anzeigen();
            }
            else
            {
                pr_v_listbox_schliessen();
            }
        }

        /// <summary>
        /// Empty text is turned into a single space, which pr_v_item_aus_liste returns unchanged,
        /// so empty text always passes. On failure, it shows an error box, selects all the text and
        /// makes the next Enter key-up be skipped.
        /// </summary>
        private bool pr_v_uc_textbox_text_pruefung()
        {
            string l_text = null;
            string l_wert = null;

            l_text = string.Empty;
            l_text = uc_textbox.Text;

            if (string.IsNullOrEmpty(l_text))
            {
                l_text = " ";
            }

            l_wert = string.Empty;

            l_wert = pr_v_item_aus_liste(l_text);

            if (!string.IsNullOrEmpty(l_wert)) { return true; }
            else
            {
                pr_event_uc_textbox_key_up_ausfuehren = false;
                MessageBox.Show("Ungültiger Wert!",
                                "Fehler!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                uc_textbox.SelectAll();
                pr_auf_enter_reagieren = false;
                return false;
            }
        }

        /// <summary>
        /// Returns the matching entry, an empty string when nothing matches, or null when there is
        /// no data source. If the text itself already has the "(key) label" form, it needs an exact
        /// match. Otherwise the entry at index Count / 2 decides the mode: for 5 entries that is
        /// index 2, and if it looks like "(x) y", the text "K" is matched by the prefix "(K) ".
        /// </summary>
        private string pr_v_item_aus_liste(string l_text)
        {
            if (l_text == " ") { return l_text; }

            string l_item = null;

            if (p_data_source == null)
            {
                p_data_source = l_datasource_erstellen();
                if (p_data_source == null) { return null; }
            }

            pr_methode_mit_enum_attribute = false;
            // The empty branch leaves the key mode off, so full "(key) label" text is compared
            // exactly.
            if (l_text.StartsWith("(") && l_text.Contains(") ")) { }
            else
            {
                l_item = string.Empty;
                l_item = p_data_source.Count > 0 ? p_data_source[(p_data_source.Count / 2)] : string.Empty;
                if (l_item.StartsWith("("))
                {
                    if (l_item.Contains(") "))
                    {
                        pr_methode_mit_enum_attribute = true;
                    }
                }
            }

            l_item = string.Empty;

            if (!pr_methode_mit_enum_attribute)
            {
                foreach (string item in p_data_source)
                {
                    if (item == l_text)
                    {
                        l_item = item;
                        break;
                    }
                }
            }
            else
            {
                l_text = "(" + l_text + ") ";
                foreach (string item in p_data_source)
                {
                    if (item.StartsWith(l_text))
                    {
                        l_item = item;
                        break;
                    }
                }
            }

            return l_item;
        }

        /// <summary>
        /// Returns the current list unchanged, so the null checks that call it leave p_data_source
        /// null when none was assigned.
        /// </summary>
        private System.Collections.Generic.List<string> l_datasource_erstellen()
        {
            return p_data_source;
        }

        private void pr_v_erreicht()
        {
        }

        /// <summary>
        /// Writes the text as given, without checking or expanding it to an entry, and always
        /// returns true.
        /// </summary>
        public bool p_f_wert_an_das_uc_cob_liste_uebergeben(
                                                                            string l_text
                                                                            )
        {
            bool l_text_ok = false;

            l_text_ok = false;
            pr_event_uc_textbox_text_changed_ausfuehren = false;
            p_textbox.Text = l_text;
            pr_event_uc_textbox_text_changed_ausfuehren = true;
            l_text_ok = true;

            return l_text_ok;
        }

        /// <summary>
        /// Finds the enum member equal to the argument and reads the first constructor argument of
        /// its attribute named EnumStringValueAttribute. It then writes the first entry containing
        /// that value in parentheses, e.g. "K2" matches "(K2) Label". It returns false without
        /// changing the text when any step fails: T is not an enum, the value is no member, there
        /// is no field or attribute, or no entry matches.
        /// </summary>
        public bool p_f_wert_an_das_uc_cob_liste_uebergeben<T>(
                                                                            T l_enum
                                                                            )
        {
            Array l_typ_werte = null;
            FieldInfo l_typ_stamm = null;
            T l_geholter_enum_wert = default(T);

            System.Collections.Generic.List<string> l_datasource = null;
            string l_enum_typ_text_wert = null;
            string l_data_source_text_wert = null;

            bool l_erledigt = false;

            bool l_enum_gefunden = false;

            l_erledigt = false;

            try
            {
                l_typ_werte = null;
                // Enum.GetValues throws for a non-enum T; the catch leaves the array null, and the
                // method returns false.
                l_typ_werte = Enum.GetValues(typeof(T));
            }
            catch { }

            if (l_typ_werte == null)
            {
                return l_erledigt;
            }

            l_enum_gefunden = false;
            l_geholter_enum_wert = default(T);
            try
            {
                foreach (T item in l_typ_werte)
                {
                    if (item.Equals(l_enum))
                    {
                        l_geholter_enum_wert = item;
                        l_enum_gefunden = true;
                        break;
                    }
                }
            }
            catch { }

            if (!l_enum_gefunden)
            {
                return l_erledigt;
            }

            try
            {
                l_typ_stamm = null;
                // For a defined member, ToString yields its name, which names the public static
                // field that holds the attributes.
                l_typ_stamm = l_geholter_enum_wert.GetType().GetField(l_geholter_enum_wert.ToString());
            }
            catch { }

            if (l_typ_stamm == null)
            {
                return l_erledigt;
            }

            l_enum_typ_text_wert = string.Empty;

            foreach (CustomAttributeData CostumAttribut in l_typ_stamm.CustomAttributes)
            {
                // The attribute is matched by its simple type name only, from any namespace.
                if (CostumAttribut.AttributeType.Name == "EnumStringValueAttribute")
                {
                    l_enum_typ_text_wert = Convert.ToString(CostumAttribut.ConstructorArguments[0].Value);
                    break;
                }
            }

            if (string.IsNullOrEmpty(l_enum_typ_text_wert))
            {
                return l_erledigt;
            }

            if (p_data_source == null) { p_data_source = l_datasource_erstellen(); }
            if (p_data_source == null || p_data_source.GetType() != typeof(System.Collections.Generic.List<string>))
            {
                return l_erledigt;
            }

            l_datasource = null;
            l_datasource = pr_data_source;

            l_enum_typ_text_wert = "(" + l_enum_typ_text_wert + ")";
            l_data_source_text_wert = string.Empty;

            foreach (string item in l_datasource)
            {
                // Contains rather than StartsWith, so "(K2)" anywhere in an entry matches, and the
                // first such entry wins.
                if (item.Contains(l_enum_typ_text_wert))
                {
                    l_data_source_text_wert = item;
                    break;
                }
            }

            if (string.IsNullOrEmpty(l_data_source_text_wert))
            {
                return l_erledigt;
            }

            pr_event_uc_textbox_text_changed_ausfuehren = false;
            p_textbox.Text = l_data_source_text_wert;
            pr_event_uc_textbox_text_changed_ausfuehren = true;
            l_erledigt = true;

            l_typ_werte = null;
            l_typ_stamm = null;
            l_datasource = null;

            return l_erledigt;
        }
    }
}
