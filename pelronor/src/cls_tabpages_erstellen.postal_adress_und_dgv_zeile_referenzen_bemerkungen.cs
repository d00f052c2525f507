/*
 * Builds rows of labelled input controls inside TableLayoutPanels for the invoice forms: seven
 * postal address rows for one party, and the small reference and note dialogs of frm_dgv_zeile.
 * Each row is described by a fresh cls_uebergabe_elemente holding the target table, row number,
 * label, binding names and, for lists, an enum type. That object is handed to
 * pr_f_lbl_uc_textbox_text_erstellen or pr_f_lbl_uc_cob_liste_erstellen_v1, and the returned
 * control is registered in the owning form's text dictionary or combo list. Some address labels
 * are read from nodes of the invoice form's tree view, so that tree must already hold the party's
 * node. The dialog builders work on the pr_frm_dgv_zeile field, which
 * p_v_frm_dgv_zeile_tabpages_erstellen sets before it dispatches by form mode.
 */
using s2industries.ZUGFeRD;
using System;
using System.Windows.Forms;

namespace pelronor
{
    internal partial class cls_tabpages_erstellen
    {
        /// <summary>
        /// Appends the postal address rows for one party to l_tlp, starting in the row after
        /// l_zhl_01, and returns the last row number used. Text values bind to l_binding_objekt,
        /// and ZUGFeRD values bind to properties of l_party_uebergabe.p_zgf_party. There are six
        /// text rows and one country combo, so a call with l_zhl_01 = 3 fills rows 4 to 10 and
        /// returns 10. If a check fails, nothing is added and 3 comes back unchanged.
        /// </summary>
        private int pr_f_tabpage_elemente_erstellen_postal_adress(TableLayoutPanel l_tlp, object l_binding_objekt, int l_zhl_01  , cls_party_uebergabe l_party_uebergabe)
        {
            /********************************************************************************
             * 
             * die entsprechenden UCs (TextBoxen und Listen werden in das Dic                    
             * 'frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text'
             * und 'frm_rechnung_erstellen_03.p_liste_aller_uc_cob_liste' eingetragen  
             * 
             *                                                      03.04.2020 
            ******************************************************************************** */
            cls_startwerte.p_v_default();
            cls_uebergabe_elemente l_ubgb_elemente = null;
            ns_bits_controls.uc_textbox_text l_uc_text = null;
            ns_bits_controls.uc_cob_liste l_uc_cob_liste = null;
            TreeNode l_TreeNode = null;
            string l_binding_variablenname_CountryCodes = null;
            string l_bg_name_CountryCodes = null;
            string l_key = null;

            // l_errnr is raised before each check, so the error passed to cls_stop.p_f_err carries
            // that check's number: 1 for a missing table, 2 for a missing binding object, 3 for a
            // missing party.
            int l_errnr = 0;
            byte l_abbruch_wegen_err = 0;
            byte l_i = 0;
            // do { } while (false) runs once and lets each check leave with break as soon as
            // p_stop is set, including when p_stop was already set on entry.
            do
            {
                l_errnr++;
                if (l_tlp == null)
                {
                    // The result goes into the shared p_stop flag rather than a local, so the stop
                    // stays visible to code that runs after this method.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_errnr));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_errnr++;
                if (l_binding_objekt == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_errnr));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_errnr++;
                if (l_party_uebergabe == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_errnr));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            while (false);
            // This reads the shared p_stop flag, not only this method's own checks, so a stop
            // raised earlier elsewhere also suppresses every row.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_abbruch_wegen_err = 1;
            }
            // The loop acts as a one-shot guard. With l_abbruch_wegen_err = 0, the test 0 == 0
            // holds once, and after l_i++ the test 1 == 0 ends it. With 1, the test 0 == 1 fails
            // at once and the body is skipped.
            for (l_i = 0; l_i == l_abbruch_wegen_err; l_i++)
            {
                l_key = string.Empty;
                l_key = "country_code";

                l_binding_variablenname_CountryCodes = string.Empty;
                // This is the fallback key for the country combo, kept only when p_BG_typ is none
                // of the four party types below; l_bg_name_CountryCodes then stays empty.
                l_binding_variablenname_CountryCodes = "cls_BG_99_COMPANY";

                l_bg_name_CountryCodes = string.Empty;

                // Each party's BG type is mapped to two names: the tree node that supplies its
                // labels, and the key under which its country combo is bound and registered. The
                // delivery address takes its labels from the cls_BG_13_DELIVERY_INFORMATION node
                // but uses cls_BG_15_DELIVER_TO_ADDRESS as its key.
                if (l_party_uebergabe.p_BG_typ == typeof(cls_BG_04_SELLER))
                {
                    l_bg_name_CountryCodes = "cls_BG_04_SELLER";
                    l_binding_variablenname_CountryCodes = "cls_BG_05_SELLER_POSTAL_ADDRESS";
                }
                else if (l_party_uebergabe.p_BG_typ == typeof(cls_BG_07_BUYER))
                {
                    l_bg_name_CountryCodes = "cls_BG_07_BUYER";
                    l_binding_variablenname_CountryCodes = "cls_BG_08_BUYER_POSTAL_ADDRESS";
                }
                else if (l_party_uebergabe.p_BG_typ == typeof(cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY))
                {
                    l_bg_name_CountryCodes = "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY";
                    l_binding_variablenname_CountryCodes = "cls_BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS";
                }
                else if (l_party_uebergabe.p_BG_typ == typeof(cls_BG_15_DELIVER_TO_ADDRESS))
                {
                    l_bg_name_CountryCodes = "cls_BG_13_DELIVERY_INFORMATION";
                    l_binding_variablenname_CountryCodes = "cls_BG_15_DELIVER_TO_ADDRESS";
                }

                l_TreeNode = null;
                // The node must exist and have children keyed address_line_2, address_line_3 and
                // country_subdivision, because their Text supplies row labels and the nodes
                // themselves are passed on as p_treenode.
                l_TreeNode = pr_frm_rechnung_erstellen_03.p_trv.Nodes[l_bg_name_CountryCodes];

                //************************************************************
                //* party
                //************************************************************
                //postal_adress => address_line_1
                l_zhl_01++;
                // The counter is raised before each row, so the rows follow the caller's last row
                // without gaps. A new cls_uebergabe_elemente per row keeps settings such as
                // p_treenode from carrying over from the previous row.
                l_ubgb_elemente = null;
                l_ubgb_elemente = new cls_uebergabe_elemente();
                l_ubgb_elemente.p_tlp = l_tlp;
                l_ubgb_elemente.p_binding_objekt = l_binding_objekt;
                l_ubgb_elemente.p_binding_variablenname = "address_line_1";
                // Street, post code, city and country use fixed labels, and a trailing asterisk
                // marks a required field. This row writes the ZUGFeRD property Street.
                l_ubgb_elemente.p_lbl_text = "Straße";
                cls_statics.p_eigenschaften.p_dummy = "address_line_1";
                l_ubgb_elemente.p_row_zaehler = l_zhl_01;
                l_ubgb_elemente.p_zgf_binding_objekt = l_party_uebergabe.p_zgf_party;
                l_ubgb_elemente.p_zgf_binding_variablenname = "Street";
                l_uc_text = null;
                l_uc_text = pr_f_lbl_uc_textbox_text_erstellen(l_ubgb_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_text, true);

                //postal_adress => address_line_2
                l_zhl_01++;
                l_ubgb_elemente = null;
                l_ubgb_elemente = new cls_uebergabe_elemente();
                l_ubgb_elemente.p_tlp = l_tlp;
                l_ubgb_elemente.p_binding_objekt = l_binding_objekt;
                l_ubgb_elemente.p_binding_variablenname = "address_line_2";
                // The label is the Text of the party node's address_line_2 child, the same node
                // handed over as p_treenode below. This row writes the ZUGFeRD property
                // ContactName.
                l_ubgb_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes[l_bg_name_CountryCodes].Nodes["address_line_2"].Text;
                l_ubgb_elemente.p_row_zaehler = l_zhl_01;
                l_ubgb_elemente.p_zgf_binding_objekt = l_party_uebergabe.p_zgf_party;
                l_ubgb_elemente.p_zgf_binding_variablenname = "ContactName";
                // p_treenode is set only on the rows whose label comes from the tree.
                l_ubgb_elemente.p_treenode = l_TreeNode.Nodes["address_line_2"];
                l_uc_text = null;
                l_uc_text = pr_f_lbl_uc_textbox_text_erstellen(l_ubgb_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_text, true);

                //postal_adress => additional_line
                l_zhl_01++;
                l_ubgb_elemente = null;
                l_ubgb_elemente = new cls_uebergabe_elemente();
                l_ubgb_elemente.p_tlp = l_tlp;
                l_ubgb_elemente.p_binding_objekt = l_binding_objekt;
                l_ubgb_elemente.p_binding_variablenname = "address_line_3";
                l_ubgb_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes[l_bg_name_CountryCodes].Nodes["address_line_3"].Text;
                l_ubgb_elemente.p_row_zaehler = l_zhl_01;
                l_ubgb_elemente.p_zgf_binding_objekt = l_party_uebergabe.p_zgf_party;
                // The third address line maps to AddressLine3 and, like the second, takes its
                // label and tree node from the party's node.
                l_ubgb_elemente.p_zgf_binding_variablenname = "AddressLine3";
                l_ubgb_elemente.p_treenode = l_TreeNode.Nodes["address_line_3"];
                l_uc_text = null;
                l_uc_text = pr_f_lbl_uc_textbox_text_erstellen(l_ubgb_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_text, true);


                //postal_adress => post_code
                l_zhl_01++;
                l_ubgb_elemente = null;
                l_ubgb_elemente = new cls_uebergabe_elemente();
                l_ubgb_elemente.p_tlp = l_tlp;
                l_ubgb_elemente.p_binding_objekt = l_binding_objekt;
                l_ubgb_elemente.p_binding_variablenname = "post_code";
                // Post code and city carry the required marker and map to Postcode and City.
                l_ubgb_elemente.p_lbl_text = "PLZ *";
                cls_statics.p_eigenschaften.p_dummy = "post_code";
                l_ubgb_elemente.p_row_zaehler = l_zhl_01;
                l_ubgb_elemente.p_zgf_binding_objekt = l_party_uebergabe.p_zgf_party;
                l_ubgb_elemente.p_zgf_binding_variablenname = "Postcode";
                l_uc_text = null;
                l_uc_text = pr_f_lbl_uc_textbox_text_erstellen(l_ubgb_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_text, true);


                //postal_adress => city
                l_zhl_01++;
                l_ubgb_elemente = null;
                l_ubgb_elemente = new cls_uebergabe_elemente();
                l_ubgb_elemente.p_tlp = l_tlp;
                l_ubgb_elemente.p_binding_objekt = l_binding_objekt;
                l_ubgb_elemente.p_binding_variablenname = "city";
                l_ubgb_elemente.p_lbl_text = "Ort *";
                cls_statics.p_eigenschaften.p_dummy = "city";
                l_ubgb_elemente.p_row_zaehler = l_zhl_01;
                l_ubgb_elemente.p_zgf_binding_objekt = l_party_uebergabe.p_zgf_party;
                l_ubgb_elemente.p_zgf_binding_variablenname = "City";
                l_uc_text = null;
                l_uc_text = pr_f_lbl_uc_textbox_text_erstellen(l_ubgb_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_text, true);


                //postal_adress => country_subdivision
                l_zhl_01++;
                l_ubgb_elemente = null;
                l_ubgb_elemente = new cls_uebergabe_elemente();
                l_ubgb_elemente.p_tlp = l_tlp;
                l_ubgb_elemente.p_binding_objekt = l_binding_objekt;
                l_ubgb_elemente.p_binding_variablenname = "country_subdivision";
                l_ubgb_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes[l_bg_name_CountryCodes].Nodes["country_subdivision"].Text;
                l_ubgb_elemente.p_row_zaehler = l_zhl_01;
                l_ubgb_elemente.p_zgf_binding_objekt = l_party_uebergabe.p_zgf_party;
                // The subdivision row maps to CountrySubdivisionName, and its label again comes
                // from the tree.
                l_ubgb_elemente.p_zgf_binding_variablenname = "CountrySubdivisionName";
                l_ubgb_elemente.p_treenode = l_TreeNode.Nodes["country_subdivision"];
                l_uc_text = null;
                l_uc_text = pr_f_lbl_uc_textbox_text_erstellen(l_ubgb_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_text, true);


                //postal_adress => country_code
                l_zhl_01++;
                l_ubgb_elemente = null;
                l_ubgb_elemente = new cls_uebergabe_elemente();
                // Only the combo row sets p_form and p_enum_typ: the list entries come from the
                // ZUGFeRD CountryCodes enum, and p_bg_name ties the combo to the party key chosen
                // above.
                l_ubgb_elemente.p_form = pr_frm_rechnung_erstellen_03;
                l_ubgb_elemente.p_tlp = l_tlp;
                l_ubgb_elemente.p_binding_objekt = l_binding_objekt;
                l_ubgb_elemente.p_enum_typ = typeof(s2industries.ZUGFeRD.CountryCodes);
                l_ubgb_elemente.p_binding_variablenname = l_key;
                l_ubgb_elemente.p_lbl_text = "Land *";
                cls_statics.p_eigenschaften.p_dummy = "country_code";
                l_ubgb_elemente.p_row_zaehler = l_zhl_01;
                l_ubgb_elemente.p_zgf_binding_objekt = l_party_uebergabe.p_zgf_party;
                l_ubgb_elemente.p_zgf_binding_variablenname = "Country";
                l_ubgb_elemente.p_bg_name = l_binding_variablenname_CountryCodes;

                l_uc_cob_liste = null;
                l_uc_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(l_ubgb_elemente);
                // The combo is registered under the same party key used as p_bg_name, so the
                // country combos of seller, buyer, tax representative and delivery address stay
                // distinct entries in p_liste_aller_uc_cob_liste.
                pr_frm_rechnung_erstellen_03.p_liste_aller_uc_cob_liste.p_v_add(l_uc_cob_liste, l_binding_variablenname_CountryCodes, true);
                // Because this is set after the combo has been created, it replaces whatever count
                // the factory used; eight entries show before scrolling.
                l_uc_cob_liste.p_max_anz_angezeite_items = 8;  // default werden nur 6 ComboBox-Items angezeigt, der rest muß scrollen
                // This preselects the name of the CountryCodes member whose value is zero, the
                // enum's default; Enum.GetName returns null if no member has that value.
                l_uc_cob_liste.p_textbox.Text = System.Enum.GetName(typeof(s2industries.ZUGFeRD.CountryCodes), default(s2industries.ZUGFeRD.CountryCodes));
            }
            l_i = 0;

            l_ubgb_elemente = null;
            l_uc_text = null;
            l_uc_cob_liste = null;
            l_TreeNode = null;

            // Returns the last row filled, so further rows added to the same table can start in
            // the next row.
            return l_zhl_01;
        }

        /// <summary>
        /// Stores the dialog in pr_frm_dgv_zeile, the field every pr_v_rechnung_erstellen_* builder
        /// reads, then calls the builder that matches p_frm_modus. Modes rundungsbetrag and
        /// vorrauszahlung both call pr_v_rechnung_erstellen_vorrauszahlung. A mode not listed adds
        /// no rows at all.
        /// </summary>
        internal void p_v_frm_dgv_zeile_tabpages_erstellen(frm_dgv_zeile l_frm_dgv_zeile)
        {
            /*******************************************************************
             * 
             * bestehende tabpages von 'frm_dgv_zeile' werden gelöscht
             * je nach p_frm_modus wird eine entsprechende TabPage erstellt
             * 
             *                                           corona 07.09.2020
            ******************************************************************* */
            pr_frm_dgv_zeile = null;
            // This must happen before dispatch, because the builders dereference the field
            // directly; a null l_frm_dgv_zeile already fails at the mode test below.
            pr_frm_dgv_zeile = l_frm_dgv_zeile;

            if (pr_frm_dgv_zeile.p_frm_modus == pc_enum.frm_typ_modus.referenzen)
            {
                pr_v_rechnung_erstellen_referenzen();
            }
            else if (pr_frm_dgv_zeile.p_frm_modus == pc_enum.frm_typ_modus.bemerkungen)
            {
                pr_v_rechnung_erstellen_bemerkungen();
            }
            else if (pr_frm_dgv_zeile.p_frm_modus == pc_enum.frm_typ_modus.zu_und_abschlaege)
            {
                pr_v_rechnung_erstellen_zu_und_abschlaege_alternative();
            }
            else if (pr_frm_dgv_zeile.p_frm_modus == pc_enum.frm_typ_modus.vorrauszahlung)
            {
                pr_v_rechnung_erstellen_vorrauszahlung();
            }
            else if (pr_frm_dgv_zeile.p_frm_modus == pc_enum.frm_typ_modus.rundungsbetrag)
            {
                pr_v_rechnung_erstellen_vorrauszahlung();
            }
            else if (pr_frm_dgv_zeile.p_frm_modus == pc_enum.frm_typ_modus.umsatzsteueraufschluesselung)
            {
                pr_v_rechnung_erstellen_umsatzsteueraufschluesselung();
            }
            else if (pr_frm_dgv_zeile.p_frm_modus == pc_enum.frm_typ_modus.positionen)
            {
                pr_v_rechnung_erstellen_positionen();
            }
            else if (pr_frm_dgv_zeile.p_frm_modus == pc_enum.frm_typ_modus.anlage_dateien)
            {
                pr_v_rechnung_erstellen_anlage_dateien();
            }
            else if (pr_frm_dgv_zeile.p_frm_modus == pc_enum.frm_typ_modus.zahlungsbedingungen)
            {
                pr_v_rechnung_erstellen_zahlungsbedingungen();
            }
        }
        /// <summary>
        /// Fills the reference dialog with a heading in row 0 and three text rows in rows 1 to 3:
        /// Kennung, Beschreibung and Verweis. p_binding_objekt is null for every row, and each
        /// control is registered in the dialog's p_dic_aller_uc_textbox_text.
        /// </summary>
        private void pr_v_rechnung_erstellen_referenzen()
        {
            /***********************************************************
             * 
             *                                           29.04.2020
            *********************************************************** */
            cls_startwerte.p_v_default();
            cls_uebergabe_elemente l_ubgb_elemente = null;
            ns_bits_controls.uc_textbox_text l_uc_text = null;

            string l_key = null;

            int l_zaehler = 0;
            int l_i = 0;

            pr_frm_dgv_zeile.tlp_elemente.ColumnCount = 2;
            pr_frm_dgv_zeile.tlp_elemente.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));

            cls_statics.p_eigenschaften.p_dummy = "Bei Änderungen an der Anzahl der Werte im 'frm_dgv_zeile' hier aendern.";
            // RowCount must equal one heading row plus the number of field rows, here 1 + 3 = 4.
            // The loop starts at 1, so it adds RowCount − 1 = 3 default RowStyles.
            pr_frm_dgv_zeile.tlp_elemente.RowCount = 4;

            for (l_i = 1; l_i < pr_frm_dgv_zeile.tlp_elemente.RowCount; l_i++)
            {
                pr_frm_dgv_zeile.tlp_elemente.RowStyles.Add(new RowStyle());
            }

            l_i = 0;
            l_zaehler = 0;
            // The heading takes row 0, and l_zaehler is raised before each field, so the fields
            // land in rows 1, 2 and 3.
            pr_f_tabpage_ueberschrift(pr_frm_dgv_zeile.tlp_elemente, "Referenzen" , l_zaehler);

            l_zaehler++;
            l_key = string.Empty;
            l_key = "kennung";
            l_ubgb_elemente = null;
            l_ubgb_elemente = new cls_uebergabe_elemente();
            l_ubgb_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            l_ubgb_elemente.p_binding_objekt = null;
            l_ubgb_elemente.p_binding_variablenname = l_key;
            l_ubgb_elemente.p_lbl_text = "Kennung";
            cls_statics.p_eigenschaften.p_dummy = "supporting_document_reference";
            l_ubgb_elemente.p_row_zaehler = l_zaehler;
            l_uc_text = null;
            l_uc_text = pr_f_lbl_uc_textbox_text_erstellen(l_ubgb_elemente);
            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(l_uc_text, true);

            l_zaehler++;
            l_key = string.Empty;
            l_key = "beschreibung";
            l_ubgb_elemente = null;
            l_ubgb_elemente = new cls_uebergabe_elemente();
            l_ubgb_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            l_ubgb_elemente.p_binding_objekt = null;
            l_ubgb_elemente.p_binding_variablenname = l_key;
            l_ubgb_elemente.p_lbl_text = "Beschreibung";
            cls_statics.p_eigenschaften.p_dummy = "supporting_document_description";
            l_ubgb_elemente.p_row_zaehler = l_zaehler;
            l_uc_text = null;
            l_uc_text = pr_f_lbl_uc_textbox_text_erstellen(l_ubgb_elemente);
            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(l_uc_text, true);


            l_zaehler++;
            l_key = string.Empty;
            l_key = "verweis";
            l_ubgb_elemente = null;
            l_ubgb_elemente = new cls_uebergabe_elemente();
            l_ubgb_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            l_ubgb_elemente.p_binding_objekt = null;
            l_ubgb_elemente.p_binding_variablenname = l_key;
            l_ubgb_elemente.p_lbl_text = "Verweis";
            cls_statics.p_eigenschaften.p_dummy = "external_document_location";
            l_ubgb_elemente.p_row_zaehler = l_zaehler;
            l_uc_text = null;
            l_uc_text = pr_f_lbl_uc_textbox_text_erstellen(l_ubgb_elemente);
            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(l_uc_text, true);

            l_ubgb_elemente = null;
            l_uc_text = null;
        }
        /// <summary>
        /// Fills the note dialog with a heading, a combo of ZUGFeRD SubjectCodes in row 1 and a
        /// required note text in row 2. It then shrinks the dialog, fixes that size as its minimum
        /// and sets the status line.
        /// </summary>
        private void pr_v_rechnung_erstellen_bemerkungen()
        {
            /***********************************************************
             * 
             *                                           29.04.2020
            *********************************************************** */
            cls_startwerte.p_v_default();
            cls_uebergabe_elemente l_ubgb_elemente = null;
            ns_bits_controls.uc_textbox_text l_uc_text = null;
            ns_bits_controls.uc_cob_liste l_uc_cob_liste = null;
            string l_key = null;

            int l_zaehler = 0;
            int l_i = 0;

            pr_frm_dgv_zeile.tlp_elemente.ColumnCount = 2;
            pr_frm_dgv_zeile.tlp_elemente.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));

            cls_statics.p_eigenschaften.p_dummy = "Bei Änderungen an der Anzahl der Werte im 'frm_dgv_zeile' hier aendern.";
            // Here there is one heading row and two field rows, 1 + 2 = 3, so the loop adds 2
            // RowStyles.
            pr_frm_dgv_zeile.tlp_elemente.RowCount = 3;

            for (l_i = 1; l_i < pr_frm_dgv_zeile.tlp_elemente.RowCount; l_i++)
            {
                pr_frm_dgv_zeile.tlp_elemente.RowStyles.Add(new RowStyle());
            }

            l_i = 0;
            l_zaehler = 0;
            pr_f_tabpage_ueberschrift(pr_frm_dgv_zeile.tlp_elemente, "Bemerkungen", l_zaehler);

            l_zaehler++;
            l_key = string.Empty;
            l_key = "kennung";
            l_ubgb_elemente = null;
            l_ubgb_elemente = new cls_uebergabe_elemente();
            // The combo needs p_form and p_enum_typ. It is registered under
            // cls_BG_01_INVOICE_NOTE, the same key given as p_bg_name, so it can be found under
            // that name in p_liste_aller_uc_cob_liste.
            l_ubgb_elemente.p_form = pr_frm_dgv_zeile;
            l_ubgb_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            l_ubgb_elemente.p_binding_objekt = null;
            l_ubgb_elemente.p_enum_typ = typeof(s2industries.ZUGFeRD.SubjectCodes);
            l_ubgb_elemente.p_binding_variablenname = l_key;
            l_ubgb_elemente.p_lbl_text = "Kennung";
            cls_statics.p_eigenschaften.p_dummy = "subject_code";
            l_ubgb_elemente.p_row_zaehler = l_zaehler;
            l_ubgb_elemente.p_bg_name = "cls_BG_01_INVOICE_NOTE";
            l_uc_cob_liste = null;
            l_uc_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(l_ubgb_elemente);
            pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_v_add(l_uc_cob_liste, "cls_BG_01_INVOICE_NOTE", true);
            // This is set after creation and shows six entries before the list scrolls.
            l_uc_cob_liste.p_max_anz_angezeite_items = 6;  // default werden nur 6 ComboBox-Items angezeigt, der rest muß scrollen
            // Clearing the text leaves the combo's text box empty rather than preselecting a
            // subject code, unlike the country combo, which shows the enum default.
            l_uc_cob_liste.p_textbox.Text = null;

            l_zaehler++;
            l_key = string.Empty;
            l_key = "bemerkung";
            l_ubgb_elemente = null;
            l_ubgb_elemente = new cls_uebergabe_elemente();
            l_ubgb_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            l_ubgb_elemente.p_binding_objekt = null;
            l_ubgb_elemente.p_binding_variablenname = l_key;
            // The asterisk marks the note as required; the status line set below explains the
            // sign.
            l_ubgb_elemente.p_lbl_text = string.Format("Bemerkung{0}", " *");
            cls_statics.p_eigenschaften.p_dummy = "note";
            l_ubgb_elemente.p_row_zaehler = l_zaehler;
            l_uc_text = null;
            l_uc_text = pr_f_lbl_uc_textbox_text_erstellen(l_ubgb_elemente);
            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(l_uc_text, true);


            /****************************************
             * special für Controls
             **************************************** */
            pr_frm_dgv_zeile.Height = pr_frm_dgv_zeile.Height - 80;
            // MinimumSize takes the size after the 80-pixel reduction above, so the dialog can be
            // enlarged but never made smaller than that. Setting the minimum before the reduction
            // would have blocked the shrink, since a form keeps to its MinimumSize.
            pr_frm_dgv_zeile.MinimumSize = new System.Drawing.Size(pr_frm_dgv_zeile.Width, pr_frm_dgv_zeile.Height);
            // This explains the asterisk shown on required labels in this dialog.
            pr_frm_dgv_zeile.p_lbl_statuszeile.Text = "* Pflichtfeld";

            l_ubgb_elemente = null;
            l_uc_text = null;
            l_uc_cob_liste = null;
        }
    }
}
