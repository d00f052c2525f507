/*
 * Builds a combo-box-like input from a text box, a button and a list box that opens on the host
 * form p_form. Typing completes the text once exactly one enum name or p_data_source entry
 * contains it. Plain arrow keys step through p_data_source. Alt with an arrow, F4 or the button
 * toggles the list, which sits just below the control and is sized from p_max_anz_angezeite_items.
 * Accepting with Return or Tab, or closing the list, needs text equal to an entry. Several bool
 * flags mute handlers while the control writes its own text.
 */
namespace backup_20260119
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    /// <summary>
    /// Set p_data_source and p_form before use: without p_form the list never opens, and without
    /// p_data_source the autocomplete does nothing and every validation fails.
    /// </summary>
    public class uc_cob_liste : UserControl
    {
        /// <summary>
        /// The setter only swaps the field, so a box assigned here is neither added to Controls nor
        /// wired to the handlers registered in the constructor.
        /// </summary>
        public TextBox p_textbox
        {
            get
            {
                return this.uc_textbox;
            }
            set
            {
                this.uc_textbox = value;
            }
        }
        public Font p_schrift_textbox
        {
            get
            {
                return this.uc_textbox.Font;
            }
            set
            {
                this.uc_textbox.Font = value;
            }
        }
        public Font p_schrift_liste
        {
            get
            {
                return this.pr_listbox.Font;
            }
            set
            {
                this.pr_listbox.Font = value;
            }
        }
        public Color p_schrift_farbe_textbox
        {
            get
            {
                return this.uc_textbox.ForeColor;
            }
            set
            {
                this.uc_textbox.ForeColor = value;
            }
        }
        public Color p_schrift_farbe_liste
        {
            get
            {
                return this.pr_listbox.ForeColor;
            }
            set
            {
                this.pr_listbox.ForeColor = value;
            }
        }
        /// <summary>
        /// The same list object is kept for matching and validation and bound as the list box's
        /// DataSource, so the visible entries and the accepted values are one set.
        /// </summary>
        public List<string> p_data_source 
        { 
            get
            {
                return this.pr_data_source;
            }
            set
            {
                this.pr_data_source = value;
                this.pr_listbox.DataSource = value;
            }
        }
        private List<string> pr_data_source = null;
        /// <summary>
        /// Converts every value of the given enum type to its name string for the autocomplete's
        /// first pass. A null type, or one that makes Enum.GetValues throw, keeps the previous name
        /// list, while the type itself is stored either way.
        /// </summary>
        public Type p_enum_type 
        {
            get
            {
                return this.pr_enum_type;
            }
            set
            {
                this.pr_enum_type = value;
                if (value != null)
                {
                    Array l_werte = null;
                    try
                    {
                        l_werte = Enum.GetValues(value);
                        this.pr_enum_typ_get_values = null;
                        this.pr_enum_typ_get_values = new List<string>();
                        foreach (object l_enum_wert in l_werte)
                        {
                            this.pr_enum_typ_get_values.Add(Convert.ToString(l_enum_wert));
                        }
                    }
                    catch { }
                    l_werte = null;
                }
            }
        }
        private Type pr_enum_type = null;
        /// <summary>
        /// Host form that receives the list box when it opens; while null the list cannot be shown.
        /// </summary>
        public Form p_form { get; set; } = null;
        /// <summary>
        /// Number of rows the open list is sized for; with the default 0 the list is only as tall
        /// as its vertical margins.
        /// </summary>
        public int p_max_anz_angezeite_items { get; set; } = 0;
        private ListBox pr_listbox { get; set; } = null;
        private Button uc_btn_liste_oeffnen = null;
        private List<string> pr_enum_typ_get_values { get; set; } = null;
        /// <summary>
        /// Index last reached by the arrow keys or found on opening; the arrow handlers compare it
        /// with 0 and Count - 1 to decide when to wrap.
        /// </summary>
        private int pr_letzter_index { get; set; } = 0;
        private bool pr_listbox_geoeffnet { get; set; } = false;
        /// <summary>
        /// When false, TextChanged is ignored; it is cleared around each programmatic Text
        /// assignment so autocomplete does not act on the control's own writes.
        /// </summary>
        private bool pr_event_uc_textbox_text_changed_ausfuehren
        {
            get
            {
                return this.ppr_event_uc_textbox_text_changed_ausfuehren;
            }
            set
            {
                this.ppr_event_uc_textbox_text_changed_ausfuehren = value;
            }
        }
        private bool ppr_event_uc_textbox_text_changed_ausfuehren = false;
        /// <summary>
        /// When false, KeyUp in the text box is ignored; a failed validation clears it, and the
        /// next text change sets it again.
        /// </summary>
        private bool pr_event_uc_textbox_key_up_ausfuehren
        {
            get
            {
                return this.ppr_event_uc_textbox_key_up_ausfuehren;
            }
            set
            {
                this.ppr_event_uc_textbox_key_up_ausfuehren = value;
            }
        }
        private bool ppr_event_uc_textbox_key_up_ausfuehren = false;
        private bool pr_event_uc_textbox_lost_focus_ausfuehren
        {
            get
            {
                return this.ppr_event_uc_textbox_lost_focus_ausfuehren;
            }
            set
            {
                this.ppr_event_uc_textbox_lost_focus_ausfuehren = value;
            }
        }
        private bool ppr_event_uc_textbox_lost_focus_ausfuehren = false;
        private TextBox uc_textbox = null;

        /// <summary>
        /// The list box is created here but not added to this control's Controls; it joins p_form
        /// only when opened. The three text box handlers are wired once, each with its flag
        /// enabled.
        /// </summary>
        public uc_cob_liste()
        {
            this.DoubleBuffered = true;
            this.Load += new EventHandler(this.pr_v_uc_load);
            this.Resize += new EventHandler(this.pr_v_uc_resize);
            this.uc_textbox = new TextBox();
            this.uc_textbox.Dock = DockStyle.Fill;
            this.Controls.Add(this.uc_textbox);
            this.uc_btn_liste_oeffnen = new Button();
            this.uc_btn_liste_oeffnen.Dock = DockStyle.Right;
            this.Controls.Add(this.uc_btn_liste_oeffnen);
            this.uc_btn_liste_oeffnen.Click += new EventHandler(this.pr_v_btn_liste_oeffnen_click);
            this.uc_textbox.TextChanged += new EventHandler(this.pr_v_textbox_text_changed);
            this.pr_event_uc_textbox_text_changed_ausfuehren = true;
            this.uc_textbox.KeyUp += new KeyEventHandler(this.pr_v_textbox_key_up);
            this.pr_event_uc_textbox_key_up_ausfuehren = true;
            this.uc_textbox.LostFocus += new EventHandler(this.pr_v_textbox_lost_focus);
            this.pr_event_uc_textbox_lost_focus_ausfuehren = true;
            this.Padding = new Padding(0);
            this.Margin = new Padding(0);
            this.pr_listbox = null;
            this.pr_listbox = new ListBox();
            this.pr_listbox.IntegralHeight = true;
        }

        private void pr_v_uc_load(object sender, EventArgs e)
        {
            this.pr_listbox_geoeffnet = false;
            // The button is left out of the tab order so keyboard focus moves past it.
            this.uc_btn_liste_oeffnen.TabStop = false;
        }

        /// <summary>
        /// Only an open list follows a resize, taking the control's new width; its position is not
        /// recomputed here.
        /// </summary>
        private void pr_v_uc_resize(object sender, EventArgs e)
        {
            if (this.pr_listbox_geoeffnet)
            {
                this.pr_v_listbox_hohe_u_breite_einstellen();
            }
        }

        private void pr_v_btn_liste_oeffnen_click(object sender, EventArgs e)
        {
            this.pr_v_listbox_oeffnen();
        }

        /// <summary>
        /// Counts entries containing the typed text as a case-sensitive substring and, on exactly
        /// one hit, replaces the text with that entry. Enum names are searched first, then
        /// p_data_source; the hit count carries over, so a later pass can complete only if earlier
        /// passes found nothing. Example: with entries Berlin, Bern and Hamburg, typing Ham gives
        /// Hamburg, while Ber leaves the text as typed.
        /// </summary>
        private void pr_v_textbox_text_changed(object sender, EventArgs e)
        {
            string l_text = null;
            string l_einziger_treffer = null;
            int l_anzahl_treffer = 0;
            byte l_loop1 = 0;
            // Single-pass loop: break jumps to the flag reset below, whereas the early returns
            // leave the flag as it was.
            for(l_loop1=1; l_loop1==1; l_loop1++)
            {
                if (!this.pr_event_uc_textbox_text_changed_ausfuehren)
                {
                    return;
                }
                if(this.pr_data_source == null)
                {
                    return;
                }
                // Any text change re-enables key handling that a failed validation switched off.
                this.pr_event_uc_textbox_lost_focus_ausfuehren = true;
                this.pr_event_uc_textbox_key_up_ausfuehren = true;
                l_text = string.Empty;
                l_text = this.uc_textbox.Text;
                // An emptied text box stays empty and no entry is selected.
                if(string.IsNullOrEmpty(l_text))
                {
                    return;
                }
                // Cleared before the text is overwritten, because that assignment raises
                // TextChanged again and the nested call must return at once.
                this.pr_event_uc_textbox_text_changed_ausfuehren = false;
                l_anzahl_treffer = 0;
                if(this.pr_enum_typ_get_values != null)
                {
                    foreach(string l_wert in this.pr_enum_typ_get_values)
                    {
                        if(l_wert.Contains(l_text))
                        {
                            // On the second hit the first one is only pre-selected in the list and
                            // the pass stops, since the text is ambiguous.
                            if(l_anzahl_treffer==1)
                            {
                                this.pr_listbox.SelectedItem = l_einziger_treffer;
                                l_anzahl_treffer++;
                                break;
                            }
                            l_anzahl_treffer++;
                            l_einziger_treffer = string.Empty;
                            l_einziger_treffer = l_wert;
                        }
                    }
                }
                if (l_anzahl_treffer == 1)
                {
                    this.pr_listbox.SelectedItem = l_einziger_treffer;
                    this.uc_textbox.Text = l_einziger_treffer;
                    // Puts the caret after the completed text so typing continues at its end.
                    this.uc_textbox.SelectionStart = this.uc_textbox.Text.Length;
                    break;
                }
                if(this.pr_data_source != null)
                {
                    foreach (string l_wert in this.pr_data_source)
                    {
                        if (l_wert.Contains(l_text))
                        {
                            if (l_anzahl_treffer == 1)
                            {
                                this.pr_listbox.SelectedItem = l_einziger_treffer;
                                l_anzahl_treffer++;
                                break;
                            }
                            l_anzahl_treffer++;
                            l_einziger_treffer = string.Empty;
                            l_einziger_treffer = l_wert;
                        }
                    }
                }
                if (l_anzahl_treffer == 1)
                {
                    this.pr_listbox.SelectedItem = l_einziger_treffer;
                    this.uc_textbox.Text = l_einziger_treffer;
                    this.uc_textbox.SelectionStart = this.uc_textbox.Text.Length;
                    break;
                }
                foreach (string l_wert in this.pr_data_source)
                {
                    if (l_wert.Contains(l_text))
                    {
                        if (l_anzahl_treffer == 1)
                        {
                            this.pr_listbox.SelectedItem = l_einziger_treffer;
                            l_anzahl_treffer++;
                            break;
                        }
                        l_anzahl_treffer++;
                        l_einziger_treffer = string.Empty;
                        l_einziger_treffer = l_wert;
                    }
                }
                if (l_anzahl_treffer == 1)
                {
                    this.pr_listbox.SelectedItem = l_einziger_treffer;
                    this.uc_textbox.Text = l_einziger_treffer;
                    this.uc_textbox.SelectionStart = this.uc_textbox.Text.Length;
                    break;
                }
            }
            l_loop1 = 0;
            // Reached by break or by the loop's end; re-enables autocomplete after the control's
            // own text write.
            this.pr_event_uc_textbox_text_changed_ausfuehren = true;
        }

        /// <summary>
        /// Return and Tab first require the text to equal a p_data_source entry; only then is a
        /// selected list entry copied into the text and the list closed. All other keys go to the
        /// shortcut handling.
        /// </summary>
        private void pr_v_textbox_key_up(object sender, KeyEventArgs e)
        {
            if (!this.pr_event_uc_textbox_key_up_ausfuehren)
            {
                return;
            }
            if (e.KeyCode == Keys.Return)
            {
                if (!this.pr_v_uc_textbox_text_pruefung())
                {
                    return;
                }
                if (this.pr_listbox.SelectedItem != null)
                {
                    this.pr_v_wert_uebergabe();
                }
            }
            else if(e.KeyCode == Keys.Tab)
            {
                if (!this.pr_v_uc_textbox_text_pruefung())
                {
                    return;
                }
                if (this.pr_listbox.SelectedItem != null)
                {
                    this.pr_v_wert_uebergabe();
                }
            }
            else
            {
                this.pr_v_tastenkombinationen_ausfuehren(e);
            }
        }

        private void pr_v_textbox_lost_focus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Return, Tab or a double click accept the selected entry. Escape and Page Up close the
        /// list, but closing still needs valid text in the box, so with invalid text the list stays
        /// open.
        /// </summary>
        private void pr_v_listbox_key_up(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
            {
                this.pr_v_wert_uebergabe();
            }
            else if(e.KeyCode == Keys.Tab)
            {
                this.pr_v_wert_uebergabe();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.pr_v_listbox_schliessen();
            }
            else if (e.KeyCode == Keys.Prior)
            {
                this.pr_v_listbox_schliessen();
            }
            else
            {
                this.pr_v_tastenkombinationen_ausfuehren(e);
            }
        }

        private void pr_v_listbox_mouse_double_click(object sender, MouseEventArgs e)
        {
            this.pr_v_wert_uebergabe();
        }

        /// <summary>
        /// Closes the list only when focus has left all three parts, so moving between text box,
        /// button and list keeps it open.
        /// </summary>
        private void pr_v_listbox_lost_focus(object sender, EventArgs e)
        {
            if (this.uc_textbox.Focused)
            {
                return;
            }
            if (this.uc_btn_liste_oeffnen.Focused)
            {
                return;
            }
            if(this.pr_listbox.Focused)
            {
                return;
            }
            this.pr_v_listbox_schliessen();
        }

        /// <summary>
        /// Places the list on p_form below this control, selects the entry equal to the current
        /// text and records the resulting index for the arrow handlers.
        /// </summary>
        private void pr_v_listbox_anzeigen()
        {
            if(this.p_form == null)
            {
                return;
            }
            if(this.p_form != null)
            {
                this.p_form.Controls.Add(this.pr_listbox);
            }
            this.pr_v_listbox_location();
            this.pr_v_listbox_hohe_u_breite_einstellen();
            if(!string.IsNullOrEmpty(this.uc_textbox.Text))
            {
                this.pr_listbox.SelectedItem = this.uc_textbox.Text;
                this.pr_letzter_index = this.pr_listbox.SelectedIndex;
            }
            else
            {
                this.pr_letzter_index = this.pr_listbox.SelectedIndex;
            }
            this.pr_listbox.Show();
            this.pr_listbox.BringToFront();
            // Focus moves into the list so its KeyUp handler receives the arrow, Return and Escape
            // keys.
            this.pr_listbox.Focus();
            this.pr_listbox_geoeffnet = true;
            // Handlers are attached on each opening and detached in pr_v_listbox_schliessen, so
            // they exist only while the list is open.
            this.pr_listbox.KeyUp += new KeyEventHandler(this.pr_v_listbox_key_up);
            this.pr_listbox.MouseDoubleClick += new MouseEventHandler(this.pr_v_listbox_mouse_double_click);
            this.pr_listbox.LostFocus += new EventHandler(this.pr_v_listbox_lost_focus);
        }

        /// <summary>
        /// Refuses to close while the text is not an exact entry; the check shows the error and
        /// returns focus to the text box.
        /// </summary>
        private void pr_v_listbox_schliessen()
        {
            if(!this.pr_v_uc_textbox_text_pruefung())
            {
                return;
            }
            // Detaching with new delegate instances works because delegate equality compares
            // target and method.
            this.pr_listbox.KeyUp -= new KeyEventHandler(this.pr_v_listbox_key_up);
            this.pr_listbox.MouseDoubleClick -= new MouseEventHandler(this.pr_v_listbox_mouse_double_click);
            this.pr_listbox.LostFocus -= new EventHandler(this.pr_v_listbox_lost_focus);
            this.pr_listbox.Hide();
            this.pr_listbox_geoeffnet = false;
        }

        /// <summary>
        /// Passes this control's Location through both the form's and this control's PointToClient;
        /// Location cancels out, and the difference is this control's offset inside the form's
        /// client area. Example: a control at (100, 40) in the form with Height 22 puts the list at
        /// (99, 61), one pixel left and overlapping the bottom edge by one pixel.
        /// </summary>
        private void pr_v_listbox_location()
        {
            Point l_ctrl_koo = new Point();
            Point l_ctrl_koo_neu = new Point();
            Point l_ctrl_koo_frame = new Point();
            Point l_ctrl_koo_basis_frame = new Point();
            int l_pos_x = 0;
            int l_pos_y = 0;
            byte l_loop1 = 0;
            for(l_loop1=1; l_loop1==1; l_loop1++)
            {
                if(this.p_form == null)
                {
                    break;
                }
                l_ctrl_koo = new Point();
                l_ctrl_koo = this.Location;
                l_ctrl_koo_frame = new Point();
                l_ctrl_koo_frame = this.p_form.PointToClient(l_ctrl_koo);
                l_ctrl_koo_basis_frame = new Point();
                l_ctrl_koo_basis_frame = this.PointToClient(l_ctrl_koo);
                l_pos_x = 0;
                l_pos_x = l_ctrl_koo_frame.X - l_ctrl_koo_basis_frame.X-1;                
                l_pos_y = 0;
                l_pos_y = l_ctrl_koo_frame.Y - l_ctrl_koo_basis_frame.Y + this.Height - 1;
                l_ctrl_koo_neu = new Point();
                l_ctrl_koo_neu = new Point(l_pos_x, l_pos_y);
                this.pr_listbox.Location = l_ctrl_koo_neu;
            }
            l_loop1 = 0;
        }

        /// <summary>
        /// Row height is measured from a sample string in the list's font. Height is rows times row
        /// height plus vertical margins, and width is the control's width. Example: 8 rows of 15
        /// pixels with margins of 3 give 8 × 15 + 3 + 3 = 126.
        /// </summary>
        private void pr_v_listbox_hohe_u_breite_einstellen()
        {
            Size l_text_size = new Size();
            int l_listbox_hohe = 0;
            int l_listbox_breite = 0;
            l_text_size = new Size();
            l_text_size = TextRenderer.MeasureText("(Test)", this.pr_listbox.Font);
            l_listbox_hohe = 0;
            l_listbox_hohe = this.p_max_anz_angezeite_items * l_text_size.Height;
            l_listbox_hohe = l_listbox_hohe
                           + this.pr_listbox.Margin.Top + this.pr_listbox.Margin.Bottom;
            l_listbox_breite = 0;
            l_listbox_breite = this.Width;
            // Equal minimum and maximum sizes pin the list to exactly this size.
            this.pr_listbox.MinimumSize = new Size(l_listbox_breite, l_listbox_hohe);
            this.pr_listbox.MaximumSize = new Size(l_listbox_breite, l_listbox_hohe);
            this.pr_listbox.Size = new Size(l_listbox_breite, l_listbox_hohe);
        }

        /// <summary>
        /// Copies the selected entry into the text box with TextChanged still enabled, so
        /// autocomplete runs on the copied text, then closes the list, which validates it.
        /// </summary>
        private void pr_v_wert_uebergabe()
        {
            this.uc_textbox.Text = Convert.ToString(this.pr_listbox.SelectedItem);
            this.uc_textbox.SelectionStart = this.uc_textbox.Text.Length;
            this.pr_v_listbox_schliessen();
        }
        
        /// <summary>
        /// Handles the Up arrow. With the list closed, the text steps to the previous p_data_source
        /// entry, wrapping from the first to the last. With the list open, only the list box's
        /// current index is recorded, except that from index 0 the selection wraps to the last
        /// entry. Expects a non-empty p_data_source.
        /// </summary>
        private void pr_v_listbox_key_up()
        {
            int l_index = 0;
            // Autocomplete is off while the text is set from the list, so the entry is kept as is.
            this.pr_event_uc_textbox_text_changed_ausfuehren = false;
            if (!this.pr_listbox_geoeffnet)
            {
                // Index 0 wraps straight to the last entry without looking up the text.
                if (this.pr_letzter_index == 0)
                {
                    this.uc_textbox.Text = this.pr_data_source[this.pr_data_source.Count - 1];
                    this.pr_letzter_index = this.pr_data_source.Count - 1;
                }
                else
                {
                    l_index = 0;
                    // A text that is not an entry gives IndexOf -1, and -1 - 1 = -2 then wraps to
                    // the last entry.
                    l_index = this.pr_data_source.IndexOf(this.uc_textbox.Text);
                    l_index--;
                    if (l_index < 0)
                    {
                        l_index = this.pr_data_source.Count - 1;
                    }
                    this.uc_textbox.Text = this.pr_data_source[l_index];
                    this.pr_letzter_index = l_index;
                }
            }
            else
            {
                if (this.pr_letzter_index == 0)
                {
                    this.pr_listbox.SelectedIndex = this.pr_data_source.Count - 1;
                    this.pr_letzter_index = this.pr_listbox.SelectedIndex;
                }
                else
                {
                    this.pr_letzter_index = this.pr_listbox.SelectedIndex;
                }
            }
            this.uc_textbox.SelectionStart = this.uc_textbox.Text.Length;
            this.pr_event_uc_textbox_text_changed_ausfuehren = true;
        }

        /// <summary>
        /// Mirror of the Up handler: steps to the next entry and wraps from the last to the first.
        /// Example: with three entries and last index 2, Down shows entry 0; an unknown text gives
        /// -1 + 1 = 0, also the first entry.
        /// </summary>
        private void pr_v_listbox_key_down()
        {
            int l_index = 0;
            this.pr_event_uc_textbox_text_changed_ausfuehren = false;
            if (!this.pr_listbox_geoeffnet)
            {
                if (this.pr_letzter_index == (this.pr_data_source.Count - 1))
                {
                    this.uc_textbox.Text = this.pr_data_source[0];
                    this.pr_letzter_index = 0;
                }
                else
                {
                    l_index = 0;
                    l_index = this.pr_data_source.IndexOf(this.uc_textbox.Text);
                    l_index++;
                    if (l_index >= this.pr_data_source.Count)
                    {
                        l_index = 0;
                    }
                    this.uc_textbox.Text = this.pr_data_source[l_index];
                    this.pr_letzter_index = l_index;
                }
            }
            else
            {
                if(this.pr_letzter_index == (this.pr_data_source.Count - 1))
                {
                    this.pr_listbox.SelectedIndex = 0;
                    this.pr_letzter_index = this.pr_listbox.SelectedIndex;
                }
                else
                {
                    this.pr_letzter_index = this.pr_listbox.SelectedIndex;
                }
            }            
            this.uc_textbox.SelectionStart = this.uc_textbox.Text.Length;
            this.pr_event_uc_textbox_text_changed_ausfuehren = true;
        }

        /// <summary>
        /// Plain Up and Down step through entries. Alt with either arrow, or F4, toggles the list.
        /// Other keys do nothing here.
        /// </summary>
        private void pr_v_tastenkombinationen_ausfuehren(KeyEventArgs e)
        {
            if(e.KeyCode==Keys.Up)
            {
                if (!e.Alt)
                {
                    this.pr_v_listbox_key_up();
                }
                else
                {
                    this.pr_v_listbox_oeffnen();
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                if(!e.Alt)
                {
                    this.pr_v_listbox_key_down();
                }
                else
                {
                    this.pr_v_listbox_oeffnen();
                }
            }
            else if(e.KeyCode==Keys.F4)
            {
                this.pr_v_listbox_oeffnen();
            }
            else if(e.KeyCode == Keys.Back)
            {
                // The text box has already removed the character itself, so nothing more is done
                // here.
            }
        }

        private void pr_v_listbox_oeffnen()
        {            
            if (!this.pr_listbox_geoeffnet)
            {
                this.pr_v_listbox_anzeigen();
            }
            else
            {
                this.pr_v_listbox_schliessen();
            }
        }

        /// <summary>
        /// Accepts only text equal to a whole p_data_source entry, compared case-sensitively. On
        /// failure it shows an error box, selects all text and returns focus to the text box. Text
        /// box KeyUp stays off until the next text change. The DoEvents calls let pending window
        /// messages be processed between these steps.
        /// </summary>
        private bool pr_v_uc_textbox_text_pruefung()
        {
            if (this.pr_data_source == null || !this.pr_data_source.Contains(this.uc_textbox.Text))
            {
                this.pr_event_uc_textbox_lost_focus_ausfuehren = false;
                MessageBox.Show("Ungültiger Wert!", "Fehler!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Application.DoEvents();
                this.uc_textbox.SelectAll();
                this.pr_event_uc_textbox_key_up_ausfuehren = false;
                this.uc_textbox.Focus();
                Application.DoEvents();
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Übergabe des Wertes
        /// </summary>
        /// <param name="l_text">
        /// Uebergabewert
        /// </param>
        /// <returns>
        /// ist der Wert dem entspricht, was angezeigt wird.
        /// </returns>
        public bool p_f_wert_an_das_uc_cob_liste_uebergeben(string l_text)
        {
            // Sets the text without autocomplete or any check against p_data_source and returns
            // true in every case.
            bool l_zurueck = false;
            l_zurueck = false;
            this.pr_event_uc_textbox_text_changed_ausfuehren = false;
            this.p_textbox.Text = l_text;
            this.pr_event_uc_textbox_text_changed_ausfuehren = true;
            l_zurueck = true;
            return l_zurueck;
        }

        /// <returns>Wert konnte ausgegeben werden. true: Wert kann angeszeigt werden; false: Wert kann nicht angezeigt werden.</returns>
        public bool p_f_wert_an_das_uc_cob_liste_uebergeben<T>(T l_enum)
        {
            // Finds T's value equal to l_enum and reads the first constructor argument of an
            // attribute named EnumStringValueAttribute on that value's field. It then shows the
            // first p_data_source entry containing that text in parentheses. Each failed step
            // returns false and leaves the text unchanged. A T that is not an enum fails at
            // Enum.GetValues.
            Array l_werte = null;
            System.Reflection.FieldInfo l_feld_info = null;
            T l_enum_wert;
            l_enum_wert = default(T);
            List<string> l_datasource = null;
            string l_datasource_text = null;
            string l_text_gefunden = null;
            bool l_zurueck = false;
            bool l_enum_gefunden = false;

            l_zurueck = false;
            try
            {
                l_werte = null;
                l_werte = Enum.GetValues(typeof(T));
            }
            catch
            {
            }
            if (l_werte == null)
            {
                return l_zurueck;
            }
            l_enum_gefunden = false;
            try
            {
                l_enum_wert = default(T);
                foreach (T l_x in l_werte)
                {
                    if (l_x.Equals(l_enum))
                    {
                        l_enum_wert = l_x;
                        l_enum_gefunden = true;
                        break;
                    }
                }
            }
            catch
            {
            }
            if (!l_enum_gefunden)
            {
                return l_zurueck;
            }

            try
            {
                l_feld_info = null;
                // The field is looked up by the value's name, so a value with no named field of
                // its own gives null and ends with false.
                l_feld_info = l_enum_wert.GetType().GetField(l_enum_wert.ToString());
            }
            catch
            {
            }
            if (l_feld_info == null)
            {
                return l_zurueck;
            }
            l_datasource_text = string.Empty;
            foreach (System.Reflection.CustomAttributeData l_data in l_feld_info.CustomAttributes)
            {
                // Only the attribute type's simple name is compared, so any attribute class of
                // that name matches, whatever its namespace.
                if (l_data.AttributeType.Name != "EnumStringValueAttribute")
                {
                    continue;
                }
                l_datasource_text = Convert.ToString(l_data.ConstructorArguments[0].Value);
                break;
            }
            if (string.IsNullOrEmpty(l_datasource_text))
            {
                return l_zurueck;
            }
            if (p_data_source == null || p_data_source.GetType() != typeof(List<string>))
            {
                return l_zurueck;
            }
            l_datasource = null;
            l_datasource = p_data_source;
            // Example: an attribute value DE is searched as (DE), so an entry such as Germany (DE)
            // matches; the first matching entry wins.
            l_datasource_text = "(" + l_datasource_text + ")";
            l_text_gefunden = string.Empty;
            foreach (string l_txt in l_datasource)
            {
                if(!l_txt.Contains(l_datasource_text))
                {
                    continue;
                }
                l_text_gefunden = l_txt;
                break;
            }
            if(string.IsNullOrEmpty(l_text_gefunden))
            {
                return l_zurueck;
            }

            // Written with autocomplete off, so the found entry is shown unchanged.
            this.pr_event_uc_textbox_text_changed_ausfuehren = false;
            this.p_textbox.Text = l_text_gefunden;
            this.pr_event_uc_textbox_text_changed_ausfuehren = true;
            l_zurueck = true;

            l_werte = null;
            l_feld_info = null;
            l_datasource = null;

            return l_zurueck;
        }
    }
}
