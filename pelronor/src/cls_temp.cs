/*
 * Copies an in-memory invoice model, organised in groups named BG_00 to BG_25, onto an
 * s2industries.ZUGFeRD InvoiceDescriptor. There is one static pr_f_BG_* method per group, plus
 * helpers that fill a Party, a Contact or a postal address, and small pr_f_wert_uebertragen_*
 * converters that turn empty text into null. Every group method receives the same descriptor and
 * writes its own part of it, adding entries or replacing objects there. Each pr_f_BG_* method that
 * finds the global flag cls_statics.p_eigenschaften.p_stop already set skips its work and returns
 * false. A failed check or a caught exception sets that flag through cls_stop.p_f_err or
 * cls_try.p_f_err, and the second global flag, p_lite, makes many steps write zeros or the
 * l_maskierung literal instead of real amounts and text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Windows.Forms;

using System2 = global::System;
using System.Data;

using s2industries.ZUGFeRD;


namespace pelronor
{
    /// <summary>
    /// Holds only static members. The one value kept at class level is the l_maskierung constant;
    /// all run-time coordination goes through the flags in cls_statics.p_eigenschaften.
    /// </summary>
    class cls_temp
    {
        /// <summary>
        /// Quoted literal written in place of numeric cells and product attribute text whenever
        /// p_lite is set. It is text with quote characters around it, so code that later reads
        /// those cells as numbers receives this literal rather than digits.
        /// </summary>
        const string l_maskierung = "\"xxx\"";

        static internal void p_v_test()
        { 
            List<Type> l_Klassen = new List<Type>();
            l_Klassen.Add(typeof(cls_BG_04_SELLER));
            l_Klassen.Add(typeof(cls_BG_07_BUYER));
            foreach (var l_klasse in l_Klassen)
            {  }
        }

        static internal void p_v_test_02()
        { 
        }

        #region zugferd

        /// <summary>
        /// Fills the document header: invoice number, issue date, type, currencies, buyer, project,
        /// contract, order and sales-order references, the buyer accounting account, the delivery
        /// note reference, the actual delivery date and the billing period. Unlike the other group
        /// methods, it first checks that the invoice model itself is not null. It returns true only
        /// when every step was written and the stop flag is clear. An exception leaves the
        /// descriptor filled up to the failing step.
        /// </summary>
        static bool pr_f_BG_00_INVOICE(cls_BG_00_INVOICE l_BG_00_INVOICE,
                    InvoiceDescriptor l_zgf)
        {
            // Called as the first statement of most methods here, before any local is used, so it
            // runs again on every call, including each recursive line call further down.
            cls_startwerte.p_v_default();

            FieldInfo l_gefundenes_feld = null;
            DateTime? l_faelligkeitsdatum = null;
            DateTime? l_leistungsdatum = null;
            EnumStringValueAttribute l_gefundener_value_attribut = null;
            object l_wert_01 = null;
            object l_wert_02 = null;
            string l_description = null;

            int l_index_02 = 0;
            int l_enum_value = 0;
            
            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            int l_count_01 = 0;
            int l_count_02 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_exit = 1;
            // Precondition pass: the counter starts at 1 and equals b_exit, so the body runs
            // exactly once before the increment to 2 ends it. A null invoice raises a stop with
            // marker 1, which is the value l_count_01 has after its first increment.
            for (b_schleife_01 = 1; b_schleife_01 == b_exit; b_schleife_01++)
            {
                l_count_01++;

                if (l_BG_00_INVOICE == null)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_01));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;
            }
            b_schleife_01 = 0;

            // b_error becomes 1 only when no stop is pending. The next loop compares it with
            // b_exit, which is 1, so a pending stop (b_error 0) skips all mapping and the method
            // returns false.
            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;
            else
                b_error = 1;

            // Runs at most once, because every path through the body ends in a break; the loop
            // acts as a block that can be left early.
            for (; b_error == b_exit;)
            {
                try
                {
                    l_count_02++;
                    l_ok_liste_01 = false;

                    // The invoice number is read through invoice_number.identifier, so a null
                    // invoice_number throws here and the catch below reports it. The issue date
                    // that follows falls back to DateTime.Now when invoice_issue_date is null.
                    // Otherwise it goes through Convert.ToDateTime, which throws on values it
                    // cannot convert.
                    l_zgf.InvoiceNo = l_BG_00_INVOICE.invoice_number.identifier;

                    //16.04.2024
                    if (l_BG_00_INVOICE.invoice_issue_date == null)
                        l_zgf.InvoiceDate = DateTime.Now;
                    else
                        l_zgf.InvoiceDate = Convert.ToDateTime(l_BG_00_INVOICE.invoice_issue_date);

                    // Type is set only when a type code exists; with a null code the descriptor
                    // keeps whatever Type it already had. The conversion goes through
                    // cls_enum_code.p_f_text_in_enum with default(InvoiceType) as its fallback.
                    if (l_BG_00_INVOICE.invoice_type_code != null)
                    {
                        if (l_BG_00_INVOICE.invoice_type_code.StartsWith("("))
                        {
                            //12.06.2024
                            l_index_02 = 0;
                            // Finds the closing parenthesis of a code that starts with one. For
                            // example, with "(380) Text", IndexOf returns 4, the increment moves
                            // past it to 5, and Substring(5) followed by Trim leaves "Text". With
                            // no closing parenthesis, IndexOf returns -1 and this step is skipped.
                            l_index_02 = l_BG_00_INVOICE.invoice_type_code.IndexOf(")");
                            if (l_index_02 > -1)
                            {
                                //0 +1
                                l_index_02++;

                                l_description = string.Empty;
                                l_description = l_BG_00_INVOICE.invoice_type_code.Substring(l_index_02);
                                l_description = l_description.Trim();
                            }
                        }

                        //28.05.2022
                        l_gefundenes_feld = null;
                        l_gefundenes_feld = l_BG_00_INVOICE.invoice_type_code.GetType().GetField(l_BG_00_INVOICE.invoice_type_code);
                        if (l_gefundenes_feld != null)
                        {
                            l_gefundener_value_attribut = null;
                            l_gefundener_value_attribut = (EnumStringValueAttribute)Attribute.GetCustomAttribute(l_gefundenes_feld, typeof(EnumStringValueAttribute));

                            if (l_gefundener_value_attribut != null)
                            {
                                l_wert_02 = null;
                                l_wert_02 = l_gefundener_value_attribut.Value;
                            }
                        }

                        //15.06.2024
                        l_zgf.Type = cls_enum_code.p_f_text_in_enum<InvoiceType>(l_BG_00_INVOICE.invoice_type_code, default(InvoiceType));

                        l_enum_value = 0;
                        l_enum_value = (int)l_zgf.Type;
                        l_description = Enum.GetName(typeof(s2industries.ZUGFeRD.InvoiceType), l_enum_value);
                    }

                    //15.06.2024
                    l_zgf.Currency = cls_enum_code.p_f_text_in_enum<CurrencyCodes>(l_BG_00_INVOICE.invoice_currency_code, default(CurrencyCodes));

                    l_wert_01 = null;
                    // The enum helper hands the value back unchanged unless it is null, so
                    // TaxCurrency is set only for a non-empty code. Enum.Parse then matches the
                    // text against CurrencyCodes member names. An unknown name throws
                    // ArgumentException, which ends the header mapping in the catch with the stop
                    // flag set.
                    l_wert_01 = pr_f_wert_uebertragen_enum(l_BG_00_INVOICE.vat_accounting_currency_code,
                        nameof(cls_BG_00_INVOICE), nameof(cls_BG_00_INVOICE.vat_accounting_currency_code), typeof(CurrencyCodes));
                    if (l_wert_01 != null)
                        if (!string.IsNullOrEmpty(Convert.ToString(l_wert_01)))
                            l_zgf.TaxCurrency = (CurrencyCodes)Enum.Parse(typeof(CurrencyCodes), Convert.ToString(l_wert_01));

                    // buyer_reference lands in ReferenceOrderNo; the string helper turns an empty
                    // reference into null rather than an empty string.
                    l_zgf.ReferenceOrderNo = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.buyer_reference, nameof(cls_BG_00_INVOICE), nameof(cls_BG_00_INVOICE.buyer_reference));

                    // A new SpecifiedProcuringProject is attached on every call, replacing any
                    // earlier one, even when project_reference is empty; in that case its ID is
                    // null.
                    l_zgf.SpecifiedProcuringProject = new SpecifiedProcuringProject();
                    l_zgf.SpecifiedProcuringProject.ID = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.project_reference, nameof(cls_BG_00_INVOICE), nameof(cls_BG_00_INVOICE.project_reference));

                    // The contract follows the same pattern: the object is always created and
                    // replaces any earlier one, and its ID is null when contract_reference is
                    // empty.
                    l_zgf.ContractReferencedDocument = new ContractReferencedDocument();
                    l_zgf.ContractReferencedDocument.ID = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.contract_reference, nameof(cls_BG_00_INVOICE), nameof(cls_BG_00_INVOICE.contract_reference));

                    // purchase_order_reference becomes OrderNo, again null when the text is empty.
                    l_zgf.OrderNo = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.purchase_order_reference, nameof(cls_BG_00_INVOICE), nameof(cls_BG_00_INVOICE.purchase_order_reference)); //OrderNo

                    // sales_order_reference fills a freshly created SellerOrderReferencedDocument,
                    // which likewise always replaces an existing one.
                    l_zgf.SellerOrderReferencedDocument = new SellerOrderReferencedDocument();
                    l_zgf.SellerOrderReferencedDocument.ID = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.sales_order_reference, nameof(cls_BG_00_INVOICE), nameof(cls_BG_00_INVOICE.sales_order_reference));

                    //Set AccountingReference
                    l_description = null;
                    // The accounting account is added only when the reference is non-empty,
                    // because the helper returns null for empty text and the null check below then
                    // skips the call.
                    l_description = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.buyer_accounting_reference, nameof(cls_BG_00_INVOICE), nameof(cls_BG_00_INVOICE.buyer_accounting_reference));
                    if (l_description != null)
                        l_zgf.AddReceivableSpecifiedTradeAccountingAccount(l_description);
                    //Set AccountingReference
                    
                    //SetDeliveryNoteReferenceDocument
                    l_description = null;
                    // Reaches into BG_13_DELIVERY_INFORMATION, so that group must exist on the
                    // model; a null group throws and the catch stops the run. The delivery note
                    // reference is set, with a null second argument, only when non-empty.
                    // ActualDeliveryDate, set right after, is null for empty text and parsed
                    // otherwise.
                    l_description = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_delivery_note_ref_doc, nameof(cls_BG_00_INVOICE), "zgf_delivery_note_ref_doc");
                    if (l_description != null)
                        l_zgf.SetDeliveryNoteReferenceDocument(l_description, null);
                    //SetDeliveryNoteReferenceDocument
                    
                    l_zgf.ActualDeliveryDate = pr_f_wert_uebertragen_datetime(l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date, nameof(cls_BG_00_INVOICE), "actual_delivery_date");

                    //SetBillingPeriod
                    l_description = null;
                    l_description = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.vat_accounting_currency_code, nameof(cls_BG_00_INVOICE), nameof(cls_BG_00_INVOICE.vat_accounting_currency_code));

                    l_faelligkeitsdatum = null;
                    // The start and end of the billing period come from BG_14_INVOICING_PERIOD
                    // inside the delivery group. Each is null when its text is empty and is parsed
                    // with Convert.ToDateTime otherwise. Both are passed to SetBillingPeriod even
                    // when both are null.
                    l_faelligkeitsdatum = pr_f_wert_uebertragen_datetime(l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.start_date,
                        nameof(cls_BG_13_DELIVERY_INFORMATION), "start_date");

                    l_leistungsdatum = null;
                    l_leistungsdatum = pr_f_wert_uebertragen_datetime(l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.end_date,
                        nameof(cls_BG_13_DELIVERY_INFORMATION), "end_date");

                    l_zgf.SetBillingPeriod(l_faelligkeitsdatum, l_leistungsdatum);
                    //SetBillingPeriod

                    l_ok_liste_01 = true;
                }
                catch (Exception ex)
                {
                    // The return value of cls_try.p_f_err becomes the new stop flag, so it decides
                    // whether the break below ends the method with false. l_count_02 is 1 here,
                    // for the single pass through the try.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_count_02));
                }

                // l_count_01 continues from the precondition pass, so this marker is 2: one
                // increment there and one here. The stop is raised only when l_ok_liste_01 stayed
                // false, which means the try did not reach its end.
                l_count_01++;
                if (!l_ok_liste_01)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_01));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;

                // Success path: the result becomes true and the break leaves the single pass.
                l_schleife_01 = true;
                break;
            }

            l_gefundenes_feld = null;
            l_gefundener_value_attribut = null;
            l_wert_01 = null;
            l_wert_02 = null;

            return l_schleife_01;
        }
        /// <summary>
        /// Returns true when the stop flag is clear on entry and false otherwise. It writes nothing
        /// to the descriptor.
        /// </summary>
        static bool alt_pr_f_BG_00_INVOICE_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS(cls_BG_00_INVOICE l_BG_00_INVOICE,
                    InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            int l_count_01 = 0;
            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            int l_count_02 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_error = 1;
            b_exit = 1;
            for (b_schleife_01 = 0; b_schleife_01 == b_exit; b_schleife_01++)
            { }
            b_schleife_01 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;

            for (b_schleife_01 = 1; b_schleife_01 == b_error; b_schleife_01++)
            {
                l_count_01 = 0;
                if (l_count_01 > 0)
                {
                    try
                    {
                        l_count_02++;
                        l_ok_liste_01 = false;

                        l_ok_liste_01 = true;
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_count_02));
                    }

                    l_count_01++;
                    if (!l_ok_liste_01)
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_01));

                    if (cls_statics.p_eigenschaften.p_stop)
                        break;
                }

                l_schleife_01 = true;
            }
            b_schleife_01 = 0;
            return l_schleife_01;
        }
        /// <summary>
        /// Adds one descriptor note per BG_01 entry that has note text or a content code, and skips
        /// entries where both are empty. The outer loop advances its counter only on the success
        /// path, so it runs once. A stop raised anywhere inside, including in the inner
        /// subject-code catch, makes the method return false, while notes already added stay on the
        /// descriptor.
        /// </summary>
        static bool pr_f_BG_01_INVOICE_NOTE(cls_BG_00_INVOICE l_BG_00_INVOICE,
                    InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            ContentCodes l_content_code = default(ContentCodes);
            SubjectCodes l_subject_code = default(SubjectCodes);

            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            int l_count_01 = 0;
            int l_count_02 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_error = 1;
            b_exit = 1;
            for (b_schleife_01 = 0; b_schleife_01 == b_exit; b_schleife_01++)
            { }
            b_schleife_01 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;

            for (b_schleife_01 = 1; b_schleife_01 == b_error;)
            {
                try
                {
                    l_count_01++;
                    l_ok_liste_01 = false;

                    // Iterates p_liste_BG_01_INVOICE_NOTES; a null list throws and lands in the
                    // outer catch.
                    foreach (cls_BG_01_INVOICE_NOTE l_note in l_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES)
                    {
                        if (string.IsNullOrEmpty(l_note.zgf_contentcode) &&
                            string.IsNullOrEmpty(l_note.note))
                        {
                            continue;
                        }

                        // The subject code is reset for each note, so one note's code never
                        // carries into the next. Enum.Parse runs first and throws for a name
                        // SubjectCodes does not have. That inner catch sets the stop flag, but the
                        // loop continues with the default code. When the parse succeeds,
                        // p_f_text_in_enum replaces the value with its own conversion.
                        l_subject_code = default(SubjectCodes);
                        if (!string.IsNullOrEmpty(l_note.subject_code))
                        {
                            try
                            {
                                // This increment shares l_count_01 with the outer try. An inner
                                // failure's marker is therefore 2 for the first note that has a
                                // subject code, 3 for the second, and so on.
                                l_count_01++;
                                l_subject_code = (SubjectCodes)Enum.Parse(typeof(SubjectCodes), l_note.subject_code);

                                //15.06.2024
                                l_subject_code = cls_enum_code.p_f_text_in_enum<SubjectCodes>(l_note.subject_code, default(SubjectCodes));
                            }
                            catch (Exception ex)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_count_01));
                            }
                        }

                        // Entries with note text: the text becomes the note content. The content
                        // code is converted with p_f_text_in_enum when present and passed as null
                        // when absent, and continue moves on to the next entry.
                        if (!string.IsNullOrEmpty(l_note.note))
                        {
                            if (!string.IsNullOrEmpty(l_note.zgf_contentcode))
                            {
                                l_content_code = default(ContentCodes);

                                //15.06.2024
                                l_content_code = cls_enum_code.p_f_text_in_enum<ContentCodes>(l_note.zgf_contentcode, default(ContentCodes));

                                l_zgf.AddNote(l_note.note, l_subject_code, l_content_code);
                            }
                            else
                            {
                                l_zgf.AddNote(l_note.note, l_subject_code, null);
                            }
                            continue;
                        }

                        // Entries with only a content code: the code text itself becomes the note
                        // content, and the content-code argument comes from Enum.Parse on the same
                        // text. A name ContentCodes does not have throws here and ends the whole
                        // list in the outer catch.
                        if (string.IsNullOrEmpty(l_note.note))
                        {
                            if (!string.IsNullOrEmpty(l_note.zgf_contentcode))
                            {
                                l_content_code = default(ContentCodes);

                                //15.06.2024
                                l_content_code = cls_enum_code.p_f_text_in_enum<ContentCodes>(l_note.zgf_contentcode, default(ContentCodes));

                                l_zgf.AddNote(l_note.zgf_contentcode, l_subject_code, (ContentCodes)Enum.Parse(typeof(ContentCodes), l_note.zgf_contentcode));
                            }
                            else
                            {
                                l_zgf.AddNote(l_note.zgf_contentcode, l_subject_code, null);
                            }
                            continue;
                        }
                    }
                    l_ok_liste_01 = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_count_01));
                }

                // The marker for a failed list comes from l_count_02 and is 1; it is kept apart
                // from the counter used inside the try.
                l_count_02++;
                if (!l_ok_liste_01)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;

                l_schleife_01 = true;
                b_schleife_01++;
            }
            b_schleife_01 = 0;
            return l_schleife_01;
        }
        /// <summary>
        /// Fills the seller. It reuses Seller when one exists and creates it otherwise, fills name
        /// and legal data through pr_f_party_befuellen and the address through
        /// pr_f_postal_adress_befuellen, and stops with marker 1 or 2 if either returns false. It
        /// then appends up to three tax registrations and sets the electronic address. There is no
        /// catch here, so a null sub-object of BG_04_SELLER such as vat_identifier throws out to
        /// the caller.
        /// </summary>
        static bool pr_f_BG_04_SELLER(cls_BG_00_INVOICE l_BG_00_INVOICE,
                    InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            TaxRegistration l_tax_registration = null;
            string l_wert_01 = null;

            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            int l_count_02 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_error = 1;
            b_exit = 1;
            for (b_schleife_01 = 0; b_schleife_01 == b_exit; b_schleife_01++)
            { }
            b_schleife_01 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;

            // Single pass: the counter starts at 1 and matches b_error only when no stop is
            // pending, and the increment to 2 ends the loop. The breaks inside leave early with
            // the result still false.
            for (b_schleife_01 = 1; b_schleife_01 == b_error; b_schleife_01++)
            {
                //Erzeuge Seller Party
                if (l_zgf.Seller == null)
                    l_zgf.Seller = new Party();

                // The party helper receives the class name as its root name. A false result stops
                // with marker 1 and breaks before the address is touched.
                l_ok_liste_01 = false;
                l_ok_liste_01 = pr_f_party_befuellen(l_zgf.Seller,
                    l_BG_00_INVOICE.BG_04_SELLER,
                    nameof(cls_BG_04_SELLER));
                l_count_02++;
                if (!l_ok_liste_01)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;
                //Erzeuge Seller Party

                //Erzeuge Seller PostalAdress
                l_ok_liste_01 = false;
                l_ok_liste_01 = pr_f_postal_adress_befuellen(l_zgf.Seller,
                    l_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS,
                    nameof(cls_BG_04_SELLER));
                l_count_02++;
                if (!l_ok_liste_01)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;
                //Erzeuge Seller PostalAdress

                //Erzeuge TaxRegistration
                l_wert_01 = string.Empty;
                // The VAT identifier is added with scheme VA and the tax registration identifier
                // with scheme FC, each only when non-empty. Both go onto the list returned by
                // GetSellerTaxRegistration, so entries accumulate instead of replacing what is
                // already there.
                l_wert_01 = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_04_SELLER.vat_identifier.identifier,
                    nameof(cls_BG_04_SELLER), nameof(cls_BG_04_SELLER.vat_identifier));
                if (!string.IsNullOrEmpty(l_wert_01))
                {
                    l_tax_registration = null;
                    l_tax_registration = new TaxRegistration();
                    l_tax_registration.SchemeID = TaxRegistrationSchemeID.VA;
                    l_tax_registration.No = l_wert_01;
                    l_zgf.GetSellerTaxRegistration().Add(l_tax_registration);
                }

                l_wert_01 = string.Empty;
                l_wert_01 = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_04_SELLER.tax_registration_identifier.identifier,
                    nameof(cls_BG_04_SELLER), nameof(cls_BG_04_SELLER.tax_registration_identifier));
                if (!string.IsNullOrEmpty(l_wert_01))
                {
                    l_tax_registration = null;
                    l_tax_registration = new TaxRegistration();
                    l_tax_registration.SchemeID = TaxRegistrationSchemeID.FC;
                    l_tax_registration.No = l_wert_01;
                    l_zgf.GetSellerTaxRegistration().Add(l_tax_registration);
                }

                l_wert_01 = string.Empty;
                // The electronic address always gets scheme EM, whatever the identifier contains,
                // and a new ElectronicAddress replaces any earlier one.
                l_wert_01 = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_04_SELLER.electronic_address.identifier,
                    nameof(cls_BG_04_SELLER), nameof(cls_BG_04_SELLER.electronic_address));
                if (!string.IsNullOrEmpty(l_wert_01))
                {
                    l_zgf.SellerElectronicAddress = new ElectronicAddress();
                    l_zgf.SellerElectronicAddress.Address = l_wert_01;
                    l_zgf.SellerElectronicAddress.ElectronicAddressSchemeID = ElectronicAddressSchemeIdentifiers.EM;
                }

                l_wert_01 = string.Empty;
                // A third registration is added when zgf_tax_registration.scheme_id is non-empty.
                // Its scheme comes from bits_zgf_tax_registration_scheme_id_en. Its number is read
                // straight from identifier, without the empty-to-null helper, so an empty
                // identifier is stored as empty text.
                l_wert_01 = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_04_SELLER.zgf_tax_registration.scheme_id,
                    nameof(cls_BG_04_SELLER), nameof(cls_BG_04_SELLER.zgf_tax_registration));
                if (!string.IsNullOrEmpty(l_wert_01))
                {
                    l_tax_registration = null;
                    l_tax_registration = new TaxRegistration();
                    l_tax_registration.SchemeID = l_BG_00_INVOICE.BG_04_SELLER.bits_zgf_tax_registration_scheme_id_en;
                    l_tax_registration.No = l_BG_00_INVOICE.BG_04_SELLER.zgf_tax_registration.identifier;
                    l_zgf.GetSellerTaxRegistration().Add(l_tax_registration);
                }

                //08.04.2024: vorher wurde hier die Description von Contact genommen
                l_zgf.Seller.Description = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_04_SELLER.additional_legal_information,
                        nameof(cls_BG_04_SELLER), nameof(cls_BG_04_SELLER.additional_legal_information));

                // Reached only when both helper calls succeeded and no stop is pending; only then
                // does the method return true.
                l_schleife_01 = true;
            }
            b_schleife_01 = 0;
            l_tax_registration = null;
            return l_schleife_01;
        }
        /// <summary>
        /// Replaces SellerContact with a new Contact on every call and fills it from
        /// BG_04_SELLER.BG_CONTACT through pr_f_contact_befuellen. A false result from the helper
        /// raises a stop with marker 1, and the method then returns false. Without a catch, a null
        /// BG_04_SELLER throws to the caller.
        /// </summary>
        static bool pr_f_BG_06_SELLER_CONTACT(cls_BG_00_INVOICE l_BG_00_INVOICE,
            InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            int l_count_02 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_error = 1;
            b_exit = 1;
            for (b_schleife_01 = 0; b_schleife_01 == b_exit; b_schleife_01++)
            { }
            b_schleife_01 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;

            for (b_schleife_01 = 1; b_schleife_01 == b_error; b_schleife_01++)
            {
                //Erzeuge Seller Contact
                l_zgf.SellerContact = new Contact();

                //Erzeuge Seller ContactInformation
                l_ok_liste_01 = false;
                l_ok_liste_01 = pr_f_contact_befuellen(l_zgf.SellerContact,
                    l_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT,
                    nameof(cls_BG_06_SELLER_CONTACT));
                l_count_02++;
                if (!l_ok_liste_01)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;
                //Erzeuge Seller ContactInformation

                l_schleife_01 = true;
            }
            b_schleife_01 = 0;
            return l_schleife_01;
        }
        /// <summary>
        /// Buyer counterpart of pr_f_BG_04_SELLER, with the same steps in the same order. It reuses
        /// or creates Buyer, fills party and address (markers 1 and 2), appends VA, FC and
        /// custom-scheme registrations to GetBuyerTaxRegistration, and sets an EM electronic
        /// address and the description. Nothing is caught, so a null sub-object in BG_07_BUYER
        /// propagates to the caller.
        /// </summary>
        static bool pr_f_BG_07_BUYER(cls_BG_00_INVOICE l_BG_00_INVOICE,
                    InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            TaxRegistration l_tax_registration = null;
            string l_wert_01 = null;

            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            int l_count_02 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_error = 1;
            b_exit = 1;
            for (b_schleife_01 = 0; b_schleife_01 == b_exit; b_schleife_01++)
            { }
            b_schleife_01 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;

            for (b_schleife_01 = 1; b_schleife_01 == b_error; b_schleife_01++)
            {
                //Erzeuge Buyer Party
                if (l_zgf.Buyer == null)
                    l_zgf.Buyer = new Party();

                l_ok_liste_01 = false;
                l_ok_liste_01 = pr_f_party_befuellen(l_zgf.Buyer,
                    l_BG_00_INVOICE.BG_07_BUYER,
                    nameof(cls_BG_07_BUYER));
                l_count_02++;
                if (!l_ok_liste_01)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;
                //Erzeuge Buyer Party

                //Erzeuge Buyer PostalAdress
                l_ok_liste_01 = false;
                l_ok_liste_01 = pr_f_postal_adress_befuellen(l_zgf.Buyer,
                    l_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS,
                    nameof(cls_BG_07_BUYER));
                l_count_02++;
                if (!l_ok_liste_01)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;
                //Erzeuge Buyer PostalAdress

                //Erzeuge TaxRegistration
                l_wert_01 = string.Empty;
                l_wert_01 = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_07_BUYER.vat_identifier.identifier,
                    nameof(cls_BG_07_BUYER), nameof(cls_BG_07_BUYER.vat_identifier));
                if (!string.IsNullOrEmpty(l_wert_01))
                {
                    l_tax_registration = null;
                    l_tax_registration = new TaxRegistration();
                    l_tax_registration.SchemeID = TaxRegistrationSchemeID.VA;
                    l_tax_registration.No = l_wert_01;
                    l_zgf.GetBuyerTaxRegistration().Add(l_tax_registration);
                }

                l_wert_01 = string.Empty;
                l_wert_01 = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_07_BUYER.tax_registration_identifier.identifier,
                    nameof(cls_BG_07_BUYER), nameof(cls_BG_07_BUYER.tax_registration_identifier));
                if (!string.IsNullOrEmpty(l_wert_01))
                {
                    l_tax_registration = null;
                    l_tax_registration = new TaxRegistration();
                    l_tax_registration.SchemeID = TaxRegistrationSchemeID.FC;
                    l_tax_registration.No = l_wert_01;
                    l_zgf.GetBuyerTaxRegistration().Add(l_tax_registration);
                }

                l_wert_01 = string.Empty;
                l_wert_01 = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_07_BUYER.electronic_address.identifier,
                    nameof(cls_BG_07_BUYER), nameof(cls_BG_07_BUYER.electronic_address));
                if (!string.IsNullOrEmpty(l_wert_01))
                {
                    l_zgf.BuyerElectronicAddress = new ElectronicAddress();
                    l_zgf.BuyerElectronicAddress.Address = l_wert_01;
                    l_zgf.BuyerElectronicAddress.ElectronicAddressSchemeID = ElectronicAddressSchemeIdentifiers.EM;
                }

                l_wert_01 = string.Empty;
                // The custom-scheme entry depends on scheme_id, but its number is the raw
                // identifier, not passed through the helper.
                l_wert_01 = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_07_BUYER.zgf_tax_registration.scheme_id,
                    nameof(cls_BG_07_BUYER), nameof(cls_BG_07_BUYER.zgf_tax_registration));
                if (!string.IsNullOrEmpty(l_wert_01))
                {
                    l_tax_registration = null;
                    l_tax_registration = new TaxRegistration();
                    l_tax_registration.SchemeID = l_BG_00_INVOICE.BG_07_BUYER.bits_zgf_tax_registration_scheme_id_en;
                    l_tax_registration.No = l_BG_00_INVOICE.BG_07_BUYER.zgf_tax_registration.identifier;
                    l_zgf.GetBuyerTaxRegistration().Add(l_tax_registration);
                }

                //08.04.2024: vorher wurde hier die Description von Contact genommen
                l_zgf.Buyer.Description = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_07_BUYER.additional_legal_information,
                        nameof(cls_BG_07_BUYER), nameof(cls_BG_07_BUYER.additional_legal_information));

                l_schleife_01 = true;
            }
            b_schleife_01 = 0;
            l_tax_registration = null;
            return l_schleife_01;
        }
        /// <summary>
        /// Replaces BuyerContact with a new Contact and fills it from BG_07_BUYER.BG_CONTACT. A
        /// helper failure stops with marker 1 and leaves the result false.
        /// </summary>
        static bool pr_f_BG_09_BUYER_CONTACT(cls_BG_00_INVOICE l_BG_00_INVOICE,
                InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            int l_count_02 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_error = 1;
            b_exit = 1;
            for (b_schleife_01 = 0; b_schleife_01 == b_exit; b_schleife_01++)
            { }
            b_schleife_01 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;

            for (b_schleife_01 = 1; b_schleife_01 == b_error; b_schleife_01++)
            {
                //Erzeuge Buyer Contact
                l_zgf.BuyerContact = new Contact();

                //Erzeuge Buyer ContactInformation
                l_ok_liste_01 = false;
                l_ok_liste_01 = pr_f_contact_befuellen(l_zgf.BuyerContact,
                    l_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT,
                    nameof(cls_BG_09_BUYER_CONTACT));
                l_count_02++;
                if (!l_ok_liste_01)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;
                //Erzeuge Buyer ContactInformation

                l_schleife_01 = true;
            }
            b_schleife_01 = 0;
            return l_schleife_01;
        }
        /// <summary>
        /// Replaces Payee with a new Party and sets its name and description. It adds a
        /// SpecifiedLegalOrganization, with the legal registration identifier as its GlobalID, only
        /// when that identifier is non-empty. Exceptions, for example from a null BG_10_PAYEE, are
        /// caught and set the stop flag. The loop counter advances only at the end of the success
        /// path, so a stop breaks out and the method returns false.
        /// </summary>
        static bool pr_f_BG_10_PAYEE(cls_BG_00_INVOICE l_BG_00_INVOICE,
                    InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            string l_name2 = null;

            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            int l_count_01 = 0;
            int l_count_02 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_error = 1;
            b_exit = 1;
            for (b_schleife_01 = 0; b_schleife_01 == b_exit; b_schleife_01++)
            { }
            b_schleife_01 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;

            for (b_schleife_01 = 1; b_schleife_01 == b_error;)
            {
                try
                {
                    l_count_01++;
                    l_ok_liste_01 = false;

                    l_zgf.Payee = new Party();
                    l_zgf.Payee.Name = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_10_PAYEE.name,
                                        nameof(cls_BG_10_PAYEE), nameof(cls_BG_10_PAYEE.name));

                    l_name2 = string.Empty;
                    l_name2 = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_10_PAYEE.legal_registration_identifier.identifier,
                        nameof(cls_BG_10_PAYEE), nameof(cls_BG_10_PAYEE.legal_registration_identifier));

                    // With an empty identifier the payee has no SpecifiedLegalOrganization at all,
                    // rather than one with an empty ID.
                    if (!string.IsNullOrEmpty(l_name2))
                    {
                        l_zgf.Payee.SpecifiedLegalOrganization = new LegalOrganization();
                        l_zgf.Payee.SpecifiedLegalOrganization.ID = new GlobalID();
                        l_zgf.Payee.SpecifiedLegalOrganization.ID.ID = l_name2;
                    }

                    //10.05.2024
                    l_zgf.Payee.Description = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_10_PAYEE.zgf_description,
                        nameof(cls_BG_10_PAYEE), nameof(cls_BG_10_PAYEE.zgf_description));

                    l_ok_liste_01 = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_count_01));
                }

                l_count_02++;
                if (!l_ok_liste_01)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;

                l_schleife_01 = true;
                b_schleife_01++;
            }
            b_schleife_01 = 0;
            return l_schleife_01;
        }
        /// <summary>
        /// Creates SellerTaxRepresentative anew on each call and sets its name and address,
        /// stopping with marker 1 if the address fails. It then appends the representative's VAT
        /// identifier to SellerTaxRepresentativeTaxRegistration when non-empty. There is no catch,
        /// so a null BG_11 group throws to the caller.
        /// </summary>
        static bool pr_f_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY(cls_BG_00_INVOICE l_BG_00_INVOICE,
            InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            TaxRegistration l_tax_registration = null;
            string l_wert_01 = null;

            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            int l_count_02 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_error = 1;
            b_exit = 1;
            for (b_schleife_01 = 0; b_schleife_01 == b_exit; b_schleife_01++)
            { }
            b_schleife_01 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;

            for (b_schleife_01 = 1; b_schleife_01 == b_error; b_schleife_01++)
            {
                //Erzeuge BG_11_SELLER_TAX_REPRESENTATIVE_PARTY
                l_zgf.SellerTaxRepresentative = new Party();

                l_zgf.SellerTaxRepresentative.Name = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_representative_name,
                        nameof(cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY), nameof(cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_representative_name));

                l_ok_liste_01 = false;
                l_ok_liste_01 = pr_f_postal_adress_befuellen(l_zgf.SellerTaxRepresentative,
                    l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS,
                    nameof(cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY));
                l_count_02++;
                if (!l_ok_liste_01)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;

                //Erzeuge TaxRegistration
                l_wert_01 = string.Empty;
                l_wert_01 = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_rep_vat_ident.identifier,
                    nameof(cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY), nameof(cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_rep_vat_ident));
                if (!string.IsNullOrEmpty(l_wert_01))
                {
                    l_tax_registration = null;
                    l_tax_registration = new TaxRegistration();
                    // Only the number is assigned; SchemeID keeps whatever value a new
                    // TaxRegistration starts with.
                    l_tax_registration.No = l_wert_01;
                    l_zgf.SellerTaxRepresentativeTaxRegistration.Add(l_tax_registration);
                }
                //Erzeuge TaxRegistration

                //10.05.2024
                l_zgf.SellerTaxRepresentative.Description = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.zgf_description,
                        nameof(cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY), nameof(cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.zgf_description));

                l_schleife_01 = true;
            }
            b_schleife_01 = 0;
            return l_schleife_01;
        } 
        /// <summary>
        /// Replaces ShipTo with a new Party, copies party_name, fills the deliver-to address from
        /// BG_15_DELIVER_TO_ADDRESS, and then sets the description. An address failure stops the
        /// run with marker 1, and the method returns false without setting the description.
        /// </summary>
        static bool pr_f_BG_13_DELIVERY_INFORMATION(cls_BG_00_INVOICE l_BG_00_INVOICE,
            InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            int l_count_02 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_error = 1;
            b_exit = 1;
            for (b_schleife_01 = 0; b_schleife_01 == b_exit; b_schleife_01++)
            { }
            b_schleife_01 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;

            for (b_schleife_01 = 1; b_schleife_01 == b_error; b_schleife_01++)
            {
                //Erzeuge BG_13_DELIVERY_INFORMATION
                l_zgf.ShipTo = new Party();

                l_zgf.ShipTo.Name = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.party_name,
                        nameof(cls_BG_13_DELIVERY_INFORMATION), nameof(cls_BG_13_DELIVERY_INFORMATION.party_name));

                l_ok_liste_01 = false;
                l_ok_liste_01 = pr_f_postal_adress_befuellen(l_zgf.ShipTo,
                    l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS,
                    nameof(cls_BG_13_DELIVERY_INFORMATION));
                l_count_02++;
                if (!l_ok_liste_01)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;
                //Erzeuge BG_13_DELIVERY_INFORMATION

                //16.05.2024
                l_zgf.ShipTo.Description = pr_f_wert_uebertragen_string(l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_description,
                        nameof(cls_BG_13_DELIVERY_INFORMATION), nameof(cls_BG_13_DELIVERY_INFORMATION.zgf_description));

                l_schleife_01 = true;
            }
            b_schleife_01 = 0;
            return l_schleife_01;
        }
        /// <summary>
        /// Collects every payment route into a list of cls_konto_daten and then writes them to the
        /// descriptor. The list gets one entry per credit transfer, one for the payment card when a
        /// primary account number exists, and one for direct debit when a mandate reference exists.
        /// Each entry also carries the shared means type code, means text and remittance
        /// information. For example, two credit transfers plus a mandate give three entries, two
        /// AddCreditorFinancialAccount calls and one SetPaymentMeansSepaDirectDebit call.
        /// </summary>
        static bool pr_f_BG_16_PAYMENT_INSTRUCTION(cls_BG_00_INVOICE l_BG_00_INVOICE,
                    InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            PaymentMeansTypeCodes l_payment_means_type_code = default(PaymentMeansTypeCodes);
            List<cls_konto_daten> l_liste_konto_daten_02 = null;
            cls_konto_daten l_konto_daten_02 = null;
            string[] l_string_array_01 = null;

            string l_wert_type_code = null;
            string l_wert_means_text = null;

            int l_number = 0;

            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            bool l_is_ok = false;
            int l_count_02 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_error = 1;
            b_exit = 1;
            for (b_schleife_01 = 0; b_schleife_01 == b_exit; b_schleife_01++)
            { }
            b_schleife_01 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;

            for (b_schleife_01 = 1; b_schleife_01 == b_error; b_schleife_01++)
            {
                // The list is built outside the try. A null credit-transfer list, card group or
                // direct-debit group therefore throws out of the method instead of being reported
                // here.
                l_liste_konto_daten_02 = null;
                l_liste_konto_daten_02 = new List<cls_konto_daten>();

                if (l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS.Count != 0)
                {
                    foreach (cls_BG_17_CREDIT_TRANSFER l_BG_17_CREDIT_TRANSFER in l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS)
                    {
                        l_konto_daten_02 = null;
                        l_konto_daten_02 = new cls_konto_daten();
                        l_liste_konto_daten_02.Add(l_konto_daten_02);

                        l_konto_daten_02.p_means_type_code = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_type_code;
                        l_konto_daten_02.p_means_text = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text;
                        l_konto_daten_02.p_remittance_information = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information;
                        l_konto_daten_02.p_account_name = l_BG_17_CREDIT_TRANSFER.account_name;
                        // account_identifier and service_provider_identifier are dereferenced
                        // before .identifier, so each credit transfer must carry both sub-objects.
                        l_konto_daten_02.p_account_identifier = l_BG_17_CREDIT_TRANSFER.account_identifier.identifier;
                        l_konto_daten_02.p_service_provider_identifier = l_BG_17_CREDIT_TRANSFER.service_provider_identifier.identifier;
                    }
                }

                //24.04.2024
                if (!string.IsNullOrEmpty(l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number))
                {
                    l_konto_daten_02 = null;
                    l_konto_daten_02 = new cls_konto_daten();
                    l_liste_konto_daten_02.Add(l_konto_daten_02);

                    l_konto_daten_02.p_means_type_code = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_type_code;
                    l_konto_daten_02.p_means_text = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text;
                    l_konto_daten_02.p_remittance_information = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information;

                    l_konto_daten_02.p_primary_account_number = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number;
                    l_konto_daten_02.p_holder_name = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.holder_name;
                }

                if (!string.IsNullOrEmpty(l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.mandate_reference_identifier.identifier))
                {
                    l_konto_daten_02 = null;
                    l_konto_daten_02 = new cls_konto_daten();
                    l_liste_konto_daten_02.Add(l_konto_daten_02);

                    l_konto_daten_02.p_means_type_code = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_type_code;
                    l_konto_daten_02.p_means_text = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text;
                    l_konto_daten_02.p_remittance_information = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information;

                    l_konto_daten_02.p_mandate_reference_identifier = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.mandate_reference_identifier.identifier;
                    l_konto_daten_02.p_bank_assigned_creditor_identifier = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.bank_assigned_creditor_id.identifier;
                    l_konto_daten_02.p_debited_account_identifier = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.debited_account_identifier.identifier;
                }

                try
                {
                    l_count_02++;
                    l_ok_liste_01 = false;
                    l_wert_type_code = string.Empty;
                    l_wert_type_code = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_type_code;
                    // Payment means are set only when a type code exists. The overload that takes
                    // text is used only when the means text is non-empty.
                    if (!string.IsNullOrEmpty(l_wert_type_code))
                    {
                        l_payment_means_type_code = default(PaymentMeansTypeCodes);

                        //15.06.2024
                        l_payment_means_type_code = cls_enum_code.p_f_text_in_enum<PaymentMeansTypeCodes>(l_wert_type_code, default(PaymentMeansTypeCodes));

                        l_wert_means_text = string.Empty;
                        l_wert_means_text = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text;
                        if (!string.IsNullOrEmpty(l_wert_means_text))
                        {
                            l_zgf.SetPaymentMeans(l_payment_means_type_code, l_wert_means_text);
                        }
                        else
                        {
                            l_zgf.SetPaymentMeans(l_payment_means_type_code);
                        }
                    }

                    //07.07.2022: Referenznummer Zahlung
                    if (!string.IsNullOrEmpty(l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information))
                    {
                        // The remittance information becomes PaymentReference; with empty text,
                        // the descriptor's earlier value stays.
                        l_zgf.PaymentReference = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information;
                    }
                    //07.07.2022: Referenznummer Zahlung

                    foreach (cls_konto_daten l_konto_daten in l_liste_konto_daten_02)
                    {
                        l_number = 0;
                        l_is_ok = false;
                        l_is_ok = int.TryParse(l_konto_daten.p_means_type_code, out l_number);

                        //23.04.2024 (Test)
                        l_string_array_01 = null;
                        l_string_array_01 = new string[]
                        {
                            l_konto_daten.p_means_type_code,
                            Convert.ToString(l_number),
                            l_konto_daten.p_means_text,
                            l_konto_daten.p_remittance_information,
                            l_konto_daten.p_account_name,

                            l_konto_daten.p_account_identifier,
                            l_konto_daten.p_service_provider_identifier,
                            l_konto_daten.p_primary_account_number,
                            l_konto_daten.p_holder_name,

                            l_konto_daten.p_mandate_reference_identifier,
                            l_konto_daten.p_bank_assigned_creditor_identifier,
                            l_konto_daten.p_debited_account_identifier
                        };
                        //23.04.2024 (Test)


                        if (!string.IsNullOrEmpty(l_konto_daten.p_account_identifier))
                        {
                            // Adds one creditor account per entry that has an account identifier.
                            // The call passes the account identifier and the service provider
                            // identifier first, then three nulls, then the account name. Card and
                            // direct-debit entries have no account identifier and are skipped
                            // here.
                            l_zgf.AddCreditorFinancialAccount(l_konto_daten.p_account_identifier,
                                l_konto_daten.p_service_provider_identifier,
                                null,
                                null,
                                null,
                                l_konto_daten.p_account_name);
                        }

                        //04.05.2024
                        if (!string.IsNullOrEmpty(l_konto_daten.p_primary_account_number))
                        {
                            // Writes the card into PaymentMeans.FinancialCard, which relies on
                            // PaymentMeans having been set above. If either object is null, the
                            // exception lands in the catch and sets the stop flag.
                            l_zgf.PaymentMeans.FinancialCard.Id = l_konto_daten.p_primary_account_number;
                            l_zgf.PaymentMeans.FinancialCard.CardholderName = l_konto_daten.p_holder_name;
                        }

                        //15.06.2024
                        if (!string.IsNullOrEmpty(l_konto_daten.p_mandate_reference_identifier))
                        {
                            // Direct debit is written with the creditor identifier, the mandate
                            // reference and the debited account, in that order.
                            l_zgf.SetPaymentMeansSepaDirectDebit(l_konto_daten.p_bank_assigned_creditor_identifier,
                                l_konto_daten.p_mandate_reference_identifier,
                                l_konto_daten.p_debited_account_identifier);
                        }
                    }

                    l_ok_liste_01 = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_count_02));
                }

                if (!l_ok_liste_01)
                {
                }

                // The result is set to true even when the catch ran, because the block after the
                // try takes no action. A failure here reaches callers only through the stop flag.
                l_schleife_01 = true;
            }
            b_schleife_01 = 0;
            l_liste_konto_daten_02 = null;
            l_konto_daten_02 = null;
            l_string_array_01 = null;
            return l_schleife_01;
        }
        /// <summary>
        /// Adds one descriptor allowance per BG_20 entry and one charge per BG_21 entry; empty
        /// lists are skipped without touching the descriptor. A stop raised in the allowance part
        /// breaks out of the single pass, so charges are not written and the method returns false.
        /// Catch markers come from l_count_02 (1 for allowances, 2 for charges when both lists are
        /// non-empty), and failure markers come from l_count_03.
        /// </summary>
        static bool pr_f_BG_20_DOCUMENT_LEVEL_ALLOWANCE_BG_21_DOCUMENT_LEVEL_CHARGES(cls_BG_00_INVOICE l_BG_00_INVOICE,
                    InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            TaxTypes l_tax_type = default(TaxTypes);

            string l_description = null;

            int l_count_01 = 0;
            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            int l_count_02 = 0;
            int l_count_03 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_error = 1;
            b_exit = 1;
            for (b_schleife_01 = 0; b_schleife_01 == b_exit; b_schleife_01++)
            { }
            b_schleife_01 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;

            for (b_schleife_01 = 1; b_schleife_01 == b_error; b_schleife_01++)
            {
                //BG_20_DOCUMENT_LEVEL_ALLOWANCE
                l_count_01 = 0;
                l_count_01 = l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count;
                if (l_count_01 > 0)
                {
                    try
                    {
                        l_count_02++;
                        l_ok_liste_01 = false;
                        foreach (cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES l_BG_20_DOCUMENT_LEVEL_ALLOWANCES in l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES)
                        {
                            l_description = string.Empty;
                            l_tax_type = default(TaxTypes);
                            // The tax type is copied only when it differs from the enum default,
                            // so an unset value and the default value produce the same argument.
                            if (l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.bits_zgf_tax_type_code_en != default(TaxTypes))
                                l_tax_type = l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.bits_zgf_tax_type_code_en;

                            // In lite mode, basis amount, actual amount and percentage are passed
                            // as zero, while reason, tax type, category, VAT rate and reason code
                            // are kept. vat_category_code is parsed with Enum.Parse, so an empty
                            // or unknown name throws and the catch stops the whole list. The
                            // reason code goes through p_f_text_in_enum_v2 with the default
                            // AllowanceReasonCodes value as fallback.
                            if (cls_statics.p_eigenschaften.p_lite)
                                l_zgf.AddTradeAllowance(decimal.Zero,
                                    l_zgf.Currency,
                                    decimal.Zero,
                                    decimal.Zero,
                                    l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason,
                                    l_tax_type,
                                    (TaxCategoryCodes)Enum.Parse(typeof(TaxCategoryCodes), l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_category_code),
                                    cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_rate, 2),
                                    cls_enum_code.p_f_text_in_enum_v2<AllowanceReasonCodes>(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason_code, default(AllowanceReasonCodes)));

                            else
                                l_zgf.AddTradeAllowance(cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.base_amount, 2),
                                    l_zgf.Currency,
                                    cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.amount, 2),
                                    cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.percentage, 2),
                                    l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason,
                                    l_tax_type,
                                    (TaxCategoryCodes)Enum.Parse(typeof(TaxCategoryCodes), l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_category_code),
                                    cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_rate, 2),
                                    cls_enum_code.p_f_text_in_enum_v2<AllowanceReasonCodes>(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason_code, default(AllowanceReasonCodes)));
                        }

                        l_ok_liste_01 = true;
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_count_02));
                    }

                    l_count_03++;
                    if (!l_ok_liste_01)
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_03));

                    if (cls_statics.p_eigenschaften.p_stop)
                        break;
                }
                //BG_20_DOCUMENT_LEVEL_ALLOWANCE

                //BG_21_DOCUMENT_LEVEL_CHARGES
                l_count_01 = 0;
                l_count_01 = l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count;
                if (l_count_01 > 0)
                {
                    try
                    {
                        l_count_02++;
                        l_ok_liste_01 = false;
                        foreach (cls_BG_21_DOCUMENT_LEVEL_CHARGES l_BG_21_DOCUMENT_LEVEL_CHARGES in l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES)
                        {
                            l_description = string.Empty;
                            l_tax_type = default(TaxTypes);
                            if (l_BG_21_DOCUMENT_LEVEL_CHARGES.bits_zgf_tax_type_code_en != default(TaxTypes))
                                l_tax_type = l_BG_21_DOCUMENT_LEVEL_CHARGES.bits_zgf_tax_type_code_en;

                            // Charges follow the allowance pattern, using AddTradeCharge and
                            // ChargeReasonCodes; the same Enum.Parse rule applies to
                            // vat_category_code.
                            if (cls_statics.p_eigenschaften.p_lite)
                                l_zgf.AddTradeCharge(decimal.Zero,
                                    l_zgf.Currency,
                                    decimal.Zero,
                                    decimal.Zero,
                                    l_BG_21_DOCUMENT_LEVEL_CHARGES.reason,
                                    l_tax_type,
                                    (TaxCategoryCodes)Enum.Parse(typeof(TaxCategoryCodes), l_BG_21_DOCUMENT_LEVEL_CHARGES.vat_category_code),
                                    cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_21_DOCUMENT_LEVEL_CHARGES.vat_rate, 2),
                                    cls_enum_code.p_f_text_in_enum_v2<ChargeReasonCodes>(l_BG_21_DOCUMENT_LEVEL_CHARGES.reason_code, default(ChargeReasonCodes)));

                            else
                                l_zgf.AddTradeCharge(cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_21_DOCUMENT_LEVEL_CHARGES.base_amount, 2),
                                    l_zgf.Currency,
                                    cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_21_DOCUMENT_LEVEL_CHARGES.amount, 2),
                                    cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_21_DOCUMENT_LEVEL_CHARGES.percentage, 2),
                                    l_BG_21_DOCUMENT_LEVEL_CHARGES.reason,
                                    l_tax_type,
                                    (TaxCategoryCodes)Enum.Parse(typeof(TaxCategoryCodes), l_BG_21_DOCUMENT_LEVEL_CHARGES.vat_category_code),
                                    cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_21_DOCUMENT_LEVEL_CHARGES.vat_rate, 2),
                                    cls_enum_code.p_f_text_in_enum_v2<ChargeReasonCodes>(l_BG_21_DOCUMENT_LEVEL_CHARGES.reason_code, default(ChargeReasonCodes)));
                        }

                        l_ok_liste_01 = true;
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_count_02));
                    }

                    l_count_03++;
                    if (!l_ok_liste_01)
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_03));

                    if (cls_statics.p_eigenschaften.p_stop)
                        break;
                }
                //BG_21_DOCUMENT_LEVEL_CHARGES

                l_schleife_01 = true;
            }
            b_schleife_01 = 0;
            return l_schleife_01;
        }
        /// <summary>
        /// Zeros all nine document totals first, so no value from an earlier fill survives. In lite
        /// mode the method stops right after zeroing. Otherwise each total is converted from its
        /// BG_22 field with p_f_convert_to_decimal_v1 and a second argument of 2. If one conversion
        /// fails, the totals written before it keep their new values and the later ones stay zero.
        /// </summary>
        static bool pr_f_BG_22_DOCUMENT_TOTALS(cls_BG_00_INVOICE l_BG_00_INVOICE,
                    InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            int l_count_01 = 0;
            int l_count_02 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_error = 1;
            b_exit = 1;
            for (b_schleife_01 = 0; b_schleife_01 == b_exit; b_schleife_01++)
            { }
            b_schleife_01 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;

            for (b_schleife_01 = 1; b_schleife_01 == b_error; b_schleife_01++)
            {
                l_zgf.LineTotalAmount = decimal.Zero;
                l_zgf.AllowanceTotalAmount = decimal.Zero;
                l_zgf.ChargeTotalAmount = decimal.Zero;
                l_zgf.TaxBasisAmount = decimal.Zero;
                l_zgf.TaxTotalAmount = decimal.Zero;
                l_zgf.GrandTotalAmount = decimal.Zero;
                l_zgf.TotalPrepaidAmount = decimal.Zero;
                l_zgf.RoundingAmount = decimal.Zero;
                l_zgf.DuePayableAmount = decimal.Zero;

                // This break skips the l_schleife_01 assignment, so in lite mode the totals stay
                // zero and the method returns false.
                if (cls_statics.p_eigenschaften.p_lite)
                    break;

                try
                {
                    l_count_01++;
                    l_ok_liste_01 = false;

                    l_zgf.LineTotalAmount = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_invoice_line_net_amount_dec, 2);
                    l_zgf.AllowanceTotalAmount = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec, 2);
                    l_zgf.ChargeTotalAmount = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec, 2);
                    l_zgf.TaxBasisAmount = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_without_vat, 2);
                    l_zgf.TaxTotalAmount = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_vat_amount_dec, 2);
                    l_zgf.GrandTotalAmount = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_amount_with_vat_dec, 2);
                    l_zgf.TotalPrepaidAmount = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_paid_amount_dec, 2);
                    l_zgf.RoundingAmount = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_rounding_amount_dec, 2);
                    l_zgf.DuePayableAmount = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_amount_due_for_payment_dec, 2);

                    l_ok_liste_01 = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_count_01));
                }

                l_count_02++;
                if (!l_ok_liste_01)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;

                l_schleife_01 = true;
            }
            b_schleife_01 = 0;
            return l_schleife_01;
        }
        /// <summary>
        /// Adds applicable trade tax entries from BG_23. A breakdown without sub totals produces
        /// one entry built from its own basis-amount text; a breakdown with sub totals produces one
        /// entry per sub total, from the classified category. Values pass through a string array
        /// shaped like the steuerdetails output table of l_rechnung_02 and are then converted back
        /// to decimals. For example, one breakdown with sub totals for two categories yields two
        /// AddApplicableTradeTax calls.
        /// </summary>
        static bool pr_f_BG_23_VAT_BREAKDOWN(cls_BG_00_INVOICE l_BG_00_INVOICE,
                    InvoiceDescriptor l_zgf, cls_rechnung l_rechnung_02)
        {
            cls_startwerte.p_v_default();
            TaxTypes l_tax_type = default(TaxTypes);
            TaxCategoryCodes l_tax_category_code = default(TaxCategoryCodes);
            TaxExemptionReasonCodes? l_tax_exemption_reasondcode = null;

            DataTable l_dt_steuer_01 = null;
            string[] l_string_array_01 = null;

            string l_wert_01 = null;
            string l_wert_02 = null;
            decimal l_applicable_amount = 0;
            decimal l_applicable_vat_rate = 0;
            decimal l_applicable_vat_amount = 0;

            decimal? l_applicable_basis_amount = 0;
            int l_count_01 = 0;
            int l_count_02 = 0;

            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            int l_count_03 = 0;
            int l_count_04 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_error = 1;
            b_exit = 1;
            for (b_schleife_01 = 0; b_schleife_01 == b_exit; b_schleife_01++)
            { }
            b_schleife_01 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;

            for (b_schleife_01 = 1; b_schleife_01 == b_error; b_schleife_01++)
            {
                l_dt_steuer_01 = null;
                // p_f_item looks up the steuerdetails table among the invoice's output tables. The
                // array built from its column names has one cell per column and is reused for
                // every breakdown. Cells 0 to 5 are written below, so a table with fewer than six
                // columns throws IndexOutOfRangeException and the catch stops the list.
                l_dt_steuer_01 = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.steuerdetails);

                l_string_array_01 = null;
                l_string_array_01 = cls_allgemeine.p_neues_string_array_mit_den_spaltennamen_basierend_auf_den_spalten_der_tabelle(l_dt_steuer_01);

                //25.06.2025
                l_count_01 = 0;
                // An empty breakdown list skips straight to success; the DataTable is still
                // disposed at the end.
                l_count_01 = l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count;
                if (l_count_01 > 0)
                {
                    try
                    {
                        l_count_03++;
                        l_ok_liste_01 = false;
                        foreach (cls_BG_23_VAT_BREAKDOWN l_vat_breakdown in l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS)
                        {
                            //20.08.2025
                            if (l_vat_breakdown.p_liste_TAX_SUB_TOTALS.Count == 0)
                            {
                                cls_statics.p_eigenschaften.p_dummy = "TODO";
                                l_wert_01 = string.Empty;
                                cls_statics.p_eigenschaften.p_dummy = "TODO";
                                // Cell 0, which holds the category text, is empty in this branch,
                                // so the category conversion further down does not run here.
                                l_string_array_01[0] = l_wert_01;

                                //21.08.2025
                                //Wenn nur eine Steueraufteilung in anderen Sammelaufstellungen vorliegt
                                if (!string.IsNullOrEmpty(l_vat_breakdown.zgf_line_total_basis_amount))
                                {
                                    // Cell 1 gets the formatted line-total basis amount only when
                                    // both basis amounts are present; when the line-total text
                                    // itself is empty, the cell is cleared. Cell 2, just below,
                                    // mirrors this for the allowance-charge basis amount.
                                    if (!string.IsNullOrEmpty(l_vat_breakdown.zgf_allow_charge_basis_amount))
                                        l_string_array_01[1] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(Convert.ToString(l_vat_breakdown.zgf_line_total_basis_amount));
                                }
                                else
                                    l_string_array_01[1] = string.Empty;

                                if (!string.IsNullOrEmpty(l_vat_breakdown.zgf_allow_charge_basis_amount))
                                {
                                    if (!string.IsNullOrEmpty(l_vat_breakdown.zgf_line_total_basis_amount))
                                        l_string_array_01[2] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(Convert.ToString(l_vat_breakdown.zgf_allow_charge_basis_amount));
                                }
                                else
                                    l_string_array_01[2] = string.Empty;
                                //21.08.2025

                                cls_statics.p_eigenschaften.p_dummy = "TODO";
                                cls_statics.p_eigenschaften.p_dummy = "TODO";
                                cls_statics.p_eigenschaften.p_dummy = "TODO";

                                // Lite mode puts the l_maskierung literal into the amount, rate
                                // and tax cells; otherwise those cells are cleared. Outside lite
                                // mode, this branch therefore passes zero for amount, rate and tax
                                // amount.
                                if (cls_statics.p_eigenschaften.p_lite)
                                {
                                    l_string_array_01[3] = l_maskierung;
                                    l_string_array_01[4] = l_maskierung;
                                    l_string_array_01[5] = l_maskierung;
                                }
                                else
                                {
                                    l_string_array_01[3] = string.Empty;
                                    l_string_array_01[4] = string.Empty;
                                    l_string_array_01[5] = string.Empty;
                                }

                                // The tax type is parsed by name with Enum.Parse only when a type
                                // code is present; an unknown name throws into the catch.
                                if (!string.IsNullOrEmpty(l_vat_breakdown.zgf_tax_type_code))
                                    l_tax_type = (s2industries.ZUGFeRD.TaxTypes)Enum.Parse(typeof(s2industries.ZUGFeRD.TaxTypes), l_vat_breakdown.zgf_tax_type_code);

                                cls_statics.p_eigenschaften.p_dummy = "TODO";

                                //06.08.2024
                                l_tax_exemption_reasondcode = null;

                                l_wert_02 = string.Empty;
                                l_applicable_amount = 0;
                                l_applicable_vat_rate = 0;
                                l_applicable_vat_amount = 0;
                                l_applicable_basis_amount = 0;

                                // Each non-empty cell is converted with p_f_convert_to_decimal_v1;
                                // empty cells leave the zero set just above.
                                if (!string.IsNullOrEmpty(l_string_array_01[3]))
                                    l_applicable_amount = cls_konvertierung.p_f_convert_to_decimal_v1(l_string_array_01[3], 2);

                                if (!string.IsNullOrEmpty(l_string_array_01[4]))
                                    l_applicable_vat_rate = cls_konvertierung.p_f_convert_to_decimal_v1(l_string_array_01[4], 2);

                                if (!string.IsNullOrEmpty(l_string_array_01[5]))
                                    l_applicable_vat_amount = cls_konvertierung.p_f_convert_to_decimal_v1(l_string_array_01[5], 2);

                                if (!string.IsNullOrEmpty(l_string_array_01[2]))
                                    cls_statics.p_eigenschaften.p_dummy = "TODO";
                                //06.08.2024

                                l_wert_02 = l_string_array_01[0];

                                //10.05.2024
                                if (!string.IsNullOrEmpty(l_wert_02))
                                {
                                    l_tax_category_code = (s2industries.ZUGFeRD.TaxCategoryCodes)Enum.Parse(typeof(s2industries.ZUGFeRD.TaxCategoryCodes), l_wert_02);

                                    //15.06.2024
                                    l_tax_category_code = cls_enum_code.p_f_text_in_enum<TaxCategoryCodes>(l_wert_02, default(TaxCategoryCodes));
                                }

                                // Lite mode passes zero for basis amount, tax amount and
                                // allowance-charge basis, and keeps the rate, type and category;
                                // the full call passes the converted values. In this branch
                                // l_wert_02, the text of cell 0, fills the exemption-reason
                                // position.
                                if (cls_statics.p_eigenschaften.p_lite)
                                    l_zgf.AddApplicableTradeTax(
                                            decimal.Zero,
                                            l_applicable_vat_rate,
                                            decimal.Zero,
                                            l_tax_type,
                                            l_tax_category_code,
                                            decimal.Zero,
                                            l_tax_exemption_reasondcode,
                                            l_wert_02,
                                            null);

                                else
                                    //25.06.2025
                                    l_zgf.AddApplicableTradeTax(l_applicable_amount,
                                        l_applicable_vat_rate,
                                        l_applicable_vat_amount,
                                        l_tax_type,
                                        l_tax_category_code,
                                        l_applicable_basis_amount,
                                        l_tax_exemption_reasondcode,
                                        l_wert_02,
                                        null);
                            }
                            //20.08.2025
                            else
                            {
                                l_count_02 = 0;
                                l_count_02 = l_vat_breakdown.p_liste_TAX_SUB_TOTALS.Count;
                                if (l_count_02 > 0)
                                {
                                    foreach (cls_BG_99_TAX_SUB_TOTAL l_tax_sub_total in l_vat_breakdown.p_liste_TAX_SUB_TOTALS)
                                    {
                                        cls_statics.p_eigenschaften.p_dummy = "TODO";
                                        l_wert_01 = string.Empty;
                                        cls_statics.p_eigenschaften.p_dummy = "TODO";
                                        // The exemption reason text comes from the sub total's
                                        // classified category when present. It is passed in the
                                        // exemption-reason position in place of the category text
                                        // used in the other branch.
                                        if (!string.IsNullOrEmpty(l_tax_sub_total.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason))
                                            l_wert_01 = l_tax_sub_total.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason;

                                        // The cells are rewritten for each sub total. Cell 0 gets
                                        // the category id, and cells 1 and 2 are cleared. Cells 3
                                        // and 5 get the formatted taxable and tax amounts, and
                                        // cell 4 gets the percent converted to a decimal and back
                                        // to text. Because cell 2 is cleared, the allowance-charge
                                        // basis passed later stays zero.
                                        l_string_array_01[0] = l_tax_sub_total.CLASSIFIED_TAX_CATEGORY.id;
                                        l_string_array_01[1] = string.Empty;
                                        l_string_array_01[2] = string.Empty;

                                        l_string_array_01[3] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(Convert.ToString(l_tax_sub_total.category_taxable_amount));
                                        l_string_array_01[4] = Convert.ToString(cls_konvertierung.p_f_convert_to_decimal_v1(l_tax_sub_total.CLASSIFIED_TAX_CATEGORY.percent, 2));
                                        l_string_array_01[5] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(Convert.ToString(l_tax_sub_total.category_tax_amount));

                                        if (cls_statics.p_eigenschaften.p_lite)
                                        {
                                            l_string_array_01[3] = l_maskierung;
                                            l_string_array_01[4] = l_maskierung;
                                            l_string_array_01[5] = l_maskierung;
                                        }

                                        // Type, category and exemption code are reset for each sub
                                        // total. The exemption code is taken from
                                        // bits_tax_exemption_reason_code only when its text form
                                        // is non-empty; otherwise it is passed as null.
                                        l_tax_type = default(TaxTypes);
                                        l_tax_category_code = default(TaxCategoryCodes);
                                        l_tax_exemption_reasondcode = null;
                                        if (!string.IsNullOrEmpty(l_tax_sub_total.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason_code))
                                            l_tax_exemption_reasondcode = l_tax_sub_total.CLASSIFIED_TAX_CATEGORY.bits_tax_exemption_reason_code;

                                        l_wert_02 = string.Empty;
                                        l_applicable_amount = 0;
                                        l_applicable_vat_rate = 0;
                                        l_applicable_vat_amount = 0;
                                        l_applicable_basis_amount = 0;

                                        if (!string.IsNullOrEmpty(l_string_array_01[3]))
                                            l_applicable_amount = cls_konvertierung.p_f_convert_to_decimal_v1(l_string_array_01[3], 2);

                                        if (!string.IsNullOrEmpty(l_string_array_01[4]))
                                            l_applicable_vat_rate = cls_konvertierung.p_f_convert_to_decimal_v1(l_string_array_01[4], 2);

                                        if (!string.IsNullOrEmpty(l_string_array_01[5]))
                                            l_applicable_vat_amount = cls_konvertierung.p_f_convert_to_decimal_v1(l_string_array_01[5], 2);

                                        if (!string.IsNullOrEmpty(l_string_array_01[2]))
                                            l_applicable_basis_amount = cls_konvertierung.p_f_convert_to_decimal_v1(l_string_array_01[2], 2);
                                        //06.08.2024

                                        l_wert_02 = l_string_array_01[0];

                                        //10.05.2024
                                        if (!string.IsNullOrEmpty(l_wert_02))
                                        {
                                            //15.06.2024
                                            l_tax_category_code = cls_enum_code.p_f_text_in_enum<TaxCategoryCodes>(l_wert_02, default(TaxCategoryCodes));
                                        }

                                        // The lite rule matches the other branch: zero amounts and
                                        // basis, with the real rate, category and exemption data.
                                        if (cls_statics.p_eigenschaften.p_lite)
                                            l_zgf.AddApplicableTradeTax(
                                                    decimal.Zero,
                                                    l_applicable_vat_rate,
                                                    decimal.Zero,
                                                    l_tax_type,
                                                    l_tax_category_code,
                                                    decimal.Zero,
                                                    l_tax_exemption_reasondcode,
                                                    l_wert_01,
                                                    null);

                                        else
                                            //25.06.2025
                                            l_zgf.AddApplicableTradeTax(l_applicable_amount,
                                                l_applicable_vat_rate,
                                                l_applicable_vat_amount,
                                                l_tax_type,
                                                l_tax_category_code,
                                                l_applicable_basis_amount,
                                                l_tax_exemption_reasondcode,
                                                l_wert_01,
                                                null);
                                    }
                                }
                            }
                            //20.08.2025
                        }

                        l_ok_liste_01 = true;
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_count_03));
                    }

                    l_count_04++;
                    if (!l_ok_liste_01)
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_04));

                    if (cls_statics.p_eigenschaften.p_stop)
                        break;
                }

                l_schleife_01 = true;
            }
            b_schleife_01 = 0;
            // The output table is released through cls_dispose.p_f_dispose_datatable, whose return
            // value replaces the local. This runs after the loop, whether the method succeeded or
            // stopped.
            l_dt_steuer_01 = cls_dispose.p_f_dispose_datatable(l_dt_steuer_01);
            l_tax_exemption_reasondcode = null;
            l_dt_steuer_01 = null;
            l_string_array_01 = null;
            return l_schleife_01;
        }
        /// <summary>
        /// Adds one additional referenced document of type ReferenceDocument per BG_24 entry. Each
        /// carries the supporting document reference as id, a display name, the attached bytes, the
        /// attached file name and the external location. An empty list writes nothing and still
        /// returns true.
        /// </summary>
        static bool pr_f_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT(cls_BG_00_INVOICE l_BG_00_INVOICE,
                    InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default(); 
            byte[] l_binary_nutzdaten = null;
            string l_name = null;

            int l_count_01 = 0;
            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            int l_count_02 = 0;
            int l_count_03 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_error = 1;
            b_exit = 1;
            for (b_schleife_01 = 0; b_schleife_01 == b_exit; b_schleife_01++)
            { }
            b_schleife_01 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;

            for (b_schleife_01 = 1; b_schleife_01 == b_error; b_schleife_01++)
            {
                l_count_01 = 0;
                l_count_01 = l_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Count;
                if (l_count_01 > 0)
                {
                    try
                    {
                        l_count_02++;
                        l_ok_liste_01 = false;
                        foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS l_BG_24 in l_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS)
                        {
                            //Zeilenumbrücke am Anfang/am Ende entfernen
                            if (l_BG_24.attached_document != null)
                            {
                                // attached_document is cleaned on the model object itself: a
                                // leading CR LF pair is cut, then surrounding whitespace is
                                // trimmed, and the change remains on the model after this method.
                                if (l_BG_24.attached_document.StartsWith("\r\n"))
                                    l_BG_24.attached_document = l_BG_24.attached_document.Substring(2);

                                l_BG_24.attached_document = l_BG_24.attached_document.Trim();

                                if (l_BG_24.attached_document.EndsWith("\r\n"))
                                    l_BG_24.attached_document = l_BG_24.attached_document.Substring(0, l_BG_24.attached_document.Length - 2);
                            }

                            l_binary_nutzdaten = null;
                            // The bytes are taken from bits_bytes as they are; when there are
                            // none, the document is added without content.
                            if (l_BG_24.bits_bytes != null)
                            {
                                try
                                {
                                    l_count_02++;
                                    l_binary_nutzdaten = l_BG_24.bits_bytes;
                                }
                                catch (Exception ex)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_count_02));
                                }
                            }

                            l_name = null;
                            // The name prefers supporting_document_description and falls back to
                            // zgf_name; with both empty it is null. For example, an empty
                            // description and zgf_name "Plan" give "Plan".
                            if (!string.IsNullOrEmpty(l_BG_24.supporting_document_description))
                            {
                                l_name = l_BG_24.supporting_document_description;
                            }
                            else if (!string.IsNullOrEmpty(l_BG_24.zgf_name))
                            {
                                l_name = l_BG_24.zgf_name;
                            }

                            //10.05.2024
                            l_zgf.AddAdditionalReferencedDocument(l_BG_24.supporting_document_reference,
                                AdditionalReferencedDocumentTypeCode.ReferenceDocument,
                                null,
                                l_name,
                                null,
                                l_binary_nutzdaten,
                                l_BG_24.zgf_attached_document_dateiname,
                                l_BG_24.external_document_location);
                            //10.05.2024
                        }

                        l_ok_liste_01 = true;
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_count_02));
                    }

                    l_count_03++;
                    if (!l_ok_liste_01)
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_03));

                    if (cls_statics.p_eigenschaften.p_stop)
                        break;
                }

                l_schleife_01 = true;
            }
            b_schleife_01 = 0;
            l_binary_nutzdaten = null;
            return l_schleife_01;
        }
        /// <summary>
        /// Hands every top-level BG_25 line to pr_v_BG_25_INVOICE_LINE_befuellen with an empty
        /// parent id; that helper recurses into sub-lines itself. The helper returns nothing and
        /// catches its own exceptions, so a failing line sets the stop flag but the remaining lines
        /// are still processed. This method returns true whenever the stop flag was clear on entry.
        /// </summary>
        static bool pr_f_BG_25_INVOICE_LINE(cls_BG_00_INVOICE l_BG_00_INVOICE,
                    InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            int l_count_02 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_error = 1;
            b_exit = 1;
            for (b_schleife_01 = 0; b_schleife_01 == b_exit; b_schleife_01++)
            { }
            b_schleife_01 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;

            for (b_schleife_01 = 1; b_schleife_01 == b_error;)
            {
                try
                {
                    l_count_02++;
                    l_ok_liste_01 = false;

                    foreach (cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE in l_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES)
                    {
                        pr_v_BG_25_INVOICE_LINE_befuellen(l_BG_00_INVOICE, l_BG_25_INVOICE_LINE, l_zgf, string.Empty);
                    }

                    l_ok_liste_01 = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_count_02));
                }

                if (!l_ok_liste_01)
                {
                }

                l_schleife_01 = true;
                b_schleife_01++;
            }
            b_schleife_01 = 0;
            return l_schleife_01;
        }
        /// <summary>
        /// Adds payment terms from payment_due_date and payment_terms. When both are empty, nothing
        /// is written and the method still returns true. A due date equal to the placeholder
        /// literal tested below counts as no date. With both present, the placeholder gives a
        /// terms-only entry, and any other date is parsed and added together with the terms. With
        /// only a date, a non-placeholder date is added alongside the empty terms text; with only
        /// terms, the text is added alone.
        /// </summary>
        static bool pr_f_BG_ZAHLUNGSBEDINGUNG(cls_BG_00_INVOICE l_BG_00_INVOICE,
                    InvoiceDescriptor l_zgf)
        {
            cls_startwerte.p_v_default();
            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            int l_count_01 = 0;
            int l_count_02 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_error = 1;
            b_exit = 1;
            for (b_schleife_01 = 0; b_schleife_01 == b_exit; b_schleife_01++)
            { }
            b_schleife_01 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;

            for (b_schleife_01 = 1; b_schleife_01 == b_error; b_schleife_01++)
            {
                // The try block is entered only when at least one of the two texts is non-empty.
                if (!string.IsNullOrEmpty(l_BG_00_INVOICE.payment_due_date) ||
                    !string.IsNullOrEmpty(l_BG_00_INVOICE.payment_terms))
                {
                    try
                    {
                        l_count_01++;
                        l_ok_liste_01 = false;
                        if (!string.IsNullOrEmpty(l_BG_00_INVOICE.payment_due_date) &&
                            !string.IsNullOrEmpty(l_BG_00_INVOICE.payment_terms))
                        {
                            // Dates are parsed with Convert.ToDateTime under the current culture.
                            // Text it cannot read throws, the catch sets the stop flag, and the
                            // method returns false.
                            if (l_BG_00_INVOICE.payment_due_date == "01.01.0001")
                                //29.03.2025: bei "Anzeigetext" ist ein Datum nicht unbedingt das was wir wollen
                                l_zgf.AddTradePaymentTerms(l_BG_00_INVOICE.payment_terms);
                            else
                                l_zgf.AddTradePaymentTerms(l_BG_00_INVOICE.payment_terms, Convert.ToDateTime(l_BG_00_INVOICE.payment_due_date));
                        }
                        else if (!string.IsNullOrEmpty(l_BG_00_INVOICE.payment_due_date))
                        {
                            if (l_BG_00_INVOICE.payment_due_date != "01.01.0001")
                                l_zgf.AddTradePaymentTerms(l_BG_00_INVOICE.payment_terms, Convert.ToDateTime(l_BG_00_INVOICE.payment_due_date));
                        }
                        else if (!string.IsNullOrEmpty(l_BG_00_INVOICE.payment_terms))
                        {
                            //21.08.2025
                            if (l_BG_00_INVOICE.payment_terms.Contains("#"))
                                l_zgf.AddTradePaymentTerms(l_BG_00_INVOICE.payment_terms);
                            else
                                l_zgf.AddTradePaymentTerms(l_BG_00_INVOICE.payment_terms); //29.03.2025: bei "Anzeigetext" ist ein Datum nicht unbedingt das was wir wollen, da das XML auch zur Einhaltung der einschlägigen Gesetze/Bedingungen in anderen Staaten geprüft wird
                        }

                        l_ok_liste_01 = true;
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_count_01));
                    }

                    l_count_02++;
                    if (!l_ok_liste_01)
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                    if (cls_statics.p_eigenschaften.p_stop)
                        break;
                }

                l_schleife_01 = true;
            }
            b_schleife_01 = 0;
            return l_schleife_01;
        }

        /// <summary>
        /// Fills a Party's name, trading name and description from a company group. Its first pass
        /// runs once, because both the counter and b_exit start at 0. That pass checks the party,
        /// the company and the root name in turn, raising a stop with marker 1, 2 or 3 for the
        /// first one missing. When the fill fails, the catch receives marker 1 and the failure
        /// check receives marker 4.
        /// </summary>
        static bool pr_f_party_befuellen(Party l_zgf_party, cls_BG_99_COMPANY l_company, string l_root_treenode_name)
        {
            cls_startwerte.p_v_default();
            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            int l_count_01 = 0;
            int l_count_02 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_error = 1;
            for (b_schleife_01 = 0; b_schleife_01 == b_exit; b_schleife_01++)
            {
                l_count_02++;
                if (l_zgf_party == null)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;

                l_count_02++;
                if (l_company == null)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;

                l_count_02++;
                if (string.IsNullOrEmpty(l_root_treenode_name))
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;
            }
            b_schleife_01 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;

            // Runs once: the break at the end of the success path and the break after a stop are
            // the only exits.
            for (b_schleife_01 = 1; b_schleife_01 == b_error;)
            {
                try
                {
                    l_count_01++;
                    l_ok_liste_01 = false;

                    // The name is copied directly, so an empty company name is stored as empty
                    // text, not null.
                    l_zgf_party.Name = l_company.name;

                    //TradingBusinessName <ram:TradingBusinessName>
                    if (!string.IsNullOrEmpty(l_company.trading_name))
                    {
                        // A trading name creates a new SpecifiedLegalOrganization that replaces
                        // any the party already had; without a trading name, the existing
                        // organization is left alone.
                        l_zgf_party.SpecifiedLegalOrganization = new LegalOrganization();
                        l_zgf_party.SpecifiedLegalOrganization.TradingBusinessName = pr_f_wert_uebertragen_string(l_company.trading_name, l_root_treenode_name, nameof(cls_BG_04_SELLER.trading_name));
                    }

                    //24.01.2023
                    l_zgf_party.Description = pr_f_wert_uebertragen_string(l_company.additional_legal_information, l_root_treenode_name,
                        nameof(cls_BG_04_SELLER.additional_legal_information));

                    l_ok_liste_01 = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_count_01));
                }

                l_count_02++;
                if (!l_ok_liste_01)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;

                l_schleife_01 = true;
                break;
            }
            b_schleife_01 = 0;
            return l_schleife_01;
        }
        /// <summary>
        /// Follows the structure of pr_f_party_befuellen, for a Contact. It runs three precondition
        /// checks with markers 1 to 3, copies the name from point as it is, and passes phone and
        /// email through the empty-to-null helper. It returns true only when all three were
        /// written.
        /// </summary>
        static bool pr_f_contact_befuellen(Contact l_zgf_contact, cls_BG_99_CONTACT l_contact, string l_root_treenode_name)
        {
            cls_startwerte.p_v_default();
            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            int l_count_01 = 0;
            int l_count_02 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_error = 1;
            for (b_schleife_01 = 0; b_schleife_01 == b_exit; b_schleife_01++)
            {
                l_count_02++;
                if (l_zgf_contact == null)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;

                l_count_02++;
                if (l_contact == null)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;

                l_count_02++;
                if (string.IsNullOrEmpty(l_root_treenode_name))
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;
            }
            b_schleife_01 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;

            for (b_schleife_01 = 1; b_schleife_01 == b_error;)
            {
                try
                {
                    l_count_01++;
                    l_ok_liste_01 = false;

                    l_zgf_contact.Name = l_contact.point;
                    l_zgf_contact.PhoneNo = pr_f_wert_uebertragen_string(l_contact.telephone_number, l_root_treenode_name, nameof(cls_BG_99_CONTACT.telephone_number));
                    l_zgf_contact.EmailAddress = pr_f_wert_uebertragen_string(l_contact.email_address, l_root_treenode_name, nameof(cls_BG_99_CONTACT.email_address));
                    l_ok_liste_01 = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_count_01));
                }

                l_count_02++;
                if (!l_ok_liste_01)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;

                l_schleife_01 = true;
                break;
            }
            b_schleife_01 = 0;
            return l_schleife_01;
        }
        static bool pr_f_postal_adress_befuellen(Party l_zgf_party, cls_BG_99_POSTAL_ADDRESS l_postal_adress, string l_root_treenode_name)
        {
            cls_startwerte.p_v_default();
            CountryCodes l_country_codes = default(CountryCodes);

            bool l_schleife_01 = false;
            bool l_ok_liste_01 = false;
            int l_count_01 = 0;
            int l_count_02 = 0;

            byte b_error = 0;
            byte b_exit = 0;
            byte b_schleife_01 = 0;

            l_schleife_01 = false;
            b_error = 1;
            for (b_schleife_01 = 0; b_schleife_01 == b_exit; b_schleife_01++)
            {
                l_count_02++;
                if (l_zgf_party == null)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;

                l_count_02++;
                if (l_postal_adress == null)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;

                l_count_02++;
                if (string.IsNullOrEmpty(l_root_treenode_name))
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;
            }
            b_schleife_01 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
                b_error = 0;

            for (b_schleife_01 = 1; b_schleife_01 == b_error;)
            {
                try
                {
                    l_count_01++;
                    l_ok_liste_01 = false;

                    //06.01.2025
                    if (!string.IsNullOrEmpty(l_postal_adress.address_line_2))
                    {
                        l_zgf_party.Street = pr_f_wert_uebertragen_string(l_postal_adress.address_line_2, l_root_treenode_name, nameof(cls_BG_99_POSTAL_ADDRESS.address_line_2));
                        l_zgf_party.ContactName = l_postal_adress.address_line_1;
                    }
                    else
                    {
                        l_zgf_party.Street = l_postal_adress.address_line_1;
                        l_zgf_party.ContactName = null;
                    }
                    //06.01.2025

                    l_zgf_party.AddressLine3 = pr_f_wert_uebertragen_string(l_postal_adress.address_line_3, l_root_treenode_name, nameof(cls_BG_99_POSTAL_ADDRESS.address_line_3));
                    // Post code and city are copied as they are. The country is converted only for
                    // a non-empty code, so an empty code leaves Country unchanged.
                    l_zgf_party.Postcode = l_postal_adress.post_code;
                    l_zgf_party.City = l_postal_adress.city;
                    l_zgf_party.CountrySubdivisionName = pr_f_wert_uebertragen_string(l_postal_adress.country_subdivision, l_root_treenode_name, nameof(cls_BG_99_POSTAL_ADDRESS.country_subdivision));

                    if (!string.IsNullOrEmpty(l_postal_adress.country_code))
                    {
                        l_country_codes = default(CountryCodes);

                        //15.06.2024
                        l_country_codes = cls_enum_code.p_f_text_in_enum<CountryCodes>(l_postal_adress.country_code, default(CountryCodes));

                        l_zgf_party.Country = l_country_codes;
                    }

                    l_ok_liste_01 = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_count_01));
                }

                l_count_02++;
                if (!l_ok_liste_01)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

                if (cls_statics.p_eigenschaften.p_stop)
                    break;

                l_schleife_01 = true;
                break;
            }
            b_schleife_01 = 0;
            return l_schleife_01;
        }
        /// <summary>
        /// Builds one TradeLineItem for a BG_25 line, appends it to the descriptor's line list, and
        /// then recurses into the line's own sub-lines with this line's identifier as their parent
        /// id. It catches its own exceptions: a failure sets the stop flag and triggers a second
        /// report with marker 1, and whatever was added before the failure stays on the descriptor.
        /// A child's failure is handled inside the child's own call, so the parent goes on with its
        /// remaining children.
        /// </summary>
        static void pr_v_BG_25_INVOICE_LINE_befuellen(cls_BG_00_INVOICE l_BG_00_INVOICE, cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE, InvoiceDescriptor l_zgf, string l_zgf_parent_line_id)
        {
            cls_startwerte.p_v_default();
            ApplicableProductCharacteristic l_applicable_product_characteristic = null;
            BuyerOrderReferencedDocument l_BuyerOrderReferencedDocument = null;

            List<ApplicableProductCharacteristic> l_liste_ApplicableProductCharacteristic = null;
            List<DesignatedProductClassification> l_DesignatedProductClassification = null;

            ReceivableSpecifiedTradeAccountingAccount l_ReceivableSpecifiedTradeAccountingAccount = null;
            TradeLineItem l_trade_line_item = null;

            object l_wert_01 = null;

            decimal l_preis_01 = 0;
            decimal l_preis_02 = 0;

            bool l_schleife_01 = false;
            int l_count_01 = 0;
            int l_count_02 = 0;

            try
            {
                l_count_01++;
                l_schleife_01 = false;

                l_trade_line_item = null;
                l_trade_line_item = new TradeLineItem(l_BG_25_INVOICE_LINE.line_identifier.identifier);
                // Top-level lines get an empty parent id. Right after this, a non-empty class
                // ident list version id is left-padded with zeros to four characters before
                // conversion, so "160" becomes "0160".
                l_trade_line_item.SetParentLineId(l_zgf_parent_line_id);

                //10.05.2024
                //ob die "0001" "0160" usw bei der Eingabe am Anfang hinzugefügt werden, ist noch nicht entschieden !!!!!!!!!!
                if (!string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.zgf_class_ident_list_version_id)) //suche
                    l_trade_line_item.GlobalID.SchemeID = cls_enum_code.p_f_text_in_enum_v2<GlobalIDSchemeIdentifiers>(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.zgf_class_ident_list_version_id.PadLeft(4, '0'), default(GlobalIDSchemeIdentifiers));

                l_trade_line_item.SellerAssignedID = l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier.identifier;
                l_trade_line_item.BuyerAssignedID = l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.buyers_identifier.identifier;
                l_trade_line_item.Name = l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.name;
                l_trade_line_item.Description = l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.description;
                // NetQuantity is the price base quantity converted with a second argument of -1,
                // whereas the document amounts elsewhere use 2.
                l_trade_line_item.NetQuantity = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_base_quantity_dec, -1);

                l_trade_line_item.BilledQuantity = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_25_INVOICE_LINE.bits_quantity_dec, -1);
                l_trade_line_item.ChargeFreeQuantity = null;
                l_trade_line_item.PackageQuantity = null;
                // The line total is billed quantity times net price, divided by the price base
                // quantity, plus all line charges, minus all line allowances; a base quantity of 0
                // divides by 1 instead. For example, quantity 3, net price 10, base quantity 1,
                // charges 2 and allowances 5 give 30 + 2 - 5 = 27.
                l_trade_line_item.LineTotalAmount = cls_konvertierung.p_f_convert_to_decimal_v1(l_trade_line_item.BilledQuantity * l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_net_price_dec
                    / (l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_base_quantity_dec == 0 ? 1 : l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_base_quantity_dec)
                    + l_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE.Sum(l_ac => l_ac.bits_amount_dec)
                    - l_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE.Sum(l_ac => l_ac.bits_amount_dec), 2); //05.07.2022

                // Lite mode overwrites all quantities and the line total with zero after they have
                // been computed.
                if (cls_statics.p_eigenschaften.p_lite)
                {
                    l_trade_line_item.NetQuantity = decimal.Zero;
                    l_trade_line_item.BilledQuantity = decimal.Zero;
                    l_trade_line_item.ChargeFreeQuantity = decimal.Zero;
                    l_trade_line_item.PackageQuantity = decimal.Zero;
                    l_trade_line_item.LineTotalAmount = decimal.Zero;
                }

                //BillingPeriod
                if (!string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.start_date))
                {
                    // The period dates are taken from the already converted bits_ fields, but only
                    // when their text form is non-empty.
                    l_trade_line_item.BillingPeriodStart = l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.bits_start_date_date;
                }

                if (!string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.end_date))
                {
                    l_trade_line_item.BillingPeriodEnd = l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.bits_end_date_date;
                }
                //BillingPeriod

                //Tax
                l_trade_line_item.TaxCategoryCode = cls_enum_code.p_f_text_in_enum<TaxCategoryCodes>(l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_category_code, 0); //#404
                // The rate goes through p_f_convert_to_decimal_v1 with 2. Category and tax type
                // are converted with 0 as their fallback, the exemption text is copied, and the
                // exemption code is always null.
                l_trade_line_item.TaxPercent = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.bits_item_vat_rate_dec, 2);
                l_trade_line_item.TaxType = cls_enum_code.p_f_text_in_enum<TaxTypes>(l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.zgf_tax_type_code, 0); //#406
                l_trade_line_item.TaxExemptionReason = l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.zgf_exemption_reason; //#405
                l_trade_line_item.TaxExemptionReasonCode = null;
                //Tax

                l_preis_01 = 0;
                l_preis_01 = l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_net_price_dec; //#208
                l_preis_02 = 0;
                l_preis_02 = l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_discount_dec;

                // The net price is assigned as it is, the gross price goes through
                // p_f_convert_to_decimal_v1 with -1, and the gross quantity comes from the price
                // base quantity; lite mode then zeroes all three.
                l_trade_line_item.NetUnitPrice = l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_net_price_dec; //#208
                l_trade_line_item.GrossUnitPrice = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_gross_price_dec, -1);
                l_trade_line_item.GrossQuantity = l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_base_quantity_dec;
                if (cls_statics.p_eigenschaften.p_lite)
                {
                    l_trade_line_item.NetUnitPrice = decimal.Zero;
                    l_trade_line_item.GrossUnitPrice = decimal.Zero;
                    l_trade_line_item.GrossQuantity = decimal.Zero;
                }

                l_trade_line_item.UnitCode = default(QuantityCodes);
                // The unit code falls back to the default QuantityCodes value for an unknown code,
                // and the charge-free and package units copy it.
                l_trade_line_item.UnitCode = cls_enum_code.p_f_text_in_enum<QuantityCodes>(l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code, default(QuantityCodes)); //bits_unit_code ##19.06.2022
                l_trade_line_item.ChargeFreeUnitCode = default(QuantityCodes); //suche
                l_trade_line_item.ChargeFreeUnitCode = l_trade_line_item.UnitCode; //suche
                l_trade_line_item.PackageUnitCode = default(QuantityCodes); //suche
                l_trade_line_item.PackageUnitCode = l_trade_line_item.UnitCode; //suche

                l_wert_01 = l_trade_line_item.AssociatedDocument.LineID;
                l_wert_01 = l_trade_line_item.AssociatedDocument.LineStatusCode;
                l_wert_01 = l_trade_line_item.AssociatedDocument.LineStatusReasonCode;
                l_wert_01 = l_trade_line_item.AssociatedDocument.ParentLineID;

                // The line note is added on every call, even when line_note is empty or null.
                l_trade_line_item.AssociatedDocument.Notes.Add(new Note(l_BG_25_INVOICE_LINE.line_note)); //nehme: EINE-EINZELNE Rechnungsposition

                l_trade_line_item.ActualDeliveryDate = null;

                //BuyerOrderReferencedDocument #67
                l_BuyerOrderReferencedDocument = null;
                // Every line gets a BuyerOrderReferencedDocument carrying the referenced
                // purchase-order line, plus an empty ContractReferencedDocument.
                l_BuyerOrderReferencedDocument = new BuyerOrderReferencedDocument();
                l_BuyerOrderReferencedDocument.LineID = l_BG_25_INVOICE_LINE.referenced_purch_order_line_ref;
                l_trade_line_item.BuyerOrderReferencedDocument = l_BuyerOrderReferencedDocument;

                l_trade_line_item.DeliveryNoteReferencedDocument = null;
                l_trade_line_item.ContractReferencedDocument = new ContractReferencedDocument();

                // The accounting account list is replaced by a one-element list holding
                // buyer_accounting_reference; the entry is present even when that reference is
                // empty.
                l_trade_line_item.ReceivableSpecifiedTradeAccountingAccounts = new List<ReceivableSpecifiedTradeAccountingAccount>();

                l_ReceivableSpecifiedTradeAccountingAccount = null;
                l_ReceivableSpecifiedTradeAccountingAccount = new ReceivableSpecifiedTradeAccountingAccount();
                l_ReceivableSpecifiedTradeAccountingAccount.TradeAccountID = l_BG_25_INVOICE_LINE.buyer_accounting_reference;

                l_trade_line_item.ReceivableSpecifiedTradeAccountingAccounts.Add(l_ReceivableSpecifiedTradeAccountingAccount);

                l_liste_ApplicableProductCharacteristic = null;
                l_liste_ApplicableProductCharacteristic = new List<ApplicableProductCharacteristic>();
                // Creates one characteristic per BG_32 attribute, with the name as description and
                // the value as value; lite mode overwrites both with l_maskierung. The built list
                // then replaces the line's existing characteristics through Clear and Add.
                foreach (cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES l_invoice_line_attribut in l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES)
                {
                    l_applicable_product_characteristic = null;
                    l_applicable_product_characteristic = new ApplicableProductCharacteristic();
                    l_applicable_product_characteristic.Description = l_invoice_line_attribut.attribute_name;
                    l_applicable_product_characteristic.Value = l_invoice_line_attribut.attribute_value;
                    if (cls_statics.p_eigenschaften.p_lite)
                    {
                        l_applicable_product_characteristic.Description = l_maskierung;
                        l_applicable_product_characteristic.Value = l_maskierung;
                    }

                    l_liste_ApplicableProductCharacteristic.Add(l_applicable_product_characteristic);
                }
                l_trade_line_item.ApplicableProductCharacteristics.Clear();
                foreach (ApplicableProductCharacteristic l_trade_object in l_liste_ApplicableProductCharacteristic)
                {
                    l_trade_line_item.ApplicableProductCharacteristics.Add(l_trade_object);
                }

                l_DesignatedProductClassification = null;
                l_DesignatedProductClassification = l_trade_line_item.DesignatedProductClassifications;

                //DesignatedProductClassification
                l_trade_line_item.OriginTradeCountry = cls_enum_code.p_f_text_in_enum<CountryCodes>(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.country_of_origin, default(CountryCodes)); //XRechnung: BT-159
                //DesignatedProductClassification

                l_trade_line_item.ShipTo = null; //aus Ebene 05 kommt eine weitere Adresse
                l_trade_line_item.UltimateShipTo = null; //aus Ebene 06 kommt eine weitere Adresse

                // The item is appended before its allowances and charges are attached. The list
                // holds this same TradeLineItem object, so the later additions still show up on
                // the descriptor.
                l_zgf.GetTradeLineItems().Add(l_trade_line_item);

                //Allowance
                if (!string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.price_discount))
                {
                    // A price discount adds one allowance with the gross price as basis and the
                    // discount amount as value, both from the converted bits_ fields, with no
                    // percentage and no reason.
                    l_trade_line_item.AddTradeAllowance(
                        cls_enum_code.p_f_text_in_enum<CurrencyCodes>(l_BG_00_INVOICE.invoice_currency_code, default(CurrencyCodes)),
                        l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_gross_price_dec,
                        l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_discount_dec,
                        null,
                        null);

                }

                if (l_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE.Count > 0)
                {
                    // Each BG_27 allowance is added with basis, amount and percentage in full mode
                    // and with zeros for all three in lite mode; reason text and reason code are
                    // kept in both. The currency is converted from invoice_currency_code on every
                    // call.
                    foreach (cls_BG_99_ALLOWANCES_CHARGES l_BG_27 in l_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE)
                    {
                        //26.05.2025
                        if (cls_statics.p_eigenschaften.p_lite)
                            l_trade_line_item.AddTradeAllowance(
                                cls_enum_code.p_f_text_in_enum<CurrencyCodes>(l_BG_00_INVOICE.invoice_currency_code, default(CurrencyCodes)),
                                decimal.Zero,
                                decimal.Zero,
                                decimal.Zero,
                                l_BG_27.reason,
                                cls_enum_code.p_f_text_in_enum<AllowanceReasonCodes>(l_BG_27.reason_code, default(AllowanceReasonCodes))
                                );

                        else
                            l_trade_line_item.AddTradeAllowance(
                                cls_enum_code.p_f_text_in_enum<CurrencyCodes>(l_BG_00_INVOICE.invoice_currency_code, default(CurrencyCodes)),
                                l_BG_27.bits_base_amount_dec,
                                l_BG_27.bits_amount_dec,
                                l_BG_27.bits_percentage_dec,
                                l_BG_27.reason,
                                cls_enum_code.p_f_text_in_enum<AllowanceReasonCodes>(l_BG_27.reason_code, default(AllowanceReasonCodes))
                                );
                    }
                }

                if (l_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE.Count > 0)
                {
                    // Charges follow the same pattern, using ChargeReasonCodes.
                    foreach (cls_BG_99_ALLOWANCES_CHARGES l_BG_28 in l_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE)
                    {
                        //26.05.2025
                        if (cls_statics.p_eigenschaften.p_lite)
                            l_trade_line_item.AddTradeCharge(
                                cls_enum_code.p_f_text_in_enum<CurrencyCodes>(l_BG_00_INVOICE.invoice_currency_code, default(CurrencyCodes)),
                                decimal.Zero,
                                decimal.Zero,
                                decimal.Zero,
                                l_BG_28.reason,
                                cls_enum_code.p_f_text_in_enum<ChargeReasonCodes>(l_BG_28.reason_code, default(ChargeReasonCodes))
                                );
                        else
                            l_trade_line_item.AddTradeCharge(
                                cls_enum_code.p_f_text_in_enum<CurrencyCodes>(l_BG_00_INVOICE.invoice_currency_code, default(CurrencyCodes)),
                                l_BG_28.bits_base_amount_dec,
                                l_BG_28.bits_amount_dec,
                                l_BG_28.bits_percentage_dec,
                                l_BG_28.reason,
                                cls_enum_code.p_f_text_in_enum<ChargeReasonCodes>(l_BG_28.reason_code, default(ChargeReasonCodes))
                                );
                    }
                        
                }

                //BG_25_INVOICE_LINE
                foreach (cls_BG_25_INVOICE_LINE l_BG_25 in l_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES)
                {
                    // Recursion: each sub-line is filled with this line's identifier as its parent
                    // id and appended to the same descriptor list. Nested lines therefore appear
                    // after their parent, in depth-first order.
                    pr_v_BG_25_INVOICE_LINE_befuellen(l_BG_00_INVOICE, l_BG_25, l_zgf, l_BG_25_INVOICE_LINE.line_identifier.identifier);
                }
                //BG_25_INVOICE_LINE

                l_schleife_01 = true;
            }
            catch (Exception ex)
            {
                // The catch receives marker 1; the check below adds marker 1 from l_count_02
                // whenever the body did not finish.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_count_01));
            }

            l_count_02++;
            if (!l_schleife_01)
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_count_02));

            if (cls_statics.p_eigenschaften.p_stop)
            { }

            l_applicable_product_characteristic = null;
            l_BuyerOrderReferencedDocument = null;
            l_liste_ApplicableProductCharacteristic = null;
            l_DesignatedProductClassification = null;
            l_ReceivableSpecifiedTradeAccountingAccount = null;
            l_trade_line_item = null;
            l_wert_01 = null;
        }

        /// <summary>
        /// Returns null for null or empty text and the text unchanged otherwise; the result depends
        /// only on the first argument. For example, "" gives null and "A" gives "A".
        /// </summary>
        static string pr_f_wert_uebertragen_string(string xrechnung,
                    string root_node_name, string node_name)
        {
            if (string.IsNullOrEmpty(xrechnung))
                return null;

            return xrechnung;
        }
        /// <summary>
        /// Empty text gives null. Anything else is parsed with Convert.ToDateTime under the current
        /// culture, and text it cannot read throws FormatException to the calling method, which
        /// handles it in its own catch where it has one.
        /// </summary>
        static DateTime? pr_f_wert_uebertragen_datetime(string xrechnung,
                    string root_node_name, string node_name)
        {
            cls_startwerte.p_v_default();
            if (string.IsNullOrEmpty(xrechnung))
                return null; 
            
            return Convert.ToDateTime(xrechnung);
        }
        /// <summary>
        /// Returns the value as given, or null for null; the enum type is not consulted. Callers
        /// parse the result themselves, as pr_f_BG_00_INVOICE does with Enum.Parse.
        /// </summary>
        static object pr_f_wert_uebertragen_enum(object xrechnung,
                    string root_node_name, string node_name,
                    Type l_enum_type)
        {
            if (xrechnung == null)
                return null;

            return xrechnung;
        }

        #endregion
    }
}
