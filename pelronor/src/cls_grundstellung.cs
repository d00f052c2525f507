/*
 * Brings the invoice form frm_rechnung_erstellen into its starting state in two stages driven by
 * name lists the form supplies. Stage one checks each mandatory top-level group node and builds
 * its tab page, which it stores in the node's cls_tn_tp_tag. It then runs group-specific setup and
 * applies the field-hiding defaults. Stage two, called after stage one, checks extra child nodes
 * given as "parent - child" pairs. Both stages return true after a full pass and false when the
 * shared stop flag in cls_statics.p_eigenschaften ends it early. A full pass finishes by selecting
 * the cls_BG_00_INVOICE node.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ns_bits_controls;

namespace pelronor
{
    // _//
    //------------------------------------------------------------//
    //                                                            //
    //                       Klasse Grundstellung                 //
    //                                                            //
    //---------------------- in frm_rechnung_erstellen ----------//
    // _//
    /// <summary>
    /// Klasse zur Verwaltung des Forms::frm_rechnung_erstellen
    /// </summary>
    class cls_grundstellung
    {
        #region methode
        //================================================= Grundstellung herstellen ==
        /// <summary>
        /// Methode zum der Grundstellung des Forst
        /// </summary>
        /// <returns></returns>
        internal static bool p_f_grundstellung_herstellen(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
        {
            // startwerte
            cls_startwerte.p_v_default();

            // _//
            //------------------------------------------------------------//
            //                                                            //
            //                       Pflicht-Nodes durchgehen
            //                                                            //
            //------------------------- Markieren ------------------------//
            // _//
            List<cls_tn_tp_tag> l_tn_tp_liste = null; // 
            cls_tn_tp_tag l_cls_tag = null;
            uc_dgv l_uc_dgv = null;
            TabPage l_tp = null;
            TreeNode l_tn_00 = null;
            string l_BG_name = null; // für das Zwischenspeichern des BG-Namens, weil sich die Instancen scheinbar beenden, wenn das Schleifenende erreicht wird.
            bool l_gruen = false;
            bool l_gewaehlt = false;
            // Counts the groups that reach tab page creation, and the count goes into the error
            // text. A failure at the third such group logs "3"; groups skipped earlier do not
            // advance the count.
            int l_s = 0; // für die Fehlerdatei
            byte l_i = 0;
            byte l_byte_wdh = 0;

            l_gruen = false;

            l_i = 1;
            l_byte_wdh = 1;
            // Runs exactly once: l_i and l_byte_wdh both start at 1, the body runs, the increment
            // makes l_byte_wdh 2 and the condition fails. A break out of this loop skips the tree
            // selection below and leaves l_gruen false.
            for (; l_byte_wdh == l_i; l_byte_wdh++)
            {
                foreach (string l_BG_name_00 in l_frm_rechnung_erstellen_03.p_liste_pflicht_baugruppen)
                {
                    l_tn_00 = null;
                    // TreeNodeCollection's string indexer searches only the top-level nodes by Key
                    // and returns null when none matches, so names without a root node are
                    // skipped.
                    l_tn_00 = l_frm_rechnung_erstellen_03.p_trv.Nodes[l_BG_name_00];

                    // wenn L0N00 nicht vorhanden, dann abbrechen
                    if (l_tn_00 == null)
                    {
                        continue;
                    }

                    // p_tn_after_check_ausfuehren is cleared only around this programmatic Checked
                    // change and set back to true right after, so code on the form that reads the
                    // flag sees false while the node is checked.
                    l_frm_rechnung_erstellen_03.p_tn_after_check_ausfuehren = false;
                    l_tn_00.Checked = true;
                    l_frm_rechnung_erstellen_03.p_tn_after_check_ausfuehren = true;
                    l_gewaehlt = false;
                    // Checked is read back after being set. A node that is not left checked is
                    // skipped with a debug notice, and so are nodes off level 0, nodes without a
                    // Tag and nodes whose Tag is not exactly a cls_tn_tp_tag.
                    l_gewaehlt = l_tn_00.Checked;

                    if (l_gewaehlt == false)
                    {
                        // _//
                        //------------------------------------------------------------//
                        //                                                            //
                        //                       
                        //                                                            //
                        //-------------------------- debug ---------------------------//
                        // _//
                        cls_meldungen.p_v_erreicht();
                        continue;
                    }
                    else if (l_tn_00.Level != 0)
                    {
                        // _//
                        //------------------------------------------------------------//
                        //                                                            //
                        //                       
                        //                                                            //
                        //-------------------------- debug ---------------------------//
                        // _//
                        cls_meldungen.p_v_erreicht();
                        continue;
                    }                    
                    else if (l_tn_00.Tag == null)
                    {
                        // _//
                        //------------------------------------------------------------//
                        //                                                            //
                        //                       
                        //                                                            //
                        //-------------------------- debug ---------------------------//
                        // _//
                        cls_meldungen.p_v_erreicht();
                        continue;
                    }
                    else if (l_tn_00.Tag.GetType() != typeof(cls_tn_tp_tag))
                    {
                        // _//
                        //------------------------------------------------------------//
                        //                                                            //
                        //                       
                        //                                                            //
                        //-------------------------- debug ---------------------------//
                        // _//
                        cls_meldungen.p_v_erreicht();
                        continue;
                    }
                    else
                    {
                        l_cls_tag = null;
                        l_cls_tag = (l_tn_00.Tag as cls_tn_tp_tag);

                        l_tn_tp_liste = null;
                        // This list decides at the end whether the field-hiding defaults are
                        // applied; when it is null, that step is skipped.
                        l_tn_tp_liste = l_cls_tag.p_liste_tn_tp_tag;

                        // TabPage nach Schablone erstellen
                        l_tp = null;
                        // The page is built from the form and the node. The result is stored in
                        // the tag below, so later code reaches a group's page through its tree
                        // node.
                        l_tp = cls_tabpage_erstellen.p_f_tabpage_erstellen(l_frm_rechnung_erstellen_03, l_tn_00);
                        l_s++;
                        if (l_tp == null)
                        {
                            // _//
                            //------------------------------------------------------------//
                            //                                                            //
                            //                       
                            //                                                            //
                            //-------------------------- Fehlerloggen --------------------//
                            // _//
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_s));
                        }

                        // When the error handling has set the stop flag, this break leaves the
                        // foreach and the check after it leaves the outer loop too. The method
                        // then returns false, and the remaining groups get no tab page.
                        if (cls_statics.p_eigenschaften.p_stop) { break; }

                        // _//
                        //------------------------------------------------------------//
                        //                                                            //
                        //                       
                        //                                                            //
                        //-------------------------- Eigenarten der Baugruppen berücksichtigen ---//
                        // _//
                        l_cls_tag.p_tabpage = l_tp;
                        // Stores both the page and its Name on the node's tag, so either can be
                        // looked up later.
                        l_cls_tag.p_tabpage_name = l_tp.Name;
                        l_BG_name = l_BG_name_00;

                        // _//
                        //------------------------------------------------------------//
                        //                                                            //
                        //                       
                        //                                                            //
                        //------------------------- Sonderroutinen der Nodes ---------//
                        // _//

                        // _//
                        //------- Zahlungsart  ----//
                        // _//
                        if (l_BG_name == "cls_BG_16_PAYMENT_INSTRUCTIONS")
                        {
                            // The payment type is first reset to none and then set to credit
                            // transfer, so the form's property receives both values in that order.
                            l_frm_rechnung_erstellen_03.p_zahlungsart = pc_enum.zahlungsart.none;
                            l_frm_rechnung_erstellen_03.p_zahlungsart = pc_enum.zahlungsart.ueberweisung;

                            // Checks the credit transfer child and unchecks the card and direct
                            // debit children while the after-check flag is cleared, so the three
                            // children must exist under this node with these keys. Afterwards the
                            // group 17 panel is shown and the group 18 and 19 panels are hidden,
                            // matching the checked state.
                            l_frm_rechnung_erstellen_03.p_tn_after_check_ausfuehren = false;
                            l_tn_00.Nodes["cls_BG_17_CREDIT_TRANSFER"].Checked = true;
                            l_tn_00.Nodes["cls_BG_18_PAYMENT_CARD_INFORMATION"].Checked = false;
                            l_tn_00.Nodes["cls_BG_19_DIRECT_DEBIT"].Checked = false;
                            l_frm_rechnung_erstellen_03.p_tn_after_check_ausfuehren = true;

                            // Steuerelement "tlp_BG_16_PAYMENT_INSTRUCTION" BG-17 einblenden.
                            l_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17.Show();

                            // Steuerelement "tlp_BG_16_PAYMENT_INSTRUCTION" BG-18 ausblenden.
                            l_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18.Hide();

                            // Steuerelement "tlp_BG_16_PAYMENT_INSTRUCTION" BG-19 ausblenden.
                            l_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19.Hide();
                        }
                        // _//
                        //------- Gesamtsummen  ----//
                        // _//
                        else if (l_BG_name == "cls_BG_22_DOCUMENT_TOTALS")
                        {
                            l_uc_dgv = null;
                            // Totals, VAT breakdown and invoice lines share this step: the grid
                            // found in the new tab page is passed to the form's post-load grid
                            // setup.
                            l_uc_dgv = cls_frm_code.p_f_uc_dgv_aus_tabpage(null, l_tp, "");
                            l_frm_rechnung_erstellen_03.p_v_uc_dgv_nach_load_einstellen(l_uc_dgv, null);
                           
                        }
                        // _//
                        //------- Gesamtsummen == Steuer  ----//
                        // _//
                        else if (l_BG_name == "cls_BG_23_VAT_BREAKDOWN")
                        {
                            l_uc_dgv = null;
                            l_uc_dgv = cls_frm_code.p_f_uc_dgv_aus_tabpage(null, l_tp, "");
                            l_frm_rechnung_erstellen_03.p_v_uc_dgv_nach_load_einstellen(l_uc_dgv, null);
                        }
                        // _//
                        //------- Positionen  ----//
                        // _//
                        else if (l_BG_name == "cls_BG_25_INVOICE_LINE")
                        {
                            l_uc_dgv = null;
                            l_uc_dgv = cls_frm_code.p_f_uc_dgv_aus_tabpage(null, l_tp, "");
                            l_frm_rechnung_erstellen_03.p_v_uc_dgv_nach_load_einstellen(l_uc_dgv, null);

                            // Only the invoice lines group also enables the form's buttons,
                            // passing its group name.
                            l_frm_rechnung_erstellen_03.p_v_buttons_aktivieren(l_BG_name);
                        }



                        // _//
                        //------------------------------------------------------------//
                        //                                                            //
                        //                       
                        //                                                            //
                        //-------------------------- Felder abhängig von der Konfigurtion Ein-/Ausblenden  ---//
                        // _//

                        // Feld-Einstellungen nur für die Tabs, welche vom User mit "Ausblenden" Felder befüllt haben. ---//
                        if (l_tn_tp_liste != null)
                        {
                            // Applies the configured show/hide defaults to this group's fields;
                            // this runs only after the group's tab page exists.
                            cls_felder_ausblenden.p_v_felder_ausblenden_standard_einstellung(l_cls_tag);
                        }
                    }
                }

                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // _//
                //------------------------------------------------------------//
                //                                                            //
                //                       statische TreeView auf Oben stellen        //
                //                                                            //
                //------------------------- trv ------------------------------//
                // _//
                l_frm_rechnung_erstellen_03.p_trv.SelectedNode = l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_00_INVOICE"];
                // Once every group has been handled, the root invoice node is selected and the
                // tree gets focus, so the view starts at the top of the tree.
                l_frm_rechnung_erstellen_03.p_trv.Focus();

                // Ausstieg aus der Schleife, wenn alles i.O. ist.
                l_gruen = true;

            }
            l_byte_wdh = 0;

            l_tn_tp_liste = null;
            l_cls_tag = null;
            l_uc_dgv = null;
            l_tp = null;
            l_tn_00 = null;
            // Returns true after a full pass and false after a stop-flag break. The locals are
            // cleared, but the tab pages stay referenced from the node tags.
            return l_gruen;
        }
        //================================================= ^ Grundstellung herstellen ==

        //================================================= v Grundstellung herstellen Stufe 2 ==
        /// <summary>
        /// Methode zum der Grundstellung des Forst.
        /// In der ersten Stufe werden die BG gefüllt.
        /// In der zweiten Stufe werden die TreeNodes zusätzzlich markiert.
        /// Vorher erfolgt natürlich ein Aufruf in der ersten Stufe.
        /// </summary>
        /// <returns></returns>
        internal static bool p_f_grundstellung_herstellen_stufe_2(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
        {
            // startwerte
            cls_startwerte.p_v_default();

            // _//
            //------------------------------------------------------------//
            //                                                            //
            //                       lokale Variable
            //                                                            //
            //--------------------------- Markieren ---------------------//
            // _//
            TreeNode l_tn_L0 = null;
            TreeNode l_tn_L1 = null;
            string[] l_split = null;
            bool l_gruen = false;
            byte l_i = 0;
            byte l_byte_wdh = 0;

            l_gruen = false;

            // _//
            //------------------------------------------------------------//
            //                                                            //
            //                       Nodes durchgehen
            //                                                            //
            //------------------------- Markieren ------------------------//
            // _//
                       
            l_i = 1;
            l_byte_wdh = 1;
            // Same single-pass loop as in stage one: it runs once, and a break on the stop flag
            // leaves l_gruen false.
            for (; l_byte_wdh == l_i; l_byte_wdh++)
            {
                foreach (string l_string in l_frm_rechnung_erstellen_03.p_liste_pflicht_nodes_zusaetzlich)
                {
                    l_split = null;
                    // Each entry names a top-level node and one of its children, separated by " -
                    // ", which Regex.Split treats as literal text. "cls_BG_16_PAYMENT_INSTRUCTIONS
                    // - cls_BG_17_CREDIT_TRANSFER" yields two parts. An entry with no separator
                    // yields one part and "A - B - C" yields three, and both are skipped.
                    l_split = Regex.Split(l_string, " - ");

                    if (l_split.Length != 2)
                    {
                        // _//
                        //------------------------------------------------------------//
                        //                                                            //
                        //                       
                        //                                                            //
                        //-------------------------- debug ---------------------------//
                        // _//
                        cls_meldungen.p_v_erreicht();


                        continue;
                    }
                    l_tn_L0 = null;
                    // The parent is looked up among the root nodes only. A missing parent is
                    // skipped with a debug notice, and a missing child below is skipped silently.
                    l_tn_L0 = l_frm_rechnung_erstellen_03.p_trv.Nodes[l_split[0]];
                    if (l_tn_L0 == null)
                    {
                        // _//
                        //------------------------------------------------------------//
                        //                                                            //
                        //                       
                        //                                                            //
                        //-------------------------- debug ---------------------------//
                        // _//
                        cls_meldungen.p_v_erreicht();
                        continue;
                    }

                    l_tn_L1 = null;
                    l_tn_L1 = l_tn_L0.Nodes[l_split[1]];

                    if (l_tn_L1 == null) { continue; }

                    // Unlike stage one, this leaves p_tn_after_check_ausfuehren unchanged while
                    // the child is checked.
                    l_tn_L1.Checked = true;
                }

                // This method only reads the stop flag and never assigns it. If the flag is set
                // once the list is done, the method returns false without reselecting the root
                // node.
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // _//
                //------------------------------------------------------------//
                //                                                            //
                //                       statische TreeView auf Oben stellen        //
                //                                                            //
                //------------------------- trv ------------------------------//
                // _//
                l_frm_rechnung_erstellen_03.p_trv.SelectedNode = l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_00_INVOICE"];
                l_frm_rechnung_erstellen_03.p_trv.Focus();

                // Ausstieg aus der Schleife, wenn alles i.O. ist.
                l_gruen = true;

            }
            l_byte_wdh = 0;

            l_tn_L0 = null;
            l_tn_L1 = null;
            return l_gruen;
        }
        //================================================= ^ Grundstellung herstellen Stufe 2 ==
        #endregion
    }
}
