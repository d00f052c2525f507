/*
 * Holds one allowance or charge entry of an invoice, at document level or on an invoice line, and
 * fills it from one XML element. Each public text property's setter stores the text and also
 * derives a typed companion in a bits_ member: a decimal, an int code or a ZUGFeRD library enum.
 * p_f_analysieren walks the element's child nodes and fills each property only while it is still
 * empty. It returns true once an amount was found. The instance needs a cls_rechnung whose
 * structure picks the ZUGFeRD-specific pass, and the shared stop flag in cls_statics decides
 * whether analysis runs at all.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Xml.XPath;
using s2industries.ZUGFeRD;

namespace pelronor
{
    /// <summary>
    /// Base for the document-level and line-level allowance and charge classes, which add only
    /// constructors, so all parsing and conversion happen here and the same fields serve allowances
    /// and charges alike.
    /// </summary>
    class cls_BG_99_ALLOWANCES_CHARGES
    {
        #region Properties
        /// <summary>
        /// Amount of the allowance or charge as text; the sign is kept apart in pr_amount_negativ
        /// instead of in the stored value.
        /// </summary>
        public string amount
        {
            get
            {
                return pr_amount;
            }
            set
            {
                // The minus sign is detected on the raw input before value is replaced by the
                // helper's result, because after that step the sign can no longer be read from
                // value; null or empty input gives false.
                pr_amount_negativ =
                !string.IsNullOrEmpty(value) && value.Contains("-");

                // From here on value is the helper's output, so the stored text and
                // bits_amount_dec below are both built from the same text.
                value =
                cls_texte.p_f_value_ohne_minus_zeichen(value);

                // The stored text goes through the decimal-point helper, matching the XML form
                // such as 300.00 described for bits_amount_dec.
                pr_amount = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);

                // Decimal companion used for calculation; it is 0 until the setter first runs.
                bits_amount_dec =
                    cls_konvertierung.p_f_convert_to_decimal_v1(value);

                cls_typ_amount l_amount = null;
                l_amount =
                new cls_typ_amount(value);
            }
        }
        #region declaration
        #region texte
        /// <summary>
        /// Backing text for amount; it is null until the setter runs, which is how the
        /// IsNullOrEmpty checks in p_f_analysieren tell that no amount was found yet.
        /// </summary>
        private string pr_amount = null;
        /// <summary>
        /// Written on every amount assignment and read by p_f_analysieren to warn when a charge
        /// carries a minus sign.
        /// </summary>
        private bool pr_amount_negativ = false;
        /// <summary>
        /// Bei allowances: Der Nachlassbetrag ohne Umsatzsteuer.
        /// </summary>
        private protected string zz_bt_92 =
            "Der Nachlassbetrag ohne Umsatzsteuer.";
        /// <summary>
        /// Bei charges: Der Betrag einer Abgabe ohne die Umsatzsteuer.
        /// </summary>
        private protected string zz_bt_99 =
            "Der Betrag einer Abgabe ohne die Umsatzsteuer.";

        /// <summary>
        /// Bei allowances: Der Nachlassbetrag ohne Umsatzsteuer.
        /// </summary>
        private protected string zz_bt_136 =
            "Der Nachlassbetrag ohne Umsatzsteuer.";
        /// <summary>
        /// Bei charges: Der Betrag einer Abgabe ohne die Umsatzsteuer.
        /// </summary>
        private protected string zz_bt_141 =
            "Der Betrag einer Abgabe ohne die Umsatzsteuer.";

            #endregion

            #region bits
            /// <summary>
            /// Im XML-File wird die Zahl mit  
            /// ggf mit "." statt einem ","
            /// angezeigt
            /// z.B.
            /// <ram:ActualAmount>300.00</ram:ActualAmount>
            /// bzw. al
            /// <ram:SpecifiedAllowanceCharge>
            ///<ram:ActualAmount>
            ///11.51
            ///</ram:ActualAmount>
            ///<ram:ReasonCode>66</ram:ReasonCode>
            ///<ram:Reason>Material</ram:Reason>
            /// </ram:SpecifiedAllowanceCharge>
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal decimal bits_amount_dec { get; set; } = 0;
        #endregion bits
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Base amount the percentage applies to; unlike amount, no sign flag is kept, so a minus
        /// sign on input is handled only by the helper call.
        /// </summary>
        public string base_amount
        {
            get
            {
                return pr_base_amount;
            }
            set
            {
                // Same helper sequence as in amount: the helper's output feeds both the stored
                // text and bits_base_amount_dec.
                value =
                cls_texte.p_f_value_ohne_minus_zeichen(value);

                pr_base_amount = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);

                bits_base_amount_dec =
                    cls_konvertierung.p_f_convert_to_decimal_v1(value);

                cls_typ_amount l_amount = null;
                l_amount =
                new cls_typ_amount(value);
            }
        }
        #region decleration
        #region texte
        /// <summary>
        /// Backing text for base_amount; null means it was not yet found during analysis.
        /// </summary>
        private string pr_base_amount = null;
        /// <summary>
        ///  Bei allowances: Der Grundbetrag, der in Verbindung mit dem Prozentsatz des Nachlasses auf der Dokumentenebene zur Berechnung des Betrags des Nachlasses auf der Dokumentenebene verwendet werden kann.
        /// </summary>
        private protected string zz_bt_93 =
            "Der Grundbetrag, der in Verbindung mit dem Prozentsatz des Nachlasses auf der Dokumentenebene " +
            "zur Berechnung des Betrags des Nachlasses auf der Dokumentenebene verwendet werden kann.";
        /// <summary>
        /// Bei charges:  Der Grundbetrag, der in Verbindung mit dem Prozentsatz der Abgaben auf der Dokumentenebene zur Berechnung des Betrags der Abgaben auf der Dokumentenebene verwendet werden kann.
        /// </summary>
        private protected string zz_bt_100 =
            "Der Grundbetrag, der in Verbindung mit dem Prozentsatz der Abgaben auf der Dokumentenebene " +
            "zur Berechnung des Betrags der Abgaben auf der Dokumentenebene verwendet werden kann (Bemessungsgrundlage).";

        /// <summary>
        ///  Bei allowances: Der Grundbetrag, der in Verbindung mit dem prozentualen Rechnungspositionennachlass zur Berechnung des Betrags des Rechnungspositionennachlasses verwendet werden kann.
        /// </summary>
        private protected string zz_bt_137 =
            "Der Grundbetrag, der in Verbindung mit dem prozentualen Rechnungspositionennachlass " +
            "zur Berechnung des Betrags des Rechnungspositionennachlasses verwendet werden kann.";
        /// <summary>
        /// Bei charges:  Der Grundbetrag, der in Verbindung mit den prozentualen Rechnungspositionenabgaben zur Berechnung des Betrags der Rechnungspositionenabgaben verwendet werden kann.
        /// </summary>
        private protected string zz_bt_142 =
            "Der Grundbetrag, der in Verbindung mit den prozentualen Rechnungspositionenabgaben " +
            "zur Berechnung des Betrags der Rechnungspositionenabgaben verwendet werden kann.";
        #endregion

        #region bits
        /// <summary>
        /// Im XML-File wird die Zahl mit  
        /// ggf mit "." statt einem ","
        /// angezeigt
        /// z.B.
        /// <ram:ActualAmount>300.00</ram:ActualAmount>
        /// bzw. al
        /// <ram:SpecifiedAllowanceCharge>
        ///<ram:ActualAmount>
        ///11.51
        ///</ram:ActualAmount>
        ///<ram:ReasonCode>66</ram:ReasonCode>
        ///<ram:Reason>Material</ram:Reason>
        /// </ram:SpecifiedAllowanceCharge>
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal decimal bits_base_amount_dec { get; set; } = 0;
        #endregion bits
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Percentage of the allowance or charge; no sign handling runs here, so the input goes
        /// straight into both conversions.
        /// </summary>
        public string percentage
        {
            get
            {
                return pr_percentage;
            }
            set
            {
                // The stored text and bits_percentage_dec are both derived from the unmodified
                // input, independently of each other.
                pr_percentage = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);
                bits_percentage_dec =
                        cls_konvertierung.p_f_convert_to_decimal_v1(value);

                cls_typ_percentage l_percentage = null;
                l_percentage =
                new cls_typ_percentage(value);
            }
        }
        #region declaration
        #region texte     
        /// <summary>
        /// Backing text for percentage; null until set.
        /// </summary>
        private string pr_percentage = null;
        /// <summary>
        /// Bei allowances: Der Prozentsatz, der in Verbindung mit dem Grundbetrag des Nachlasses auf der Dokumentenebene zur Berechnung des Betrags des Nachlasses auf der Dokumentenebene verwendet werden kann.
        /// </summary>
        private protected string zz_bt_94 =
            "Der Prozentsatz, der in Verbindung mit dem Grundbetrag des Nachlasses auf der Dokumentenebene " +
            "zur Berechnung des Betrags des Nachlasses auf der Dokumentenebene verwendet werden kann.";
        /// <summary>
        /// Bei charges: Der Prozentsatz, der in Verbindung mit dem Grundbetrag der Abgaben auf der Dokumentenebene zur Berechnung des Betrags der Abgaben auf der Dokumentenebene verwendet werden kann.
        /// </summary>
        private protected string zz_bt_101 =
            "Der Prozentsatz, der in Verbindung mit dem Grundbetrag der Abgaben auf der Dokumentenebene " +
            "zur Berechnung des Betrags der Abgaben auf der Dokumentenebene verwendet werden kann.";

        /// <summary>
        /// Bei allowances: Der Prozentsatz, der in Verbindung mit dem Grundbetrag des Rechnungspositionennachlasses zur Berechnung des Betrags des Rechnungspositionennachlasses verwendet werden kann.
        /// </summary>
        private protected string zz_bt_138 =
            "Der Prozentsatz, der in Verbindung mit dem Grundbetrag des Rechnungspositionennachlasses " +
            "zur Berechnung des Betrags des Rechnungspositionennachlasses verwendet werden kann.";
        /// <summary>
        /// Bei charges: Der Prozentsatz, der in Verbindung mit dem Grundbetrag der Rechnungspositionenabgaben zur Berechnung des Betrags der Rechnungspositionenabgaben verwendet werden kann.
        /// </summary>
        private protected string zz_bt_143 =
            "Der Prozentsatz, der in Verbindung mit dem Grundbetrag der Rechnungspositionenabgaben " +
            "zur Berechnung des Betrags der Rechnungspositionenabgaben verwendet werden kann.";

        #endregion

        #region bits
        /// <summary>
        /// Im XML-File wird die Zahl mit  
        /// ggf mit "." statt einem ","
        /// angezeigt
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal decimal bits_percentage_dec { get; set; } = 0;
        #endregion bits
        #endregion
        #endregion

        #region Properties

        #region declaration
        #region texte
        /// <summary>
        /// Backing text for vat_category_code; it holds the inner code when the input used the
        /// bracket form.
        /// </summary>
        private string pr_vat_category_code = null;
        /// <summary>
        /// Bei allowances: Ein Code für das Umsatzsteuermerkmal, das auf den Nachlass auf Dokumentenebene anzuwenden ist. Anmerkung: Folgende Codes aus der Codeliste UNTDID 5305 müssen verwendet werden: 
        /// </summary>
        private protected string zz_bt_95 =
            "Ein Code für das Umsatzsteuermerkmal, das auf den Nachlass auf Dokumentenebene anzuwenden ist. Anmerkung: Folgende Codes aus der Codeliste UNTDID 5305 müssen verwendet werden:";
        /// <summary>
        /// Bei charges: Ein Code für das Umsatzsteuermerkmal dieser Elementgruppe. Anmerkung: Folgende Codes aus der Codeliste UNTDID 5305 müssen verwendet werden: 
        /// </summary>
        private protected string zz_bt_102 =
            "Ein Code für das Umsatzsteuermerkmal dieser Elementgruppe. Anmerkung: Folgende Codes aus der Codeliste UNTDID 5305 müssen verwendet werden:";

        #endregion

        #region bits
        /// <summary>
        /// Die Umsetzung des Codes in Enum-Zeile
        /// wird ggf erst im Mapping vorgenommen
        /// </summary>
        internal int bits_vat_category_code_int { get; set; } = 0;
        /// <summary>
        /// Backing field of bits_vat_category_code_en; it starts as Undefined, which is also the
        /// fallback of both lookups in the vat_category_code setter.
        /// </summary>
        private TaxCategoryCodes pr_bits_vat_category_code_en = TaxCategoryCodes.Undefined;
        #endregion bits
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// VAT category code as text; the setter also resolves it to a TaxCategoryCodes value, by
        /// number when the text parses as int and by name otherwise.
        /// </summary>
        public string vat_category_code
        {
            get
            {
                return pr_vat_category_code;
            }
            set
            {
                // The raw value is stored first, so it stays in place when no bracket pair is
                // present.
                pr_vat_category_code = value;

                #region trim: altes Format kann noch Code-Klammer-Standard enthalten               
                // value must not be null here, since Contains is called on it directly. Example:
                // for 'Standard (S)' the '(' is at index 9, t becomes 'S)' from index 10, the ')'
                // in t is at index 1, so t and the stored code become 'S'.
                if (value.Contains("("))
                {
                    if (value.Contains(")"))
                    {
                        int i = value.IndexOf("(");
                        i = i + 1;

                        string t = value.Substring(i);
                        // The ')' is searched in t, which starts after the '(', so only a closing
                        // bracket following the opening one ends the code.
                        i = t.IndexOf(")");
                        t = t.Substring(0, i);

                        // From here on only the text between the brackets is parsed.
                        value = t;

                        pr_vat_category_code = value;
                    }
                }
                #endregion

                // Reset before parsing; both branches below assign again, each with Undefined as
                // the fallback for an unresolved code.
                bits_vat_category_code_en =
                    TaxCategoryCodes.Undefined;

                int li_test = 0;
                bool l_umwandlung = false;

                l_umwandlung = false;
                // A numeric code goes through the int-based lookup; any other text goes through
                // the name-based lookup.
                l_umwandlung = int.TryParse(value, out li_test);
                if (l_umwandlung)
                {
                    // bits_vat_category_code_int changes only on this numeric path, so a text code
                    // leaves the earlier int in place.
                    bits_vat_category_code_int = 0;
                    bits_vat_category_code_int = li_test;

                    bits_vat_category_code_en =
    cls_enum_code.p_f_int_in_enum<TaxCategoryCodes>(bits_vat_category_code_int,
        TaxCategoryCodes.Undefined);
                }
                else
                {
                    bits_vat_category_code_en =
                    cls_enum_code.p_f_text_in_enum<TaxCategoryCodes>(value,
        TaxCategoryCodes.Undefined);
                }
            } 
        }
        /// <summary>
        /// Enum result of the vat_category_code setter; it can also be set directly, which leaves
        /// the text property unchanged.
        /// </summary>
        internal TaxCategoryCodes bits_vat_category_code_en
        {
            get
            {
                return pr_bits_vat_category_code_en;
            }
            set
            {
                pr_bits_vat_category_code_en =
                    value;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// VAT rate as text, converted like percentage into a point-decimal text and into
        /// bits_vat_rate_dec.
        /// </summary>
        public string vat_rate
        {
            get
            {
                return pr_vat_rate;
            }
            set
            {
                // Both the text and the decimal come from the same unmodified input; no minus
                // handling applies to the rate.
                pr_vat_rate = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);

                bits_vat_rate_dec =
                    cls_konvertierung.p_f_convert_to_decimal_v1(value);

                cls_typ_percentage l_vat_rate = null;
                l_vat_rate =
                new cls_typ_percentage(value);
            }
        }
        #region declaration
        #region texte
        /// <summary>
        /// Backing text for vat_rate; p_f_analysieren also passes it to the node removal call after
        /// reading a tax group.
        /// </summary>
        private string pr_vat_rate = null;
        /// <summary>
        /// Bei allowances: Der für den Nachlass auf der Dokumentenebene geltende und in Prozent angegebene Umsatzsteuersatz.
        /// </summary>
        private protected string zz_bt_96 =
            "Der für den Nachlass auf der Dokumentenebene geltende und in Prozent angegebene Umsatzsteuersatz.";
        /// <summary>
        /// Bei charges: Der Umsatzsteuersatz, dargestellt als Prozentsatz, der für die Abgaben auf der Dokumentenebene gilt.
        /// </summary>
        private protected string zz_bt_103 =
            "Der Umsatzsteuersatz, dargestellt als Prozentsatz, der für die Abgaben auf der Dokumentenebene gilt.";
        
        #endregion

        #region bits
        /// <summary>
        /// Decimal companion of vat_rate; 0 until the setter runs, and hidden from the debugger
        /// view.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal decimal bits_vat_rate_dec { get; set; } = 0;
        #endregion bits
        #endregion
        #endregion

        #region Properties
        #region declaration
        #region texte
        /// <summary>
        /// Backing text for reason; the reason property stores the value as given, with no trimming
        /// or conversion.
        /// </summary>
        private string pr_reason = null;
        /// <summary>
        /// Bei allowances: Der in Textform angegebene Grund für den Nachlass auf der Dokumentenebene.
        /// </summary>
        private protected string zz_bt_97 =
            "Der in Textform angegebene Grund für den Nachlass auf der Dokumentenebene.";
        /// <summary>
        /// Bei charges: Der in Textform angegebene Grund für die Abgaben auf der Dokumentenebene.
        /// </summary>
        private protected string zz_bt_104 =
            "Der in Textform angegebene Grund für die Abgaben auf der Dokumentenebene.";

        /// <summary>
        /// Bei allowances: Der in Textform angegebene Grund für den Rechnungspositionennachlass.
        /// </summary>
        private protected string zz_bt_139 =
            "Der in Textform angegebene Grund für den Rechnungspositionennachlass.";
        /// <summary>
        /// Bei charges: Der in Textform angegebene Grund für die Rechnungspositionenabgaben.
        /// </summary>
        private protected string zz_bt_144 =
            "Der in Textform angegebene Grund für die Rechnungspositionenabgaben.";
        #endregion
        #endregion
        #endregion

        #region Properties

        #region declaration
        #region texte
        /// <summary>
        /// Backing text for reason_code; it holds the inner code when the input used the bracket
        /// form.
        /// </summary>
        private string pr_reason_code = null;
        /// <summary>
        /// Bei allowances:  Der als Code angegebene Grund für den Nachlass auf der Dokumentenebene. Anmerkung: Hier sind die Codes aus der Codeliste UNTDID 5189 zu verwenden. Dabei müssen Document level allowance reason code und Document level allowance reason text den gleichen Grund für den Nachlass angeben.
        /// </summary>
        private protected string zz_bt_98 =
            "Der als Code angegebene Grund für den Nachlass auf der Dokumentenebene. " +
            "Anmerkung: Hier sind die Codes aus der Codeliste UNTDID 5189 zu verwenden. " +
            "Dabei müssen Document level allowance reason code und Document level allowance reason text den gleichen Grund für den Nachlass angeben.";
        /// <summary>
        /// Bei charges: Der als Code angegebene Grund für die Abgaben auf der Dokumentenebene. Anmerkung: Hier sind die Codes aus der Codeliste UNTDID 7161 zu verwenden. Document level charge reason code und Document level charge reason müssen auf den gleichen Grund für die Abgaben auf Dokumentenebene verweisen.
        /// </summary>
        private protected string zz_bt_105 =
            "Der als Code angegebene Grund für die Abgaben auf der Dokumentenebene. " +
            "Anmerkung: Hier sind die Codes aus der Codeliste UNTDID 7161 zu verwenden. " +
            "Document level charge reason code und Document level charge reason müssen auf den gleichen Grund für die Abgaben auf Dokumentenebene verweisen."; 
        #endregion

        #region bits
        /// <summary>
        /// Backing text for zgf_description, stored unchanged by its setter.
        /// </summary>
        private string pr_zgf_description = null;

        /// <summary>
        /// der reason-code wird hierher umgewandelt
        /// </summary>
        internal int bits_reason_code_allowance_int { get; set; } = 0;
        /// <summary>
        /// Initial enum before any reason_code is set; once the setter has run, an unresolved code
        /// ends up as Unknown instead.
        /// </summary>
        internal AllowanceReasonCodes bits_reason_code_allowance { get; set; } =
            AllowanceReasonCodes.DiscountAlternativeInformation;

        /// <summary>
        /// The same numeric code is written here and into bits_reason_code_allowance_int, because
        /// reason_code resolves every code against both code lists.
        /// </summary>
        internal int bits_reason_code_charge_int { get; set; } = 0;
        /// <summary>
        /// Initial value before any reason_code is set; the setter replaces it with the lookup
        /// result or Unknown.
        /// </summary>
        internal ChargeReasonCodes bits_reason_code_charge { get; set; } =
            ChargeReasonCodes.QuantityRelatedDelay;
        #endregion bits
        #endregion

        #region texte
        /// <summary>
        /// Bei allowances: Der als Code angegebene Grund für den Rechnungspositionennachlass. Anmerkung: Hier sind die Codes aus der Codeliste UNTDID 5189 zu verwenden.
        /// </summary>
        private protected string zz_bt_140 =
            "Der als Code angegebene Grund für den Rechnungspositionennachlass. " +
            "Anmerkung: Hier sind die Codes aus der Codeliste UNTDID 5189 zu verwenden. " +
            "Invoice line level allowance reason code und Invoice line level allowance reason müssen den gleichen Nachlassgrund angeben.";
        /// <summary>
        /// Bei charges: Der als Code angegebene Grund für die Rechnungspositionenabgaben. Anmerkung: Hier sind die Codes aus der Codeliste UNTDID 7161 zu verwenden.
        /// </summary>
        private protected string zz_bt_145 =
            "Der als Code angegebene Grund für die Rechnungspositionenabgaben. " +
            "Anmerkung: Hier sind die Codes aus der Codeliste UNTDID 7161 zu verwenden. " +
            "Invoice line charge reason code und Invoice line charge reason müssen auf den gleichen Grund für die Abgaben auf die Rechnungsposition verweisen.";
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Free-text reason, stored unchanged.
        /// </summary>
        public string reason
        {
            get
            {
                return pr_reason;
            }
            set
            {
                pr_reason = value;
            }
        }
        #endregion


        #region Properties
        /// <summary>
        /// Reason code as text; the setter resolves it against both AllowanceReasonCodes and
        /// ChargeReasonCodes, so either result can be read later, whatever zgf_charge_indicator
        /// says.
        /// </summary>
        public string reason_code
        {
            get
            {
                return pr_reason_code;
            }
            set
            {
                // value must not be null, since Contains is called on it. The bracket trim works
                // as in vat_category_code: for 'Text (95)' the '(' is at index 5, t becomes '95)',
                // the ')' is at index 2, and the code becomes '95', which then parses as int 95.
                pr_reason_code = value;

                #region trim: altes Format kann noch Code-Klammerung-Standard enthalten
                if (value.Contains("("))
                {
                    if (value.Contains(")"))
                    {
                        int i =
                        value.IndexOf("(");
                        i = i + 1;

                        string t =
                        value.Substring(i);
                        i = t.IndexOf(")");
                        t = t.Substring(0, i);

                        value = t;

                        pr_reason_code = value;
                    }
                }
                #endregion trim

                // These resets are overwritten in both branches below, so after any assignment the
                // fallback for an unresolved code is Unknown, not these initial values.
                bits_reason_code_allowance =
                    AllowanceReasonCodes.DiscountAlternativeInformation;

                bits_reason_code_charge =
                    ChargeReasonCodes.QuantityRelatedDelay;

                #region Umwandlung Allowance und Charge
                int li_test = 0;
                bool l_umwandlung = false;
                
                l_umwandlung = false;
                // A numeric code is looked up by number for both enums; otherwise both use the _v2
                // text lookup, unlike vat_category_code, which uses p_f_text_in_enum.
                l_umwandlung = int.TryParse(value, out li_test);
                if (l_umwandlung)
                {
                    // Both int fields change only on the numeric path; a text code leaves their
                    // earlier values in place.
                    bits_reason_code_allowance_int = 0;
                    bits_reason_code_allowance_int = li_test;

                    bits_reason_code_allowance =
                    cls_enum_code.p_f_int_in_enum<AllowanceReasonCodes>(bits_reason_code_allowance_int,
        AllowanceReasonCodes.Unknown);

                    bits_reason_code_charge_int = 0;
                    bits_reason_code_charge_int = li_test;

                    bits_reason_code_charge =
                    cls_enum_code.p_f_int_in_enum<ChargeReasonCodes>(bits_reason_code_charge_int,
        ChargeReasonCodes.Unknown);
                    
                }
                else
                {
                    bits_reason_code_allowance =
                    cls_enum_code.p_f_text_in_enum_v2<AllowanceReasonCodes>(value,
        AllowanceReasonCodes.Unknown);

                    bits_reason_code_charge =
                    cls_enum_code.p_f_text_in_enum_v2<ChargeReasonCodes>(value,
        ChargeReasonCodes.Unknown);
                }
                #endregion

            }
        }
        internal bool bits_prozent_grundbetrag_ist_positionssumme { get; set; } = false;
        /// <summary>
        /// Description text found by the general pass of p_f_analysieren, stored unchanged.
        /// </summary>
        public string zgf_description
        {
            get
            {
                return pr_zgf_description;
            }
            set
            {
                pr_zgf_description = value;
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Tax type code as text; the setter also resolves it to TaxTypes, with Undefined as the
        /// fallback.
        /// </summary>
        public string zgf_tax_type_code
        {
            get
            {
                return pr_zgf_tax_type_code;
            }
            set
            {
                pr_zgf_tax_type_code = value;

                // Reset to Undefined before parsing; both branches assign again.
                bits_zgf_tax_type_code_en =
                    TaxTypes.Undefined;

                int li_test = 0;
                bool l_umwandlung = false;

                l_umwandlung = false;
                // Either way the enum comes from the text lookup on the full string; the numeric
                // branch also records the number in bits_zgf_tax_type_code_int, which stays
                // unchanged for non-numeric input.
                l_umwandlung = int.TryParse(value,
                    out li_test);
                if (l_umwandlung)
                {
                    bits_zgf_tax_type_code_int = 0;
                    bits_zgf_tax_type_code_int = li_test;

                    bits_zgf_tax_type_code_en =
                    cls_enum_code.p_f_text_in_enum<TaxTypes>(value,
        TaxTypes.Undefined);
                }
                else
                {
                    bits_zgf_tax_type_code_en =
                    cls_enum_code.p_f_text_in_enum<TaxTypes>(value,
        TaxTypes.Undefined);
                }
            }
        }
        #region declaration
        /// <summary>
        /// Backing text for zgf_tax_type_code; no bracket trimming is applied to this code.
        /// </summary>
        private string pr_zgf_tax_type_code = null;

        /// <summary>
        /// Die Umsetzung des Codes in Enum-Zeile
        /// wird ggf erst im Mapping vorgenommen
        /// </summary>
        internal int bits_zgf_tax_type_code_int { get; set; } = 0;
        /// <summary>
        /// A plain field, not a property, written by the zgf_tax_type_code setter and open to
        /// direct writes within the assembly.
        /// </summary>
        internal TaxTypes bits_zgf_tax_type_code_en = TaxTypes.Undefined;

        #endregion
        #endregion

        #region Properties

        /// <summary>
        /// Charge indicator as text, stored as given; p_f_analysieren compares it with the exact
        /// string 'true', so another spelling such as 'True' is not treated as a charge there.
        /// </summary>
        public string zgf_charge_indicator
        {
            get
            {
                return pr_zgf_charge_indicator;
            }
            set
            {
                pr_zgf_charge_indicator = value;
            }
        }

        #region declaration
        private string pr_zgf_charge_indicator = null;
        #endregion
        #endregion

        #region Konstruktoren
        #region zugeordneter überübergeordneter Tag
        /// <summary>
        /// Invoice this entry belongs to; p_f_analysieren reads its p_en_rechnungsstruktur without
        /// a null check, so it must be set before analysis.
        /// </summary>
        public cls_rechnung p_rechnung_02 { get; set; } = null;
        /// <summary>
        /// Owning invoice line for line-level entries; it stays null when the one-argument
        /// constructor is used.
        /// </summary>
        public cls_BG_25_INVOICE_LINE p_parent { get; set; } = null;


        /// <summary>
        /// Document-level constructor: ties the entry to the invoice and marks it as not yet
        /// analysed.
        /// </summary>
        internal cls_BG_99_ALLOWANCES_CHARGES(cls_rechnung l_rechnung_02)
        {
            p_rechnung_02 = null;
            p_rechnung_02 = l_rechnung_02;
            p_wurde_analysiert = false;
        }
        /// <summary>
        /// Line-level constructor: like the one above, and it also records the owning invoice line.
        /// </summary>
        internal cls_BG_99_ALLOWANCES_CHARGES(cls_rechnung l_rechnung_02, cls_BG_25_INVOICE_LINE l_parent)
        {
            p_rechnung_02 = null;
            p_rechnung_02 = l_rechnung_02;

            p_parent = null;
            p_parent = l_parent;
            p_wurde_analysiert = false;

        }
        #endregion
        #endregion


        #region Analyse


        #region declaration
        /// <summary>
        /// Set to true only when p_f_analysieren gets past the null and stop checks; a later call
        /// that is skipped does not reset it.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;

        #endregion
        #region
        /// <summary>
        /// Parses one allowance or charge XML element into this instance; l_index identifies the
        /// entry in the cls_code_spez list calls. It returns true only when amount ends up
        /// non-empty, and false when the node is null or the shared stop flag is already set.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node, int l_index)
        {
            #region locale Felder
            bool l_return = false;

            // Called at the start of every analysis, before any node is read.
            cls_startwerte.p_v_default();

            List<XmlNode> l_nodes = null;
            List<XmlNode> l_nodes_sublevel = null;
            XmlNode l_node_findnode = null;
            #endregion

            #region Analysen vor 1. Schleife

            #region nodes?
            // t is 1 here and is passed as text to the error call, tagging which check failed.
            int t = default;
            t = t + 1;
            if (l_xml_node == null)
            {
                // A null node sets the stop flag held in cls_statics, which makes the check below
                // skip the whole analysis.
                cls_statics.p_eigenschaften.p_stop =
cls_stop.p_f_err(true, true, false, string.Format("{0}", t));
            }
            #endregion
            #endregion Analysen vor 1. Schleife

            #region 1. Schleife
            // Runs only while the shared stop flag is false, whether it was set just above or by
            // earlier processing.
            if (!cls_statics.p_eigenschaften.p_stop)
            {
                #region der eigentliche Tag
                // Set before any lookup, so it stays true even when no amount is found.
                p_wurde_analysiert = true;

                #region nodes_alle_holen
                l_nodes = null;
                // Every field below is searched in this one list; the lookups take it by ref, and
                // tax groups that were read are removed from it.
                l_nodes =
                cls_xml_analyse.p_f_liste_xml_nodes_aus_node(
                l_xml_node);
                #endregion nodes_alle_holen

                #region des gleichen Levels zugeordnete Werte

                // XRechnung input has no pass of its own and relies only on the general lookups
                // further down. ZUGFeRD input runs its own lookups first, and because every field
                // is filled only while it is empty, values found here take precedence over the
                // general pass.
                if (p_rechnung_02.p_en_rechnungsstruktur ==
                    pelronor.pc_enum.rechnungsstruktur.xrechnung)
                {
                }
                else if (p_rechnung_02.p_en_rechnungsstruktur ==
                    pelronor.pc_enum.rechnungsstruktur.zugferd)
                {
                    #region zgf_charge_indicator  => 20500 => boolean.HTTP://unece.org/fileadmin/DAM/trade/untdid/d16b/trsd/cl/cl...

                    #region Versuch 1 anhand des node-Namens
                    // First attempt reads an explicit charge indicator element.
                    if (String.IsNullOrEmpty(zgf_charge_indicator))
                    {
                        zgf_charge_indicator =
                          cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes,
                             "chargeindicator", true);

                        // Each lookup result, found or empty, is recorded through cls_code_spez
                        // with l_index and the search key; every call here passes a trailing false
                        // except the two reason lookups, which use the shorter form.
                        cls_code_spez.p_v_listen_eintrag(92, l_index, "zgf_charge_indicator",
                        zgf_charge_indicator, "chargeindicator", false);
                    }

                    #endregion
                    #region Versuch 2 anhand des node-Namens Charge/Allowance
                    // Second attempt falls back to the element's own name:
                    // 'SpecifiedTradeAllowanceCharge' contains 'charge' and yields 'true', because
                    // the charge test runs before the allowance test; a name with neither word
                    // leaves the indicator empty.
                    if (String.IsNullOrEmpty(zgf_charge_indicator))
                    {
                        // true: für alle Charges
                        // false: für alle Allowances
                        if (l_xml_node.LocalName.
ToLower().Contains("charge"))
                        {
                            zgf_charge_indicator = "true";
                        }
                        else if (l_xml_node.LocalName.
ToLower().Contains("allowance"))
                        {
                            zgf_charge_indicator = "false";
                        }
                    }
                    #endregion
                    #endregion zgf_charge_indicator

                    #region percentage       => 20100 => decimal
                    // In the ZUGFeRD pass the percentage is searched before the tradetax group is
                    // removed from l_nodes.
                    if (string.IsNullOrEmpty(percentage))
                    {
                        percentage =
                                cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes,
                                "percent", true);

                        cls_code_spez.p_v_listen_eintrag(101, l_index, "percentage",
                        percentage, "percent", false);
                    }
                    #endregion

                    #region base_amount       => 20000 amount
                    // The ZUGFeRD pass looks only for 'basisamount'; the general pass later tries
                    // 'baseamount' and then 'basisamount'.
                    if (String.IsNullOrEmpty(base_amount))
                    {
                        base_amount =
                                cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes,
                                "basisamount", true);

                        cls_code_spez.p_v_listen_eintrag(93, l_index, "base_amount",
                        base_amount, "basisamount", false);
                    }
                    #endregion

                    #region amount            => 20000 => decimal
                    // Only 'actualamount' is tried here; the broader 'amount' search runs in the
                    // general pass if this comes back empty.
                    if (string.IsNullOrEmpty(amount))
                    {
                        amount =
                                cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes,
                                "actualamount", true);

                        cls_code_spez.p_v_listen_eintrag(92, l_index, "amount",
                        amount, "actualamount", false);
                    }
                    #endregion

                    #region reason_code       => 5189, 7161
                    // The result goes through the reason_code setter, which trims a bracketed form
                    // and resolves both code lists.
                    if (string.IsNullOrEmpty(reason_code))
                    {
                        reason_code =
                                cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes,
                                "reasoncode", true);

                        cls_code_spez.p_v_listen_eintrag(98, l_index, "reason_code",
                    reason_code, "reasoncode", false);
                    }
                    #endregion

                    #region reason            => <ram:Reason>Preiserhöhung</ram:Reason>
                    // The reason uses the ends-with lookup on 'reason', not the contains lookup.
                    if (String.IsNullOrEmpty(reason))
                    {
                        reason =
                                cls_xml_analyse.p_f_string_aus_nodes_ends_with_v1(ref l_nodes,
                                "reason");

                        cls_code_spez.p_v_listen_eintrag(97, l_index, "reason",
                    reason, "reason");
                    }
                    #endregion

                    #region tradetax
                    // The tradetax group is read from its own child list, so category code, rate
                    // and tax type all come from inside that group.
                    l_node_findnode = null;
                    l_node_findnode =
                    cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_nodes,
                    "tradetax", false);
                    // When no tradetax node exists, the tax fields stay empty in this pass and the
                    // general pass can still fill them.
                    if (l_node_findnode != null)
                    {
                        l_nodes_sublevel = null;
                        l_nodes_sublevel =
                        cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_node_findnode);

                        #region vat_category_code => AE
                        // CategoryCode fills vat_category_code and, through its setter,
                        // bits_vat_category_code_en.
                        if (String.IsNullOrEmpty(vat_category_code))
                        {
                            vat_category_code =
                            cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes_sublevel,
                            "categorycode", true);

                            cls_code_spez.p_v_listen_eintrag(95, l_index, "vat_category_code",
                            vat_category_code, "categorycode", false);
                        }
                        #endregion

                        // The VAT rate is the 'percent' child inside the tax group, apart from the
                        // allowance percentage searched on the outer list.
                        if (String.IsNullOrEmpty(vat_rate))
                        {
                            vat_rate =
                            cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes_sublevel,
                            "percent", true);

                            cls_code_spez.p_v_listen_eintrag(96, l_index, "vat_rate",
                            vat_rate, "percent", false);
                        }

                        #region zgf_tax_type_code
                        // The type code goes to zgf_tax_type_code; its list entry is logged under
                        // the same number as the category code.
                        if (String.IsNullOrEmpty(zgf_tax_type_code))
                        {
                            zgf_tax_type_code =
                            cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes_sublevel,
                            "typecode", true);

                            cls_code_spez.p_v_listen_eintrag(95, l_index, "zgf_tax_type_code",
                            zgf_tax_type_code, "typecode", false);
                        }
                        #endregion zgf_tax_type_code

                        // Der ausgewertete Node ist aus der Node-Liste zu entfernen
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(vat_rate,
                            l_nodes,
                            l_node_findnode);
                    }
                    #endregion
                }
                #endregion des gleichen Levels zugeordnete Werte


                #region Rest allgemein

                #region zgf_charge_indicator  => 20500 => boolean.HTTP://unece.org/fileadmin/DAM/trade/untdid/d16b/trsd/cl/cl...

                #region Versuch 1 anhand des node-Namens
                // The general pass repeats the indicator lookups; for ZUGFeRD input they are
                // skipped once the earlier pass has filled the indicator.
                if (String.IsNullOrEmpty(zgf_charge_indicator))
                {
                    zgf_charge_indicator =
                      cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes,
                         "chargeindicator", true);

                    cls_code_spez.p_v_listen_eintrag(92, l_index, "zgf_charge_indicator",
                    zgf_charge_indicator, "chargeindicator", false);
                }

                #endregion
                #region Versuch 2 anhand des node-Namens Charge/Allowance
                if (String.IsNullOrEmpty(zgf_charge_indicator))
                {
                    // true: für alle Charges
                    // false: für alle Allowances
                    if (l_xml_node.LocalName.
ToLower().Contains("charge"))
                    {
                        zgf_charge_indicator = "true";
                    }
                    else if (l_xml_node.LocalName.
ToLower().Contains("allowance"))
                    {
                        zgf_charge_indicator = "false";
                    }
                }
                #endregion
                #endregion zgf_charge_indicator

                #region base_amount       => 20000 amount
                // 'baseamount' is tried before 'basisamount'; the second search runs only if the
                // first left base_amount empty.
                if (String.IsNullOrEmpty(base_amount))
                {
                    base_amount =
                            cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes,
                            "baseamount", true);

                    cls_code_spez.p_v_listen_eintrag(93, l_index, "base_amount",
                    base_amount, "baseamount", false);
                }

                if (String.IsNullOrEmpty(base_amount))
                {
                    base_amount =
                            cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes,
                            "basisamount", true);

                    cls_code_spez.p_v_listen_eintrag(93, l_index, "base_amount",
                    base_amount, "basisamount", false);
                }
                #endregion

                #region amount            => 20000 => decimal
                // 'actualamount' is tried before the shorter 'amount', so the broader search runs
                // only when the specific one found nothing.
                if (string.IsNullOrEmpty(amount))
                {
                    amount =
                            cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes,
                            "actualamount", true);

                    cls_code_spez.p_v_listen_eintrag(92, l_index, "amount",
                    amount, "actualamount", false);
                }
                if (string.IsNullOrEmpty(amount))
                {
                    amount =
                            cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes,
                            "amount", true);

                    cls_code_spez.p_v_listen_eintrag(92, l_index, "amount",
                    amount, "amount", false);
                }
                #endregion

                #region percentage       => 20100 => decimal
                // The percentage is searched on the outer list; for ZUGFeRD input this is skipped
                // when the earlier pass already set it.
                if (string.IsNullOrEmpty(percentage))
                {
                    percentage =
                            cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes,
                            "percent", true);

                    cls_code_spez.p_v_listen_eintrag(94, l_index, "percentage",
                    percentage, "percent", false);
                }
                #endregion

                #region reason_code       => 5189, 7161
                // 'allowancechargereasoncode' is tried before the broader 'reasoncode'.
                if (string.IsNullOrEmpty(reason_code))
                {
                    reason_code =
                            cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes,
                            "allowancechargereasoncode", true);

                    cls_code_spez.p_v_listen_eintrag(98, l_index, "reason_code",
                reason_code, "allowancechargereasoncode", false);
                }

                if (String.IsNullOrEmpty(reason_code))
                {
                    reason_code =
                            cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes,
                            "reasoncode", true);

                    cls_code_spez.p_v_listen_eintrag(98, l_index, "reason_code",
                reason_code, "reasoncode", false);
                }
                #endregion

                #region reason            => <ram:Reason>Preiserhöhung</ram:Reason>
                // 'allowancechargereason' is tried by the contains lookup first, then any node
                // ending in 'reason'.
                if (String.IsNullOrEmpty(reason))
                {
                    reason =
                            cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes,
                            "allowancechargereason", true);

                    cls_code_spez.p_v_listen_eintrag(97, l_index, "reason",
                reason, "allowancechargereason", false);
                }

                if (String.IsNullOrEmpty(reason))
                {
                    reason =
                            cls_xml_analyse.p_f_string_aus_nodes_ends_with_v1(ref l_nodes,
                            "reason");

                    cls_code_spez.p_v_listen_eintrag(97, l_index, "reason",
                reason, "reason");
                }
                #endregion

                #region taxcategory  => BT-95, BT-102
                // A taxcategory group is preferred, and the tradetax group is looked up only when
                // no taxcategory node is found, so this pass reads at most one of the two tax
                // groups.
                l_node_findnode = null;
                l_node_findnode =
                cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_nodes,
                "taxcategory", false);
                if (l_node_findnode != null)
                {              
                    l_nodes_sublevel = null;
                    l_nodes_sublevel =
                    cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_node_findnode);

                    #region vat_category_code => AE
                    // Inside taxcategory the category code is the child matched by 'id'.
                    if (String.IsNullOrEmpty(vat_category_code))
                    {
                        vat_category_code =
                        cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes_sublevel,
                        "id", true);

                        cls_code_spez.p_v_listen_eintrag(95, l_index, "vat_category_code",
                        vat_category_code, "id", false);
                    }
                    #endregion

                    // Inside taxcategory the rate is the 'percent' child.
                    if (String.IsNullOrEmpty(vat_rate))
                    {
                            vat_rate =
                            cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes_sublevel,
                            "percent", true);

                        cls_code_spez.p_v_listen_eintrag(96, l_index, "vat_rate",
                        vat_rate, "percent", false);
                    }

                    // Der ausgewertete Node ist aus der Node-Liste zu entfernen
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(vat_rate,
                        l_nodes,
                        l_node_findnode);
                }
                #endregion
                else
                {              
                    #region tradetax
                    // Same tradetax handling as in the ZUGFeRD pass; for ZUGFeRD input each field
                    // here is skipped when the earlier pass already filled it.
                    l_node_findnode = null;
                    l_node_findnode =
                    cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_nodes,
                    "tradetax", false);
                    if (l_node_findnode != null)
                    {
                        l_nodes_sublevel = null;
                        l_nodes_sublevel =
                        cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_node_findnode);

                        #region vat_category_code => AE
                        if (String.IsNullOrEmpty(vat_category_code))
                        {
                            vat_category_code =
                            cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes_sublevel,
                            "categorycode", true);

                            cls_code_spez.p_v_listen_eintrag(95, l_index, "vat_category_code",
                            vat_category_code, "categorycode", false);
                        }
                        #endregion

                        if (String.IsNullOrEmpty(vat_rate))
                        {
                            vat_rate =
                            cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes_sublevel,
                            "percent", true);

                            cls_code_spez.p_v_listen_eintrag(96, l_index, "vat_rate",
                            vat_rate, "percent", false);
                        }

                        #region zgf_tax_type_code
                        if (String.IsNullOrEmpty(zgf_tax_type_code))
                        {
                            zgf_tax_type_code =
                            cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes_sublevel,
                            "typecode", true);

                            cls_code_spez.p_v_listen_eintrag(95, l_index, "zgf_tax_type_code",
                            zgf_tax_type_code, "typecode", false);
                        }
                        #endregion zgf_tax_type_code

                        // Der ausgewertete Node ist aus der Node-Liste zu entfernen
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(vat_rate,

                            l_nodes,
                            l_node_findnode);
                    }
                    #endregion
                }
                #region zgf_description
                // The description is read for every structure, not only for ZUGFeRD.
                if (String.IsNullOrEmpty(zgf_description))
                {
                    zgf_description =
                    cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_nodes,
                    "description", true);

                    cls_code_spez.p_v_listen_eintrag(99, l_index, "zgf_description",
                    zgf_description, "description", false);
                }
                #endregion

                #region Prüfung
                #region charge_indicator genereller Rechenschritt (Abgabe oder Zuschlag)
                // The sign check applies only to charges, recognised by the exact text 'true'.
                if (this.zgf_charge_indicator == "true")
                {
                    #region negativer Betrag
                    // pr_amount_negativ reflects the last amount assignment. bits_amount_dec was
                    // converted from the helper's output, so negating it shows the charge as
                    // negative: with input '-5.00' and the sign removed by the helper,
                    // bits_amount_dec is 5.00 and the message ends in -5.00.
                    if (this.pr_amount_negativ)
                    {
                        string l_text = null;
                        l_text = "Dieser Zuschlag wurde mit einem negativen Vorzeichen angegeben: " + (-this.bits_amount_dec);

                        // The warning is only shown; it changes neither the stored amount nor the
                        // return value.
                        cls_msgbox.p_f_frm_msgbox_warnung_ok(l_text,true);
                    }
                    #endregion
                }
                #endregion
                #endregion
                #endregion Rest allgemein

                // Success depends only on amount; other fields may still be empty when true is
                // returned.
                if (String.IsNullOrEmpty(amount) == false)
                {
                    l_return = true;
                }
                #endregion der eigentliche Tag
            }
            #endregion 1. Schleife

            // Whatever is left in l_nodes after the removals is passed on for reporting; when
            // analysis was skipped, l_nodes is still null at this point.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_nodes);
            // The locals are cleared; no node list is kept on the instance.
            l_nodes = null;
            l_nodes_sublevel= null;
            l_node_findnode = null;
            #region exit_function
            return l_return;
            #endregion exit_function
        }
        #endregion
        #endregion Analyse
    }
}
