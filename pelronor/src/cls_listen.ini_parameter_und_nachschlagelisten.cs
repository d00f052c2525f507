/*
 * Builds fresh lookup collections on every call: settings-file parameter names, page-layout keys,
 * descriptions of electronic address schemes, German labels for invoice types, German column
 * headings for party and line fields, and a map from numeric codes to InvoiceType values. The
 * private static factories share no state with each other. Most of them first call
 * cls_startwerte.p_v_default(), then fill a new collection. The dictionary builders that use a try
 * block report an exception through cls_try.p_f_err and store its result in
 * p_eigenschaften.p_stop. In that case they still return the collection as it stood when the
 * exception hit, so callers can get a partial but non-null table.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using s2industries.ZUGFeRD;
using static pelronor.cls_statics;
using System.IO;

namespace pelronor
{
    partial class cls_listen
    {
        /// <summary>
        /// Returns a new list on each call, so a caller that edits the result does not change what
        /// later calls return. The three names are the keys the settings file uses.
        /// </summary>
        private static List<string> pr_f_liste_erstellen_ini_parameter_v2()
        {
            List<string> l_liste_return = default;
            l_liste_return = null;
            l_liste_return = new List<string>() { "StandardDrucker", "DatenbankOrdner", "ArchivOrdner" };
            return l_liste_return;

        }
        /// <summary>
        /// Returns eight page-layout keys in a fixed order: format and orientation, then width and
        /// height, then the margins top, bottom, left, right. A new list is built per call, as with
        /// the settings-parameter list.
        /// </summary>
        private static List<string> pr_f_liste_erstellen_ini_blatt_einstellungen_parameter_v2()
        {
            List<string> l_liste_return = default;
            l_liste_return = null;
            l_liste_return = new List<string>() { "BlattFormat", "BlattAusrichtung", "BlattBreite", "BlattHoehe", "SeitenrandOben", "SeitenrandUnten", "SeitenrandLinks", "SeitenrandRechts" };
            return l_liste_return;
        }

        private static Dictionary<string, string> pr_f_dic_erstellen_electronic_address_scheme_int_beschreibung()
        {
            // Runs outside the try block, so an exception thrown here goes straight to the caller
            // instead of to the error handler below.
            cls_startwerte.p_v_default();
            Dictionary<string, string> l_dic_return = default;
            l_dic_return = null;
            l_dic_return = new Dictionary<string, string>();

            // Dictionary.Add throws on a key that is already present, so every code below must be
            // unique. If a code were repeated, the catch would run, and the returned dictionary
            // would hold only the entries added before the repeat.
            try
            {
                // Keys are kept as strings so that leading zeros survive: "0002" stays four
                // characters, and a lookup with "2" finds nothing.
                l_dic_return.Add("0002", "System Information et Repertoire des Entreprise et des Etablissements: SIRENE");
                l_dic_return.Add("0007", "Organisationsnummer (Swedish legal entities)");
                l_dic_return.Add("0009", "SIRET-CODE");
                l_dic_return.Add("0037", "LY-tunnus");
                l_dic_return.Add("0060", "Data Universal Numbering System(D-U-N-S Number)");
                l_dic_return.Add("0088", "EAN Location Code");
                l_dic_return.Add("0096", "DANISH CHAMBER OF COMMERCE Scheme(EDIRA compliant)");
                l_dic_return.Add("0097", "FTI - Ediforum Italia, (EDIRA compliant)");
                // The escaped quotes become part of the stored description text, so this value
                // starts and ends with a literal quote character.
                l_dic_return.Add("0106", "\"Vereniging van Kamers van Koophandel en Fabrieken in Nederland(Association of Chambers of Commerce and Industry in the Netherlands), Scheme(EDIRA compliant)\"");
                l_dic_return.Add("0130", "Directorates of the European Commission");
                l_dic_return.Add("0135", "SIA Object Identifiers");
                l_dic_return.Add("0142", "SECETI Object Identifiers");
                l_dic_return.Add("0151", "Australian Business Number(ABN) Scheme");
                l_dic_return.Add("0177", "Odette International Limited");
                l_dic_return.Add("0183", "Numéro d'identification suisse des enterprises (IDE), Swiss Unique Business Identification Number (UIDB)");
                l_dic_return.Add("0184", "DIGSTORG");
                l_dic_return.Add("0188", "Corporate Number of The Social Security and Tax Number System");
                l_dic_return.Add("0190", "Dutch Originator's Identification Number");
                l_dic_return.Add("0191", "Centre of Registers and Information Systems of the Ministry of Justice");
                l_dic_return.Add("0192", "Enhetsregisteret ved Bronnoysundregisterne");
                l_dic_return.Add("0193", "UBL.BE party identifier");
                l_dic_return.Add("0195", "Singapore UEN identifier");
                l_dic_return.Add("0196", "Kennitala - Iceland legal id for individuals and legal entities");
                l_dic_return.Add("0198", "ERSTORG");
                l_dic_return.Add("0199", "Legal Entity Identifier(LEI)");
                l_dic_return.Add("0200", "Legal entity code(Lithuania)");
                l_dic_return.Add("0201", "Codice Univoco Unità Organizzativa iPA");
                l_dic_return.Add("0202", "Indirizzo di Posta Elettronica Certificata");
                l_dic_return.Add("0204", "Leitweg-ID");
                l_dic_return.Add("0208", "Numero d'entreprise / ondernemingsnummer / Unternehmensnummer");
                l_dic_return.Add("0209", "GS1 identification keys");
                l_dic_return.Add("0210", "CODICE FISCALE");
                l_dic_return.Add("0211", "PARTITA IVA");
                l_dic_return.Add("0212", "Finnish Organization Identifier");
                l_dic_return.Add("0213", "Finnish Organization Value Add Tax Identifier");
                l_dic_return.Add("0215", "Net service ID");
                l_dic_return.Add("0216", "OVTcode");
                l_dic_return.Add("0218", "Unified registration number(Latvia)");
                l_dic_return.Add("0221", "The registered number of the qualified invoice issuer(Japan)");
                l_dic_return.Add("0230", "National e-Invoicing Framework(Malaysia)");
                l_dic_return.Add("0235", "UAE Tax Identification Number(TIN)");
                l_dic_return.Add("9901", "Danish Ministry of the Interior and Health");
                l_dic_return.Add("9910", "Hungary VAT number");
                l_dic_return.Add("9913", "Business Registers Network");
                l_dic_return.Add("9914", "Österreichische Umsatzsteuer-Identifikationsnummer");
                l_dic_return.Add("9915", "\"Österreichisches Verwaltungs bzw.Organisationskennzeichen\"");
                l_dic_return.Add("9918", "\"SOCIETY FOR WORLDWIDE INTERBANK FINANCIAL, TELECOMMUNICATION S.W.I.F.T\"");
                l_dic_return.Add("9919", "Kennziffer des Unternehmensregisters");
                l_dic_return.Add("9920", "Agencia Española de Administración Tributaria");
                l_dic_return.Add("9922", "Andorra VAT number");
                l_dic_return.Add("9923", "Albania VAT number");
                l_dic_return.Add("9924", "Bosnia and Herzegovina VAT number");
                l_dic_return.Add("9925", "Belgium VAT number");
                l_dic_return.Add("9926", "Bulgaria VAT number");
                l_dic_return.Add("9927", "Switzerland VAT number");
                l_dic_return.Add("9928", "Cyprus VAT number");
                l_dic_return.Add("9929", "Czech Republic VAT number");
                l_dic_return.Add("9930", "Germany VAT number");
                l_dic_return.Add("9931", "Estonia VAT number");
                l_dic_return.Add("9932", "United Kingdom VAT number");
                l_dic_return.Add("9933", "Greece VAT number");
                l_dic_return.Add("9934", "Croatia VAT number");
                l_dic_return.Add("9935", "Ireland VAT number");
                l_dic_return.Add("9936", "Liechtenstein VAT number");
                l_dic_return.Add("9937", "Lithuania VAT number");
                l_dic_return.Add("9938", "Luxemburg VAT number");
                l_dic_return.Add("9939", "Latvia VAT number");
                l_dic_return.Add("9940", "Monaco VAT number");
                l_dic_return.Add("9941", "Montenegro VAT number");
                l_dic_return.Add("9942", "Macedonia, the former Yugoslav Republic of VAT number");
                l_dic_return.Add("9943", "Malta VAT number");
                l_dic_return.Add("9944", "Netherlands VAT number");
                l_dic_return.Add("9945", "Poland VAT number");
                l_dic_return.Add("9946", "Portugal VAT number");
                l_dic_return.Add("9947", "Romania VAT number");
                l_dic_return.Add("9948", "Serbia VAT number");
                l_dic_return.Add("9949", "Slovenia VAT number");
                l_dic_return.Add("9950", "Slovakia VAT number");
                l_dic_return.Add("9951", "San Marino VAT number");
                l_dic_return.Add("9952", "Turkey VAT number");
                l_dic_return.Add("9953", "Holy See(Vatican City State) VAT number");
                l_dic_return.Add("9957", "French VAT number");
                l_dic_return.Add("9959", "Employer Identification Number(EIN, USA)");
                // The two-letter codes follow the numeric ones in the same dictionary. The default
                // string comparer is ordinal and case-sensitive, so "em" does not find the "EM"
                // entry.
                l_dic_return.Add("AN", "O.F.T.P. (ODETTE File Transfer Protocol)");
                l_dic_return.Add("AQ", "X.400 address for mail text");
                l_dic_return.Add("AS", "AS2 exchange");
                l_dic_return.Add("AU", "File Transfer Protocol");
                l_dic_return.Add("EM", "Electronic mail(SMPT)");
            }
            catch (Exception ex)
            {
                // The string "1" passed as the last argument is the context given to the error
                // handler. The dictionary was created before the try block, so the return below
                // never yields null.
                p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}",1));
            }

            return l_dic_return;

        }

        /// <summary>
        /// Keys come from Enum.GetName, meaning the declared member names of InvoiceType, and
        /// values are German labels. Debitnote and DebitNote are separate members whose names
        /// differ only in case, so they give distinct keys. A lookup must match that case exactly,
        /// because the comparer is ordinal.
        /// </summary>
        private static Dictionary<string, string> pr_f_dic_erstellen_invoice_type_name_eng_deu()
        {
            cls_startwerte.p_v_default();
            Dictionary<string, string> l_dic_return = default;
            Type l_typ_invoice_type = default;

            l_dic_return = null;

            l_dic_return = new Dictionary<string, string>();
            l_typ_invoice_type = null;
            // The Type object is handed to every Enum.GetName call below, so it is set once
            // instead of being looked up per entry.
            l_typ_invoice_type = typeof(InvoiceType);

            try
            {
                // If two calls produced the same name string, Add would throw and the catch would
                // end the fill at that point, leaving later labels out.
                l_dic_return.Add(System.Enum.GetName(l_typ_invoice_type, InvoiceType.Unknown), "Unbekannt");
                l_dic_return.Add(System.Enum.GetName(l_typ_invoice_type, InvoiceType.Debitnote), "Wertbelastung");
                l_dic_return.Add(System.Enum.GetName(l_typ_invoice_type, InvoiceType.CreditNoteRelatedToFinacialAdjustment), "GutschriftAufEigeneRechnung");
                l_dic_return.Add(System.Enum.GetName(l_typ_invoice_type, InvoiceType.PartialInvoice), "Teilrechnung");
                l_dic_return.Add(System.Enum.GetName(l_typ_invoice_type, InvoiceType.CommercialInvoice), "Handelsrechnung");
                l_dic_return.Add(System.Enum.GetName(l_typ_invoice_type, InvoiceType.CreditNote), "Gutschrift");
                l_dic_return.Add(System.Enum.GetName(l_typ_invoice_type, InvoiceType.DebitNote), "Belastungsanzeige");
                l_dic_return.Add(System.Enum.GetName(l_typ_invoice_type, InvoiceType.CorrectedInvoice), "Korrekturrechnung");
                l_dic_return.Add(System.Enum.GetName(l_typ_invoice_type, InvoiceType.PrepaymentInvoice), "Vorauszahlungsrechnung");
                l_dic_return.Add(System.Enum.GetName(l_typ_invoice_type, InvoiceType.SelfBilledInvoice), "SelbstausgestellteRechnung");
                l_dic_return.Add(System.Enum.GetName(l_typ_invoice_type, InvoiceType.InvoiceInformationForAccountingPurposes), "Buchungshilfe");
                l_dic_return.Add(System.Enum.GetName(l_typ_invoice_type, InvoiceType.Correction), "Storno");
                l_dic_return.Add(System.Enum.GetName(l_typ_invoice_type, InvoiceType.PartialConstructionInvoice), "AbschlagsrechnungBau");
                l_dic_return.Add(System.Enum.GetName(l_typ_invoice_type, InvoiceType.PartialFinalConstructionInvoice), "TeilschlussrechnungBau");
                l_dic_return.Add(System.Enum.GetName(l_typ_invoice_type, InvoiceType.FinalConstructionInvoice), "SchlussrechnungBau");
                l_dic_return.Add(System.Enum.GetName(l_typ_invoice_type, InvoiceType.DebitAdvice), "Lastschrift_mit_Selbstfakturierung");
            }
            catch (Exception ex)
            {
                // Same handling as in the scheme table: the error result goes to
                // p_eigenschaften.p_stop, and the partly filled dictionary is still returned.
                p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}",1));
            }
            l_typ_invoice_type = null;
            return l_dic_return;
        }
        /// <summary>
        /// Maps snake_case field names to German column headings. The entries from name through
        /// country_code are party fields; from sellers_identifier on they are invoice-line fields.
        /// There is no try block here, so any exception from Add reaches the caller directly.
        /// </summary>
        private static cls_dic_string_string pr_f_dic_erstellen_spalten_name_ueberschrift()
        {
            cls_startwerte.p_v_default();
            cls_dic_string_string l_dic_return = default;
            l_dic_return = null;
            l_dic_return = new cls_dic_string_string();
            l_dic_return.Add("name", "Name");
            l_dic_return.Add("trading_name", "Handelsname");
            l_dic_return.Add("identifier", "Identifikationsnummer");
            l_dic_return.Add("legal_registration_identifier", "Registernummer");
            l_dic_return.Add("electronic_address", "E-Mail");
            l_dic_return.Add("vat_identifier", "UmsatzsteuerID");
            l_dic_return.Add("tax_registration_identifier", "Steuernummer");
            l_dic_return.Add("address_line_1", "Straße/Postfach");
            l_dic_return.Add("address_line_2", "Adresszusatz 1");
            l_dic_return.Add("address_line_3", "Adresszusatz 2");
            l_dic_return.Add("post_code", "PLZ");
            l_dic_return.Add("city", "Ort");
            l_dic_return.Add("country_code", "Land");
            // Both identifier keys get article-number headings; the buyer's one is told apart only
            // by the "des Käufers" suffix.
            l_dic_return.Add("sellers_identifier", "Artikelnr");
            l_dic_return.Add("buyers_identifier", "Artikelnr des Käufers");
            l_dic_return.Add("description", "Beschreibung");
            l_dic_return.Add("net_price", "NettoPreis");
            l_dic_return.Add("line_object_identifier", "Objektkennung");
            l_dic_return.Add("line_note", "Notiz");

            return l_dic_return;
        }

        /// <summary>
        /// Builds a reverse map from a numeric code to an InvoiceType member by reading each
        /// member's EnumStringValueAttribute through reflection. For example, if a member's
        /// attribute argument were "123", Convert.ToInt32 would give 123 and the entry would be 123
        /// → that member. Members without that attribute get no entry.
        /// </summary>
        private static Dictionary<int, InvoiceType> pr_f_dic_erstellen_int_invoice_type()
        {
            cls_startwerte.p_v_default();
            Dictionary<int, InvoiceType> l_dic_return = default;
            Array l_invoice_types = default;
            FieldInfo l_field_info = default;
            int l_int_code = 0;

            l_dic_return = null;


            l_dic_return = new Dictionary<int, InvoiceType>();

            try
            {
                l_invoice_types = null;
                // GetValues returns only declared values, so ToString on each one gives a member
                // name that GetField can resolve to the enum's static field.
                l_invoice_types = Enum.GetValues(typeof(InvoiceType));
                foreach (InvoiceType l_invoice_type in l_invoice_types)
                {
                    l_field_info = null;
                    l_field_info = l_invoice_type.GetType().GetField(l_invoice_type.ToString());
                    foreach (CustomAttributeData CustomAttributeData in l_field_info.CustomAttributes)
                    {
                        // The attribute is matched by its simple type name only, not by namespace
                        // or Type identity. The empty branch means every other attribute on the
                        // field is ignored.
                        if (CustomAttributeData.AttributeType.Name != "EnumStringValueAttribute")
                        { }
                        else
                        {
                            // Only the first constructor argument is used: the break after the Add
                            // leaves this loop once one argument has been read.
                            foreach (CustomAttributeTypedArgument CustomAttributeTypedArgument in CustomAttributeData.ConstructorArguments)
                            {
                                l_int_code = 0;
                                // Convert.ToInt32 throws FormatException on a non-numeric string.
                                // Add throws if two members carry the same number. Either
                                // exception ends the whole loop through the catch, so entries for
                                // later members are missing from the result.
                                l_int_code = Convert.ToInt32(CustomAttributeTypedArgument.Value);
                                l_dic_return.Add(l_int_code, l_invoice_type);
                                break;
                            }
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                // The handler's result is stored in p_eigenschaften.p_stop. Whatever codes were
                // mapped before the failure are kept.
                p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}",1));
            }
            l_invoice_types = null;
            l_field_info = null;
            // The dictionary was created before the try block, so the caller gets an empty map
            // rather than null if no member had a usable attribute.
            return l_dic_return;
        }

    }

}
