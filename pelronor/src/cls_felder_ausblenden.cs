/*
 * Shows and hides the label-plus-input pairs on the tab pages of an invoice form, driving them
 * from a tree view whose top-level nodes stand for tab pages and whose child nodes stand for
 * single fields. Each top-level node's Tag is a cls_tn_tp_tag that carries the tab page, its name
 * and its TableLayoutPanel, and field controls are matched to child nodes through their names.
 * Most methods first run a single-pass check loop that sets the shared stop flag
 * cls_statics.p_eigenschaften.p_stop on bad input. They then run a single-pass work loop that is
 * skipped when that flag is set, with break used as an early exit. Programmatic changes to Checked
 * are wrapped in writes to the form's p_tn_after_check_ausfuehren flag, which is left true when a
 * method ends.
 */
using ns_bits_controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// Has only static methods and no fields, so all state lives in the form, the tree nodes' tags
    /// and the shared stop flag.
    /// </summary>
    internal class cls_felder_ausblenden
    {
        /// <summary>
        /// For a top-level node whose tab page is still in the form's tab control, removes and
        /// disposes that page and unchecks the node and all its children. For a child node, hides
        /// only the label and input named after it on the parent's panel.
        /// </summary>
        internal static void p_v_alle_felder_ausblenden(
            frm_rechnung_erstellen l_frm_rechnung_erstellen_03, TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();
            cls_tn_tp_tag tn_tp_tag_1 = null;
            cls_tn_tp_tag tn_tp_tag_2 = null;
            TreeNode treenode_parent = null;
            string tabpage_name = null;
            int int_anzahl_tabpages = 0;
            int input_check = 0;

            byte const_byte_input_check_id = 0;
            byte byte_pruef_schleife = 0;
            byte byte_ausfuehr_schleife = 0;

            const_byte_input_check_id = 1;

            // Runs exactly once, because the counter starts at 1 and must equal 1; break leaves it
            // early after the first failed check, and input_check numbers that check for the error
            // report.
            for (byte_pruef_schleife = 1;
                byte_pruef_schleife == const_byte_input_check_id;
                byte_pruef_schleife++)
            {
                ++input_check;
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", input_check));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }

            byte_pruef_schleife = 0;

            // A set stop flag, whatever set it, drops the id to 0, so the work loop below runs
            // zero times.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                const_byte_input_check_id = 0;
            }

            // Runs at most once; each break below is an early return that still reaches the
            // cleanup after the loop.
            for (byte_ausfuehr_schleife = 1;
                byte_ausfuehr_schleife == const_byte_input_check_id;
                byte_ausfuehr_schleife++)
            {
                // Top-level nodes map to whole tab pages; a Tag that is missing or of another type
                // ends the method silently.
                if (l_treenode.Level == 0)
                {
                    if (l_treenode.Tag == null) break;
                    if (l_treenode.Tag.GetType() != typeof(cls_tn_tp_tag)) break;
                    tn_tp_tag_1 = null;
                    tn_tp_tag_1 = l_treenode.Tag as cls_tn_tp_tag;
                    tabpage_name = null;
                    tabpage_name = tn_tp_tag_1.p_tabpage_name;

                    // The check is by the tag's page name, but the page object removed is the one
                    // held in the tag.
                    if (l_frm_rechnung_erstellen_03.p_tabs.TabPages.ContainsKey(tabpage_name))
                    {
                        l_frm_rechnung_erstellen_03.p_tabs.TabPages
                            .Remove(tn_tp_tag_1.p_tabpage);

                        try
                        {
                            // The counter is 1 when Dispose runs and is passed as the context text
                            // if Dispose throws; the error result becomes the stop flag.
                            ++int_anzahl_tabpages;
                            tn_tp_tag_1.p_tabpage.Dispose();
                        }
                        catch (Exception err)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                                err, false, true, false, string.Format("{0}", int_anzahl_tabpages));
                        }

                        // Each child is unchecked with the form flag false, and the flag is set
                        // back to true after every child.
                        foreach (TreeNode tn in l_treenode.Nodes)
                        {
                            l_frm_rechnung_erstellen_03.p_tn_after_check_ausfuehren = false;
                            tn.Checked = false;
                            l_frm_rechnung_erstellen_03.p_tn_after_check_ausfuehren = true;
                        }

                        // The root is unchecked last, so the form flag is true at this point when
                        // the node has children.
                        l_treenode.Checked = false;
                    }
                }
                else
                {
                    // A child node needs a parent whose Tag is a cls_tn_tp_tag, because the panel
                    // to search comes from that tag.
                    treenode_parent = null;
                    treenode_parent = l_treenode.Parent;

                    if (treenode_parent == null) break;
                    if (treenode_parent.Tag == null) break;
                    if (treenode_parent.Tag.GetType() != typeof(cls_tn_tp_tag)) break;

                    tn_tp_tag_2 = null;
                    tn_tp_tag_2 = treenode_parent.Tag as cls_tn_tp_tag;

                    if (tn_tp_tag_2 == null) break;

                    // The node's Name is the field part of the control names, e.g. "BT_24" for
                    // "lbl_BT_24".
                    p_v_tabpage_elemente_zur_tn_show_hide(
                        tn_tp_tag_2.p_tlp, l_treenode.Name, false);
                }
            }

            byte_ausfuehr_schleife = 0;

            tn_tp_tag_1 = null;
            tn_tp_tag_2 = null;
            treenode_parent = null;
        }

        /// <summary>
        /// Walks every "lbl_" label on a tab page's panel and makes the visible fields agree with
        /// their values. An empty field is hidden unless its node is checked, and a filled field is
        /// shown and has both its field node and the tab node checked. The optional collection
        /// replaces the tab node's children as the place where field nodes are looked up.
        /// </summary>
        internal static void p_v_alle_tabpage_felder_pruefen_und_anzeigen(
            frm_rechnung_erstellen l_frm_rechnung_erstellen_03, TreeNode l_treenode,
            TreeNodeCollection l_tn_collection_fuer_nicht_standard_felder = null)
        {
            cls_startwerte.p_v_default();
            cls_tag tag = null;
            cls_tn_tp_tag tn_tp_tag_3 = null;
            Control control = null;
            Control control_fuer_hide_show = null;
            TableLayoutPanel tlp = null;
            Label lbl = null;
            TreeNode treenode = null;
            object Tag = null;
            string control_name = null;
            string sub_tn_name = null;
            int int_index = 0;
            bool enabled = false;
            bool visible = false;
            bool wert_eingetragen = false;
            bool tn_search_ergebnis = false;

            int input_check = 0;
            byte const_byte_input_check_id = 0;
            byte byte_pruef_schleife = 0;
            byte byte_ausfuehr_schleife = 0;
            const_byte_input_check_id = 1;

            for (byte_pruef_schleife = 1;
                byte_pruef_schleife == const_byte_input_check_id;
                byte_pruef_schleife++)
            {
                ++input_check;
                if (l_frm_rechnung_erstellen_03 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", input_check));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                ++input_check;
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", input_check));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }

            byte_pruef_schleife = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                const_byte_input_check_id = 0;
            }

            for (byte_ausfuehr_schleife = 1;
                byte_ausfuehr_schleife == const_byte_input_check_id;
                byte_ausfuehr_schleife++)
            {
                // Only top-level nodes carry a cls_tn_tp_tag; any other Tag type ends the method.
                if (l_treenode.Tag.GetType() != typeof(cls_tn_tp_tag))
                {
                    cls_meldungen.p_v_erreicht();
                    break;
                }

                tn_tp_tag_3 = null;
                tn_tp_tag_3 = l_treenode.Tag as cls_tn_tp_tag;

                tlp = null;
                tlp = tn_tp_tag_3.p_tlp;

                if (tlp == null)
                {
                    cls_meldungen.p_v_erreicht();
                    break;
                }

                // The form flag stays false while the fields are walked and is set to true once
                // the method is done.
                if (l_frm_rechnung_erstellen_03 != null)
                {
                    l_frm_rechnung_erstellen_03.p_tn_after_check_ausfuehren = false;
                }

                enabled = false;
                enabled = l_treenode.Checked;

                foreach (Control lbl_control in tlp.Controls)
                {
                    control_name = string.Empty;
                    control_name = lbl_control.Name;

                    // Only labels drive the loop; each label's Tag points at the input that
                    // belongs to it, so inputs are never walked on their own.
                    if (!control_name.StartsWith("lbl_")) continue;

                    if (lbl_control.GetType() != typeof(Label))
                    {
                        cls_meldungen.p_v_erreicht();
                        continue;
                    }

                    lbl = null;
                    lbl = lbl_control as Label;

                    Tag = null;
                    Tag = lbl.Tag;

                    if (Tag == null)
                    {
                        cls_meldungen.p_v_erreicht();
                        continue;
                    }

                    tag = null;
                    tag = lbl.Tag as cls_tag;

                    control = null;
                    control_fuer_hide_show = null;

                    // The first non-null input in this order wins, so a label whose tag holds
                    // several inputs uses the earliest one.
                    if (tag.p_textbox != null)
                    {
                        control = tag.p_textbox;
                        control_fuer_hide_show = tag.p_textbox;
                    }
                    else if (tag.p_uc_textbox_zahl != null)
                    {
                        control = tag.p_uc_textbox_zahl;
                        control_fuer_hide_show = tag.p_uc_textbox_zahl;
                    }
                    else if (tag.p_uc_textbox_text != null)
                    {
                        control = tag.p_uc_textbox_text;
                        control_fuer_hide_show = tag.p_uc_textbox_text;
                    }
                    else if (tag.p_uc_cob_liste != null)
                    {
                        // For the list and date user controls, the value is read from their inner
                        // text box, but the whole user control is shown or hidden.
                        control = tag.p_uc_cob_liste.p_textbox;
                        control_fuer_hide_show = tag.p_uc_cob_liste;
                    }
                    else if (tag.p_uc_dtp != null)
                    {
                        control = tag.p_uc_dtp.p_textbox;
                        control_fuer_hide_show = tag.p_uc_dtp;
                    }
                    else if (tag.p_date_time_picker != null)
                    {
                        control = tag.p_date_time_picker;
                        control_fuer_hide_show = tag.p_date_time_picker;
                    }
                    else if (tag.p_button != null)
                    {
                        control = tag.p_button;
                        control_fuer_hide_show = tag.p_button;
                    }

                    // A label with none of the known inputs is logged by its name and skipped.
                    if (control == null)
                    {
                        cls_fehler_loggen.p_f_meldung_loggen(
                            "p_v_alle_tabpage_felder_pruefen_und_anzeigen"
                            + " - Control nicht gefunden: " + control_name,
                            true);

                        continue;
                    }

                    visible = false;
                    visible = control_fuer_hide_show.Visible;

                    wert_eingetragen = false;
                    wert_eingetragen = !string.IsNullOrEmpty(
                        control.Text);

                    // The field name is the label name after its first underscore, e.g.
                    // "lbl_BT_24" gives IndexOf 3, plus 1 is 4, and Substring(4) is "BT_24".
                    int_index = 0;
                    int_index = control_name.IndexOf("_");
                    ++int_index;

                    sub_tn_name = string.Empty;
                    sub_tn_name = control_name.Substring(int_index);

                    tn_search_ergebnis = false;

                    // Without the optional collection, field nodes are searched among the tab
                    // node's own children.
                    if (l_tn_collection_fuer_nicht_standard_felder == null)
                    {
                        tn_search_ergebnis = l_treenode.Nodes.ContainsKey(sub_tn_name);
                    }
                    else
                    {
                        tn_search_ergebnis = l_tn_collection_fuer_nicht_standard_felder
                            .ContainsKey(sub_tn_name);
                    }

                    treenode = null;

                    if (tn_search_ergebnis)
                    {
                        // The same source chosen above is used for the indexed lookup, so the
                        // lookup cannot miss once ContainsKey has succeeded.
                        treenode = (l_tn_collection_fuer_nicht_standard_felder ?? l_treenode.Nodes)[sub_tn_name];
                    }

                    // An empty field whose node is checked is left as it is, so the user can keep
                    // an empty field visible by checking it.
                    if (!wert_eingetragen)
                    {
                        if (treenode != null)
                        {
                            if (treenode.Checked)
                            {
                                continue;
                            }
                        }

                        // Only fields that have a node are hidden; an empty field without a node
                        // keeps its current visibility.
                        if (tn_search_ergebnis)
                        {
                            lbl.Hide();
                            control_fuer_hide_show.Hide();
                        }

                        if (treenode != null)
                        {
                            if (treenode.Checked)
                            {
                                treenode.Checked = false;
                            }
                        }

                        continue;
                    }

                    // Any entered value forces the pair visible, whatever the node state was.
                    lbl.Show();
                    control_fuer_hide_show.Show();

                    // The tab node is checked when any of its fields holds a value, and the form
                    // flag is true only around that single assignment.
                    if (!l_treenode.Checked)
                    {
                        cls_meldungen.p_v_erreicht();

                        if (l_frm_rechnung_erstellen_03 != null)
                        {
                            cls_meldungen.p_v_erreicht();
                            l_frm_rechnung_erstellen_03.p_tn_after_check_ausfuehren = true;
                        }

                        l_treenode.Checked = true;

                        if (l_frm_rechnung_erstellen_03 != null)
                        {
                            cls_meldungen.p_v_erreicht();
                            l_frm_rechnung_erstellen_03.p_tn_after_check_ausfuehren = false;
                        }
                    }

                    // The field node, if there is one, is checked to match its now visible field.
                    if (treenode != null)
                    {
                        if (!treenode.Checked)
                        {
                            treenode.Checked = true;
                        }
                    }
                }
            }

            byte_ausfuehr_schleife = 0;

            // Restores the form flag even when the work loop ended early or was skipped.
            if (l_frm_rechnung_erstellen_03 != null)
            {
                l_frm_rechnung_erstellen_03.p_tn_after_check_ausfuehren = true;
            }

            tag = null;
            tn_tp_tag_3 = null;
            control = null;
            control_fuer_hide_show = null;
            tlp = null;
            lbl = null;
            treenode = null;
            Tag = null;
        }

        /// <summary>
        /// Shows or hides the label and input of one field on a panel, and acts only when exactly
        /// two controls match the field name. Otherwise it does nothing.
        /// </summary>
        internal static void p_v_tabpage_elemente_zur_tn_show_hide(
            TableLayoutPanel l_tlp, string l_sub_tn_name, bool l_show)
        {
            cls_startwerte.p_v_default();

            List<Control> list_controls = null;
            Type type_label = null;
            Type type_tb = null;
            Type type_dtp = null;
            Type type_cob = null;
            Type type_dgv = null;
            string control_name = null;
            string control_name_parent = null;
            int int_anzahl1 = 0;
            int int_anzahl2 = 0;
            int input_check = 0;

            byte const_byte_input_check_id = 0;
            byte byte_pruef_schleife = 0;
            byte byte_ausfuehr_schleife = 0;

            const_byte_input_check_id = 1;

            for (byte_pruef_schleife = 1;
                byte_pruef_schleife == const_byte_input_check_id;
                byte_pruef_schleife++)
            {
                ++input_check;
                if (l_tlp == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", input_check));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                ++input_check;
                if (string.IsNullOrEmpty(l_sub_tn_name))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", input_check));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }

            byte_pruef_schleife = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                const_byte_input_check_id = 0;
            }

            for (byte_ausfuehr_schleife = 1;
                byte_ausfuehr_schleife == const_byte_input_check_id;
                byte_ausfuehr_schleife++)
            {
                control_name_parent = string.Empty;
                control_name_parent = l_tlp.Name;

                type_label = null;
                type_label = typeof(Label);

                type_tb = null;
                type_tb = typeof(TextBox);

                type_dtp = null;
                type_dtp = typeof(DateTimePicker);

                type_cob = null;
                type_cob = typeof(uc_cob_liste);

                type_dgv = null;
                type_dgv = typeof(uc_dgv);

                int_anzahl1 = 0;

                // Expected control-name segments are the field's segments plus one prefix, e.g.
                // "BT_24" splits into 2 and expects 3 ("lbl_BT_24"), while "Name" expects 2
                // ("lbl_Name").
                if (l_sub_tn_name.Contains("_"))
                {
                    int_anzahl1 = l_sub_tn_name.Split('_').Length;
                    ++int_anzahl1;
                }
                else
                {
                    int_anzahl1 = 2;
                }

                list_controls = null;
                list_controls = new List<Control>();

                foreach (Control control in l_tlp.Controls)
                {
                    control_name = string.Empty;
                    control_name = control.Name;

                    if (string.IsNullOrEmpty(control_name)) continue;
                    // Matching is by substring, so a field name such as "BT_2" also picks up
                    // "lbl_BT_24", which has the same segment count.
                    if (!control_name.Contains(l_sub_tn_name)) continue;

                    int_anzahl2 = 0;
                    int_anzahl2 = control_name.Split('_').Length;

                    // Names with a different segment count, such as ones that also carry the
                    // panel's section name, are kept only if the name check below accepts them.
                    if (int_anzahl2 != int_anzahl1)
                    {
                        if (!pr_f_das_gesuchte_control_ist_richtig(
                            l_tlp, control, l_sub_tn_name))
                        {
                            continue;
                        }
                        list_controls.Add(control);
                    }
                    else
                    {
                        list_controls.Add(control);
                    }
                }

                int_anzahl2 = 0;
                int_anzahl2 = list_controls.Count;

                // Exactly two hits are required, meant as the label plus its input; zero, one or
                // three or more hits change nothing.
                if (int_anzahl2 < 2) break;
                if (int_anzahl2 > 2) break;

                // Hides every collected control when l_show is false and shows every one
                // otherwise.
                foreach (Control control in list_controls)
                {
                    if (!l_show)
                    {
                        control.Hide();
                        continue;
                    }

                    control.Show();
                }
            }

            byte_ausfuehr_schleife = 0;

            type_label = null;
            type_tb = null;
            type_dtp = null;
            type_cob = null;
        }

        /// <summary>
        /// Puts a tab page back to its default: for each field node listed in the tag, it unchecks
        /// that node under the tab's root node and hides every panel control whose name ends with
        /// the node's name. This method has no input-check loop.
        /// </summary>
        internal static void p_v_felder_ausblenden_standard_einstellung(cls_tn_tp_tag l_tn_tp_tag)
        {
            cls_startwerte.p_v_default();
            frm_rechnung_erstellen frm_rechnung_erstellen = null;
            List<cls_tn_tp_tag> list_tn_tp_tag = null;
            TableLayoutPanel tlp = null;
            TreeNode treenode = null;
            bool bln_treenode_checked = false;

            byte const_byte_input_check_id = 0;
            byte byte_ausfuehr_schleife = 0;

            const_byte_input_check_id = 1;

            for (byte_ausfuehr_schleife = 1;
                byte_ausfuehr_schleife == const_byte_input_check_id;
                byte_ausfuehr_schleife++)
            {
                tlp = null;
                tlp = l_tn_tp_tag.p_tlp;
                if (tlp == null) break;

                // The form is found through the panel's top-level control, so a panel not placed
                // on an invoice form ends the method.
                if (tlp.TopLevelControl.GetType() != typeof(frm_rechnung_erstellen)) break;

                frm_rechnung_erstellen = null;
                frm_rechnung_erstellen = tlp.TopLevelControl
                    as frm_rechnung_erstellen;

                list_tn_tp_tag = null;
                list_tn_tp_tag = l_tn_tp_tag.p_liste_tn_tp_tag;
                if (list_tn_tp_tag == null) break;

                // These two tab pages take their field list from the form instead of from the tag.
                if (l_tn_tp_tag.p_tabpage_name == "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY")
                {
                    list_tn_tp_tag = frm_rechnung_erstellen
                        .p_liste_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY_spez;
                }
                else if (l_tn_tp_tag.p_tabpage_name == "cls_BG_13_DELIVERY_INFORMATION")
                {
                    list_tn_tp_tag = frm_rechnung_erstellen
                        .p_liste_sub_node_namen_BG_13_DELIVERY_INFORMATION_spez;
                }

                // The flag stays false for the whole batch of unchecks and becomes true again once
                // they are done.
                frm_rechnung_erstellen.p_tn_after_check_ausfuehren = false;

                foreach (cls_tn_tp_tag item in list_tn_tp_tag)
                {
                    treenode = null;
                    // Assumes the root node is keyed by the tab page name and the child node by
                    // the item's node name; an indexer miss gives null here.
                    treenode = frm_rechnung_erstellen.p_trv.Nodes[l_tn_tp_tag.p_tabpage_name]
                        .Nodes[item.p_treenode_name];

                    bln_treenode_checked = false;
                    bln_treenode_checked = treenode.Checked;

                    if (bln_treenode_checked)
                    {
                        treenode.Checked = false;
                    }

                    // EndsWith hides the label and its input together, e.g. "BT_4" matches both
                    // "lbl_BT_4" and "tb_BT_4".
                    foreach (Control ctrl in tlp.Controls)
                    {
                        if (ctrl.Name.EndsWith(item.p_treenode_name))
                        {
                            ctrl.Hide();
                        }
                    }
                }

                // Only reached when the loop finishes, because every break above comes before the
                // flag is cleared.
                frm_rechnung_erstellen.p_tn_after_check_ausfuehren = true;
            }

            byte_ausfuehr_schleife = 0;

            frm_rechnung_erstellen = null;
            list_tn_tp_tag = null;
            tlp = null;
            treenode = null;
        }

        /// <summary>
        /// Decides whether a control whose name has an unexpected segment count still belongs to
        /// the field. It returns true only if the name contains the panel's name after its first
        /// two underscore parts and ends with "_" plus the field name. It returns false on failed
        /// checks or when the panel name has fewer than two underscores.
        /// </summary>
        private static bool pr_f_das_gesuchte_control_ist_richtig(
            TableLayoutPanel l_tlp, Control l_control, string l_sub_tn_name)
        {
            cls_startwerte.p_v_default();
            List<string> list_control_namen = null;
            string control_parent_name = null;
            string control_name = null;
            string control_namen_ohne_parent_namen = null;
            int int_index = 0;
            bool ret = false;

            int input_check = 0;
            byte const_byte_input_check_id = 0;
            byte byte_pruef_schleife = 0;
            byte byte_ausfuehr_schleife = 0;

            ret = false;

            const_byte_input_check_id = 1;

            for (byte_pruef_schleife = 1;
                byte_pruef_schleife == const_byte_input_check_id;
                byte_pruef_schleife++)
            {
                ++input_check;
                if (l_tlp == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", input_check));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                ++input_check;
                if (l_control == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", input_check));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                ++input_check;
                if (string.IsNullOrEmpty(l_sub_tn_name))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, string.Format("{0}", input_check));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }

            byte_pruef_schleife = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                const_byte_input_check_id = 0;
            }

            for (byte_ausfuehr_schleife = 1;
                byte_ausfuehr_schleife == const_byte_input_check_id;
                byte_ausfuehr_schleife++)
            {
                control_parent_name = string.Empty;
                control_parent_name = l_tlp.Name;

                control_name = string.Empty;
                control_name = l_control.Name;

                list_control_namen = null;
                list_control_namen = new List<string>();

                foreach (Control control in l_tlp.Controls)
                {
                    list_control_namen.Add(control.Name);
                }

                // Drops the panel name up to its first and then its second underscore, e.g. a
                // panel "tlp_cls_BG_4_SELLER" leaves "BG_4_SELLER".
                int_index = 0;
                int_index = control_parent_name.IndexOf("_");

                if (int_index < 0) break;

                ++int_index;
                control_namen_ohne_parent_namen = string.Empty;
                control_namen_ohne_parent_namen = control_parent_name.Substring(int_index);

                int_index = 0;
                int_index = control_namen_ohne_parent_namen.IndexOf("_");

                if (int_index < 0) break;
                ++int_index;

                control_namen_ohne_parent_namen = control_namen_ohne_parent_namen.Substring(int_index);

                // The leading underscore stops "T_27" from matching a control ending in "BT_27".
                // The change is local, because strings are passed by value.
                l_sub_tn_name = "_" + l_sub_tn_name;

                // Continuing the example, "lbl_BG_4_SELLER_BT_27" with field "BT_27" contains
                // "BG_4_SELLER" and ends with "_BT_27", so the result is true.
                if (control_name.Contains(control_namen_ohne_parent_namen))
                {
                    if (control_name.EndsWith(l_sub_tn_name))
                    {
                        ret = true;
                    }
                }
            }

            byte_ausfuehr_schleife = 0;

            list_control_namen = null;

            return ret;
        }
    }
}
