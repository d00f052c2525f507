/*
 * Reads one invoice line out of an XML subtree and holds the result: the line's identifier, note,
 * object identifier, quantity with unit, net amount, order-line and accounting references, plus
 * the period, price, VAT and item groups and lists of allowances, charges and nested lines.
 * p_f_analysieren is the entry point. It flattens the node's children into a list, then hands that
 * list to pr_f_analyse_mit_unterpositionen when an entry matches "subinvoiceline" and to
 * pr_f_analyse_ohne_unterpositionen otherwise. The nested path builds a new line for each sub-line
 * and recurses through p_f_analysieren. Most scalar fields are written only while still empty, so
 * earlier values survive a repeated call. The quantity and amount setters normalize text and keep
 * decimal mirrors, and the unit setter also copies the code into the price details. The
 * constructor must run first, and every stage stops once the shared stop flag in
 * cls_statics.p_eigenschaften is set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using s2industries.ZUGFeRD;
using pelronor;

namespace pelronor
{
    /// <summary>
    /// One instance per invoice line. Nested lines are instances of the same class held in
    /// p_liste_BG_25_INVOICE_LINES, so the lines form a tree whose depth is recorded in bits_ebene
    /// and whose sibling positions are recorded in bits_index.
    /// </summary>
    class cls_BG_25_INVOICE_LINE
    {
        /// <summary>
        /// The invoice this line belongs to. Parsing reads its p_en_rechnungsstruktur and
        /// p_xrechnung, and the constructor passes it to every sub-group it creates. The same
        /// invoice is also passed to each nested line built in pr_f_analyse_mit_unterpositionen.
        /// </summary>
        internal cls_rechnung p_rechnung_02 { get; set; } = null;
        /// <summary>
        /// Line identifier under BT-126, which matches the number used when it is logged. The
        /// constructor replaces the null initializer with a fresh instance, so the parsers read
        /// line_identifier.identifier without a null check.
        /// </summary>
        public cls_BG_99_IDENTIFIER line_identifier { get; set; } = null;	//BG-25.0
        /// <summary>
        /// Descriptive text stored next to the field it documents. The other zz_ fields in this
        /// class follow the same pattern and hold the description of their BT or BG element.
        /// </summary>
        private protected String zz_bt_126 = "Eindeutige Bezeichnung für die betreffende Rechnungsposition.";
        /// <summary>
        /// Backing field for line_note. It stays null until parsing assigns it, and both parsers
        /// assign it only while it is still null or empty.
        /// </summary>
        private String pr_line_note = null;
        public String line_note                                                       //BG-25.BT-127
        {
            get { return pr_line_note; }
            set { pr_line_note = value; }
        }//get/set
        //BG-25.BT-127	Ein Textvermerk, der unstrukturierte Informationen enthält, die für die Rechnungsposition maßgeblich sind.
        //D.17 Unter den Allgemeinen Geschäftsbedingungen zu verstehende Vermerke
        private protected String zz_bt_127 = "Ein Textvermerk, der unstrukturierte Informationen enthält, die für die Rechnungsposition maßgeblich sind.";
        /// <summary>
        /// Object identifier (BT-128). The flat parser replaces the whole instance when it finds
        /// "originatordocumentreference" and again when it finds "documentreference". The later
        /// lookup runs last, so it wins when both are present. The nested parser only overwrites
        /// the identifier text of the existing instance.
        /// </summary>
        public cls_BG_99_IDENTIFIER line_object_identifier { get; set; } = null;	//BG-25.0
        //BG-25.BT-128	Eine vom Verkäufer angegebene Kennung für ein Objekt, auf das sich die Rechnungsposition bezieht (z. B. Zählernummer, Telefonnummer, Kfz-Kennzeichen, versicherte Person, Abonnement-Nummer, Rufnummer).
        private protected String zz_bt_128 = "Eine vom Verkäufer angegebene Kennung für ein Objekt, auf das sich die Rechnungsposition bezieht (z. B. Zählernummer, Telefonnummer, Kfz-Kennzeichen, versicherte Person, Abonnement-Nummer, Rufnummer).";
        /// <summary>
        /// Normalized text form of the quantity, as produced by the quantity setter. It is not the
        /// raw input string.
        /// </summary>
        private String pr_quantity = null;
        /// <summary>
        /// Decimal mirror of the quantity. It is 0 until quantity is assigned and is written
        /// through bits_quantity_dec.
        /// </summary>
        private decimal pr_bits_quantity_dec = 0;
        /** <summary>Quantity with Unit of Quantity</summary>*/
        internal cls_typ_quantity bits_quantity_quantity { get; set; } = null;	//BT-129/BT-130
        //BG-25.BT-129	Die Menge zu dem in der betreffenden Zeile in Rechnung gestellten Einzelposten (Waren oder Dienstleistungen).
        //BG-25.BT-130	Die Maßeinheit muss unter Anwendung der in UN/ECE Rec No 20 Intro 2.a) beschriebenen Methode aus den Listen UN/ECE Recommendation No. 20 «Codes for Units of Measure Used in International Trade» und UN/ECE Recommendation No 21 «Codes for Passengers, Types of Cargo, Packages and Packaging Materials (with Complementary Codes for Package Names)» ausgewählt werden. In den meisten Fällen ist es nicht erforderlich, dass Verkäufer und Erwerber diese Listen vollständig in ihren Anwendungen implementieren. Verkäufer müssen nur die erforderlichen Einheiten für ihre Güter und Dienstleistungen unterstützen. Erwerber überprüfen lediglich, ob die in der Rechnung verwendeten Einheiten mit denen in anderen Dokumenten zum Erwerb (wie z. B. Vertrag, Katalog, Bestellung oder Lieferschein) identisch sind. 
        /** <summary>Zahl mit NumOfUnits</summary>*/
        private protected String zz_bt_129 = "Die Menge zu dem in der betreffenden Zeile in Rechnung gestellten Einzelposten (Waren oder Dienstleistungen).";
        /** <summary>Unit of Quantity</summary>*/
        private String pr_quantity_unit_of_measure_code = null;
        /** <summary>Unit of Quantity as int.</summary>*/
        internal int bits_quantity_unit_of_measure_code_int { get; set; } = 0;
        /** <summary>Enum-Representing of the Unit of Quantity.</summary>*/
        internal QuantityCodes bits_quantity_unit_of_measure_code_en = 0;
        private protected String zz_bt_130 = "Die für die in Rechnung gestellte Menge geltende Maßeinheit. Die Maßeinheit muss unter Anwendung der in UN/ECE Rec No 20 Intro 2.a) beschriebenen Methode aus den Listen UN/ECE Recommendation No. 20 «Codes for Units of Measure Used in International Trade» und UN/ECE Recommendation No 21 «Codes for Passengers, Types of Cargo, Packages and Packaging Materials (with Complementary Codes for Package Names)» ausgewählt werden. In den meisten Fällen ist es nicht erforderlich, dass Verkäufer und Erwerber diese Listen vollständig in ihren Anwendungen implementieren. Verkäufer müssen nur die erforderlichen Einheiten für ihre Güter und Dienstleistungen unterstützen. Erwerber überprüfen lediglich, ob die in der Rechnung verwendeten Einheiten mit denen in anderen Dokumenten zum Erwerb (wie z. B. Vertrag, Katalog, Bestellung oder Lieferschein) identisch sind. ";
        //ZUGFeRD 10.6
        //value type: UNECERecommendation20or21or18
        //ZUGFeRD 11.3
        //(Artificial) Type: UNECERecommendation20or21
        //Identifiers for Units of Measure spacee
        //http ://www.unece.org/fileadmin/DAM/cefact/recommendations/rec20/rec20_rev3_Annex.pdf values are in field 3 in table (section "CII Units of Quantity")
        //http ://www.unece.org/fileadmin/DAM/cefact/recommendations/rec21/rec21_rev3_Annex2a.pdf values are in field 3 in table(section "CII Units of Quantity")"
        //XRechnung 30 Dez. 2014-13  BT - 130	Hauptwährungseinheit Mengeneinheitencode aus UNECE Rec 20 oder Code aus UNECErec.21 Verwendung von «Pieces» ist unzulässig. Der dezimale Mengenwert kann durch eine korrespondierende Menegnangabe in der zu beschreibenden Menge ergänzt werden.zulässige Code siehe "Units of Quantity" in Data Element Values Annex1
        //https ://www.unece.org/fileadmin/DAM/cefact/recommendations/bkup_htm/add2rec20_draft3.htm
        //https ://unece.org/trade/cefact/UNLOCODE-Download
        //https://www.unece.org/cefact/codesfortrade/codes_index.html#UNECERecommendation20or21
        //The values have to be distinct;
        //not as in 11.3:
        //VALUES
        //Values	Description
        //EA	
        //each
        //unit	=> this is MISSING in 11.3!!! (wrong?)
        //https://www.xrepository.de/details/urn:xoev-de:kosit:standard:xrechnung_2.3#message_xml_323
        /// <summary>BT-130: The unit of measure applying to the invoiced quantity.; ALL identifiers are permitted (Hinweis: HONOR recommandations as possible); Zulässige Codes gemäß ZUGFeRD 2.2:
        /// 'ZZ', 'X8', 'C95', 'D17', '98', '97', '9K', '9J'); return Number.
        /// </summary>
        public String quantity { get => pr_quantity; 					//BT-129
            // Each assignment rebuilds all three views of the quantity. The normalized text goes
            // to pr_quantity, the decimal goes to bits_quantity_dec and a new cls_typ_quantity
            // goes to bits_quantity_quantity. The getter therefore returns the corrected text,
            // which can differ from what was assigned.
            set
            {
                String l_value_kons_decimal = string.Empty;
                // The corrected text comes from p_f_zahl_text_korrigieren_fuer_bg_variable and is
                // what the getter later returns.
                l_value_kons_decimal = cls_konvertierung.p_f_zahl_text_korrigieren_fuer_bg_variable(value);
                pr_quantity = l_value_kons_decimal;
                // The decimal and the cls_typ_quantity below are both built from the raw value,
                // not from the corrected text stored above.
                bits_quantity_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value);
                bits_quantity_quantity = new cls_typ_quantity(value);
            }
        }
        /// <summary>
        /// Written here only by the quantity setter. Assigning it directly changes the decimal
        /// without touching the text in pr_quantity or bits_quantity_quantity.
        /// </summary>
        internal decimal bits_quantity_dec
		{
            get => pr_bits_quantity_dec;								//BT-129
            set => pr_bits_quantity_dec = value;
        }
        //BG-25.BT-130  C - Conditional æNOT CII Optional#æ Vorschriften w.z.B. 845 - Neuregelung des Bestellwesens im VAT-Code why required:
        //When Invoice Line quantity (BT-129) is provided In ZUGFeRD source roles generally do not provide unit choices - also NOT in XRechnung
        //pages 77ff
        public String quantity_unit_of_measure_code
        {
            get => pr_quantity_unit_of_measure_code;
            // Stores the unit code and derives its enum (and, for numeric codes, its int) form. It
            // then copies the code into the price details, so the line unit and the price base
            // unit stay equal after every assignment.
            set
            {
                // The incoming text is passed through p_f_text_in_anfuehrungszeichen_korrektur
                // first. The stored code and everything derived below use this corrected text.
                value = cls_texte.p_f_text_in_anfuehrungszeichen_korrektur(value);
                pr_quantity_unit_of_measure_code = value;
                // The enum is reset to Unknown before conversion, so a value left over from an
                // earlier code cannot survive when the new code does not convert.
                bits_quantity_unit_of_measure_code_en = QuantityCodes.Unknown;
                int l_unit = 0;
                bool l_ist_zahl = false;
                l_ist_zahl = false;
                // Codes that parse as int take the numeric route, and the rest are looked up by
                // text. For example, "98" parses to 98 and is converted with p_f_int_in_enum,
                // while "X8" fails TryParse and goes through p_f_text_in_enum. Either route falls
                // back to QuantityCodes.Unknown.
                l_ist_zahl = int.TryParse(value, out l_unit);
                if (l_ist_zahl)
                {
                    bits_quantity_unit_of_measure_code_int = 0;
                    // bits_quantity_unit_of_measure_code_int is written only on this numeric
                    // route. A later text code leaves the previous int value in place.
                    bits_quantity_unit_of_measure_code_int = l_unit;
                    bits_quantity_unit_of_measure_code_en = cls_enum_code.p_f_int_in_enum(bits_quantity_unit_of_measure_code_int, QuantityCodes.Unknown);
                }
                else
                {
                    // Text lookup of the enum value. An unrecognised code leaves the enum at
                    // QuantityCodes.Unknown.
                    bits_quantity_unit_of_measure_code_en = cls_enum_code.p_f_text_in_enum<QuantityCodes>(value, QuantityCodes.Unknown);
                    if (bits_quantity_unit_of_measure_code_en == QuantityCodes.Unknown)
                    {
                        bits_quantity_unit_of_measure_code_en = cls_enum_code.p_f_text_in_enum<QuantityCodes>(value, QuantityCodes.Unknown);
                    }//if (bits_quantity_unit_of_measure_code_en == QuantityCodes.Unknown)
                }//if (l_ist_zahl)
                // The code is compared through the getter, which returns the corrected value just
                // stored, so the price base unit receives exactly that text.
                // BG_29_INVOICE_LINE_PRICE_DETAILS must already exist; the constructor creates it
                // before any parsing can set this property.
                if (BG_29_INVOICE_LINE_PRICE_DETAILS.price_base_quant_unit_meas_code != quantity_unit_of_measure_code)
				{
                    BG_29_INVOICE_LINE_PRICE_DETAILS.price_base_quant_unit_meas_code = quantity_unit_of_measure_code;
                }//if (BG_29_INVOICE_LINE_PRICE_DETAILS.price_base_quant_unit_meas_code != quantity_unit_of_measure_code)
            }
        }//quantity_unit_of_measure_code

        //BG-25.BT-131	Der Gesamtbetrag der Rechnungsposition. Dies ist der Betrag ohne Umsatzsteuer, aber einschließlich aller für die Rechnungsposition geltenden Nachlässe und Abgaben sowie sonstiger anfallender Steuern.
        //required, pages 80ff 
        private protected String zz_bt_131 = "Der Gesamtbetrag der Rechnungsposition. Dies ist der Betrag ohne Umsatzsteuer, aber einschließlich aller für die Rechnungsposition geltenden Nachlässe und Abgaben sowie sonstiger anfallender Steuern.";
        /// <summary>
        /// Backing field for the normalized net amount text. It stays null until line_net_amount is
        /// assigned.
        /// </summary>
        private String pr_line_net_amount = null;
        /// <summary>BT-131: Text Wert
        /// </summary>
        public String line_net_amount					//BT-131
        {
            get => pr_line_net_amount;
            // Works like the quantity setter. The corrected text from
            // p_f_zahl_text_korrigieren_fuer_bg_variable is stored, and the decimal mirror is
            // converted from the raw value.
            set
            {
                String l_value_kons_decimal = string.Empty;
                l_value_kons_decimal = cls_konvertierung.p_f_zahl_text_korrigieren_fuer_bg_variable(value);
                pr_line_net_amount = l_value_kons_decimal;
                bits_line_net_amount_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value);
                cls_typ_amount l_amount = new cls_typ_amount(value);
            }
        }
        /// <summary>
        /// The attribute hides this backing field from the debugger's variable view. The value is
        /// still visible through bits_line_net_amount_dec.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal bd = 0;
        /// <summary>
        /// Decimal mirror of line_net_amount. It is 0 until the amount is set, and assigning it
        /// directly leaves the text form unchanged.
        /// </summary>
        internal decimal bits_line_net_amount_dec
        {
            get { return bd; }
            set { bd = value; }
        }
        //CII Tag: ram:specifiedLineTradeSettlement.ram:specifiedTradeSettlementLineMonetarySummation

        private String pr_referenced_purch_order_line_ref = null;
        /** <summary>BT-132: Referenz auf die Bestellposition</summary>*/
        public String referenced_purch_order_line_ref     //BT-132 X-Rechnung 141 Der Prozess zum Generieren der Sammelrechnung beim Verkäufer muss sicherstellen, dass ein Bezug zur kompletten referenzierte Bestellposition beim Verkäufer (PO 10.3) auch in der Sammelrechnung (PO 10B.3) vorhanden ist.
        {
            // Plain pass-through. The flat parser fills it from up to three sources, tried in
            // order and each only while the value is still empty: "buyerorderreferencedocument",
            // then "orderlinereference" in the line, then "orderlinereference" inside the single
            // item.
            get { return pr_referenced_purch_order_line_ref; }
            set { pr_referenced_purch_order_line_ref = value; }
        }
        //BG?-25.BT-132	Eine vom Erwerber ausgegebene Kennung für eine referenzierte Position einer Bestellung/eines Auftrags. Anmerkung: Auf den Auftrag wird auf Rechnungsebene Bezug genommen.
        private protected String zz_bt_132 = "Eine vom Erwerber ausgegebene Kennung für eine referenzierte Position einer Bestellung/eines Auftrags. Anmerkung: Auf den Auftrag wird auf Rechnungsebene Bezug genommen.";
        /// <summary>
        /// Backing field for buyer_accounting_reference. It is filled from "accountingcost" in the
        /// line first, and the flat parser then tries the item's children while it is still empty.
        /// </summary>
        private String pr_buyer_accounting_reference = null;
        /// <summary>BT-133: 
        /// </summary>
        public String buyer_accounting_reference		//BT-133
        {
            get { return pr_buyer_accounting_reference; }
            set { pr_buyer_accounting_reference = value; }
        }
        //BG-30.BT-133	Ein Textwert, der angibt, an welcher Stelle die betreffenden Daten in den Finanzkonten des Erwerbers zu buchen sind. Anmerkung: Wenn die Angabe genutzt werden soll, muss der Erwerber dem Verkäufer diese Referenz vor der Rechnungserstellung mitteilen.
        private protected String zz_bt_133 = "Ein Textwert, der angibt, an welcher Stelle die betreffenden Daten in den Finanzkonten des Erwerbers zu buchen sind. Anmerkung: Wenn die Angabe genutzt werden soll, muss der Erwerber dem Verkäufer diese Referenz vor der Rechnungserstellung mitteilen.";
        //ram:ReceivableSpecifiedTradeAccountingAccount ram:ID

        /// <summary>BT-x: Information zur Rechnungsposition.
        /// </summary>
        public cls_BG_26_INVOICE_LINE_PERIOD BG_26_INVOICE_LINE_PERIOD { get; set; } = null;	//BG-26.BG-26
        private protected String zz_bg_26 = "Eine Gruppe von Informationselementen, die Informationen über den für die Rechnungsposition maßgeblichen Rechnungszeitraum liefern.";
        private protected String zz_bg_27 = "Eine Gruppe von Informationselementen, die Informationen über die für die betreffende Rechnungsposition geltenden Nachlässe liefern.";
        private protected String zz_bg_28 = "Eine Gruppe von Informationselementen, die Informationen über Kosten, Zuschläge, und Steuern- ausgenommen die Umsatzsteuer- enthalten, die für die jeweilige Rechnungsposition gelten. Anmerkung: Es wird davon ausgegangen, dass alle Kosten und Zuschläge dem gleichen Umsatzsteuersatz unterliegen wie die Rechnungsposition.";
        /// <summary>BG_29: Preisangaben.
        /// <para>Regeln von 845 bis 858</para>
        /// </summary>
        internal cls_BG_29_INVOICE_LINE_PRICE_DETAILS BG_29_INVOICE_LINE_PRICE_DETAILS { get; set; } = null;	//BG-29.BG-29	
        private protected String zz_bg_29 = "Eine Gruppe von Informationselementen, die Informationen über den Preis für die in der betreffenden Rechnungsposition in Rechnung gestellten Waren und Dienstleistungen liefern.";
        /// <summary>BT-x: Information zur Rechnungsposition.
        /// </summary>
        internal cls_BG_30_INVOICE_LINE_VAT_INFORMATION BG_30_INVOICE_LINE_VAT_INFORMATION { get; set; } = null;		//BG-30.BG-30	
        private protected String zz_bg_30 = "Eine Gruppe von Informationselementen, die Informationen über die Umsatzsteuer liefern, die für die in der betreffenden Zeile in Rechnung gestellten Waren und Dienstleistungen gilt.";
        /// <summary>BT-x: Information zur Rechnungsposition.
        /// </summary>
        internal cls_BG_31_INVOICE_LINE_ITEM_INFORMATION BG_31_INVOICE_LINE_ITEM_INFORMATION { get; set; } = null;	//BG-31.BG-31	
        private protected String zz_bg_31 = "Eine Gruppe von Informationselementen, die Informationen über die in Rechnung gestellten Waren und Dienstleistungen liefern.";
        ///BT-x: interner Inhalt.
        ///
        internal int bits_ebene { get => pr_bits_ebene; set => pr_bits_ebene = value; }
        /// <summary>
        /// 1-based position among the accepted children of the parent line. The parent sets it to
        /// its list count plus one just before analysing the child.
        /// </summary>
        internal int bits_index { get => pr_bits_index; set => pr_bits_index = value; }
        /// <summary>
        /// The parent's bits_index, copied in when the parent creates this line. It stays 0 for
        /// lines that are not created as sub-lines.
        /// </summary>
        internal int bits_parent_index { get => pr_bits_parent_index; set => pr_bits_parent_index = value; }
        /// <summary>
        /// Nested sub-lines of this line. Children are added only when their own analysis returns
        /// true.
        /// </summary>
        internal cls_liste_BG25_INVOICE_LINE<cls_BG_25_INVOICE_LINE> p_liste_BG_25_INVOICE_LINES 
        { 
            get => pr_liste_BG_25_INVOICE_LINES;
            set => pr_liste_BG_25_INVOICE_LINES = value;
        }
        /// <summary>
        /// Nesting depth. It is 0 unless a parent line sets it, and a parent sets each child to its
        /// own depth plus one.
        /// </summary>
        private int pr_bits_ebene = 0;
        private int pr_bits_index = 0;
        private int pr_bits_parent_index = 0;
        private cls_liste_BG25_INVOICE_LINE<cls_BG_25_INVOICE_LINE> pr_liste_BG_25_INVOICE_LINES = null;

        /// <summary>
        /// Allowances (BG-27) of this line, appended in document order. The constructor creates the
        /// list, and an allowance is added only when its own analysis succeeds.
        /// </summary>
        internal List<cls_BG_27_INVOICE_LINE_ALLOWANCE> p_liste_BG_27_INVOICE_LINE_ALLOWANCE { get; set; } = null;
        /// <summary>
        /// Charges (BG-28) of this line, filled under the same rule as the allowance list above.
        /// </summary>
        internal List<cls_BG_28_INVOICE_LINE_CHARGE> p_liste_BG_28_INVOICE_LINE_CHARGE { get; set; } = null;
        private String pr_parent_line_id = null;
        public String zgf_parent_line_id
        {
            get { return pr_parent_line_id; }
            set { pr_parent_line_id = value; }
        }
        /// <summary>BT-x: Information zur Rechnungsposition.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;
        //==================================================================================================================================
        //==================================================================================================================================
        internal cls_BG_25_INVOICE_LINE(cls_rechnung l_rechnung_02)
        {
            // Every sub-group created below receives this same invoice together with this line as
            // its owner.
            p_rechnung_02 = null;
            p_rechnung_02 = l_rechnung_02;

            line_identifier = null;
            // The identifier is constructed with the owning class name, the field name and 0.
            // Replacing the null here is what lets the parsers read and write .identifier
            // directly.
            line_identifier = new cls_BG_99_IDENTIFIER("cls_BG_25_INVOICE_LINE", "line_identifier", 0);
            line_object_identifier = null;
            line_object_identifier = new cls_BG_99_IDENTIFIER("cls_BG_25_INVOICE_LINE", "line_object_identifier", 0);
            BG_26_INVOICE_LINE_PERIOD = null;
            BG_26_INVOICE_LINE_PERIOD = new cls_BG_26_INVOICE_LINE_PERIOD(l_rechnung_02, this);
            BG_29_INVOICE_LINE_PRICE_DETAILS = null;
            // Must exist before quantity_unit_of_measure_code is assigned, because that setter
            // reads and writes this object's price_base_quant_unit_meas_code.
            BG_29_INVOICE_LINE_PRICE_DETAILS = new cls_BG_29_INVOICE_LINE_PRICE_DETAILS(l_rechnung_02, this);
            BG_30_INVOICE_LINE_VAT_INFORMATION = null;
            BG_30_INVOICE_LINE_VAT_INFORMATION = new cls_BG_30_INVOICE_LINE_VAT_INFORMATION(l_rechnung_02, this);
            BG_31_INVOICE_LINE_ITEM_INFORMATION = null;
            BG_31_INVOICE_LINE_ITEM_INFORMATION = new cls_BG_31_INVOICE_LINE_ITEM_INFORMATION(l_rechnung_02, this);
            p_liste_BG_27_INVOICE_LINE_ALLOWANCE = null; 
            // Empty lists here mean the allowance and charge loops can add entries, and use Count
            // as the next index, without null checks.
            p_liste_BG_27_INVOICE_LINE_ALLOWANCE = new List<cls_BG_27_INVOICE_LINE_ALLOWANCE>();
            p_liste_BG_28_INVOICE_LINE_CHARGE = null; 
            p_liste_BG_28_INVOICE_LINE_CHARGE = new List<cls_BG_28_INVOICE_LINE_CHARGE>();
            p_liste_BG_25_INVOICE_LINES = null; 
            // bits_ebene is read at construction time, before any caller can set it. The nested
            // list is therefore created with level 0 + 1 = 1, even for lines that a parent later
            // moves to a deeper level.
            p_liste_BG_25_INVOICE_LINES = new cls_liste_BG25_INVOICE_LINE<cls_BG_25_INVOICE_LINE>(bits_ebene + 1); 
            // Stays false until one of the analysis methods runs. All three analysis methods set
            // it to true before any lookup, whatever the lookups find.
            p_wurde_analysiert = false;
        }//cls_BG_25_INVOICE_LINE
        /// <summary></summary>
        /// <param name="l_xml_node"></param>
        internal bool p_f_analysieren(XmlNode l_xml_node, int l_index, int l_parent_index)
        {
            //True: schon was gefunden AND Informationsanker
            cls_startwerte.p_v_default();
            // Parses one invoice-line node. The method validates the node, flattens its children,
            // picks the nested or flat parser by the presence of "subinvoiceline", and then
            // returns true only if quantity or net amount holds text. The return value of the
            // chosen parser is not used for that decision.
            List<XmlNode> l_liste_xml_nodes = null;
            int l_anz = 0;
            bool pr_return = false;
            bool l_return = false;
            int l_warten = 0;
            //------------------------------------
            for (byte b = 1; b == 1; b++)
            {
                // The for loop runs exactly once (b starts at 1 and fails the test after b++), so
                // a break can skip the rest of the checks. l_warten counts passes and is 1 when it
                // is formatted into the error text.
                l_warten++;
                if (l_xml_node == null)
                {
                    // A null node records an error through cls_stop.p_f_err and stores the result
                    // in the shared stop flag.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_warten));
                }//if (l_xml_node==null)
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }//for (byte b = 1; b == 1; b++)
            // The shared flag is checked regardless of what set it. A stop raised earlier
            // elsewhere also makes this method return false without parsing.
            if (cls_statics.p_eigenschaften.p_stop) { return pr_return; }
            //------------------------------
            for (byte b = 1; b == 1; b++)
            {
                // Marked as analysed before any lookup, so the flag is true even when nothing is
                // found.
                p_wurde_analysiert = true;
                l_liste_xml_nodes = null;
                // The child nodes of the line element become the working list that both parsers
                // search through and pass along by reference.
                l_liste_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);
                if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {
                }
                else if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                }
                l_anz = 0;
                // Counts entries matched with the key "subinvoiceline". For example, a count of 0
                // selects the flat parser, and a count of 1 or more selects the nested parser that
                // recurses into each sub-line.
                l_anz = cls_xml_analyse.p_f_anz_xml_nodes_aus_nodes_contains_v1(l_liste_xml_nodes, "subinvoiceline");
                if (l_anz == 0)
                {
                    l_return = false;
                    l_return = pr_f_analyse_ohne_unterpositionen(ref l_liste_xml_nodes, l_index, l_parent_index);
                    if (l_return) { }
                }//if (l_anz == 0)
                else
                {
                    l_return = false;
                    l_return = pr_f_analyse_mit_unterpositionen(ref l_liste_xml_nodes, l_index, l_parent_index);
                    if (l_return) { }
                }//else//if (l_anz == 0)
                // The success rule is that quantity or net amount is non-empty. For example, a
                // line that yields only an identifier and a note returns false, so the caller does
                // not add it to its list of lines.
                if (!String.IsNullOrEmpty(quantity) || !String.IsNullOrEmpty(line_net_amount))
                {
                    pr_return = true;
                }
            }//for (byte b = 1; b == 1; b++)
            l_liste_xml_nodes = null;
            return pr_return;
        }//p_f_analysieren
        //==================================================================================================================================
        private bool pr_f_analyse_ohne_unterpositionen(ref List<XmlNode> l_liste_xml_nodes, int l_index, int l_parent_index)
        {
            // Fills this line from the flattened list in a fixed order: identifier, note, object
            // reference, quantity and unit, VAT category id, net amount, references, period,
            // allowances and charges, price, tax category, item, unit fallback, item attributes
            // and document reference. Each sub-group gets its node, and the node is passed to
            // p_v_xml_node_aus_liste_loeschen only when that sub-group's analysis returns true.
            cls_startwerte.p_v_default();
            cls_BG_27_INVOICE_LINE_ALLOWANCE l_BG_27_INVOICE_LINE_ALLOWANCE = null;
            cls_BG_28_INVOICE_LINE_CHARGE l_BG_28_INVOICE_LINE_CHARGE = null;
            cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = null;
            List<XmlNode> l_liste_xml_nodes_temp = null;
            List<XmlNode> l_liste_item = null;
            List<XmlNode> l_liste_xml_nodes_item_temp = null;
            XmlNode l_xml_node_temp = null;
            XmlNode l_node_taxcategory = null;
            int l_anz = 0;
            bool pr_return = false;
            bool l_return = false;
            bool l_return_01 = false;
            int l_nr = 0;
            int l_warten = 0;
            //------------------------------------
            pr_return = false;
            for (byte b = 1; b == 1; b++)
            {
                l_warten++;
                // A null list sets the stop flag. Unlike the entry method, this method does not
                // return early; the condition of the next loop checks the flag and skips all
                // parsing.
                if (l_liste_xml_nodes == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_warten));
                }//if (l_xml_node==null)
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }//for (byte b = 1; b == 1; b++)
            //------------------------------
            for (byte b = 1; b == 1 && !cls_statics.p_eigenschaften.p_stop; b++)
            {

                p_wurde_analysiert = true;
                if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {
                }
                else if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                }
                // The identifier is read only while empty. The lookup tries "invoiceline" first
                // and falls back to "id" only when no node matches the first key.
                if (String.IsNullOrEmpty(line_identifier.identifier))
                {
                    l_xml_node_temp = null;
                    l_xml_node_temp = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "invoiceline");
                    if (l_xml_node_temp != null)
                    {
                        cls_meldungen.p_v_erreicht();
                        line_identifier.identifier = cls_xml_analyse.p_f_string_aus_node_contains_rekursiv(l_xml_node_temp, "invoiceline");
                        // The value is logged under 126, matching the BT number given in
                        // zz_bt_126, together with this line's index and the key that supplied it.
                        cls_code_spez.p_v_listen_eintrag(126, l_index, "line_identifier", line_identifier.identifier, "invoiceline", true);
                    }
                    else
                    {
                        l_xml_node_temp = null;
                        l_xml_node_temp = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "id");
                        if (l_xml_node_temp != null)
                        {
                            line_identifier.identifier = cls_xml_analyse.p_f_string_aus_node_contains_rekursiv(l_xml_node_temp, "id");
                            cls_code_spez.p_v_listen_eintrag(126, l_index, "line_identifier", line_identifier.identifier, "id");
                        }//if (l_xml_node_temp!=null)
                    }//if (l_xml_node_temp!=null)
                }//if (String.IsNullOrEmpty(line_identifier.identifier))
                //-----------
                if (String.IsNullOrEmpty(line_note))
                {
                    // The note lookup result is assigned even when nothing matches, and the log
                    // call runs either way.
                    line_note = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes, "note");
                    cls_code_spez.p_v_listen_eintrag(127, l_index, "line_note", line_note, "note");
                }//if (String.IsNullOrEmpty(line_note))
                //BG-25.BT-128: Eine vom Verkäufer angegebene Kennung für ein Objekt, auf das sich die Rechnungsposition bezieht (z. B. Zählernummer, Telefonnummer, Kfz-Kennzeichen, versicherte Person, Abonnement-Nummer, Rufnummer).
                l_xml_node_temp = null;
                l_xml_node_temp = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "originatordocumentreference");
                if (l_xml_node_temp != null)
                {
                    // A found reference replaces the whole identifier object, built from the node
                    // itself. The "documentreference" lookup further down can replace it again.
                    line_object_identifier = new cls_BG_99_IDENTIFIER("cls_BG_25_INVOICE_LINE", "line_object_identifier", 0, l_xml_node_temp);
                }//if (l_xml_node_temp!=null)
                //BG-25.BT-129: Die Menge zu dem in der betreffenden Zeile in Rechnung gestellten Einzelposten (Waren oder Dienstleistungen).
                //BG-25.BT-130: In der UN/ECE Recommendation No. 20 werden eine Reihe von gängigen Maßeinheiten definiert ( zu finden  unter http://www.unece.org/uncefact/codelist/rec20/rec20_rev3_Annex1e.htm ). Eine zusätzliche Liste von Maßeinheiten kann unter http ://www.unece.org/cefact/codesfortrade/codes_index.htm abgerufen werden.
                l_xml_node_temp = null;
                // The node is located first and is used only to read the unit. The quantity text
                // itself comes from a second, string-returning lookup with the same key.
                l_xml_node_temp = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "invoicedquantity", false);
                if (l_xml_node_temp != null)
                {
                    if (String.IsNullOrEmpty(quantity))
                    {
                        quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes, "invoicedquantity", false);
                        cls_code_spez.p_v_listen_eintrag(129, l_index, "quantity", quantity, "invoicedquantity");
                    }
                    if (String.IsNullOrEmpty(quantity_unit_of_measure_code))
                    {
                        // Assigning the unit twice runs the setter twice. The first pass stores
                        // the code as read, and the second stores it with double quotes removed,
                        // redoing the enum conversion and the price-unit copy.
                        quantity_unit_of_measure_code = cls_xml_code.p_f_quantity_unit_code_auslesen(l_xml_node_temp);
                        quantity_unit_of_measure_code = quantity_unit_of_measure_code.Replace("\"", string.Empty);
                        cls_code_spez.p_v_listen_eintrag(130, l_index, "quantity_unit_of_measure_code", quantity_unit_of_measure_code, "unitcode");
                    }
                    // Reached whenever the quantity node exists, even if quantity and unit were
                    // already filled by an earlier call.
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(quantity, l_liste_xml_nodes, l_xml_node_temp);
                }//if (l_xml_node_temp!=null)
                else
                {
                    // Used only when no invoiced quantity was found, an XRechnung object exists
                    // and its BG-00 invoice type equals (InvoiceType)24. In that case
                    // "creditedquantity" is read with the same quantity-then-unit steps.
                    if (p_rechnung_02.p_xrechnung != null)
                    {
                        if (p_rechnung_02.p_xrechnung.p_BG_00_INVOICE.bits_invoice_type == (InvoiceType)24)
                        {
                            l_xml_node_temp = null;
                            l_xml_node_temp = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "creditedquantity", false);
                            if (l_xml_node_temp != null)
                            {
                                if (String.IsNullOrEmpty(quantity))
                                {
                                    quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes, "creditedquantity", false);
                                    cls_code_spez.p_v_listen_eintrag(129, l_index, "quantity", quantity, "creditedquantity");
                                }
                                if (String.IsNullOrEmpty(quantity_unit_of_measure_code))
                                {
                                    quantity_unit_of_measure_code = cls_xml_code.p_f_quantity_unit_code_auslesen(l_xml_node_temp);
                                    quantity_unit_of_measure_code = quantity_unit_of_measure_code.Replace("\"", string.Empty);
                                    cls_code_spez.p_v_listen_eintrag(130, l_index, "quantity_unit_of_measure_code", quantity_unit_of_measure_code, "unitcode");
                                }
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(quantity, l_liste_xml_nodes, l_xml_node_temp);
                            }//if (l_xml_node_temp != null)
                        }//if (p_rechnung_02.p_xrechnung.p_BG_00_INVOICE.bits_invoice_type == ...)
                    }//if (p_rechnung_02.p_xrechnung != null)
                }//if (l_xml_node_temp!=null)
                l_liste_xml_nodes_temp = null;
                // Collects entries matched as ending with "id" and scans them for the first one
                // whose parent's local name contains "taxcategory", compared in lower case.
                l_liste_xml_nodes_temp = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, "id", "");
                l_anz = 0;
                l_anz = l_liste_xml_nodes_temp.Count;
                if (l_anz > 0)
                {
                    foreach (XmlNode l_xml_node in l_liste_xml_nodes_temp)
                    {
                        // Entries with another parent are skipped. The break below ends the loop
                        // at the first taxcategory id, even when the category code was already set
                        // and nothing is written.
                        if (!l_xml_node.ParentNode.LocalName.ToLower().Contains("taxcategory")) { continue; }
                        if (String.IsNullOrEmpty(BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_category_code))
                        {
                            cls_meldungen.p_v_erreicht();
                            // The raw InnerText becomes the VAT category code (logged under 151)
                            // only while that code is still empty.
                            BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_category_code = l_xml_node.InnerText;
                            cls_code_spez.p_v_listen_eintrag(151, l_index, "item_vat_category_code", BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_category_code, "taxcategory - id", true);
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_category_code, l_liste_xml_nodes, l_xml_node);
                        }
                        break;
                    }//foreach (XmlNode l_xml_node in l_liste_xml_nodes_temp)
                }//if (l_anz > 0)
                //-----------
                //BG-25.BT-131: Der Gesamtbetrag der Rechnungsposition. Dies ist der Betrag ohne Umsatzsteuer, aber einschließlich aller für die Rechnungsposition geltenden Nachlässe und Abgaben sowie sonstiger anfallender Steuern.
                if (String.IsNullOrEmpty(line_net_amount))
                {
                    // Net amount from "lineextensionamount". Assigning it runs the setter, which
                    // also fills bits_line_net_amount_dec.
                    line_net_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes, "lineextensionamount");
                    cls_code_spez.p_v_listen_eintrag(131, l_index, "line_net_amount", line_net_amount, "lineextensionamount");
                }//if (String.IsNullOrEmpty(line_net_amount))
                if (String.IsNullOrEmpty(referenced_purch_order_line_ref))
                {
                    // First source for the order-line reference. The next block tries
                    // "orderlinereference" only if this lookup leaves the value empty.
                    referenced_purch_order_line_ref = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes, "buyerorderreferencedocument");
                    cls_code_spez.p_v_listen_eintrag((int)BT.BT_132, l_index, "referenced_purch_order_line_ref", referenced_purch_order_line_ref, "buyerorderreferencedocument", true);
                }//if (String.IsNullOrEmpty(referenced_purch_order_line_ref))
                if (String.IsNullOrEmpty(referenced_purch_order_line_ref))
                {
                    referenced_purch_order_line_ref = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes, "orderlinereference");
                    cls_code_spez.p_v_listen_eintrag((int)BT.BT_132, l_index, "referenced_purch_order_line_ref", referenced_purch_order_line_ref, "orderlinereference");
                }//if (String.IsNullOrEmpty(referenced_purch_order_line_ref))
                if (String.IsNullOrEmpty(buyer_accounting_reference))
                {
                    // The accounting reference is read from the line level first. The item block
                    // below tries the item's own children only if it is still empty.
                    buyer_accounting_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes, "accountingcost");
                    cls_code_spez.p_v_listen_eintrag(133, l_index, "buyer_accounting_reference", buyer_accounting_reference, "accountingcost");
                }//if (String.IsNullOrEmpty(buyer_accounting_reference))
                l_xml_node_temp = null;
                // The period node goes to BG_26. It is passed on to the list helper only when
                // BG_26 reports success.
                l_xml_node_temp = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "invoiceperiod", false);
                if (l_xml_node_temp != null)
                {
                    l_return = false;
                    l_return = BG_26_INVOICE_LINE_PERIOD.p_f_analysieren(l_xml_node_temp, l_index, l_parent_index);
                    if (l_return)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_return, l_liste_xml_nodes, l_xml_node_temp);
                    }//if (l_return)
                }//if (l_xml_node_temp != null)
                //P 1.7 Verboten kommt auch mehrfach vor, wird mehrfach verarbeitet
                l_liste_xml_nodes_temp = null;
                // Every entry matched as ending with "allowancecharge" is processed, so several
                // allowances and charges per line are collected in document order.
                l_liste_xml_nodes_temp = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, "allowancecharge", "");
                l_anz = 0;
                l_anz = l_liste_xml_nodes_temp.Count;
                if (l_anz > 0)
                {
                    foreach (XmlNode l_xml_node in l_liste_xml_nodes_temp)
                    {
                        cls_meldungen.p_v_hier_noch_mal_pruefen();
                        l_xml_node_temp = null;
                        l_xml_node_temp = cls_xml_analyse.p_f_xml_node_aus_node_contains_rekursiv(l_xml_node, "indicator");
                        if (l_xml_node_temp != null)
                        {
                            // The nested indicator text decides the kind. Exactly "false" makes an
                            // allowance (BG-27) and exactly "true" makes a charge (BG-28). Any
                            // other spelling, or a missing indicator, skips the entry.
                            if (l_xml_node_temp.InnerText == "false")
                            {
                                l_BG_27_INVOICE_LINE_ALLOWANCE = null;
                                l_BG_27_INVOICE_LINE_ALLOWANCE = new cls_BG_27_INVOICE_LINE_ALLOWANCE(p_rechnung_02, this);
                                l_return = false;
                                // The current list Count is the new entry's index, so the first
                                // allowance gets 0 and the second gets 1. An entry whose analysis
                                // fails is not added and its index is reused.
                                l_return = l_BG_27_INVOICE_LINE_ALLOWANCE.p_f_analysieren(l_xml_node, p_liste_BG_27_INVOICE_LINE_ALLOWANCE.Count);
                                if (l_return)
                                {
                                    p_liste_BG_27_INVOICE_LINE_ALLOWANCE.Add(l_BG_27_INVOICE_LINE_ALLOWANCE);
                                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_return, l_liste_xml_nodes, l_xml_node);
                                }//if (l_return)
                            }
                            else if (l_xml_node_temp.InnerText == "true")
                            {
                                l_BG_28_INVOICE_LINE_CHARGE = null;
                                l_BG_28_INVOICE_LINE_CHARGE = new cls_BG_28_INVOICE_LINE_CHARGE(p_rechnung_02, this);
                                l_return = false;
                                l_return = l_BG_28_INVOICE_LINE_CHARGE.p_f_analysieren(l_xml_node, p_liste_BG_28_INVOICE_LINE_CHARGE.Count);
                                if (l_return)
                                {
                                    p_liste_BG_28_INVOICE_LINE_CHARGE.Add(l_BG_28_INVOICE_LINE_CHARGE);
                                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_return, l_liste_xml_nodes, l_xml_node);
                                }//if (l_return)
                            }//if (l_xml_node_temp.InnerText == "true")
                        }//if (l_xml_node_temp!=null)
                    }//foreach (XmlNode l_xml_node in l_liste_xml_nodes_temp)
                }//if (l_anz > 0)
                l_xml_node_temp = null;
                // The price node goes to BG_29 with index 0. This runs before the unit fallback
                // below, so any base unit found in the price is available when the line's unit is
                // still empty.
                l_xml_node_temp = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_ends_with_v1(ref l_liste_xml_nodes, "price", false, "");
                if (l_xml_node_temp != null)
                {
                    l_return = false;
                    l_return = BG_29_INVOICE_LINE_PRICE_DETAILS.p_f_analysieren(l_xml_node_temp, 0);
                    if (l_return)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_return, l_liste_xml_nodes, l_xml_node_temp);
                    }//if (l_return)
                }//if (l_xml_node_temp != null)
                l_xml_node_temp = null;
                // Line-level tax category, analysed with index 0. Success here can fill the VAT
                // rate, which stops the item-level tax category further down from being used.
                l_xml_node_temp = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "taxcategory", false);
                if (l_xml_node_temp != null)
                {
                    l_return = false;
                    l_return = BG_30_INVOICE_LINE_VAT_INFORMATION.p_f_analysieren(l_xml_node_temp, 0);
                    if (l_return)
                    {
                        cls_meldungen.p_v_erreicht();
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_return, l_liste_xml_nodes, l_xml_node_temp);
                    }//if (l_return)
                }//if (l_xml_node_temp != null)
                //------------
                l_liste_item = null;
                // Item data is read only when exactly one item entry is found. Zero or several
                // entries skip the whole block, including the item-level reference lookups.
                l_liste_item = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, "item", "");
                l_anz = 0;
                l_anz = l_liste_item.Count;
                if (l_anz == 1)
                {
                    l_liste_xml_nodes_item_temp = null;
                    l_liste_xml_nodes_item_temp = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_liste_item[0]);
                    //BASIC 845, BASIC 711 Regel Nr. 2 : Die Menge zu dem in der betreffenden Zeile in Rechnung gestellten Einzelposten (Waren oder Dienstleistungen).
                    if (String.IsNullOrEmpty(referenced_purch_order_line_ref))
                    {
                        // Fallback sources inside the item. They are read from the item's own
                        // child list, not from the line list.
                        referenced_purch_order_line_ref = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes_item_temp, "orderlinereference");
                        cls_code_spez.p_v_listen_eintrag((int)BT.BT_132, l_index, "referenced_purch_order_line_ref", referenced_purch_order_line_ref, "orderlinereference");
                    }//if (String.IsNullOrEmpty(referenced_purch_order_line_ref))
                    if (String.IsNullOrEmpty(buyer_accounting_reference))
                    {
                        buyer_accounting_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes_item_temp, "accountingcost");
                        cls_code_spez.p_v_listen_eintrag(133, l_index, "buyer_accounting_reference", buyer_accounting_reference, "accountingcost");
                    }//if (String.IsNullOrEmpty(buyer_accounting_reference))
                    l_return = false;
                    // The result is kept in l_return, which is not overwritten before the check
                    // below. It therefore decides whether the item node is passed to the list
                    // helper.
                    l_return = BG_31_INVOICE_LINE_ITEM_INFORMATION.p_f_analysieren(l_liste_item[0], l_index);
                    if (l_return)
                    {

                    }//if (l_return)
                     //=======================
                    l_liste_xml_nodes_temp = null;
                    l_liste_xml_nodes_temp = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_liste_item[0]);
                    l_node_taxcategory = null;
                    // A tax category inside the item is used only while BG_30's VAT rate is still
                    // empty, so line-level data found earlier takes precedence.
                    l_node_taxcategory = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_ends_with_v1(ref l_liste_xml_nodes_temp, "taxcategory", false, "");
                    if (l_node_taxcategory != null)
                    {
                        if (String.IsNullOrEmpty(BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_rate))
                        {
                            l_return_01 = false;
                            l_return_01 = BG_30_INVOICE_LINE_VAT_INFORMATION.p_f_analysieren(l_node_taxcategory, l_index);
                            if (l_return_01)
                            {
                            }//if (l_return_01)
                        }//if (String.IsNullOrEmpty(BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_rate))
                    }//if (l_node_taxcategory != null)
                    //=====================
                    if (l_return)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_return, l_liste_xml_nodes, l_liste_item[0]);
                    }//if (l_return)
                }//if (l_anz==1)
                // When no unit came from the quantity element, the price base unit is copied in.
                // The setter's equality check then finds both values equal and writes nothing
                // back.
                if (String.IsNullOrEmpty(quantity_unit_of_measure_code))
                {
                    if (!String.IsNullOrEmpty(BG_29_INVOICE_LINE_PRICE_DETAILS.price_base_quant_unit_meas_code))
                    {
                        cls_meldungen.p_v_erreicht();
                        quantity_unit_of_measure_code = BG_29_INVOICE_LINE_PRICE_DETAILS.price_base_quant_unit_meas_code;
                    }//if (!String.IsNullOrEmpty(BG_29_INVOICE_LINE_PRICE_DETAILS.price_base_quant_unit_meas_code)
                }//if (String.IsNullOrEmpty(quantity_unit_of_measure_code))

                l_liste_item = null;
                l_liste_item = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, "period", "");
                l_anz = 0;
                l_anz = l_liste_item.Count;
                if (l_anz == 1)
                {
                }//if (l_anz==1)
                l_liste_item = null;
                // Item attributes are built only when exactly one "additionalitemproperty" entry
                // exists. The loop therefore runs once with l_nr = 0.
                l_liste_item = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, "additionalitemproperty", "");
                l_anz = 0;
                l_anz = l_liste_item.Count;
                if (l_anz == 1)
                {
                    l_nr = 0;
                    foreach (XmlNode l_xml_node in l_liste_item)
                    {
                        l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = null;
                        l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = new cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES(p_rechnung_02);
                        // The attribute's analysis result is ignored, so the attribute is added to
                        // BG_31's list whether or not parsing succeeded.
                        l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.p_f_analysieren(l_xml_node, l_nr, l_index);
                        BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.Add(l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES);
                        l_nr++;
                    }//foreach (XmlNode l_xml_node in l_liste_item)
                }//if (l_anz==1)
                l_xml_node_temp = null;
                // The found reference replaces line_object_identifier, this time built with the
                // key "id". Because this runs after the "originatordocumentreference" lookup, it
                // overrides that result.
                l_xml_node_temp = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "documentreference", true);
                if (l_xml_node_temp != null)
                {
                    line_object_identifier = new cls_BG_99_IDENTIFIER("cls_BG_25_INVOICE_LINE", "line_object_identifier", 0, l_xml_node_temp, "id");
                }//if (l_xml_node_temp!=null)
                // Same success rule as the entry method: quantity or net amount must hold text.
                if (!String.IsNullOrEmpty(quantity) || !String.IsNullOrEmpty(line_net_amount))
                {
                    pr_return = true;
                }//if (!String.IsNullOrEmpty(quantity) || !String.IsNullOrEmpty(line_net_amount))
            }//for (byte b = 1; b == 1; b++)
            for (byte b = 1; b == 1; b++)
            {
                // Runs even when the stop flag skipped parsing, so the remaining list is always
                // reported to p_v_nicht_alle_nodes_abgearbeitet.
                cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste_xml_nodes);
            }//for (byte b = 1; b == 1; b++)
            l_BG_27_INVOICE_LINE_ALLOWANCE = null;
            l_BG_28_INVOICE_LINE_CHARGE = null;
            l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = null;
            l_liste_xml_nodes_temp = null;
            l_liste_item = null;
            l_liste_xml_nodes_item_temp = null;
            l_xml_node_temp = null;
            l_node_taxcategory = null;
            return pr_return;
        }//pr_f_analyse_ohne_unterpositionen
        //==================================================================================================================================
        //==================================================================================================================================
        private bool pr_f_analyse_mit_unterpositionen(ref List<XmlNode> l_liste_xml_nodes, int l_index, int l_parent_index)
        {
            // Parses a line that contains sub-lines. It reads the same header fields as the flat
            // parser, but with exact-name lookups for the identifier and without the tax category
            // id, period or allowance/charge steps. It then creates one nested line per
            // "subinvoiceline" entry and analyses each one recursively.
            cls_startwerte.p_v_default();
            cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE = null;
            List<XmlNode> l_liste_xml_nodes_temp = null;
            List<XmlNode> l_liste_item = null;
            XmlNode l_xml_node_temp = null;
            XmlNode l_xml_node_taxcategory = null;
            int l_anz = 0;
            int l_ebene = 0;
            bool pr_return = false;
            bool l_return = false;
            bool l_return_01 = false;
            int l_warten = 0;
            //------------------------------------
            pr_return = false;
            for (byte b = 1; b == 1; b++)
            {
                l_warten++;
                // A null list sets the stop flag, and the loop condition below then skips all
                // parsing.
                if (l_liste_xml_nodes == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_warten));
                }//if (l_xml_node==null)
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }//for (byte b = 1; b == 1; b++)
            //------------------------------
            for (byte b = 1; b == 1 && !cls_statics.p_eigenschaften.p_stop; b++)
            {
                p_wurde_analysiert = true;
                if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {
                }
                else if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                }
                if (String.IsNullOrEmpty(line_identifier.identifier))
                {
                    l_xml_node_temp = null;
                    // The identifier is found with p_f_xml_node_aus_nodes_identisch_v1 and taken
                    // directly from InnerText. The flat parser instead uses a recursive string
                    // read. "id" is tried only when "invoiceline" finds nothing.
                    l_xml_node_temp = cls_xml_analyse.p_f_xml_node_aus_nodes_identisch_v1(ref l_liste_xml_nodes, "invoiceline", true);
                    if (l_xml_node_temp != null)
                    {
                        cls_meldungen.p_v_erreicht();
                        line_identifier.identifier = l_xml_node_temp.InnerText;
                        cls_code_spez.p_v_listen_eintrag(126, l_index, "line_identifier", line_identifier.identifier, "invoiceline", true);
                    }
                    else
                    {
                        l_xml_node_temp = null;
                        l_xml_node_temp = cls_xml_analyse.p_f_xml_node_aus_nodes_identisch_v1(ref l_liste_xml_nodes, "id", true);
                        if (l_xml_node_temp != null)
                        {
                            line_identifier.identifier = l_xml_node_temp.InnerText;
                            cls_code_spez.p_v_listen_eintrag(126, l_index, "line_identifier", line_identifier.identifier, "id");
                        }//if (l_xml_node_temp!=null)
                    }//if (l_xml_node_temp!=null)
                }//if (String.IsNullOrEmpty(line_identifier.identifier))
                if (String.IsNullOrEmpty(line_note))
                {
                    line_note = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes, "note");
                    cls_code_spez.p_v_listen_eintrag(127, l_index, "line_note", line_note, "note", true);
                }//if (String.IsNullOrEmpty(line_note))
                // The object identifier text is assigned on every call, without the emptiness
                // check used for the other fields. Whatever the lookup returns, possibly empty,
                // replaces the earlier text.
                line_object_identifier.identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes, "originatordocumentreference");

                //BG-25.BT-129: Die Menge zu dem in der betreffenden Zeile in Rechnung gestellten Einzelposten (Waren oder Dienstleistungen).
                //BG-25.BT-130: In der UN/ECE Recommendation No. 20 werden eine Reihe von gängigen Maßeinheiten definiert ( zu finden  unter http://www.unece.org/uncefact/codelist/rec20/rec20_rev3_Annex1e.htm ). Eine zusätzliche Liste von Maßeinheiten kann unter http ://www.unece.org/cefact/codesfortrade/codes_index.htm abgerufen werden.
                l_xml_node_temp = null;
                // Same quantity and unit steps as the flat parser, except for the list-helper
                // call.
                l_xml_node_temp = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "invoicedquantity", false);
                if (l_xml_node_temp != null)
                {
                    if (String.IsNullOrEmpty(quantity))
                    {
                        quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes, "invoicedquantity", false);
                        cls_code_spez.p_v_listen_eintrag(129, l_index, "quantity", quantity, "invoicedquantity");
                    }
                    if (String.IsNullOrEmpty(quantity_unit_of_measure_code))
                    {
                        quantity_unit_of_measure_code = cls_xml_code.p_f_quantity_unit_code_auslesen(l_xml_node_temp);
                        quantity_unit_of_measure_code = quantity_unit_of_measure_code.Replace("\"", string.Empty);
                        cls_code_spez.p_v_listen_eintrag(130, l_index, "quantity_unit_of_measure_code", quantity_unit_of_measure_code, "unitcode");
                        // Here the node is passed to the list helper only inside the unit branch.
                        // If the unit was already set, the quantity node is not handed on.
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(quantity, l_liste_xml_nodes, l_xml_node_temp);
                    }//if (String.IsNullOrEmpty(quantity_unit_of_measure_code))
                }//if (l_xml_node_temp!=null)
                else
                {
                    if (p_rechnung_02.p_xrechnung != null)
                    {
                        // The credited-quantity fallback applies under the same XRechnung and
                        // (InvoiceType)24 condition as in the flat parser.
                        if (p_rechnung_02.p_xrechnung.p_BG_00_INVOICE.bits_invoice_type == (InvoiceType)24)
                        {
                            l_xml_node_temp = null;
                            l_xml_node_temp = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "creditedquantity", false);
                            if (l_xml_node_temp != null)
                            {
                                if (String.IsNullOrEmpty(quantity))
                                {
                                    cls_meldungen.p_v_erreicht();
                                    quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes, "creditedquantity", false);
                                    cls_code_spez.p_v_listen_eintrag(129, l_index, "quantity", quantity, "creditedquantity", true);
                                }
                                if (String.IsNullOrEmpty(quantity_unit_of_measure_code))
                                {
                                    cls_meldungen.p_v_erreicht();
                                    quantity_unit_of_measure_code = cls_xml_code.p_f_quantity_unit_code_auslesen(l_xml_node_temp);
                                    quantity_unit_of_measure_code = quantity_unit_of_measure_code.Replace("\"", string.Empty);
                                    cls_code_spez.p_v_listen_eintrag(130, l_index, "quantity_unit_of_measure_code", quantity_unit_of_measure_code, "unitcode", true);
                                }//if (String.IsNullOrEmpty(quantity_unit_of_measure_code))
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(quantity, l_liste_xml_nodes, l_xml_node_temp);
                            }//if (l_xml_node_temp != null)
                        }//if (p_rechnung_02.p_xrechnung.p_BG_00_INVOICE.bits_invoice_type == ...)
                    }//if (p_rechnung_02.p_xrechnung != null)
                }//if (l_xml_node_temp!=null)
                //BG-25.BT-131: Der Gesamtbetrag der Rechnungsposition. Dies ist der Betrag ohne Umsatzsteuer, aber einschließlich aller für die Rechnungsposition geltenden Nachlässe und Abgaben sowie sonstiger anfallender Steuern.
                if (String.IsNullOrEmpty(line_net_amount))
                {
                    line_net_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes, "lineextensionamount");
                    cls_code_spez.p_v_listen_eintrag(131, l_index, "line_net_amount", line_net_amount, "lineextensionamount");
                }//if (String.IsNullOrEmpty(line_net_amount))
                if (String.IsNullOrEmpty(referenced_purch_order_line_ref))
                {
                    // Only "orderlinereference" is tried here. The "buyerorderreferencedocument"
                    // key and the item-level fallback are used only by the flat parser.
                    referenced_purch_order_line_ref = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes, "orderlinereference");
                    cls_code_spez.p_v_listen_eintrag((int)BT.BT_132, l_index, "referenced_purch_order_line_ref", referenced_purch_order_line_ref, "orderlinereference", true);
                }//if (String.IsNullOrEmpty(referenced_purch_order_line_ref))
                if (String.IsNullOrEmpty(buyer_accounting_reference))
                {
                    buyer_accounting_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes, "accountingcost");
                    cls_code_spez.p_v_listen_eintrag(133, l_index, "buyer_accounting_reference", buyer_accounting_reference, "accountingcost", true);
                }//if (String.IsNullOrEmpty(buyer_accounting_reference))
                l_xml_node_temp = null;
                l_xml_node_temp = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_ends_with_v1(ref l_liste_xml_nodes, "price", false, "");
                if (l_xml_node_temp != null)
                {
                    l_return_01 = false;
                    // Unlike the flat parser, the price details receive this line's l_index
                    // instead of 0.
                    l_return_01 = BG_29_INVOICE_LINE_PRICE_DETAILS.p_f_analysieren(l_xml_node_temp, l_index);
                    if (l_return_01)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_return_01, l_liste_xml_nodes, l_xml_node_temp);
                    }//if (l_return)
                }//if (l_xml_node_temp != null)
                l_liste_item = null;
                l_liste_item = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, "item", "");
                l_anz = 0;
                l_anz = l_liste_item.Count;
                // Exactly one item entry is required. The item's tax category is examined, and the
                // item node is passed on, only when BG_31 reports success.
                if (l_anz == 1)
                {
                    l_return_01 = false;
                    l_return_01 = BG_31_INVOICE_LINE_ITEM_INFORMATION.p_f_analysieren(l_liste_item[0], l_index);
                    if (l_return_01)
                    {
                        l_liste_xml_nodes_temp = null;
                        l_liste_xml_nodes_temp = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_liste_item[0]);
                        l_xml_node_taxcategory = null;
                        l_xml_node_taxcategory = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_ends_with_v1(ref l_liste_xml_nodes_temp, "taxcategory", false, "");
                        if (l_xml_node_taxcategory != null)
                        {
                            // The item's tax category fills BG_30 only while the VAT rate is still
                            // empty.
                            if (String.IsNullOrEmpty(BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_rate))
                            {
                                l_return = false;
                                l_return = BG_30_INVOICE_LINE_VAT_INFORMATION.p_f_analysieren(l_xml_node_taxcategory, l_index);
                                if (l_return) { }
                            }//if (String.IsNullOrEmpty(BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_rate))
                        }//if (l_xml_node_taxcategory != null)
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_return_01, l_liste_xml_nodes, l_liste_item[0]);
                    }//if (l_return_01)
                }//if (l_anz==1)
                l_liste_item = null;
                // Sub-lines are collected with an exact-name match on "subinvoiceline". Each one
                // becomes a full line of its own.
                l_liste_item = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_identisch_v2(l_liste_xml_nodes, "subinvoiceline");
                l_anz = 0;
                l_anz = l_liste_item.Count;
                if (l_anz > 0)
                {
                    l_ebene = 0;
                    // Children sit one level deeper. For example, a top-level line at 0 gives its
                    // children 1 and its grandchildren 2.
                    l_ebene = bits_ebene + 1;
                    foreach (XmlNode l_xml_node in l_liste_item)
                    {
                        l_BG_25_INVOICE_LINE = null;
                        l_BG_25_INVOICE_LINE = new cls_BG_25_INVOICE_LINE(p_rechnung_02);
                        l_BG_25_INVOICE_LINE.bits_ebene = l_ebene;
                        // Numbering uses the count before adding, so accepted children are
                        // numbered 1, 2, 3. If a child fails, the next child receives the same
                        // number, because the count did not grow.
                        l_BG_25_INVOICE_LINE.bits_index = p_liste_BG_25_INVOICE_LINES.Count + 1;
                        // The parameter is overwritten with this line's own bits_index, and that
                        // value is stored in the child as its parent index.
                        l_parent_index = bits_index;
                        l_BG_25_INVOICE_LINE.bits_parent_index = l_parent_index;
                        l_return_01 = false;
                        // Recursion goes through p_f_analysieren, which again chooses the flat or
                        // nested parser, so the depth follows the XML nesting. The child gets the
                        // 0-based count as l_index and 0 as its parent-index argument.
                        l_return_01 = l_BG_25_INVOICE_LINE.p_f_analysieren(l_xml_node, p_liste_BG_25_INVOICE_LINES.Count,0);
                        if (l_return_01)
                        {
                            // A child is kept only if its own quantity or net amount holds text.
                            p_liste_BG_25_INVOICE_LINES.Add(l_BG_25_INVOICE_LINE);
                        }//if (l_return_01)
                    }//foreach (XmlNode l_xml_node in l_liste_item)
                }//if (l_anz > 0)
                // Success depends on this line's own quantity or net amount. Successful children
                // do not make the parent succeed.
                if (!String.IsNullOrEmpty(quantity) || !String.IsNullOrEmpty(line_net_amount))
                {
                    pr_return = true;
                }//if (!String.IsNullOrEmpty(quantity) || !String.IsNullOrEmpty(line_net_amount))
            }//for (byte b = 1; b == 1; b++)
            for (byte b = 1; b == 1; b++)
            {
                // As in the flat parser, the leftover list is reported even when the stop flag
                // prevented parsing.
                cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste_xml_nodes);
            }//for (byte b = 1; b == 1; b++)
            l_BG_25_INVOICE_LINE = null;
            l_liste_xml_nodes_temp = null;
            l_liste_item = null;
            l_xml_node_temp = null;
            l_xml_node_taxcategory = null;
            return pr_return;
        }//pr_f_analyse_mit_unterpositionen
        //==================================================================================================================================
    }//class cls_BG_25_INVOICE_LINE
}//pelronor
