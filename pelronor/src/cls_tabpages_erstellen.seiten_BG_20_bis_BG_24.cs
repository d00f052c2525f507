/*
 * Builds a tab page for each of four invoice sections and links it back to the tree node that
 * asked for it. Each page holds one panel with a heading row and a grid row. Each builder first
 * checks that the node exists, that its tag is a cls_tn_tp_tag and that the tag names a page. A
 * failed check is reported through cls_stop.p_f_err and the shared p_stop flag, which skips the
 * build and makes the method return null. On success the panel comes from pr_f_tlp_erstellen, the
 * heading from pr_f_tabpage_ueberschrift and the grid from a grid creator, and the grid's columns
 * are then typed, formatted and aligned. Last, the node's tag receives the page, panel and node,
 * and the panel's layout and the grid's setup are completed before the page is returned.
 */
namespace pelronor {
    internal partial class cls_tabpages_erstellen {
        /// <summary>
        /// TabPage erstellen für BG-20-DOCUMENT_LEVEL_ALLOWANCE
        /// </summary>
        private System.Windows.Forms.TabPage pr_f_tabpage_und_elemente_erstellen_BG_20_DOCUMENT_LEVEL_ALLOWANCE(
                       System.Windows.Forms.TreeNode l_treenode) {
            // The method runs in three phases: a guard block on the node, a build block that runs
            // only when no stop was raised, and a closing step that finishes layout only when a
            // panel was created.
            cls_startwerte.p_v_default();
            cls_uebergabe_elemente l_uebergabe_elemente = null;
            cls_tn_tp_tag l_tn_tp_tag = null;
            ns_bits_controls.uc_dgv l_uc_datagridview = null;
            System.Windows.Forms.TableLayoutPanel l_tlp = null;
            string l_tabpage_name = null;
            System.Windows.Forms.TabPage l_tabpage = null;
            int l_i_tabpage_zeile = 0;
            int l_i = 0;
            // l_i_err counts the checks reached so far and is passed as the error text, so a
            // failure reports 1 for a missing node, 2 for a missing tag and 3 for a missing page
            // name.
            int l_i_err = 0;
            // loop1 is the pass count for both while blocks below: with 1 each block runs exactly
            // once, and with 0 the build block does not run at all.
            byte loop1 = 0;
            byte l_byt_1 = 0;
            byte l_byt_2 = 0;
            l_tabpage = null;
            loop1 = 1;
            l_byt_1 = 1;
            // l_byt_1 starts equal to loop1 and is raised to 2 at the end of the body, so this
            // while runs at most once; it exists so that break can leave the guard early.
            while (l_byt_1 == loop1) {
                l_i_err += 1;
                // Check 1 comes first because every later step reads l_treenode.Tag, and a null
                // node would fail there.
                if (l_treenode == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", l_i_err));
                }
                // The break tests the shared flag rather than the local condition, so whether the
                // guard stops depends on what p_f_err returned and stored in p_stop.
                if (cls_statics.p_eigenschaften.p_stop == true) {
                    break;
                }
                l_byt_1 += 1;
            }
            l_byt_1 = 0;
            // Setting loop1 to 0 makes the build loop's condition 1 == 0 false, so after a stop no
            // page, panel or grid is created and the method returns null.
            if (cls_statics.p_eigenschaften.p_stop == true) {
                loop1 = 0;
            }
            l_byt_2 = 1;
            while (l_byt_2 == loop1) {
                l_tn_tp_tag = null;
                l_tabpage_name = string.Empty;
                // The exact type comparison accepts only a cls_tn_tp_tag itself; a tag of any
                // other type, including a derived one, leaves the name empty, and check 3 reports
                // it.
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag)) {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name = l_tn_tp_tag.p_tabpage_name;
                } // i-if
                l_i_err += 1;
                // Check 2 (code 2) catches a node with no tag at all; a tag of the wrong type gets
                // past this check and is reported by check 3 instead.
                if (l_treenode.Tag == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", l_i_err));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) {
                    break;
                }
                l_i_err += 1;
                // Check 3 (code 3) rejects a null or empty name, because the name is passed to
                // pr_f_tlp_erstellen, becomes the page's Name and is later handed to the grid as
                // its binding variable name.
                if (string.IsNullOrEmpty(l_tabpage_name) == true) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", l_i_err));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) {
                    break;
                }
                // From here to the end of the block there is no break, so once the page exists the
                // panel and grid are created too; the closing step relies on this when it tests
                // only l_tlp.
                l_tabpage = new System.Windows.Forms.TabPage();
                l_tlp = pr_f_tlp_erstellen(l_tabpage_name,
                                            null,
                                            System.Windows.Forms.DockStyle.Fill);
                l_tabpage.Controls.Add(l_tlp);
                l_tabpage.Name = l_tabpage_name;
                // A single column at 100 percent, so the heading and the grid each span the full
                // width of the page.
                l_tlp.ColumnCount = 00001;
                l_tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(
                    System.Windows.Forms.SizeType.Percent, 100F));
                // With RowCount 2, row 0 holds the heading and row 1 the grid. The loop adds
                // RowCount − 1 default RowStyle entries, which size to their content, so here it
                // runs once, for row 0.
                l_tlp.RowCount = 0002;
                for (l_i = 1;
                    l_i < l_tlp.RowCount;
                    l_i++) {
                    l_tlp.RowStyles.Add(
                        new System.Windows.Forms.RowStyle());
                }
                l_i = 0;
                // The style added last belongs to the final row, so the grid row takes all the
                // remaining height and absorbs any resizing of the page, while the heading keeps
                // its content height.
                l_tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(
                    System.Windows.Forms.SizeType.Percent, 100F));
                l_i_tabpage_zeile = 0;
                // The heading goes into row 0; l_i_tabpage_zeile is then raised to 1 so the grid
                // lands in the filling row.
                pr_f_tabpage_ueberschrift(
                    l_tlp,
                    "Zu- und Abschläge",
                    l_i_tabpage_zeile);
                cls_statics.p_eigenschaften.p_dummy = string.Concat("vat_category_code", "Kategorie");
                cls_statics.p_eigenschaften.p_dummy = string.Concat("reason", "Art");
                cls_statics.p_eigenschaften.p_dummy = string.Concat("percentage", "Prozentsatz");
                cls_statics.p_eigenschaften.p_dummy = string.Concat("base_amount", "Grundbetrag");
                cls_statics.p_eigenschaften.p_dummy = string.Concat("vat_rate", "MwSt");
                cls_statics.p_eigenschaften.p_dummy = string.Concat("amount", "Betrag");
                l_i_tabpage_zeile += 1;
                // The transfer object hands the v2 grid creator the panel, no binding object, the
                // page name as binding variable name and the table type zu_und_abschlaege; the
                // column lookups below expect the returned grid to carry the named columns.
                l_uebergabe_elemente = new cls_uebergabe_elemente();
                l_uebergabe_elemente.p_tlp = l_tlp;
                l_uebergabe_elemente.p_binding_objekt = null;
                l_uebergabe_elemente.p_binding_variablenname = l_tabpage.Name;
                l_uebergabe_elemente.p_en_tabellen_typ = pc_enum.tabellen_typ.zu_und_abschlaege;
                l_uc_datagridview = null;
                l_uc_datagridview = pr_f_tabpage_elemente_uc_dgv_erstellen_v2(l_uebergabe_elemente);
                // Both mouse events go to shared static handlers in cls_frm_events, so every grid
                // built in this file reacts to cell mouse-up and header clicks in the same way.
                l_uc_datagridview.CellMouseUp +=
                    new System.Windows.Forms.DataGridViewCellMouseEventHandler(
                        cls_frm_events.p_v_dgv_cell_mouse_up);
                l_uc_datagridview.ColumnHeaderMouseClick +=
                    new System.Windows.Forms.DataGridViewCellMouseEventHandler(
                        cls_frm_events.p_v_dgv_column_header_mouse_click);
                // Column 0, row 1: the grid sits in the row sized at 100 percent, below the
                // heading.
                l_tlp.Controls.Add(l_uc_datagridview, 0, l_i_tabpage_zeile);
                // A lookup by name yields null for a missing column, so the grid must contain
                // col_prozentsatz, col_grundbetrag, col_mwst and col_betrag, or these lines throw.
                // Typing the four columns as decimal lets the numeric format strings below apply
                // to their values.
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "prozentsatz")].ValueType = typeof(decimal);
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "grundbetrag")].ValueType = typeof(decimal);
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "mwst")].ValueType = typeof(decimal);
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "betrag")].ValueType = typeof(decimal);
                // The percentage and rate use "#0.00": two decimals, at least one integer digit
                // and no group separator. With German culture settings, 19 shows as 19,00 and 0.5
                // as 0,50.
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "prozentsatz")].DefaultCellStyle.Format = "#0.00";
                // Amounts use "N2", which adds group separators, so with German culture settings
                // 1234.5 shows as 1.234,50.
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "grundbetrag")].DefaultCellStyle.Format = "N2";
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "mwst")].DefaultCellStyle.Format = "#0.00";
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "betrag")].DefaultCellStyle.Format = "N2";
                // All four numeric columns share the font in p_schrift_zahlen and TopRight
                // alignment, so their values line up at the right edge, at the top of each cell.
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "prozentsatz")].DefaultCellStyle.Font = cls_statics.p_schrift_zahlen;
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "grundbetrag")].DefaultCellStyle.Font = cls_statics.p_schrift_zahlen;
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "mwst")].DefaultCellStyle.Font = cls_statics.p_schrift_zahlen;
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "betrag")].DefaultCellStyle.Font = cls_statics.p_schrift_zahlen;
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "prozentsatz")].DefaultCellStyle.Alignment =
                    System.Windows.Forms.DataGridViewContentAlignment.TopRight;
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "grundbetrag")].DefaultCellStyle.Alignment =
                    System.Windows.Forms.DataGridViewContentAlignment.TopRight;
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "mwst")].DefaultCellStyle.Alignment =
                    System.Windows.Forms.DataGridViewContentAlignment.TopRight;
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "betrag")].DefaultCellStyle.Alignment =
                    System.Windows.Forms.DataGridViewContentAlignment.TopRight;

                // The node's tag now holds the page, the panel and the node, so code that holds
                // the tag can reach the built page and its layout without searching for them.
                l_tn_tp_tag.p_tabpage = l_tabpage;
                l_tn_tp_tag.p_tlp = l_tlp;
                l_tn_tp_tag.p_treenode = l_treenode;
                // Raising l_byt_2 to 2 ends the build loop after this single pass.
                l_byt_2 += 1;
            } // l_byt_2-while
            l_byt_2 = 0;
            // l_tlp is non-null only when the build block ran to its end, so this step is skipped
            // after any stop. ResumeLayout(false) resumes layout without running it, EndInit
            // completes the grid's setup through ISupportInitialize, and PerformLayout then lays
            // the panel out once with all its children in place.
            if (l_tlp != null) {
                l_tlp.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(l_uc_datagridview)).EndInit();
                l_tlp.PerformLayout();
            }
            l_uebergabe_elemente = null;
            l_tn_tp_tag = null;
            l_uc_datagridview = null;
            l_tlp = null;
            // The result is the new page, or null when one of the three checks stopped the build.
            return l_tabpage;
        } // pr_f_tabpage_und_elemente_erstellen_BG_20_DOCUMENT_LEVEL_ALLOWANCE

        /// <summary>
        /// TabPage erstellen für BG-22-DOCUMENT_TOTALS
        /// </summary>
        private System.Windows.Forms.TabPage pr_f_tabpage_und_elemente_erstellen_BG_22_DOCUMENT_TOTALS(
                       System.Windows.Forms.TreeNode l_treenode) {
            // The guard, build and closing phases match the allowance builder; only the heading
            // text, the table type and the column setup differ.
            cls_startwerte.p_v_default();
            cls_uebergabe_elemente l_uebergabe_elemente = null;
            cls_tn_tp_tag l_tn_tp_tag = null;
            ns_bits_controls.uc_dgv l_uc_datagridview = null;
            System.Windows.Forms.TableLayoutPanel l_tlp = null;
            string l_tabpage_name = null;
            System.Windows.Forms.TabPage l_tabpage = null;
            int l_i_tabpage_zeile = 0;
            int l_i = 0;
            int l_i_err = 0;
            byte loop1 = 0;
            byte l_byt_1 = 0;
            byte l_byt_2 = 0;
            l_tabpage = null;
            loop1 = 1;
            l_byt_1 = 1;
            while (l_byt_1 == loop1) {
                // The same error codes apply here: 1 for a null node, then 2 and 3 inside the
                // build block.
                l_i_err += 1;
                if (l_treenode == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", l_i_err));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) {
                    break;
                }
                l_byt_1 += 1;
            }
            l_byt_1 = 0;
            // As in the guard above, a stop leaves loop1 at 0, so the build loop's condition fails
            // and the method returns null.
            if (cls_statics.p_eigenschaften.p_stop == true) {
                loop1 = 0;
            }
            l_byt_2 = 1;
            while (l_byt_2 == loop1) {
                l_tn_tp_tag = null;
                l_tabpage_name = string.Empty;
                // The tag must be exactly a cls_tn_tp_tag to supply the page name; otherwise check
                // 2 or check 3 stops the build.
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag)) {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name = l_tn_tp_tag.p_tabpage_name;
                } // i-if
                l_i_err += 1;
                if (l_treenode.Tag == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", l_i_err));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) {
                    break;
                }
                l_i_err += 1;
                if (string.IsNullOrEmpty(l_tabpage_name) == true) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", l_i_err));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) {
                    break;
                }
                l_tabpage = new System.Windows.Forms.TabPage();
                l_tlp = pr_f_tlp_erstellen(l_tabpage_name,
                                            null,
                                            System.Windows.Forms.DockStyle.Fill);
                l_tabpage.Controls.Add(l_tlp);
                l_tabpage.Name = l_tabpage_name;
                l_tlp.ColumnCount = 00001;
                l_tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(
                    System.Windows.Forms.SizeType.Percent, 100F));
                // Same two-row layout: one auto-sized heading row and one grid row at 100 percent.
                l_tlp.RowCount = 0002;
                for (l_i = 1;
                    l_i < l_tlp.RowCount;
                    l_i++) {
                    l_tlp.RowStyles.Add(
                        new System.Windows.Forms.RowStyle());
                }
                l_i = 0;
                l_tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(
                    System.Windows.Forms.SizeType.Percent, 100F));
                l_i_tabpage_zeile = 0;
                // The heading "Gesamtbeträge" goes into row 0, and the grid goes into row 1.
                pr_f_tabpage_ueberschrift(
                    l_tlp,
                    "Gesamtbeträge",
                    l_i_tabpage_zeile);
                cls_statics.p_eigenschaften.p_dummy = string.Concat("sum_of_invoice_line_net_amount", "Positionssumme");
                cls_statics.p_eigenschaften.p_dummy = string.Concat(
                    "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES");
                cls_statics.p_eigenschaften.p_dummy = string.Concat(
                    "cls_BG_21_DOCUMENT_LEVEL_CHARGES");
                cls_statics.p_eigenschaften.p_dummy = string.Concat(
                    "total_amount_without_vat", "Gesamt netto");
                cls_statics.p_eigenschaften.p_dummy = string.Concat(
                    "MwSt x%");
                cls_statics.p_eigenschaften.p_dummy = string.Concat(
                    "total_vat_amount", "MwSt gesamt");
                cls_statics.p_eigenschaften.p_dummy = string.Concat(
                    "total_amount_with_vat", "Gesamtbetrag");
                cls_statics.p_eigenschaften.p_dummy = string.Concat(
                    "amount_due_for_payment", "Zu zahlender Betrag");
                l_i_tabpage_zeile += 1;
                l_uebergabe_elemente = new cls_uebergabe_elemente();
                l_uebergabe_elemente.p_tlp = l_tlp;
                l_uebergabe_elemente.p_binding_objekt = null;
                l_uebergabe_elemente.p_binding_variablenname = l_tabpage.Name;
                // For this page the v2 creator receives the table type gesamt_betraege, with the
                // page name again serving as the binding variable name.
                l_uebergabe_elemente.p_en_tabellen_typ = pc_enum.tabellen_typ.gesamt_betraege;
                l_uc_datagridview = null;
                l_uc_datagridview = pr_f_tabpage_elemente_uc_dgv_erstellen_v2(l_uebergabe_elemente);
                l_uc_datagridview.CellMouseUp +=
                    new System.Windows.Forms.DataGridViewCellMouseEventHandler(
                        cls_frm_events.p_v_dgv_cell_mouse_up);
                l_uc_datagridview.ColumnHeaderMouseClick +=
                    new System.Windows.Forms.DataGridViewCellMouseEventHandler(
                        cls_frm_events.p_v_dgv_column_header_mouse_click);
                l_tlp.Controls.Add(l_uc_datagridview, 0, l_i_tabpage_zeile);
                // Index 1 is the second column by position, not by name, so the creator must
                // return at least two columns. Only that column gets the number font; no type,
                // format or alignment is set here.
                l_uc_datagridview.Columns[001].DefaultCellStyle.Font = cls_statics.p_schrift_zahlen;
                // As in the other builders, the tag is filled only after the grid has been placed,
                // so a node's tag refers to a fully built page.
                l_tn_tp_tag.p_tabpage = l_tabpage;
                l_tn_tp_tag.p_tlp = l_tlp;
                l_tn_tp_tag.p_treenode = l_treenode;
                l_byt_2 += 1;
            } // l_byt_2-while
            l_byt_2 = 0;
            // The closing step is reached with a non-null panel only after a full build, so the
            // cast grid is never null here.
            if (l_tlp != null) {
                l_tlp.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(l_uc_datagridview)).EndInit();
                l_tlp.PerformLayout();
            }
            l_uebergabe_elemente = null;
            l_tn_tp_tag = null;
            l_uc_datagridview = null;
            l_tlp = null;
            return l_tabpage;
        } // pr_f_tabpage_und_elemente_erstellen_BG_22_DOCUMENT_TOTALS

        /// <summary>
        /// TabPage erstellen für BG-23-VAT_BREAKDOWN
        /// </summary>
        private System.Windows.Forms.TabPage pr_f_tabpage_und_elemente_erstellen_BG_23_VAT_BREAKDOWN(
                       System.Windows.Forms.TreeNode l_treenode) {
            // Same three phases as the builders above, with the heading
            // Umsatzsteueraufschlüsselung and the table type steuerdetails.
            cls_startwerte.p_v_default();
            cls_uebergabe_elemente l_uebergabe_elemente = null;
            cls_tn_tp_tag l_tn_tp_tag = null;
            ns_bits_controls.uc_dgv l_uc_datagridview = null;
            System.Windows.Forms.TableLayoutPanel l_tlp = null;
            string l_tabpage_name = null;
            System.Windows.Forms.TabPage l_tabpage = null;
            int l_i_tabpage_zeile = 0;
            int l_i = 0;
            int l_i_err = 0;
            byte loop1 = 0;
            byte l_byt_1 = 0;
            byte l_byt_2 = 0;
            l_tabpage = null;
            loop1 = 1;
            l_byt_1 = 1;
            while (l_byt_1 == loop1) {
                // Code 1 again marks a missing node; the build block below reports 2 and 3.
                l_i_err += 1;
                if (l_treenode == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", l_i_err));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) {
                    break;
                }
                l_byt_1 += 1;
            }
            l_byt_1 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true) {
                loop1 = 0;
            }
            l_byt_2 = 1;
            while (l_byt_2 == loop1) {
                l_tn_tp_tag = null;
                l_tabpage_name = string.Empty;
                // Only a tag of exactly type cls_tn_tp_tag supplies the page name; any other tag
                // leaves it empty for check 3.
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag)) {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name = l_tn_tp_tag.p_tabpage_name;
                } // i-if
                l_i_err += 1;
                if (l_treenode.Tag == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", l_i_err));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) {
                    break;
                }
                l_i_err += 1;
                if (string.IsNullOrEmpty(l_tabpage_name) == true) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", l_i_err));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) {
                    break;
                }
                l_tabpage = new System.Windows.Forms.TabPage();
                l_tlp = pr_f_tlp_erstellen(l_tabpage_name,
                                            null,
                                            System.Windows.Forms.DockStyle.Fill);
                l_tabpage.Controls.Add(l_tlp);
                l_tabpage.Name = l_tabpage_name;
                l_tlp.ColumnCount = 00001;
                l_tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(
                    System.Windows.Forms.SizeType.Percent, 100F));
                // Two rows again: the heading in row 0 sized to content, the grid in row 1 taking
                // the rest.
                l_tlp.RowCount = 0002;
                for (l_i = 1;
                    l_i < l_tlp.RowCount;
                    l_i++) {
                    l_tlp.RowStyles.Add(
                        new System.Windows.Forms.RowStyle());
                }
                l_i = 0;
                l_tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(
                    System.Windows.Forms.SizeType.Percent, 100F));
                l_i_tabpage_zeile = 0;
                pr_f_tabpage_ueberschrift(
                    l_tlp,
                    "Umsatzsteueraufschlüsselung",
                    l_i_tabpage_zeile);
                l_i_tabpage_zeile += 1;
                l_uebergabe_elemente = new cls_uebergabe_elemente();
                l_uebergabe_elemente.p_tlp = l_tlp;
                l_uebergabe_elemente.p_binding_objekt = null;
                l_uebergabe_elemente.p_binding_variablenname = l_tabpage.Name;
                // steuerdetails is the table type for the VAT breakdown grid; the five columns
                // looked up below by name must exist in what the creator returns.
                l_uebergabe_elemente.p_en_tabellen_typ = pc_enum.tabellen_typ.steuerdetails;
                l_uc_datagridview = null;
                l_uc_datagridview = pr_f_tabpage_elemente_uc_dgv_erstellen_v2(l_uebergabe_elemente);
                l_uc_datagridview.CellMouseUp +=
                    new System.Windows.Forms.DataGridViewCellMouseEventHandler(
                        cls_frm_events.p_v_dgv_cell_mouse_up);
                l_uc_datagridview.ColumnHeaderMouseClick +=
                    new System.Windows.Forms.DataGridViewCellMouseEventHandler(
                        cls_frm_events.p_v_dgv_column_header_mouse_click);
                l_tlp.Controls.Add(l_uc_datagridview, 0, l_i_tabpage_zeile);
                // The two exemption columns are typed as string, and the three numeric columns
                // (grundbetrag, mwst, steuerbetrag) as decimal, so the N2 format applies only to
                // the numeric values.
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "steuerbefreiungsgrund_code")].ValueType = typeof(string);
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "steuerbefreiungsgrund")].ValueType = typeof(string);
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "grundbetrag")].ValueType = typeof(decimal);
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "mwst")].ValueType = typeof(decimal);
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "steuerbetrag")].ValueType = typeof(decimal);
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "grundbetrag")].DefaultCellStyle.Format = "N2";
                // Unlike the allowance grid's "#0.00", the rate here uses N2. Both show 19 as
                // 19,00 with German settings, but N2 would add a group separator from 1000 upward.
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "mwst")].DefaultCellStyle.Format = "N2";
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "steuerbetrag")].DefaultCellStyle.Format = "N2";
                // The text columns take p_schrift_text and TopLeft alignment, while the numeric
                // columns take p_schrift_zahlen and TopRight alignment, so text reads from the
                // left and amounts align on the right.
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "steuerbefreiungsgrund_code")].DefaultCellStyle.Font = cls_statics.p_schrift_text;
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "steuerbefreiungsgrund")].DefaultCellStyle.Font = cls_statics.p_schrift_text;
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "grundbetrag")].DefaultCellStyle.Font = cls_statics.p_schrift_zahlen;
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "mwst")].DefaultCellStyle.Font = cls_statics.p_schrift_zahlen;
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "steuerbetrag")].DefaultCellStyle.Font = cls_statics.p_schrift_zahlen;
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "steuerbefreiungsgrund_code")].DefaultCellStyle.Alignment =
                    System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "steuerbefreiungsgrund")].DefaultCellStyle.Alignment =
                    System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "grundbetrag")].DefaultCellStyle.Alignment =
                    System.Windows.Forms.DataGridViewContentAlignment.TopRight;
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "mwst")].DefaultCellStyle.Alignment =
                    System.Windows.Forms.DataGridViewContentAlignment.TopRight;
                l_uc_datagridview.Columns[string.Concat(
                    "col_",
                    "steuerbetrag")].DefaultCellStyle.Alignment =
                    System.Windows.Forms.DataGridViewContentAlignment.TopRight;
                // The node's tag is linked to the page, panel and node only after every column is
                // configured.
                l_tn_tp_tag.p_tabpage = l_tabpage;
                l_tn_tp_tag.p_tlp = l_tlp;
                l_tn_tp_tag.p_treenode = l_treenode;
                l_byt_2 += 1;
            } // l_byt_2-while
            l_byt_2 = 0;
            // Finishes layout and grid setup only for a completed build, as in the builders above.
            if (l_tlp != null) {
                l_tlp.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(l_uc_datagridview)).EndInit();
                l_tlp.PerformLayout();
            }
            l_uebergabe_elemente = null;
            l_tn_tp_tag = null;
            l_uc_datagridview = null;
            l_tlp = null;
            return l_tabpage;
        } // pr_f_tabpage_und_elemente_erstellen_BG_23_VAT_BREAKDOWN

        /// <summary>
        /// TabPage erstellen für BG-24-ADDITIONAL_SUPPORTING_DOCUMENT
        /// </summary>
        private System.Windows.Forms.TabPage pr_f_tabpage_und_elemente_erstellen_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT(
                       System.Windows.Forms.TreeNode l_treenode) {
            // The guard and closing phases are the same, but the grid comes from
            // pr_f_tabpage_elemente_uc_dgv_erstellen with an explicit column dictionary instead of
            // the v2 creator and a table type.
            cls_startwerte.p_v_default();
            cls_uebergabe_elemente l_uebergabe_elemente = null;
            ns_bits_controls.uc_dgv l_uc_datagridview = null;
            cls_tn_tp_tag l_tn_tp_tag = null;
            System.Windows.Forms.TableLayoutPanel l_tlp = null;
            System.Collections.Generic.Dictionary<string, string> l_dic_spalten = null;
            string l_tabpage_name = null;
            System.Windows.Forms.TabPage l_tabpage = null;
            int l_i_tabpage_zeile = 0;
            int l_i = 0;
            // l_i_fehler plays the role l_i_err has in the other builders: 1, 2 or 3 for node, tag
            // or name.
            int l_i_fehler = 0;
            byte loop1 = 0;
            byte l_byt_1 = 0;
            byte l_byt_2 = 0;

            l_tabpage = null;
            loop1 = 1;
            l_byt_1 = 1;
            while (l_byt_1 == loop1) {
                l_i_fehler += 1;
                if (l_treenode == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", l_i_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) {
                    break;
                }
                l_byt_1 += 1;
            }
            l_byt_1 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true) {
                // A stop sets loop1 to 0, so the build loop below never runs and the method
                // returns null.
                loop1 = 0;
            }
            l_byt_2 = 1;
            while (l_byt_2 == loop1) {
                l_tn_tp_tag = null;
                l_tabpage_name = string.Empty;
                // The exact type test means only a cls_tn_tp_tag tag yields a page name; any other
                // tag leads to check 3.
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag)) {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name = l_tn_tp_tag.p_tabpage_name;
                } // i-if
                l_i_fehler += 1;
                if (l_treenode.Tag == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", l_i_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) {
                    break;
                }
                l_i_fehler += 1;
                if (string.IsNullOrEmpty(l_tabpage_name) == true) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", l_i_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) {
                    break;
                }
                l_tabpage = new System.Windows.Forms.TabPage();
                l_tlp = pr_f_tlp_erstellen(l_tabpage_name,
                                            null,
                                            System.Windows.Forms.DockStyle.Fill);
                l_tabpage.Controls.Add(l_tlp);
                l_tabpage.Name = l_tabpage_name;
                l_tlp.ColumnCount = 00001;
                l_tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(
                    System.Windows.Forms.SizeType.Percent, 100F));
                // Same two-row panel as in the other builders: a heading row sized to content and
                // a grid row at 100 percent.
                l_tlp.RowCount = 0002;
                for (l_i = 1;
                    l_i < l_tlp.RowCount;
                    l_i++) {
                    l_tlp.RowStyles.Add(
                        new System.Windows.Forms.RowStyle());
                }
                l_i = 0;
                l_tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(
                    System.Windows.Forms.SizeType.Percent, 100F));
                l_i_tabpage_zeile = 0;
                pr_f_tabpage_ueberschrift(
                    l_tlp,
                    "Anlage Dateien",
                    l_i_tabpage_zeile);
                cls_statics.p_eigenschaften.p_dummy = string.Concat("supporting_document_reference", "Kennung");
                cls_statics.p_eigenschaften.p_dummy = string.Concat("supporting_document_description", "Beschreibung");
                cls_statics.p_eigenschaften.p_dummy = string.Concat("external_document_location", "Verweis");
                cls_statics.p_eigenschaften.p_dummy = string.Concat("zgf_attached_doc_mime_format", "MIME Code");
                cls_statics.p_eigenschaften.p_dummy = string.Concat("zgf_attached_document_dateiname", "Dateiname");
                l_i_tabpage_zeile += 1;
                l_dic_spalten = null;
                // Keys are the grid column names and values their header texts. Dictionary.Add
                // throws on a duplicate key, so each col_ name may appear only once.
                l_dic_spalten = new System.Collections.Generic.Dictionary<string, string>();
                l_dic_spalten.Add(
                    key: string.Concat("col_", "kennung"),
                    value: "Kennung");
                l_dic_spalten.Add(
                    key: string.Concat("col_", "beschreibung"),
                    value: "Beschreibung");
                l_dic_spalten.Add(
                    key: string.Concat("col_", "verweis"),
                    value: "Verweis");
                l_dic_spalten.Add(
                    key: string.Concat("col_", "mime"),
                    value: "MIME Code");
                l_dic_spalten.Add(
                    key: string.Concat("col_", "dateiname"),
                    value: "Dateiname");
                // The creator receives the panel, the page name and the column dictionary; no
                // binding object or table type is assigned in this builder.
                l_uebergabe_elemente = new cls_uebergabe_elemente();
                l_uebergabe_elemente.p_tlp = l_tlp;
                l_uebergabe_elemente.p_binding_variablenname = l_tabpage.Name;
                l_uebergabe_elemente.p_dic_spalten = l_dic_spalten;
                l_uc_datagridview = null;
                l_uc_datagridview = pr_f_tabpage_elemente_uc_dgv_erstellen(l_uebergabe_elemente);
                // Alignment set on the grid's DefaultCellStyle applies to every cell whose column
                // or cell style does not set its own, so all five text columns read from the top
                // left.
                l_uc_datagridview.DefaultCellStyle.Alignment =
                    System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
                l_uc_datagridview.CellMouseUp +=
                    new System.Windows.Forms.DataGridViewCellMouseEventHandler(
                        cls_frm_events.p_v_dgv_cell_mouse_up);
                l_uc_datagridview.ColumnHeaderMouseClick +=
                    new System.Windows.Forms.DataGridViewCellMouseEventHandler(
                        cls_frm_events.p_v_dgv_column_header_mouse_click);
                // The grid goes into row 1, the filling row, under the "Anlage Dateien" heading.
                l_tlp.Controls.Add(l_uc_datagridview, 0, l_i_tabpage_zeile);
                // The Tag receives the value that p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS
                // holds at this moment; if that property is later given a new object, the grid's
                // Tag still holds the one read here.
                l_uc_datagridview.Tag = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS;
                // Page, panel and node are written into the node's tag last, after the grid and
                // its Tag are set up.
                l_tn_tp_tag.p_tabpage = l_tabpage;
                l_tn_tp_tag.p_tlp = l_tlp;
                l_tn_tp_tag.p_treenode = l_treenode;
                l_byt_2 += 1;
            } // l_byt_2-while
            l_byt_2 = 0;
            // A non-null panel means the build block completed, so the grid is present for
            // EndInit, and the single PerformLayout lays out heading and grid together.
            if (l_tlp != null) {
                l_tlp.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(l_uc_datagridview)).EndInit();
                l_tlp.PerformLayout();
            }
            l_uebergabe_elemente = null;
            l_tn_tp_tag = null;
            l_uc_datagridview = null;
            l_tlp = null;
            l_dic_spalten = null;
            // Returns the page, or null if one of the three checks stopped the build.
            return l_tabpage;
        } // pr_f_tabpage_und_elemente_erstellen_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT

    } // cls_tabpages_erstellen-partial
} // Namensraum
