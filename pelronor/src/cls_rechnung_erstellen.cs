/*
 * Builds an electronic invoice as an s2industries.ZUGFeRD InvoiceDescriptor from the invoice model
 * held by the creation form, hands it to the save routine, and also starts the creation form for a
 * new invoice or for one loaded from a file. The save entry point stores the form, the model and a
 * fresh descriptor in static properties. It runs the amount calculation, then walks the form's tab
 * pages and calls the section method named by each checked page's tree node; each section copies
 * its part of the model into the shared descriptor. The value helpers pass a field through only
 * when the key made of section name, underscore and field name is in the form's dictionary of
 * checked tree nodes, so the tree decides what is written. Failures are reported through the
 * shared stop flag, which each step tests before it goes on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using s2industries.ZUGFeRD;
using System.Linq;

namespace pelronor
{
    /// <summary>
    /// Static members only: one save run's state lives in the three static properties below, so two
    /// save runs must not overlap or they would write into each other's descriptor.
    /// </summary>
    internal class cls_rechnung_erstellen
    {
        /// <summary>
        /// Form of the current save run. The value helpers read its dictionary of checked tree
        /// nodes, the totals section reads its reverse-charge flag and the VAT section reads its
        /// output tables, so it must be set before any section method runs.
        /// </summary>
        private static frm_rechnung_erstellen pr_frm_rechnung_erstellen_03 { get; set; }
        /// <summary>
        /// Descriptor being filled during a save run. The entry point replaces it with a new
        /// instance at the start of each run, so nothing carries over from an earlier save, and the
        /// section methods all write into this one object.
        /// </summary>
        private static InvoiceDescriptor pr_zgf { get; set; }
        /// <summary>
        /// Invoice model of the form being saved, taken from the form at the start of a run. The
        /// section methods read their source fields from it and dereference its sub-objects without
        /// null checks.
        /// </summary>
        private static cls_BG_00_INVOICE pr_BG_00_INVOICE { get; set; }

        /// <summary>
        /// Saves the invoice of the given form in the given XML format and returns true only when
        /// every check passed and the write call succeeded. The order of steps is: set the run
        /// state, calculate amounts, add a reverse-charge note if needed, dispatch the checked tab
        /// pages to the section methods, optionally run the plausibility check, force an allowed
        /// invoice type, then write the file.
        /// </summary>
        internal static bool p_f_rechnung_erstellen_v1(frm_rechnung_erstellen l_frm_rechnung_erstellen_03, pc_enum.xml_speichern_format l_xml_speichern_format)
        {
            cls_startwerte.p_v_default();

            #region Variablen

            // Result of the method; it becomes true only at the very end of the main block, so any
            // break leaves it false.
            bool lr = false;
            #region bool
            bool lo_bl_1 = false;
            bool lo_bl_3 = false;
            #endregion

            // Running checkpoint counter. Its current value is passed as text with each error
            // report, numbering the checks in the order they are reached.
            int li_zaehler = 0;

            cls_BG_01_INVOICE_NOTE lo_BG_01_INVOICE_NOTE_NEU = null;

            cls_berechnungen_betraege_neu_neu lo_cls_berechnungen_betraege = null;

            cls_tn_tp_tag lo_cls_tn_tp_tag = null;

            TableLayoutPanel lo_tlp = null;

            // Texts of the notes already in the model, used to decide whether the reverse-charge
            // note still has to be added.
            List<string> lo_liste_reverse_charge_hinweise_vorhanden = null;
            string ls_wert = null;

            #endregion

            // Runs exactly once, because v starts at 1 and fails the condition after one
            // increment; break is used as an early exit. Here it rejects a missing form before any
            // state is touched.
            for (int v = 1; v == 1; v++)
            {
                li_zaehler += 1;
                // The result of the error report is stored as the shared stop flag; when it is
                // true the block ends and the main block below does not run at all.
                if (l_frm_rechnung_erstellen_03 == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zaehler)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            // Main block: runs at most once and is skipped when the stop flag is already set.
            // Every break inside leaves lr false.
            for (int v = 1; (v == 1) && (cls_statics.p_eigenschaften.p_stop == false); v++)
            {
                #region statics setzen

                // Marks the program as saving for the whole run. It is set back to none only at
                // the end of a successful pass, so an early break leaves the saving mode set.
                cls_statics.p_eigenschaften.p_en_aktueller_ausfuehrung_modus = pc_enum.ausfuehrung_modus.speichern;

                #endregion

                #region Lokale Variablen einmal erstellen

                pr_zgf = null;
                // A new descriptor per run, so the sections that append (notes, tax registrations,
                // trade taxes, line items, allowances) start from empty collections and a repeated
                // save does not double entries.
                pr_zgf = new InvoiceDescriptor();

                pr_frm_rechnung_erstellen_03 = null;
                // Both statics are assigned before any section method runs, because the section
                // methods and value helpers dereference them without checks.
                pr_frm_rechnung_erstellen_03 = l_frm_rechnung_erstellen_03;

                lo_cls_berechnungen_betraege = null;
                lo_cls_berechnungen_betraege = new cls_berechnungen_betraege_neu_neu();

                pr_BG_00_INVOICE = null;
                pr_BG_00_INVOICE = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE;

                l_frm_rechnung_erstellen_03.p_dic_treenodes_aktivierte = null;
                // Rebuilds the dictionary of checked tree nodes from the current tree. The value
                // helpers look up keys of the form section_field in it, so checkbox changes made
                // since the last save take effect here.
                l_frm_rechnung_erstellen_03.p_dic_treenodes_aktivierte = l_frm_rechnung_erstellen_03.p_f_treenodes_aktivierte();
                #endregion

                #region Berechnungen durchführen
                lo_bl_1 = false;
                // Runs before the tab loop so the sections copy the calculated state; a false
                // result stops the save before the descriptor gets any data.
                lo_bl_1 = lo_cls_berechnungen_betraege.p_f_berechnen(pr_frm_rechnung_erstellen_03);

                li_zaehler += 1;
                // A failed calculation raises the stop flag and ends the main block with lr false.
                if (lo_bl_1 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zaehler)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                #endregion

                #region Hinweis hinzufügen wenn notwendig
                // Reverse-charge invoices must carry a fixed note text. The texts already present
                // are collected first so that saving the same invoice again does not add the note
                // twice; List.Contains compares the strings exactly, so a note differing only in
                // case or spacing does not count as present.
                if (l_frm_rechnung_erstellen_03.p_rechnung_02.p_ist_reverse_charge == true)
                {
                    lo_liste_reverse_charge_hinweise_vorhanden = null;
                    lo_liste_reverse_charge_hinweise_vorhanden = new List<string>();

                    foreach (cls_BG_01_INVOICE_NOTE lo_BG_01_INVOICE_NOTE in l_frm_rechnung_erstellen_03.p_rechnung_02.p_xrechnung.p_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES)
                    {
                        lo_liste_reverse_charge_hinweise_vorhanden.Add(lo_BG_01_INVOICE_NOTE.note);
                    }

                    if (lo_liste_reverse_charge_hinweise_vorhanden.Contains("Steuerschuldnerschaft des Leistungsempfängers (Reverse Charge)") == false)
                    {
                        lo_BG_01_INVOICE_NOTE_NEU = null;
                        // The new note is built with the invoice object as constructor argument
                        // and appended to the note list of the invoice reached through
                        // p_rechnung_02.p_xrechnung, which the note section writes out when its
                        // tab is processed.
                        lo_BG_01_INVOICE_NOTE_NEU = new cls_BG_01_INVOICE_NOTE(l_frm_rechnung_erstellen_03.p_rechnung_02);
                        lo_BG_01_INVOICE_NOTE_NEU.note = "Steuerschuldnerschaft des Leistungsempfängers (Reverse Charge)";

                        l_frm_rechnung_erstellen_03.p_rechnung_02.p_xrechnung.p_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES.Add(lo_BG_01_INVOICE_NOTE_NEU);

                        // The note node is checked so that the tab loop below, which skips pages
                        // whose tree node is unchecked, handles notes at all. The string indexer
                        // of TreeNodeCollection returns null for an unknown key, so the tree must
                        // contain a root node with this key.
                        if (l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_01_INVOICE_NOTE"].Checked == false)
                        {
                            l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_01_INVOICE_NOTE"].Checked = true;
                        }
                    }
                }
                #endregion

                // Dispatches each tab page to its section method. A page is used only if its Tag
                // is exactly a cls_tn_tp_tag (GetType equality, so subclasses are skipped), its
                // tree node exists and is checked, and it has a tab page and a layout panel. Pages
                // are visited in tab order, and that order decides which section runs first.
                foreach (TabPage l_tabpage in l_frm_rechnung_erstellen_03.p_tabs.TabPages)
                {
                    lo_cls_tn_tp_tag = null;
                    lo_tlp = null;
                    ls_wert = string.Empty;

                    if (l_tabpage.Tag == null) { continue; }
                    if (l_tabpage.Tag.GetType() != typeof(cls_tn_tp_tag)) { continue; }
                    lo_cls_tn_tp_tag = null;
                    lo_cls_tn_tp_tag = l_tabpage.Tag as cls_tn_tp_tag;

                    if (lo_cls_tn_tp_tag.p_treenode == null) { continue; }
                    if (lo_cls_tn_tp_tag.p_treenode.Checked == false) { continue; }

                    // The tree node name is the dispatch key compared below; a name that matches
                    // none of the branches falls through and the page is ignored.
                    ls_wert = lo_cls_tn_tp_tag.p_treenode_name;

                    if (lo_cls_tn_tp_tag.p_tabpage == null) { continue; }
                    if (lo_cls_tn_tp_tag.p_tlp == null) { continue; }
                    lo_tlp = null;
                    lo_tlp = lo_cls_tn_tp_tag.p_tlp;
                    if (lo_tlp.Visible == false)
                    {
                        ;
                    }

                    #region Einzelne Tags

                    #region Root
                    // Header values such as the currency are read by later sections (the
                    // document-level allowances take pr_zgf.Currency), so those sections see them
                    // only when the header tab comes before theirs.
                    if (ls_wert == "cls_BG_00_INVOICE") { pr_f_BG_00_INVOICE(); }

                    #endregion

                    #region ID, Name
                    else if (ls_wert == "invoiced_object_identifier")
                    {// BT-18 ADDITIONAL_REFERENCED_DOCUMENTS - in die zentrale Node rutschen
                        // Supporting documents without attachment are written from this node, not
                        // from the BG-24 node; lite mode leaves them out.
                        if (cls_statics.p_eigenschaften.p_lite == false) { pr_f_BG_00_INVOICE_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS(); }
                    }
                    #endregion

                    #region SellerParty - BG-4 - Verkäufer
                    else if (ls_wert == "cls_BG_04_SELLER") { pr_f_BG_04_SELLER(); }
                    else if (ls_wert == "cls_BG_06_SELLER_CONTACT") { pr_f_BG_06_SELLER_CONTACT(); }
                    #endregion

                    #region BuyerParty - BG-7 - Käufer
                    else if (ls_wert == "cls_BG_07_BUYER") { pr_f_BG_07_BUYER(); }
                    else if (ls_wert == "cls_BG_09_BUYER_CONTACT") { pr_f_BG_09_BUYER_CONTACT(); }
                    #endregion

                    #region ShipToParty - BG-13 - Lieferung
                    else if (ls_wert == "cls_BG_13_DELIVERY_INFORMATION") { pr_f_BG_13_DELIVERY_INFORMATION(); }
                    #endregion

                    #region BG-10 - Zahlungsempfänger - Payee
                    else if (ls_wert == "cls_BG_10_PAYEE") { pr_f_BG_10_PAYEE(); }
                    #endregion

                    #region BG-11 - Steuervertreter Verkäufer - SELLER_TAX_REPRESENTATIVE_PARTY
                    else if (ls_wert == "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY") { pr_f_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY(); }
                    #endregion

                    #region Notiz - InvoiceNote
                    else if (ls_wert == "cls_BG_01_INVOICE_NOTE") { if (cls_statics.p_eigenschaften.p_lite == false) { pr_f_BG_01_INVOICE_NOTE(); } }
                    #endregion

                    #region BG-3 - Zahlungsbedingung
                    else if (ls_wert == "cls_BG_00_ZAHLUNGSBEDINGUNG") { pr_f_BG_00_ZAHLUNGSBEDINGUNG(); }
                    #endregion

                    #region PaymentInstructions - BG-16 - Payment
                    else if (ls_wert == "cls_BG_16_PAYMENT_INSTRUCTIONS") { pr_f_BG_16_PAYMENT_INSTRUCTION(); }
                    #endregion

                    #region line positions - BG-25  - cls_BG_25_INVOICE_LINE
                    else if (ls_wert == "cls_BG_25_INVOICE_LINE") { pr_f_BG_25_INVOICE_LINE(); }
                    #endregion

                    #region TradeSettlementHeaderMonetarySummation - BG-22 - Belegsummen - cls_BG_22_DOCUMENT_TOTALS
                    else if (ls_wert == "cls_BG_22_DOCUMENT_TOTALS") { pr_f_BG_22_DOCUMENT_TOTALS(); }
                    #endregion

                    #region ApplicableTradeTax - BG-23 - MwSt-Aufschlüsselungen - cls_BG_23_VAT_BREAKDOWN
                    else if (ls_wert == "cls_BG_23_VAT_BREAKDOWN") { pr_f_BG_23_VAT_BREAKDOWN(); }
                    #endregion

                    #region SpecifiedTradeAllowanceCharge - Belegrabatt/Belegzuschlag - BG-20 / BG-21 -> cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES
                    else if (ls_wert == "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES")
                    { if (cls_statics.p_eigenschaften.p_lite == false) { pr_f_BG_20_DOCUMENT_LEVEL_ALLOWANCE_BG_21_DOCUMENT_LEVEL_CHARGES(); } }
                    #endregion

                    #region BT_122 - Zusatzbelegdokumente
                    else if (ls_wert == "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS") { if (cls_statics.p_eigenschaften.p_lite == false) { pr_f_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT(); } }
                    #endregion

                    #endregion

                }

                #region Test-Analyse erzeugen
                // Only with the analysis module active: for new invoices (modes neu and neu_von)
                // the specification identifier is overwritten with a fixed value, then the
                // plausibility check runs on the invoice and a failure stops the save before
                // anything is written.
                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse == true)
                {
                    if (l_frm_rechnung_erstellen_03.p_rechnung_02.p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.neu)
                    { l_frm_rechnung_erstellen_03.p_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.specification_identifier.identifier = "urn:"; }
                    else if (l_frm_rechnung_erstellen_03.p_rechnung_02.p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.neu_von)
                    { l_frm_rechnung_erstellen_03.p_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.specification_identifier.identifier = "urn:"; }

                    // Links the invoice back to this form before the invoice alone is handed to
                    // the plausibility check.
                    l_frm_rechnung_erstellen_03.p_rechnung_02.p_frm_rechnung_erstellen_03 = l_frm_rechnung_erstellen_03;

                    lo_bl_3 = false;
                    lo_bl_3 = cls_plausibilitaet.p_f_pruefung_ausfuehren(l_frm_rechnung_erstellen_03.p_rechnung_02);

                    li_zaehler += 1;
                    // A failed plausibility check ends the main block before the profile is set
                    // and before the file is written.
                    if (lo_bl_3 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zaehler)); }
                    if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                }
                #endregion

                #region set profile
                // Only Invoice, CreditNote and DebitNote are kept; any other value of Type,
                // including whatever the descriptor holds when the header section did not map a
                // type code, is replaced by Invoice before saving.
                if ((pr_zgf.Type != InvoiceType.Invoice) && (pr_zgf.Type != InvoiceType.CreditNote) && (pr_zgf.Type != InvoiceType.DebitNote))
                {
                    pr_zgf.Type = InvoiceType.Invoice;
                }
                #endregion

                #region speichern

                #region e-Rechnung
                lo_bl_1 = false;
                // Writes the descriptor in the requested format. The return values of the section
                // methods are not read; their failures show up only through the shared stop flag,
                // which is tested right after this call.
                lo_bl_1 = cls_datei.p_f_e_rechnung_speichern(pr_zgf, l_xml_speichern_format);

                li_zaehler += 1;
                // A failed write, or a stop flag raised earlier by a section method, ends the
                // block with lr false.
                if (lo_bl_1 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zaehler)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                #endregion

                #endregion
                #region statics setzen

                // Reset only on the success path; every break above skips it.
                cls_statics.p_eigenschaften.p_en_aktueller_ausfuehrung_modus = pc_enum.ausfuehrung_modus.none;

                #endregion

                // Success is reported only after the file was written.
                lr = true;
            }

            lo_BG_01_INVOICE_NOTE_NEU = null;
            lo_cls_berechnungen_betraege = null;
            lo_cls_tn_tp_tag = null;
            lo_tlp = null;
            lo_liste_reverse_charge_hinweise_vorhanden = null;

            return lr;
        }

        /// <summary>
        /// Opens the creation form for a brand-new invoice: sets the run mode to neu and starts the
        /// form task with no invoice object. lr is never assigned, so the method returns false on
        /// every path and does not report whether the task started.
        /// </summary>
        internal static bool p_f_rechnung_erstellen_neu()
        {
            cls_startwerte.p_v_default();
            cls_thread_frm_rechnung_erstellen_neu_03 lo_thread_frm_rechnung_erstellen_neu_03 = null;
            bool lr = false;

            for (int v = 1; v == 1; v++)
            {
                cls_statics.p_eigenschaften.p_en_aktueller_ausfuehrung_modus = pc_enum.ausfuehrung_modus.neu;

                lo_thread_frm_rechnung_erstellen_neu_03 = null;
                // The task is given null here, where the neu_von entry point below passes a loaded
                // invoice instead.
                lo_thread_frm_rechnung_erstellen_neu_03 = new cls_thread_frm_rechnung_erstellen_neu_03(null);
                lo_thread_frm_rechnung_erstellen_neu_03.p_v_task_start();
            }
            return lr;
        }

        /// <summary>
        /// Starts the creation form with an invoice loaded from a file the user picks. Exactly one
        /// file must be chosen; it is loaded in neu_von mode, published to the shared store,
        /// analysed and then passed to the form task. Returns true only when every step passed and
        /// the task was started.
        /// </summary>
        internal static bool p_f_rechnung_erstellen_neu_von(frm_bedienung l_frm_bedienung)
        {
            #region Default Werte für statische Klasse erstellen
            cls_startwerte.p_v_default();
            #endregion

            #region Variablen
            cls_thread_frm_rechnung_erstellen_neu_03 lo_thread_frm_rechnung_erstellen_neu_03 = null;

            cls_rechnung lo_rechnung = null;

            string[] lva_dateien = null;
            string ls_datei_mit_kompletten_pfad = null;

            bool lr = false;
            #region bool
            bool lo_bl_1 = false;
            #endregion

            int li_zaehler = 0;
            #endregion

            for (int v = 1; v == 1; v++)
            {
                li_zaehler += 1;
                // A missing calling form stops the run before the file dialog opens.
                if (l_frm_bedienung == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zaehler)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }


            for (int v = 1; (v == 1) && (cls_statics.p_eigenschaften.p_stop == false); v++)
            {
                #region Datei(en) wählen
                lva_dateien = null;
                // The dialog helper returns the chosen paths; a null result raises the stop flag.
                lva_dateien = cls_menue_funktionen.p_f_datei_oeffnen(l_frm_bedienung, false);

                li_zaehler += 1;
                if (lva_dateien == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zaehler)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                li_zaehler += 1;
                // More or fewer than one file is rejected. This test comes after the null test
                // because Length would throw on a null array.
                if (lva_dateien.Length != 1) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zaehler)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                ls_datei_mit_kompletten_pfad = null;
                ls_datei_mit_kompletten_pfad = lva_dateien[0];
                #endregion

                #region Datei(en) einlesen
                lo_rechnung = null;
                lo_rechnung = new cls_rechnung();

                lo_bl_1 = false;
                // Loads the chosen file into a new invoice object in neu_von mode; a false result
                // stops the run before the object is published.
                lo_bl_1 = lo_rechnung.p_f_initialisieren(pc_enum.ausfuehrung_modus.neu_von, ls_datei_mit_kompletten_pfad);

                li_zaehler += 1;
                if (lo_bl_1 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zaehler)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                #endregion

                #region Rechnung an den SpezialSpeicher weiterleiten
                // Publishes the loaded invoice in a shared static before it is analysed, so code
                // reading cls_code_spez.p_rechnung_02 sees this invoice; it stays there even if
                // the analysis below fails.
                cls_code_spez.p_rechnung_02 = lo_rechnung;
                #endregion

                #region TabPages erstellen

                lo_bl_1 = false;
                // Analyses the loaded invoice with both flags false; a failure stops the run
                // before the mode is switched and the task starts.
                lo_bl_1 = lo_rechnung.p_f_analysieren(false, false);

                li_zaehler += 1;
                if (lo_bl_1 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zaehler)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                #endregion

                // The mode switches to neu_von only after loading and analysis succeeded, right
                // before the form task starts with the loaded invoice.
                cls_statics.p_eigenschaften.p_en_aktueller_ausfuehrung_modus = pc_enum.ausfuehrung_modus.neu_von;

                lo_thread_frm_rechnung_erstellen_neu_03 = null;
                lo_thread_frm_rechnung_erstellen_neu_03 = new cls_thread_frm_rechnung_erstellen_neu_03(lo_rechnung);
                lo_thread_frm_rechnung_erstellen_neu_03.p_v_task_start();

                // lr becomes true only after the task was started with the loaded invoice.
                lr = true;
            }

            #region Speicher wieder freigeben
            lo_rechnung = null;

            lva_dateien = null;
            #endregion

            return lr;
        }

        #region Einzelne Tags übertragen

        #region Root
        /// <summary>
        /// Copies the invoice header into the descriptor: number, issue date, type, currencies,
        /// references, delivery note, delivery date and billing period. Everything runs inside one
        /// try; an exception is reported, raises the stop flag and ends the copy at that point, and
        /// the method returns true only when all assignments completed.
        /// </summary>
        private static bool pr_f_BG_00_INVOICE()
        {
            cls_startwerte.p_v_default();
            #region Variablen

            bool lr = false;
            #region bool
            bool lo_bl_1 = false;
            #endregion

            int li_zaehler = 0;
            int li_try_zaehler = 0;

            FieldInfo lo_field_info = null;

            DateTime? lh_nb_date_time_neu_von = null;
            DateTime? lh_nb_date_time_neu_bis = null;

            EnumStringValueAttribute lo_enum_attribut = null;
            object lo_obj = null;

            string ls_wert = null;
            string ls_nachkommatext = null;

            #endregion

            for (int v = 1; v == 1; v++)
            {
                li_zaehler += 1;
                // The model must have been stored by the save entry point; without it no field can
                // be read.
                if (pr_BG_00_INVOICE == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zaehler)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            // Runs at most once: every path through the body ends in break, and it is skipped when
            // the stop flag is already set.
            while (cls_statics.p_eigenschaften.p_stop == false)
            {
                try
                {
                    #region Auftrag vorbereiten

                    li_try_zaehler += 1;

                    lo_bl_1 = false;
                    #endregion

                    #region Auftrag erledigen

                    #region InvoiceNo
                    // Copied directly, not through the tree-gated helper, so the invoice number is
                    // written even when its tree node is unchecked.
                    pr_zgf.InvoiceNo = pr_BG_00_INVOICE.invoice_number.identifier;
                    #endregion

                    #region InvoiceDate

                    // A missing issue date falls back to the current moment; otherwise
                    // Convert.ToDateTime converts the value, and a text it cannot parse throws
                    // into the catch below.
                    if (pr_BG_00_INVOICE.invoice_issue_date == null)
                    {
                        pr_zgf.InvoiceDate = DateTime.Now;
                    }
                    else
                    {
                        pr_zgf.InvoiceDate = Convert.ToDateTime(pr_BG_00_INVOICE.invoice_issue_date);
                    }

                    #endregion

                    #region Type

                    // A type code may start with a bracketed note that must be removed before
                    // parsing. Example: "(Text) Code" has its first ')' at index 5, so
                    // Substring(6) gives " Code" and Trim gives "Code". A code without a leading
                    // '(' or without any ')' is used unchanged.
                    if (pr_BG_00_INVOICE.invoice_type_code != null)
                    {
                        #region Die Notiz im Typ fällt beim Parsen raus

                        int li_wert = 0;
                        string ls_type_code = pr_BG_00_INVOICE.invoice_type_code;
                        if (pr_BG_00_INVOICE.invoice_type_code.StartsWith("("))
                        {
                            li_wert = 0;
                            li_wert = pr_BG_00_INVOICE.invoice_type_code.IndexOf(")");
                            if (li_wert > -1)
                            {
                                li_wert += 1;
                                ls_nachkommatext = string.Empty;
                                ls_nachkommatext = pr_BG_00_INVOICE.invoice_type_code.Substring(li_wert);
                                ls_nachkommatext = ls_nachkommatext.Trim();
                                ls_type_code = ls_nachkommatext;
                            }
                        }
                        #endregion

                        lo_field_info = null;
                        lo_field_info = pr_BG_00_INVOICE.invoice_type_code.GetType().GetField(pr_BG_00_INVOICE.invoice_type_code);
                        if (lo_field_info != null)
                        {
                            lo_enum_attribut = null;
                            lo_enum_attribut = lo_field_info.GetCustomAttribute<EnumStringValueAttribute>();

                            if (lo_enum_attribut != null)
                            {
                                lo_obj = null;
                                lo_obj = lo_enum_attribut.Value;
                            }
                        }

                        // The cleaned code is converted to InvoiceType. Enum.Parse accepts only a
                        // member name or a number and throws otherwise, which ends the header copy
                        // through the catch.
                        pr_zgf.Type = (InvoiceType)Enum.Parse(typeof(InvoiceType), ls_type_code);
                        pr_zgf.Type = cls_enum_code.p_f_text_in_enum<InvoiceType>(ls_type_code);

                        int li_wert_1 = 0;
                        li_wert_1 = (int)pr_zgf.Type;
                        ls_nachkommatext = Enum.GetName(typeof(InvoiceType), li_wert_1);
                    }

                    #endregion

                    #region CurrencyCodes -> invoice_currency_code

                    // The currency text is converted with the project's text-to-enum helper and
                    // written without a tree check; the document-level allowances later reuse
                    // pr_zgf.Currency.
                    pr_zgf.Currency = cls_enum_code.p_f_text_in_enum<CurrencyCodes>(pr_BG_00_INVOICE.invoice_currency_code);

                    #endregion

                    #region cls_BG_00_INVOICE::vat_accounting_currency_code

                    if (string.IsNullOrEmpty(pr_BG_00_INVOICE.vat_accounting_currency_code) == false)
                    {
                        // The VAT accounting currency is optional; when given, Enum.Parse needs a
                        // CurrencyCodes member name or number and throws on anything else.
                        pr_zgf.TaxCurrency = (CurrencyCodes)Enum.Parse(typeof(CurrencyCodes), pr_BG_00_INVOICE.vat_accounting_currency_code);
                    }

                    #endregion

                    #region ReferenceOrderNo -> buyer_reference

                    // The buyer reference wins; when it is empty, the first identifier of the
                    // buyer is used instead, and with no identifiers ReferenceOrderNo keeps the
                    // value the new descriptor started with.
                    if (string.IsNullOrEmpty(pr_BG_00_INVOICE.buyer_reference) == false)
                    {
                        pr_zgf.ReferenceOrderNo = pr_BG_00_INVOICE.buyer_reference;
                    }
                    else
                    {
                        if (pr_BG_00_INVOICE.BG_07_BUYER.p_liste_identifier.Count > 0)
                        {
                            pr_zgf.ReferenceOrderNo = pr_BG_00_INVOICE.BG_07_BUYER.p_liste_identifier[0].identifier;
                        }
                    }

                    #endregion

                    #region SpecifiedProcuringProject -> project_reference

                    // The project, contract and sales-order document objects are created even when
                    // their IDs come back null from the helper, which returns null for empty text
                    // or for a field whose tree node is not checked.
                    pr_zgf.SpecifiedProcuringProject = new SpecifiedProcuringProject();
                    pr_zgf.SpecifiedProcuringProject.ID = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.project_reference, "cls_BG_00_INVOICE", "project_reference");

                    #endregion

                    #region ContractReferencedDocument -> contract_reference

                    pr_zgf.ContractReferencedDocument = new ContractReferencedDocument();
                    pr_zgf.ContractReferencedDocument.ID = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.contract_reference, "cls_BG_00_INVOICE", "contract_reference");

                    #endregion

                    #region OrderNo -> purchase_order_reference

                    // The purchase order reference goes through the same gate, so an empty or
                    // unchecked value leaves OrderNo null.
                    pr_zgf.OrderNo = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.purchase_order_reference, "cls_BG_00_INVOICE", "purchase_order_reference");

                    #endregion

                    #region SellerOrderReferencedDocument -> sales_order_reference

                    pr_zgf.SellerOrderReferencedDocument = new SellerOrderReferencedDocument();
                    pr_zgf.SellerOrderReferencedDocument.ID = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.sales_order_reference, "cls_BG_00_INVOICE", "sales_order_reference");

                    #endregion

                    #region ReceivableSpecifiedTradeAccountingAccount

                    ls_wert = null;
                    // The accounting account is added only when the helper returns a value, so an
                    // empty or unchecked buyer accounting reference adds no entry at all.
                    ls_wert = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.buyer_accounting_reference, "cls_BG_00_INVOICE", "buyer_accounting_reference");

                    if (ls_wert != null) { pr_zgf.AddReceivableSpecifiedTradeAccountingAccount(ls_wert, null); }
                    #endregion

                    #region BuyerReference bzw. BT_13_delivere_note_referenced_document

                    ls_wert = null;
                    // The delivery note reference is read from the delivery information but looked
                    // up under the header key cls_BG_00_INVOICE_zgf_delivery_note_ref_doc, so the
                    // header part of the tree controls it.
                    ls_wert = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_delivery_note_ref_doc, "cls_BG_00_INVOICE", "zgf_delivery_note_ref_doc");

                    if (ls_wert != null) { pr_zgf.SetDeliveryNoteReferenceDocument(ls_wert) ; }
                    #endregion

                    #region OccurrenceDateTime bzw. BT_72_actual_delivery_date

                    // Also uses a header key. Null from the helper leaves no delivery date, and an
                    // unparseable date text throws into the catch.
                    pr_zgf.ActualDeliveryDate = pr_f_wert_uebertragen_datetime(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date, "cls_BG_00_INVOICE", "actual_delivery_date");

                    #endregion

                    #region SpecifiedTradeSettlementPeriod bzw. BG-14 => Rechnungszeitraum
                    ls_wert = null;
                    ls_wert = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.vat_accounting_currency_code, "cls_BG_00_INVOICE", "vat_accounting_currency_code");

                    lh_nb_date_time_neu_von = null;
                    // Start and end of the invoicing period are looked up under the delivery
                    // information keys and may each be null; both are handed to SetBillingPeriod
                    // together.
                    lh_nb_date_time_neu_von = pr_f_wert_uebertragen_datetime(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.start_date, "cls_BG_13_DELIVERY_INFORMATION", "start_date");

                    lh_nb_date_time_neu_bis = null;
                    lh_nb_date_time_neu_bis = pr_f_wert_uebertragen_datetime(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.end_date, "cls_BG_13_DELIVERY_INFORMATION", "end_date");

                    pr_zgf.SetBillingPeriod(lh_nb_date_time_neu_von, lh_nb_date_time_neu_bis);

                    #endregion

                    #endregion

                    lo_bl_1 = true;
                }

                catch (Exception ex)
                {
                    // Reports the exception together with the try counter and stores the returned
                    // flag as the shared stop flag. lo_bl_1 stays false, so the check below files
                    // a report of its own as well.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", li_try_zaehler));
                }

                // li_zaehler labels the closing check; both counters only serve to number the
                // error reports.
                li_zaehler += 1;
                if (lo_bl_1 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zaehler)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                // Reached only when the copy completed and the stop flag is not set.
                lr = true;
                break;// wegen while true
            }

            #region Speicher freigeben

            lo_field_info = null;
            lo_enum_attribut = null;
            lo_obj = null;
            #endregion

            return lr;
        }

        /// <summary>
        /// Writes the supporting documents that have no attachment as additional referenced
        /// documents. Documents with an attachment file name are left to the BG-24 section, so the
        /// two methods split the same list without overlap. Returns true when the list was
        /// processed or is empty.
        /// </summary>
        private static bool pr_f_BG_00_INVOICE_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS()
        {
            cls_startwerte.p_v_default();
            #region Variablen

            cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = null;

            // The value 0 marks "no type code"; the ZUGFeRD branch below compares against 0 to
            // choose the call without a type code.
            AdditionalReferencedDocumentTypeCode lo_additional_referenced_document_type = 0;

            int li_zaehler = 0;
            #region int
            int li_zeitstempel = 0;
            int li_try_zaehler = 0;

            int li_zaehler_01 = 0;
            #endregion

            bool lr = false;
            #region bool
            bool lo_bl_2 = false;
            #endregion
            #endregion

            for (int v = 1; v == 1; v++)
            {
                lr = false;

                for (int w = 1; w == 1; w++)
                {
                    li_zeitstempel += 1;
                }

                li_zeitstempel = 0;
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            // Runs once unless the stop flag is already set; an empty list skips straight to lr =
            // true.
            for (int v = 1; (v == 1) && (cls_statics.p_eigenschaften.p_stop == false); v++)
            {
                #region Auftrag vorbereiten
                li_zaehler = 0;
                li_zaehler = pr_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Count;
                #endregion

                if (li_zaehler > 0)
                {
                    #region Auftrag erledigen

                    try
                    {
                        li_try_zaehler += 1;
                        lo_bl_2 = false;

                        li_zaehler_01 = 0;
                        li_zaehler_01 = pr_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Count;
                        // Indexed loop over the list the BG-24 section also reads. Each document
                        // gets its own try, so a failure is reported for that document and the
                        // loop ends as soon as the stop flag is raised.
                        for (int i = 0; i < li_zaehler_01; i++)
                        {
                            lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = null;
                            lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = pr_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS[i];

                            #region Dokumente mit Anhang werden in BG-24 übertragen

                            // Any document with either attachment file name set is skipped here.
                            // Example: a document with only a reference, a description and an
                            // external location is written here; one with a file name is written
                            // by the BG-24 section.
                            if ((string.IsNullOrEmpty(lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename) == false) || (string.IsNullOrEmpty(lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_document_dateiname) == false))
                            { continue; }

                            #endregion

                            try
                            {
                                li_try_zaehler += 1;
                                lo_bl_2 = false;

                                // The XRechnung call passes reference, description and external
                                // location only. Invoices of a structure other than XRechnung or
                                // ZUGFeRD get no referenced document from this method.
                                if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                                {
                                    // XRechnung erlaubt keinen Type Code
                                    pr_zgf.AddAdditionalReferencedDocument
                                    (lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference
                                    , null
                                    , null
                                    , lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_description
                                    , null
                                    , null
                                    , null
                                    , lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.external_document_location
                                    );
                                }
                                else if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                                {
                                    lo_additional_referenced_document_type = 0;
                                    // For ZUGFeRD an optional type code text is parsed by member
                                    // name or number; Enum.Parse throws on unknown text, which the
                                    // inner catch reports.
                                    if (string.IsNullOrEmpty(lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_reference_type_code) == false)
                                    {
                                        lo_additional_referenced_document_type = (AdditionalReferencedDocumentTypeCode)Enum.Parse(typeof(AdditionalReferencedDocumentTypeCode), lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_reference_type_code);
                                    }

                                    // A type still equal to 0 (no code given, or a code that
                                    // parses to 0) is written without a type code; any other value
                                    // is passed along.
                                    if (lo_additional_referenced_document_type == 0)
                                    {
                                        pr_zgf.AddAdditionalReferencedDocument
                                        (lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference
                                        , null
                                        , null
                                        , lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_description
                                        , null
                                        , null
                                        , null
                                        , lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.external_document_location
                                        );
                                    }
                                    else
                                    {
                                        pr_zgf.AddAdditionalReferencedDocument
                                        (lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference
                                        , lo_additional_referenced_document_type
                                        , null
                                        , lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_description
                                        , null
                                        , null
                                        , null
                                        , lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.external_document_location
                                        );
                                    }
                                }

                                lo_bl_2 = true;
                            }

                            catch (Exception ex)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", li_try_zaehler));
                            }

                            // Per-document check: a failure raises the stop flag and breaks out of
                            // the document loop, leaving the remaining documents unwritten.
                            li_zeitstempel += 1;
                            if (lo_bl_2 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                            if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                        }

                        // Set after the loop even when it ended through break; the stop flag then
                        // carries the failure past the check below.
                        lo_bl_2 = true;
                    }

                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", li_try_zaehler));
                    }

                    li_zeitstempel += 1;
                    if (lo_bl_2 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                    if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                    #endregion
                }

                lr = true;
            }

            #region Speicher freigeben
            lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = null;
            #endregion

            return lr;
        }

        /// <summary>
        /// Copies the invoice notes into the descriptor. Entries with neither note text nor content
        /// code are skipped; for the rest the note text, or the content code text when the note is
        /// empty, becomes the note body, with an optional subject code and content code. Returns
        /// true when the loop finished without an exception escaping it.
        /// </summary>
        private static bool pr_f_BG_01_INVOICE_NOTE()
        {
            cls_startwerte.p_v_default();
            #region Variablen
            #region Summenschlüssel
            ContentCodes? l_summe_content_code = null;
            SubjectCodes? l_summe_subject_code = null;
            #endregion

            bool lr = false;
            #region bool
            bool lo_bl_1 = false;
            #endregion

            int li_zeitstempel = 0;
            int li_try_zaehler = 0;
            #endregion

            for (int v = 1; v == 1; v++)
            {
                lr = false;

                for (int w = 1; w == 1; w++)
                {
                    li_zeitstempel += 1;
                }

                li_zeitstempel = 0;
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            while (cls_statics.p_eigenschaften.p_stop == false)
            {
                try
                {
                    #region Auftrag vorbereiten

                    li_try_zaehler += 1;

                    lo_bl_1 = false;
                    #endregion

                    #region Auftrag erledigen
                    #region Notizen in Schleifen übertragen

                    // Notes are added in list order, including a reverse-charge note the save
                    // entry point may have appended.
                    foreach (cls_BG_01_INVOICE_NOTE lo_cls_BG_01_INVOICE_NOTE in pr_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES)
                    {
                        if ((string.IsNullOrEmpty(lo_cls_BG_01_INVOICE_NOTE.zgf_contentcode) == true) && (string.IsNullOrEmpty(lo_cls_BG_01_INVOICE_NOTE.note) == true))
                        { continue; }

                        // Reset for each note so that a subject code from the previous entry is
                        // not reused.
                        l_summe_subject_code = null;
                        if (string.IsNullOrEmpty(lo_cls_BG_01_INVOICE_NOTE.subject_code) == false)
                        {
                            // Separate try around the subject code: an unknown code is reported
                            // and raises the stop flag, but the note is still added without a
                            // subject code and the loop carries on with the next entry.
                            try
                            {
                                li_try_zaehler += 1;
                                l_summe_subject_code = (SubjectCodes?)System.Enum.Parse(typeof(SubjectCodes), lo_cls_BG_01_INVOICE_NOTE.subject_code);
                                l_summe_subject_code = cls_enum_code.p_f_text_in_enum<SubjectCodes>(lo_cls_BG_01_INVOICE_NOTE.subject_code);
                            }

                            catch (Exception ex)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", li_try_zaehler));
                            }
                        }

                        // Four cases by whether note text and content code are present. Example:
                        // note "Text" with content code C is added as ("Text", subject, C); an
                        // empty note with content code C is added as ("C", subject, C), so the
                        // code text also serves as the note body.
                        if (string.IsNullOrEmpty(lo_cls_BG_01_INVOICE_NOTE.note) == false)
                        {
                            if (string.IsNullOrEmpty(lo_cls_BG_01_INVOICE_NOTE.zgf_contentcode) == false)
                            {
                                l_summe_content_code = null;
                                l_summe_content_code = cls_enum_code.p_f_text_in_enum<ContentCodes>(lo_cls_BG_01_INVOICE_NOTE.zgf_contentcode);

                                if (l_summe_subject_code == null)
                                {
                                    cls_meldungen.p_v_erreicht();
                                    // The content code handed to AddNote comes from Enum.Parse; an
                                    // unknown code throws to the outer catch, which ends the note
                                    // copy for all remaining entries.
                                    pr_zgf.AddNote(lo_cls_BG_01_INVOICE_NOTE.note, null, (ContentCodes?)System.Enum.Parse(typeof(ContentCodes), lo_cls_BG_01_INVOICE_NOTE.zgf_contentcode));
                                }
                                else
                                {
                                    cls_meldungen.p_v_erreicht();
                                    pr_zgf.AddNote(lo_cls_BG_01_INVOICE_NOTE.note, l_summe_subject_code, (ContentCodes?)System.Enum.Parse(typeof(ContentCodes), lo_cls_BG_01_INVOICE_NOTE.zgf_contentcode));
                                }
                            }
                            else
                            {
                                if (l_summe_subject_code == null)
                                {
                                    // Plain note without subject or content code.
                                    pr_zgf.AddNote(lo_cls_BG_01_INVOICE_NOTE.note, null, null);
                                }
                                else
                                {
                                    cls_meldungen.p_v_erreicht();
                                    pr_zgf.AddNote(lo_cls_BG_01_INVOICE_NOTE.note, l_summe_subject_code, null);
                                }
                            }
                        }
                        else if (string.IsNullOrEmpty(lo_cls_BG_01_INVOICE_NOTE.note) == true)
                        {
                            if (string.IsNullOrEmpty(lo_cls_BG_01_INVOICE_NOTE.zgf_contentcode) == false)
                            {
                                l_summe_content_code = null;
                                l_summe_content_code = cls_enum_code.p_f_text_in_enum<ContentCodes>(lo_cls_BG_01_INVOICE_NOTE.zgf_contentcode);

                                if (l_summe_subject_code == null)
                                {
                                    cls_meldungen.p_v_erreicht();
                                    // With no note text, the content code string becomes the note
                                    // body as well as the content code.
                                    pr_zgf.AddNote(lo_cls_BG_01_INVOICE_NOTE.zgf_contentcode, null, (ContentCodes?)System.Enum.Parse(typeof(ContentCodes), lo_cls_BG_01_INVOICE_NOTE.zgf_contentcode));
                                }
                                else
                                {
                                    cls_meldungen.p_v_erreicht();
                                    pr_zgf.AddNote(lo_cls_BG_01_INVOICE_NOTE.zgf_contentcode, l_summe_subject_code, (ContentCodes?)System.Enum.Parse(typeof(ContentCodes), lo_cls_BG_01_INVOICE_NOTE.zgf_contentcode));
                                }
                            }
                            else
                            {
                                if (l_summe_subject_code == null)
                                {
                                    cls_meldungen.p_v_erreicht();
                                    pr_zgf.AddNote(lo_cls_BG_01_INVOICE_NOTE.zgf_contentcode, null, null);
                                }
                                else
                                {
                                    cls_meldungen.p_v_erreicht();
                                    pr_zgf.AddNote(lo_cls_BG_01_INVOICE_NOTE.zgf_contentcode, l_summe_subject_code, null);
                                }
                            }
                        }
                    }

                    lo_bl_1 = true;
                    #endregion
                    #endregion
                }

                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", li_try_zaehler));
                }

                // Same closing check as the other sections: no exception and no stop flag lets the
                // method return true.
                li_zeitstempel += 1;
                if (lo_bl_1 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                lr = true;
                break;// wegen while true
            }

            return lr;
        }
        #endregion

        #region SellerParty - BG-4 - Verkäufer
        /// <summary>
        /// Copies the seller: party data, postal address, VAT and tax registrations, electronic
        /// address, an extra tax registration and the legal information text. The party object is
        /// reused if it already exists. Returns true when both helper calls succeeded;
        /// registrations and the address are added only for non-empty values that pass the tree
        /// check.
        /// </summary>
        private static bool pr_f_BG_04_SELLER()
        {
            cls_startwerte.p_v_default();
            #region Variablen
            #region ApplicableHeaderTradeAgreement
            TaxRegistration l_taxreg_seller_geändert = null;
            #endregion

            #region Strings
            string ls_wert = null;
            #endregion

            int li_zeitstempel = 0;

            bool lr = false;
            #region bool
            bool lo_bl_1 = false;
            #endregion
            #endregion

            for (int v = 1; v == 1; v++)
            {
                lr = false;

                for (int w = 1; w == 1; w++)
                {
                    li_zeitstempel += 1;
                }

                li_zeitstempel = 0;
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            // Main block of the seller copy; skipped when the stop flag is already set, and a
            // failed helper call breaks out before any tax registration is written.
            for (int v = 1; (v == 1) && (cls_statics.p_eigenschaften.p_stop == false); v++)
            {
                #region Auftrag vorbereiten
                // Creates the seller party only when none exists, so data already on it is kept;
                // the helpers below fill this same object.
                if (pr_zgf.Seller == null) { pr_zgf.Seller = new Party(); }

                li_zeitstempel += 1;
                lo_bl_1 = false;
                // Name, legal organisation, first identifier and, depending on the structure,
                // description come from the shared party helper, using the seller's tree prefix.
                lo_bl_1 = pr_f_party_befuellen(pr_zgf, pr_zgf.Seller, pr_BG_00_INVOICE.BG_04_SELLER, "cls_BG_04_SELLER");
                
                if (lo_bl_1 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                #endregion

                #region BG-5 - Postanschrift
                li_zeitstempel += 1;
                lo_bl_1 = false;
                // Postal address fields are looked up under the cls_BG_04_SELLER keys.
                lo_bl_1 = pr_f_postal_adress_befuellen(pr_zgf.Seller, pr_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS, "cls_BG_04_SELLER");

                if (lo_bl_1 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                #endregion

                #region Sellers vat/tax identifiers - BT_31 SELLER_VAT_IDENTIFIER / BT_32 SELLER_TAX_REGISTRATION_IDENTIFIER

                #region SELLER_VAT_IDENTIFIER
                ls_wert = string.Empty;
                // A non-empty seller VAT identifier appends one registration with scheme VA to the
                // seller's registration list.
                ls_wert = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_04_SELLER.vat_identifier.identifier, "cls_BG_04_SELLER", "vat_identifier");

                if (string.IsNullOrEmpty(ls_wert) == false)
                {
                    l_taxreg_seller_geändert = null;
                    l_taxreg_seller_geändert = new TaxRegistration();
                    l_taxreg_seller_geändert.SchemeID = TaxRegistrationSchemeID.VA;
                    l_taxreg_seller_geändert.No = ls_wert;
                    pr_zgf.GetSellerTaxRegistration().Add(l_taxreg_seller_geändert);
                }
                #endregion

                #region SELLER_TAX_REGISTRATION_IDENTIFIER
                ls_wert = string.Empty;
                // The tax registration identifier appends a registration with scheme FC. When
                // their earlier tests find no text, the allowance and VAT sections read element 0
                // of this list, so VA being added before FC matters there.
                ls_wert = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_04_SELLER.tax_registration_identifier.identifier, "cls_BG_04_SELLER", "tax_registration_identifier");

                if (string.IsNullOrEmpty(ls_wert) == false)
                {
                    l_taxreg_seller_geändert = null;
                    l_taxreg_seller_geändert = new TaxRegistration();
                    l_taxreg_seller_geändert.SchemeID = TaxRegistrationSchemeID.FC;
                    l_taxreg_seller_geändert.No = ls_wert;
                    pr_zgf.GetSellerTaxRegistration().Add(l_taxreg_seller_geändert);
                }
                #endregion

                #endregion

                #region Verkäufer - SELLER_ELECTRONIC_ADDRESS electronic_address
                ls_wert = string.Empty;
                // A non-empty electronic address replaces any previous one and is given scheme EM.
                ls_wert = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_04_SELLER.electronic_address.identifier, "cls_BG_04_SELLER", "electronic_address");

                if (string.IsNullOrEmpty(ls_wert) == false)
                {
                    pr_zgf.SellerElectronicAddress = new ElectronicAddress();
                    pr_zgf.SellerElectronicAddress.Address = ls_wert;
                    pr_zgf.SellerElectronicAddress.ElectronicAddressSchemeID = ElectronicAddressSchemeIdentifiers.EM;
                }
                #endregion

                #region zgf_tax_registration
                ls_wert = string.Empty;
                // The extra registration is gated on its scheme id text but takes the scheme from
                // the model's parsed enum value bits_zgf_tax_registration_scheme_id_en; its No is
                // not set here.
                ls_wert = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_04_SELLER.zgf_tax_registration.scheme_id, "cls_BG_04_SELLER", "zgf_tax_registration");
                if (string.IsNullOrEmpty(ls_wert) == false)
                {
                    l_taxreg_seller_geändert = null;
                    l_taxreg_seller_geändert = new TaxRegistration();
                    l_taxreg_seller_geändert.SchemeID = pr_BG_00_INVOICE.BG_04_SELLER.bits_zgf_tax_registration_scheme_id_en;
                    pr_zgf.GetSellerTaxRegistration().Add(l_taxreg_seller_geändert);
                }
                #endregion

                #region Verkäufer - additional_legal_information

                // Set from the same field and tree key as in the party helper, so the seller
                // description is the same in both invoice structures.
                pr_zgf.Seller.Description = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_04_SELLER.additional_legal_information, "cls_BG_04_SELLER", "additional_legal_information");
                #endregion


                lr = true;
            }

            #region Speicher freigeben
            l_taxreg_seller_geändert = null;
            #endregion
            return lr;
        }

        /// <summary>
        /// Replaces the seller contact with a new Contact filled from the seller's contact data.
        /// The tree keys use the prefix cls_BG_06_SELLER_CONTACT, while the data comes from
        /// BG_04_SELLER.BG_CONTACT.
        /// </summary>
        private static bool pr_f_BG_06_SELLER_CONTACT()
        {
            cls_startwerte.p_v_default();

            int li_zeitstempel = 0;

            bool lr = false;
            #region bool
            bool lo_bl_1 = false;
            #endregion

            for (int v = 1; v == 1; v++)
            {
                lr = false;

                for (int w = 1; w == 1; w++)
                {
                    li_zeitstempel += 1;
                }

                li_zeitstempel = 0;
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            for (int v = 1; (v == 1) && (cls_statics.p_eigenschaften.p_stop == false); v++)
            {
                #region Auftrag vorbereiten
                // A new object on every call, so an earlier contact is discarded even if the
                // helper then leaves all its gated fields null.
                pr_zgf.SellerContact = new Contact();
                #endregion

                #region Auftrag erledigen

                li_zeitstempel += 1;
                lo_bl_1 = false;
                lo_bl_1 = pr_f_contact_befuellen(pr_zgf.SellerContact, pr_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT, "cls_BG_06_SELLER_CONTACT");

                if (lo_bl_1 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                #endregion

                lr = true;
            }

            return lr;
        }
        #endregion

        #region BuyerParty - BG-7 - Käufer
        /// <summary>
        /// Copies the buyer in the same order as the seller: party, postal address, VAT and tax
        /// registrations, electronic address, extra registration, then the description for ZUGFeRD.
        /// Returns true when both helper calls succeeded.
        /// </summary>
        private static bool pr_f_BG_07_BUYER()
        {
            cls_startwerte.p_v_default();
            #region Variablen

            TaxRegistration lo_taxreg_buyer_geändert = null;

            #region Strings
            string ls_wert = null;
            #endregion

            int li_zeitstempel = 0;

            bool lr = false;
            #region bool
            bool lo_bl_1 = false;
            #endregion
            #endregion

            for (int v = 1; v == 1; v++)
            {
                lr = false;

                for (int w = 1; w == 1; w++)
                {
                    li_zeitstempel += 1;
                }

                li_zeitstempel = 0;
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            for (int v = 1; (v == 1) && (cls_statics.p_eigenschaften.p_stop == false); v++)
            {
                #region Auftrag vorbereiten
                // Created only when missing; the party and address helpers then fill this object.
                if (pr_zgf.Buyer == null) { pr_zgf.Buyer = new Party(); }
                #endregion

                #region Auftrag erledigen
                #region party

                li_zeitstempel += 1;
                lo_bl_1 = false;
                // The shared party helper gets the buyer prefix; in XRechnung mode it leaves
                // Description unset for any party other than the seller.
                lo_bl_1 = pr_f_party_befuellen(pr_zgf, pr_zgf.Buyer, pr_BG_00_INVOICE.BG_07_BUYER, "cls_BG_07_BUYER");

                if (lo_bl_1 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                #endregion

                #region BG-8 - Postanschrift Käufer
                li_zeitstempel += 1;
                lo_bl_1 = false;
                // Address fields are looked up under the cls_BG_07_BUYER keys; a failure breaks
                // out before the buyer's registrations are written.
                lo_bl_1 = pr_f_postal_adress_befuellen(pr_zgf.Buyer, pr_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS, "cls_BG_07_BUYER");

                if (lo_bl_1 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                #endregion


                #region Käufers vat/tax identifiers - BT_48 BUYER_VAT_IDENTIFIER / BUYER_TAX_REGISTRATION_IDENTIFIER

                #region BUYER_VAT_IDENTIFIER
                ls_wert = string.Empty;
                // The buyer VAT identifier is appended with scheme VA, then the tax registration
                // identifier with scheme FC, to the buyer's own registration list.
                ls_wert = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_07_BUYER.vat_identifier.identifier, "cls_BG_07_BUYER", "vat_identifier");

                if (string.IsNullOrEmpty(ls_wert) == false)
                {
                    lo_taxreg_buyer_geändert = null;
                    lo_taxreg_buyer_geändert = new TaxRegistration();
                    lo_taxreg_buyer_geändert.SchemeID = TaxRegistrationSchemeID.VA;
                    lo_taxreg_buyer_geändert.No = ls_wert;
                    pr_zgf.GetBuyerTaxRegistration().Add(lo_taxreg_buyer_geändert);
                }
                #endregion

                #region BUYER_TAX_REGISTRATION_IDENTIFIER
                ls_wert = string.Empty;
                ls_wert = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_07_BUYER.tax_registration_identifier.identifier, "cls_BG_07_BUYER", "tax_registration_identifier");

                if (string.IsNullOrEmpty(ls_wert) == false)
                {
                    lo_taxreg_buyer_geändert = null;
                    lo_taxreg_buyer_geändert = new TaxRegistration();
                    lo_taxreg_buyer_geändert.SchemeID = TaxRegistrationSchemeID.FC;
                    lo_taxreg_buyer_geändert.No = ls_wert;
                    pr_zgf.GetBuyerTaxRegistration().Add(lo_taxreg_buyer_geändert);
                }
                #endregion

                #endregion

                #region Käufer - BUYER_ELECTRONIC_ADDRESS / zgf_tax_registration

                #region BUYER_ELECTRONIC_ADDRESS
                ls_wert = string.Empty;
                // A non-empty buyer address replaces BuyerElectronicAddress and gets scheme EM.
                ls_wert = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_07_BUYER.electronic_address.identifier, "cls_BG_07_BUYER", "electronic_address");
                if (string.IsNullOrEmpty(ls_wert) == false)
                {
                    pr_zgf.BuyerElectronicAddress = new ElectronicAddress();
                    pr_zgf.BuyerElectronicAddress.Address = ls_wert;
                    pr_zgf.BuyerElectronicAddress.ElectronicAddressSchemeID = ElectronicAddressSchemeIdentifiers.EM;
                }
                #endregion

                #region zgf_tax_registration
                ls_wert = string.Empty;
                // Gated on the scheme id text; the scheme itself comes from the parsed enum value
                // in the model, and No is not set.
                ls_wert = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_07_BUYER.zgf_tax_registration.scheme_id, "cls_BG_07_BUYER", "zgf_tax_registration");
                if (string.IsNullOrEmpty(ls_wert) == false)
                {
                    lo_taxreg_buyer_geändert = null;
                    lo_taxreg_buyer_geändert = new TaxRegistration();
                    lo_taxreg_buyer_geändert.SchemeID = pr_BG_00_INVOICE.BG_07_BUYER.bits_zgf_tax_registration_scheme_id_en;
                    
                    pr_zgf.GetBuyerTaxRegistration().Add(lo_taxreg_buyer_geändert);
                }
                #endregion

                #endregion

                #region cls_BG_07_BUYER - additional_legal_information

                if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {
                    for (int i = 1; i == 0; i++)
                    {
                        pr_zgf.Buyer.Description = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_07_BUYER.additional_legal_information, "cls_BG_07_BUYER", "additional_legal_information");
                    }
                }
                else if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                    // Same source field and tree key as in the party helper, so both give the
                    // buyer the same description in ZUGFeRD mode.
                    pr_zgf.Buyer.Description = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_07_BUYER.additional_legal_information, "cls_BG_07_BUYER", "additional_legal_information");
                }
                #endregion
                #endregion

                lr = true;
            }
            #region Speicher freigeben
            lo_taxreg_buyer_geändert = null;
            #endregion
            return lr;
        }

        /// <summary>
        /// Replaces the buyer contact with a new Contact filled from the buyer's contact data; the
        /// tree keys use the prefix cls_BG_09_BUYER_CONTACT.
        /// </summary>
        private static bool pr_f_BG_09_BUYER_CONTACT()
        {
            cls_startwerte.p_v_default();

            int li_zeitstempel = 0;

            bool lr = false;
            #region bool
            bool lo_bl_1 = false;
            #endregion

            for (int v = 1; v == 1; v++)
            {
                lr = false;

                for (int w = 1; w == 1; w++)
                {
                    li_zeitstempel += 1;
                }

                li_zeitstempel = 0;
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            for (int v = 1; (v == 1) && (cls_statics.p_eigenschaften.p_stop == false); v++)
            {
                #region Auftrag vorbereiten
                pr_zgf.BuyerContact = new Contact();
                #endregion

                #region Auftrag erledigen - cls_BG_09_BUYER_CONTACT

                li_zeitstempel += 1;
                lo_bl_1 = false;
                lo_bl_1 = pr_f_contact_befuellen(pr_zgf.BuyerContact, pr_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT, "cls_BG_09_BUYER_CONTACT");

                if (lo_bl_1 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                #endregion

                lr = true;
            }

            return lr;
        }
        #endregion

        #region BG-10 - Zahlungsempfänger - Payee
        /// <summary>
        /// Copies the payee. An empty payee name means there is no payee, and the method returns
        /// true without touching the descriptor. Otherwise it creates a new Payee party with the
        /// name, the first identifier, the legal registration ID and, for ZUGFeRD, a description.
        /// The result returned is lo_bl_1, not lr.
        /// </summary>
        private static bool pr_f_BG_10_PAYEE()
        {
            cls_startwerte.p_v_default();
            #region Variablen
            #region Strings
            string ls_wert = null;
            #endregion

            int li_zeitstempel = 0;
            #region int
            int li_try_zaehler = 0;
            #endregion

            bool lr = false;
            #region bool
            bool lo_bl_1 = false;
            bool lo_bl_2 = false;
            #endregion
            #endregion

            for (int v = 1; v == 1; v++)
            {
                lr = false;

                for (int w = 1; w == 1; w++)
                {
                    li_zeitstempel += 1;
                }

                li_zeitstempel = 0;
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            while (cls_statics.p_eigenschaften.p_stop == false)
            {
                #region Payee - Binding identifier - Die Payee wird nicht verwendet wenn das Element nicht vorhanden ist
                // The name alone decides presence: an empty name ends the method with success and
                // no Payee, even when identifiers are filled.
                if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_10_PAYEE.name) == true)
                {
                    lo_bl_1 = true;
                    break;
                }
                #endregion

                try
                {
                    #region Auftrag vorbereiten

                    li_try_zaehler += 1;

                    #region bool
                    lo_bl_2 = false;
                    #endregion
                    #endregion

                    #region Auftrag erledigen

                    #region Name
                    // A new party replaces any earlier payee; the name is copied without the tree
                    // check.
                    pr_zgf.Payee = new Party();
                    pr_zgf.Payee.Name = pr_BG_00_INVOICE.BG_10_PAYEE.name;
                    #endregion

                    #region Payee - Binding identifier - Aus der Liste wird nur die Zahlungsempfängernummer verwendet

                    // Only the first identifier is used, as a GlobalID with just its ID set.
                    // Example: identifiers [A, B] give Payee.ID.ID = A, unless the node
                    // cls_BG_10_PAYEE_identifier is unchecked, in which case no ID is written.
                    if (pr_BG_00_INVOICE.BG_10_PAYEE.p_liste_identifier.Count > 0)
                    {
                        #region Daten nacharbeiten
                        ls_wert = string.Empty;
                        ls_wert = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_10_PAYEE.p_liste_identifier[0].identifier, "cls_BG_10_PAYEE", "identifier");
                        #endregion

                        if (string.IsNullOrEmpty(ls_wert) == false)
                        {
                            pr_zgf.Payee.ID = new GlobalID();
                            pr_zgf.Payee.ID.ID = ls_wert;
                        }
                    }
                    #endregion

                    #region BT_60_identifier - legal_registration_identifier
                    ls_wert = string.Empty;
                    // The legal registration identifier becomes the ID of a new legal organisation
                    // only when the helper returns a value.
                    ls_wert = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_10_PAYEE.legal_registration_identifier.identifier, "cls_BG_10_PAYEE", "legal_registration_identifier");

                    if (string.IsNullOrEmpty(ls_wert) == false)
                    {
                        pr_zgf.Payee.SpecifiedLegalOrganization = new LegalOrganization();
                        pr_zgf.Payee.SpecifiedLegalOrganization.ID = new GlobalID();
                        pr_zgf.Payee.SpecifiedLegalOrganization.ID.ID = ls_wert;
                    }
                    #endregion

                    #region cls_BG_10_PAYEE - zgf_description
                    
                    if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                    {
                        for (int i = 1; i == 0; i++)
                        {
                            pr_zgf.Payee.Description = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_10_PAYEE.zgf_description, "cls_BG_10_PAYEE", "zgf_description");
                        }
                    }
                    else if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                    {
                        pr_zgf.Payee.Description = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_10_PAYEE.zgf_description, "cls_BG_10_PAYEE", "zgf_description");
                    }

                    #endregion

                    lo_bl_2 = true;
                    #endregion
                }

                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", li_try_zaehler));
                }

                li_zeitstempel += 1;
                if (lo_bl_2 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                // Both the early exit and this line set lo_bl_1, which is the value the method
                // returns.
                lo_bl_1 = true;
                break;// wegen while true
            }

            return lo_bl_1;
        }
        #endregion

        #region BG-11 - Steuervertreter Verkäufer - SELLER_TAX_REPRESENTATIVE_PARTY
        /// <summary>
        /// Copies the seller's tax representative. A missing representative VAT identifier counts
        /// as no representative and returns true without writing anything; otherwise the name,
        /// postal address, VAT registration and, for ZUGFeRD, the description are written.
        /// </summary>
        private static bool pr_f_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY()
        {
            cls_startwerte.p_v_default();
            #region Variablen
            #region ApplicableHeaderTradeAgreement
            TaxRegistration l_taxreg_seller_geändert = null;
            #endregion

            #region Strings
            string ls_wert = null;
            #endregion

            int li_zeitstempel = 0;

            bool lr = false;
            #region bool
            bool lo_bl_1 = false;
            #endregion
            #endregion

            for (int v = 1; v == 1; v++)
            {
                lr = false;

                for (int w = 1; w == 1; w++)
                {
                    li_zeitstempel += 1;
                }

                li_zeitstempel = 0;
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            while (cls_statics.p_eigenschaften.p_stop == false)
            {
                #region Default-Datenfehler finden

                // Gesamter BG-11 ist leer
                if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_rep_vat_ident.identifier) == true) { lo_bl_1 = true; break; }

                #endregion

                #region cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY
                // The VAT identifier test above decides presence, so a representative with name
                // and address but no VAT identifier is not written. A new party replaces any
                // earlier one.
                pr_zgf.SellerTaxRepresentative = new Party();

                #region SELLER_TAX_REPRESENTATIVE_NAME - BT_62 - tax_representative_name
                pr_zgf.SellerTaxRepresentative.Name = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_representative_name, "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "tax_representative_name");
                #endregion

                #region BG-12 - Postanschrift des Steuervertreters
                li_zeitstempel += 1;
                lo_bl_1 = false;
                // Address fields use the cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY keys; a failure
                // breaks out before the registration is added, returning false.
                lo_bl_1 = pr_f_postal_adress_befuellen(pr_zgf.SellerTaxRepresentative, pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS, "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY");

                if (lo_bl_1 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                #endregion

                #region Steuervertreter - tax_representative_vat_ident
                ls_wert = string.Empty;
                ls_wert = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_rep_vat_ident.identifier, "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "tax_rep_vat_ident");
                if (string.IsNullOrEmpty(ls_wert) == false)
                {
                    l_taxreg_seller_geändert = null;
                    l_taxreg_seller_geändert = new TaxRegistration();
                    l_taxreg_seller_geändert.No = ls_wert;
                    l_taxreg_seller_geändert.SchemeID = TaxRegistrationSchemeID.VA;
                    // Added straight to the descriptor's SellerTaxRepresentativeTaxRegistration
                    // list, with scheme VA.
                    pr_zgf.SellerTaxRepresentativeTaxRegistration.Add(l_taxreg_seller_geändert);
                }
                #endregion

                #region cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY - zgf_description

                if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {
                    for (int i = 1; i == 0; i++)
                    {
                        pr_zgf.SellerTaxRepresentative.Description = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.zgf_description, "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "zgf_description");
                    }
                }
                else if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                    pr_zgf.SellerTaxRepresentative.Description = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.zgf_description, "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "zgf_description");
                }
                #endregion
                #endregion

                lo_bl_1 = true;
                break;// wegen while true
            }

            #region Speicher freigeben
            l_taxreg_seller_geändert = null;
            #endregion

            return lo_bl_1;
        }
        #endregion

        #region BG-13 - Lieferung
        /// <summary>
        /// Copies the delivery party and its address. A ShipTo party is created only when country
        /// code, post code and city are all filled; otherwise the method returns false without
        /// raising the stop flag, and the caller does not read the result.
        /// </summary>
        private static bool pr_f_BG_13_DELIVERY_INFORMATION()
        {
            cls_startwerte.p_v_default();
            #region Variablen

            int li_zeitstempel = 0;

            bool lr = false;
            #region bool
            bool lo_bl_1 = false;
            #endregion
            #endregion

            for (int v = 1; v == 1; v++)
            {
                lr = false;

                for (int w = 1; w == 1; w++)
                {
                    li_zeitstempel += 1;
                }

                li_zeitstempel = 0;
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            while (cls_statics.p_eigenschaften.p_stop == false)
            {
                #region Default-Datenfehler finden

                #region cls_BG_13_DELIVERY_INFORMATION
                // hierarchische Reihenfolge ist wichtig für die Sortierung der XRechnung

                #region Land, Postleitzahl und Ort müssen vorhanden sein, um den gesamten Akt einzuleiten
                if (!((string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.country_code) == false) && (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.post_code) == false) && (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.city) == false)))
                {
                    break;
                }
                #endregion
                #endregion
                #endregion

                #region cls_BG_13_DELIVERY_INFORMATION
                // A new ShipTo party gets name, address and, for ZUGFeRD, a description. The
                // delivery date and delivery note of this group are written by the header section,
                // not here.
                pr_zgf.ShipTo = new Party();

                #region party_name - BT-70 - deliver_to_party_name
                pr_zgf.ShipTo.Name = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.party_name, "cls_BG_13_DELIVERY_INFORMATION", "party_name");
                #endregion

                #region BG-15 - Lieferanschrift
                li_zeitstempel += 1;
                lo_bl_1 = false;
                lo_bl_1 = pr_f_postal_adress_befuellen(pr_zgf.ShipTo, pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS, "cls_BG_13_DELIVERY_INFORMATION");

                if (lo_bl_1 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                #endregion

                #region cls_BG_13_DELIVERY_INFORMATION - zgf_description

                if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {
                    for (int i = 1; i == 0; i++)
                    {
                        pr_zgf.ShipTo.Description = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_description, "cls_BG_13_DELIVERY_INFORMATION", "zgf_description");
                    }
                }
                else if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                    pr_zgf.ShipTo.Description = pr_f_wert_uebertragen_string(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_description, "cls_BG_13_DELIVERY_INFORMATION", "zgf_description");
                }
                #endregion

                #endregion

                lo_bl_1 = true;
                break;// wegen while true
            }

            return lo_bl_1;
        }
        #endregion

        #region BG-16 - Zahlungsanweisungen - Payment
        /// <summary>
        /// Copies the payment instructions. It first gathers one cls_konto_daten entry per payment
        /// way found (each credit transfer with an account identifier, the card when a primary
        /// account number exists, the direct debit when a mandate reference exists), then sets
        /// payment means and reference once and writes each entry as a creditor account, card data
        /// or SEPA direct debit.
        /// </summary>
        private static bool pr_f_BG_16_PAYMENT_INSTRUCTION()
        {
            cls_startwerte.p_v_default();


            #region Variablen
            List<cls_konto_daten> lo_liste = null;
            cls_konto_daten lo_cls_konto_daten = null;
            string[] lva_textzeilen = null;
            PaymentMeansTypeCodes l_PaymentMeansTypeCodes = 0;

            string ls_wert = null;
            string ls_wert_1 = null;

            int li_wert = 0;
            #region int
            int li_zeitstempel = 0;
            int li_try_zaehler = 0;
            #endregion

            bool lr = false;
            #region bool
            bool lo_bl_1 = false;
            bool lo_bl_2 = false;
            #endregion
            #endregion

            for (int v = 1; v == 1; v++)
            {
                lr = false;

                for (int w = 1; w == 1; w++)
                {
                    li_zeitstempel += 1;
                }

                li_zeitstempel = 0;
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            // Gathering and writing run in one pass; the gathering part is outside the try, so an
            // exception there is not caught in this method.
            for (int v = 1; (v == 1) && (cls_statics.p_eigenschaften.p_stop == false); v++)
            {
                #region Auftrag vorbereiten

                lo_liste = null;
                lo_liste = new List<cls_konto_daten>();

                // Credit transfers without an account identifier are skipped. Example: two
                // transfers of which one has an account identifier give one list entry.
                if (pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS.Count != 0)
                {
                    #region Konto

                    foreach (cls_BG_17_CREDIT_TRANSFER lo_cls_BG_17_CREDIT_TRANSFER in pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS)
                    {
                        if (string.IsNullOrEmpty(lo_cls_BG_17_CREDIT_TRANSFER.account_identifier.identifier) == true) { continue; }

                        #region kontodaten übertragen
                        lo_cls_konto_daten = null;
                        lo_cls_konto_daten = new cls_konto_daten();
                        lo_liste.Add(lo_cls_konto_daten);

                        // Each entry copies the instruction-level type code, means text and
                        // remittance text; the payment means themselves are set once further below
                        // from the instruction, not per entry.
                        lo_cls_konto_daten.p_means_type_code = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_type_code;

                        if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                        {
                            // XRechnung erlaubt keinen means_text
                            cls_statics.p_eigenschaften.p_dummy = "Da meckert noch LexOffice";
                            for (int i = 1; i == 0; i++)
                            {
                                lo_cls_konto_daten.p_means_text = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text;
                            }
                        }
                        else if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                        {
                            lo_cls_konto_daten.p_means_text = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text;
                        }

                        lo_cls_konto_daten.p_remittance_information = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information;

                        lo_cls_konto_daten.p_account_name = lo_cls_BG_17_CREDIT_TRANSFER.account_name;
                        lo_cls_konto_daten.p_account_identifier = lo_cls_BG_17_CREDIT_TRANSFER.account_identifier.identifier;
                        lo_cls_konto_daten.p_service_provider_identifier = lo_cls_BG_17_CREDIT_TRANSFER.service_provider_identifier.identifier;
                        #endregion
                    }
                    #endregion
                }
                // The card becomes its own entry whenever a primary account number is present,
                // independent of the transfers.
                if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number) == false)
                {
                    #region kreditkarte
                    lo_cls_konto_daten = null;
                    lo_cls_konto_daten = new cls_konto_daten();
                    lo_liste.Add(lo_cls_konto_daten);

                    lo_cls_konto_daten.p_means_type_code = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_type_code;

                    if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                    {
                        // XRechnung erlaubt keinen means_text
                        cls_statics.p_eigenschaften.p_dummy = "Da meckert noch LexOffice";
                        for (int i = 1; i == 0; i++)
                        {
                            lo_cls_konto_daten.p_means_text = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text;
                        }
                    }
                    else if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                    {
                        lo_cls_konto_daten.p_means_text = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text;
                    }

                    lo_cls_konto_daten.p_remittance_information = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information;

                    lo_cls_konto_daten.p_primary_account_number = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number;
                    lo_cls_konto_daten.p_holder_name = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.holder_name;
                    #endregion
                }
                // A mandate reference adds a direct debit entry carrying the creditor ID and the
                // debited account.
                if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.mandate_reference_identifier.identifier) == false)
                {
                    #region lastschrift
                    lo_cls_konto_daten = null;
                    lo_cls_konto_daten = new cls_konto_daten();
                    lo_liste.Add(lo_cls_konto_daten);

                    lo_cls_konto_daten.p_means_type_code = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_type_code;

                    if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                    {
                        // XRechnung erlaubt keinen means_text
                        cls_statics.p_eigenschaften.p_dummy = "Da meckert noch LexOffice";
                        for (int i = 1; i == 0; i++)
                        {
                            lo_cls_konto_daten.p_means_text = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text;
                        }
                    }
                    else if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                    {
                        lo_cls_konto_daten.p_means_text = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text;
                    }

                    lo_cls_konto_daten.p_remittance_information = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information;

                    lo_cls_konto_daten.p_mandate_reference_identifier = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.mandate_reference_identifier.identifier;
                    lo_cls_konto_daten.p_bank_assigned_creditor_identifier = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.bank_assigned_creditor_id.identifier;
                    lo_cls_konto_daten.p_debited_account_identifier = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.debited_account_identifier.identifier;
                    #endregion
                }
                #endregion

                #region Auftrag erledigen

                try
                {
                    li_try_zaehler += 1;
                    lo_bl_2 = false;

                    #region means_type_code

                    ls_wert = string.Empty;
                    // Payment means are set only when a type code text exists; it is converted
                    // with the project's text-to-enum helper.
                    ls_wert = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_type_code;
                    
                    if (string.IsNullOrEmpty(ls_wert) == false)
                    {
                        l_PaymentMeansTypeCodes = 0;
                        l_PaymentMeansTypeCodes = cls_enum_code.p_f_text_in_enum<PaymentMeansTypeCodes>(ls_wert);

                        ls_wert_1 = string.Empty;
                        ls_wert_1 = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text;

                        // In XRechnung mode only the type code is passed, with or without a means
                        // text; in ZUGFeRD mode the means text is added when present.
                        if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                        {
                            if (string.IsNullOrEmpty(ls_wert_1) == false)
                            {
                                cls_statics.p_eigenschaften.p_dummy = "Da meckert noch LexOffice";
                                for (int i = 1; i == 0; i++)
                                {
                                    pr_zgf.SetPaymentMeans(l_PaymentMeansTypeCodes, ls_wert_1);
                                }

                                for (int i = 1; i == 1; i++)
                                {
                                    pr_zgf.SetPaymentMeans(l_PaymentMeansTypeCodes);
                                }
                            }
                            else { pr_zgf.SetPaymentMeans(l_PaymentMeansTypeCodes); }
                        }
                        else if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                        {
                            if (string.IsNullOrEmpty(ls_wert_1) == false)
                            {
                                pr_zgf.SetPaymentMeans(l_PaymentMeansTypeCodes, ls_wert_1);
                            }
                            else { pr_zgf.SetPaymentMeans(l_PaymentMeansTypeCodes); }
                        }
                    }

                    #endregion

                    #region PaymentReference
                    if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information) == false)
                    {
                        // The remittance text becomes the payment reference only when non-empty.
                        pr_zgf.PaymentReference = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information;
                    }
                    #endregion

                    #region Zahlungsdaten auf Basis der Liste
                    // One pass over the gathered entries; each part below is written only when its
                    // key field in the entry is non-empty.
                    foreach (cls_konto_daten lo_cls_konto_daten_01 in lo_liste)
                    {
                        #region means_type_code
                        li_wert = 0;
                        lo_bl_1 = false;
                        lo_bl_1 = int.TryParse(lo_cls_konto_daten_01.p_means_type_code, out li_wert);

                        #region format_means_type_code
                        lva_textzeilen = null;
                        lva_textzeilen = new string[]
                        {lo_cls_konto_daten_01.p_means_type_code
                        , Convert.ToString(li_wert)
                        , lo_cls_konto_daten_01.p_means_text
                        , lo_cls_konto_daten_01.p_remittance_information
                        , lo_cls_konto_daten_01.p_account_name
                        , lo_cls_konto_daten_01.p_account_identifier
                        , lo_cls_konto_daten_01.p_service_provider_identifier
                        , lo_cls_konto_daten_01.p_primary_account_number
                        , lo_cls_konto_daten_01.p_holder_name
                        , lo_cls_konto_daten_01.p_mandate_reference_identifier
                        , lo_cls_konto_daten_01.p_bank_assigned_creditor_identifier
                        , lo_cls_konto_daten_01.p_debited_account_identifier
                        };
                        #endregion

                        #endregion

                        #region account_identifier

                        if (string.IsNullOrEmpty(lo_cls_konto_daten_01.p_account_identifier) == false)
                        {
                            // Each credit transfer entry adds one creditor account, so several
                            // transfers give several accounts in list order.
                            pr_zgf.AddCreditorFinancialAccount
                            (lo_cls_konto_daten_01.p_account_identifier //Kontonummer- BT-84 Payment account identifier
                            , lo_cls_konto_daten_01.p_service_provider_identifier //Service Provider Identifier
                            , null
                            , null
                            , null
                            , lo_cls_konto_daten_01.p_account_name //Kontoname - BT-85 Payment account name
                            );
                        }
                        #endregion

                        #region Kreditkarte

                        if (string.IsNullOrEmpty(lo_cls_konto_daten_01.p_primary_account_number) == false)
                        {
                            // The card object is created on first use and then filled; the
                            // gathering above produces at most one card entry.
                            if (pr_zgf.PaymentMeans.FinancialCard == null) { pr_zgf.PaymentMeans.FinancialCard = new FinancialCard(); }
                            pr_zgf.PaymentMeans.FinancialCard.Id = lo_cls_konto_daten_01.p_primary_account_number;
                            pr_zgf.PaymentMeans.FinancialCard.CardholderName = lo_cls_konto_daten_01.p_holder_name;
                        }

                        #endregion

                        #region SEPA

                        if (string.IsNullOrEmpty(lo_cls_konto_daten_01.p_mandate_reference_identifier) == false)
                        {
                            // Direct debit data goes through SetPaymentMeansSepaDirectDebit; the
                            // gathering above produces at most one debit entry.
                            pr_zgf.SetPaymentMeansSepaDirectDebit
                            (lo_cls_konto_daten_01.p_bank_assigned_creditor_identifier//Gläubiger-ID der Bank
                            , lo_cls_konto_daten_01.p_mandate_reference_identifier//Mandat
                            , lo_cls_konto_daten_01.p_debited_account_identifier//SepaBankIBAN
                            );
                        }
                        #endregion
                    }
                    #endregion

                    lo_bl_2 = true;

                }

                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", li_try_zaehler));
                }
                #endregion

                li_zeitstempel += 1;
                if (lo_bl_2 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                lr = true;
            }

            #region Speicher freigeben
            lo_liste = null;
            lo_cls_konto_daten = null;
            lva_textzeilen = null;
            #endregion

            return lr;
        }
        #endregion

        #region BG-20 - Belegrabatt / BG-21 - Belegzuschlag
        /// <summary>
        /// Writes document-level allowances (BG-20) and charges (BG-21). A default tax type for
        /// lite mode is derived from the seller data first. In lite mode each entry is added with
        /// zero amount and no base or percentage; otherwise amounts are made positive, the base is
        /// sent only with a percentage, and the tax type falls back to VAT.
        /// </summary>
        private static bool pr_f_BG_20_DOCUMENT_LEVEL_ALLOWANCE_BG_21_DOCUMENT_LEVEL_CHARGES()
        {
            cls_startwerte.p_v_default();

            #region Variablen
            CurrencyCodes l_tc = 0;
            TaxTypes l_tt = 0;
            TaxCategoryCodes l_tcc = 0;
            AllowanceReasonCodes? l_tarc = null;
            ChargeReasonCodes? l_tcrc = null;

            #region Dezimal
            string ls_wert = null;

            decimal? ld_wert_base_amount_nb = null;
            decimal ld_wert_amount = 0;
            decimal? ld_wert_percentage = null;
            decimal l_vat_rate = 0;
            #endregion

            TaxTypes l_TaxTypes_default = 0;
            string l_reason = null;

            int li_zaehler = 0;
            #region int
            int li_zeitstempel = 0;
            int li_try_zaehler = 0;
            #endregion

            bool lr = false;
            #region bool
            bool lo_bl_2 = false;
            #endregion
            #endregion

            for (int v = 1; v == 1; v++)
            {
                lr = false;

                for (int w = 1; w == 1; w++)
                {
                    li_zeitstempel += 1;
                }

                li_zeitstempel = 0;
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            for (int v = 1; (v == 1) && (cls_statics.p_eigenschaften.p_stop == false); v++)
            {
                #region TaxTypes setzen

                // default setzen
                l_TaxTypes_default = 0;

                // Default tax type: VAT when the seller's tax registration identifier text is
                // exactly "VA"; only when that text is empty is the scheme id tested, and only
                // when both are empty is the first registration already written by the seller
                // section tested. Otherwise the default stays 0. It is used only in the lite
                // branches.
                if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_04_SELLER.tax_registration_identifier.identifier) == false)
                {
                    if (pr_BG_00_INVOICE.BG_04_SELLER.tax_registration_identifier.identifier == "VA")
                    {
                        l_TaxTypes_default = TaxTypes.VAT;
                    }
                }

                else if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_04_SELLER.zgf_tax_registration.scheme_id) == false)
                {
                    if (pr_BG_00_INVOICE.BG_04_SELLER.zgf_tax_registration.scheme_id == "VA")
                    {
                        l_TaxTypes_default = TaxTypes.VAT;
                    }
                }
                else if (pr_zgf.Seller != null)
                {
                    // Hole den Tax - Verkäufer
                    if (pr_zgf.SellerTaxRegistration.Count > 0)
                    {
                        // Reads registrations the seller section appended; if the seller tab runs
                        // later, the list may still be empty and the default stays 0.
                        if (pr_zgf.SellerTaxRegistration[0].SchemeID == TaxRegistrationSchemeID.VA)
                        {
                            l_TaxTypes_default = TaxTypes.VAT;
                        }
                    }
                }
                #endregion

                #region BG-20 - Belegrabatt
                li_zaehler = 0;
                li_zaehler = pr_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count;

                if (li_zaehler > 0)
                {
                    #region Auftrag erledigen

                    try
                    {
                            #region Auftrag vorbereiten

                            li_try_zaehler += 1;

                            lo_bl_2 = false;
                            #endregion

                            #region Auftrag erledigen

                            // One AddTradeAllowance call per allowance entry, in list order.
                            foreach (cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES in pr_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES)
                            {
                                #region ReasonCode vorbereiten
                                ls_wert = string.Empty;
                                #endregion

                                // Lite mode writes each allowance with amount 0 and takes
                                // currency, reason, category, rate and reason code from the entry.
                                // Enum.Parse throws on empty or unknown text, so lite entries need
                                // a category code.
                                if (cls_statics.p_eigenschaften.p_lite == true)
                                {
                                    pr_zgf.AddTradeAllowance(null, pr_zgf.Currency, 0, null, lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason, l_TaxTypes_default, (TaxCategoryCodes)Enum.Parse(typeof(TaxCategoryCodes), lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_category_code), cls_konvertierung.p_f_convert_to_decimal_v1(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_rate, 2), (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason_code) == true) ? (AllowanceReasonCodes?)null : (AllowanceReasonCodes?)Enum.Parse(typeof(AllowanceReasonCodes), lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason_code));
                                }

                                else
                                {
                                    // Alle Null-Werte zurücksetzen
                                    ld_wert_base_amount_nb = null;
                                    // Each value is reset per entry so values from the previous
                                    // allowance do not leak into this one.
                                    l_tc = 0;
                                    ld_wert_amount = 0;
                                    ld_wert_percentage = null;
                                    l_reason = null;
                                    l_tt = 0;
                                    l_tcc = 0;
                                    l_vat_rate = 0;
                                    l_tarc = null;

                                    #region Basisbetrag nur bei prozentualer Angabe
                                    // The base amount is sent only together with a percentage;
                                    // when base_amount is empty the allowance amount is used as
                                    // base. Example: amount "-10", percentage "5", no base: if the
                                    // text converts to -10, the base becomes 10.
                                    if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.base_amount) == false)
                                    {
                                        cls_statics.p_eigenschaften.p_dummy = "Da meckert noch LexOffice";
                                        if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.percentage) == false)
                                        {
                                            ld_wert_base_amount_nb = Math.Abs(cls_konvertierung.p_f_convert_to_decimal_v1(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.base_amount, 2));
                                        }
                                    }
                                    else
                                    {
                                        cls_meldungen.p_v_erreicht();
                                        cls_statics.p_eigenschaften.p_dummy = "Da meckert noch LexOffice";
                                        if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.percentage) == false)
                                        {
                                            ld_wert_base_amount_nb = Math.Abs(cls_konvertierung.p_f_convert_to_decimal_v1(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.amount, 2));
                                        }
                                    }
                                    #endregion

                                    #region INVOICE.InvoiceCurrencyCode -> invoice_currency_code

                                    // Currency stays 0 when the header did not set one; it is
                                    // taken from the descriptor, so the header tab must come first
                                    // to fill it.
                                    if (pr_zgf.Currency != 0)
                                    {
                                        l_tc = pr_zgf.Currency;
                                    }

                                    #endregion

                                    #region AllowanceChargeAmount -> amount

                                    if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.amount) == false)
                                    {
                                        // Math.Abs makes the amount positive whatever sign the
                                        // model holds; allowance or charge is expressed by which
                                        // Add method is called.
                                        ld_wert_amount = Math.Abs(cls_konvertierung.p_f_convert_to_decimal_v1(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.amount, 2));
                                    }

                                    #endregion

                                    #region AllowanceChargePercentage -> percentage

                                    if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.percentage) == false)
                                    {
                                        ld_wert_percentage = (cls_konvertierung.p_f_convert_to_decimal_v1(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.percentage, 2));
                                    }

                                    #endregion

                                    #region AllowanceChargeReason

                                    if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason) == false)
                                    {
                                        l_reason = lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason;
                                    }

                                    #endregion

                                    #region VAT Type
                                    if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.zgf_tax_type_code) == false)
                                    {
                                        // Tax type parsed with Enum.Parse when given, otherwise
                                        // VAT; the seller-derived default is not used in this
                                        // branch.
                                        l_tt = (TaxTypes)Enum.Parse(typeof(TaxTypes), lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.zgf_tax_type_code);
                                    }
                                    else { l_tt = TaxTypes.VAT; }
                                    #endregion

                                    #region TaxCategoryCode

                                    if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_category_code) == false)
                                    {
                                        // An empty category leaves 0; an unknown one throws, and
                                        // the catch ends the loop for all remaining allowances.
                                        l_tcc = (TaxCategoryCodes)Enum.Parse(typeof(TaxCategoryCodes), lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_category_code);
                                    }
                                    #endregion

                                    #region vat_rate - MwSt. Satz

                                    if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_rate) == false)
                                    {
                                        l_vat_rate = cls_konvertierung.p_f_convert_to_decimal_v1(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_rate, 2);
                                    }
                                    #endregion

                                    #region reason_code

                                    if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason_code) == false)
                                    {
                                        l_tarc = (AllowanceReasonCodes?)Enum.Parse(typeof(AllowanceReasonCodes), lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason_code);
                                    }
                                    #endregion

                                    #region Übertragen
                                    // All values go into one call; base and percentage stay null
                                    // when no percentage was given.
                                    pr_zgf.AddTradeAllowance(ld_wert_base_amount_nb, l_tc, ld_wert_amount, ld_wert_percentage, l_reason, l_tt, l_tcc, l_vat_rate, l_tarc);
                                    #endregion
                                }
                            }

                            lo_bl_2 = true;
                            #endregion
                    }

                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", li_try_zaehler));
                    }

                    li_zeitstempel += 1;
                    if (lo_bl_2 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                    if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                    #endregion
                }
                #endregion

                #region BG-21 - Belegzuschlag
                // Charges follow the same rules as allowances; their reason codes go through the
                // v2 text-to-enum helper instead of Enum.Parse.
                li_zaehler = 0;
                li_zaehler = pr_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count;
                if (li_zaehler > 0)
                {
                    #region Auftrag erledigen

                    try
                    {
                        li_try_zaehler += 1;
                        lo_bl_2 = false;

                        foreach (cls_BG_21_DOCUMENT_LEVEL_CHARGES lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES in pr_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES)
                        {
                            #region ReasonCode vorbereiten
                            ls_wert = string.Empty;
                            #endregion

                            // Lite charges: amount 0, the seller-derived default tax type, the
                            // parsed category and the converted rate.
                            if (cls_statics.p_eigenschaften.p_lite == true)
                            {
                                pr_zgf.AddTradeCharge(null, pr_zgf.Currency, 0, null, lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason, l_TaxTypes_default, (TaxCategoryCodes)Enum.Parse(typeof(TaxCategoryCodes), lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_category_code), cls_konvertierung.p_f_convert_to_decimal_v1(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_rate, 2), cls_enum_code.p_f_text_in_enum_v2<ChargeReasonCodes>(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason_code));
                            }
                            else
                            {
                            // Alle Null-Werte zurücksetzen
                            ld_wert_base_amount_nb = null;
                            l_tc = 0;
                            ld_wert_amount = 0;
                            ld_wert_percentage = null;
                            l_reason = null;
                            l_tt = 0;
                            l_tcc = 0;
                            l_vat_rate = 0;
                            l_tcrc = null;

                            #region Basisbetrag nur bei prozentualer Angabe
                            // Same base rule as for allowances: base only with a percentage, taken
                            // from amount when base_amount is empty.
                            if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.base_amount) == false)
                            {
                                cls_statics.p_eigenschaften.p_dummy = "Da meckert noch LexOffice";
                                if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.percentage) == false)
                                {
                                    ld_wert_base_amount_nb = Math.Abs(cls_konvertierung.p_f_convert_to_decimal_v1(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.base_amount, 2));
                                }
                            }
                            else
                            {
                                cls_meldungen.p_v_erreicht();
                                cls_statics.p_eigenschaften.p_dummy = "Da meckert noch LexOffice";
                                if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.percentage) == false)
                                {
                                    ld_wert_base_amount_nb = Math.Abs(cls_konvertierung.p_f_convert_to_decimal_v1(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.amount, 2));
                                }
                            }
                            #endregion

                            #region INVOICE.InvoiceCurrencyCode -> invoice_currency_code

                            if (pr_zgf.Currency != 0)
                            {
                                l_tc = pr_zgf.Currency;
                            }

                            #endregion

                            #region AllowanceChargeAmount -> amount

                            if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.amount) == false)
                            {
                                ld_wert_amount = Math.Abs(cls_konvertierung.p_f_convert_to_decimal_v1(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.amount, 2));
                            }

                            #endregion

                            #region AllowanceChargePercentage -> percentage

                            if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.percentage) == false)
                            {
                                ld_wert_percentage = (cls_konvertierung.p_f_convert_to_decimal_v1(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.percentage, 2));
                            }

                            #endregion

                            #region AllowanceChargeReason

                            if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason) == false)
                            {
                                l_reason = lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason;
                            }

                            #endregion

                            #region VAT Type
                            if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.zgf_tax_type_code) == false)
                            {
                                l_tt = (TaxTypes)Enum.Parse(typeof(TaxTypes), lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.zgf_tax_type_code);
                            }
                            else { l_tt = TaxTypes.VAT; }
                            #endregion

                            #region TaxCategoryCode

                            if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_category_code) == false)
                            {
                                l_tcc = (TaxCategoryCodes)Enum.Parse(typeof(TaxCategoryCodes), lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_category_code);
                            }
                            #endregion

                            #region vat_rate - MwSt. Satz

                            if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_rate) == false)
                            {
                                l_vat_rate = cls_konvertierung.p_f_convert_to_decimal_v1(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_rate, 2);
                            }
                            #endregion

                            #region reason_code

                            if (string.IsNullOrEmpty(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason_code) == false)
                            {
                                l_tcrc = cls_enum_code.p_f_text_in_enum_v2<ChargeReasonCodes>(lo_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason_code);
                            }
                            #endregion

                            #region Übertragen
                            // One AddTradeCharge call per charge entry, in list order.
                            pr_zgf.AddTradeCharge(ld_wert_base_amount_nb, l_tc, ld_wert_amount, ld_wert_percentage, l_reason, l_tt, l_tcc, l_vat_rate, l_tcrc);
                            #endregion
                            }
                        }

                        lo_bl_2 = true;
                    }

                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", li_try_zaehler));
                    }

                    li_zeitstempel += 1;
                    if (lo_bl_2 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                    if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                    #endregion
                }
                #endregion

                // Reached when both lists were processed or are empty.
                lr = true;
            }

            return lr;
        }
        #endregion

        #region BG-22 - Belegsummen
        /// <summary>
        /// Copies the document totals (BG-22). All nine totals are cleared first; in lite mode the
        /// method stops there, returning false with the totals null. Otherwise each total is set
        /// only when its calculated decimal is non-zero.
        /// </summary>
        private static bool pr_f_BG_22_DOCUMENT_TOTALS()
        {
            cls_startwerte.p_v_default();
            #region Variablen

            int li_zeitstempel = 0;
            int li_try_zaehler = 0;

            bool lr = false;
            #region bool
            bool lo_bl_2 = false;
            #endregion
            #endregion

            for (int v = 1; v == 1; v++)
            {
                lr = false;

                for (int w = 1; w == 1; w++)
                {
                    li_zeitstempel += 1;
                }

                li_zeitstempel = 0;
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            for (int v = 1; (v == 1) && (cls_statics.p_eigenschaften.p_stop == false); v++)
            {
                #region Summen zurücksetzen
                // Clearing first means a total whose source is 0 ends up null rather than keeping
                // an older value.
                pr_zgf.LineTotalAmount = null;
                pr_zgf.AllowanceTotalAmount = null;
                pr_zgf.ChargeTotalAmount = null;
                pr_zgf.TaxBasisAmount = null;
                pr_zgf.TaxTotalAmount = null;
                pr_zgf.GrandTotalAmount = null;
                pr_zgf.TotalPrepaidAmount = null;
                pr_zgf.RoundingAmount = null;
                pr_zgf.DuePayableAmount = null;
                #endregion

                // Lite exits after the reset, so no totals are written and lr stays false; the
                // caller does not read the result.
                if (cls_statics.p_eigenschaften.p_lite == true) { break; }

                try
                {
                    #region Auftrag vorbereiten
                    li_try_zaehler += 1;
                    lo_bl_2 = false;
                    #endregion

                    #region Auftrag erledigen

                    #region LineTotalAmount -> sum_of_invoice_line_net_amount
                    // Zero means not set: a total that is exactly 0 stays null. Example: an
                    // invoice without document allowances keeps AllowanceTotalAmount null rather
                    // than 0.
                    if (pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_invoice_line_net_amount_dec != 0)
                    {
                        pr_zgf.LineTotalAmount = cls_konvertierung.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_invoice_line_net_amount_dec, 2);
                    }
                    #endregion

                    #region AllowanceTotalAmount -> sum_of_allowances_on_document_level
                    if (pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec != 0)
                    {
                        // The allowance sum is written as a positive number.
                        pr_zgf.AllowanceTotalAmount = Math.Abs(cls_konvertierung.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec, 2));
                    }
                    #endregion

                    #region ChargeTotalAmount -> sum_of_charges_on_document_level
                    if (pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec != 0)
                    {
                        pr_zgf.ChargeTotalAmount = cls_konvertierung.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec, 2);
                    }
                    #endregion

                    #region TaxBasisAmount -> total_amount_without_vat
                    if (pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_amount_without_vat_dec != 0)
                    {
                        pr_zgf.TaxBasisAmount = cls_konvertierung.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_amount_without_vat_dec, 2);
                    }
                    #endregion

                    #region TaxTotalAmount -> total_vat_amount
                    // A zero VAT total is normally left null, but when the text field is filled
                    // and the invoice is reverse charge, an explicit 0 is written so the VAT total
                    // appears with value 0.
                    if (pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_vat_amount_dec != 0)
                    {
                        pr_zgf.TaxTotalAmount = cls_konvertierung.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_vat_amount_dec, 2);
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount) == false)
                        {
                            // Bei Reverse Charge wird die Steuer 0 ausgewiesen
                            if (pr_frm_rechnung_erstellen_03.p_rechnung_02.p_ist_reverse_charge == true)
                            {
                                pr_zgf.TaxTotalAmount = 0;
                            }
                        }
                    }
                    #endregion

                    #region GrandTotalAmount -> total_amount_with_vat
                    if (pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_amount_with_vat_dec != 0)
                    {
                        pr_zgf.GrandTotalAmount = cls_konvertierung.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_amount_with_vat_dec, 2);
                    }
                    #endregion

                    #region TotalPrepaidAmount -> paid_amount
                    if (pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_paid_amount_dec != 0)
                    {
                        pr_zgf.TotalPrepaidAmount = cls_konvertierung.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_paid_amount_dec, 2);
                    }
                    #endregion

                    #region RoundingAmount -> rounding_amount
                    // Rounding is written for XRechnung and ZUGFeRD, only when non-zero; other
                    // structures get none.
                    if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                    {
                        if (pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_rounding_amount_dec != 0)
                        {
                            pr_zgf.RoundingAmount = cls_konvertierung.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_rounding_amount_dec, 2);
                        }
                    }
                    else if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                    {
                        if (pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_rounding_amount_dec != 0)
                        {
                            pr_zgf.RoundingAmount = cls_konvertierung.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_rounding_amount_dec, 2);
                        }
                    }
                    #endregion

                    #region DuePayableAmount -> amount_due_for_payment
                    if (pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_amount_due_for_payment_dec != 0)
                    {
                        pr_zgf.DuePayableAmount = cls_konvertierung.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_amount_due_for_payment_dec, 2);
                    }
                    #endregion

                    lo_bl_2 = true;
                    #endregion
                }

                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", li_try_zaehler));
                }

                li_zeitstempel += 1;
                if (lo_bl_2 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                lr = true;
            }

            return lr;
        }
        #endregion

        #region BG-23 - MwSt-Aufschlüsselung
        /// <summary>
        /// Writes the VAT breakdown (BG-23) as applicable trade taxes. A breakdown with tax
        /// subtotals gives one trade tax per subtotal; one without gives one trade tax from its own
        /// fields. Values pass through a string array and are converted back to decimals before
        /// each call; lite mode writes zero base and tax amounts.
        /// </summary>
        private static bool pr_f_BG_23_VAT_BREAKDOWN()
        {
            cls_startwerte.p_v_default();
            #region Variablen
            TaxTypes l_tt = 0;
            TaxCategoryCodes l_tcc = 0;
            TaxExemptionReasonCodes? l_terc_nb = null;
            TaxExemptionReasonCodes l_terc = 0;

            DataTable lo_dt_steuerdetails = null;
            string[] lva_werte = null;

            #region Strings
            string ls_wert = null;
            string ls_exemption_reason = null;
            string ls_category_code = null;
            #endregion

            #region Dezimal
            decimal ld_wert_basis = 0;
            decimal ld_wert_prozent = 0;
            decimal ld_wert_steuer = 0;
            decimal? ld_wert_zu_abschlag_basis_nb = 0;
            #endregion

            int li_zaehler = 0;
            int li_zaehler_01 = 0;

            bool lr = false;
            #region bool
            bool lo_bl_2 = false;
            bool lo_bl_tryparse = false;
            #endregion

            int li_try_zaehler = 0;
            int li_zeitstempel = 0;
            #endregion

            for (int v = 1; v == 1; v++)
            {
                lr = false;

                for (int w = 1; w == 1; w++)
                {
                    li_zeitstempel += 1;
                }

                li_zeitstempel = 0;
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            for (int v = 1; (v == 1) && (cls_statics.p_eigenschaften.p_stop == false); v++)
            {
                #region Auftrag vorbereiten
                lo_dt_steuerdetails = null;
                // The tax details output table of the invoice supplies the shape of lva_werte
                // through the helper; slots 0 to 5 are written below, so the array needs at least
                // six entries or indexing throws into the catch.
                lo_dt_steuerdetails = pr_frm_rechnung_erstellen_03.p_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.steuerdetails);

                lva_werte = null;
                lva_werte = cls_allgemeine.p_neues_string_array_mit_den_spaltennamen_basierend_auf_den_spalten_der_tabelle(lo_dt_steuerdetails);

                li_zaehler = 0;
                li_zaehler = pr_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count;
                #endregion

                if (li_zaehler > 0)
                {
                    #region Auftrag erledigen
                    try
                    {
                        li_try_zaehler += 1;
                        lo_bl_2 = false;

                        foreach (cls_BG_23_VAT_BREAKDOWN lo_cls_BG_23_VAT_BREAKDOWN in pr_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS)
                        {
                            // Breakdowns without subtotals build one trade tax from the
                            // breakdown's own fields.
                            if (lo_cls_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.Count == 0)
                            {
                                #region Ohne Teilsummen
                                cls_statics.p_eigenschaften.p_dummy = "TODO";
                                ls_wert = string.Empty;
                                cls_statics.p_eigenschaften.p_dummy = "TODO";
                                lva_werte[0] = ls_wert;

                                // Slot 1 gets the formatted line total only when both line total
                                // and allowance/charge basis are present, is cleared when the line
                                // total is empty, and is otherwise left as it was; slot 2 follows
                                // the same rule.
                                if (string.IsNullOrEmpty(lo_cls_BG_23_VAT_BREAKDOWN.zgf_line_total_basis_amount) == false)
                                {
                                    if (string.IsNullOrEmpty(lo_cls_BG_23_VAT_BREAKDOWN.zgf_allow_charge_basis_amount) == false)
                                    {
                                        lva_werte[1] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(lo_cls_BG_23_VAT_BREAKDOWN.zgf_line_total_basis_amount);
                                    }
                                }
                                else { lva_werte[1] = string.Empty; }

                                if (string.IsNullOrEmpty(lo_cls_BG_23_VAT_BREAKDOWN.zgf_allow_charge_basis_amount) == false)
                                {
                                    if (string.IsNullOrEmpty(lo_cls_BG_23_VAT_BREAKDOWN.zgf_line_total_basis_amount) == false)
                                    {
                                        lva_werte[2] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(lo_cls_BG_23_VAT_BREAKDOWN.zgf_allow_charge_basis_amount);
                                    }
                                }
                                else { lva_werte[2] = string.Empty; }

                                cls_statics.p_eigenschaften.p_dummy = "TODO";
                                cls_statics.p_eigenschaften.p_dummy = "TODO";
                                cls_statics.p_eigenschaften.p_dummy = "TODO";

                                if (cls_statics.p_eigenschaften.p_lite == true)
                                {
                                    lva_werte[3] = "\"xxx\"";
                                    lva_werte[4] = "\"xxx\"";
                                    lva_werte[5] = "\"xxx\"";
                                }

                                #region TaxTypes
                                // Tax type: parsed from the breakdown when given, else derived
                                // from the seller data as in the allowance section, and VAT when
                                // all of that leaves it 0.
                                if (string.IsNullOrEmpty(lo_cls_BG_23_VAT_BREAKDOWN.zgf_tax_type_code) == false)
                                {
                                    l_tt = (TaxTypes)Enum.Parse(typeof(TaxTypes), lo_cls_BG_23_VAT_BREAKDOWN.zgf_tax_type_code);
                                }
                                else if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_04_SELLER.tax_registration_identifier.identifier) == false)
                                {
                                    if (pr_BG_00_INVOICE.BG_04_SELLER.tax_registration_identifier.identifier == "VA")
                                    {
                                        l_tt = TaxTypes.VAT;
                                    }
                                }
                                else if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_04_SELLER.zgf_tax_registration.scheme_id) == false)
                                {
                                    if (pr_BG_00_INVOICE.BG_04_SELLER.zgf_tax_registration.scheme_id == "VA")
                                    {
                                        l_tt = TaxTypes.VAT;
                                    }
                                }
                                else if (pr_zgf.Seller != null)
                                {
                                    if (pr_zgf.SellerTaxRegistration.Count > 0)
                                    {
                                        if (pr_zgf.SellerTaxRegistration[0].SchemeID == TaxRegistrationSchemeID.VA)
                                        {
                                            l_tt = TaxTypes.VAT;
                                        }
                                    }
                                }

                                if (l_tt == 0) { l_tt = TaxTypes.VAT; }
                                #endregion

                                cls_statics.p_eigenschaften.p_dummy = "TODO";

                                #region Werte zurücksetzen
                                l_terc_nb = null;
                                ls_exemption_reason = string.Empty;
                                ld_wert_basis = 0;
                                ld_wert_prozent = 0;
                                ld_wert_steuer = 0;
                                ld_wert_zu_abschlag_basis_nb = 0;
                                #endregion

                                #region Beträge
                                // Slots 3 to 5 hold base, rate and tax amount as text and are
                                // converted back to decimals with the project's conversion helper.
                                if (string.IsNullOrEmpty(lva_werte[3]) == false) { ld_wert_basis = cls_konvertierung.p_f_convert_to_decimal_v1(lva_werte[3], 2); }
                                if (string.IsNullOrEmpty(lva_werte[4]) == false) { ld_wert_prozent = cls_konvertierung.p_f_convert_to_decimal_v1(lva_werte[4], 2); }
                                if (string.IsNullOrEmpty(lva_werte[5]) == false) { ld_wert_steuer = cls_konvertierung.p_f_convert_to_decimal_v1(lva_werte[5], 2); }
                                if (string.IsNullOrEmpty(lva_werte[2]) == false) { cls_statics.p_eigenschaften.p_dummy = "TODO"; }
                                #endregion

                                #region TaxCategoryCode
                                // Slot 0 is the category text; Enum.Parse takes a member name or
                                // number, and a result of 0 is retried through the text-to-enum
                                // helper.
                                ls_category_code = lva_werte[0];
                                if (string.IsNullOrEmpty(ls_category_code) == false)
                                {
                                    l_tcc = (TaxCategoryCodes)Enum.Parse(typeof(TaxCategoryCodes), ls_category_code);
                                    if (l_tcc == 0)
                                    {
                                        l_tcc = cls_enum_code.p_f_text_in_enum<TaxCategoryCodes>(ls_category_code);
                                    }
                                }
                                #endregion

                                #region Übertragen
                                // Lite passes only rate, tax type and category, with zero base,
                                // tax and allowance/charge basis.
                                if (cls_statics.p_eigenschaften.p_lite == true)
                                {
                                    pr_zgf.AddApplicableTradeTax(0, ld_wert_prozent, 0, l_tt, l_tcc, 0, l_terc_nb, ls_exemption_reason, null);
                                }
                                else { pr_zgf.AddApplicableTradeTax(ld_wert_basis, ld_wert_prozent, ld_wert_steuer, l_tt, l_tcc, ld_wert_zu_abschlag_basis_nb, l_terc_nb, ls_exemption_reason, null); }
                                #endregion
                                #endregion
                            }
                            else
                            {
                                #region Mit Teilsummen
                                // Each subtotal becomes one trade tax, in list order.
                                li_zaehler_01 = 0;
                                li_zaehler_01 = lo_cls_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.Count;

                                if (li_zaehler_01 > 0)
                                {
                                    foreach (cls_BG_99_TAX_SUB_TOTAL lo_cls_BG_99_TAX_SUB_TOTAL in lo_cls_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS)
                                    {
                                        // Subtotals without a percent text are skipped, and so are
                                        // those whose percent, taxable amount and tax amount are
                                        // all zero. A subtotal with rate 0 but a taxable amount,
                                        // such as an exempt one, is kept.
                                        if (string.IsNullOrEmpty(lo_cls_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.percent) == true) { continue; }

                                        #region Leere Teilsummen überspringen
                                        if (lo_cls_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.bits_percent_dec == 0)
                                        {
                                            if (lo_cls_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.bits_percent_dec == 0)
                                            {
                                                if (lo_cls_BG_99_TAX_SUB_TOTAL.bits_category_taxable_amount_dec == 0)
                                                {
                                                    if (lo_cls_BG_99_TAX_SUB_TOTAL.bits_category_tax_amount_dec == 0)
                                                    {
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                        #endregion

                                        #region Kategorie
                                        ls_wert = string.Empty;
                                        // Category text priority: category id, then exemption
                                        // reason text, then exemption reason code. Example: empty
                                        // id and a filled reason text make the reason text the
                                        // category to parse.
                                        if (string.IsNullOrEmpty(lo_cls_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id) == false)
                                        {
                                            ls_wert = lo_cls_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id;
                                        }
                                        else if (string.IsNullOrEmpty(lo_cls_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason) == false)
                                        {
                                            ls_wert = lo_cls_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason;
                                        }
                                        else if (string.IsNullOrEmpty(lo_cls_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason_code) == false)
                                        {
                                            ls_wert = lo_cls_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason_code;
                                        }
                                        #endregion

                                        lva_werte[0] = ls_wert;
                                        lva_werte[1] = string.Empty;
                                        lva_werte[2] = string.Empty;
                                        // Taxable amount and tax amount are formatted as currency
                                        // text and the percent as the decimal's string, then
                                        // converted back below. Example: percent 19, taxable 100,
                                        // tax 19 give basis 100, rate 19, tax 19, provided the
                                        // formatting converts back unchanged.
                                        lva_werte[3] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(lo_cls_BG_99_TAX_SUB_TOTAL.category_taxable_amount);
                                        lva_werte[4] = Convert.ToString(cls_konvertierung.p_f_convert_to_decimal_v1(lo_cls_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.percent, 2));
                                        lva_werte[5] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(lo_cls_BG_99_TAX_SUB_TOTAL.category_tax_amount);

                                        if (cls_statics.p_eigenschaften.p_lite == true)
                                        {
                                            lva_werte[3] = "\"xxx\"";
                                            lva_werte[4] = "\"xxx\"";
                                            lva_werte[5] = "\"xxx\"";
                                        }

                                        #region Werte zurücksetzen
                                        // Every per-subtotal value is reset, including the tax
                                        // type.
                                        l_tt = 0;
                                        l_tcc = 0;
                                        l_terc_nb = null;
                                        ls_exemption_reason = null;
                                        ld_wert_basis = 0;
                                        ld_wert_prozent = 0;
                                        ld_wert_steuer = 0;
                                        ld_wert_zu_abschlag_basis_nb = 0;
                                        #endregion

                                        #region Beträge
                                        if (string.IsNullOrEmpty(lva_werte[3]) == false) { ld_wert_basis = cls_konvertierung.p_f_convert_to_decimal_v1(lva_werte[3], 2); }
                                        if (string.IsNullOrEmpty(lva_werte[4]) == false) { ld_wert_prozent = cls_konvertierung.p_f_convert_to_decimal_v1(lva_werte[4], 2); }
                                        if (string.IsNullOrEmpty(lva_werte[5]) == false) { ld_wert_steuer = cls_konvertierung.p_f_convert_to_decimal_v1(lva_werte[5], 2); }
                                        // Slot 2 was cleared above, so the allowance/charge basis
                                        // stays 0 for subtotals.
                                        if (string.IsNullOrEmpty(lva_werte[2]) == false) { ld_wert_zu_abschlag_basis_nb = cls_konvertierung.p_f_convert_to_decimal_v1(lva_werte[2], 2); }
                                        #endregion

                                        #region TaxCategoryCode
                                        ls_category_code = lva_werte[0];
                                        if (string.IsNullOrEmpty(ls_category_code) == false)
                                        {
                                            l_tcc = (TaxCategoryCodes)Enum.Parse(typeof(TaxCategoryCodes), ls_category_code);
                                            if (l_tcc == 0)
                                            {
                                                l_tcc = cls_enum_code.p_f_text_in_enum<TaxCategoryCodes>(ls_category_code);
                                            }
                                        }
                                        #endregion

                                        #region TaxExemptionReasonCode
                                        // The exemption reason code comes from the model's parsed
                                        // enum value; 0 counts as no code and passes null.
                                        if (string.IsNullOrEmpty(lo_cls_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason_code) == false)
                                        {
                                            l_terc = 0;
                                            lo_bl_tryparse = false;
                                            l_terc = lo_cls_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.bits_tax_exemption_reason_code;
                                            lo_bl_tryparse = l_terc != 0;

                                            if (lo_bl_tryparse == false) { l_terc_nb = null; }
                                            else { l_terc_nb = l_terc; }
                                        }
                                        #endregion

                                        #region TaxExemptionReason
                                        // The exemption reason text is passed as is; when empty it
                                        // stays null from the reset.
                                        if (string.IsNullOrEmpty(lo_cls_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason) == false)
                                        {
                                            ls_exemption_reason = lo_cls_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason;
                                        }
                                        #endregion

                                        // l_tt was reset to 0 above, so each subtotal is written
                                        // as VAT.
                                        if (l_tt == 0) { l_tt = TaxTypes.VAT; }

                                        #region Übertragen
                                        if (cls_statics.p_eigenschaften.p_lite == true)
                                        {
                                            pr_zgf.AddApplicableTradeTax(0, ld_wert_prozent, 0, l_tt, l_tcc, 0, l_terc_nb, ls_exemption_reason, null);
                                        }
                                        else { pr_zgf.AddApplicableTradeTax(ld_wert_basis, ld_wert_prozent, ld_wert_steuer, l_tt, l_tcc, ld_wert_zu_abschlag_basis_nb, l_terc_nb, ls_exemption_reason, null); }
                                        #endregion
                                    }
                                }
                                #endregion
                            }
                        }

                        lo_bl_2 = true;
                    }

                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", li_try_zaehler));
                    }

                    li_zeitstempel += 1;
                    if (lo_bl_2 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                    if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                    #endregion
                }

                lr = true;
            }

            #region Speicher freigeben
            // The table is released through the project's dispose helper, whose return value
            // replaces the local.
            lo_dt_steuerdetails = cls_dispose.p_f_dispose_datatable(lo_dt_steuerdetails);
            l_terc_nb = null;
            lo_dt_steuerdetails = null;
            lva_werte = null;
            #endregion

            return lr;
        }
        #endregion

        #region BG-24 - Zusatzbelegdokumente
        /// <summary>
        /// Writes the supporting documents that have an attachment file name (BG-24), the
        /// counterpart of the BT-18 method that takes the others. Each document's attachment text
        /// is trimmed in the model; bytes, title, date, type and file name are collected, and one
        /// referenced document is added; XRechnung gets no type code.
        /// </summary>
        private static bool pr_f_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT()
        {
            cls_startwerte.p_v_default();
            #region Variablen

            #region byte

            byte[] lva_wert = null;
            #endregion

            #region string
            string ls_wert = null;
            #endregion

            int li_zaehler = 0;
            #region int
            int li_zeitstempel = 0;
            int li_try_zaehler = 0;
            #endregion

            bool lr = false;
            #region bool
            bool lo_bl_1 = false;
            #endregion

            #endregion

            for (int v = 1; v == 1; v++)
            {
                lr = false;

                for (int w = 1; w == 1; w++)
                {
                    li_zeitstempel += 1;
                }

                li_zeitstempel = 0;
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            for (int v = 1; (v == 1) && (cls_statics.p_eigenschaften.p_stop == false); v++)
            {
                #region Auftrag vorbereiten
                li_zaehler = 0;
                li_zaehler = pr_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Count;
                #endregion

                if (li_zaehler > 0)
                {
                    #region Auftrag erledigen
                    try
                    {
                        #region Auftrag vorbereiten

                        li_try_zaehler += 1;

                        lo_bl_1 = false;
                        #endregion

                        foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS in pr_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS)
                        {
                            #region Nur Dokumente mit Anhang - die anderen gehen in BT-18

                            // Only documents with at least one of the two attachment file names
                            // pass; the rest are written by the BT-18 method.
                            if ((string.IsNullOrEmpty(lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename) == true) && (string.IsNullOrEmpty(lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_document_dateiname) == true))
                            { continue; }

                            #endregion

                            #region attached_document nacharbeiten
                            // Trims the attachment text in the model object itself, so the change
                            // persists after saving: a leading CR LF is cut, whitespace is trimmed
                            // at both ends, and a trailing CR LF is cut. Example: "\r\nABC\r\n"
                            // becomes "ABC".
                            if (lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document != null)
                            {
                                if (lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document.StartsWith("\r\n") == true)
                                {
                                    lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document = lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document.Substring(2);
                                }

                                lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document = lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document.Trim();

                                if (lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document.EndsWith("\r\n") == true)
                                {
                                    lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document = lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document.Substring(0, (lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document.Length - 2));
                                }
                            }
                            #endregion

                            #region attached_document_binary_object = Binary file attachment - BT-125
                            lva_wert = null;

                            // The binary content is taken from bits_bytes; a document without
                            // bytes still gets its file name but no embedded content.
                            if (lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.bits_bytes != null)
                            {
                                try
                                {
                                    li_try_zaehler += 1;
                                    lva_wert = lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.bits_bytes;
                                }

                                catch (Exception ex)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", li_try_zaehler));
                                }
                            }
                            #endregion

                            #region addRef
                            ls_wert = null;

                            #region title
                            // Title: description first, otherwise zgf_name; both empty leave it
                            // null.
                            if (string.IsNullOrEmpty(lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_description) == false)
                            {
                                ls_wert = lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_description;
                            }
                            else if (string.IsNullOrEmpty(lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_name) == false)
                            {
                                ls_wert = lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_name;
                            }
                            #endregion

                            string ls_ReferenceTypeCodes_datei_id = null;
                            AdditionalReferencedDocumentTypeCode? l_AdditionalReferencedDocumentTypeCode = null;
                            DateTime? l_dt_formatted_issue_date_time = null;
                            string l_title = null;
                            ReferenceTypeCodes? l_reference_type_codes = null;
                            byte[] l_attached_document_binary_object = null;
                            string l_attached_document_filename = null;
                            string l_external_document_location = null;

                            #region supporting_document_reference
                            if (string.IsNullOrEmpty
                                (lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference) == false)
                            { ls_ReferenceTypeCodes_datei_id = lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference; ; }
                            #endregion

                            #region Dokumententyp
                            // Document type depends only on whether bytes exist: none gives
                            // InvoiceDataSheet, bytes give ReferenceDocument. The XRechnung call
                            // below does not pass it.
                            if (lva_wert == null) { l_AdditionalReferencedDocumentTypeCode = AdditionalReferencedDocumentTypeCode.InvoiceDataSheet; }

                            if (lva_wert != null)
                            { l_AdditionalReferencedDocumentTypeCode = AdditionalReferencedDocumentTypeCode.ReferenceDocument; ; }
                            #endregion

                            #region Datumsangabe
                            // The issue date is passed only when the parsed value exists and its
                            // text is non-empty.
                            if ((lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.bits_zgf_formatted_issue_date_time.HasValue == true))
                            {
                                if (string.IsNullOrEmpty
                                    (lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_formatted_issue_date_time) == false)
                                {
                                    l_dt_formatted_issue_date_time = lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.bits_zgf_formatted_issue_date_time;
                                }
                            }
                            #endregion

                            #region titel
                            if (string.IsNullOrEmpty(ls_wert) == false)
                            { l_title = ls_wert; }
                            #endregion

                            #region type_code
                            if (string.IsNullOrEmpty(lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_reference_type_code) == false)
                            {
                                // Reference type code parsed with Enum.Parse; unknown text throws,
                                // and the catch ends the loop for all remaining documents.
                                l_reference_type_codes = (ReferenceTypeCodes)Enum.Parse(typeof(ReferenceTypeCodes), lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_reference_type_code);
                            }
                            #endregion

                            #region attached_document_binary_object
                            if (lva_wert != null)
                            { l_attached_document_binary_object = lva_wert; }
                            #endregion

                            #region attached_document_filename
                            if (string.IsNullOrEmpty(lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename) == false)
                            { l_attached_document_filename = lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename; }
                            #endregion

                            #region zgf_attached_document_dateiname
                            // File name prefers attached_document_filename and falls back to
                            // zgf_attached_document_dateiname; the filter above guarantees one of
                            // them is filled.
                            if (string.IsNullOrEmpty(l_attached_document_filename))
                            {
                                if (string.IsNullOrEmpty(lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_document_dateiname) == false)
                                { l_attached_document_filename = lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_document_dateiname; }
                            }
                            #endregion

                            #region url
                            if (string.IsNullOrEmpty(lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.external_document_location) == false)
                            { l_external_document_location = lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.external_document_location; }
                            #endregion

                            // The reference type code is still passed for XRechnung. Invoices of a
                            // structure other than XRechnung or ZUGFeRD get no entry from this
                            // method.
                            if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                            {
                                // XRechnung erlaubt keinen Type Code
                                pr_zgf.AddAdditionalReferencedDocument
                            (ls_ReferenceTypeCodes_datei_id//string l_id - BT-122 Supporting document reference
                            , null//AdditionalReferencedDocumentTypeCode? l_TypeCode
                            , l_dt_formatted_issue_date_time//DateTime? l_dt_formatted_issue_date_time
                            , l_title//string l_title
                            , l_reference_type_codes
                            , l_attached_document_binary_object //byte[] - BT-125 Embedded document: Mit Base64 codierter Inhalt der eingebetteten Dokumente.
                            , l_attached_document_filename//string l_attached_document_filename
                            , l_external_document_location//string l_external_document_location - BT-124 External document location
                            );
                            }
                            else if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                            {
                                pr_zgf.AddAdditionalReferencedDocument
                                (ls_ReferenceTypeCodes_datei_id//string l_id
                                , l_AdditionalReferencedDocumentTypeCode//AdditionalReferencedDocumentTypeCode? l_TypeCode
                                , l_dt_formatted_issue_date_time//DateTime? l_dt_formatted_issue_date_time
                                , l_title//string l_title
                                , l_reference_type_codes
                                , l_attached_document_binary_object //byte[] - BT-125 Embedded document
                                , l_attached_document_filename//string l_attached_document_filename
                                , l_external_document_location//string l_external_document_location
                                );
                            }
                            #endregion
                        }

                        lo_bl_1 = true;
                    }

                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", li_try_zaehler));
                    }

                    li_zeitstempel += 1;
                    if (lo_bl_1 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                    if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                    #endregion
                }

                lr = true;
            }

            #region Speicher freigeben
            lva_wert = null;
            #endregion
            return lr;
        }
        #endregion

        #region BG-25 - RECHNUNGSPOSITION - INVOICE_LINE
        /// <summary>
        /// Writes all invoice lines: each top-level line goes to the line filler with no parent ID,
        /// and the filler recurses into sub-lines. The filler catches its own errors, so a failing
        /// line raises the stop flag while the remaining lines are still written.
        /// </summary>
        private static bool pr_f_BG_25_INVOICE_LINE()
        {
            cls_startwerte.p_v_default();
            #region Variablen

            int li_zeitstempel = 0;
            int li_try_zaehler = 0;

            bool lr = false;
            #region bool
            bool lo_bl_2 = false;
            #endregion
            #endregion

            for (int v = 1; v == 1; v++)
            {
                lr = false;

                for (int w = 1; w == 1; w++)
                {
                    li_zeitstempel += 1;
                }

                li_zeitstempel = 0;
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            while (cls_statics.p_eigenschaften.p_stop == false)
            {
                try
                {
                    #region Auftrag vorbereiten

                    li_try_zaehler += 1;

                    #region bool
                    lo_bl_2 = false;
                    #endregion
                    #endregion

                    #region Auftrag erledigen

                    // Top-level lines in list order; the resulting line items keep that order,
                    // with sub-lines after their parent.
                    foreach (cls_BG_25_INVOICE_LINE lo_BG_25_INVOICE_LINE in pr_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES)
                    {
                        pr_v_BG_25_INVOICE_LINE_befuellen(lo_BG_25_INVOICE_LINE, null);
                    }

                    lo_bl_2 = true;
                    #endregion
                }

                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", li_try_zaehler));
                }

                li_zeitstempel += 1;
                if (lo_bl_2 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                lr = true;
                break;// wegen while true
            }

            return lr;
        }
        #endregion

        #region BG-3 - Payment Terms - Zahlungsbedingungen
        /// <summary>
        /// Writes payment terms (BG-3) when a due date or a terms text exists. Both present: one
        /// entry with terms and date, or terms only when the date is the minimum-date text. Date
        /// only: an entry with the date and the empty terms value. Terms only: one entry with the
        /// text.
        /// </summary>
        private static bool pr_f_BG_00_ZAHLUNGSBEDINGUNG()
        {
            cls_startwerte.p_v_default();
            #region Variablen

            int li_zeitstempel = 0;
            int li_try_zaehler = 0;

            bool lr = false;
            #region bool
            bool lo_bl_2 = false;
            #endregion
            #endregion

            for (int v = 1; v == 1; v++)
            {
                lr = false;

                for (int w = 1; w == 1; w++)
                {
                    li_zeitstempel += 1;
                }

                li_zeitstempel = 0;
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            for (int v = 1; (v == 1) && (cls_statics.p_eigenschaften.p_stop == false); v++)
            {
                // Nothing is written when both fields are empty; lr still becomes true.
                if ((string.IsNullOrEmpty(pr_BG_00_INVOICE.payment_due_date) == false) || (string.IsNullOrEmpty(pr_BG_00_INVOICE.payment_terms) == false))
                {
                    try
                    {
                        #region Auftrag vorbereiten

                        li_try_zaehler += 1;

                        #region bool
                        lo_bl_2 = false;
                        #endregion
                        #endregion

                        #region Auftrag erledigen

                        // Lasse es doch besser so stehen - Wegen dem Notausgang
                        if ((string.IsNullOrEmpty(pr_BG_00_INVOICE.payment_due_date) == false) && (string.IsNullOrEmpty(pr_BG_00_INVOICE.payment_terms) == false))
                        {
                            // The minimum-date text counts as no date, so only the terms are
                            // written. Other date texts are parsed with Convert.ToDateTime under
                            // the current culture, and a text it cannot parse throws into the
                            // catch.
                            if (pr_BG_00_INVOICE.payment_due_date == "01.01.0001")
                            {
                                pr_zgf.AddTradePaymentTerms(pr_BG_00_INVOICE.payment_terms);
                            }
                            else
                            {
                                pr_zgf.AddTradePaymentTerms(pr_BG_00_INVOICE.payment_terms, Convert.ToDateTime(pr_BG_00_INVOICE.payment_due_date));
                            }

                            // continue jumps to the loop increment, which ends the single-pass
                            // loop, so the terms-only block and the closing check are skipped with
                            // lr already true.
                            lr = true;
                            continue;
                        }
                        else if (string.IsNullOrEmpty(pr_BG_00_INVOICE.payment_due_date) == false)
                        {
                            // Date without terms: the entry carries the date and the empty terms
                            // value, unless the date is the minimum-date text, in which case
                            // nothing is written.
                            if (pr_BG_00_INVOICE.payment_due_date != "01.01.0001")
                            {
                                pr_zgf.AddTradePaymentTerms(pr_BG_00_INVOICE.payment_terms, Convert.ToDateTime(pr_BG_00_INVOICE.payment_due_date));
                            }
                        }

                        // Terms without a due date are added as text only; after the date-only
                        // case the terms are empty and this block is skipped.
                        if (string.IsNullOrEmpty(pr_BG_00_INVOICE.payment_terms) == false)
                        {
                            if (pr_BG_00_INVOICE.payment_terms.Contains("#") == true)
                            {
                                pr_zgf.AddTradePaymentTerms(pr_BG_00_INVOICE.payment_terms);
                            }
                            else { pr_zgf.AddTradePaymentTerms(pr_BG_00_INVOICE.payment_terms); }
                        }
                        lo_bl_2 = true;
                        #endregion
                    }

                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", li_try_zaehler));
                    }

                    li_zeitstempel += 1;
                    if (lo_bl_2 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                    if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                }

                lr = true;
            }

            return lr;
        }
        #endregion

        #region Subfunktionen für die Tags
        /// <summary>
        /// Fills a party from a company record: name, legal organisation with trading name and
        /// legal registration ID, first identifier and description. A null party, null company or
        /// empty tree prefix stops the run first. Serves seller and buyer, with
        /// l_root_treenode_name as the prefix for the tree keys.
        /// </summary>
        private static bool pr_f_party_befuellen(InvoiceDescriptor l_zgf, Party l_zgf_party, cls_BG_99_COMPANY l_company, string l_root_treenode_name)
        {
            cls_startwerte.p_v_default();
            #region Variablen

            int li_zeitstempel = 0;
            #region int
            int li_try_zaehler = 0;
            #endregion

            bool lr = false;
            #region bool
            bool lo_bl_2 = false;
            #endregion
            #endregion

            // Argument checks: each failing check reports with its own counter value and breaks
            // when the stop flag is set, so the main loop below is skipped.
            for (int v = 1; v == 1; v++)
            {
                li_zeitstempel += 1;
                if (l_zgf_party == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                li_zeitstempel += 1;
                if (l_company == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                li_zeitstempel += 1;
                if (string.IsNullOrEmpty(l_root_treenode_name) == true) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            while (cls_statics.p_eigenschaften.p_stop == false)
            {
                try
                {
                    #region Auftrag vorbereiten

                    li_try_zaehler += 1;

                    #region bool
                    lo_bl_2 = false;
                    #endregion
                    #endregion

                    #region Auftrag erledigen
                    #region BT_27 SELLER_name - BT_44 BUYER_name - company_name

                    // Name is copied without the tree check. With no trading name, the legal
                    // organisation takes the company name as trading name and gets no ID.
                    if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                    {
                        l_zgf_party.Name = l_company.name;
                        if (string.IsNullOrEmpty(l_company.trading_name) == true)
                        {
                            l_zgf_party.SpecifiedLegalOrganization = new LegalOrganization();
                            l_zgf_party.SpecifiedLegalOrganization.TradingBusinessName = l_company.name;
                        }
                    }
                    else if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                    {
                        l_zgf_party.Name = l_company.name;
                        if (string.IsNullOrEmpty(l_company.trading_name) == true)
                        {
                            cls_meldungen.p_v_erreicht();
                            l_zgf_party.SpecifiedLegalOrganization = new LegalOrganization();
                            l_zgf_party.SpecifiedLegalOrganization.TradingBusinessName = l_company.name;
                        }
                    }
                    #endregion

                    #region trading_name
                    // With a trading name, a new legal organisation replaces the one above and
                    // gets the legal registration ID when present. XRechnung copies the trading
                    // name directly; ZUGFeRD passes it through the tree check, so an unchecked
                    // node leaves TradingBusinessName null.
                    if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                    {
                        if (string.IsNullOrEmpty(l_company.trading_name) == false)
                        {
                            l_zgf_party.SpecifiedLegalOrganization = new LegalOrganization();
                            l_zgf_party.SpecifiedLegalOrganization.TradingBusinessName = l_company.trading_name;

                            if (string.IsNullOrEmpty(l_company.legal_registration_identifier.identifier) == false)
                            {
                                l_zgf_party.SpecifiedLegalOrganization.ID = new GlobalID();
                                l_zgf_party.SpecifiedLegalOrganization.ID.ID = pr_f_wert_uebertragen_string(l_company.legal_registration_identifier.identifier, l_root_treenode_name, "legal_registration_identifier");
                            }
                        }
                    }

                    else if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                    {
                        if (string.IsNullOrEmpty(l_company.trading_name) == false)
                        {
                            cls_meldungen.p_v_erreicht();
                            l_zgf_party.SpecifiedLegalOrganization = new LegalOrganization();
                            l_zgf_party.SpecifiedLegalOrganization.TradingBusinessName = pr_f_wert_uebertragen_string(l_company.trading_name, l_root_treenode_name, "trading_name");

                            if (string.IsNullOrEmpty(l_company.legal_registration_identifier.identifier) == false)
                            {
                                cls_meldungen.p_v_erreicht();
                                l_zgf_party.SpecifiedLegalOrganization.ID = new GlobalID();
                                l_zgf_party.SpecifiedLegalOrganization.ID.ID = pr_f_wert_uebertragen_string(l_company.legal_registration_identifier.identifier, l_root_treenode_name, "legal_registration_identifier");
                            }
                        }
                    }
                    #endregion

                    #region company_identifier
                    // Only the first identifier becomes the party ID; further identifiers are not
                    // written, and no scheme is set here.
                    if (l_company.p_liste_identifier.Count > 0)
                    {
                        l_zgf_party.ID = new GlobalID();
                        l_zgf_party.ID.ID = l_company.p_liste_identifier[0].identifier;
                    }
                    #endregion

                    #region additional_legal_information
                    // XRechnung writes the description only for the seller, found by reference
                    // equality with l_zgf.Seller; ZUGFeRD writes it for any party.
                    if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                    {
                        if (l_zgf_party == l_zgf.Seller)
                        {
                            l_zgf_party.Description = pr_f_wert_uebertragen_string(l_company.additional_legal_information, l_root_treenode_name, "additional_legal_information");
                        }
                    }
                    else if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                    {
                        l_zgf_party.Description = pr_f_wert_uebertragen_string(l_company.additional_legal_information, l_root_treenode_name, "additional_legal_information");
                    }
                    #endregion

                    lo_bl_2 = true;
                    #endregion
                }

                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", li_try_zaehler));
                }

                li_zeitstempel += 1;
                if (lo_bl_2 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                lr = true;
                break;// wegen while true
            }

            return lr;
        }

        /// <summary>
        /// Fills a contact: the contact point without tree check, phone and e-mail through the tree
        /// check under the given prefix. A null target contact, null source or empty prefix stops
        /// the run first.
        /// </summary>
        private static bool pr_f_contact_befuellen(Contact l_zgf_contact, cls_BG_99_CONTACT l_contact, string l_root_treenode_name)
        {
            cls_startwerte.p_v_default();
            #region Variablen

            int li_zeitstempel = 0;
            #region int
            int li_try_zaehler = 0;
            #endregion

            bool lr = false;
            #region bool
            bool lo_bl_2 = false;
            #endregion
            #endregion

            for (int v = 1; v == 1; v++)
            {
                li_zeitstempel += 1;
                if (l_zgf_contact == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                li_zeitstempel += 1;
                if (l_contact == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                li_zeitstempel += 1;
                if (string.IsNullOrEmpty(l_root_treenode_name) == true) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            while (cls_statics.p_eigenschaften.p_stop == false)
            {
                try
                {
                    #region Auftrag vorbereiten

                    li_try_zaehler += 1;

                    #region bool
                    lo_bl_2 = false;
                    #endregion
                    #endregion

                    #region Auftrag erledigen
                    // Written even when its tree node is unchecked, unlike phone and e-mail.
                    l_zgf_contact.Name = l_contact.point;

                    #region telephone_number
                    l_zgf_contact.PhoneNo = pr_f_wert_uebertragen_string(l_contact.telephone_number, l_root_treenode_name, "telephone_number");
                    #endregion

                    #region email_address
                    l_zgf_contact.EmailAddress = pr_f_wert_uebertragen_string(l_contact.email_address, l_root_treenode_name, "email_address");
                    #endregion

                    lo_bl_2 = true;
                    #endregion
                }

                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", li_try_zaehler));
                }

                li_zeitstempel += 1;
                if (lo_bl_2 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                lr = true;
                break;// wegen while true
            }

            return lr;
        }

        /// <summary>
        /// Fills the address fields of a party from a postal address record: address_line_1 goes to
        /// ContactName, address_line_2 to Street and, for ZUGFeRD, address_line_3 to AddressLine3;
        /// post code and city are copied without the tree check, the subdivision is gated, and the
        /// country code is parsed when present.
        /// </summary>
        private static bool pr_f_postal_adress_befuellen(Party l_zgf_party, cls_BG_99_POSTAL_ADDRESS l_postal_adress, string l_root_treenode_name)
        {
            cls_startwerte.p_v_default();
            #region Variablen

            CountryCodes l_CountryCodes = 0;

            int li_zeitstempel = 0;
            #region int
            int li_try_zaehler = 0;
            #endregion

            bool lr = false;
            #region bool
            bool lo_bl_2 = false;
            #endregion
            #endregion

            for (int v = 1; v == 1; v++)
            {
                li_zeitstempel += 1;
                if (l_zgf_party == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                li_zeitstempel += 1;
                if (l_postal_adress == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                li_zeitstempel += 1;
                if (string.IsNullOrEmpty(l_root_treenode_name) == true) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            while (cls_statics.p_eigenschaften.p_stop == false)
            {
                try
                {
                    #region Auftrag vorbereiten

                    li_try_zaehler += 1;

                    #region bool
                    lo_bl_2 = false;
                    #endregion
                    #endregion

                    #region Auftrag erledigen
                    // address_line_1 is stored as ContactName, not as part of the street.
                    l_zgf_party.ContactName = l_postal_adress.address_line_1;

                    // Adresse - BT-35 - address_line_2 - address_line_3
                    l_zgf_party.Street = pr_f_wert_uebertragen_string(l_postal_adress.address_line_2, l_root_treenode_name, "address_line_2");

                    cls_statics.p_eigenschaften.p_dummy = "Da meckert noch LexOffice";
                    if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                    {
                        for (int i = 1; i == 0; i++)
                        {
                            l_zgf_party.AddressLine3 = pr_f_wert_uebertragen_string(l_postal_adress.address_line_3, l_root_treenode_name, "address_line_3");
                        }
                    }
                    else if (pr_BG_00_INVOICE.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                    {
                        l_zgf_party.AddressLine3 = pr_f_wert_uebertragen_string(l_postal_adress.address_line_3, l_root_treenode_name, "address_line_3");
                    }

                    l_zgf_party.Postcode = l_postal_adress.post_code;
                    l_zgf_party.City = l_postal_adress.city;

                    #region country_subdivision
                    l_zgf_party.CountrySubdivisionName = pr_f_wert_uebertragen_string(l_postal_adress.country_subdivision, l_root_treenode_name, "country_subdivision");
                    #endregion

                    #region country_code
                    if (string.IsNullOrEmpty(l_postal_adress.country_code) == false)
                    {
                        l_CountryCodes = 0;
                        l_CountryCodes = cls_enum_code.p_f_text_in_enum<CountryCodes>(l_postal_adress.country_code);
                        // The country code must be a CountryCodes member name or number;
                        // Enum.Parse throws otherwise and the catch stops the run.
                        l_zgf_party.Country = (CountryCodes)Enum.Parse(typeof(CountryCodes), l_postal_adress.country_code);
                    }
                    #endregion

                    lo_bl_2 = true;
                    #endregion
                }

                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", li_try_zaehler));
                }

                li_zeitstempel += 1;
                if (lo_bl_2 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                lr = true;
                break;// wegen while true
            }

            return lr;
        }

        /// <summary>
        /// Builds one trade line item from an invoice line and appends it to the descriptor, then
        /// does the same for each sub-line with this line's identifier as parent. Quantities,
        /// prices and the line total come from the calculated decimals, with zero mapped to null
        /// for the optional ones. Lite mode clears quantities, prices, attributes and all
        /// allowances and charges. Errors are caught here; nothing is returned.
        /// </summary>
        private static void pr_v_BG_25_INVOICE_LINE_befuellen(cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE, string l_zgf_parent_line_id)
        {
            #region Default-Datenfehler finden
            cls_startwerte.p_v_default();
            #endregion

            #region Variablen
            #region Listen
            List<ApplicableProductCharacteristic> lo_liste_ApplicableProductCharacteristic = null;
            List<DesignatedProductClassification> lo_liste_DesignatedProductClassification = null;
            #endregion

            ApplicableProductCharacteristic lh_apc = null;

            BuyerOrderReferencedDocument lh_bordt = null;
            ReceivableSpecifiedTradeAccountingAccount lh_rstaa = null;

            TradeLineItem lh_tli = null;

            object lo_null = null;

            decimal ld_wert_02 = 0;
            decimal ld_wert = 0;

            #region Fehlerauslöser und Konvertierung
            int li_zeitstempel = 0;
            int li_try_zaehler = 0;

            #region Bool
            bool lo_bl_2 = false;
            #endregion

            #endregion
            #endregion

            // Runs once, since the body ends in break. The stop flag is not tested before
            // starting, so lines are still processed after an earlier failure.
            while (true)
            {
                try
                {
                    #region Auftrag vorbereiten
                    li_try_zaehler += 1;
                    lo_bl_2 = false;
                    #endregion

                    #region {{{ 1:N Einträge }}}

                    #region Datenherkunft
                    lh_tli = null;
                    // The line identifier becomes the item's line ID; the parent ID is null for
                    // top-level lines.
                    lh_tli = new TradeLineItem(l_BG_25_INVOICE_LINE.line_identifier.identifier);
                    lh_tli.SetParentLineId(l_zgf_parent_line_id);

                    #region globalID
                    // The standard identifier is written with its parsed scheme, or with Item0160
                    // when no scheme text is given.
                    if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.standard_identifier.identifier) == false)
                    {
                        lh_tli.GlobalID.ID = l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.standard_identifier.identifier;

                        if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.standard_identifier.scheme_id) == false)
                        {
                            lh_tli.GlobalID.SchemeID = (GlobalIDSchemeIdentifiers)Enum.Parse(typeof(GlobalIDSchemeIdentifiers), l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.standard_identifier.scheme_id);
                        }
                        else { lh_tli.GlobalID.SchemeID = GlobalIDSchemeIdentifiers.Item0160; }
                    }

                    // A filled list version ID overrides the scheme, even without a standard
                    // identifier: it is left-padded with zeros to four characters and converted.
                    // Example: "5" becomes "0005".
                    if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.zgf_class_ident_list_version_id) == false)
                    {
                        lh_tli.GlobalID.SchemeID = cls_enum_code.p_f_text_in_enum_v2<GlobalIDSchemeIdentifiers>(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.zgf_class_ident_list_version_id.PadLeft(4, '0'));
                    }
                    #endregion

                    #region SellerAssignedID
                    lh_tli.SellerAssignedID = pr_f_string_uebertragen_wenn_befuellt(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier.identifier);
                    #endregion

                    #region BuyerAssignedID
                    lh_tli.BuyerAssignedID = pr_f_string_uebertragen_wenn_befuellt(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.buyers_identifier.identifier);
                    #endregion

                    #region Name
                    lh_tli.Name = pr_f_string_uebertragen_wenn_befuellt(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.name);
                    #endregion

                    #region Description
                    lh_tli.Description = pr_f_string_uebertragen_wenn_befuellt(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.description);
                    #endregion

                    #region NetQuantity & BilledQuantity

                    // NetQuantity is the price base quantity, null when zero; BilledQuantity is
                    // the invoiced quantity, which stays 0 when zero.
                    lh_tli.NetQuantity = pr_f_decimal_nullable_uebertragen_wenn_befuellt(cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_base_quantity_dec, -1));
                    lh_tli.BilledQuantity = pr_f_decimal_uebertragen_wenn_befuellt(cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_25_INVOICE_LINE.bits_quantity_dec, -1));

                    // Nicht beim einfachen Import verwenden
                    lh_tli.ChargeFreeQuantity = null;
                    lh_tli.PackageQuantity = null;
                    #endregion

                    #region LineTotalAmount
                    // Line total = billed quantity × net price ÷ price base quantity (1 when the
                    // base is 0) + sum of line charges − sum of line allowances, converted with 2
                    // as second argument and null when the result is 0. Example: quantity 3, net
                    // price 10, base 0 give 30; one charge of 2 and one allowance of 5 give 27.
                    lh_tli.LineTotalAmount = pr_f_decimal_nullable_uebertragen_wenn_befuellt(cls_konvertierung.p_f_convert_to_decimal_v1(lh_tli.BilledQuantity * l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_net_price_dec
                        / (l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_base_quantity_dec == 0 ? 1 : l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_base_quantity_dec)
                        + l_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE.Sum(l_ac => l_ac.bits_amount_dec)
                        - l_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE.Sum(l_ac => l_ac.bits_amount_dec), 2));
                    #endregion

                    #region Lite - Mengen und Beträge zurücksetzen
                    // Lite drops quantities and the line total; BilledQuantity is a plain decimal
                    // and is set to 0 instead of null.
                    if (cls_statics.p_eigenschaften.p_lite == true)
                    {
                        lh_tli.NetQuantity = null;
                        lh_tli.BilledQuantity = 0;
                        lh_tli.ChargeFreeQuantity = null;
                        lh_tli.PackageQuantity = null;
                        lh_tli.LineTotalAmount = null;
                    }
                    #endregion

                    #region cls_BG_26_INVOICE_LINE_PERIOD
                    #region BillingPeriodStart
                    // Period dates are copied from the parsed values only when the date text is
                    // non-empty.
                    if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.start_date) == false)
                    {
                        lh_tli.BillingPeriodStart = l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.bits_start_date_date;
                    }
                    #endregion

                    #region BillingPeriodEnd
                    if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.end_date) == false)
                    {
                        lh_tli.BillingPeriodEnd = l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.bits_end_date_date;
                    }
                    #endregion
                    #endregion

                    #region vat

                    #region cls_BG_30_INVOICE_LINE_VAT_INFORMATION::vat_category_code
                    // Category, rate and tax type come from the line's VAT information; the
                    // exemption reason code is left null in this method.
                    lh_tli.TaxCategoryCode = cls_enum_code.p_f_text_in_enum<TaxCategoryCodes>(l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_category_code);
                    #endregion

                    #region cls_BG_30_INVOICE_LINE_VAT_INFORMATION::percent
                    lh_tli.TaxPercent = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.bits_item_vat_rate_dec, 2);
                    #endregion

                    #region cls_BG_30_INVOICE_LINE_VAT_INFORMATION::zgf_tax_type_code
                    lh_tli.TaxType = cls_enum_code.p_f_text_in_enum<TaxTypes>(l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.zgf_tax_type_code);
                    #endregion

                    #region TaxExemptionReason
                    lh_tli.TaxExemptionReason = pr_f_string_uebertragen_wenn_befuellt(l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.zgf_exemption_reason);
                    #endregion

                    #region TaxExemptionReasonCode
                    lh_tli.TaxExemptionReasonCode = null;
                    #endregion
                    #endregion

                    #region Preise

                    ld_wert_02 = 0;
                    ld_wert_02 = l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_net_price_dec;

                    ld_wert = 0;
                    ld_wert = l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_discount_dec;

                    // Wichtig ist: Alle Beträge ab dem Line-Netto müssen gleich sein
                    lh_tli.NetUnitPrice = pr_f_decimal_uebertragen_wenn_befuellt(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_net_price_dec);
                    // The net price is copied as is (0 stays 0); gross price and gross quantity
                    // become null when zero. Lite zeroes the net price and clears the other two.
                    lh_tli.GrossUnitPrice = pr_f_decimal_nullable_uebertragen_wenn_befuellt(cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_gross_price_dec, -1));
                    lh_tli.GrossQuantity = pr_f_decimal_nullable_uebertragen_wenn_befuellt(cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_base_quantity_dec, -1));

                    if (cls_statics.p_eigenschaften.p_lite == true)
                    {
                        lh_tli.NetUnitPrice = 0;
                        lh_tli.GrossUnitPrice = null;
                        lh_tli.GrossQuantity = null;
                    }

                    // Wird später übernommen
                    lh_tli.UnitCode = 0;
                    #endregion

                    #region UnitCode, ChargeFreeUnitCode und PackageUnitCode 
                    // The unit code is converted from the quantity unit text and copied to the
                    // charge-free and package unit codes, so all three match.
                    lh_tli.UnitCode = cls_enum_code.p_f_text_in_enum<QuantityCodes>(l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code);
                    
                    lh_tli.ChargeFreeUnitCode = 0;
                    lh_tli.ChargeFreeUnitCode = lh_tli.UnitCode;

                    lh_tli.PackageUnitCode = 0;
                    lh_tli.PackageUnitCode = lh_tli.UnitCode;
                    #endregion

                    #region lo_null setzen
                    lo_null = lh_tli.AssociatedDocument.LineID;
                    lo_null = lh_tli.AssociatedDocument.LineStatusCode;
                    lo_null = lh_tli.AssociatedDocument.LineStatusReasonCode;
                    lo_null = lh_tli.AssociatedDocument.ParentLineID;
                    #endregion

                    #region AssociatedDocument
                    if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.line_note) == false)
                    {
                        // A line note becomes one note of the associated document.
                        lh_tli.AssociatedDocument.Notes.Add(new Note(l_BG_25_INVOICE_LINE.line_note));
                    }
                    #endregion

                    #region OccurrenceDateTime - BT-134 ActualDeliveryDateTime
                    lh_tli.ActualDeliveryDate = null;
                    #endregion

                    #region BuyerOrderReferencedDocument
                    lh_bordt = null;
                    lh_bordt = new BuyerOrderReferencedDocument();

                    // A buyer order reference object is attached for each line, carrying the
                    // referenced purchase order line, which may be null.
                    lh_bordt.LineID = l_BG_25_INVOICE_LINE.referenced_purch_order_line_ref;
                    lh_tli.BuyerOrderReferencedDocument = lh_bordt;
                    #endregion

                    #region DeliveryNoteReferencedDocument
                    lh_tli.DeliveryNoteReferencedDocument = null;
                    #endregion

                    #region ContractReferencedDocument
                    lh_tli.ContractReferencedDocument = new ContractReferencedDocument();
                    #endregion

                    #region ReceivableSpecifiedTradeAccountingAccounts
                    lh_tli.ReceivableSpecifiedTradeAccountingAccounts = new List<ReceivableSpecifiedTradeAccountingAccount>();

                    lh_rstaa = null;
                    lh_rstaa = new ReceivableSpecifiedTradeAccountingAccount();
                    // One accounting account entry is added per line with the line's buyer
                    // accounting reference, whether or not that reference is filled.
                    lh_rstaa.TradeAccountID = l_BG_25_INVOICE_LINE.buyer_accounting_reference;
                    lh_tli.ReceivableSpecifiedTradeAccountingAccounts.Add(lh_rstaa);
                    #endregion

                    #region Leeres Attribut - ApplicableProductCharacteristics
                    // The characteristics collection is emptied first, then filled with one entry
                    // per item attribute, name as description and value as value.
                    lh_tli.ApplicableProductCharacteristics.Clear();
                    #endregion

                    #region ApplicableProductCharacteristic
                    lo_liste_ApplicableProductCharacteristic = null;
                    lo_liste_ApplicableProductCharacteristic = new List<ApplicableProductCharacteristic>();
                    
                    foreach (cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES lo_cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES in l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES)
                    {
                        lh_apc = null;
                        lh_apc = new ApplicableProductCharacteristic();

                        lh_apc.Description = lo_cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.attribute_name;
                        lh_apc.Value = lo_cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.attribute_value;

                        lo_liste_ApplicableProductCharacteristic.Add(lh_apc);
                    }

                    foreach (ApplicableProductCharacteristic lh_apc_1 in lo_liste_ApplicableProductCharacteristic)
                    {
                        lh_tli.ApplicableProductCharacteristics.Add(lh_apc_1);
                    }

                    if (cls_statics.p_eigenschaften.p_lite == true)
                    {
                        lh_tli.ApplicableProductCharacteristics.Clear();
                    }
                    #endregion

                    #region Letztes DesignatedProductClassification Item
                    for (int i = 1; i == 0; i++)
                    {
                        lo_liste_DesignatedProductClassification = null;
                        lo_liste_DesignatedProductClassification = lh_tli.DesignatedProductClassifications;
                    }
                    #endregion

                    #region OriginTradeCountry
                    //BT_159 - Product Country of Origin: Code für den Ursprung des Produktes
                    lh_tli.OriginTradeCountry = cls_enum_code.p_f_text_in_enum<CountryCodes>(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.country_of_origin);
                    // Ship-to parties are cleared on each line item; the country of origin above
                    // comes from the text-to-enum helper.
                    lh_tli.ShipTo = null;
                    lh_tli.UltimateShipTo = null;
                    #endregion

                    // The item is appended before its allowances and charges are added; it is an
                    // object reference, so the additions below still reach the descriptor.
                    // Appending before the recursion places each parent ahead of its sub-lines.
                    pr_zgf.GetTradeLineItems().Add(lh_tli);
                   
                    #region Positionsabschlag
                    // A price discount adds a line allowance in the invoice currency, with the
                    // gross price as base and the discount as amount.
                    if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.price_discount) == false)
                    {
                        lh_tli.AddTradeAllowance(cls_enum_code.p_f_text_in_enum<CurrencyCodes>(pr_BG_00_INVOICE.invoice_currency_code), l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_gross_price_dec, l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_discount_dec, null, null);
                    }

                    #region Kontrollieren ob Nachlässe/Zuschläge vorhanden sind
                    // Each line allowance and each line charge is added with base, amount,
                    // percentage, reason and converted reason code; these are the same lists
                    // summed into the line total above.
                    if (l_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE.Count > 0)
                    {
                        #region Skonto/Rabatt
                        foreach (cls_BG_99_ALLOWANCES_CHARGES lo_cls_BG_23_INVOICE_LINE_ALLOWANCE in l_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE)
                        {
                            lh_tli.AddTradeAllowance(cls_enum_code.p_f_text_in_enum<CurrencyCodes>(pr_BG_00_INVOICE.invoice_currency_code), lo_cls_BG_23_INVOICE_LINE_ALLOWANCE.bits_base_amount_dec, lo_cls_BG_23_INVOICE_LINE_ALLOWANCE.bits_amount_dec, lo_cls_BG_23_INVOICE_LINE_ALLOWANCE.bits_percentage_dec, lo_cls_BG_23_INVOICE_LINE_ALLOWANCE.reason, cls_enum_code.p_f_text_in_enum<AllowanceReasonCodes>(lo_cls_BG_23_INVOICE_LINE_ALLOWANCE.reason_code));
                        }
                        #endregion
                    }

                    if (l_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE.Count > 0)
                    {
                        #region Zuschlag
                        foreach (cls_BG_99_ALLOWANCES_CHARGES lo_cls_BG_28_INVOICE_LINE_CHARGE in l_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE)
                        {
                            lh_tli.AddTradeCharge(cls_enum_code.p_f_text_in_enum<CurrencyCodes>(pr_BG_00_INVOICE.invoice_currency_code), lo_cls_BG_28_INVOICE_LINE_CHARGE.bits_base_amount_dec, lo_cls_BG_28_INVOICE_LINE_CHARGE.bits_amount_dec, lo_cls_BG_28_INVOICE_LINE_CHARGE.bits_percentage_dec, lo_cls_BG_28_INVOICE_LINE_CHARGE.reason, cls_enum_code.p_f_text_in_enum<ChargeReasonCodes>(lo_cls_BG_28_INVOICE_LINE_CHARGE.reason_code));
                        }
                        #endregion
                    }
                    #endregion

                    // Lite clears every allowance and charge collection of the item, including
                    // those just added.
                    if (cls_statics.p_eigenschaften.p_lite == true)
                    {
                        lh_tli.GetTradeAllowanceCharges().Clear();
                        lh_tli.GetTradeAllowances().Clear();
                        lh_tli.GetTradeCharges().Clear();

                        lh_tli.GetSpecifiedTradeAllowances().Clear();
                        lh_tli.GetSpecifiedTradeCharges().Clear();
                    }
                    #endregion

                    #region SubPositionen
                    // Sub-lines are written after their parent, depth first. Example: position A
                    // with sub-positions A1 and A2, then position B, give the order A, A1, A2, B.
                    foreach (cls_BG_25_INVOICE_LINE lo_BG_25_INVOICE_LINE in l_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES)
                    {
                        pr_v_BG_25_INVOICE_LINE_befuellen(lo_BG_25_INVOICE_LINE, l_BG_25_INVOICE_LINE.line_identifier.identifier);
                    }
                    #endregion
                    #endregion
                    #endregion

                    lo_bl_2 = true;
                }

                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", li_try_zaehler));
                }

                li_zeitstempel += 1;
                // An exception raises the stop flag; the caller's loop still goes on to the next
                // line.
                if (lo_bl_2 == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_zeitstempel)); }

                break;// wegen while true
            }

            #region Speicher freigeben
            lh_rstaa = null;
            lh_bordt = null;
            lh_tli = null;
            lo_null = null;

            lh_apc = null;

            lo_liste_ApplicableProductCharacteristic = null;
            lo_liste_DesignatedProductClassification = null;
            #endregion
        }

        /// <summary>
        /// Gate for text values: returns null when the value is empty, or when the key
        /// root_node_name + "_" + node_name is not in the form's dictionary of checked tree nodes,
        /// in which case the miss is logged. Example: ("X", "cls_BG_04_SELLER", "vat_identifier")
        /// looks up cls_BG_04_SELLER_vat_identifier and returns "X" when present.
        /// </summary>
        private static string pr_f_wert_uebertragen_string(string xrechnung, string root_node_name, string node_name)
        {
            string result = null;

            if (string.IsNullOrEmpty(xrechnung) == true)
            {
                result = null;}
            else
            {
                // Depends on pr_frm_rechnung_erstellen_03 and its dictionary, which the save entry
                // point sets and refreshes before any section runs.
                if (pr_frm_rechnung_erstellen_03.p_dic_treenodes_aktivierte.ContainsKey(root_node_name + "_" + node_name) == false)
                {
                    cls_fehler_loggen.p_f_meldung_loggen("pr_f_wert_uebertragen_string" + " - TreeNode nicht gefunden: " + root_node_name + "_" + node_name, true);
                    result = null;
                }
                else { result = xrechnung; }
            }

            return result;
        }

        /// <summary>
        /// Same gate for dates; a passed value is converted with Convert.ToDateTime, which parses
        /// under the current culture and throws on text it cannot read, leaving the caller's catch
        /// to handle it.
        /// </summary>
        private static DateTime? pr_f_wert_uebertragen_datetime(string xrechnung, string root_node_name, string node_name)
        {
            cls_startwerte.p_v_default();
            #region variant
            DateTime? result = null;
            #endregion

            if (string.IsNullOrEmpty(xrechnung) == true)
            {
                result = null;
            }
            else
            {
                if (pr_frm_rechnung_erstellen_03.p_dic_treenodes_aktivierte.ContainsKey(root_node_name + "_" + node_name) == false)
                {
                    cls_fehler_loggen.p_f_meldung_loggen("pr_f_wert_uebertragen_datetime" + " - TreeNode nicht gefunden: " + root_node_name + "_" + node_name, true);
                    result = null;
                }
                else
                {
                    result = Convert.ToDateTime(xrechnung);
                }
            }

            return result;
        }

        /// <summary>
        /// Same gate for enum values given as object: null passes through as null, and a present
        /// value is returned unchanged when its key is found.
        /// </summary>
        private static object pr_f_wert_uebertragen_enum(object xrechnung, string root_node_name, string node_name, System.Type l_enum_type)
        {
            object result = null;

            if (xrechnung == null) { result = null; }
            else
            {
                if (pr_frm_rechnung_erstellen_03.p_dic_treenodes_aktivierte.ContainsKey(root_node_name + "_" + node_name) == false)
                {
                    cls_fehler_loggen.p_f_meldung_loggen("pr_f_wert_uebertragen_enum" + " - TreeNode nicht gefunden: " + root_node_name + "_" + node_name, true);
                    result = null;
                }
                else { result = xrechnung; }
            }

            return result;
        }

        //PRÜFFUNKTIONEN ob etwas befüllt ist oder nicht
        private static string pr_f_string_uebertragen_wenn_befuellt(string l_wert)
        {
            #region Variante
            // Maps empty text to null so optional descriptor fields stay unset instead of holding
            // an empty string.
            string result = null;
            #endregion

            if (string.IsNullOrEmpty(l_wert) == false)
            {
                result = l_wert;
            }

            return result;
        }

        /// <summary>
        /// Maps 0 to null, so optional amounts and quantities with value 0 are left out of the
        /// descriptor.
        /// </summary>
        private static decimal? pr_f_decimal_nullable_uebertragen_wenn_befuellt(decimal l_wert)
        {
            #region Variante
            decimal? result = null;
            #endregion

            if (l_wert != 0)
            {
                result = l_wert;
            }

            return result;
        }

        /// <summary>
        /// Returns its argument in both cases; a zero input yields zero.
        /// </summary>
        private static decimal pr_f_decimal_uebertragen_wenn_befuellt(decimal l_wert)
        {
            // Ein decimal ist immer befüllt, es gibt keine Nullwerte
            #region Variante
            decimal result = 0;
            #endregion

            if (l_wert != 0)
            {
                result = l_wert;
            }

            return result;
        }
        #endregion

        #endregion
    }
}
