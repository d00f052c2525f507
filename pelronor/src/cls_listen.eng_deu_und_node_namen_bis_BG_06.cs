/*
 * Builds the fixed lookup tables the invoice editor reads: German labels keyed by the English
 * member names of the ZUGFeRD invoice-type and payment-means enums, save-format numbers mapped to
 * their names, the invoice sections that must be filled, extra required fields, and the tree
 * entries with their fields. Every method is private and static and builds a new collection on
 * each call, so no state is shared between calls and a caller may change what it gets back. The
 * section strings such as cls_BG_04_SELLER tie the lists together, so the required lists, the root
 * entries and the per-section field entries must spell them the same way for lookups across them
 * to match. Only the label table can fail while it is filled, and it reports that failure through
 * the shared error handler instead of throwing.
 */
namespace pelronor
{
    using System;
    using System.Collections.Generic;

    using System.Windows.Forms;

    using s2industries.ZUGFeRD;



    using static pelronor.pc_enum;

    using Microsoft.Win32;

    partial class cls_listen
    {
        /// <summary>
        /// Returns one dictionary for both enums, keyed by the English member name with the German
        /// label as value. Where no German text is set, the English name is stored as its own
        /// label, so a lookup by any listed name finds an entry and shows at least the English
        /// text. A caller can turn a value into display text with
        /// dictionary[Enum.GetName(typeof(InvoiceType), value)].
        /// </summary>
        private static Dictionary<string, string> pr_f_dic_erstellen_eng_deu()
        {
            cls_startwerte.p_v_default();


            Type enum_type = null;

            // A single dictionary takes the entries of both enums, so a key may occur only once
            // across the invoice-type and payment-means lists together.
            Dictionary<string, string> dictionary = null;
            dictionary = null;
            dictionary = new Dictionary<string, string>();
            enum_type = null;
            enum_type = typeof(InvoiceType);

            try
            {

                // Each key comes from Enum.GetName on the current enum_type. Dictionary.Add throws
                // on a key that is already present or on a null key, and the catch below then
                // stops filling at that point.
                dictionary.Add(Enum.GetName(enum_type, InvoiceType.Unknown), "Unbekannt");
                dictionary.Add(Enum.GetName(enum_type, InvoiceType.Debit), "Wertbelastung");
                dictionary.Add(Enum.GetName(enum_type, InvoiceType.CreditOnOwnInvoice), "GutschriftAufEigeneRechnung");
                dictionary.Add(Enum.GetName(enum_type, InvoiceType.FactoringBilling), "Teilrechnung");
                dictionary.Add(Enum.GetName(enum_type, InvoiceType.CommercialInvoice), "Handelsrechnung");
                dictionary.Add(Enum.GetName(enum_type, InvoiceType.CreditNote), "Gutschrift");
                dictionary.Add(Enum.GetName(enum_type, InvoiceType.DebitNote), "Belastungsanzeige");
                dictionary.Add(Enum.GetName(enum_type, InvoiceType.CorrectedInvoice), "Korrekturrechnung");
                dictionary.Add(Enum.GetName(enum_type, InvoiceType.PrepaymentInvoice), "Vorauszahlungsrechnung");
                dictionary.Add(Enum.GetName(enum_type, InvoiceType.SelfBilledInvoice), "SelbstausgestellteRechnung");
                dictionary.Add(Enum.GetName(enum_type, InvoiceType.FutureInvoice), "Storno");
                dictionary.Add(Enum.GetName(enum_type, InvoiceType.InvoicingDataSheet), "Buchungshilfe");
                dictionary.Add(Enum.GetName(enum_type, InvoiceType.InstalmentInvoice), "AbschlagsrechnungBau");
                dictionary.Add(Enum.GetName(enum_type, InvoiceType.PartialConstructionInvoice), "TeilschlussrechnungBau");
                dictionary.Add(Enum.GetName(enum_type, InvoiceType.FinalConstructionInvoice), "SchlussrechnungBau");
                dictionary.Add(Enum.GetName(enum_type, InvoiceType.DirectDebit), "Lastschrift_mit_Selbstfakturierung");

                // From here on, enum_type must be the payment-means type, because Enum.GetName
                // resolves each value against the type it is given.
                enum_type = null;
                enum_type = typeof(PaymentMeansTypeCodes);
                if (!dictionary.ContainsKey(Enum.GetName(enum_type, PaymentMeansTypeCodes.Unknown)))
                    dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Unknown), "KeineZahlungsartDefiniert");
                // An identity entry maps the member name to itself. The lookup still succeeds and
                // the English name serves as the label.
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.InstrumentNotDefined), Enum.GetName(enum_type, PaymentMeansTypeCodes.InstrumentNotDefined));
                // Literal string keys like this one are added as plain text rather than through
                // Enum.GetName. Text stored under that spelling therefore also gets the German
                // label, as long as no enum name already uses the same key.
                dictionary.Add("AutomatedClearingHouseDebit", "BelastungDurchAutomatisierteClearingstelle");
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.ACH), "BelastungDurchAutomatisierteClearingstelle");
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.ACHcredit), Enum.GetName(enum_type, PaymentMeansTypeCodes.ACHcredit));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.AccountDebit), Enum.GetName(enum_type, PaymentMeansTypeCodes.AccountDebit));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.AccountCredit), Enum.GetName(enum_type, PaymentMeansTypeCodes.AccountCredit));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Giro), Enum.GetName(enum_type, PaymentMeansTypeCodes.Giro));
                if (!dictionary.ContainsKey(Enum.GetName(enum_type, PaymentMeansTypeCodes.DirectDebit)))
                    dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.DirectDebit), Enum.GetName(enum_type, PaymentMeansTypeCodes.DirectDebit));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.DebitClearingAgreed), Enum.GetName(enum_type, PaymentMeansTypeCodes.DebitClearingAgreed));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Cash), "Bar");
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.CreditTransfer), Enum.GetName(enum_type, PaymentMeansTypeCodes.CreditTransfer));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.DebitTransfer), Enum.GetName(enum_type, PaymentMeansTypeCodes.DebitTransfer));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.SEPACreditTransfer), Enum.GetName(enum_type, PaymentMeansTypeCodes.SEPACreditTransfer));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.SEPADirectDebit), Enum.GetName(enum_type, PaymentMeansTypeCodes.SEPADirectDebit));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.SEPAInterbankDirectDebit), Enum.GetName(enum_type, PaymentMeansTypeCodes.SEPAInterbankDirectDebit));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.SEPAB2BDirectDebit), Enum.GetName(enum_type, PaymentMeansTypeCodes.SEPAB2BDirectDebit));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.SEPACoreDirectDebit), Enum.GetName(enum_type, PaymentMeansTypeCodes.SEPACoreDirectDebit));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.SEPACardCreditTransfer), Enum.GetName(enum_type, PaymentMeansTypeCodes.SEPACardCreditTransfer));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Cheque), Enum.GetName(enum_type, PaymentMeansTypeCodes.Cheque));
                // The German label is given to the Reserved20 name here, while the Cheque entry
                // above keeps its English name as its label.
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved20), "Scheck");
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.PaymentByPostgiro), Enum.GetName(enum_type, PaymentMeansTypeCodes.PaymentByPostgiro));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.PaymentByBankgiro), Enum.GetName(enum_type, PaymentMeansTypeCodes.PaymentByBankgiro));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved23), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved23));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved24), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved24));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved25), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved25));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved26), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved26));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved27), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved27));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved28), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved28));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved29), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved29));
                // These literal keys pair with the Reserved30 and Reserved31 entries that follow,
                // which get the same German labels, so both spellings show the same text.
                dictionary["CreditTransfer"] = "Überweisung";
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved30), "Überweisung");
                dictionary["DebitTransfer"] = "Lastschriftübermittlung";
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved31), "Lastschriftübermittlung");
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved32), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved32));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved33), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved33));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved34), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved34));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved35), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved35));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved36), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved36));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved37), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved37));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved38), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved38));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved39), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved39));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved40), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved40));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved41), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved41));
                // Only a few payment-means members get German labels, such as this one, Cash,
                // Reserved48, Reserved49, Reserved54, Reserved55, Reserved57 and
                // ClearingBetweenPartners. The rest map to their own English names.
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.PaymentToBankAccount), "ZahlungAnBankkonto");
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved43), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved43));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved44), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved44));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved45), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved45));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved46), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved46));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved47), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved47));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved48), "Bankkkarte");
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved49), "Lastschriftverfahren");
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved50), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved50));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved51), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved51));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved52), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved52));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved53), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved53));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved54), "Kreditkarte");
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved55), "Debitkarte");
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved56), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved56));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved57), "Dauerauftrag");
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved58), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved58));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved59), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved59));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved60), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved60));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved61), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved61));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved62), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved62));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved63), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved63));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved64), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved64));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved65), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved65));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved66), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved66));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved67), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved67));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved68), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved68));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved69), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved69));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved70), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved70));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved71), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved71));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved72), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved72));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved73), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved73));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved74), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved74));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved75), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved75));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved76), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved76));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved77), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved77));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved78), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved78));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved79), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved79));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved80), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved80));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved81), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved81));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.ClearingBetweenPartners), "AusgleichZwischenPartnern");
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved83), Enum.GetName(enum_type, PaymentMeansTypeCodes.Reserved83));
                dictionary.Add(Enum.GetName(enum_type, PaymentMeansTypeCodes.Mutually_Defined), Enum.GetName(enum_type, PaymentMeansTypeCodes.Mutually_Defined));
            }
            catch (Exception ex)
            {
                // Any exception from the Add calls above is passed to cls_try.p_f_err, and its
                // result is stored in cls_statics.p_eigenschaften.p_stop. The method still returns
                // the dictionary, which then holds only the entries added before the failing call.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", 1));
            }

            enum_type = null;


            // Never null. On success it holds every entry above; after a caught failure it holds
            // only the part that was filled before it.
            return dictionary;
        }

        /// <summary>
        /// Maps each numeric value of xml_speichern_format to its member name and leaves out none.
        /// Keys are the integer values, so a caller can cast a chosen key back to
        /// xml_speichern_format. For example, a member with value 2 gives the entry 2 to its own
        /// name.
        /// </summary>
        private static Dictionary<int, string> pr_f_dic_erstellen_e_rechnung_speichern_format()
        {
            Dictionary<int, string> dictionary = null;
            dictionary = null;
            string[] names = null;
            Array enumvalue = null;


            dictionary = new Dictionary<int, string>();


            names = null;
            names = Enum.GetNames(typeof(xml_speichern_format));

            enumvalue = null;
            enumvalue = Enum.GetValues(typeof(xml_speichern_format));
            // Enum.GetValues returns the members sorted by their numeric value, so the entries are
            // added in ascending value order.
            foreach (xml_speichern_format wert in enumvalue)
            {
                // The none member is skipped, so it never shows up as a save choice. Every other
                // member is added under its own value.
                if (wert == xml_speichern_format.none)
                {
                    continue;
                }
                else
                    dictionary.Add((int)wert, Enum.GetName(typeof(xml_speichern_format), wert));
            }


            // Holds one entry for each xml_speichern_format member except none, and is empty if
            // none is the only member.
            return dictionary;
        }






        /// <summary>
        /// Lists the section names that count as required in the invoice editor. Each string must
        /// match the section string used in the root tree list exactly, because the two lists are
        /// joined only by that text.
        /// </summary>
        private static List<string> pr_f_liste_erstellen_frm_rechnung_erstellen_03_pflicht_baugruppen()
        {
            List<string> liste = null;

            liste = null;
            liste = new List<string>();

            liste.Add("cls_BG_00_INVOICE");
            liste.Add("cls_BG_02_PROCESS_CONTROL");
            liste.Add("cls_BG_04_SELLER");
            liste.Add("cls_BG_06_SELLER_CONTACT");
            liste.Add("cls_BG_07_BUYER");
            // cls_BG_00_ZAHLUNGSBEDINGUNG is required as well, and the root tree list also carries
            // it, labelled Zahlungsbedingungen.
            liste.Add("cls_BG_00_ZAHLUNGSBEDINGUNG");
            liste.Add("cls_BG_16_PAYMENT_INSTRUCTIONS");
            liste.Add("cls_BG_22_DOCUMENT_TOTALS");
            liste.Add("cls_BG_23_VAT_BREAKDOWN");
            liste.Add("cls_BG_25_INVOICE_LINE");


            return liste;
        }

        /// <summary>
        /// Lists single required fields in addition to the required sections. Each entry is built
        /// as section name, then " - ", then field name.
        /// </summary>
        private static List<string> pr_f_liste_erstellen_frm_rechnung_erstellen_03_pflicht_nodes_zusaetzlich()
        {
            List<string> liste = null;

            liste = null;
            liste = new List<string>();

            // This builds the text "cls_BG_00_INVOICE - leitweg_id". Any code that matches against
            // this list has to build its key with the same separator, spaces included.
            liste.Add("cls_BG_00_INVOICE" + " - " + "leitweg_id");
            // vat_identifier is also the field string of the Umsatzsteuer-ID entry in the seller
            // field list, so that field is both listed in the tree and marked as required.
            liste.Add("cls_BG_04_SELLER" + " - " + "vat_identifier");



            return liste;
        }


        /// <summary>
        /// Returns the top-level tree entries in the order they are added. Each cls_tn_tp_tag takes
        /// a German label, then a section string, then a field string. For these root entries the
        /// section and field strings are the same, because the entry stands for a whole section
        /// rather than for one field.
        /// </summary>
        private static List<cls_tn_tp_tag> pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_root()
        {
            List<cls_tn_tp_tag> liste = null;

            liste = null;
            liste = new List<cls_tn_tp_tag>();

            liste.Add(new cls_tn_tp_tag("Rechnung", "cls_BG_00_INVOICE", "cls_BG_00_INVOICE"));

            // Unlike the other root entries, this one carries invoiced_object_identifier for both
            // strings instead of a cls_BG section name, so it matches none of the entries in the
            // required-section list.
            liste.Add(new cls_tn_tp_tag("Referenzen", "invoiced_object_identifier", "invoiced_object_identifier"));
            liste.Add(new cls_tn_tp_tag("Verkäufer", "cls_BG_04_SELLER", "cls_BG_04_SELLER"));
            liste.Add(new cls_tn_tp_tag("Verkäufer Ansprechpartner", "cls_BG_06_SELLER_CONTACT", "cls_BG_06_SELLER_CONTACT"));
            liste.Add(new cls_tn_tp_tag("Käufer", "cls_BG_07_BUYER", "cls_BG_07_BUYER"));
            liste.Add(new cls_tn_tp_tag("Käufer Ansprechpartner", "cls_BG_09_BUYER_CONTACT", "cls_BG_09_BUYER_CONTACT"));
            liste.Add(new cls_tn_tp_tag("Lieferinformationen", "cls_BG_13_DELIVERY_INFORMATION", "cls_BG_13_DELIVERY_INFORMATION"));
            liste.Add(new cls_tn_tp_tag("Zahlungsempfänger", "cls_BG_10_PAYEE", "cls_BG_10_PAYEE"));
            liste.Add(new cls_tn_tp_tag("Steuervertreter des Verkäufers", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"));
            liste.Add(new cls_tn_tp_tag("Bemerkungen", "cls_BG_01_INVOICE_NOTE", "cls_BG_01_INVOICE_NOTE"));
            liste.Add(new cls_tn_tp_tag("Zahlungsbedingungen", "cls_BG_00_ZAHLUNGSBEDINGUNG", "cls_BG_00_ZAHLUNGSBEDINGUNG"));
            liste.Add(new cls_tn_tp_tag("Zahlungsanweisung", "cls_BG_16_PAYMENT_INSTRUCTIONS", "cls_BG_16_PAYMENT_INSTRUCTIONS"));
            liste.Add(new cls_tn_tp_tag("Positionen", "cls_BG_25_INVOICE_LINE", "cls_BG_25_INVOICE_LINE"));
            liste.Add(new cls_tn_tp_tag("Gesamtbeträge", "cls_BG_22_DOCUMENT_TOTALS", "cls_BG_22_DOCUMENT_TOTALS"));
            liste.Add(new cls_tn_tp_tag("Umsatzsteueraufschlüsselung", "cls_BG_23_VAT_BREAKDOWN", "cls_BG_23_VAT_BREAKDOWN"));
            liste.Add(new cls_tn_tp_tag("Zu- und Abschläge", "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES", "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES"));
            liste.Add(new cls_tn_tp_tag("Anlage Dateien", "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS", "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS"));


            return liste;
        }





        /// <summary>
        /// Returns the child entries of the invoice section. Every entry repeats cls_BG_00_INVOICE
        /// as its section string, and the third argument names the field that the entry edits.
        /// </summary>
        private static List<cls_tn_tp_tag> pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_00_INVOICE()
        {
            List<cls_tn_tp_tag> liste = null;

            liste = null;
            liste = new List<cls_tn_tp_tag>();

            liste.Add(new cls_tn_tp_tag("Vertragsnr.", "cls_BG_00_INVOICE", "contract_reference"));
            liste.Add(new cls_tn_tp_tag("Bestellnr.", "cls_BG_00_INVOICE", "purchase_order_reference"));
            liste.Add(new cls_tn_tp_tag("Auftragsnr.", "cls_BG_00_INVOICE", "sales_order_reference"));
            liste.Add(new cls_tn_tp_tag("Projektnr.", "cls_BG_00_INVOICE", "project_reference"));
            // The label Lieferschein is paired with the field string zgf_delivery_note_ref_doc,
            // which does not follow the pattern of the reference fields above it.
            liste.Add(new cls_tn_tp_tag("Lieferschein", "cls_BG_00_INVOICE", "zgf_delivery_note_ref_doc"));
            liste.Add(new cls_tn_tp_tag("Lieferdatum", "cls_BG_00_INVOICE", "actual_delivery_date"));


            return liste;
        }


        /// <summary>
        /// Returns the seller section's field entries. Each one carries cls_BG_04_SELLER as its
        /// section and a field string as its third argument.
        /// </summary>
        private static List<cls_tn_tp_tag> pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_04_SELLER()
        {
            List<cls_tn_tp_tag> liste = null;

            liste = null;
            liste = new List<cls_tn_tp_tag>();

            liste.Add(new cls_tn_tp_tag("Kennung", "cls_BG_04_SELLER", "identifier"));
            liste.Add(new cls_tn_tp_tag("Handelsname", "cls_BG_04_SELLER", "trading_name"));
            liste.Add(new cls_tn_tp_tag("Adresszusatz 1", "cls_BG_04_SELLER", "address_line_2"));
            liste.Add(new cls_tn_tp_tag("Adresszusatz 2", "cls_BG_04_SELLER", "address_line_3"));
            liste.Add(new cls_tn_tp_tag("Bundesland", "cls_BG_04_SELLER", "country_subdivision"));
            // The label E-Mail here is bound to electronic_address. The contact list below uses
            // the same label for email_address, so a label alone does not identify a field.
            liste.Add(new cls_tn_tp_tag("E-Mail", "cls_BG_04_SELLER", "electronic_address"));
            // The pair cls_BG_04_SELLER and vat_identifier is the same one that the extra
            // required-fields list marks as mandatory.
            liste.Add(new cls_tn_tp_tag("Umsatzsteuer-ID", "cls_BG_04_SELLER", "vat_identifier"));
            liste.Add(new cls_tn_tp_tag("Steuernr.", "cls_BG_04_SELLER", "tax_registration_identifier"));
            liste.Add(new cls_tn_tp_tag("Registernr.", "cls_BG_04_SELLER", "legal_registration_identifier"));
            liste.Add(new cls_tn_tp_tag("Weitere Informationen", "cls_BG_04_SELLER", "additional_legal_information"));


            return liste;
        }


        /// <summary>
        /// Returns the contact field entries. Both entries carry cls_BG_06_SELLER_CONTACT as their
        /// section string, the section under which the editor builds them.
        /// </summary>
        private static List<cls_tn_tp_tag> pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_06_CONTACT()
        {
            List<cls_tn_tp_tag> liste = null;

            liste = null;
            liste = new List<cls_tn_tp_tag>();

            liste.Add(new cls_tn_tp_tag("Telefonnr.", "cls_BG_06_SELLER_CONTACT", "telephone_number"));
            liste.Add(new cls_tn_tp_tag("E-Mail", "cls_BG_06_SELLER_CONTACT", "email_address"));


            return liste;

        }




    }
}
