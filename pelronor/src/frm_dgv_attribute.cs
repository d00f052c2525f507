/*
 * Lets the user edit the name/value attributes of one invoice line in a grid bound to a DataTable.
 * The constructor stores the table, the line and the invoice form, and accepts all table changes
 * so that afterwards only rows added here carry the Added state. Load binds the grid and sizes its
 * columns. Hinzufügen adds a row, Übernehmen copies the Added rows into the line's attribute list,
 * and Entfernen deletes one row by name from both the table and the list. After every change to
 * the list, the invoice form receives the new attribute count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ns_bits_controls;


namespace pelronor {
    internal partial class frm_dgv_attribute : Form {
        internal frm_dgv_attribute(DataTable l_tabelle,
                                   cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE,
                                   frm_rechnung_erstellen l_frm_rechnung_erstellen_03) {
            cls_startwerte.p_v_default();
            DoubleBuffered = true;
            InitializeComponent();
            cls_statics.p_eigenschaften.p_liste_fenster_alle.Add(this);
            Load += new EventHandler(pr_v_frm_load);
            Shown += new EventHandler(pr_v_frm_shown);
            FormClosing += new FormClosingEventHandler(pr_v_frm_closing);
            btn_schliessen.Click += new EventHandler(pr_v_btn_schliessen_click);
            btn_uebernehmen.Click += new EventHandler(pr_v_btn_uebernehmen_click);
            btn_hinzufuegen.Click += new EventHandler(pr_v_btn_hinzufuegen_click);
            btn_entfernen.Click += new EventHandler(pr_v_btn_entfernen_click);
            pr_tabelle = null;
            pr_tabelle = l_tabelle;
            // Marks every row passed in as Unchanged. Übernehmen copies only Added rows, so
            // attributes already on the line are not copied a second time.
            l_tabelle.AcceptChanges();
            pr_tabelle.AcceptChanges();
            pr_BG_25_INVOICE_LINE = null;
            pr_BG_25_INVOICE_LINE = l_BG_25_INVOICE_LINE;
            pr_frm_rechnung_erstellen_03 = null;
            pr_frm_rechnung_erstellen_03 = l_frm_rechnung_erstellen_03;
            Text = cls_statics.p_eigenschaften.p_programm_produkt_name + " - Positionsattribute";
            BackColor = cls_statics.p_hintergrund_farbe;
            DoubleBuffered = true;
            DialogResult = DialogResult.None;
            Icon = Properties.Resources.auge_12;
        }
        /// <summary>
        /// Invoice line whose attribute list Übernehmen and Entfernen change.
        /// </summary>
        private cls_BG_25_INVOICE_LINE pr_BG_25_INVOICE_LINE { get; set; } = null;
        /// <summary>
        /// Invoice form that supplies p_rechnung_02 for new attributes and shows the attribute
        /// count on its button.
        /// </summary>
        private frm_rechnung_erstellen pr_frm_rechnung_erstellen_03 { get; set; } = null;
        private BindingSource pr_binding_source { get; set; } = null;
        /// <summary>
        /// Rows shown in the grid. The table must have the columns Name and Wert, which Übernehmen
        /// and Entfernen read.
        /// </summary>
        private DataTable pr_tabelle { get; set; } = null;
        #region // Formularereignisse

        private void pr_v_frm_load(object sender, EventArgs e) {
            cls_startwerte.p_v_default();
            Int32 l_s_breite = 0;
            uc_dgv.AllowUserToAddRows = false;
            uc_dgv.AllowUserToDeleteRows = false;
            uc_dgv.AllowUserToOrderColumns = false;
            uc_dgv.AllowUserToResizeColumns = true;
            uc_dgv.AllowUserToResizeRows = true;
            uc_dgv.ColumnHeadersVisible = true;
            uc_dgv.RowHeadersVisible = true;
            uc_dgv.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            uc_dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            uc_dgv.DefaultCellStyle.ForeColor = cls_statics.p_schrift_farbe;
            uc_dgv.DefaultCellStyle.Font = cls_statics.p_schrift_text;
            uc_dgv.BackgroundColor = Color.White;
            uc_dgv.RowHeadersWidth = 20; // Größe der verdeckten Spalte
            pr_binding_source = null;
            pr_binding_source = new BindingSource();
            pr_binding_source.DataSource = null;
            pr_binding_source.DataSource = pr_tabelle;
            uc_dgv.DataSource = pr_binding_source;
            // Sizes the columns in two passes. First every column is auto-sized to its cells, then
            // that width plus 10 becomes its minimum. For example, a column measured at 80 px gets
            // a minimum of 90 and can still be widened by the user.
            if(uc_dgv.Columns != null) {
                foreach(DataGridViewColumn l_spalte in uc_dgv.Columns) {
                    l_spalte.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }
                foreach(DataGridViewColumn l_spalte in uc_dgv.Columns) {
                    l_s_breite = 0;
                    l_s_breite = l_spalte.Width;
                    l_spalte.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                    l_spalte.MinimumWidth = l_s_breite + 10;
                }
                // The last column takes whatever width the others leave.
                uc_dgv.Columns[uc_dgv.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            uc_dgv.ClearSelection();
            // There is nothing to confirm until Hinzufügen adds a row.
            btn_uebernehmen.Enabled = false;
        }
        private void pr_v_frm_shown(object sender, EventArgs e) {
            cls_frm_code.p_v_frm_in_den_vordergrund(this);
            Application.DoEvents();
        }
        private void pr_v_frm_closing(object sender, FormClosingEventArgs e) {
            // Unbinds the grid first so it stops reading from the binding source and the table
            // before they are handed to the cls_dispose helpers.
            uc_dgv.DataSource = null;
            pr_binding_source = cls_dispose.p_f_dispose_binding_source(pr_binding_source);
            pr_binding_source = null;
            pr_tabelle = cls_dispose.p_f_dispose_datatable(pr_tabelle);
            pr_tabelle = null;
        }
        private void pr_v_btn_schliessen_click(object sender, EventArgs e) {
            DialogResult = DialogResult.OK;
            Close();
        }
        private void pr_v_btn_uebernehmen_click(object sender, EventArgs e) {
            cls_startwerte.p_v_default();
            cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = null;
            Int32 l_int_anzahl = 0;
            // Commits a cell that is still being edited; otherwise its value would not yet be in
            // the row when it is read below.
            uc_dgv.EndEdit();
            // The view now shows only rows added since the last AcceptChanges, that is, rows
            // created by Hinzufügen that were not yet confirmed.
            pr_tabelle.DefaultView.RowStateFilter = DataViewRowState.Added;
            l_int_anzahl = 0;
            l_int_anzahl = pr_tabelle.DefaultView.Count;
            if(l_int_anzahl > 0) {
                foreach(DataRowView l_zeile in pr_tabelle.DefaultView) {
                    l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = null;
                    // Each added row becomes a new attribute object on the line, with Name and
                    // Wert converted to strings.
                    l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = new cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES(pr_frm_rechnung_erstellen_03.p_rechnung_02);
                    l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.attribute_name = Convert.ToString(l_zeile.Row["Name"]);
                    l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.attribute_value = Convert.ToString(l_zeile.Row["Wert"]);
                    pr_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.Add(l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES);
                }
                // Marks the copied rows Unchanged so that a second click does not add them to the
                // line again.
                pr_tabelle.AcceptChanges();
            }
            pr_tabelle.DefaultView.RowStateFilter = DataViewRowState.CurrentRows;
            l_int_anzahl = 0;
            // Example: if the line held 2 attributes and 1 row was added, the button receives 3.
            l_int_anzahl = pr_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.Count;
            try {
                // Runs the button update through the invoice form's Invoke. Any exception goes to
                // cls_try.p_f_err, and its result is stored in p_stop.
                pr_frm_rechnung_erstellen_03.Invoke(new MethodInvoker(delegate {
                    pr_frm_rechnung_erstellen_03.p_v_btn_attribute_image_aendern(l_int_anzahl);
                }));
            } catch(Exception ex) {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{1}");
            }
            btn_uebernehmen.Enabled = false;
            uc_dgv.ClearSelection();
            l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = null;
        }
        private void pr_v_btn_hinzufuegen_click(object sender, EventArgs e) {
            cls_startwerte.p_v_default();
            pr_tabelle.Rows.Add();
            uc_dgv.Refresh();
            btn_uebernehmen.Enabled = true;
            // Because AllowUserToAddRows is false, there is no placeholder row, so the last grid
            // row is the one just added. Editing starts in its first cell.
            uc_dgv.CurrentCell = uc_dgv.Rows[uc_dgv.Rows.Count - 1].Cells[0];
            uc_dgv.BeginEdit(false);
        }
        private void pr_v_btn_entfernen_click(object sender, EventArgs e) {
            cls_startwerte.p_v_default();
            cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = null;
            DataRow[] l_DataRow_2 = null;
            String l_txt_attribute_name = null;
            Int32 l_int_anzahl = 0;
            l_int_anzahl = 0;
            l_int_anzahl = uc_dgv.SelectedRows.Count;
            // Exactly one selected row is required. With zero or several selected rows the user
            // gets a notice and nothing is removed.
            if(l_int_anzahl != 1) cls_msgbox.p_f_frm_msgbox_information_ok("Es muss eine Zeile selektiert sein.", false, null, true);
            if(l_int_anzahl != 1) return;
            l_txt_attribute_name = String.Empty;
            l_txt_attribute_name = Convert.ToString(uc_dgv.SelectedRows[0].Cells["Name"].Value);
            l_DataRow_2 = null;
            // Single quotes are doubled for the Select filter expression, so the name O'Neil
            // becomes Name = 'O''Neil'.
            l_DataRow_2 = pr_tabelle.Select("Name" + " = '" + l_txt_attribute_name.Replace("'", "''") + "'");
            l_int_anzahl = 0;
            l_int_anzahl = l_DataRow_2.Length;
            // If no row or more than one row has this name, nothing is removed and no message is
            // shown.
            if(l_int_anzahl != 1) return;
            // Removes the row from the table outright, so it is gone even if it was never
            // confirmed.
            pr_tabelle.Rows.Remove(l_DataRow_2[0]);
            l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = null;
            // Only the first attribute with the same name is removed from the line. If the row was
            // never confirmed, no attribute matches and only the count is sent.
            foreach(cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES_1 in pr_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES) {
                if(l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES_1.attribute_name != l_txt_attribute_name) continue;
                l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES_1;
                break;
            }
            if(l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES != null) pr_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.Remove(l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES);
            l_int_anzahl = 0;
            l_int_anzahl = pr_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.Count;
            try {
                pr_frm_rechnung_erstellen_03.Invoke(new MethodInvoker(delegate {
                    pr_frm_rechnung_erstellen_03.p_v_btn_attribute_image_aendern(l_int_anzahl);
                }));
            } catch(Exception ex) {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{1}");
            }
            l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = null;
            l_DataRow_2 = null;
        }

        #endregion
    }
}
