/*
 * A text box plus an arrow button that opens a CheckedListBox of strings on the host form and
 * writes the chosen entry back into the text box and p_text. Setting p_data_source binds the list
 * and decides whether the button is usable. The constructor creates the list, and the Load handler
 * wires its events. The click handler places the list on p_form, sizes it through
 * pr_v_listbox_reisize and shows it, and pr_v_schliessen removes it again. All selection, typing
 * and completion paths meet in pr_v_seleted_value_uebergabe, which keeps the text box and p_text
 * equal.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ns_tormelin
{
    public partial class uc_cob_checkbox : UserControl
    {

        /// <summary>
        /// Font shared by the text box and the list.
        /// </summary>
        public Font p_font
        {
            get
            {
                return pr_font;
            }
            set
            {
                // A null font is ignored, so the previous font stays on both controls.
                if (value == null) { return; }
                pr_font = value;
                uc_textbox.Font = value;
                p_checked_listbox.Font = value;
                // Row height is measured with the list font, so a new font needs a new list size.
                this.pr_v_listbox_reisize();
            }
        }
        private Font pr_font = null;
        public Color p_fore_color
        {
            get
            {
                return pr_fore_color;
            }
            set
            {
                pr_fore_color = value;
                uc_textbox.ForeColor = value;
                p_checked_listbox.ForeColor = value;
            }
        }
        private Color pr_fore_color = new Color();
        /// <summary>
        /// Binds any object to the list, but only a List&lt;string&gt; also updates pr_datasource
        /// and the button state; other types leave pr_datasource as it was.
        /// </summary>
        public Object p_data_source
        {
            get
            {
                return pr_data_source;
            }
            set
            {
                pr_data_source = value;

                p_checked_listbox.DataSource = value;

                if (p_data_source != null)
                {
                    if (p_data_source is System.Collections.Generic.List<string>)
                    {
                        pr_datasource = null;
                        pr_datasource = p_data_source as System.Collections.Generic.List<string>;
                        // With 0 or 1 entries the button is disabled, with 2 or more it is
                        // enabled.
                        if (pr_datasource.Count < 2)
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
        private Object pr_data_source = null;

        public String p_text
        {
            get
            {
                return pr_text;
            }
            set
            {
                pr_text = value;
            }
        }
        private String pr_text = null;
        /// <summary>
        /// Form that hosts the list while it is open; it must be set before the button is clicked.
        /// </summary>
        public Form p_form { get; set; } = null;
        public CheckedListBox p_checked_listbox { get; set; } = null;
        /// <summary>
        /// Caps the number of rows the list shows; at the default of 0 the list is only as tall as
        /// its margins.
        /// </summary>
        public int p_max_anz_angezeite_items { get; set; } = 0;
        private uc_cob_checkbox pr_this { get; set; } = null;
        private System.Collections.Generic.List<string> pr_datasource { get; set; } = null;

        /// <summary>
        /// The list is created here but added to no parent; it joins p_form only while it is open.
        /// </summary>
        public uc_cob_checkbox() {
            pr_this = this;

            this.DoubleBuffered = true;
            InitializeComponent();
            p_checked_listbox = null;
            p_checked_listbox = new CheckedListBox();
            p_checked_listbox.IntegralHeight = true;  // umschaltbar
            p_checked_listbox.SelectionMode = SelectionMode.One; // NetInfo, aendern gibt anderes Marikerverhalten
            p_checked_listbox.ThreeDCheckBoxes = false;
            this.Load += new EventHandler(this.pr_v_uc_load);
            uc_btn_liste_oeffnen.Click += new EventHandler(this.pr_v_btn_liste_oeffnen_click);
            this.Padding = new Padding(0);
            this.Margin = new Padding(0);

        }

        /// <summary>
        /// Handlers are attached here rather than in the constructor, so they are active only once
        /// the control has loaded.
        /// </summary>
        private void pr_v_uc_load(object sender, EventArgs e) {
            this.Resize += new EventHandler(this.pr_v_uc_resize);
            p_checked_listbox.KeyUp += new KeyEventHandler(this.pr_v_listbox_key_up);
            p_checked_listbox.MouseDoubleClick += new MouseEventHandler(this.pr_v_listbox_mouse_double_click);
            p_checked_listbox.MouseClick += new MouseEventHandler(this.pr_v_listbox_mouse_double_click);
            p_checked_listbox.SelectedValueChanged += new EventHandler(this.pr_v_listbox_selected_value_changed);
            uc_textbox.KeyUp += new KeyEventHandler(this.pr_v_textbox_key_up);

            p_checked_listbox.Hide(); // die Liste ist anfänglich immer nicht sichtbar.
        }

        /// <summary>
        /// Sizes the arrow button as a square that matches the taller of the button and the text
        /// box, then resizes the list to the new width.
        /// </summary>
        private void pr_v_uc_resize(object sender, EventArgs e) {
            // The handler is detached while it runs, so the size changes it makes cannot call it
            // again.
            this.Resize -= new EventHandler(this.pr_v_uc_resize);

            if (uc_btn_liste_oeffnen.Height > uc_textbox.Height) {
                uc_btn_liste_oeffnen.MinimumSize = new System.Drawing.Size(uc_btn_liste_oeffnen.Height, uc_btn_liste_oeffnen.Height);
            } else {
                uc_btn_liste_oeffnen.MinimumSize = new System.Drawing.Size(uc_textbox.Height, uc_textbox.Height);
            }
            this.pr_v_listbox_reisize();

            this.Resize += new EventHandler(this.pr_v_uc_resize);
        }

        private void pr_v_btn_liste_oeffnen_click(object sender, EventArgs e) {
            System.Drawing.Point t_point = new System.Drawing.Point();
            System.Drawing.Point t_point_o = new System.Drawing.Point();
            System.Drawing.Point t_point_u = new System.Drawing.Point();
            int t_x = 0;
            int t_y = 0;

            // Without a string list nothing opens, and a single entry that already equals the text
            // gives nothing to choose.
            if (pr_datasource != null) {
                if (pr_datasource.Count == 1) {
                    if (uc_textbox.Text == pr_datasource[0]) {
                        return;
                    }
                }
            } else {
                return;
            }

            // The button toggles the list: a second click closes it.
            if (p_checked_listbox.Visible) {
                pr_v_schliessen();
            } else {
                p_form.Controls.Add(p_checked_listbox);
                this.pr_v_listbox_reisize();
                t_point_o = new Point();
                // Location appears in both conversions and cancels out, so the difference is the
                // control's offset in the form's client area; for an offset of (100, 40) and a
                // height of 17 the list goes to (99, 56), just below the control.
                t_point_o = p_form.PointToClient(this.Location);
                t_point_u = new Point();
                t_point_u = this.PointToClient(this.Location);
                t_x = 0;
                t_x = t_point_o.X - t_point_u.X - 1;
                t_y = 0;
                t_y = t_point_o.Y - t_point_u.Y + this.Height - 1;
                t_point = new Point(t_x, t_y);
                p_checked_listbox.Location = t_point;
                pr_v_listbox_show();
                p_checked_listbox.BringToFront();
                p_checked_listbox.Focus();
                // The entry that matches the current text is marked in the list, so the user
                // starts from the present value.
                if (String.IsNullOrEmpty(uc_textbox.Text)) {
                    pr_v_listbox_clear_selected();
                } else {
                    p_checked_listbox.SelectedItem = uc_textbox.Text;
                }
            }
        }

        /// <summary>
        /// Also wired to MouseClick, so a single left click takes the entry as well.
        /// </summary>
        private void pr_v_listbox_mouse_double_click(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Left) {
                return;
            }
            pr_v_datenuebernahme_und_schliessen();
        }

        /// <summary>
        /// Enter takes the entry, while Escape and Page Up close the list without taking it.
        /// </summary>
        private void pr_v_listbox_key_up(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                pr_v_datenuebernahme_und_schliessen();
            } else if (e.KeyCode == Keys.Escape) {
                pr_v_schliessen();
            } else if (e.KeyCode == Keys.PageUp) {
                pr_v_schliessen();
            }
        }

        /// <summary>
        /// Returns early when nothing is selected or the text already matches, which avoids
        /// rewriting the same value.
        /// </summary>
        private void pr_v_listbox_selected_value_changed(object sender, EventArgs e) {
            if (p_checked_listbox.SelectedItem == null) {
                return;
            }
            if (Convert.ToString(p_checked_listbox.SelectedItem) == uc_textbox.Text) {
                return;
            }

            pr_v_seleted_value_uebergabe(null);
        }

        private void pr_v_textbox_key_up(object sender, KeyEventArgs e) {
            this.pr_v_seleted_value_uebergabe(e);
        }

        /// <summary>
        /// Called with null from list events and with the key from the text box. With a list
        /// selection, the text always becomes that entry; without one, typed text is completed only
        /// on Return or Tab.
        /// </summary>
        private void pr_v_seleted_value_uebergabe(KeyEventArgs e) {
            System.Int32 tv_max_anz = 0, tv_idx = 0;

            // No entry is selected in the list, so the typed text decides the result.
            if (p_checked_listbox.SelectedItem == null) {
                // An emptied text box clears p_text.
                if (String.IsNullOrEmpty(uc_textbox.Text)) {
                    p_text = string.Empty;
                } else if (e == null) {
                    return;
                } else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) {
                    byte cond = 0;
                    if (cond == 0) { return; }
                    // Finde den aktuellen Wert ausgehend von selectedItem und waehle den neuen.
                    tv_max_anz = 0;
                    tv_max_anz = pr_datasource.Count - 1;// >= 0  mind. 1
                    tv_idx = 0;
                    foreach (string item in pr_datasource) {
                        if (item == uc_textbox.Text) {
                            if (e.KeyCode == Keys.Up) {
                                tv_idx = tv_idx - 1;
                                if (tv_idx < 0) { tv_idx = tv_max_anz; }
                                p_text = pr_datasource[tv_idx];
                                uc_textbox.Text = p_text;
                                uc_textbox.Select(0, 0);
                                break;
                            } else if (e.KeyCode == Keys.Down) {
                                tv_idx = tv_idx + 1;
                                if (tv_idx > tv_max_anz) { tv_idx = 0; }
                                p_text = pr_datasource[tv_idx];
                                uc_textbox.Text = p_text;
                                uc_textbox.Select(0, 0);
                                break;
                            }
                        }
                        tv_idx = tv_idx + 1;
                    }
                } else {
                    // neuer freier text muss mit gegeben test verglciehn und mit erstem match denn Wert bnehmen.
                    if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Tab) {
                        return;
                    }
                    // Takes the first entry that contains the typed text, case-sensitive; with
                    // entries "alpha" and "beta", typing "ta" then Enter gives "beta", and with no
                    // match the text is left as typed.
                    if (pr_datasource == null) {
                        return;
                    }
                    foreach (string item in pr_datasource) {
                        if (item.Contains(uc_textbox.Text)) {
                            p_text = item; uc_textbox.Text = p_text;
                            uc_textbox.Select(0, 0);
                            break;
                        }
                    }
                }
            } else {
                if (e != null) {
                    // link rechts delete nicht uebernhemn
                    if (e.KeyCode == Keys.Back) {
                        // Back and Delete cannot edit a selected value: the text is reset to the
                        // selected entry.
                        p_text = Convert.ToString(p_checked_listbox.SelectedItem);
                        uc_textbox.Text = p_text;
                        return;
                    } else if (e.KeyCode == Keys.Delete) {
                        p_text = Convert.ToString(p_checked_listbox.SelectedItem);
                        uc_textbox.Text = p_text;
                        return;
                    }
                }

                // Any other key, or a list event, copies the selected entry into p_text and the
                // text box.
                p_text = Convert.ToString(p_checked_listbox.SelectedItem);
                uc_textbox.Text = p_text;
            }
        }

        /// <summary>
        /// Puts the caret at the start, so the start of a long entry is visible.
        /// </summary>
        private void pr_v_datenuebernahme_und_schliessen() {
            this.pr_v_seleted_value_uebergabe(null);
            uc_textbox.Select(0, 0);
            pr_v_listbox_clear_selected();
            pr_v_schliessen();
        }

        /// <summary>
        /// The handler is detached while the list is shown, so a selection change raised by showing
        /// it does not overwrite the text.
        /// </summary>
        private void pr_v_listbox_show() {
            p_checked_listbox.SelectedValueChanged -= new EventHandler(this.pr_v_listbox_selected_value_changed);
            p_checked_listbox.Show();
            p_checked_listbox.SelectedValueChanged += new EventHandler(this.pr_v_listbox_selected_value_changed);
        }

        private void pr_v_listbox_clear_selected() {
            p_checked_listbox.SelectedValueChanged -= new EventHandler(this.pr_v_listbox_selected_value_changed);
            p_checked_listbox.SelectedValueChanged += new EventHandler(this.pr_v_listbox_selected_value_changed);
        }

        /// <summary>
        /// Width follows the control; height is the number of visible rows times one measured row
        /// height plus the list's top and bottom margins. Without bound data or entries the size is
        /// left unchanged.
        /// </summary>
        private void pr_v_listbox_reisize() {
            System.Drawing.Size t_size = new System.Drawing.Size();
            int t_width = 0, t_anz = 0, t_height = 0;


            if (p_checked_listbox.DataSource == null || pr_datasource == null || pr_datasource.Count == 0) {
                return; // Keine Daten.
            }

            t_width = 0; t_width = this.Width; t_anz = 0; t_anz = pr_datasource.Count;

            if (t_anz > p_max_anz_angezeite_items) {
                t_anz = p_max_anz_angezeite_items;
            }

            t_size = new System.Drawing.Size();
            // Measures the third entry, or the last one when there are fewer than three, as the
            // height of one row.
            t_size = System.Windows.Forms.TextRenderer.MeasureText(pr_datasource[Math.Min(2, pr_datasource.Count - 1)], p_checked_listbox.Font);
            t_height = 0; t_height = t_anz * t_size.Height;
            // With 10 entries, a cap of 5, a row height of 15 and margins of 3 each, the height is
            // 5 × 15 + 6 = 81. Setting the minimum, maximum and size to the same value fixes it
            // there.
            t_height = t_height + p_checked_listbox.Margin.Top + p_checked_listbox.Margin.Bottom;
            p_checked_listbox.MinimumSize = new System.Drawing.Size(t_width, t_height);
            p_checked_listbox.MaximumSize = new System.Drawing.Size(t_width, t_height);
            p_checked_listbox.Size = new System.Drawing.Size(t_width, t_height);
        }

        private void pr_v_schliessen() {
            p_checked_listbox.SelectedValueChanged -= new EventHandler(this.pr_v_listbox_selected_value_changed);
            // The selection is cleared while the handler is detached, so closing does not empty
            // the text box.
            p_checked_listbox.ClearSelected();
            p_checked_listbox.Hide();
            p_checked_listbox.SelectedValueChanged += new EventHandler(this.pr_v_listbox_selected_value_changed);
            // Removing the list from the form means the next open adds it again and brings it to
            // the front.
            if (p_form != null) {
                p_form.Controls.Remove(p_checked_listbox);
            }
        }
    }
}
