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
            List<string> Rint_ret = default;
            Rint_ret = null;
            Rint_ret = new List<string>() { "StandardDrucker", "DatenbankOrdner", "ArchivOrdner" };
            return Rint_ret;

        }
        /// <summary>
        /// Returns eight page-layout keys in a fixed order: format and orientation, then width and
        /// height, then the margins top, bottom, left, right. A new list is built per call, as with
        /// the settings-parameter list.
        /// </summary>
        private static List<string> pr_f_liste_erstellen_ini_blatt_einstellungen_parameter_v2()
        {
            List<string> Rint_ret = default;
            Rint_ret = null;
            Rint_ret = new List<string>() { "BlattFormat", "BlattAusrichtung", "BlattBreite", "BlattHoehe", "SeitenrandOben", "SeitenrandUnten", "SeitenrandLinks", "SeitenrandRechts" };
            return Rint_ret;
        }

        private static Dictionary<string, string> pr_f_dic_erstellen_electronic_address_scheme_int_beschreibung()
        {
            // Runs outside the try block, so an exception thrown here goes straight to the caller
            // instead of to the error handler below.
            cls_startwerte.p_v_default();
            Dictionary<string, string> Rint_ret = default;
            Rint_ret = null;
            Rint_ret = new Dictionary<string, string>();

            // Dictionary.Add throws on a key that is already present, so every code below must be
            // unique. If a code were repeated, the catch would run, and the returned dictionary
            // would hold only the entries added before the repeat.
            try
            {
                // Keys are kept as strings so that leading zeros survive: "0002" stays four
                // characters, and a lookup with "2" finds nothing.
                Rint_ret.Add("0002", "System Information et Repertoire des Entreprise et des Etablissements: SIRENE");
                Rint_ret.Add("0007", "Organisationsnummer (Swedish legal entities)");
                Rint_ret.Add("0009", "SIRET-CODE");
                Rint_ret.Add("0037", "LY-tunnus");
                Rint_ret.Add("0060", "Data Universal Numbering System(D-U-N-S Number)");
                Rint_ret.Add("0088", "EAN Location Code");
                Rint_ret.Add("0096", "DANISH CHAMBER OF COMMERCE Scheme(EDIRA compliant)");
                Rint_ret.Add("0097", "FTI - Ediforum Italia, (EDIRA compliant)");
                // The escaped quotes become part of the stored description text, so this value
                // starts and ends with a literal quote character.
                Rint_ret.Add("0106", "\"Vereniging van Kamers van Koophandel en Fabrieken in Nederland(Association of Chambers of Commerce and Industry in the Netherlands), Scheme(EDIRA compliant)\"");
                Rint_ret.Add("0130", "Directorates of the European Commission");
                Rint_ret.Add("0135", "SIA Object Identifiers");
                Rint_ret.Add("0142", "SECETI Object Identifiers");
                Rint_ret.Add("0151", "Australian Business Number(ABN) Scheme");
                Rint_ret.Add("0177", "Odette International Limited");
                Rint_ret.Add("0183", "Numéro d'identification suisse des enterprises (IDE), Swiss Unique Business Identification Number (UIDB)");
                Rint_ret.Add("0184", "DIGSTORG");
                Rint_ret.Add("0188", "Corporate Number of The Social Security and Tax Number System");
                Rint_ret.Add("0190", "Dutch Originator's Identification Number");
                Rint_ret.Add("0191", "Centre of Registers and Information Systems of the Ministry of Justice");
                Rint_ret.Add("0192", "Enhetsregisteret ved Bronnoysundregisterne");
                Rint_ret.Add("0193", "UBL.BE party identifier");
                Rint_ret.Add("0195", "Singapore UEN identifier");
                Rint_ret.Add("0196", "Kennitala - Iceland legal id for individuals and legal entities");
                Rint_ret.Add("0198", "ERSTORG");
                Rint_ret.Add("0199", "Legal Entity Identifier(LEI)");
                Rint_ret.Add("0200", "Legal entity code(Lithuania)");
                Rint_ret.Add("0201", "Codice Univoco Unità Organizzativa iPA");
                Rint_ret.Add("0202", "Indirizzo di Posta Elettronica Certificata");
                Rint_ret.Add("0204", "Leitweg-ID");
                Rint_ret.Add("0208", "Numero d'entreprise / ondernemingsnummer / Unternehmensnummer");
                Rint_ret.Add("0209", "GS1 identification keys");
                Rint_ret.Add("0210", "CODICE FISCALE");
                Rint_ret.Add("0211", "PARTITA IVA");
                Rint_ret.Add("0212", "Finnish Organization Identifier");
                Rint_ret.Add("0213", "Finnish Organization Value Add Tax Identifier");
                Rint_ret.Add("0215", "Net service ID");
                Rint_ret.Add("0216", "OVTcode");
                Rint_ret.Add("0218", "Unified registration number(Latvia)");
                Rint_ret.Add("0221", "The registered number of the qualified invoice issuer(Japan)");
                Rint_ret.Add("0230", "National e-Invoicing Framework(Malaysia)");
                Rint_ret.Add("0235", "UAE Tax Identification Number(TIN)");
                Rint_ret.Add("9901", "Danish Ministry of the Interior and Health");
                Rint_ret.Add("9910", "Hungary VAT number");
                Rint_ret.Add("9913", "Business Registers Network");
                Rint_ret.Add("9914", "Österreichische Umsatzsteuer-Identifikationsnummer");
                Rint_ret.Add("9915", "\"Österreichisches Verwaltungs bzw.Organisationskennzeichen\"");
                Rint_ret.Add("9918", "\"SOCIETY FOR WORLDWIDE INTERBANK FINANCIAL, TELECOMMUNICATION S.W.I.F.T\"");
                Rint_ret.Add("9919", "Kennziffer des Unternehmensregisters");
                Rint_ret.Add("9920", "Agencia Española de Administración Tributaria");
                Rint_ret.Add("9922", "Andorra VAT number");
                Rint_ret.Add("9923", "Albania VAT number");
                Rint_ret.Add("9924", "Bosnia and Herzegovina VAT number");
                Rint_ret.Add("9925", "Belgium VAT number");
                Rint_ret.Add("9926", "Bulgaria VAT number");
                Rint_ret.Add("9927", "Switzerland VAT number");
                Rint_ret.Add("9928", "Cyprus VAT number");
                Rint_ret.Add("9929", "Czech Republic VAT number");
                Rint_ret.Add("9930", "Germany VAT number");
                Rint_ret.Add("9931", "Estonia VAT number");
                Rint_ret.Add("9932", "United Kingdom VAT number");
                Rint_ret.Add("9933", "Greece VAT number");
                Rint_ret.Add("9934", "Croatia VAT number");
                Rint_ret.Add("9935", "Ireland VAT number");
                Rint_ret.Add("9936", "Liechtenstein VAT number");
                Rint_ret.Add("9937", "Lithuania VAT number");
                Rint_ret.Add("9938", "Luxemburg VAT number");
                Rint_ret.Add("9939", "Latvia VAT number");
                Rint_ret.Add("9940", "Monaco VAT number");
                Rint_ret.Add("9941", "Montenegro VAT number");
                Rint_ret.Add("9942", "Macedonia, the former Yugoslav Republic of VAT number");
                Rint_ret.Add("9943", "Malta VAT number");
                Rint_ret.Add("9944", "Netherlands VAT number");
                Rint_ret.Add("9945", "Poland VAT number");
                Rint_ret.Add("9946", "Portugal VAT number");
                Rint_ret.Add("9947", "Romania VAT number");
                Rint_ret.Add("9948", "Serbia VAT number");
                Rint_ret.Add("9949", "Slovenia VAT number");
                Rint_ret.Add("9950", "Slovakia VAT number");
                Rint_ret.Add("9951", "San Marino VAT number");
                Rint_ret.Add("9952", "Turkey VAT number");
                Rint_ret.Add("9953", "Holy See(Vatican City State) VAT number");
                Rint_ret.Add("9957", "French VAT number");
                Rint_ret.Add("9959", "Employer Identification Number(EIN, USA)");
                // The two-letter codes follow the numeric ones in the same dictionary. The default
                // string comparer is ordinal and case-sensitive, so "em" does not find the "EM"
                // entry.
                Rint_ret.Add("AN", "O.F.T.P. (ODETTE File Transfer Protocol)");
                Rint_ret.Add("AQ", "X.400 address for mail text");
                Rint_ret.Add("AS", "AS2 exchange");
                Rint_ret.Add("AU", "File Transfer Protocol");
                Rint_ret.Add("EM", "Electronic mail(SMPT)");
            }
            catch (Exception ex)
            {
                // The string "1" passed as the last argument is the context given to the error
                // handler. The dictionary was created before the try block, so the return below
                // never yields null.
                p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}",1));
            }

            return Rint_ret;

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
            Dictionary<string, string> Rint_ret = default;
            Type _TypISchemname = default;

            Rint_ret = null;

            Rint_ret = new Dictionary<string, string>();
            _TypISchemname = null;
            // The Type object is handed to every Enum.GetName call below, so it is set once
            // instead of being looked up per entry.
            _TypISchemname = typeof(InvoiceType);

            try
            {
                // If two calls produced the same name string, Add would throw and the catch would
                // end the fill at that point, leaving later labels out.
                Rint_ret.Add(System.Enum.GetName(_TypISchemname, InvoiceType.Unknown), "Unbekannt");
                Rint_ret.Add(System.Enum.GetName(_TypISchemname, InvoiceType.Debitnote), "Wertbelastung");
                Rint_ret.Add(System.Enum.GetName(_TypISchemname, InvoiceType.CreditNoteRelatedToFinacialAdjustment), "GutschriftAufEigeneRechnung");
                Rint_ret.Add(System.Enum.GetName(_TypISchemname, InvoiceType.PartialInvoice), "Teilrechnung");
                Rint_ret.Add(System.Enum.GetName(_TypISchemname, InvoiceType.CommercialInvoice), "Handelsrechnung");
                Rint_ret.Add(System.Enum.GetName(_TypISchemname, InvoiceType.CreditNote), "Gutschrift");
                Rint_ret.Add(System.Enum.GetName(_TypISchemname, InvoiceType.DebitNote), "Belastungsanzeige");
                Rint_ret.Add(System.Enum.GetName(_TypISchemname, InvoiceType.CorrectedInvoice), "Korrekturrechnung");
                Rint_ret.Add(System.Enum.GetName(_TypISchemname, InvoiceType.PrepaymentInvoice), "Vorauszahlungsrechnung");
                Rint_ret.Add(System.Enum.GetName(_TypISchemname, InvoiceType.SelfBilledInvoice), "SelbstausgestellteRechnung");
                Rint_ret.Add(System.Enum.GetName(_TypISchemname, InvoiceType.InvoiceInformationForAccountingPurposes), "Buchungshilfe");
                Rint_ret.Add(System.Enum.GetName(_TypISchemname, InvoiceType.Correction), "Storno");
                Rint_ret.Add(System.Enum.GetName(_TypISchemname, InvoiceType.PartialConstructionInvoice), "AbschlagsrechnungBau");
                Rint_ret.Add(System.Enum.GetName(_TypISchemname, InvoiceType.PartialFinalConstructionInvoice), "TeilschlussrechnungBau");
                Rint_ret.Add(System.Enum.GetName(_TypISchemname, InvoiceType.FinalConstructionInvoice), "SchlussrechnungBau");
                Rint_ret.Add(System.Enum.GetName(_TypISchemname, InvoiceType.DebitAdvice), "Lastschrift_mit_Selbstfakturierung");
            }
            catch (Exception ex)
            {
                // Same handling as in the scheme table: the error result goes to
                // p_eigenschaften.p_stop, and the partly filled dictionary is still returned.
                p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}",1));
            }
            _TypISchemname = null;
            return Rint_ret;
        }
        /// <summary>
        /// Maps snake_case field names to German column headings. The entries from name through
        /// country_code are party fields; from sellers_identifier on they are invoice-line fields.
        /// There is no try block here, so any exception from Add reaches the caller directly.
        /// </summary>
        private static cls_dic_string_string pr_f_dic_erstellen_spalten_name_ueberschrift()
        {
            cls_startwerte.p_v_default();
            cls_dic_string_string Rint_ret = default;
            Rint_ret = null;
            Rint_ret = new cls_dic_string_string();
            Rint_ret.Add("name", "Name");
            Rint_ret.Add("trading_name", "Handelsname");
            Rint_ret.Add("identifier", "Identifikationsnummer");
            Rint_ret.Add("legal_registration_identifier", "Registernummer");
            Rint_ret.Add("electronic_address", "E-Mail");
            Rint_ret.Add("vat_identifier", "UmsatzsteuerID");
            Rint_ret.Add("tax_registration_identifier", "Steuernummer");
            Rint_ret.Add("address_line_1", "Straße/Postfach");
            Rint_ret.Add("address_line_2", "Adresszusatz 1");
            Rint_ret.Add("address_line_3", "Adresszusatz 2");
            Rint_ret.Add("post_code", "PLZ");
            Rint_ret.Add("city", "Ort");
            Rint_ret.Add("country_code", "Land");
            // Both identifier keys get article-number headings; the buyer's one is told apart only
            // by the "des Käufers" suffix.
            Rint_ret.Add("sellers_identifier", "Artikelnr");
            Rint_ret.Add("buyers_identifier", "Artikelnr des Käufers");
            Rint_ret.Add("description", "Beschreibung");
            Rint_ret.Add("net_price", "NettoPreis");
            Rint_ret.Add("line_object_identifier", "Objektkennung");
            Rint_ret.Add("line_note", "Notiz");

            return Rint_ret;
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
            Dictionary<int, InvoiceType> Rint_ret = default;
            Array _INvoicetypes = default;
            FieldInfo _Fi = default;
            int _Int = 0;

            Rint_ret = null;


            Rint_ret = new Dictionary<int, InvoiceType>();

            try
            {
                _INvoicetypes = null;
                // GetValues returns only declared values, so ToString on each one gives a member
                // name that GetField can resolve to the enum's static field.
                _INvoicetypes = Enum.GetValues(typeof(InvoiceType));
                foreach (InvoiceType INvoiceType in _INvoicetypes)
                {
                    _Fi = null;
                    _Fi = INvoiceType.GetType().GetField(INvoiceType.ToString());
                    foreach (CustomAttributeData CustomAttributeData in _Fi.CustomAttributes)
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
                                _Int = 0;
                                // Convert.ToInt32 throws FormatException on a non-numeric string.
                                // Add throws if two members carry the same number. Either
                                // exception ends the whole loop through the catch, so entries for
                                // later members are missing from the result.
                                _Int = Convert.ToInt32(CustomAttributeTypedArgument.Value);
                                Rint_ret.Add(_Int, INvoiceType);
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
            _INvoicetypes = null;
            _Fi = null;
            // The dictionary was created before the try block, so the caller gets an empty map
            // rather than null if no member had a usable attribute.
            return Rint_ret;
        }

    }

}
