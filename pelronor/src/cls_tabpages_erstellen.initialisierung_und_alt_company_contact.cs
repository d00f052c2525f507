/*
 * Builds the seller and buyer company page, the contact page and the postal-address rows as
 * TabPages, each holding a two-column TableLayoutPanel. Every method first runs a one-pass check
 * block; a failed check goes through cls_stop.p_f_err into the shared flag
 * cls_statics.p_eigenschaften.p_stop, and controls are built only while that flag is clear. Each
 * field is described by a fresh cls_uebergabe_elemente: panel, row, label, form-data object and
 * property, and the matching object and property of the invoice document p_zgf_neu. That
 * description goes to pr_f_lbl_uc_textbox_text_erstellen, and the returned control is registered
 * in the parent form. The company page hands the address rows to a postal-address builder, which
 * takes the current row and returns the last row it filled. Finished pages and panels are written
 * back into the tree node's cls_tn_tp_tag.
 */
using PdfSharp;
using s2industries.ZUGFeRD;
using System;
using System.Windows.Forms;

namespace pelronor
{
    internal partial class cls_tabpages_erstellen
    {
        #region Initialisierung

        /// <summary>
        /// das übergeordnete Fenster
        /// </summary>
        private frm_rechnung_erstellen pr_frm_rechnung_erstellen_03
        { get; set; } = null;

        /// <summary>
        /// das übergeordnete Fenster
        /// </summary>
        private frm_dgv_zeile pr_frm_dgv_zeile
        { get; set; } = null;



        /// <summary>
        /// Both windows are optional. A null argument leaves the matching property at its initial
        /// null, so later code that reaches pr_frm_rechnung_erstellen_03 needs the invoice window
        /// to have been passed.
        /// </summary>
        internal cls_tabpages_erstellen(frm_rechnung_erstellen l_frm_rechnung_erstellen_03, frm_dgv_zeile l_frm_dgv_zeile)
        {
            if (l_frm_rechnung_erstellen_03 != null)
            {
                pr_frm_rechnung_erstellen_03 = l_frm_rechnung_erstellen_03;
            }

            if (l_frm_dgv_zeile != null)
            {
                pr_frm_dgv_zeile = l_frm_dgv_zeile;
            }
        }
        #endregion Initialisierung




        /// <summary>
        /// erzeugt eine tabpage für 
        /// cls_BG_04_SELLER
        /// cls_BG_07_BUYER
        /// die tabpage und das TableLayoutPanel werden im tag des knotens vom Typ
        /// cls_tn_tp_tag
        /// eingetragen
        /// das tab ist dabei wie folgt aufgebaut
        /// linke Spalte außen.............Überschrift wird in der nächsteh spalte eingetragen
        ///  Name*........................uc_textbox
        ///  trading_name.................uc_textbox
        ///  "Straße"......................uc_textbox
        ///  "Adresszeile 2"...............uc_textbox
        ///  "Adresszeile 3"...............uc_textbox
        ///  "PLZ*"........................uc_textbox
        ///  "Ort*"........................uc_textbox
        ///  "Unterverwaltung des Landes"..uc_textbox
        ///  "Land*".......................uc_combobox
        ///  "E-Mail*".....................uc_textbox
        ///  vat_identifier*...............uc_textbox
        ///  tax_registration_identifier...uc_textbox (nur Seller)
        ///  legal_registration_identifier.uc_textbox
        ///  additional_legal_information..uc_textbox
        /// </summary>
        private TabPage alt_pr_f_tabpage_elemente_erstellen_company(TreeNode l_treenode, object l_binding_objekt, string l_ueberschrift)
        {
            #region Initialisierung

            // Builds the company page for a seller or buyer. l_treenode must carry a cls_tn_tp_tag
            // with a tab page name, and l_binding_objekt must be a cls_BG_04_SELLER or
            // cls_BG_07_BUYER. The method returns the new page, or null when a check stops it
            // before the page is created.
            cls_startwerte.p_v_default();
            
            cls_BG_04_SELLER l_cls_BG_04_SELLER = null;
            cls_BG_07_BUYER l_cls_BG_07_BUYER = null;
            cls_BG_99_COMPANY l_cls_BG_99_COMPANY = null;

            cls_party_uebergabe l_cls_party_uebergabe = null;

            cls_uebergabe_elemente l_clsuebergabe_elemente = null;

            ns_bits_controls.uc_textbox_text l_uc_textbox_text = null;

            cls_tn_tp_tag l_cls_tn_tp_tag = null;

            s2industries.ZUGFeRD.LegalOrganization l_legal_organization = null;
            s2industries.ZUGFeRD.GlobalID l_s2i_globalid = null;

            System.Type l_type = null;
            TableLayoutPanel l_tlp = null;

            string l_tabpage_name = string.Empty;

            TabPage l_geteilte_tabseiten = null;

            int l_row_count = 0;
            int l_i = 0;

            byte l_marke_01 = 0;
            byte l_marke_02 = 0;
            byte l_marke_03 = 0;
            #endregion Initialisierung




            #region Vorarbeiten

            // The result starts as null, so every early break returns null and the caller gets no
            // half-built page.
            l_geteilte_tabseiten = null;
            l_marke_01 = 1;
            l_marke_02 = 1;
            // This loop runs exactly once. Both marks are 1, the body runs, then l_marke_02
            // becomes 2 and the condition fails. Its only purpose is to let each failed check
            // leave through break.
            for (; l_marke_02 == l_marke_01; l_marke_02++)
            {
                // l_i counts the checks, so each failure reports its own number: the null node
                // reports 1 and the null binding object reports 2.
                l_i++;
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_i));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                l_i++;
                if (l_binding_objekt == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_i));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            l_marke_02 = 0;

            // A set stop flag turns l_marke_01 to 0, so the building loop below, which needs
            // l_marke_03 (1) to equal l_marke_01, does not run at all.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                l_marke_01 = 0;
            }

            l_marke_03 = 1;
            // This is the same one-pass pattern. With l_marke_01 at 1 the body runs once, and any
            // break inside skips straight to the cleanup.
            for (; l_marke_03 == l_marke_01; l_marke_03++)
            {
                // The per-type references are cleared first. For a seller only the seller
                // variables get set, and the buyer ones stay null, which later picks the seller
                // branch of the field rows.
                l_cls_BG_04_SELLER = null;
                l_cls_BG_07_BUYER = null;
                l_cls_BG_99_COMPANY = null;
                l_cls_party_uebergabe = null;

                l_type = null;
                // The type is compared exactly with typeof, not with "is". A subclass of seller or
                // buyer matches neither branch.
                l_type = l_binding_objekt.GetType();

                if (l_type == typeof(cls_BG_04_SELLER))
                {
                    l_cls_BG_04_SELLER = (cls_BG_04_SELLER)l_binding_objekt;
                    // The same object is also kept as cls_BG_99_COMPANY. The shared fields (name,
                    // trading name, address, identifiers) bind through this base view, whichever
                    // party it is.
                    l_cls_BG_99_COMPANY = (cls_BG_99_COMPANY)l_binding_objekt;

                    // Seller in der zugferd_date erstellen, falls er noch nicht existiert, damit die UI-Elemente direkt an die Properties
                    // der zugferd_date gebunden werden können, und nicht erst auf die Erstellung der Rechnung im Hintergrund gewartet werden muss
                    if (pr_frm_rechnung_erstellen_03.p_zgf_neu.Seller == null)
                    {
                        // The new Party is stored in p_zgf_neu before any binding. The controls
                        // created below then bind to the same instance the invoice document holds.
                        pr_frm_rechnung_erstellen_03.p_zgf_neu.Seller = new s2industries.ZUGFeRD.Party();
                    }

                    // The wrapper carries the document party plus the form-data type. The
                    // postal-address builder later reads p_BG_typ to choose its tree-view labels
                    // and its combobox key.
                    l_cls_party_uebergabe = new cls_party_uebergabe(pr_frm_rechnung_erstellen_03.p_zgf_neu.Seller, typeof(cls_BG_04_SELLER));
                    l_cls_party_uebergabe.p_BG_typ = typeof(cls_BG_04_SELLER);
                }
                else if (l_type == typeof(cls_BG_07_BUYER))
                {
                    l_cls_BG_07_BUYER = (cls_BG_07_BUYER)l_binding_objekt;
                    l_cls_BG_99_COMPANY = (cls_BG_99_COMPANY)l_binding_objekt;

                    // p_zgf_neu.Buyer erstellen, falls er noch nicht existiert, damit die UI-Elemente direkt an die Properties der zugferd_date gebunden werden können, 
                    // und nicht erst auf die Erstellung der Rechnung im Hintergrund gewartet werden muss
                    if (pr_frm_rechnung_erstellen_03.p_zgf_neu.Buyer == null)
                    {
                        pr_frm_rechnung_erstellen_03.p_zgf_neu.Buyer = new s2industries.ZUGFeRD.Party();
                    }

                    l_cls_party_uebergabe = new cls_party_uebergabe(pr_frm_rechnung_erstellen_03.p_zgf_neu.Buyer, typeof(cls_BG_07_BUYER));
                    l_cls_party_uebergabe.p_BG_typ = typeof(cls_BG_07_BUYER);
                }

                l_cls_tn_tp_tag = null;
                l_tabpage_name = string.Empty;
                // Only a tag of exactly type cls_tn_tp_tag supplies the page name. A tag of
                // another type leaves the name empty, and the empty-name check below stops the
                // method.
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_cls_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name = l_cls_tn_tp_tag.p_tabpage_name;
                }

                l_i++;
                // Continuing the counter, a missing tag reports 3 and an empty page name reports
                // 4.
                if (l_treenode.Tag == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_i));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }


                l_i++;
                if (string.IsNullOrEmpty(l_tabpage_name))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_i));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                #endregion Vorarbeiten


                #region Erstellung der Tabpages

                // https://learn.microsoft.com/de-de/dotnet/api/system.windows.forms.tabpage?view=windowsdesktop-10.0

                #region TabPage
                l_geteilte_tabseiten = null;
                l_geteilte_tabseiten = new System.Windows.Forms.TabPage();
                #endregion TabPage


                #region TableLayoutPanel
                l_tlp = null;
                // The panel takes the page name from the tag, is docked to the top and is placed
                // in the new tab page. The page gets the same name right after.
                l_tlp = pr_f_tlp_erstellen(l_tabpage_name, null, System.Windows.Forms.DockStyle.Top);
                pr_v_tlp_in_panel(l_geteilte_tabseiten, l_tlp, System.Windows.Forms.DockStyle.Top);

                l_geteilte_tabseiten.Name = l_tabpage_name;

                // The first column sizes to its widest label, and the second column takes all the
                // remaining width for the input controls.
                l_tlp.ColumnCount = 2;
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

                l_tlp.RowCount = 16;   // 15 zzgl. für ComboBox CountryCode

                // ersten Zeilenstyle
                for (l_i = 1; l_i < l_tlp.RowCount; l_i++)
                {
                    l_tlp.RowStyles.Add(new RowStyle());
                }

                // The counter is reset because it no longer holds the check number once the row
                // loop has used it.
                l_i = 0;

                // letzte Zeilenstyle
                l_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

                l_tlp.AutoScroll = true;
                #endregion TableLayoutPanel


                #region elemente im TableLayoutPanel erstellen
                // Rows are placed by index. The convention is to increment l_row_count before each
                // new field, because a helper leaves it on the last row it filled. The heading
                // takes row 0 and the name takes row 1.
                l_row_count = 0;

                // Überschrift
                pr_f_tabpage_ueberschrift(l_tlp, l_ueberschrift, l_row_count);
                l_row_count++;


                l_clsuebergabe_elemente = null;
                l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                l_clsuebergabe_elemente.p_tlp = l_tlp;
                l_clsuebergabe_elemente.p_binding_objekt = l_cls_BG_99_COMPANY;
                l_clsuebergabe_elemente.p_zgf_binding_objekt = l_cls_party_uebergabe;
                l_clsuebergabe_elemente.p_binding_variablenname = nameof(cls_BG_99_COMPANY.name);
                l_clsuebergabe_elemente.p_lbl_text = "Name *";
                // The property name is also written into the shared p_dummy before the control is
                // created.
                cls_statics.p_eigenschaften.p_dummy = nameof(cls_BG_99_COMPANY.name);
                l_clsuebergabe_elemente.p_zgf_binding_variablenname = nameof(l_cls_party_uebergabe.p_zgf_party.Name);
                l_clsuebergabe_elemente.p_row_zaehler = l_row_count;

                l_uc_textbox_text = null;
                l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_clsuebergabe_elemente);
                // Every text control created on this page goes into the invoice window's
                // collection p_dic_aller_uc_textbox_text.
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);

                l_row_count++;


                // Trading Name
                l_legal_organization = null;
                // The trading name lives on the party's SpecifiedLegalOrganization. When it is
                // missing, a new one is attached to the party and read back, so the control binds
                // to the very object the document holds.
                l_legal_organization = l_cls_party_uebergabe.p_zgf_party.SpecifiedLegalOrganization;
                if (l_legal_organization == null)
                {
                    l_legal_organization = new s2industries.ZUGFeRD.LegalOrganization();
                    l_cls_party_uebergabe.p_zgf_party.SpecifiedLegalOrganization = l_legal_organization;
                    l_legal_organization = l_cls_party_uebergabe.p_zgf_party.SpecifiedLegalOrganization;
                }

                l_clsuebergabe_elemente = null;
                l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                l_clsuebergabe_elemente.p_tlp = l_tlp;
                l_clsuebergabe_elemente.p_binding_objekt = l_cls_BG_99_COMPANY;
                l_clsuebergabe_elemente.p_zgf_binding_objekt = l_legal_organization;
                l_clsuebergabe_elemente.p_binding_variablenname = nameof(l_cls_BG_04_SELLER.trading_name);
                // The label text is read from the tree view's seller node for both party types.
                // That node and its trading_name child must exist, or the indexer returns null and
                // .Text fails.
                l_clsuebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_04_SELLER"].Nodes[nameof(l_cls_BG_04_SELLER.trading_name)].Text;
                l_clsuebergabe_elemente.p_zgf_binding_variablenname = nameof(l_legal_organization.TradingBusinessName);
                l_clsuebergabe_elemente.p_row_zaehler = l_row_count;

                l_uc_textbox_text = null;
                l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_clsuebergabe_elemente);

                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);



                #region Postanschrift
                // The trading name sits on row 2, and the counter is not incremented after it. The
                // postal builder increments before its first row, so with 2 passed in the street
                // lands on row 3 and the country on row 9, which is returned.
                if (l_cls_BG_04_SELLER != null)
                {
                    l_row_count = pr_f_tabpage_elemente_erstellen_postal_adress(l_tlp, l_cls_BG_99_COMPANY.BG_POSTAL_ADDRESS, l_row_count, l_cls_party_uebergabe);





                    // The address builder returned the country row (9), so this increment moves
                    // the e-mail to row 10. For a seller the rows then run VAT 11, tax
                    // registration 12, legal registration 13 and additional information 14: 15
                    // filled rows plus the stretching row, matching RowCount 16.
                    l_row_count++;

                    l_clsuebergabe_elemente = null;
                    l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                    l_clsuebergabe_elemente.p_tlp = l_tlp;
                    l_clsuebergabe_elemente.p_binding_objekt = l_cls_BG_99_COMPANY;
                    // Only the form-data object is passed here. The document-side object is null
                    // for this field.
                    l_clsuebergabe_elemente.p_zgf_binding_objekt = null;
                    l_clsuebergabe_elemente.p_binding_variablenname = nameof(l_cls_BG_04_SELLER.electronic_address);
                    l_clsuebergabe_elemente.p_lbl_text = "E-Mail *";
                    l_clsuebergabe_elemente.p_zgf_binding_variablenname = nameof(l_cls_party_uebergabe.p_zgf_party.URIID);
                    l_clsuebergabe_elemente.p_row_zaehler = l_row_count;

                    l_uc_textbox_text = null;
                    l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_clsuebergabe_elemente);
                    pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);

                    l_row_count++;

                    l_clsuebergabe_elemente = null;
                    l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                    l_clsuebergabe_elemente.p_tlp = l_tlp;
                    l_clsuebergabe_elemente.p_binding_objekt = l_cls_BG_99_COMPANY;
                    l_clsuebergabe_elemente.p_zgf_binding_objekt = null;
                    l_clsuebergabe_elemente.p_binding_variablenname = nameof(l_cls_BG_04_SELLER.vat_identifier);
                    // The appended " *" marks the VAT identifier as required in the label, as the
                    // hard-coded labels do for name, e-mail, postcode, city and country.
                    l_clsuebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_04_SELLER"].Nodes[nameof(l_cls_BG_04_SELLER.vat_identifier)].Text + " *";
                    l_clsuebergabe_elemente.p_zgf_binding_variablenname = string.Empty;
                    l_clsuebergabe_elemente.p_row_zaehler = l_row_count;

                    l_uc_textbox_text = null;
                    l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_clsuebergabe_elemente);
                    pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);



                    l_row_count++;

                    l_clsuebergabe_elemente = null;
                    l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                    l_clsuebergabe_elemente.p_tlp = l_tlp;
                    l_clsuebergabe_elemente.p_binding_objekt = l_cls_BG_99_COMPANY;
                    l_clsuebergabe_elemente.p_zgf_binding_objekt = null;
                    l_clsuebergabe_elemente.p_binding_variablenname = nameof(l_cls_BG_04_SELLER.tax_registration_identifier);
                    l_clsuebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_04_SELLER"].Nodes[nameof(l_cls_BG_04_SELLER.tax_registration_identifier)].Text;
                    l_clsuebergabe_elemente.p_zgf_binding_variablenname = string.Empty;
                    l_clsuebergabe_elemente.p_row_zaehler = l_row_count;

                    l_uc_textbox_text = null;
                    l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_clsuebergabe_elemente);
                    pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);



                    l_row_count++;

                    // The legal registration identifier binds to the ID of the party's GlobalID. A
                    // missing GlobalID is created, attached and read back, so the binding targets
                    // the document's own instance.
                    l_s2i_globalid = null;
                    l_s2i_globalid = l_cls_party_uebergabe.p_zgf_party.ID;
                    if (l_s2i_globalid == null)
                    {
                        l_s2i_globalid = new s2industries.ZUGFeRD.GlobalID();
                        l_cls_party_uebergabe.p_zgf_party.ID = l_s2i_globalid;
                        l_s2i_globalid = l_cls_party_uebergabe.p_zgf_party.ID;
                    }

                    l_clsuebergabe_elemente = null;
                    l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                    l_clsuebergabe_elemente.p_tlp = l_tlp;
                    l_clsuebergabe_elemente.p_binding_objekt = l_cls_BG_99_COMPANY;
                    l_clsuebergabe_elemente.p_zgf_binding_objekt = l_s2i_globalid;
                    l_clsuebergabe_elemente.p_binding_variablenname = nameof(l_cls_BG_04_SELLER.legal_registration_identifier);
                    l_clsuebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_04_SELLER"].Nodes[nameof(l_cls_BG_04_SELLER.legal_registration_identifier)].Text;
                    l_clsuebergabe_elemente.p_zgf_binding_variablenname = nameof(l_s2i_globalid.ID);
                    l_clsuebergabe_elemente.p_row_zaehler = l_row_count;

                    l_uc_textbox_text = null;
                    l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_clsuebergabe_elemente);
                    pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);
                }
                else if (l_cls_BG_07_BUYER != null)
                {
                    // Buyer rows follow the same order but without a tax registration row. E-mail
                    // is row 10, VAT 11, legal registration 12 and additional information 13,
                    // which leaves one auto row unused before the stretching row.
                    l_row_count = pr_f_tabpage_elemente_erstellen_postal_adress(l_tlp, l_cls_BG_99_COMPANY.BG_POSTAL_ADDRESS, l_row_count, l_cls_party_uebergabe);

                    l_row_count++;

                    l_clsuebergabe_elemente = null;
                    l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                    l_clsuebergabe_elemente.p_tlp = l_tlp;
                    l_clsuebergabe_elemente.p_binding_objekt = l_cls_BG_99_COMPANY;
                    l_clsuebergabe_elemente.p_zgf_binding_objekt = null;
                    l_clsuebergabe_elemente.p_binding_variablenname = nameof(l_cls_BG_07_BUYER.electronic_address);
                    l_clsuebergabe_elemente.p_lbl_text = "E-Mail *";
                    l_clsuebergabe_elemente.p_zgf_binding_variablenname = nameof(l_cls_party_uebergabe.p_zgf_party.URIID);
                    l_clsuebergabe_elemente.p_row_zaehler = l_row_count;

                    l_uc_textbox_text = null;
                    l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_clsuebergabe_elemente);
                    pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);

                    l_row_count++;
                    l_clsuebergabe_elemente = null;
                    l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                    l_clsuebergabe_elemente.p_tlp = l_tlp;
                    l_clsuebergabe_elemente.p_binding_objekt = l_cls_BG_99_COMPANY;
                    l_clsuebergabe_elemente.p_zgf_binding_objekt = null;
                    l_clsuebergabe_elemente.p_binding_variablenname = nameof(l_cls_BG_07_BUYER.vat_identifier);
                    l_clsuebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_07_BUYER"].Nodes[nameof(l_cls_BG_07_BUYER.vat_identifier)].Text + " *";
                    l_clsuebergabe_elemente.p_zgf_binding_variablenname = string.Empty;
                    l_clsuebergabe_elemente.p_row_zaehler = l_row_count;

                    l_uc_textbox_text = null;
                    l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_clsuebergabe_elemente);
                    pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);

                    l_row_count++;
                    l_clsuebergabe_elemente = null;
                    l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                    l_clsuebergabe_elemente.p_tlp = l_tlp;
                    l_clsuebergabe_elemente.p_binding_objekt = l_cls_BG_99_COMPANY;
                    // This row binds to the form data only. The document-side property name is
                    // empty and no document object is assigned.
                    l_clsuebergabe_elemente.p_binding_variablenname = nameof(l_cls_BG_07_BUYER.legal_registration_identifier);
                    l_clsuebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_07_BUYER"].Nodes[nameof(l_cls_BG_07_BUYER.legal_registration_identifier)].Text;
                    l_clsuebergabe_elemente.p_zgf_binding_variablenname = string.Empty;
                    l_clsuebergabe_elemente.p_row_zaehler = l_row_count;

                    l_uc_textbox_text = null;
                    l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_clsuebergabe_elemente);
                    pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);
                }
                #endregion Postanschrift



                // 2026/04/19 BG-04-23 noch nicht im ZGF :-( 
                l_row_count++;

                l_clsuebergabe_elemente = null;
                l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                l_clsuebergabe_elemente.p_tlp = l_tlp;
                l_clsuebergabe_elemente.p_binding_objekt = l_cls_BG_99_COMPANY;
                // The property name is given as a literal string, not through nameof, so renaming
                // the property on the form-data class does not update this binding.
                l_clsuebergabe_elemente.p_binding_variablenname = "additional_legal_information";
                // As with the trading name, the label comes from the seller node's child for both
                // seller and buyer.
                l_clsuebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_04_SELLER"].Nodes["additional_legal_information"].Text;
                l_clsuebergabe_elemente.p_zgf_binding_variablenname = string.Empty;
                l_clsuebergabe_elemente.p_row_zaehler = l_row_count;

                l_uc_textbox_text = null;
                l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_clsuebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);

                #endregion elemente im TableLayoutPanel erstellen

                #endregion Erstellung der Tabpages






                #region Eigenschaften

                // The page and panel are stored in the node's tag, so code holding the tree node
                // can reach the built controls.
                l_cls_tn_tp_tag.p_tabpage = l_geteilte_tabseiten;
                l_cls_tn_tp_tag.p_tlp = l_tlp;

                #endregion Eigenschaften
            }
            l_marke_03 = 0;


            #region Aufräumen

            // The panel exists only if the building loop got past its checks. ResumeLayout(false)
            // re-enables layout without an immediate pass, and PerformLayout then lays out all
            // rows once.
            if (l_tlp != null)
            {
                l_tlp.ResumeLayout(false);
                l_tlp.PerformLayout();
            }

            #endregion Aufräumen





            l_cls_BG_04_SELLER = null;
            l_cls_BG_07_BUYER = null;
            l_cls_BG_99_COMPANY = null;
            l_cls_party_uebergabe = null;


            l_uc_textbox_text = null;

            l_legal_organization = null;
            l_s2i_globalid = null;

            l_cls_tn_tp_tag = null;
            l_clsuebergabe_elemente = null;

            l_type = null;
            l_tlp = null;

            return l_geteilte_tabseiten;
        }






        /// <summary>
        /// erzeugt eine tabpage für 
        /// cls_BG_04_SELLER
        /// cls_BG_07_BUYER
        /// Contact (cls_BG_06_SELLER_CONTACT  cls_BG_09_BUYER_CONTACT)
        /// mit Name, Telefon und E-Mail des Kontakts
        /// </summary>
        private TabPage alt_pr_f_tabpage_elemente_erstellen_contact(TreeNode l_treenode, object l_binding_objekt, string l_ueberschrift)
        {
            #region Initialisierung

            // Builds the contact page (name, phone, e-mail) for the seller or buyer contact. Only
            // the tree node is checked up front. The page name comes from its cls_tn_tp_tag, and
            // the result is null when a check stops the method early.
            cls_startwerte.p_v_default();

            cls_BG_04_SELLER l_cls_BG_04_SELLER = null;
            cls_BG_07_BUYER l_cls_BG_07_BUYER = null;

            cls_BG_99_CONTACT l_cls_BG_99_CONTACT = null;
            s2industries.ZUGFeRD.Contact l_zgf_contact = null;

            cls_uebergabe_elemente l_clsuebergabe_elemente = null;

            ns_bits_controls.uc_textbox_text l_uc_textbox_text = null;

            cls_tn_tp_tag l_cls_tn_tp_tag = null;


            string l_zzgf_node_name = string.Empty;
            System.Type l_type = null;
            TableLayoutPanel l_tlp = null;

            string l_tabpage_name = string.Empty;

            TabPage l_geteilte_tabseiten = null;

            int l_row_count = 0;
            int l_i = 0;

            byte l_marke_01 = 0;
            byte l_marke_02 = 0;
            byte l_marke_03 = 0;
            #endregion Initialisierung




            #region Vorarbeiten

            l_geteilte_tabseiten = null;
            l_marke_01 = 1;
            l_marke_02 = 1;
            // This is a one-pass check loop as on the company page, with a single check: a null
            // node reports 1.
            for (; l_marke_02 == l_marke_01; l_marke_02++)
            {
                l_i++;
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_i));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            l_marke_02 = 0;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                l_marke_01 = 0;
            }

            l_marke_03 = 1;
            for (; l_marke_03 == l_marke_01; l_marke_03++)
            {
                l_cls_BG_04_SELLER = null;
                l_cls_BG_07_BUYER = null;

                l_cls_BG_99_CONTACT = null;
                l_zgf_contact = null;

                l_zzgf_node_name = string.Empty;
                l_type = null;
                // The type decides three things: which contact group of the form data is bound
                // (BG_CONTACT of seller or buyer), which contact of the document is bound, and
                // under which tree-view node the labels are looked up.
                l_type = l_binding_objekt.GetType();

                if (l_type == typeof(cls_BG_04_SELLER))
                {
                    l_cls_BG_04_SELLER = (cls_BG_04_SELLER)l_binding_objekt;
                    l_cls_BG_99_CONTACT = l_cls_BG_04_SELLER.BG_CONTACT;

                    // Unlike the company page, the document contact is taken as it stands and not
                    // created when absent. Whatever SellerContact holds is used as the
                    // document-side binding object.
                    l_zgf_contact = pr_frm_rechnung_erstellen_03.p_zgf_neu.SellerContact;

                    l_zzgf_node_name = "cls_BG_06_SELLER_CONTACT";
                    
                }
                else if (l_type == typeof(cls_BG_07_BUYER))
                {
                    l_cls_BG_07_BUYER = (cls_BG_07_BUYER)l_binding_objekt;
                    l_cls_BG_99_CONTACT = l_cls_BG_07_BUYER.BG_CONTACT;

                    l_zgf_contact = pr_frm_rechnung_erstellen_03.p_zgf_neu.BuyerContact;
                    l_zzgf_node_name = "cls_BG_09_BUYER_CONTACT";
                }

                l_cls_tn_tp_tag = null;
                l_tabpage_name = string.Empty;
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_cls_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name = l_cls_tn_tp_tag.p_tabpage_name;
                }

                l_i++;
                // A missing tag reports 2 and an empty page name reports 3.
                if (l_treenode.Tag == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_i));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }


                l_i++;
                if (string.IsNullOrEmpty(l_tabpage_name))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_i));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                #endregion Vorarbeiten


                #region Erstellung der Tabpages

                // https://learn.microsoft.com/de-de/dotnet/api/system.windows.forms.tabpage?view=windowsdesktop-10.0

                #region TabPage
                l_geteilte_tabseiten = null;
                l_geteilte_tabseiten = new System.Windows.Forms.TabPage();
                #endregion TabPage


                #region TableLayoutPanel
                l_tlp = null;
                l_tlp = pr_f_tlp_erstellen(l_tabpage_name, null, System.Windows.Forms.DockStyle.Top);
                pr_v_tlp_in_panel(l_geteilte_tabseiten, l_tlp, System.Windows.Forms.DockStyle.Top);

                l_geteilte_tabseiten.Name = l_tabpage_name;

                l_tlp.ColumnCount = 2;
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

                // RowCount 5 gives 4 auto rows plus the stretching row. The heading takes row 0,
                // name 1, phone 2 and e-mail 3.
                l_tlp.RowCount = 5;

                // ersten Zeilenstyle
                for (l_i = 1; l_i < l_tlp.RowCount; l_i++)
                {
                    l_tlp.RowStyles.Add(new RowStyle());
                }

                l_i = 0;

                // letzte Zeilenstyle
                l_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));



                #endregion TableLayoutPanel


                #region elemente im TableLayoutPanel erstellen
                l_row_count = 0;

                // Überschrift
                pr_f_tabpage_ueberschrift(l_tlp, l_ueberschrift, l_row_count);
                l_row_count++;


                l_clsuebergabe_elemente = null;
                l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                l_clsuebergabe_elemente.p_tlp = l_tlp;
                l_clsuebergabe_elemente.p_binding_objekt = l_cls_BG_99_CONTACT;
                l_clsuebergabe_elemente.p_zgf_binding_objekt = l_zgf_contact;
                l_clsuebergabe_elemente.p_binding_variablenname = nameof(l_cls_BG_99_CONTACT.point);
                l_clsuebergabe_elemente.p_lbl_text = "Name";
                l_clsuebergabe_elemente.p_zgf_binding_variablenname = nameof(l_zgf_contact.Name);
                l_clsuebergabe_elemente.p_row_zaehler = l_row_count;

                l_uc_textbox_text = null;
                l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_clsuebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);

                l_row_count++;

                l_clsuebergabe_elemente = null;
                l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                l_clsuebergabe_elemente.p_tlp = l_tlp;
                l_clsuebergabe_elemente.p_binding_objekt = l_cls_BG_99_CONTACT;
                l_clsuebergabe_elemente.p_zgf_binding_objekt = l_zgf_contact;
                l_clsuebergabe_elemente.p_binding_variablenname = nameof(l_cls_BG_99_CONTACT.telephone_number);
                // The label is looked up under the contact node chosen above, so the tree view
                // must have that node with a telephone_number child.
                l_clsuebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes[l_zzgf_node_name].Nodes[nameof(l_cls_BG_99_CONTACT.telephone_number)].Text;
                l_clsuebergabe_elemente.p_zgf_binding_variablenname = nameof(l_zgf_contact.PhoneNo);
                l_clsuebergabe_elemente.p_row_zaehler = l_row_count;

                l_uc_textbox_text = null;
                l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_clsuebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);

                l_row_count++;

                l_clsuebergabe_elemente = null;
                l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                l_clsuebergabe_elemente.p_tlp = l_tlp;
                l_clsuebergabe_elemente.p_binding_objekt = l_cls_BG_99_CONTACT;
                l_clsuebergabe_elemente.p_zgf_binding_objekt = l_zgf_contact;
                l_clsuebergabe_elemente.p_binding_variablenname = nameof(l_cls_BG_99_CONTACT.email_address);
                l_clsuebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes[l_zzgf_node_name].Nodes[nameof(l_cls_BG_99_CONTACT.email_address)].Text;
                l_clsuebergabe_elemente.p_zgf_binding_variablenname = nameof(l_zgf_contact.EmailAddress);
                l_clsuebergabe_elemente.p_row_zaehler = l_row_count;

                l_uc_textbox_text = null;
                l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_clsuebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);
                #endregion elemente im TableLayoutPanel erstellen

                #endregion Erstellung der Tabpages






                #region Eigenschaften

                // Besides page and panel, the contact page also stores the node itself in the tag.
                l_cls_tn_tp_tag.p_tabpage = l_geteilte_tabseiten;
                l_cls_tn_tp_tag.p_tlp = l_tlp;
                l_cls_tn_tp_tag.p_treenode = l_treenode;

                #endregion Eigenschaften
            }
            l_marke_03 = 0;


            #region Aufräumen

            // The same layout finish as the company page, skipped when the checks stopped the
            // method before the panel was made.
            if (l_tlp != null)
            {
                l_tlp.ResumeLayout(false);
                l_tlp.PerformLayout();
            }

            #endregion Aufräumen





            l_cls_BG_04_SELLER = null;
            l_cls_BG_07_BUYER = null;
            l_cls_BG_99_CONTACT = null;


            l_uc_textbox_text = null;

            l_cls_tn_tp_tag = null;
            l_clsuebergabe_elemente = null;

            l_type = null;
            l_tlp = null;
            
            return l_geteilte_tabseiten;
        }

        private int alt_pr_f_tabpage_elemente_erstellen_postal_adress(TableLayoutPanel l_tlp,
            object l_binding_objekt,
            int l_zhl_01,
            cls_party_uebergabe l_party_uebergabe)
        {
            #region Initialisierung

            cls_startwerte.p_v_default();

            cls_uebergabe_elemente l_clsuebergabe_elemente = null;

            ns_bits_controls.uc_textbox_text l_uc_textbox_text = null;
            ns_bits_controls.uc_cob_liste l_cob_liste_erstellen = null;

            string l_typ_country_name = string.Empty;
            string l_bg_typ_name = string.Empty;
            string l_zzgf_node_name = string.Empty;
            

            int l_i = 0;

            byte l_marke_01 = 0;
            byte l_marke_02 = 0;
            byte l_marke_03 = 0;
            #endregion Initialisierung




            #region Vorarbeiten
            l_marke_01 = 1;
            l_marke_02 = 1;
            for (; l_marke_02 == l_marke_01; l_marke_02++)
            {
                // This checks panel, address object and party wrapper in turn, which report 1, 2
                // and 3.
                l_i++;
                if (l_tlp == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_i));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                l_i++;
                if (l_binding_objekt == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_i));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                l_i++;
                if (l_party_uebergabe == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_i));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            l_marke_02 = 0;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                l_marke_01 = 0;
            }
            #endregion Vorarbeiten





            #region elemente im TableLayoutPanel erstellen

            l_marke_03 = 1;
            for (; l_marke_03 == l_marke_01; l_marke_03++)
            {
                // country code im ZGF
                // https://zugferd.github.io/zugferd-codelists/codelists/ISO_3166-1-alpha-2%20+%20XK%201.0/
                // https://www.iso.org/obp/ui/en/#search/code/
                l_typ_country_name = string.Empty;
                // nameof yields only the member name, here "country_code". Taking every field name
                // from cls_BG_05_SELLER_POSTAL_ADDRESS therefore works for any address object
                // whose properties share these names.
                l_typ_country_name = nameof(cls_BG_05_SELLER_POSTAL_ADDRESS.country_code);
                
                
                l_zzgf_node_name = string.Empty;
                // l_zzgf_node_name starts as cls_BG_99_COMPANY and is kept when p_BG_typ matches
                // none of the listed party types. l_bg_typ_name then stays empty, and the label
                // lookups below need a tree node of that name.
                l_zzgf_node_name = nameof(cls_BG_99_COMPANY);
                l_bg_typ_name = string.Empty;
                // Each party type picks two names. l_bg_typ_name is the tree node the labels are
                // read from, and l_zzgf_node_name is the key the country combobox is registered
                // under.
                if (l_party_uebergabe.p_BG_typ == typeof(cls_BG_04_SELLER))
                {
                    l_bg_typ_name = nameof(cls_BG_04_SELLER);

                    l_zzgf_node_name = nameof(cls_BG_05_SELLER_POSTAL_ADDRESS);
                }
                else if (l_party_uebergabe.p_BG_typ == typeof(cls_BG_07_BUYER))
                {
                    l_bg_typ_name = nameof(cls_BG_07_BUYER);

                    l_zzgf_node_name = "cls_BG_08_BUYER_POSTAL_ADDRESS";
                }
                else if (l_party_uebergabe.p_BG_typ == typeof(cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY))
                {
                    l_bg_typ_name = nameof(cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY);

                    l_zzgf_node_name = "cls_BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS";
                }
                else if (l_party_uebergabe.p_BG_typ == typeof(cls_BG_15_DELIVER_TO_ADDRESS))
                {
                    l_bg_typ_name = "cls_BG_13_DELIVERY_INFORMATION";

                    l_zzgf_node_name = nameof(cls_BG_15_DELIVER_TO_ADDRESS);
                }

                // The counter is incremented before each field, so the street goes to the row
                // after the caller's last one.
                l_zhl_01++;



                // Straße
                l_clsuebergabe_elemente = null;
                l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                l_clsuebergabe_elemente.p_tlp = l_tlp;
                l_clsuebergabe_elemente.p_binding_objekt = l_binding_objekt;
                l_clsuebergabe_elemente.p_binding_variablenname = nameof(cls_BG_05_SELLER_POSTAL_ADDRESS.address_line_1);
                l_clsuebergabe_elemente.p_lbl_text = "Straße";
                cls_statics.p_eigenschaften.p_dummy = nameof(cls_BG_05_SELLER_POSTAL_ADDRESS.address_line_1);
                l_clsuebergabe_elemente.p_row_zaehler = l_zhl_01;
                l_clsuebergabe_elemente.p_zgf_binding_objekt = l_party_uebergabe.p_zgf_party;
                l_clsuebergabe_elemente.p_zgf_binding_variablenname = nameof(Party.Street);
                
                l_uc_textbox_text = null;
                l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_clsuebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);

                l_zhl_01++;



                //  Adresszeile 2
                l_clsuebergabe_elemente = null;
                l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                l_clsuebergabe_elemente.p_tlp = l_tlp;
                l_clsuebergabe_elemente.p_binding_objekt = l_binding_objekt;
                l_clsuebergabe_elemente.p_binding_variablenname = nameof(cls_BG_05_SELLER_POSTAL_ADDRESS.address_line_2);
                l_clsuebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes[l_bg_typ_name].Nodes[nameof(cls_BG_05_SELLER_POSTAL_ADDRESS.address_line_2)].Text;
                l_clsuebergabe_elemente.p_row_zaehler = l_zhl_01;
                l_clsuebergabe_elemente.p_zgf_binding_objekt = l_party_uebergabe.p_zgf_party;
                l_clsuebergabe_elemente.p_zgf_binding_variablenname = nameof(Party.ContactName);
                
                l_uc_textbox_text = null;
                l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_clsuebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);

                l_zhl_01++;


                //  Adresszeile 3
                l_clsuebergabe_elemente = null;
                l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                l_clsuebergabe_elemente.p_tlp = l_tlp;
                l_clsuebergabe_elemente.p_binding_objekt = l_binding_objekt;
                l_clsuebergabe_elemente.p_binding_variablenname = nameof(cls_BG_05_SELLER_POSTAL_ADDRESS.address_line_3);
                l_clsuebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes[l_bg_typ_name].Nodes[nameof(cls_BG_05_SELLER_POSTAL_ADDRESS.address_line_3)].Text;
                l_clsuebergabe_elemente.p_row_zaehler = l_zhl_01;
                l_clsuebergabe_elemente.p_zgf_binding_objekt = l_party_uebergabe.p_zgf_party;
                l_clsuebergabe_elemente.p_zgf_binding_variablenname = nameof(Party.AddressLine3);
                
                l_uc_textbox_text = null;
                l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_clsuebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);

                l_zhl_01++;

                // PLZ
                l_clsuebergabe_elemente = null;
                l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                l_clsuebergabe_elemente.p_tlp = l_tlp;
                l_clsuebergabe_elemente.p_binding_objekt = l_binding_objekt;
                l_clsuebergabe_elemente.p_binding_variablenname = nameof(cls_BG_05_SELLER_POSTAL_ADDRESS.post_code);
                l_clsuebergabe_elemente.p_lbl_text = "PLZ *";
                cls_statics.p_eigenschaften.p_dummy = nameof(cls_BG_05_SELLER_POSTAL_ADDRESS.post_code);
                l_clsuebergabe_elemente.p_row_zaehler = l_zhl_01;
                l_clsuebergabe_elemente.p_zgf_binding_objekt = l_party_uebergabe.p_zgf_party;
                l_clsuebergabe_elemente.p_zgf_binding_variablenname = nameof(Party.Postcode);
                
                l_uc_textbox_text = null;
                l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_clsuebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);

                l_zhl_01++;


                // Ort
                l_clsuebergabe_elemente = null;
                l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                l_clsuebergabe_elemente.p_tlp = l_tlp;
                l_clsuebergabe_elemente.p_binding_objekt = l_binding_objekt;
                l_clsuebergabe_elemente.p_binding_variablenname = nameof(cls_BG_05_SELLER_POSTAL_ADDRESS.city);
                l_clsuebergabe_elemente.p_lbl_text = "Ort *";
                cls_statics.p_eigenschaften.p_dummy = nameof(cls_BG_05_SELLER_POSTAL_ADDRESS.city);
                l_clsuebergabe_elemente.p_row_zaehler = l_zhl_01;
                l_clsuebergabe_elemente.p_zgf_binding_objekt = l_party_uebergabe.p_zgf_party;
                l_clsuebergabe_elemente.p_zgf_binding_variablenname = nameof(Party.City);
                
                l_uc_textbox_text = null;
                l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_clsuebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);

                l_zhl_01++;



                //  Unterverwaltung des Landes
                l_clsuebergabe_elemente = null;
                l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                l_clsuebergabe_elemente.p_tlp = l_tlp;
                l_clsuebergabe_elemente.p_binding_objekt = l_binding_objekt;
                l_clsuebergabe_elemente.p_binding_variablenname = nameof(cls_BG_05_SELLER_POSTAL_ADDRESS.country_subdivision);
                l_clsuebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes[l_bg_typ_name].Nodes[nameof(cls_BG_05_SELLER_POSTAL_ADDRESS.country_subdivision)].Text;
                l_clsuebergabe_elemente.p_row_zaehler = l_zhl_01;
                l_clsuebergabe_elemente.p_zgf_binding_objekt = l_party_uebergabe.p_zgf_party;
                l_clsuebergabe_elemente.p_zgf_binding_variablenname = nameof(Party.CountrySubdivisionName);
                
                l_uc_textbox_text = null;
                l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_clsuebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);

                l_zhl_01++;



                // Land
                l_clsuebergabe_elemente = null;
                l_clsuebergabe_elemente = new cls_uebergabe_elemente();

                // Only the combobox receives the form. Its values come from the ZUGFeRD
                // CountryCodes enum, set through p_enum_typ.
                l_clsuebergabe_elemente.p_form = pr_frm_rechnung_erstellen_03;
                l_clsuebergabe_elemente.p_tlp = l_tlp;
                l_clsuebergabe_elemente.p_binding_objekt = l_binding_objekt;
                l_clsuebergabe_elemente.p_enum_typ = typeof(CountryCodes);
                l_clsuebergabe_elemente.p_binding_variablenname = l_typ_country_name;
                l_clsuebergabe_elemente.p_lbl_text = "Land *";
                cls_statics.p_eigenschaften.p_dummy = nameof(cls_BG_05_SELLER_POSTAL_ADDRESS.country_code);
                l_clsuebergabe_elemente.p_row_zaehler = l_zhl_01;
                l_clsuebergabe_elemente.p_zgf_binding_objekt = l_party_uebergabe.p_zgf_party;
                l_clsuebergabe_elemente.p_zgf_binding_variablenname = nameof(Party.Country);
                // The same node name is handed to the combobox and used below as its key in
                // p_liste_aller_uc_cob_liste.
                l_clsuebergabe_elemente.p_bg_name = l_zzgf_node_name;

                l_cob_liste_erstellen = null;
                l_cob_liste_erstellen = pr_f_lbl_uc_cob_liste_erstellen_v1(l_clsuebergabe_elemente);



                pr_frm_rechnung_erstellen_03.p_liste_aller_uc_cob_liste.p_v_add(l_cob_liste_erstellen, l_zzgf_node_name, true);


                // The combobox is limited to 8 through p_max_anz_angezeite_items.
                l_cob_liste_erstellen.p_max_anz_angezeite_items = 8;
                // The text box starts with the name of default(CountryCodes), the enum member
                // whose value is zero. Enum.GetName returns null when no member has that value.
                l_cob_liste_erstellen.p_textbox.Text = System.Enum.GetName(typeof(CountryCodes), default(CountryCodes));
            }
            // No increment follows the country row. The returned value is that row, and the caller
            // increments before adding its next field.
            l_marke_03 = 0;
            #endregion elemente im TableLayoutPanel erstellen







            #region Aufräumen

            l_clsuebergabe_elemente = null;

            l_uc_textbox_text = null;
            l_cob_liste_erstellen = null;

            #endregion Aufräumen


            // When the checks stopped the method, the loop never ran, so the caller's row comes
            // back unchanged and no rows were added.
            return l_zhl_01;
        }
    }
}
