/*
 * Copies an invoice model, rooted in cls_BG_00_INVOICE and its BG_ groups, into an
 * s2industries.ZUGFeRD InvoiceDescriptor. p_f_invoice_to_zugferd calls one p_f_BG_ step per
 * business group in a fixed order: header, referenced documents, notes, seller, contacts, buyer,
 * payee, tax representative, delivery, payment, allowances and charges, totals, VAT breakdown,
 * attachments, lines and payment terms. Each step first checks its arguments, then fills the
 * descriptor and reports failure through the shared cls_statics.p_eigenschaften.p_stop flag.
 * Private helpers fill parties, contacts, addresses and line items, and filter optional values
 * through a dictionary of activated tree nodes. The p_lite flag makes several steps write zeros or
 * the fixed text "xxx" instead of amounts.
 */
using System;
using System.Linq;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Management;

namespace pelronor
{
    /// <summary>
    /// Holds only static members and no state of its own. Everything it changes lives in the
    /// descriptor passed in, in the cls_BG_ objects it reads (the attachment step also trims one of
    /// their fields in place), and in cls_statics.p_eigenschaften.
    /// </summary>
    internal class cls_invoice_to_zugferd
    {
        /// <summary>
        /// Fills l_zgf from l_BG_00_INVOICE step by step and returns true once every step has been
        /// called. Order matters where steps share descriptor objects: the seller and buyer steps
        /// keep an existing Seller or Buyer, while the contact, payee, tax representative and
        /// delivery steps replace theirs outright, so running a step twice keeps only the last
        /// result. l_rechnung_02 is needed only by the VAT breakdown step, which reads the shape of
        /// its tax detail table.
        /// </summary>
        internal static bool p_f_invoice_to_zugferd(cls_BG_00_INVOICE l_BG_00_INVOICE,
                                                    s2industries.ZUGFeRD.InvoiceDescriptor l_zgf,
                                                    cls_rechnung l_rechnung_02)
        {
            cls_startwerte.p_v_default();
            bool p_valid = false;
            bool p_stop = false;
            byte p_schritt = 0;
            byte p_runden = 0;
            p_valid = false;
            p_schritt = 1;

            // The loop runs exactly once. p_runden starts at 1 and equals p_schritt; after the
            // increment it is 2, so the condition fails. The loop gives the body a block that
            // break could leave. No break appears here, so every step below is called in turn.
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                // The header step and the other steps that take a dictionary get null here. Their
                // pr_f_wert_uebertragen_ calls then take the branch that returns every non-empty
                // value unfiltered. Key lookups happen only when a caller passes a real
                // dictionary.
                p_stop = false;
                // Übergabe aktivierter ìnvoice_element_tree-Einträge erfolgt in der Funktion
                p_stop = p_f_BG_00_INVOICE(l_BG_00_INVOICE, l_zgf, null);

                // Each step returns true only when its fill loop reached the end without a break.
                // p_stop is reset before every call, so one step's result is never seen by the
                // next.
                p_stop = false;
                // Only supporting documents without an attachment filename are added here, as
                // plain references. Entries with a filename are added later, with their content,
                // by p_f_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT. As a result, every BG_24 entry goes
                // through exactly one of the two steps.
                p_stop = p_f_BG_00_INVOICE_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS
                    (l_BG_00_INVOICE, l_zgf);

                p_stop = false;
                p_stop = p_f_BG_01_INVOICE_NOTE(l_BG_00_INVOICE, l_zgf);

                // Übergabe aktivierter ìnvoice_element_tree-Einträge erfolgt in der Funktion
                p_stop = false;
                // Runs before p_f_BG_06_SELLER_CONTACT, which reads BG_CONTACT from the same
                // cls_BG_04_SELLER. It creates l_zgf.Seller only when the descriptor has none yet.
                p_stop = p_f_BG_04_SELLER(l_BG_00_INVOICE, l_zgf, null);

                // Übergabe aktivierter ìnvoice_element_tree-Einträge erfolgt in der Funktion
                p_stop = false;
                p_stop = p_f_BG_06_SELLER_CONTACT(l_BG_00_INVOICE, l_zgf, null);

                // Übergabe aktivierter ìnvoice_element_tree-Einträge erfolgt in der Funktion
                p_stop = false;
                // Same pattern as the seller step. The buyer contact step that follows reads
                // BG_07_BUYER.BG_CONTACT.
                p_stop = p_f_BG_07_BUYER(l_BG_00_INVOICE, l_zgf, null);

                // Übergabe aktivierter ìnvoice_element_tree-Einträge erfolgt in der Funktion
                p_stop = false;
                p_stop = p_f_BG_09_BUYER_CONTACT(l_BG_00_INVOICE, l_zgf, null);

                // Übergabe aktivierter ìnvoice_element_tree-Einträge erfolgt in der Funktion
                p_stop = false;
                p_stop = p_f_BG_10_PAYEE(l_BG_00_INVOICE, l_zgf, null);

                // Übergabe aktivierter ìnvoice_element_tree-Einträge erfolgt in der Funktion
                p_stop = false;
                p_stop = p_f_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY(l_BG_00_INVOICE, l_zgf, null);

                // Übergabe aktivierter ìnvoice_element_tree-Einträge erfolgt in der Funktion
                p_stop = false;
                // Replaces ShipTo. The header step already took the delivery note, the actual
                // delivery date and the billing period from the same BG_13 group.
                p_stop = p_f_BG_13_DELIVERY_INFORMATION(l_BG_00_INVOICE, l_zgf, null);
                
                p_stop = false;
                // Sets the payment means before the lines are added. Inside this step, the card
                // branch writes into l_zgf.PaymentMeans. That object is set, through
                // SetPaymentMeans, only when a means type code is present.
                p_stop = p_f_BG_16_PAYMENT_INSTRUCTION(l_BG_00_INVOICE, l_zgf);

                p_stop = false;
                p_stop = p_f_BG_20_DOCUMENT_LEVEL_ALLOWANCE_BG_21_DOCUMENT_LEVEL_CHARGES
                    (l_BG_00_INVOICE, l_zgf);

                p_stop = false;
                // Totals are reset to null here and refilled, so any total set earlier on the
                // descriptor is discarded.
                p_stop = p_f_BG_22_DOCUMENT_TOTALS(l_BG_00_INVOICE, l_zgf);

                p_stop = false;
                // Only this step receives l_rechnung_02. It uses that object's tax detail table to
                // size its working string array.
                p_stop = p_f_BG_23_VAT_BREAKDOWN(l_BG_00_INVOICE, l_zgf, l_rechnung_02);

                p_stop = false;
                p_stop = p_f_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT(l_BG_00_INVOICE, l_zgf);

                p_stop = false;
                // Lines come after all document-level data. Each sub-line is added right after its
                // parent line.
                p_stop = p_f_BG_25_INVOICE_LINE(l_BG_00_INVOICE, l_zgf);

                p_stop = false;
                p_stop = p_f_BG_ZAHLUNGSBEDINGUNG(l_BG_00_INVOICE, l_zgf);

                // Set after the last call, whatever the steps returned. Failures of single steps
                // show only in the shared p_stop flag.
                p_valid = true;
            }
            p_runden = 0;
            return p_valid;
        }

        /// <summary>
        /// Copies header fields into l_zgf: number, date, type, currencies, references, accounting
        /// reference, delivery note, delivery date and billing period. Returns true only if the
        /// copy loop ran to its end; a null invoice or descriptor, or any exception inside the
        /// copy, leaves it false. With a dictionary, optional fields pass only when their key is
        /// present, the key being cls_BG_00_INVOICE_ or cls_BG_13_DELIVERY_INFORMATION_ followed by
        /// the field name.
        /// </summary>
        internal static bool p_f_BG_00_INVOICE(cls_BG_00_INVOICE l_BG_00_INVOICE,
                                               s2industries.ZUGFeRD.InvoiceDescriptor l_zgf,
                                               Dictionary<string, string> l_dic_treenodes_aktivierte)
        {
            cls_startwerte.p_v_default();
            System.Reflection.FieldInfo p_fieldInfo = null;
            DateTime? p_datum1 = null;
            DateTime? p_datum2 = null;
            s2industries.ZUGFeRD.EnumStringValueAttribute p_enum_sv_attribute = null;
            object p_obj = null;
            object p_objC = null;
            string p_string = null;
            string p_x = null;
            int p_out = 0;
            int p_z = 0;
            bool p_stop = false;
            bool p_valid1 = false;
            int p_gef = 0;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            byte p_runden2 = 0;
            p_stop = false;
            p_schritt = 1;

            // Guard pass, run at most once like the fill loop below. p_zae counts the checks, so
            // the text passed to cls_stop.p_f_err is "1" for a null invoice, "2" for a null
            // descriptor and "3" for a null dictionary. Each result is written to the shared flag,
            // and a break follows as soon as that flag is set.
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_BG_00_INVOICE == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (l_zgf == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                p_zae++;
                // A null dictionary is accepted, and p_f_invoice_to_zugferd always passes null.
                // This check calls p_f_err with three false arguments instead of true, true,
                // false. The following line still breaks if the flag ends up set.
                if (l_dic_treenodes_aktivierte == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            p_runden = 0;
            // When the shared flag is set, p_schritt becomes 0, so the fill loop's condition 1 ==
            // 0 fails and its body never runs. p_stop then stays false, and the method reports
            // failure.
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                try
                {
                    // p_gef counts try blocks entered and is passed to cls_try.p_f_err in the
                    // catch. In this method it is always 1.
                    p_gef++;
                    p_valid1 = false;
                    // If invoice_number is null, reading identifier throws. The catch below then
                    // records the error and the method returns false.
                    l_zgf.InvoiceNo = l_BG_00_INVOICE.invoice_number.identifier;
                    // A missing issue date falls back to the current local time. Otherwise
                    // Convert.ToDateTime converts the value, and a value it cannot read throws
                    // into the catch.
                    if (l_BG_00_INVOICE.invoice_issue_date == null) { l_zgf.InvoiceDate = DateTime.Now; }
                    else { l_zgf.InvoiceDate = Convert.ToDateTime(l_BG_00_INVOICE.invoice_issue_date); }
                    if (l_BG_00_INVOICE.invoice_type_code != null)
                    {
                        // Worked example: a code "(A) Name" finds ")" at index 2. p_out becomes 3,
                        // and Substring(3) gives " Name", trimmed to "Name". The result lands only
                        // in p_x, which is overwritten after the type is chosen.
                        if (l_BG_00_INVOICE.invoice_type_code.StartsWith("("))
                        {
                            p_out = 0;
                            p_out = l_BG_00_INVOICE.invoice_type_code.IndexOf(")");
                            if (p_out > -1)
                            {
                                p_out++;
                                p_x = string.Empty;
                                p_x = l_BG_00_INVOICE.invoice_type_code.Substring(p_out);
                                p_x = p_x.Trim();
                            }
                        }

                        // GetType() here returns System.String, so the lookup searches that type's
                        // public fields for one named like the code. When such a field exists, the
                        // value of its EnumStringValueAttribute is kept in p_objC.
                        p_fieldInfo = null;
                        p_fieldInfo = l_BG_00_INVOICE.invoice_type_code.GetType().GetField(l_BG_00_INVOICE.invoice_type_code);
                        if (p_fieldInfo != null)
                        {
                            p_enum_sv_attribute = null;
                            p_enum_sv_attribute = p_fieldInfo.GetCustomAttribute<s2industries.ZUGFeRD.EnumStringValueAttribute>();
                            if (p_enum_sv_attribute != null)
                            {
                                p_objC = null;
                                p_objC = p_enum_sv_attribute.Value;
                            }
                        }

                        // Enum.TryParse sets Type only for a code written as an InvoiceType member
                        // name or number. The next statement then assigns Type again from
                        // p_f_text_in_enum, with default as fallback, and that value is the one
                        // that stays.
                        if (Enum.TryParse(l_BG_00_INVOICE.invoice_type_code, out s2industries.ZUGFeRD.InvoiceType p_typ))
                        { l_zgf.Type = p_typ; }
                        l_zgf.Type = cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.InvoiceType>(
                            l_BG_00_INVOICE.invoice_type_code,
                            default);


                        p_z = 0;
                        // Reads back the numeric value of the chosen type and looks up its member
                        // name. Enum.GetName returns null when the number matches no member.
                        p_z = (int)l_zgf.Type;
                        p_x = Enum.GetName(typeof(s2industries.ZUGFeRD.InvoiceType), p_z);
                    }
                    // Currency is set whether or not a code is present, with default as the
                    // fallback passed to p_f_text_in_enum.
                    l_zgf.Currency = cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.CurrencyCodes>(
                        l_BG_00_INVOICE.invoice_currency_code,
                        default);
                    p_obj = null;
                    // The optional VAT accounting currency passes the activation filter as an
                    // object. Only a non-empty result is parsed with Enum.Parse. Text that is not
                    // a CurrencyCodes member name or number throws there and sends control to the
                    // catch.
                    p_obj = pr_f_wert_uebertragen_enum(l_BG_00_INVOICE.vat_accounting_currency_code,
                                                       l_dic_treenodes_aktivierte,
                                                       "cls_BG_00_INVOICE", "vat_accounting_currency_code",
                                                       typeof(s2industries.ZUGFeRD.CurrencyCodes));
                    if (p_obj != null)
                    {
                        if (!string.IsNullOrEmpty(Convert.ToString(p_obj)))
                        {
                            l_zgf.TaxCurrency = (s2industries.ZUGFeRD.CurrencyCodes)
                                Enum.Parse(typeof(s2industries.ZUGFeRD.CurrencyCodes), Convert.ToString(p_obj));
                        }
                    }
                    // pr_f_wert_uebertragen_string returns null for empty text. An empty buyer
                    // reference therefore leaves ReferenceOrderNo null rather than an empty
                    // string.
                    l_zgf.ReferenceOrderNo =
                        pr_f_wert_uebertragen_string(l_BG_00_INVOICE.buyer_reference,
                                                     l_dic_treenodes_aktivierte,
                                                     "cls_BG_00_INVOICE", "buyer_reference");

                    // A new SpecifiedProcuringProject is created even when the project reference
                    // is empty; its ID is then null. The contract and seller order documents below
                    // follow the same rule.
                    l_zgf.SpecifiedProcuringProject = new s2industries.ZUGFeRD.SpecifiedProcuringProject();
                    l_zgf.SpecifiedProcuringProject.ID =
                        pr_f_wert_uebertragen_string(l_BG_00_INVOICE.project_reference,
                                                     l_dic_treenodes_aktivierte,
                                                     "cls_BG_00_INVOICE", "project_reference");

                    l_zgf.ContractReferencedDocument = new s2industries.ZUGFeRD.ContractReferencedDocument();
                    l_zgf.ContractReferencedDocument.ID =
                        pr_f_wert_uebertragen_string(l_BG_00_INVOICE.contract_reference,
                                                     l_dic_treenodes_aktivierte,
                                                     "cls_BG_00_INVOICE", "contract_reference");

                    l_zgf.OrderNo =
                        pr_f_wert_uebertragen_string(l_BG_00_INVOICE.purchase_order_reference,
                                                     l_dic_treenodes_aktivierte,
                                                     "cls_BG_00_INVOICE", "purchase_order_reference");

                    l_zgf.SellerOrderReferencedDocument = new s2industries.ZUGFeRD.SellerOrderReferencedDocument();
                    l_zgf.SellerOrderReferencedDocument.ID =
                        pr_f_wert_uebertragen_string(l_BG_00_INVOICE.sales_order_reference,
                                                     l_dic_treenodes_aktivierte,
                                                     "cls_BG_00_INVOICE", "sales_order_reference");

                    p_string = null;
                    // Unlike the references above, the accounting reference is added only when the
                    // filter returns text, so no account with a null ID is created.
                    p_string = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.buyer_accounting_reference,
                                                            l_dic_treenodes_aktivierte,
                                                            "cls_BG_00_INVOICE", "buyer_accounting_reference");
                    if (p_string != null)
                    {
                        l_zgf.AddReceivableSpecifiedTradeAccountingAccount(p_string, null);
                    }
                    p_string = null;
                    // The delivery note reference is read from BG_13_DELIVERY_INFORMATION but
                    // filtered under the root name cls_BG_00_INVOICE. A dictionary therefore needs
                    // the key cls_BG_00_INVOICE_zgf_delivery_note_ref_doc for it to pass.
                    p_string = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_delivery_note_ref_doc,
                                                            l_dic_treenodes_aktivierte,
                                                            "cls_BG_00_INVOICE", "zgf_delivery_note_ref_doc");
                    if (p_string != null)
                    {
                        l_zgf.SetDeliveryNoteReferenceDocument(p_string, null);
                    }
                    // Empty text gives null, so ActualDeliveryDate is cleared in that case. Date
                    // text that Convert.ToDateTime cannot read throws into the catch.
                    l_zgf.ActualDeliveryDate = 
                        pr_f_wert_uebertragen_datetime(l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date,
                                                       l_dic_treenodes_aktivierte,
                                                       "cls_BG_00_INVOICE", "actual_delivery_date");
                    p_string = null;
                    p_string = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.vat_accounting_currency_code,
                                                            l_dic_treenodes_aktivierte,
                                                            "cls_BG_00_INVOICE", "vat_accounting_currency_code");
                    p_datum1 = null;
                    // Both period dates are filtered under cls_BG_13_DELIVERY_INFORMATION, for
                    // example with the key cls_BG_13_DELIVERY_INFORMATION_start_date. Either date
                    // may be null; both go to SetBillingPeriod together.
                    p_datum1 =
                        pr_f_wert_uebertragen_datetime(l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.start_date,
                                                            l_dic_treenodes_aktivierte,
                                                            "cls_BG_13_DELIVERY_INFORMATION", "start_date");
                    p_datum2 = null;
                    p_datum2 =
                        pr_f_wert_uebertragen_datetime(l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.end_date,
                                                            l_dic_treenodes_aktivierte,
                                                            "cls_BG_13_DELIVERY_INFORMATION", "end_date");
                    l_zgf.SetBillingPeriod(p_datum1, p_datum2);

                    p_valid1 = true;
                }
                catch (Exception p_e)
                {
                    // Any exception from the copy lands here. p_valid stays false, so the check
                    // after the try reports a second error, this time with p_zae at 4 (three guard
                    // checks plus this one), and the loop breaks.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(p_e, false, true, false, string.Format("{0}", p_gef));
                }

                p_zae++;
                if (!p_valid1)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                // Reached only when no error set the shared flag. This true is the method's
                // result.
                p_stop = true;
            }
            p_runden = 0;
            p_fieldInfo = null;
            p_enum_sv_attribute = null;
            p_obj = null;
            p_objC = null;
            return p_stop;
        }

        /// <summary>
        /// Adds each supporting document that has neither attached_document_filename nor
        /// zgf_attached_document_dateiname as an additional referenced document. Each one carries
        /// its reference, type code, description and external location. With an empty list nothing
        /// is added and the method still returns true. An exception inside the loop makes it return
        /// false.
        /// </summary>
        internal static bool p_f_BG_00_INVOICE_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS(cls_BG_00_INVOICE l_BG_00_INVOICE,
                                                                                     s2industries.ZUGFeRD.InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            int p_count = 0;
            bool p_stop = false;
            bool p_valid = false;
            int p_gef = 0;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            byte p_runden2 = 0;
            p_stop = false;
            p_schritt = 1;
            // Same single-pass guard as in p_f_BG_00_INVOICE, but only the invoice and descriptor
            // are checked, numbered 1 and 2.
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_BG_00_INVOICE == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                
                p_zae++;
                if (l_zgf == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            p_runden = 0;
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_count = 0;
                // Throws if the document list is null. This line lies outside the try, so such an
                // exception leaves the method and reaches p_f_invoice_to_zugferd, which has no
                // catch.
                p_count = l_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Count;
                if (p_count > 0)
                {
                    try
                    {
                        p_gef++;
                        p_valid = false;
                        foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS p_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS in
                            l_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS)
                        {
                            // Entries with a filename in either field are left to
                            // p_f_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT. That step skips exactly
                            // the entries this loop keeps.
                            if (!string.IsNullOrEmpty(p_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename) ||
                               !string.IsNullOrEmpty(p_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_document_dateiname))
                            {
                                continue;
                            }
                            // Only the reference, bits_zgf_type_code_en, the description and the
                            // external location are taken from the entry. The issue date slot and
                            // the three slots after the description are passed null.
                            l_zgf.AddAdditionalReferencedDocument(
                                p_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference,
                                p_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.bits_zgf_type_code_en,
                                null,
                                p_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_description,
                                null,
                                null,
                                null,
                                p_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.external_document_location);
                        }
                        p_valid = true;
                    }
                    catch (Exception p_e)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(p_e, false, true, false, string.Format("{0}", p_gef));
                    }
                    // p_zae is 3 here, after the two guard checks. A false p_valid is reported
                    // with that number and breaks out, which leaves p_stop false.
                    p_zae++;
                    if (!p_valid)
                    { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                }
                // Also reached when the list is empty, so an invoice without supporting documents
                // counts as a success.
                p_stop = true;
            }
            p_runden = 0;
            return p_stop;
        }

        /// <summary>
        /// Adds one descriptor note per BG_01 entry that has a note text or a content code. The
        /// subject code is parsed when present. If Enum.Parse rejects it, the inner catch records
        /// the error, the note is still added with the default subject code, and the loop goes on.
        /// If that catch set the shared flag, the check after the loop breaks and the method
        /// returns false.
        /// </summary>
        internal static bool p_f_BG_01_INVOICE_NOTE(cls_BG_00_INVOICE l_BG_00_INVOICE,
                                                    s2industries.ZUGFeRD.InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            s2industries.ZUGFeRD.ContentCodes p_zgf_contentcode = default;
            s2industries.ZUGFeRD.SubjectCodes p_zgf_subject_code = default;
            bool p_stop = false;
            bool p_valid = false;
            int p_gef = 0;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            byte p_runden2 = 0;
            p_stop = false;
            p_schritt = 1;
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_BG_00_INVOICE == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (l_zgf == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            p_runden = 0;
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                try
                {
                    p_gef++;
                    p_valid = false;
                    // invoice_note
                    foreach (cls_BG_01_INVOICE_NOTE l_BG_01_INVOICE_NOTE in l_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES)
                    {
                        // Entries with neither text nor content code are skipped, so every entry
                        // that reaches the branches below has at least one of the two.
                        if ((string.IsNullOrEmpty(l_BG_01_INVOICE_NOTE.zgf_contentcode)) &&
                            (string.IsNullOrEmpty(l_BG_01_INVOICE_NOTE.note)))
                        { continue; }
                        // Reset for each note, so a subject code from an earlier note does not
                        // carry over to one without a code.
                        p_zgf_subject_code = default;
                        if (!string.IsNullOrEmpty(l_BG_01_INVOICE_NOTE.subject_code))
                        {
                            try
                            {
                                p_gef++;
                                // Enum.Parse needs a SubjectCodes member name or number and throws
                                // otherwise. The next statement sets the value again from
                                // p_f_text_in_enum, with default as fallback.
                                p_zgf_subject_code = (s2industries.ZUGFeRD.SubjectCodes)
                                    Enum.Parse(typeof(s2industries.ZUGFeRD.SubjectCodes), l_BG_01_INVOICE_NOTE.subject_code);
                                p_zgf_subject_code = cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.SubjectCodes>(
                                    l_BG_01_INVOICE_NOTE.subject_code, default);
                            }
                            catch (Exception p_e)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(p_e, false, true, false, string.Format("{0}", p_gef));
                            }
                        }
                        // With note text, a content code is passed only when one is given;
                        // otherwise the content code argument is null.
                        if (!string.IsNullOrEmpty(l_BG_01_INVOICE_NOTE.note))
                        {
                            if (!string.IsNullOrEmpty(l_BG_01_INVOICE_NOTE.zgf_contentcode))
                            {
                                p_zgf_contentcode = default;
                                p_zgf_contentcode = cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.ContentCodes>(
                                    l_BG_01_INVOICE_NOTE.zgf_contentcode, default);

                                l_zgf.AddNote(l_BG_01_INVOICE_NOTE.note,
                                              p_zgf_subject_code,
                                              p_zgf_contentcode);
                            }
                            else
                            {
                                l_zgf.AddNote(l_BG_01_INVOICE_NOTE.note, p_zgf_subject_code, null);
                            }
                        }
                        else if (string.IsNullOrEmpty(l_BG_01_INVOICE_NOTE.note))
                        {
                            // A note without text but with a content code uses the content code
                            // text itself as the note text. It also passes the code parsed by
                            // Enum.Parse, which throws for an unknown code and sends control to
                            // the outer catch.
                            if (!string.IsNullOrEmpty(l_BG_01_INVOICE_NOTE.zgf_contentcode))
                            {
                                p_zgf_contentcode = default;
                                p_zgf_contentcode = cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.ContentCodes>(
                                    l_BG_01_INVOICE_NOTE.zgf_contentcode, default);
                                l_zgf.AddNote(l_BG_01_INVOICE_NOTE.zgf_contentcode,
                                              p_zgf_subject_code,
                                              (s2industries.ZUGFeRD.ContentCodes)
                                                Enum.Parse(typeof(s2industries.ZUGFeRD.ContentCodes), l_BG_01_INVOICE_NOTE.zgf_contentcode));
                            }
                            else
                            {
                                l_zgf.AddNote(l_BG_01_INVOICE_NOTE.zgf_contentcode, p_zgf_subject_code, null);
                            }
                        }
                    }

                    p_valid = true;
                }
                catch (Exception p_e)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(p_e, false, true, false, string.Format("{0}", p_gef));
                }

                // p_zae is 3 here, after the two guard checks.
                p_zae++;
                if (!p_valid)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_stop = true;
            }
            p_runden = 0;
            return p_stop;
        }

        /// <summary>
        /// Fills l_zgf.Seller from BG_04_SELLER in three parts. pr_f_party_befuellen sets name,
        /// trading name, identifier and description; pr_f_postal_adress_befuellen sets the address;
        /// the rest of the method adds tax registrations, electronic address and legal information.
        /// A false result from either helper is reported, and the method ends with false before the
        /// later parts run. This step has no try/catch of its own, so an exception in the later
        /// parts, such as reading identifier from a null vat_identifier, leaves the method.
        /// </summary>
        internal static bool p_f_BG_04_SELLER(cls_BG_00_INVOICE l_BG_00_INVOICE,
                                              s2industries.ZUGFeRD.InvoiceDescriptor l_zgf,
                                              Dictionary<string, string> l_dic_treenodes_aktivierte)
        {
            cls_startwerte.p_v_default();
            s2industries.ZUGFeRD.TaxRegistration p_taxregistration = null;
            string p_string = null;
            bool p_stop = false;
            bool p_valid = false;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            p_stop = false;
            p_schritt = 1;

            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_BG_00_INVOICE == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (l_zgf == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                p_zae++;
                if (l_dic_treenodes_aktivierte == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            p_runden = 0;
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                // An existing Seller object is kept and overwritten field by field. Fields the
                // helpers do not set keep their earlier values.
                if (l_zgf.Seller == null)
                { l_zgf.Seller = new s2industries.ZUGFeRD.Party(); }
                p_valid = false;
                // The root name cls_BG_04_SELLER makes the helper's filter keys
                // cls_BG_04_SELLER_trading_name and cls_BG_04_SELLER_additional_legal_information.
                p_valid = pr_f_party_befuellen(l_zgf.Seller, l_BG_00_INVOICE.BG_04_SELLER, l_dic_treenodes_aktivierte, "cls_BG_04_SELLER");

                // p_zae is 4 after the three guard checks. If the address fill below fails, it
                // reports 5 instead.
                p_zae++;
                if (!p_valid)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                // BG_POSTAL_ADDRESS
                p_valid = false;
                p_valid = pr_f_postal_adress_befuellen(l_zgf.Seller, l_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS, l_dic_treenodes_aktivierte, "cls_BG_04_SELLER");

                p_zae++;
                if (!p_valid)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_string = string.Empty;
                // The VAT identifier becomes a registration with scheme VA, and the tax
                // registration identifier below becomes one with scheme FC. Each is added only
                // when its filtered text is non-empty. Both go into the list returned by
                // GetSellerTaxRegistration, so repeated calls add more entries.
                p_string = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_04_SELLER.vat_identifier.identifier,
                                                        l_dic_treenodes_aktivierte,
                                                        "cls_BG_04_SELLER", "vat_identifier");
                if (!string.IsNullOrEmpty(p_string))
                {
                    p_taxregistration = null;
                    p_taxregistration = new s2industries.ZUGFeRD.TaxRegistration();
                    p_taxregistration.SchemeID = s2industries.ZUGFeRD.TaxRegistrationSchemeID.VA;
                    p_taxregistration.No = p_string;
                    l_zgf.GetSellerTaxRegistration().Add(p_taxregistration);
                }
                p_string = string.Empty;
                p_string = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_04_SELLER.tax_registration_identifier.identifier,
                                                        l_dic_treenodes_aktivierte,
                                                        "cls_BG_04_SELLER", "tax_registration_identifier");
                if (!string.IsNullOrEmpty(p_string))
                {
                    p_taxregistration = null;
                    p_taxregistration = new s2industries.ZUGFeRD.TaxRegistration();
                    p_taxregistration.SchemeID = s2industries.ZUGFeRD.TaxRegistrationSchemeID.FC;
                    p_taxregistration.No = p_string;
                    l_zgf.GetSellerTaxRegistration().Add(p_taxregistration);
                }
                p_string = string.Empty;
                p_string = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_04_SELLER.electronic_address.identifier,
                                                        l_dic_treenodes_aktivierte,
                                                        "cls_BG_04_SELLER", "electronic_address");
                if (!string.IsNullOrEmpty(p_string))
                {
                    // A non-empty electronic address replaces SellerElectronicAddress and gets
                    // scheme EM. When the address is empty, any existing value stays.
                    l_zgf.SellerElectronicAddress = new s2industries.ZUGFeRD.ElectronicAddress();
                    l_zgf.SellerElectronicAddress.Address = p_string;
                    l_zgf.SellerElectronicAddress.ElectronicAddressSchemeID =
                        s2industries.ZUGFeRD.ElectronicAddressSchemeIdentifiers.ElectronicAddress_EM;
                }
                
                p_string = string.Empty;
                // Only the presence of zgf_tax_registration.scheme_id is tested. The registration
                // added here takes its scheme from bits_zgf_tax_registration_scheme_id_en and gets
                // no number.
                p_string = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_04_SELLER.zgf_tax_registration.scheme_id,
                                                        l_dic_treenodes_aktivierte,
                                                        "cls_BG_04_SELLER", "zgf_tax_registration");
                if (!string.IsNullOrEmpty(p_string))
                {
                    p_taxregistration = null;
                    p_taxregistration = new s2industries.ZUGFeRD.TaxRegistration();
                    p_taxregistration.SchemeID = l_BG_00_INVOICE.BG_04_SELLER.bits_zgf_tax_registration_scheme_id_en;
                    l_zgf.GetSellerTaxRegistration().Add(p_taxregistration);
                }
                // Sets Description from additional_legal_information, as pr_f_party_befuellen
                // already did with the same filter key. This later write is the one that stays.
                l_zgf.Seller.Description = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_04_SELLER.additional_legal_information,
                                                                        l_dic_treenodes_aktivierte,
                                                                        "cls_BG_04_SELLER", "additional_legal_information");
                p_stop = true;
            }
            p_runden = 0;
            p_taxregistration = null;
            return p_stop;
        }

        /// <summary>
        /// Replaces l_zgf.SellerContact with a new Contact and fills name, phone and email from
        /// BG_04_SELLER.BG_CONTACT through pr_f_contact_befuellen. Returns true only if the helper
        /// succeeded and the shared flag stayed clear.
        /// </summary>
        internal static bool p_f_BG_06_SELLER_CONTACT(cls_BG_00_INVOICE l_BG_00_INVOICE,
                                                      s2industries.ZUGFeRD.InvoiceDescriptor l_zgf,
                                                      Dictionary<string, string> l_dic_treenodes_aktivierte)
        {
            cls_startwerte.p_v_default();
            bool p_stop = false;
            bool p_valid = false;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            p_stop = false;
            p_schritt = 1;

            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_BG_00_INVOICE == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (l_zgf == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                p_zae++;
                if (l_dic_treenodes_aktivierte == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", p_zae)); }
            }
            p_runden = 0;
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                // Created fresh on every call. Earlier contact data is dropped even when
                // BG_CONTACT is null and the helper then fails.
                l_zgf.SellerContact = new s2industries.ZUGFeRD.Contact();
                p_valid = false;
                // With the root name cls_BG_06_SELLER_CONTACT, the filter keys become
                // cls_BG_06_SELLER_CONTACT_telephone_number and
                // cls_BG_06_SELLER_CONTACT_email_address.
                p_valid = pr_f_contact_befuellen(l_zgf.SellerContact,
                                                 l_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT,
                                                 l_dic_treenodes_aktivierte,
                                                 "cls_BG_06_SELLER_CONTACT");
                p_zae++;
                if (!p_valid)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_stop = true;
            }
            p_runden = 0;
            return p_stop;
        }

        /// <summary>
        /// Mirrors p_f_BG_04_SELLER for BG_07_BUYER. It sets party fields and postal address, adds
        /// VA and FC registrations through GetBuyerTaxRegistration, sets the buyer electronic
        /// address with scheme EM, adds a registration from bits_zgf_tax_registration_scheme_id_en,
        /// and sets the description. Filter keys start with cls_BG_07_BUYER_. As with the seller,
        /// there is no try/catch around the later parts.
        /// </summary>
        internal static bool p_f_BG_07_BUYER(cls_BG_00_INVOICE l_BG_00_INVOICE,
                                      s2industries.ZUGFeRD.InvoiceDescriptor l_zgf,
                                      Dictionary<string, string> l_dic_treenodes_aktivierte)
        {
            cls_startwerte.p_v_default();
            s2industries.ZUGFeRD.TaxRegistration p_taxregistration = null;
            string p_string = null;
            bool p_stop = false;
            bool p_valid = false;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            p_stop = false;
            p_schritt = 1;

            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_BG_00_INVOICE == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (l_zgf == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                p_zae++;
                if (l_dic_treenodes_aktivierte == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", p_zae)); }
            }
            p_runden = 0;
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                // Keeps an existing Buyer, as the seller step does with Seller.
                if (l_zgf.Buyer == null)
                { l_zgf.Buyer = new s2industries.ZUGFeRD.Party(); }
                p_valid = false;
                p_valid = pr_f_party_befuellen(l_zgf.Buyer, l_BG_00_INVOICE.BG_07_BUYER, l_dic_treenodes_aktivierte, "cls_BG_07_BUYER");
                p_zae++;
                // p_zae is 4 if the party fill fails and 5 if the address fill below fails.
                if (!p_valid)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // BG_POSTAL_ADDRESS
                p_valid = false;
                p_valid = pr_f_postal_adress_befuellen(l_zgf.Buyer, l_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS, l_dic_treenodes_aktivierte, "cls_BG_07_BUYER");
                p_zae++;
                if (!p_valid)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_string = string.Empty;
                // Same rule as for the seller: each registration is added only when its filtered
                // text is non-empty.
                p_string = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_07_BUYER.vat_identifier.identifier,
                                                        l_dic_treenodes_aktivierte,
                                                        "cls_BG_07_BUYER", "vat_identifier");
                if (!string.IsNullOrEmpty(p_string))
                {
                    p_taxregistration = null;
                    p_taxregistration = new s2industries.ZUGFeRD.TaxRegistration();
                    p_taxregistration.SchemeID = s2industries.ZUGFeRD.TaxRegistrationSchemeID.VA;
                    p_taxregistration.No = p_string;
                    l_zgf.GetBuyerTaxRegistration().Add(p_taxregistration);
                }
                p_string = string.Empty;
                p_string = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_07_BUYER.tax_registration_identifier.identifier,
                                                        l_dic_treenodes_aktivierte,
                                                        "cls_BG_07_BUYER", "tax_registration_identifier");
                if (!string.IsNullOrEmpty(p_string))
                {
                    p_taxregistration = null;
                    p_taxregistration = new s2industries.ZUGFeRD.TaxRegistration();
                    p_taxregistration.SchemeID = s2industries.ZUGFeRD.TaxRegistrationSchemeID.FC;
                    p_taxregistration.No = p_string;
                    l_zgf.GetBuyerTaxRegistration().Add(p_taxregistration);
                }
                p_string = string.Empty;
                p_string = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_07_BUYER.electronic_address.identifier,
                                                        l_dic_treenodes_aktivierte,
                                                        "cls_BG_07_BUYER", "electronic_address");
                if (!string.IsNullOrEmpty(p_string))
                {
                    l_zgf.BuyerElectronicAddress = new s2industries.ZUGFeRD.ElectronicAddress();
                    l_zgf.BuyerElectronicAddress.Address = p_string;
                    l_zgf.BuyerElectronicAddress.ElectronicAddressSchemeID =
                        s2industries.ZUGFeRD.ElectronicAddressSchemeIdentifiers.ElectronicAddress_EM;
                }
                p_string = string.Empty;
                p_string = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_07_BUYER.zgf_tax_registration.scheme_id,
                                                        l_dic_treenodes_aktivierte,
                                                        "cls_BG_07_BUYER", "zgf_tax_registration");
                if (!string.IsNullOrEmpty(p_string))
                {
                    p_taxregistration = null;
                    p_taxregistration = new s2industries.ZUGFeRD.TaxRegistration();
                    // This registration takes only its scheme from the model; it gets no number.
                    p_taxregistration.SchemeID =
                        l_BG_00_INVOICE.BG_07_BUYER.bits_zgf_tax_registration_scheme_id_en;
                    l_zgf.GetBuyerTaxRegistration().Add(p_taxregistration);
                }
                l_zgf.Buyer.Description = 
                    pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_07_BUYER.additional_legal_information,
                                                 l_dic_treenodes_aktivierte,
                                                 "cls_BG_07_BUYER", "additional_legal_information");
                p_stop = true;
            }
            p_runden = 0;
            p_taxregistration = null;
            return p_stop;
        }

        /// <summary>
        /// Replaces BuyerContact with a new Contact filled from BG_07_BUYER.BG_CONTACT. The filter
        /// keys start with cls_BG_09_BUYER_CONTACT_, not cls_BG_07_BUYER_.
        /// </summary>
        internal static bool p_f_BG_09_BUYER_CONTACT(cls_BG_00_INVOICE l_BG_00_INVOICE,
                                                      s2industries.ZUGFeRD.InvoiceDescriptor l_zgf,
                                                      Dictionary<string, string> l_dic_treenodes_aktivierte)
        {
            cls_startwerte.p_v_default();
            bool p_stop = false;
            bool p_valid = false;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            p_stop = false;
            p_schritt = 1;

            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_BG_00_INVOICE == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (l_zgf == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                p_zae++;
                if (l_dic_treenodes_aktivierte == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", p_zae)); }
            }
            p_runden = 0;
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                // A new Contact is set on every call, so earlier buyer contact data never
                // survives.
                l_zgf.BuyerContact = new s2industries.ZUGFeRD.Contact();
                p_valid = false;
                p_valid = pr_f_contact_befuellen(
                                                 l_zgf.BuyerContact,
                                                 l_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT,
                                                 l_dic_treenodes_aktivierte,
                                                 "cls_BG_09_BUYER_CONTACT");
                p_zae++;
                if (!p_valid)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_stop = true;
            }
            p_runden = 0;
            return p_stop;
        }

        /// <summary>
        /// Replaces l_zgf.Payee with a new Party. The Party holds the payee name, the first entry
        /// of p_liste_identifier as global ID, the legal registration identifier and a description.
        /// Empty optional values leave their sub-objects unset. Any exception, such as a null
        /// identifier object, is caught and makes the method return false.
        /// </summary>
        internal static bool p_f_BG_10_PAYEE(cls_BG_00_INVOICE l_BG_00_INVOICE,
                                      s2industries.ZUGFeRD.InvoiceDescriptor l_zgf,
                                      Dictionary<string, string> l_dic_treenodes_aktivierte)
        {
            cls_startwerte.p_v_default();
            string p_string = null;
            bool p_stop = false;
            bool p_valid = false;
            int p_gef = 0;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            p_stop = false;
            p_schritt = 1;

            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_BG_00_INVOICE == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (l_zgf == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                p_zae++;
                if (l_dic_treenodes_aktivierte == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", p_zae)); }
            }
            p_runden = 0;
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                try
                {
                    p_gef++;
                    p_valid = false;
                    // A new Party is set even when BG_10_PAYEE carries no data. The descriptor
                    // then holds a payee whose fields are null.
                    l_zgf.Payee = new s2industries.ZUGFeRD.Party();
                    l_zgf.Payee.Name =
                        pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_10_PAYEE.name,
                                                     l_dic_treenodes_aktivierte,
                                                     "cls_BG_10_PAYEE", "name");

                    // Only the first identifier is used. An empty list leaves ID unset, and no
                    // scheme is given to the GlobalID.
                    if (l_BG_00_INVOICE.BG_10_PAYEE.p_liste_identifier.Count > 0)
                    {
                        p_string = string.Empty;
                        p_string = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_10_PAYEE.p_liste_identifier[0].identifier,
                                                                l_dic_treenodes_aktivierte,
                                                                "cls_BG_10_PAYEE", "identifier");
                        if (!string.IsNullOrEmpty(p_string))
                        {
                            l_zgf.Payee.ID = new s2industries.ZUGFeRD.GlobalID();
                            l_zgf.Payee.ID.ID = p_string;
                        }

                    }

                    p_string = string.Empty;
                    p_string = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_10_PAYEE.legal_registration_identifier.identifier,
                                                            l_dic_treenodes_aktivierte,
                                                            "cls_BG_10_PAYEE", "legal_registration_identifier");
                    // LegalOrganization and its GlobalID are created only for a non-empty
                    // registration identifier; no scheme is set.
                    if (!string.IsNullOrEmpty(p_string))
                    {
                        l_zgf.Payee.SpecifiedLegalOrganization = new s2industries.ZUGFeRD.LegalOrganization();
                        l_zgf.Payee.SpecifiedLegalOrganization.ID = new s2industries.ZUGFeRD.GlobalID();
                        l_zgf.Payee.SpecifiedLegalOrganization.ID.ID = p_string;
                    }
                    l_zgf.Payee.Description =
                        pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_10_PAYEE.zgf_description,
                                                     l_dic_treenodes_aktivierte,
                                                     "cls_BG_10_PAYEE", "zgf_description");
                    p_valid = true;
                }
                catch (Exception p_e)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(p_e, false, true, false, string.Format("{0}", p_gef));
                }

                // p_zae is 4 here, after the three guard checks.
                p_zae++;
                if (!p_valid)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_stop = true;
            }
            p_runden = 0;
            return p_stop;
        }

        /// <summary>
        /// Replaces SellerTaxRepresentative with a new Party. The Party holds a name, a postal
        /// address from SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS, a VA tax registration and a
        /// description. Filter keys start with cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY_. There is
        /// no try/catch around the fill, so an exception leaves the method.
        /// </summary>
        internal static bool p_f_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY(cls_BG_00_INVOICE l_BG_00_INVOICE,
                                      s2industries.ZUGFeRD.InvoiceDescriptor l_zgf,
                                      Dictionary<string, string> l_dic_treenodes_aktivierte)
        {
            cls_startwerte.p_v_default();
            s2industries.ZUGFeRD.TaxRegistration p_taxregistration = null;
            string p_string = null;
            bool p_stop = false;
            bool p_valid = false;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            p_stop = false;
            p_schritt = 1;

            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_BG_00_INVOICE == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (l_zgf == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                p_zae++;
                if (l_dic_treenodes_aktivierte == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", p_zae)); }
            }
            p_runden = 0;
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                // Created on every call, also for invoices without a tax representative. Its
                // fields then stay null, apart from what the address helper clears.
                l_zgf.SellerTaxRepresentative = new s2industries.ZUGFeRD.Party();

                // BT_62_NAME
                l_zgf.SellerTaxRepresentative.Name =
                    pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_representative_name,
                                                 l_dic_treenodes_aktivierte,
                                                 "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY",
                                                 "tax_representative_name");
                // BG_POSTAL_ADDRESS
                p_valid = false;
                // If the address object is null, the helper reports it and returns false. p_zae is
                // then 4, and the method returns false before the tax registration is added.
                p_valid = pr_f_postal_adress_befuellen(l_zgf.SellerTaxRepresentative,
                                                 l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS,
                                                 l_dic_treenodes_aktivierte,
                                                 "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY");
                p_zae++;
                if (!p_valid)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_string = string.Empty;
                p_string = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_rep_vat_ident.identifier,
                                                        l_dic_treenodes_aktivierte,
                                                        "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "tax_rep_vat_ident");
                if (!string.IsNullOrEmpty(p_string))
                {
                    p_taxregistration = null;
                    p_taxregistration = new s2industries.ZUGFeRD.TaxRegistration();
                    p_taxregistration.SchemeID = s2industries.ZUGFeRD.TaxRegistrationSchemeID.VA;
                    p_taxregistration.No = p_string;
                    // Registrations go straight into the SellerTaxRepresentativeTaxRegistration
                    // list, without the getter used for seller and buyer.
                    l_zgf.SellerTaxRepresentativeTaxRegistration.Add(p_taxregistration);
                }
                l_zgf.SellerTaxRepresentative.Description =
                    pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.zgf_description,
                                                 l_dic_treenodes_aktivierte,
                                                 "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY",
                                                 "zgf_description");
                p_stop = true;
            }
            p_runden = 0;
            return p_stop;
        }

        /// <summary>
        /// Replaces ShipTo with a new Party. The name comes from party_name, the address from
        /// BG_15_DELIVER_TO_ADDRESS and the description from zgf_description, all filtered under
        /// cls_BG_13_DELIVERY_INFORMATION_. Returns false only when a guard or the address fill
        /// fails.
        /// </summary>
        internal static bool p_f_BG_13_DELIVERY_INFORMATION(cls_BG_00_INVOICE l_BG_00_INVOICE,
                                      s2industries.ZUGFeRD.InvoiceDescriptor l_zgf,
                                      Dictionary<string, string> l_dic_treenodes_aktivierte)
        {
            cls_startwerte.p_v_default();
            bool p_stop = false;
            bool p_valid = false;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            p_stop = false;
            p_schritt = 1;

            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_BG_00_INVOICE == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (l_zgf == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                p_zae++;
                if (l_dic_treenodes_aktivierte == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", p_zae)); }
            }
            p_runden = 0;
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                // A ShipTo party is created on every call, even for invoices without delivery
                // data.
                l_zgf.ShipTo = new s2industries.ZUGFeRD.Party();

                // BG_15_PARTY_NAM
                l_zgf.ShipTo.Name =
                    pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.party_name,
                                                 l_dic_treenodes_aktivierte,
                                                 "cls_BG_13_DELIVERY_INFORMATION",
                                                 "party_name");
                // BG_15_DELIVER_TO_ADDRESS
                p_valid = false;
                // An empty delivery address object still fills the party with nulls. Only a null
                // object makes the helper fail.
                p_valid = pr_f_postal_adress_befuellen(l_zgf.ShipTo,
                                                 l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS,
                                                 l_dic_treenodes_aktivierte,
                                                 "cls_BG_13_DELIVERY_INFORMATION");
                p_zae++;
                if (!p_valid)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                l_zgf.ShipTo.Description =
                    pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_description,
                                                 l_dic_treenodes_aktivierte,
                                                 "cls_BG_13_DELIVERY_INFORMATION",
                                                 "zgf_description");
                p_stop = true;
            }
            p_runden = 0;
            return p_stop;
        }

        /// <summary>
        /// Gathers payment data from BG_16_PAYMENT_INSTRUCTION into a list of cls_konto_daten: one
        /// record per credit transfer, one for a payment card and one for a direct debit. It then
        /// sets the payment means and payment reference once. Each gathered record is handed to the
        /// descriptor as a creditor account, card data or SEPA direct debit. The gathering runs
        /// outside any try/catch. Errors in the second part are caught, and the method returns true
        /// even then.
        /// </summary>
        internal static bool p_f_BG_16_PAYMENT_INSTRUCTION(cls_BG_00_INVOICE l_BG_00_INVOICE,
                                                   s2industries.ZUGFeRD.InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            s2industries.ZUGFeRD.PaymentMeansTypeCodes p_zgf_paymentmeanstypecodes = default;
            List<cls_konto_daten> p_liste_kontodaten = null;
            cls_konto_daten p_kontodaten = null;
            string[] p_strings = null;
            string p_zgf_code_payment = null;
            string p_zgf_code_text = null;
            int p_number = 0;
            bool p_stop = false;
            bool p_is_int = false;
            bool p_valid = false;
            int p_gef = 0;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            byte p_runden2 = 0;
            p_stop = false;
            p_schritt = 1;

            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_BG_00_INVOICE == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (l_zgf == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            p_runden = 0;
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_liste_kontodaten = null;
                // Collected first and written later, so the three kinds of payment data share one
                // output loop.
                p_liste_kontodaten = new List<cls_konto_daten>();

                // Zahlungskonto an den Verkäufer
                if (l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS.Count != 0)
                {
                    // Each credit transfer gets its own record. The means code, means text and
                    // remittance information are copied into every record, so two transfers both
                    // carry the same means code.
                    foreach (cls_BG_17_CREDIT_TRANSFER l_BG_17_CREDIT_TRANSFER in
                        l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS)
                    {
                        p_kontodaten = null;
                        p_kontodaten = new cls_konto_daten();
                        p_liste_kontodaten.Add(p_kontodaten);

                        p_kontodaten.p_means_type_code =
                            l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_type_code;
                        p_kontodaten.p_means_text = 
                            l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text;
                        p_kontodaten.p_remittance_information = 
                            l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information;

                        p_kontodaten.p_account_name = l_BG_17_CREDIT_TRANSFER.account_name;
                        // Both values are read through .identifier, so a null identifier object
                        // throws here, outside the try. The exception then leaves the method.
                        p_kontodaten.p_account_identifier = l_BG_17_CREDIT_TRANSFER.account_identifier.identifier;
                        p_kontodaten.p_service_provider_identifier = l_BG_17_CREDIT_TRANSFER.service_provider_identifier.identifier;
                    }
                }

                // BG_18_PAYMENT_CARD_INFORMATION
                if (!string.IsNullOrEmpty(l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number))
                {
                    // A card record is built only when a primary account number is given; the
                    // holder name may be empty.
                    p_kontodaten = null;
                    p_kontodaten = new cls_konto_daten();
                    p_liste_kontodaten.Add(p_kontodaten);

                    p_kontodaten.p_means_type_code =
                        l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_type_code;
                    p_kontodaten.p_means_text =
                        l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text;
                    p_kontodaten.p_remittance_information =
                        l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information;

                    p_kontodaten.p_primary_account_number =
                        l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number;
                    p_kontodaten.p_holder_name =
                        l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.holder_name;
                }

                // BG_19_DIRECT_DEBIT
                if (l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.mandate_reference_identifier != null)
                {
                    // The direct debit record is built whenever mandate_reference_identifier is an
                    // object, even if its identifier text is empty. Such a record is then skipped
                    // in the output loop, which tests the text.
                    p_kontodaten = null;
                    p_kontodaten = new cls_konto_daten();
                    p_liste_kontodaten.Add(p_kontodaten);

                    p_kontodaten.p_means_type_code =
                        l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_type_code;
                    p_kontodaten.p_means_text =
                        l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text;
                    p_kontodaten.p_remittance_information =
                        l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information;

                    p_kontodaten.p_mandate_reference_identifier =
                        l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.mandate_reference_identifier.identifier;
                    p_kontodaten.p_bank_assigned_creditor_identifier =
                        l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.bank_assigned_creditor_id.identifier;
                    p_kontodaten.p_debited_account_identifier =
                        l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.debited_account_identifier.identifier;
                }

                p_valid = false;
                try
                {
                    p_gef++;
                    p_valid = false;

                    p_zgf_code_payment = string.Empty;
                    p_zgf_code_payment = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_type_code;
                    // SetPaymentMeans is called only for a non-empty means code, with an empty
                    // means text passed as null. Without a code, PaymentMeans is left as it was.
                    if (!string.IsNullOrEmpty(p_zgf_code_payment))
                    {
                        p_zgf_paymentmeanstypecodes = default;
                        p_zgf_paymentmeanstypecodes = cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.PaymentMeansTypeCodes>(
                            p_zgf_code_payment, default);
                        p_zgf_code_text = string.Empty;
                        p_zgf_code_text = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text;
                        if (!string.IsNullOrEmpty(p_zgf_code_text))
                        {
                            l_zgf.SetPaymentMeans(p_zgf_paymentmeanstypecodes, p_zgf_code_text);
                        }
                        else
                        {
                            l_zgf.SetPaymentMeans(p_zgf_paymentmeanstypecodes, null);
                        }
                    }

                    // PaymentReference is left unchanged when no remittance information is given.
                    if (!string.IsNullOrEmpty(l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information))
                    {
                        l_zgf.PaymentReference = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information;
                    }

                    foreach(cls_konto_daten l_kontodaten in p_liste_kontodaten)
                    {
                        p_number = 0;
                        p_is_int = false;
                        // int.TryParse sets p_number to 0 when the means code is not a whole
                        // number. Example: a code of "ZZ" gives 0 in the second slot of p_strings.
                        p_is_int = int.TryParse(l_kontodaten.p_means_type_code, out p_number);
                        p_strings = null;
                        p_strings = new string[] 
                        {
                            l_kontodaten.p_means_type_code, 
                            Convert.ToString(p_number), 
                            l_kontodaten.p_means_text, 
                            l_kontodaten.p_remittance_information, 
                            l_kontodaten.p_account_name,
                            l_kontodaten.p_account_identifier,
                            l_kontodaten.p_service_provider_identifier,
                            l_kontodaten.p_primary_account_number,
                            l_kontodaten.p_holder_name,
                            l_kontodaten.p_mandate_reference_identifier,
                            l_kontodaten.p_bank_assigned_creditor_identifier, 
                            l_kontodaten.p_debited_account_identifier,
                        };

                        // Zahlungsanweisung
                        // BG_17_CREDIT_TRANSFER
                        if (!string.IsNullOrEmpty(l_kontodaten.p_account_identifier))
                        {
                            // A record with an account identifier adds a creditor account with the
                            // service provider identifier and the account name. The three
                            // arguments in between are passed as null.
                            l_zgf.AddCreditorFinancialAccount(l_kontodaten.p_account_identifier,
                                                              l_kontodaten.p_service_provider_identifier,
                                                              null, null, null,
                                                              l_kontodaten.p_account_name);
                        }

                        // BG_18_PAYMENT_CARD_INFORMATION
                        if (!string.IsNullOrEmpty(l_kontodaten.p_primary_account_number))
                        {
                            // Card data go into l_zgf.PaymentMeans.FinancialCard. If PaymentMeans
                            // or FinancialCard is null here, the NullReferenceException is caught
                            // below, and the remaining records are not written.
                            l_zgf.PaymentMeans.FinancialCard.Id = l_kontodaten.p_primary_account_number;
                            l_zgf.PaymentMeans.FinancialCard.CardholderName = l_kontodaten.p_holder_name;
                        }
                        // BG_19_DIRECT_DEBIT
                        if (!string.IsNullOrEmpty(l_kontodaten.p_mandate_reference_identifier))
                        {
                            // Each direct debit record calls SetPaymentMeansSepaDirectDebit with
                            // the creditor ID, the mandate reference and the debited account.
                            l_zgf.SetPaymentMeansSepaDirectDebit(l_kontodaten.p_bank_assigned_creditor_identifier, 
                                                                 l_kontodaten.p_mandate_reference_identifier, 
                                                                 l_kontodaten.p_debited_account_identifier);
                        }
                    }
                    p_valid = true;
                }
                catch (Exception p_e)
                {
                    // The error is recorded only in the shared flag. p_valid is not checked
                    // afterwards, so the next statement still marks the step as done.
                    cls_statics.p_eigenschaften.p_stop =  
                        cls_try.p_f_err(p_e, false, true, false, string.Format("{0}", p_gef));
                }
                p_stop = true;
            }
            p_runden = 0;
            p_liste_kontodaten = null;
            p_kontodaten = null;
            p_strings = null;
            return p_stop;
        }

        /// <summary>
        /// Adds every document-level allowance (BG_20), then every document-level charge (BG_21),
        /// to the descriptor. Each carries base amount, amount, percentage, reason, tax type, VAT
        /// category, VAT rate and reason code; in lite mode, base amount, amount and percentage are
        /// zero. Each list has its own try/catch, and a failure among the allowances breaks out
        /// before any charge is added. VAT categories go through Enum.Parse, so an empty or unknown
        /// category throws and ends that list.
        /// </summary>
        internal static bool p_f_BG_20_DOCUMENT_LEVEL_ALLOWANCE_BG_21_DOCUMENT_LEVEL_CHARGES
                                (cls_BG_00_INVOICE l_BG_00_INVOICE,
                                s2industries.ZUGFeRD.InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            s2industries.ZUGFeRD.TaxTypes p_zgf_tax_type_code = default;
            string p_string = null;
            int p_anzahl = 0;
            bool p_stop = false;
            bool p_valid = false;
            int p_gef = 0;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            byte p_runden2 = 0;
            p_stop = false;
            p_schritt = 1;

            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_BG_00_INVOICE == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (l_zgf == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            p_runden = 0;
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                // BG_20_DOCUMENT_LEVEL_ALLOWANCES
                p_anzahl = 0;
                // An invoice without allowances skips this block entirely and goes straight to the
                // charges.
                p_anzahl = l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count;
                if (p_anzahl > 0)
                {
                    try
                    {
                        p_gef++;
                        p_valid = false;
                        foreach (cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES l_BG_20_DOCUMENT_LEVEL_ALLOWANCES
                            in l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES)
                        {
                            p_string = string.Empty;

                            p_zgf_tax_type_code = default;
                            if (l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.bits_zgf_tax_type_code_en != default)
                            {
                                p_zgf_tax_type_code = l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.bits_zgf_tax_type_code_en;

                            }
                            // DocumentLevelAllowance's tag <ram:CategoryTradeTax> refered to the document tax total <ram:ApplicableTradeTax> with the category code and percentage values matching to record.
                            // Please ensure to add the tax total element, first.
                            if (cls_statics.p_eigenschaften.p_lite)
                            {
                                // The lite call keeps reason, tax type, category, rate and reason
                                // code but passes zero for base amount, amount and percentage. The
                                // other branch converts those three with p_f_convert_to_decimal_v1
                                // and 2. Both use the descriptor's Currency, which the header step
                                // has set.
                                _ = l_zgf.AddTradeAllowance(
                                    decimal.Zero,
                                    l_zgf.Currency,
                                    decimal.Zero,
                                    decimal.Zero,
                                    l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason,
                                    p_zgf_tax_type_code,
                                    (s2industries.ZUGFeRD.TaxCategoryCodes) Enum.Parse(typeof(s2industries.ZUGFeRD.TaxCategoryCodes),
                                                                                 l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_category_code),
                                    cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_rate, 2),
                                    cls_enum_code.p_f_text_in_enum_v2<s2industries.ZUGFeRD.AllowanceReasonCodes>(
                                                                                l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason_code, default)
                                                                              );

                            }
                            else
                                l_zgf.AddTradeAllowance(
                                    cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.base_amount, 2),
                                    l_zgf.Currency,
                                    cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.amount, 2),
                                    cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.percentage, 2),
                                    l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason,
                                    p_zgf_tax_type_code,
                                    (s2industries.ZUGFeRD.TaxCategoryCodes) Enum.Parse(typeof(s2industries.ZUGFeRD.TaxCategoryCodes),
                                                                                 l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_category_code),
                                    cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_rate, 2),
                                    cls_enum_code.p_f_text_in_enum_v2<s2industries.ZUGFeRD.AllowanceReasonCodes>(
                                                                                l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason_code, default)
                                                                              );
                        }
                        p_valid = true;
                    }
                    catch (Exception p_e)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(p_e, false, true, false, string.Format("{0}", p_gef));
                    }

                    // p_zae is 3 after the two guard checks. A failed allowance list is reported
                    // with it, and the break skips the charges.
                    p_zae++;
                    if (!p_valid)
                    { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                }
                // BG_21_DOCUMENT_LEVEL_CHARGES
                p_anzahl = 0;
                p_anzahl = l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count;
                if (p_anzahl > 0)
                {
                    try
                    {
                        p_gef++;
                        p_valid = false;
                        foreach (cls_BG_21_DOCUMENT_LEVEL_CHARGES l_BG_21_DOCUMENT_LEVEL_CHARGES
                            in l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES)
                        {
                            p_string = string.Empty;

                            p_zgf_tax_type_code = default;
                            if (l_BG_21_DOCUMENT_LEVEL_CHARGES.bits_zgf_tax_type_code_en != default)
                            {
                                p_zgf_tax_type_code = l_BG_21_DOCUMENT_LEVEL_CHARGES.bits_zgf_tax_type_code_en;

                            }
                            // Same lite rule as for allowances, with ChargeReasonCodes for the
                            // reason code.
                            if (cls_statics.p_eigenschaften.p_lite)
                            {
                                _ = l_zgf.AddTradeCharge(
                                    decimal.Zero,
                                    l_zgf.Currency,
                                    decimal.Zero,
                                    decimal.Zero,
                                    l_BG_21_DOCUMENT_LEVEL_CHARGES.reason,
                                    p_zgf_tax_type_code,
                                    (s2industries.ZUGFeRD.TaxCategoryCodes) Enum.Parse(typeof(s2industries.ZUGFeRD.TaxCategoryCodes),
                                                                                 l_BG_21_DOCUMENT_LEVEL_CHARGES.vat_category_code),
                                    cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_21_DOCUMENT_LEVEL_CHARGES.vat_rate, 2),
                                    cls_enum_code.p_f_text_in_enum_v2<s2industries.ZUGFeRD.ChargeReasonCodes>(
                                        l_BG_21_DOCUMENT_LEVEL_CHARGES.reason_code, default));
                            }
                            else
                                l_zgf.AddTradeCharge(
                                    cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_21_DOCUMENT_LEVEL_CHARGES.base_amount,2),
                                    l_zgf.Currency,
                                    cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_21_DOCUMENT_LEVEL_CHARGES.amount, 2),
                                    cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_21_DOCUMENT_LEVEL_CHARGES.percentage, 2),
                                    l_BG_21_DOCUMENT_LEVEL_CHARGES.reason,
                                    p_zgf_tax_type_code,
                                    (s2industries.ZUGFeRD.TaxCategoryCodes) Enum.Parse(typeof(s2industries.ZUGFeRD.TaxCategoryCodes),
                                                                                 l_BG_21_DOCUMENT_LEVEL_CHARGES.vat_category_code),
                                    cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_21_DOCUMENT_LEVEL_CHARGES.vat_rate, 2),
                                    cls_enum_code.p_f_text_in_enum_v2<s2industries.ZUGFeRD.ChargeReasonCodes>(
                                        l_BG_21_DOCUMENT_LEVEL_CHARGES.reason_code, default)
                                                                              );
                        }
                        p_valid = true;
                    }
                    catch (Exception p_e)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(p_e, false, true, false, string.Format("{0}", p_gef));
                    }

                    // p_zae is 4 here if the allowance block ran before, and 3 if there were no
                    // allowances.
                    p_zae++;
                    if (!p_valid)
                    { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                }
                // Reached when neither list broke out, including when both lists are empty.
                p_stop = true;
            }
            p_runden = 0;
            return p_stop;
        }

        /// <summary>
        /// Clears all nine document totals on the descriptor. Outside lite mode, it sets each total
        /// from BG_22_DOCUMENT_TOTALS whose decimal value is not zero. A zero total therefore stays
        /// null and is left out, rather than written as 0. In lite mode the method breaks right
        /// after clearing and returns false.
        /// </summary>
        internal static bool p_f_BG_22_DOCUMENT_TOTALS(cls_BG_00_INVOICE l_BG_00_INVOICE,
                                                     s2industries.ZUGFeRD.InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            bool p_stop = false;
            bool p_valid = false;
            int p_gef = 0;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            byte p_runden2 = 0;
            p_stop = false;
            p_schritt = 1;

            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_BG_00_INVOICE == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (l_zgf == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            p_runden = 0;
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                // Übergabe Summen
                l_zgf.LineTotalAmount = null;
                // All totals are nulled first, so values from an earlier fill do not survive when
                // the invoice's total is zero or lite mode stops here.
                l_zgf.AllowanceTotalAmount = null;
                l_zgf.ChargeTotalAmount = null;
                l_zgf.TaxBasisAmount = null;
                l_zgf.TaxTotalAmount = null;
                l_zgf.GrandTotalAmount = null;
                l_zgf.TotalPrepaidAmount = null;
                l_zgf.RoundingAmount = null;
                l_zgf.DuePayableAmount = null;
                // In lite mode the loop is left here with p_stop false, so the method returns
                // false although no error was recorded. The totals stay null.
                if (cls_statics.p_eigenschaften.p_lite) { break; }
                try
                {
                    p_gef++;
                    p_valid = false;
                    // BG_22_DOCUMENT_TOTALS
                    if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_invoice_line_net_amount_dec != decimal.Zero)
                    {
                        // Worked example: a line net sum of 0 leaves LineTotalAmount null. Any
                        // non-zero sum is set through p_f_convert_to_decimal_v1 with 2. The totals
                        // below follow the same test.
                        l_zgf.LineTotalAmount =
                            cls_konvertierung.p_f_convert_to_decimal_v1(
                                l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_invoice_line_net_amount_dec, 2);
                    }

                    if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec != decimal.Zero)
                    {
                        l_zgf.AllowanceTotalAmount =
                            cls_konvertierung.p_f_convert_to_decimal_v1(
                                l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec, 2);
                    }

                    if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec != decimal.Zero)
                    {
                        l_zgf.ChargeTotalAmount =
                             cls_konvertierung.p_f_convert_to_decimal_v1(
                                l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec, 2);
                    }

                    if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_amount_without_vat_dec != decimal.Zero)
                    {
                        l_zgf.TaxBasisAmount =
                             cls_konvertierung.p_f_convert_to_decimal_v1(
                                l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_amount_without_vat_dec, 2);
                    }

                    if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_vat_amount_dec != decimal.Zero)
                    {
                        l_zgf.TaxTotalAmount =
                             cls_konvertierung.p_f_convert_to_decimal_v1(
                                l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_vat_amount_dec, 2);
                    }

                    if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_amount_with_vat_dec != decimal.Zero)
                    {
                        l_zgf.GrandTotalAmount =
                             cls_konvertierung.p_f_convert_to_decimal_v1(
                                l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_amount_with_vat_dec, 2);
                    }

                    if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_paid_amount_dec != decimal.Zero)
                    {
                        l_zgf.TotalPrepaidAmount =
                             cls_konvertierung.p_f_convert_to_decimal_v1(
                                l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_paid_amount_dec, 2);
                    }

                    if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_rounding_amount_dec != decimal.Zero)
                    {
                        // A rounding amount of 0 leaves RoundingAmount null, the same as a missing
                        // one, because only non-zero values are written.
                        l_zgf.RoundingAmount =
                             cls_konvertierung.p_f_convert_to_decimal_v1(
                                l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_rounding_amount_dec, 2);
                    }

                    if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_amount_due_for_payment_dec != decimal.Zero)
                    {
                        l_zgf.DuePayableAmount =
                             cls_konvertierung.p_f_convert_to_decimal_v1(
                                l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_amount_due_for_payment_dec, 2);
                    }
                    p_valid = true;
                }
                catch (Exception p_e)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(p_e, false, true, false, string.Format("{0}", p_gef));
                }

                p_zae++;
                if (!p_valid)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_stop = true;
            }
            p_runden = 0;
            return p_stop;
        }

        /// <summary>
        /// Adds one applicable trade tax entry for each VAT breakdown without sub-totals, and one
        /// per sub-total for breakdowns that have them. Values pass through the string array
        /// p_strings, which is indexed 0 to 5. A shorter array throws inside the try and ends all
        /// breakdowns. Amounts are parsed back with p_f_convert_to_decimal_v1. Lite mode passes
        /// zero for the basis, tax and allowance basis amounts but keeps the percentage and the
        /// codes.
        /// </summary>
        internal static bool p_f_BG_23_VAT_BREAKDOWN(cls_BG_00_INVOICE l_BG_00_INVOICE,
                                                     s2industries.ZUGFeRD.InvoiceDescriptor l_zgf,
                                                     cls_rechnung l_rechnung_02)
        {
            cls_startwerte.p_v_default();
            // ApplicableTradeTax(s)
            s2industries.ZUGFeRD.TaxTypes p_zgf_tax_type_code = default;
            s2industries.ZUGFeRD.TaxCategoryCodes p_zgf_categorycode = default;
            s2industries.ZUGFeRD.TaxExemptionReasonCodes? p_zgf_exemptionreasoncode =
                null;

            DataTable p_dt = null;
            string[] p_strings = null;
            string p_zgf_reason = null;
            string p_zgf_code_category = null;

            decimal p_amount = 0;
            decimal p_percentage = 0;
            decimal p_rounded_amount = 0;
            decimal? p_decimal4 = 0;

            int p_anzahl = 0;
            int p_anzahl2 = 0;

            bool p_stop = false;
            bool p_valid = false;
            int p_gef = 0;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            byte p_runden2 = 0;
            p_stop = false;
            p_schritt = 1;

            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_BG_00_INVOICE == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (l_zgf == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                // This step also requires l_rechnung_02 (check 3), because its tax detail table
                // supplies the array shape.
                if (l_rechnung_02 == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            p_runden = 0;
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_dt = null;
                // Only the columns of this table feed p_strings, through cls_allgemeine. Its rows
                // are not read in this method.
                p_dt = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.steuerdetails);
                p_strings = null;
                p_strings =
                    cls_allgemeine.p_neues_string_array_mit_den_spaltennamen_basierend_auf_den_spalten_der_tabelle(p_dt);

                // BG_23_VAT_BREAKDOWN
                p_anzahl = 0;
                p_anzahl = l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count;
                if (p_anzahl > 0)
                {
                    try
                    {
                        p_gef++;
                        p_valid = false;
                        foreach (cls_BG_23_VAT_BREAKDOWN l_BG_23_VAT_BREAKDOWN in l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS)
                        {
                            // A breakdown without sub-totals takes this branch. Traced for a
                            // non-lite run: p_strings[0] and [3] to [5] end up empty, so p_amount,
                            // p_percentage and p_rounded_amount stay 0. The category is not
                            // parsed, and AddApplicableTradeTax gets zeros together with the tax
                            // type and category left in the variables from earlier.
                            if (l_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.Count == 0)
                            {
                                // Mehrwertsteueraufschlüsselung für die in der Rechnung verwendeten Steuerkategorien.
                                cls_statics.p_eigenschaften.p_dummy = "TODO";
                                p_zgf_reason = string.Empty;
                                cls_statics.p_eigenschaften.p_dummy = "TODO";
                                p_strings[0] = p_zgf_reason;

                                // p_strings[1] gets the formatted line total basis only when both
                                // basis amounts are present. With only the line total, it keeps
                                // what the array held before; without a line total, it is emptied.
                                // p_strings[2] follows the same rule for the allowance and charge
                                // basis.
                                if (!string.IsNullOrEmpty(l_BG_23_VAT_BREAKDOWN.zgf_line_total_basis_amount))
                                {
                                    if (!string.IsNullOrEmpty(l_BG_23_VAT_BREAKDOWN.zgf_allow_charge_basis_amount))
                                    {
                                        p_strings[1] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(
                                            l_BG_23_VAT_BREAKDOWN.zgf_line_total_basis_amount);
                                    }
                                }
                                else { p_strings[1] = string.Empty; }
                                if (!string.IsNullOrEmpty(l_BG_23_VAT_BREAKDOWN.zgf_allow_charge_basis_amount))
                                {
                                    if (!string.IsNullOrEmpty(l_BG_23_VAT_BREAKDOWN.zgf_line_total_basis_amount))
                                    {
                                        p_strings[2] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(
                                            l_BG_23_VAT_BREAKDOWN.zgf_allow_charge_basis_amount);
                                    }
                                }
                                else { p_strings[2] = string.Empty; }

                                cls_statics.p_eigenschaften.p_dummy = "TODO";
                                cls_statics.p_eigenschaften.p_dummy = "TODO";
                                cls_statics.p_eigenschaften.p_dummy = "TODO";
                                p_strings[3] = string.Empty;
                                p_strings[4] = string.Empty;
                                p_strings[5] = string.Empty;
                                // ZUGFeRD-Werte
                                if (cls_statics.p_eigenschaften.p_lite)
                                {
                                    // In lite mode the three amount slots hold the text "xxx",
                                    // including its quotes, instead of empty strings, so the
                                    // conversions below run on that text.
                                    p_strings[3] = "\"xxx\"";
                                    p_strings[4] = "\"xxx\"";
                                    p_strings[5] = "\"xxx\"";
                                }
                                if (!string.IsNullOrEmpty(l_BG_23_VAT_BREAKDOWN.zgf_tax_type_code))
                                {
                                    // Enum.Parse throws for a tax type text that is not a TaxTypes
                                    // member name or number, which ends all breakdowns through the
                                    // catch. In this branch p_zgf_tax_type_code is not reset, so
                                    // without a code it keeps the value of the previous breakdown.
                                    p_zgf_tax_type_code = (s2industries.ZUGFeRD.TaxTypes)
                                      Enum.Parse(typeof(s2industries.ZUGFeRD.TaxTypes),
                                                 l_BG_23_VAT_BREAKDOWN.zgf_tax_type_code);
                                }
                                cls_statics.p_eigenschaften.p_dummy = "TODO";

                                p_zgf_exemptionreasoncode = null;
                                p_zgf_code_category = string.Empty;
                                p_amount = 0;
                                p_percentage = 0;
                                p_rounded_amount = 0;
                                p_decimal4 = 0;
                                if (!string.IsNullOrEmpty(p_strings[3]))
                                {
                                    p_amount = cls_konvertierung.p_f_convert_to_decimal_v1(
                                        p_strings[3], 2);
                                }
                                if (!string.IsNullOrEmpty(p_strings[4]))
                                {
                                    p_percentage = cls_konvertierung.p_f_convert_to_decimal_v1(
                                        p_strings[4], 2);
                                }
                                if (!string.IsNullOrEmpty(p_strings[5]))
                                {
                                    p_rounded_amount = cls_konvertierung.p_f_convert_to_decimal_v1(
                                        p_strings[5], 2);
                                }
                                if (!string.IsNullOrEmpty(p_strings[2]))
                                {
                                    cls_statics.p_eigenschaften.p_dummy = "TODO";
                                }
                                // Kodierter Wert der Steuerkategorie.
                                p_zgf_code_category = p_strings[0];
                                if (!string.IsNullOrEmpty(p_zgf_code_category))
                                {
                                    p_zgf_categorycode = (s2industries.ZUGFeRD.TaxCategoryCodes)
                                      Enum.Parse(typeof(s2industries.ZUGFeRD.TaxCategoryCodes),
                                                 p_zgf_code_category);
                                    p_zgf_categorycode = cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.TaxCategoryCodes>(
                                        p_zgf_code_category,
                                        default);
                                }
                                // This branch passes p_zgf_code_category, which is empty here, in
                                // the slot where the sub-total branch passes p_zgf_reason. The
                                // return value is discarded.
                                if (cls_statics.p_eigenschaften.p_lite)
                                {
                                    _ = l_zgf.AddApplicableTradeTax(
                                      decimal.Zero,
                                      p_percentage,
                                      decimal.Zero,
                                      p_zgf_tax_type_code,
                                      p_zgf_categorycode,
                                      decimal.Zero,
                                      p_zgf_exemptionreasoncode,
                                      p_zgf_code_category,
                                      null);
                                }
                                else
                                    _ = l_zgf.AddApplicableTradeTax(
                                      p_amount,
                                      p_percentage,
                                      p_rounded_amount,
                                      p_zgf_tax_type_code,
                                      p_zgf_categorycode,
                                      p_decimal4,
                                      p_zgf_exemptionreasoncode,
                                      p_zgf_code_category,
                                      null);
                            }
                            else
                            {
                                p_anzahl2 = 0;
                                p_anzahl2 = l_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.Count;
                                if (p_anzahl2 > 0)
                                {
                                    // Each sub-total yields one tax entry: the category id in
                                    // p_strings[0], the formatted taxable amount in [3], the
                                    // percent converted and turned back into text in [4], and the
                                    // formatted tax amount in [5]. [1] and [2] are emptied, so
                                    // p_decimal4 stays 0 outside lite mode as well.
                                    foreach (cls_BG_99_TAX_SUB_TOTAL l_BG_99_TAX_SUB_TOTAL in l_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS)
                                    {
                                        // Mehrwertsteueraufschlüsselung für die in der Rechnung verwendeten Steuerkategorien.
                                        cls_statics.p_eigenschaften.p_dummy = "TODO";
                                        p_zgf_reason = string.Empty;
                                        cls_statics.p_eigenschaften.p_dummy = "TODO";
                                        // An exemption reason text, when present, is passed on as
                                        // text; otherwise p_zgf_reason stays empty.
                                        if (!string.IsNullOrEmpty(l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason))
                                        {
                                            p_zgf_reason = l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason;
                                        }
                                        p_strings[0] = l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id;

                                        p_strings[1] = string.Empty;
                                        p_strings[2] = string.Empty;
                                        p_strings[3] = 
                                            cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(
                                            l_BG_99_TAX_SUB_TOTAL.category_taxable_amount);
                                        // The percent goes through p_f_convert_to_decimal_v1 with
                                        // 2 and then Convert.ToString, which formats in the
                                        // current culture. It is parsed back into p_percentage a
                                        // few statements later.
                                        p_strings[4] = 
                                            Convert.ToString(cls_konvertierung.p_f_convert_to_decimal_v1(
                                                l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.percent, 2));
                                        p_strings[5] = 
                                            cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(
                                                l_BG_99_TAX_SUB_TOTAL.category_tax_amount);
                                        // ZUGFeRD-Werte
                                        if (cls_statics.p_eigenschaften.p_lite)
                                        {
                                            p_strings[3] = "\"xxx\"";
                                            p_strings[4] = "\"xxx\"";
                                            p_strings[5] = "\"xxx\"";
                                        }

                                        // Codes are reset for each sub-total, so one sub-total's
                                        // category or exemption code does not carry into the next.
                                        // The tax type is not set in this branch, so it goes out
                                        // as default.
                                        p_zgf_tax_type_code = default;
                                        p_zgf_categorycode = default;
                                        p_zgf_exemptionreasoncode = null;
                                        // The exemption code is taken from
                                        // bits_tax_exemption_reason_code only when its text form
                                        // is present; otherwise null is passed.
                                        if (!string.IsNullOrEmpty(l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason_code))
                                        {
                                            p_zgf_exemptionreasoncode = l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.bits_tax_exemption_reason_code;
                                        }
                                        p_zgf_code_category = string.Empty;

                                        p_amount = 0;
                                        p_percentage = 0;
                                        p_rounded_amount = 0;
                                        p_decimal4 = 0;
                                        if (!string.IsNullOrEmpty(p_strings[3]))
                                        {
                                            p_amount = cls_konvertierung.p_f_convert_to_decimal_v1(
                                                p_strings[3], 2);
                                        }
                                        if (!string.IsNullOrEmpty(p_strings[4]))
                                        {
                                            p_percentage = cls_konvertierung.p_f_convert_to_decimal_v1(
                                                p_strings[4], 2);
                                        }
                                        if (!string.IsNullOrEmpty(p_strings[5]))
                                        {
                                            p_rounded_amount = cls_konvertierung.p_f_convert_to_decimal_v1(
                                                p_strings[5], 2);
                                        }
                                        if (!string.IsNullOrEmpty(p_strings[2]))
                                        {
                                            p_decimal4 = cls_konvertierung.p_f_convert_to_decimal_v1(
                                                p_strings[2], 2);
                                        }
                                        // Kodierter Wert der Steuerkategorie.
                                        p_zgf_code_category = p_strings[0];
                                        if (!string.IsNullOrEmpty(p_zgf_code_category))
                                        {
                                            // Enum.Parse throws for an id that is not a
                                            // TaxCategoryCodes member name or number, which ends
                                            // all breakdowns through the catch. A valid id is then
                                            // set again from p_f_text_in_enum, with default as
                                            // fallback.
                                            p_zgf_categorycode = (s2industries.ZUGFeRD.TaxCategoryCodes)
                                              Enum.Parse(typeof(s2industries.ZUGFeRD.TaxCategoryCodes),
                                                         p_zgf_code_category);
                                            p_zgf_categorycode = cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.TaxCategoryCodes>(
                                                p_zgf_code_category,
                                                default);
                                        }
                                        if (cls_statics.p_eigenschaften.p_lite)
                                        {
                                            _ = l_zgf.AddApplicableTradeTax(
                                              decimal.Zero,
                                              p_percentage,
                                              decimal.Zero,
                                              p_zgf_tax_type_code,
                                              p_zgf_categorycode,
                                              decimal.Zero,
                                              p_zgf_exemptionreasoncode,
                                              p_zgf_reason,
                                              null);
                                        }
                                        else
                                            _ = l_zgf.AddApplicableTradeTax(
                                              p_amount,
                                              p_percentage,
                                              p_rounded_amount,
                                              p_zgf_tax_type_code,
                                              p_zgf_categorycode,
                                              p_decimal4,
                                              p_zgf_exemptionreasoncode,
                                              p_zgf_reason,
                                              null);
                                    }
                                }
                            }
                        }
                        p_valid = true;
                    }
                    catch (Exception p_e)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(p_e, false, true, false,
                                                                             string.Format("{0}", p_gef));
                    }
                    // p_zae is 4 here, after the three guard checks.
                    p_zae++;
                    if (!p_valid)
                    { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                }
                // Also reached when there are no breakdowns at all.
                p_stop = true;
            }
            p_runden = 0;
            // The tax detail table is handed to cls_dispose.p_f_dispose_datatable after the loop.
            // This also happens when the loop was left by break; if the guards failed, p_dt is
            // still null.
            p_dt = cls_dispose.p_f_dispose_datatable(p_dt);
            p_zgf_exemptionreasoncode = null;
            p_dt = null;
            p_strings = null;
            return p_stop;
        }

        /// <summary>
        /// Adds every supporting document that has a filename in attached_document_filename or
        /// zgf_attached_document_dateiname as an additional referenced document of type
        /// ReferenceDocument. Each one carries the issue date, description, optional reference type
        /// code, file bytes, zgf filename and external location. Before the filename test,
        /// attached_document is trimmed on the input object itself, so the caller's model changes.
        /// Entries without any filename are left to the BT_18 step.
        /// </summary>
        internal static bool p_f_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT(cls_BG_00_INVOICE l_BG_00_INVOICE,
                                                   s2industries.ZUGFeRD.InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            byte[] p_bytes = null;
            string p_description = null;
            int p_anzahl = 0;
            bool p_stop = false;
            bool p_valid = false;
            int p_gef = 0;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            byte p_runden2 = 0;
            p_stop = false;
            p_schritt = 1;

            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_BG_00_INVOICE == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (l_zgf == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            p_runden = 0;
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                // BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS
                p_anzahl = 0;
                // Reading Count throws if the list is null. This happens outside the try, so the
                // exception leaves the method.
                p_anzahl = l_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Count;
                if (p_anzahl > 0)
                {
                    try
                    {
                        p_gef++;
                        p_valid = false;
                        foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS 
                            in l_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS)
                        {
                            if (l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document != null)
                            {
                                // Worked example: CR LF, then "abc ", then CR LF. Substring(2)
                                // removes the leading pair, and Trim then removes the space and
                                // the trailing pair, leaving "abc".
                                if (l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document.StartsWith("\r\n"))
                                {
                                    l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document = 
                                        l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document.Substring(2);
                                }
                                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document =
                                    l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document.Trim();
                                if (l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document.EndsWith("\r\n"))
                                {
                                    l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document =
                                        l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document.Substring(0, l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document.Length - 2);
                                }
                            }
                            // Skips exactly the entries the BT_18 step keeps, so no entry is added
                            // by both steps.
                            if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename) &&
                                string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_document_dateiname))
                            { continue; }
                            p_bytes = null;
                            // bits_bytes is taken as it is. A null value leaves p_bytes null, and
                            // the document is added without content.
                            if (l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.bits_bytes != null)
                            {
                                try
                                {
                                    p_gef++;
                                    p_bytes = l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.bits_bytes;
                                }
                                catch (Exception p_e)
                                {
                                    cls_statics.p_eigenschaften.p_stop =
                                        cls_try.p_f_err(p_e, false, true, false, string.Format("{0}", p_gef));
                                }
                            }
                            p_description = null;
                            // The description prefers supporting_document_description and falls
                            // back to zgf_name; with neither, it stays null.
                            if (!string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_description))
                            {
                                p_description = l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_description;
                            }
                            else if (!string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_name))
                            {
                                p_description = l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_name;
                            }
                            // An empty zgf_reference_type_code passes null. Any other text goes
                            // through Enum.Parse, which throws for an unknown code and, through
                            // the outer catch, stops the remaining documents.
                            l_zgf.AddAdditionalReferencedDocument(
                                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference,
                                s2industries.ZUGFeRD.AdditionalReferencedDocumentTypeCode.ReferenceDocument,
                                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.bits_zgf_formatted_issue_date_time,
                                p_description,
                                string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_reference_type_code) ? (s2industries.ZUGFeRD.ReferenceTypeCodes?)null :
                                (s2industries.ZUGFeRD.ReferenceTypeCodes)
                                 Enum.Parse(typeof(s2industries.ZUGFeRD.ReferenceTypeCodes),
                                            l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_reference_type_code),
                                p_bytes,
                                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_document_dateiname,
                                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.external_document_location);
                        }
                        p_valid = true;
                    }
                    catch (Exception p_e)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(p_e, false, true, false, string.Format("{0}", p_gef));
                    }
                    // p_zae is 3 here, after the two guard checks.
                    p_zae++;
                    if (!p_valid)
                    { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                }
                p_stop = true;
            }
            p_runden = 0;
            p_bytes = null;
            return p_stop;
        }

        /// <summary>
        /// Adds one trade line item per top-level BG_25 line through
        /// pr_v_BG_25_INVOICE_LINE_befuellen. That helper also adds each line's sub-lines after it,
        /// with the parent's identifier. The helper catches its own errors, so a failing line does
        /// not stop the following ones. This method returns true whenever its loop ran; line errors
        /// show only in the shared flag.
        /// </summary>
        internal static bool p_f_BG_25_INVOICE_LINE(cls_BG_00_INVOICE l_BG_00_INVOICE,
                                                 s2industries.ZUGFeRD.InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            bool p_stop = false;
            bool p_valid = false;
            int p_gef = 0;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            byte p_runden2 = 0;
            p_stop = false;
            p_schritt = 1;

            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_BG_00_INVOICE == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (l_zgf == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            p_runden = 0;
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }

            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                try
                {
                    p_gef++;
                    p_valid = false;
                    foreach (cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE
                        in l_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES)
                    {
                        // null as the parent id marks these as top-level lines.
                        pr_v_BG_25_INVOICE_LINE_befuellen(l_BG_00_INVOICE, l_BG_25_INVOICE_LINE, l_zgf, null);
                    }
                    p_valid = true;
                }
                catch (Exception p_e)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(p_e, false, true, false, string.Format("{0}", p_gef));
                }

                p_stop = true;
            }
            p_runden = 0;
            return p_stop;
        }

        /// <summary>
        /// Adds payment terms from payment_due_date and payment_terms. With both given, one term
        /// carries the text and, unless the due date equals the fixed date text compared below, the
        /// parsed date. With only a date, one term with that date and the empty terms text is
        /// added, again skipping that fixed date text. With only text, one term without a date is
        /// added. With neither, nothing is added and the method returns true.
        /// </summary>
        internal static bool p_f_BG_ZAHLUNGSBEDINGUNG(cls_BG_00_INVOICE l_BG_00_INVOICE,
                                      s2industries.ZUGFeRD.InvoiceDescriptor l_zgf)
        {
            // BT_ = BT_9_PAYMENT_DUE_DATE- BT_20_PAYMENT_TERMS
            cls_startwerte.p_v_default();
            bool p_stop = false;
            bool p_valid = false;
            int p_gef = 0;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            byte p_runden2 = 0;
            p_stop = false;
            p_schritt = 1;

            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_BG_00_INVOICE == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (l_zgf == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            p_runden = 0;
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                cls_statics.p_eigenschaften.p_dummy = "TODO";
                if (!string.IsNullOrEmpty(l_BG_00_INVOICE.payment_due_date) ||
                    !string.IsNullOrEmpty(l_BG_00_INVOICE.payment_terms))
                {

                    try
                    {
                        p_gef++;
                        p_valid = false;
                        // Worked example: terms "net" with a due date Convert.ToDateTime can read
                        // in the current culture gives one term carrying both. With the fixed date
                        // text, it gives one term with the text only. Date text that cannot be
                        // read throws into the catch.
                        if (!string.IsNullOrEmpty(l_BG_00_INVOICE.payment_due_date) &&
                            !string.IsNullOrEmpty(l_BG_00_INVOICE.payment_terms))
                        {
                            // Zahlungsbedingung MIT Fälligkeitsdatum
                            if (l_BG_00_INVOICE.payment_due_date == "01.01.0001")
                                l_zgf.AddTradePaymentTerms(l_BG_00_INVOICE.payment_terms,
                                    null, null,
                                    null, null, null, null, null);
                            else
                                l_zgf.AddTradePaymentTerms(l_BG_00_INVOICE.payment_terms,
                                Convert.ToDateTime(l_BG_00_INVOICE.payment_due_date),
                                null, null, null, null, null, null);
                        }
                        else
                        {
                            // Fälligkeitsdatum ODER Zahlungsbedingung
                            if (!string.IsNullOrEmpty(l_BG_00_INVOICE.payment_due_date))
                            {
                                // With only a date equal to the fixed date text, no term at all is
                                // added.
                                if (l_BG_00_INVOICE.payment_due_date != "01.01.0001")
                                    l_zgf.AddTradePaymentTerms(l_BG_00_INVOICE.payment_terms,
                                     Convert.ToDateTime(l_BG_00_INVOICE.payment_due_date),
                                        null, null, null, null, null, null);
                            }
                            // Text with a # character and text without one are added the same way,
                            // as a term without a due date.
                            if (!string.IsNullOrEmpty(l_BG_00_INVOICE.payment_terms))
                            {
                                // Menge
                                if (l_BG_00_INVOICE.payment_terms.Contains("#"))
                                    l_zgf.AddTradePaymentTerms(l_BG_00_INVOICE.payment_terms,
                                        null, null,
                                        null, null, null, null, null);
                                // Freitext
                                else
                                    l_zgf.AddTradePaymentTerms(l_BG_00_INVOICE.payment_terms,
                                        null, null,
                                        null, null, null, null, null);
                            }
                        }
                        p_valid = true;
                    }
                    catch (Exception p_e)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(p_e, false, true, false, string.Format("{0}", p_gef));
                    }
                    p_zae++;
                    if (!p_valid)
                    { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                }
                p_stop = true;
            }
            p_runden = 0;
            return p_stop;
        }

        // hier erfolgt die Werteübertragung für Teile von BG_04 und BG_07.
        private static bool pr_f_party_befuellen(s2industries.ZUGFeRD.Party l_zgf_party,
                                                 cls_BG_99_COMPANY l_company,
                                                 Dictionary<string, string> l_dic_treenodes_aktivierte,
                                                 string l_root_treenode_name)
        {
            // Fills name, trading name, first identifier and description of a ZUGFeRD Party from a
            // cls_BG_99_COMPANY. It is used for seller and buyer, with the root names
            // cls_BG_04_SELLER and cls_BG_07_BUYER. Name and identifier are copied without the
            // activation filter; trading name and description go through it. Returns false when
            // the party, company or root name is missing, or when an exception occurs.
            cls_startwerte.p_v_default();
            bool p_stop = false;
            bool p_valid = false;
            int p_gef = 0;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            byte p_runden2 = 0;
            p_stop = false;
            p_schritt = 1;

            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_zgf_party == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (l_company == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                // An empty root name is rejected because every filter key is built from it, for
                // example cls_BG_04_SELLER_trading_name.
                if (string.IsNullOrEmpty(l_root_treenode_name))
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                p_zae++;
                if (l_dic_treenodes_aktivierte == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", p_zae)); }
            }
            p_runden = 0;
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                try
                {
                    p_gef++;
                    p_valid = false;
                    // Wert übertragen
                    l_zgf_party.Name = l_company.name;

                    // The LegalOrganization is created when the raw trading name is non-empty,
                    // before filtering. If a dictionary then rejects the key, the organization
                    // stays with a null trading name.
                    if (!string.IsNullOrEmpty(l_company.trading_name))
                    {
                        l_zgf_party.SpecifiedLegalOrganization = new s2industries.ZUGFeRD.LegalOrganization();
                        l_zgf_party.SpecifiedLegalOrganization.TradingBusinessName =
                            pr_f_wert_uebertragen_string(l_company.trading_name,
                                                     l_dic_treenodes_aktivierte,
                                                     l_root_treenode_name, "trading_name");
                    }
                    // Only the first identifier is used, and no scheme is set. An empty list
                    // leaves ID as it was.
                    if (l_company.p_liste_identifier.Count > 0)
                    {
                        l_zgf_party.ID = new s2industries.ZUGFeRD.GlobalID();
                        l_zgf_party.ID.ID = l_company.p_liste_identifier[0].identifier;
                    }
                    l_zgf_party.Description =
                        pr_f_wert_uebertragen_string(l_company.additional_legal_information,
                                                     l_dic_treenodes_aktivierte,
                                                     l_root_treenode_name, "additional_legal_information");
                    p_valid = true;
                }
                catch (Exception p_e)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(p_e, false, true, false, string.Format("{0}", p_gef));
                }

                p_zae++;
                if (!p_valid)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                    p_stop = true;
            }
            p_runden = 0;
            return p_stop;
        }
        // hier erfolgt die Werteübertragung für BG_06, BG_09.
        private static bool pr_f_contact_befuellen(s2industries.ZUGFeRD.Contact l_zgf_contact,
                                                   cls_BG_99_CONTACT l_contact,
                                                   Dictionary<string, string> l_dic_treenodes_aktivierte,
                                                   string l_root_treenode_name)
        {
            // Copies contact point, phone and email from a cls_BG_99_CONTACT into a ZUGFeRD
            // Contact. Only phone and email go through the activation filter, under the given root
            // name. Returns false when an argument is missing or an exception occurs.
            cls_startwerte.p_v_default();
            bool p_stop = false;
            bool p_valid = false;
            int p_gef = 0;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            byte p_runden2 = 0;
            p_stop = false;
            p_schritt = 1;

            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_zgf_contact == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (l_contact == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (string.IsNullOrEmpty(l_root_treenode_name))
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                p_zae++;
                if (l_dic_treenodes_aktivierte == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            p_runden = 0;
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                try
                {
                    p_gef++;
                    p_valid = false;
                    // Wert übertragen
                    l_zgf_contact.Name = l_contact.point;
                    // The contact name is copied unfiltered, while phone and email need keys such
                    // as cls_BG_09_BUYER_CONTACT_email_address when a dictionary is given.
                    l_zgf_contact.PhoneNo =
                        pr_f_wert_uebertragen_string(l_contact.telephone_number,
                                                     l_dic_treenodes_aktivierte,
                                                     l_root_treenode_name, "telephone_number");
                    l_zgf_contact.EmailAddress =
                        pr_f_wert_uebertragen_string(l_contact.email_address,
                                                     l_dic_treenodes_aktivierte,
                                                     l_root_treenode_name, "email_address");
                    p_valid = true;
                }
                catch (Exception p_e)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(p_e, false, true, false, string.Format("{0}", p_gef));
                }

                p_zae++;
                if (!p_valid)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_stop = true;
            }
            p_runden = 0;
            return p_stop;
        }
        // hier erfolgt die Werteübertragung für BG_04_SELLER_POSTAL_ADDRESS, BG_7_BUYER_POSTAL_ADDRESS,
        // BG_11_SELLER_TAX_REPRESENTATIVE_PARTY_POSTAL_ADDRESS, BG_15_DELIVER_TO_ADDRESS.
        private static bool pr_f_postal_adress_befuellen(s2industries.ZUGFeRD.Party l_zgf_party,
                                                         cls_BG_99_POSTAL_ADDRESS l_postal_adress,
                                                         Dictionary<string, string> l_dic_treenodes_aktivierte,
                                                         string l_root_treenode_name)
        {
            cls_startwerte.p_v_default();
            s2industries.ZUGFeRD.CountryCodes p_countrycode = default;
            bool p_stop = false;
            bool p_valid = false;
            int p_gef = 0;
            int p_zae = 0;
            byte p_schritt = 0;
            byte p_runden = 0;
            byte p_runden2 = 0;
            p_stop = false;
            p_schritt = 1;

            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                p_zae++;
                if (l_zgf_party == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (l_postal_adress == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_zae++;
                if (string.IsNullOrEmpty(l_root_treenode_name))
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                p_zae++;
                if (l_dic_treenodes_aktivierte == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            p_runden = 0;
            if (cls_statics.p_eigenschaften.p_stop) { p_schritt = 0; }
            for (p_runden = 1; p_runden == p_schritt; p_runden++)
            {
                try
                {
                    p_gef++;
                    p_valid = false;
                    // Wert übertragen
                    // address_line_1
                    // address_line_2 - Ansprechpartner
                    if (!string.IsNullOrEmpty(l_postal_adress.address_line_2))
                    {
                        l_zgf_party.Street =
                            pr_f_wert_uebertragen_string(l_postal_adress.address_line_2,
                                                         l_dic_treenodes_aktivierte,
                                                         l_root_treenode_name, "address_line_2");
                        l_zgf_party.ContactName = l_postal_adress.address_line_1;
                    }
                    else
                    {
                        l_zgf_party.Street = l_postal_adress.address_line_1;
                        l_zgf_party.ContactName = null;
                    }

                    // address_line_3
                    l_zgf_party.AddressLine3 =
                        pr_f_wert_uebertragen_string(l_postal_adress.address_line_3,
                                                     l_dic_treenodes_aktivierte,
                                                     l_root_treenode_name, "address_line_3");
                    // Postcode and city are copied as they are, so empty text stays empty instead
                    // of becoming null.
                    l_zgf_party.Postcode = l_postal_adress.post_code;
                    l_zgf_party.City = l_postal_adress.city;

                    // BG_99_POSTAL_ADDRESS
                    // country_subdivision (BT_54_CITY + BT_55_COUNTRY_SUB_DIVISON)
                    l_zgf_party.CountrySubdivisionName =
                        pr_f_wert_uebertragen_string(l_postal_adress.country_subdivision,
                                                     l_dic_treenodes_aktivierte,
                                                     l_root_treenode_name, "country_subdivision");

                    // country_code
                    if (!string.IsNullOrEmpty(l_postal_adress.country_code))
                    {
                        p_countrycode = default;
                        p_countrycode = cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.CountryCodes>(
                            l_postal_adress.country_code, default);
                        // Country is taken from Enum.Parse on the raw code. p_countrycode holds
                        // the p_f_text_in_enum result for the same text. An empty code leaves
                        // Country as it was.
                        l_zgf_party.Country =
                            (s2industries.ZUGFeRD.CountryCodes)
                                Enum.Parse(typeof(s2industries.ZUGFeRD.CountryCodes),
                                l_postal_adress.country_code);
                    }
                    p_valid = true;
                }
                catch (Exception p_e)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(p_e, false, true, false, string.Format("{0}", p_gef));
                }

                p_zae++;
                if (!p_valid)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                p_stop = true;
            }
            p_runden = 0;
            return p_stop;
        }

        /// <summary>
        /// Builds one TradeLineItem from a BG_25 line and adds it to l_zgf's trade line items. It
        /// then attaches the line's document reference, price discount, allowances and charges, and
        /// recurses into its sub-lines with this line's identifier as parent id. All work sits in
        /// one try/catch: an exception drops the rest of this line and all its sub-lines, but not
        /// the caller's loop over sibling lines. An exception after the item was added leaves that
        /// partly filled item in the descriptor.
        /// </summary>
        private static void pr_v_BG_25_INVOICE_LINE_befuellen(cls_BG_00_INVOICE l_BG_00_INVOICE,
                                                              cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE,
                                                              s2industries.ZUGFeRD.InvoiceDescriptor l_zgf,
                                                              string l_zgf_parent_line_id)
        {
            cls_startwerte.p_v_default();
            s2industries.ZUGFeRD.ApplicableProductCharacteristic l_applicableproductcharacteristic = null;
            s2industries.ZUGFeRD.BuyerOrderReferencedDocument l_buyerorderreferenceddocument = null;
            s2industries.ZUGFeRD.DesignatedProductClassification l_designatedproductclassification = null;
            List<s2industries.ZUGFeRD.ApplicableProductCharacteristic> l_liste_applicableproductcharacteristics = null;
            List<s2industries.ZUGFeRD.DesignatedProductClassification> l_liste_designatedproductclassification = null;
            s2industries.ZUGFeRD.ReceivableSpecifiedTradeAccountingAccount l_receivablets = null;
            s2industries.ZUGFeRD.TradeLineItem l_tradelineitem = null;
            object p_obj = null;
            decimal p_giv = 0;
            decimal p_gir = 0;
            bool p_valid = false;
            // Fehlerbehandlung
            int p_gef = 0;
            int p_zae = 0;
            try
            {
                p_gef++;
                p_valid = false;
                l_tradelineitem = null;
                // The line identifier is read through .identifier, so a null line_identifier
                // throws before anything is added.
                l_tradelineitem =
                    new s2industries.ZUGFeRD.TradeLineItem(l_BG_25_INVOICE_LINE.line_identifier.identifier);
                // ParentLineID = BG_25_INVOICE_LINE.line_identifier.identifier
                l_tradelineitem.SetParentLineId(l_zgf_parent_line_id);
                // GlobalID
                if (!string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.standard_identifier.identifier))
                {
                    // A standard identifier without a scheme gets EAN. A scheme text goes through
                    // Enum.Parse and throws if it is not a GlobalIDSchemeIdentifiers member name
                    // or number.
                    l_tradelineitem.GlobalID.ID = l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.standard_identifier.identifier;
                    if (!string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.standard_identifier.scheme_id))
                    {
                        l_tradelineitem.GlobalID.SchemeID = (s2industries.ZUGFeRD.GlobalIDSchemeIdentifiers)
                            Enum.Parse(typeof(s2industries.ZUGFeRD.GlobalIDSchemeIdentifiers),
                            l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.standard_identifier.scheme_id);
                    }
                    else
                    {
                        l_tradelineitem.GlobalID.SchemeID = s2industries.ZUGFeRD.GlobalIDSchemeIdentifiers.EAN;
                    }
                }
                // Runs after the standard identifier, so a class list version id replaces the
                // scheme set above. Worked example: "7" is padded to "0007" and "12345" stays
                // unchanged; the padded text goes to p_f_text_in_enum_v2, with default as
                // fallback.
                if (!string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.zgf_class_ident_list_version_id))
                {
                    // Zahl auf vierstellige Zahl auffüllen
                    l_tradelineitem.GlobalID.SchemeID =
                        cls_enum_code.p_f_text_in_enum_v2<s2industries.ZUGFeRD.GlobalIDSchemeIdentifiers>(
                            l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.zgf_class_ident_list_version_id.PadLeft(4, '0'),
                            default);
                }
                // SellerAssignedID, BuyerAssignedID
                l_tradelineitem.SellerAssignedID =
                    l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier.identifier;
                l_tradelineitem.BuyerAssignedID =
                    l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.buyers_identifier.identifier;
                // Name, Description
                l_tradelineitem.Name =
                    l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.name;
                l_tradelineitem.Description =
                    l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.description;
                // Quantities
                l_tradelineitem.NetQuantity = 
                    cls_konvertierung.p_f_convert_to_decimal_v1(
                    l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_base_quantity_dec, -1);

                // Quantities pass through p_f_convert_to_decimal_v1 with -1, while amounts further
                // down use 2.
                l_tradelineitem.BilledQuantity = 
                    cls_konvertierung.p_f_convert_to_decimal_v1(
                    l_BG_25_INVOICE_LINE.bits_quantity_dec, -1);

                l_tradelineitem.ChargeFreeQuantity = null;
                l_tradelineitem.PackageQuantity = null;

                // Line total = billed quantity × net price ÷ price base quantity, plus the sum of
                // line charges, minus the sum of line allowances, passed with 2. Worked example:
                // quantity 10, net price 2.50, base quantity 5, one charge of 3 and one allowance
                // of 1 give 10 × 2.50 ÷ 5 + 3 − 1 = 7. A base quantity of 0 is replaced by 1, so
                // 10 × 2.50 alone gives 25.
                l_tradelineitem.LineTotalAmount = 
                    cls_konvertierung.p_f_convert_to_decimal_v1(
                    (l_tradelineitem.BilledQuantity * l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_net_price_dec
                        / (l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_base_quantity_dec == 0
                            ? 1 : l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_base_quantity_dec)
                        + l_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE.Sum(l_ac => l_ac.bits_amount_dec)
                        - l_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE.Sum(l_ac => l_ac.bits_amount_dec)), 2);
                // Lite mode overwrites all four quantities and the line total with zero after they
                // were computed.
                if (cls_statics.p_eigenschaften.p_lite)
                {
                    l_tradelineitem.NetQuantity = decimal.Zero;
                    l_tradelineitem.BilledQuantity = decimal.Zero;
                    l_tradelineitem.ChargeFreeQuantity = decimal.Zero;
                    l_tradelineitem.PackageQuantity = decimal.Zero;
                    l_tradelineitem.LineTotalAmount = decimal.Zero;
                }

                // Period
                if (!string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.start_date))
                {
                    // The period dates are set only when their text form is present, but the
                    // values come from the already converted bits_ fields.
                    l_tradelineitem.BillingPeriodStart = l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.bits_start_date_date;
                }
                if (!string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.end_date))
                {
                    l_tradelineitem.BillingPeriodEnd = l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.bits_end_date_date;
                }

                // BG_30 Line VAT information
                l_tradelineitem.TaxCategoryCode =
                    cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.TaxCategoryCodes>(
                        l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_category_code,
                        default);

                // The VAT rate passes p_f_convert_to_decimal_v1 with 2. The category, tax type and
                // unit codes use p_f_text_in_enum, with default as fallback.
                l_tradelineitem.TaxPercent =
                    cls_konvertierung.p_f_convert_to_decimal_v1(
                    l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.bits_item_vat_rate_dec, 2);

                l_tradelineitem.TaxType =
                    cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.TaxTypes>(
                        l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.zgf_tax_type_code,
                        default);

                l_tradelineitem.TaxExemptionReason = l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.zgf_exemption_reason;
                
                // l_tradelineitem.TaxExemptionReasonCode wird nicht befüllt, da hier nicht BT_
                // und der Wert nicht gezogen werden kann
                l_tradelineitem.TaxExemptionReasonCode = null;

                // Betrag Unit                                        
                // BG_29_INVOICE_LINE_PRICE_DETAILS
                p_giv = default;
                p_giv = l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_net_price_dec;
                p_gir = default;
                p_gir = l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_discount_dec;

                // NetUnitPrice is taken unconverted, GrossUnitPrice through
                // p_f_convert_to_decimal_v1 with -1, and GrossQuantity is the price base quantity.
                // Lite mode zeroes all three.
                l_tradelineitem.NetUnitPrice = 
                    l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_net_price_dec;

                l_tradelineitem.GrossUnitPrice = 
                    cls_konvertierung.p_f_convert_to_decimal_v1(
                    l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_gross_price_dec, -1);
                l_tradelineitem.GrossQuantity =
                    l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_base_quantity_dec;
                if (cls_statics.p_eigenschaften.p_lite)
                {
                    l_tradelineitem.NetUnitPrice = decimal.Zero;
                    l_tradelineitem.GrossUnitPrice = decimal.Zero;
                    l_tradelineitem.GrossQuantity = decimal.Zero;
                }

                l_tradelineitem.UnitCode = default(s2industries.ZUGFeRD.QuantityCodes);
                l_tradelineitem.UnitCode = 
                    cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.QuantityCodes>(
                        l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code, default);

                // Charge-free and package quantities use the same unit code as the billed
                // quantity.
                l_tradelineitem.ChargeFreeUnitCode = default(s2industries.ZUGFeRD.QuantityCodes);
                l_tradelineitem.ChargeFreeUnitCode = l_tradelineitem.UnitCode;

                l_tradelineitem.PackageUnitCode = default(s2industries.ZUGFeRD.QuantityCodes);
                l_tradelineitem.PackageUnitCode = l_tradelineitem.UnitCode;


                // AssociatedDocument
                // BT_126_LINE_IDENTIFIER
                p_obj = null;
                p_obj = l_tradelineitem.AssociatedDocument.LineID;
                // BT_134_
                p_obj = null;
                p_obj = l_tradelineitem.AssociatedDocument.LineStatusCode;
                // BT_135_
                p_obj = null;
                p_obj = l_tradelineitem.AssociatedDocument.LineStatusReasonCode;
                // BT_127_LINE_NOTE
                p_obj = null;
                p_obj = l_tradelineitem.AssociatedDocument.ParentLineID;
                // Notes = BG_28_INVOICE_LINE_NOTE.line_note 
                l_tradelineitem.AssociatedDocument.Notes.Add(new s2industries.ZUGFeRD.Note(
                    l_BG_25_INVOICE_LINE.line_note, null, null));

                // Delivery Information
                l_tradelineitem.ActualDeliveryDate = null;

                // Referenz auf Bestelldaten
                l_buyerorderreferenceddocument = null;
                // A buyer order document is attached to every line, holding only the referenced
                // order line.
                l_buyerorderreferenceddocument = new s2industries.ZUGFeRD.BuyerOrderReferencedDocument();
                l_buyerorderreferenceddocument.LineID = l_BG_25_INVOICE_LINE.referenced_purch_order_line_ref;
                l_tradelineitem.BuyerOrderReferencedDocument = l_buyerorderreferenceddocument;
                l_tradelineitem.DeliveryNoteReferencedDocument = null;

                // Every line also gets an empty contract referenced document.
                l_tradelineitem.ContractReferencedDocument = new s2industries.ZUGFeRD.ContractReferencedDocument();

                // Buyer accounting reference
                // ReceivableSpecifiedTradeAccountingAccounts
                l_tradelineitem.ReceivableSpecifiedTradeAccountingAccounts =
                    new List<s2industries.ZUGFeRD.ReceivableSpecifiedTradeAccountingAccount>();
                l_receivablets = null;
                // Every line gets exactly one receivable accounting account, with
                // buyer_accounting_reference as TradeAccountID, also when that reference is empty.
                l_receivablets = new s2industries.ZUGFeRD.ReceivableSpecifiedTradeAccountingAccount();
                l_receivablets.TradeAccountID = l_BG_25_INVOICE_LINE.buyer_accounting_reference;
                l_tradelineitem.ReceivableSpecifiedTradeAccountingAccounts.Add(l_receivablets);
                // Item attributes
                l_liste_applicableproductcharacteristics = null;
                // Attributes are collected first and then replace the item's characteristics after
                // the Clear, so the item ends with exactly the BG_32 attributes. In lite mode each
                // attribute's name and value become "xxx", including the quotes.
                l_liste_applicableproductcharacteristics =
                    new List<s2industries.ZUGFeRD.ApplicableProductCharacteristic>();
                foreach (cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES
                    in l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.
                    p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES)
                {
                    l_applicableproductcharacteristic = null;
                    l_applicableproductcharacteristic = new s2industries.ZUGFeRD.ApplicableProductCharacteristic();
                    l_applicableproductcharacteristic.Description = 
                        l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.attribute_name;
                    l_applicableproductcharacteristic.Value = 
                        l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.attribute_value;

                    if (cls_statics.p_eigenschaften.p_lite)
                    {
                        l_applicableproductcharacteristic.Description = "\"xxx\"";
                        l_applicableproductcharacteristic.Value = "\"xxx\"";
                    }
                    l_liste_applicableproductcharacteristics.Add(l_applicableproductcharacteristic);
                }
                // ApplicableProductCharacteristics.Clear
                l_tradelineitem.ApplicableProductCharacteristics.Clear();
                foreach (s2industries.ZUGFeRD.ApplicableProductCharacteristic l_x
                     in l_liste_applicableproductcharacteristics)
                {
                    l_tradelineitem.ApplicableProductCharacteristics.Add(l_x);
                }

                // Standard item identifier
                // DesignatedProductClassifications
                l_liste_designatedproductclassification = null;
                // l_liste_designatedproductclassification refers to the item's own list. Each
                // classification identifier adds one entry with only ClassCode set.
                l_liste_designatedproductclassification = l_tradelineitem.DesignatedProductClassifications;
                if (l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_classification_identifier.Count > 0)
                {
                    foreach (cls_BG_99_IDENTIFIER l_classidentifier
                             in l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_classification_identifier)
                    {
                        l_designatedproductclassification = null;
                        l_designatedproductclassification = new s2industries.ZUGFeRD.DesignatedProductClassification();
                        l_designatedproductclassification.ClassCode = l_classidentifier.identifier;
                        l_tradelineitem.DesignatedProductClassifications.Add(l_designatedproductclassification);
                    }
                }

                // BT_159_ITEM_COUNTRY_OF_ORIGIN
                l_tradelineitem.OriginTradeCountry =
                    cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.CountryCodes>(
                        l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.country_of_origin,
                        default);

                // Delivery information
                // BT_164_DELIVERY_ADDRESS_CODE
                l_tradelineitem.ShipTo = null;
                // BT_165_DELIVERY_ADDRESS_LINE_1, BT_166_DELIVERY_ADDRESS_LINE_2, BT_167_DELIVERY_ADDRESS_LINE_3,
                // BT_168_DELIVERY_ADDRESS_CITY, BT_169_DELIVERY_ADDRESS_POST_CODE, BT_170_DELIVERY_ADDRESS_COUNTRY_SUBDIVISION, BT_171_DELIVERY_ADDRESS_COUNTRY
                l_tradelineitem.UltimateShipTo = null;

                // The item is added before its document reference, allowances, charges and
                // sub-lines are attached. They change the same object, so they still appear, and
                // sub-lines follow their parent in the list.
                l_zgf.GetTradeLineItems().Add(l_tradelineitem);
                // BG_25_INVOICE_LINE - BT_130_LINE_OBJECT_IDENTIFIER
                // BT_130_LINE_OBJECT_IDENTIFIER <--> BT_18_ADDITIONAL_REFERENCED_DOCUMENTS
                if (!string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.line_object_identifier.identifier))
                {
                    // A line object identifier becomes an additional referenced document with the
                    // default type code and reference type.
                    l_tradelineitem.AddAdditionalReferencedDocument(
                        l_BG_25_INVOICE_LINE.line_object_identifier.identifier,
                        default(s2industries.ZUGFeRD.AdditionalReferencedDocumentTypeCode),
                        default(s2industries.ZUGFeRD.ReferenceTypeCodes),
                        null);
                }

                // BG_27/BG_28 Discount and Charges
                if (!string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.price_discount))
                {
                    // A price discount text adds a line allowance built from the gross price and
                    // the price discount, in the invoice currency; the two trailing arguments are
                    // null. This call is made whether lite mode is on or not.
                    l_tradelineitem.AddTradeAllowance(
                        cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.CurrencyCodes>(
                            l_BG_00_INVOICE.invoice_currency_code,
                            default),
                        l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_gross_price_dec,
                        l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_discount_dec,
                        null,
                        null);
                }
                // BG_27_INVOICE_LINE_ALLOWANCE
                if (l_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE.Count > 0)
                {
                    // Each BG_27 allowance becomes a line allowance. Lite mode passes zero for
                    // base amount, amount and percentage but keeps the reason and reason code.
                    foreach (cls_BG_99_ALLOWANCES_CHARGES l_BG_27_INVOICE_LINE_ALLOWANCE in
                        l_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE)
                    {
                        if (cls_statics.p_eigenschaften.p_lite)
                        {
                            l_tradelineitem.AddTradeAllowance(
                                cls_enum_code. p_f_text_in_enum<s2industries.ZUGFeRD.CurrencyCodes>(
                                    l_BG_00_INVOICE.invoice_currency_code,
                                    default),
                                decimal.Zero,
                                decimal.Zero,
                                decimal.Zero,
                                l_BG_27_INVOICE_LINE_ALLOWANCE.reason,
                                cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.AllowanceReasonCodes>(
                               l_BG_27_INVOICE_LINE_ALLOWANCE.reason_code, default));
                        }
                        else
                            l_tradelineitem.AddTradeAllowance(
                                cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.CurrencyCodes>(
                                    l_BG_00_INVOICE.invoice_currency_code,
                                    default),
                                l_BG_27_INVOICE_LINE_ALLOWANCE.bits_base_amount_dec,
                                l_BG_27_INVOICE_LINE_ALLOWANCE.bits_amount_dec,
                                l_BG_27_INVOICE_LINE_ALLOWANCE.bits_percentage_dec,
                                l_BG_27_INVOICE_LINE_ALLOWANCE.reason,
                                cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.AllowanceReasonCodes>(
                               l_BG_27_INVOICE_LINE_ALLOWANCE.reason_code, default));
                    }
                }

                // BG_28_INVOICE_LINE_CHARGE
                if (l_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE.Count > 0)
                {
                    // Charges follow the same lite rule as allowances, with ChargeReasonCodes for
                    // the reason code.
                    foreach (cls_BG_99_ALLOWANCES_CHARGES l_BG_28_INVOICE_LINE_CHARGE in
                        l_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE)
                    {
                        if (cls_statics.p_eigenschaften.p_lite)
                        {
                            l_tradelineitem.AddTradeCharge(
                                cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.CurrencyCodes>(
                                    l_BG_00_INVOICE.invoice_currency_code,
                                    default),
                                decimal.Zero,
                                decimal.Zero,
                                decimal.Zero,
                                l_BG_28_INVOICE_LINE_CHARGE.reason,
                               cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.ChargeReasonCodes>(
                               l_BG_28_INVOICE_LINE_CHARGE.reason_code, default));
                        }
                        else
                            l_tradelineitem.AddTradeCharge(
                                cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.CurrencyCodes>(
                                    l_BG_00_INVOICE.invoice_currency_code,
                                    default),
                                l_BG_28_INVOICE_LINE_CHARGE.bits_base_amount_dec,
                                l_BG_28_INVOICE_LINE_CHARGE.bits_amount_dec,
                                l_BG_28_INVOICE_LINE_CHARGE.bits_percentage_dec,
                                l_BG_28_INVOICE_LINE_CHARGE.reason,
                               cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.ChargeReasonCodes>(
                               l_BG_28_INVOICE_LINE_CHARGE.reason_code, default));
                    }
                }

                // sub-lines
                foreach(cls_BG_25_INVOICE_LINE l_t_BG_25_INVOICE_LINE 
                    in l_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES)
                {
                    // The sub-line call passes this line's identifier as parent id. Each level has
                    // its own try/catch, so a failing sub-line does not stop its siblings.
                    pr_v_BG_25_INVOICE_LINE_befuellen(l_BG_00_INVOICE,
                                                      l_t_BG_25_INVOICE_LINE,
                                                      l_zgf,
                                                      l_BG_25_INVOICE_LINE.line_identifier.identifier);
                }
                p_valid = true;
            }
            catch (Exception p_e)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(p_e, false, true, false, string.Format("{0}", p_gef));
            }

            // Also reached after a caught exception. A false p_valid then reports error number 1
            // through cls_stop.p_f_err.
            p_zae++;
            if (!p_valid)
            { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", p_zae)); }
            l_applicableproductcharacteristic = null;
            l_buyerorderreferenceddocument = null;
            l_designatedproductclassification = null;
            l_liste_applicableproductcharacteristics = null;
            l_liste_designatedproductclassification = null;
            l_receivablets = null;
            l_tradelineitem = null;
            p_obj = null;
        }

        /// <summary>
        /// Overload without a filter: empty text becomes null, and anything else is returned as it
        /// is.
        /// </summary>
        private static string pr_f_wert_uebertragen_string(string l_xrechnung)
        {
            if (string.IsNullOrEmpty(l_xrechnung)) { return null; }
            return l_xrechnung;
        }

        /// <summary>
        /// Returns null for empty text, so optional fields stay unset. With no dictionary the text
        /// passes. With a dictionary it passes only when the key root + "_" + node exists;
        /// otherwise the missing key is logged and null is returned. Worked example: root
        /// cls_BG_07_BUYER and node vat_identifier need the key cls_BG_07_BUYER_vat_identifier.
        /// Only the key is checked; its value is not read.
        /// </summary>
        private static string pr_f_wert_uebertragen_string(string l_xrechnung,
                                                            Dictionary<string, string> l_dic_treenodes_aktivierte,
                                                            string l_root_node_name, string l_node_name)
        {
            if (string.IsNullOrEmpty(l_xrechnung)) { return null; }
            if (l_dic_treenodes_aktivierte == null) { return l_xrechnung; }
            if (!l_dic_treenodes_aktivierte.ContainsKey(l_root_node_name + "_" + l_node_name))
            {
                cls_fehler_loggen.p_f_meldung_loggen("pr_f_wert_uebertragen_string" + " - TreeNode nicht gefunden: " +
                                                      l_root_node_name + "_" + l_node_name, true);
                return null;
            }
            return l_xrechnung;
        }

        /// <summary>
        /// Empty text gives null. Other text goes to Convert.ToDateTime, which throws for text it
        /// cannot read.
        /// </summary>
        private static DateTime? pr_f_wert_uebertragen_datetime(string l_xrechnung)
        {
            if (string.IsNullOrEmpty(l_xrechnung)) { return null; }
            return Convert.ToDateTime(l_xrechnung);
        }
        /// <summary>
        /// Same key rule as the filtering string overload. A value that passes is converted with
        /// Convert.ToDateTime, so unreadable date text throws into the caller's catch.
        /// </summary>
        private static DateTime? pr_f_wert_uebertragen_datetime(string l_xrechnung,
                                                                Dictionary<string, string> l_dic_treenodes_aktivierte,
                                                                string l_root_node_name, string l_node_name)
        {
            cls_startwerte.p_v_default();
            if (string.IsNullOrEmpty(l_xrechnung)) { return null; }
            if (l_dic_treenodes_aktivierte == null) { return Convert.ToDateTime(l_xrechnung); }
            if (!l_dic_treenodes_aktivierte.ContainsKey(l_root_node_name + "_" + l_node_name))
            {
                cls_fehler_loggen.p_f_meldung_loggen("pr_f_wert_uebertragen_datetime" + " - TreeNode nicht gefunden: " +
                                                      l_root_node_name + "_" + l_node_name, true);
                return null;
            }
            return Convert.ToDateTime(l_xrechnung);
        }

        /// <summary>
        /// Passes any non-null object through unchanged.
        /// </summary>
        private static object pr_f_wert_uebertragen_enum(object l_xrechnung)
        {
            if (l_xrechnung == null) { return null; }
            return l_xrechnung;
        }

        /// <summary>
        /// Same key rule as the filtering string overload, applied to an object. The value comes
        /// back unchanged, and p_f_BG_00_INVOICE converts it with Enum.Parse afterwards.
        /// </summary>
        private static object pr_f_wert_uebertragen_enum(object l_xrechnung,
                                                 Dictionary<string, string> l_dic_treenodes_aktivierte,
                                                 string l_root_node_name, string node_name, Type l_enum_type)
        {
            if (l_xrechnung == null) { return null; }
            if (l_dic_treenodes_aktivierte == null) { return l_xrechnung; }
            if (!l_dic_treenodes_aktivierte.ContainsKey(l_root_node_name + "_" + node_name))
            {
                cls_fehler_loggen.p_f_meldung_loggen("pr_f_wert_uebertragen_enum" + " - TreeNode nicht gefunden: " +
                                                      l_root_node_name + "_" + node_name, true);
                return null;
            }
            return l_xrechnung;
        }
    }
}
