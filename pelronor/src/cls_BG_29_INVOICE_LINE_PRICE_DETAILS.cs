/*
 * Reads the price details of one invoice line (net price, gross price, price discount, price base
 * quantity and its unit code) from an XML node and keeps each value both as corrected text and as
 * a decimal or enum. p_f_analysieren walks the node's children and fills each field from the first
 * of several tag spellings that yields a value, logging every read through
 * cls_code_spez.p_v_listen_eintrag under the line index. Allowance and charge nodes found under
 * the price element are handed to pr_v_allowances_charges, which parses each one into its own
 * object and drops the handled nodes from the working list. The instance shares state with its
 * parent line: setting the unit code rewrites the parent's quantity unit, and parsing also fills
 * the parent's order line reference and object identifier.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace pelronor
{
    // ID: BG-29
    // USAGE: O
    // pef 1185
    internal class cls_BG_29_INVOICE_LINE_PRICE_DETAILS
    {
        /// <summary>
        /// Net item price (BT-146). The setter stores the text after
        /// cls_konvertierung.p_f_zahl_text_korrigieren_fuer_bg_variable has corrected it, and
        /// separately fills bits_net_price_dec. That decimal is converted from the incoming value
        /// as given, not from the corrected text. The getter returns the corrected text, so a read
        /// after a write does not have to equal what was assigned.
        /// </summary>
        public string net_price // 01.01
        {
            get { return pr_net_price; }
            set
            {
                // 30.11.2021   formatieren
                string l_net_price = null;
                l_net_price = String.Empty;
                l_net_price = cls_konvertierung.p_f_zahl_text_korrigieren_fuer_bg_variable(value);
                pr_net_price = l_net_price;

                // bits dezimalwert für BT-146
                bits_net_price_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value, -1);

                cls_typ_unit_price_amount bits_typ = null;
                bits_typ = new cls_typ_unit_price_amount(value);

            }
        }
        /// <summary>
        /// Decimal form of net_price, written by the net_price setter through
        /// p_f_convert_to_decimal_v1 with the argument -1. It stays 0 until net_price is first set.
        /// </summary>
        internal decimal bits_net_price_dec // 01.16
        {
            get { return pr_bits_net_price_dec; }
            set { pr_bits_net_price_dec = value; }
        }

        /// <summary>
        /// Item price discount (BT-147), handled in the same way as net_price: corrected text into
        /// pr_price_discount, decimal into bits_price_discount_dec.
        /// </summary>
        public string price_discount // 01.02
        {
            get { return pr_price_discount; }
            set
            {
                // 30.11.2021   formatieren
                string l_price_discount = null;
                l_price_discount = String.Empty;
                l_price_discount = cls_konvertierung.p_f_zahl_text_korrigieren_fuer_bg_variable(value);
                pr_price_discount = l_price_discount;

                // bits dezimalwert für BT-147
                bits_price_discount_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value, -1);

                cls_typ_unit_price_amount bits_typ = null;
                bits_typ = new cls_typ_unit_price_amount(value);

            }
        }
        /// <summary>
        /// Decimal form of price_discount, filled only through the price_discount setter.
        /// </summary>
        internal decimal bits_price_discount_dec // 01.17
        {
            get; set;
        }

        /// <summary>
        /// Item gross price (BT-148). p_f_analysieren may assign it from several sources
        /// (baseamount, chargeamount, grossprice), but each assignment is guarded by an emptiness
        /// check, so only the first non-empty source sticks.
        /// </summary>
        public string gross_price // 01.03
        {
            get { return pr_gross_price; }
            set
            {
                // 30.11.2021   formatieren
                string l_gross_price = null;
                l_gross_price = String.Empty;
                l_gross_price = cls_konvertierung.p_f_zahl_text_korrigieren_fuer_bg_variable(value);
                pr_gross_price = l_gross_price;

                // bits dezimalwert für BT-148
                bits_gross_price_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value, -1);

                cls_typ_unit_price_amount bits_typ = null;
                bits_typ = new cls_typ_unit_price_amount(value);

            }
        }
        /// <summary>
        /// Decimal form of gross_price, filled only through the gross_price setter.
        /// </summary>
        internal decimal bits_gross_price_dec // 01.18
        {
            get; set;
        }

        /// <summary>
        /// Item price base quantity (BT-149). It uses the same correction and decimal conversion as
        /// the amounts, but builds a cls_typ_quantity instead of a cls_typ_unit_price_amount.
        /// </summary>
        public string price_base_quantity // 01.22
        {
            get { return pr_price_base_quantity; }
            set
            {
                // 30.11.2021   formatieren
                string l_price_base_quantity = null;
                l_price_base_quantity = String.Empty;
                l_price_base_quantity = cls_konvertierung.p_f_zahl_text_korrigieren_fuer_bg_variable(value);
                pr_price_base_quantity = l_price_base_quantity;

                // bits dezimalwert für BT-149
                bits_price_base_quantity_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value, -1);

                cls_typ_quantity bits_typ = null;
                bits_typ = new cls_typ_quantity(value);

            }
        }
        /// <summary>
        /// Decimal form of price_base_quantity, filled only through its setter.
        /// </summary>
        internal decimal bits_price_base_quantity_dec // 01.21
        {
            get; set;
        }

        /// <summary>
        /// Unit of measure code for the price base quantity (BT-150). Setting it also sets the enum
        /// form and the parent line's quantity unit, so after any assignment the parent's
        /// quantity_unit_of_measure_code matches this value.
        /// </summary>
        public string price_base_quant_unit_meas_code // 01.23
        {
            get { return pr_price_base_quant_unit_meas_code; }
            set
            {
                // bereinigen
                if (value.StartsWith("\"") == true && value.EndsWith("\"") == true)
                {
                    // Only a value that both starts and ends with a double quote is unwrapped, one
                    // character from each end, so "\"C62\"" becomes C62, while a value with a
                    // single leading quote is stored unchanged.
                    string bits_value = String.Empty;   // 14.12.2021
                    bits_value = value.Substring(1, value.Length - 2);
                    value = bits_value;                 // 14.12.2021
                }

                // The stored text is the unwrapped code, set before the enum lookup so that the
                // getter used further down already returns it.
                pr_price_base_quant_unit_meas_code = value;

                // der int-Wert
                int bits_int_01 = 0;    // 11.12.2021
                bool bits_get_konvert_int_yes = false;    // 17.09.2021
                bits_get_konvert_int_yes = false;


                // der enum-Wert
                bits_price_base_quantity_unit_of_measure_code = 0;  // wert initialisieren wg. Meldung

                // A purely numeric code is mapped by its integer value and also kept in
                // bits_price_base_quantity_unit_of_measure_code_int. Any other text is mapped by
                // name. In both branches (QuantityCodes)0 is passed as the value to fall back on.
                bits_get_konvert_int_yes = int.TryParse(value, out bits_int_01);    // 17.09.2021
                if (bits_get_konvert_int_yes == true)
                {
                    // ggf. int-Wert
                    bits_price_base_quantity_unit_of_measure_code_int = bits_int_01;
                    bits_price_base_quantity_unit_of_measure_code = cls_enum_code.p_f_int_in_enum<s2industries.ZUGFeRD.QuantityCodes>(bits_price_base_quantity_unit_of_measure_code_int, (s2industries.ZUGFeRD.QuantityCodes)0);
                }
                else
                {
                    // a) dann wohl Text
                    bits_price_base_quantity_unit_of_measure_code = cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.QuantityCodes>(value, (s2industries.ZUGFeRD.QuantityCodes)0);
                }

                // The comparison reads this property's getter, which already returns the new code,
                // so the parent's quantity unit is overwritten whenever it differs. The price unit
                // therefore wins over any unit the parent held before.
                if (pr_parent.quantity_unit_of_measure_code != price_base_quant_unit_meas_code)
                { 
                    // 24.10.2021   nicht nötig, wenn beide Elemente zur Auswahl stehen
                    pr_parent.quantity_unit_of_measure_code = price_base_quant_unit_meas_code;
                }
            } 
        }

        /// <summary>
        /// Price discount as a percentage. It goes through the same correction and decimal
        /// conversion as the amount fields and feeds bits_price_discount_percent_dec.
        /// p_f_analysieren does not assign it.
        /// </summary>
        public string bits_price_discount_percent
        {
            get { return bits_pr_price_discount_percent; }
            set
            {
                // formatieren
                string l_price_discount_percent = null;
                l_price_discount_percent = String.Empty;
                l_price_discount_percent = cls_konvertierung.p_f_zahl_text_korrigieren_fuer_bg_variable(value);
                bits_pr_price_discount_percent = l_price_discount_percent;

                // bits dezimalwert
                bits_price_discount_percent_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value, -1);

                cls_typ_unit_price_amount bits_typ = null;
                bits_typ = new cls_typ_unit_price_amount(value);
            }
        }
        internal decimal bits_price_discount_percent_dec
        {
            get; set;
        }

        // die beiden Objekte
        private cls_rechnung pr_rechnung_02
        {
            get; set;
        } = null;
        /// <summary>
        /// Parent invoice line. The unit code setter and p_f_analysieren write into it directly, so
        /// it has to be set through the constructor before either of them runs.
        /// </summary>
        private cls_BG_25_INVOICE_LINE pr_parent
        {
            get; set;
        } = null;

        // 01.01
        // names:    line net amount - BT-146
        // codelist: -
        // type:     amount
        // check1142: -
        // cen:      BASIS_QUANTITY
        // xról engl: Invoiced item line net amount
        // xról dtsh: Rechnungsposition Netto Betrag
        // bg und bt: BG-25
        // xro tech name: n/a
        // 'der Preis eines Postens, ohne Umsatzsteuer, nach Abzug des für diese Rechnungsposition geltenden Rabatts
        // 'Anmerkung: Item net price muss gleich Item gross price abzüglich Item price discount sein.
        // note level: positionsbezug
        private string pr_net_price = null;
        /// <summary>
        /// Description text for BT-146, held next to the value field it describes.
        /// </summary>
        private protected string zz_bt_146 = "Der Preis eines Postens, ohne Umsatzsteuer, nach Abzug des für diese Rechnungsposition geltenden Rabatts. Anmerkung: Item net price muss gleich Item gross price abzüglich Item price discount sein.";
        /// <summary>
        /// Backing store for bits_net_price_dec, read and written only through that property.
        /// </summary>
        private decimal pr_bits_net_price_dec = 0;

        // 01.02
        // names:    ---
        // codelist: ---
        // type:     ---
        // check1142: -
        // cen:      BASIS_QUANTITY
        // xról engl: ---
        // xról dtsh: ---
        // bg und bt: BG-59
        // xro tech name: ---
        // note level: positionsbezug
        private string pr_price_discount = null;
        private protected string zz_bt_147 = "Der gesamte zur Berechnung des Netto-Postenpreises vom Brutto-Postenpreis subtrahierte Rabatt. Anmerkung: Nur anzugeben, wenn der Nachlass pro Verpackungseinheit gegeben wird und nicht in den Item gross price inkludiert ist.";

        // 01.03
        // names:    ---
        // codelist: ---
        // type:     ---
        // check1142: -
        // cen:      BASIS_QUANTITY
        // xról engl: ---
        // xról dtsh: ---
        // bg und bt: ---
        // xro tech name: ---
        // note level: positionsbezug
        private string pr_gross_price = null;
        private protected string zz_bt_148 = "Der Postenpreis ohne Umsatzsteuer vor Abzug des Postenpreisrabatts.";

        // 01.22
        // names:    ---
        // codelist: ---
        // type:     ---
        // check1142: -
        // cen:      BASIS_QUANTITY
        // xról engl: ---
        // xról dtsh: ---
        // bg und bt: ---
        // xro tech name: ---
        // note level: positionsbezug
        private string pr_price_base_quantity = null;
        private protected string zz_bt_149 = "Die Anzahl von Einheiten, für die der Postenpreis gilt.";

        // 01.23
        // names:    ---
        // codelist: ---
        // type:     ---
        // check1142: -
        // cen:      BASIS_QUANTITY
        // xról engl: ---
        // xról dtsh: ---
        // bg und bt: ---
        // xro tech name: ---
        // note level: positionsbezug
        private string pr_price_base_quant_unit_meas_code = null;
        private protected string zz_bt_150 = "Der Code der zu Grunde gelegten Maßeinheit. Die Maßeinheit der Item price base quantity unit of measure sollte gleich der Maßeinheit der in Rechnung gestellten Menge (BT-130) sein.";
        /// <summary>
        /// Integer form of the unit code. It is written only when the code parses as an int, so
        /// after a later text code it can still hold an earlier number.
        /// </summary>
        internal int bits_price_base_quantity_unit_of_measure_code_int { get; set; } = 0;
        /// <summary>
        /// Enum form of the unit code in the ZUGFeRD QuantityCodes enum. It is rewritten on every
        /// assignment to price_base_quant_unit_meas_code.
        /// </summary>
        internal s2industries.ZUGFeRD.QuantityCodes bits_price_base_quantity_unit_of_measure_code = 0;

        /// <summary>
        /// Backing store for bits_price_discount_percent, holding the corrected text.
        /// </summary>
        private string bits_pr_price_discount_percent = null;

        // die wise-node
        // 01.04
        // names:    price allowance or charge
        // codelist: ---
        // type:     ---
        // check1142: -
        // cen:      BASIS_QUANTITY
        // xról engl: ---
        // xról dtsh: ---
        // bg und bt: ---
        // xro tech name: ---
        // note level: positionsbezug
        internal cls_BG_99_INVOICE_LINE_PRICE_ALLOWANCES PRICE_ALLOWANCE { get; set; } = null;
        /// <summary>
        /// Charge counterpart of PRICE_ALLOWANCE, created in the constructor with the invoice and
        /// the parent line.
        /// </summary>
        internal cls_BG_99_INVOICE_LINE_PRICE_CHARGES PRICE_CHARGE { get; set; } = null;

        // 01.05
        // names:    gross price, net price, allowance, charge
        // codelist: ---
        // type:     ---
        // check1142: -
        // cen:      BASIS_QUANTITY
        // xról engl: ---
        // xról dtsh: ---
        // bg und bt: ---
        // xro tech name: ---
        // note level: positionsbezug
        internal List<cls_BG_99_INVOICE_LINE_PRICE_ALLOWANCES> p_liste_PRICE_ALLOWANCES { get; set; } = null;
        /// <summary>
        /// Charges parsed from allowancecharge nodes whose indicator is "true", appended in
        /// document order by pr_v_allowances_charges. The list starts empty in the constructor.
        /// </summary>
        internal List<cls_BG_99_INVOICE_LINE_PRICE_CHARGES> p_liste_PRICE_CHARGES { get; set; } = null;

        // 01.06
        internal cls_BG_99_INVOICE_LINE_PRICE_ALLOWANCES zgf_PRICE_ALLOWANCE { get; set; } = null;
        /// <summary>
        /// Working slot for the charge currently being parsed. pr_v_allowances_charges replaces it
        /// for every charge node, so after parsing it refers to the last charge attempted, whether
        /// or not that one was added to the list.
        /// </summary>
        internal cls_BG_99_INVOICE_LINE_PRICE_CHARGES zgf_PRICE_CHARGE { get; set; } = null;

        // 01.33
        internal bool p_wurde_analysiert { get; set; } = false;



        // 06.11.2021   neue methode
        internal cls_BG_29_INVOICE_LINE_PRICE_DETAILS(cls_rechnung l_rechnung_02, cls_BG_25_INVOICE_LINE l_parent)
        {
            // 01.01
            pr_rechnung_02 = null;
            // The invoice and parent references are kept because pr_v_allowances_charges later
            // builds new allowance and charge objects from pr_rechnung_02, and the setters and
            // parsing write into pr_parent.
            pr_rechnung_02 = l_rechnung_02;
            pr_parent = null;
            pr_parent = l_parent;

            // 29.10.2021
            PRICE_ALLOWANCE = null;
            PRICE_ALLOWANCE = new cls_BG_99_INVOICE_LINE_PRICE_ALLOWANCES(l_rechnung_02, l_parent);

            PRICE_CHARGE = null;
            PRICE_CHARGE = new cls_BG_99_INVOICE_LINE_PRICE_CHARGES(l_rechnung_02, l_parent);

            // 29.10.2021
            p_liste_PRICE_ALLOWANCES = null;
            // Both lists are created empty here. pr_v_allowances_charges reads their Count and
            // appends to them without checking for null.
            p_liste_PRICE_ALLOWANCES = new List<cls_BG_99_INVOICE_LINE_PRICE_ALLOWANCES>();

            p_liste_PRICE_CHARGES = null;
            p_liste_PRICE_CHARGES = new List<cls_BG_99_INVOICE_LINE_PRICE_CHARGES>();

            zgf_PRICE_ALLOWANCE = null;
            zgf_PRICE_ALLOWANCE = new cls_BG_99_INVOICE_LINE_PRICE_ALLOWANCES(l_rechnung_02, l_parent);

            zgf_PRICE_CHARGE = null;
            zgf_PRICE_CHARGE = new cls_BG_99_INVOICE_LINE_PRICE_CHARGES(l_rechnung_02, l_parent);

            // 29.10.2021
            p_wurde_analysiert = false;
        }


        // 05.12.2021   02
        internal bool p_f_analysieren(XmlNode l_xml_node, int l_parent_index)
        {
            // defaults
            cls_startwerte.p_v_default();

            // lokale deklarationen vorbesetzen
            List<XmlNode> listexmlNode_01 = null;
            // Node lists at three depths: _01 holds the children of the given node, _02 the
            // children of a sub-element such as netprice or grossprice, _03 the allowancecharge
            // nodes or the children of a referenced document.
            List<XmlNode> listexmlNode_02 = null;
            List<XmlNode> listexmlNode_03 = null;
            XmlNode xmlNode_01 = null;
            XmlNode xmlNode_02 = null;
            string bits_innertext = null;
            string bits_indicator = null;
            int bits_int_01 = 0;
            int bits_int_02 = 0;

            // 29.10.2021
            bool bits_wurde_analysiert = false;

            // stop-fall überprüfen
            int l_stop_counting = 0;
            // Stop check. b1 and b2 both start at 1, so the loop body runs once. Then either
            // p_stop is true and the loop breaks, or b2 becomes 2 and the condition ends the loop.
            // l_stop_counting is therefore 1 when it is formatted into the error text.
            bool l_stop = false;
            l_stop = false;
            const byte c_stop_default = 1;
            byte l_stop_counting_b1 = c_stop_default;
            byte l_stop_counting_b2 = c_stop_default;
            while (l_stop_counting_b2 == l_stop_counting_b1)
            {
                l_stop_counting++;
                if (l_xml_node == null)
                {
                    // A null node sets the shared p_stop flag through cls_stop.p_f_err. Because
                    // the flag is static, a stop that is already set from elsewhere also skips
                    // parsing here.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_counting));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                l_stop_counting_b2++;
            }
            // The stop check has already decided everything by this point. Only the shared p_stop
            // flag decides what follows.
            l_stop_counting_b2 = default(byte);
            


            // stop-fall ist nicht gegeben
            if (cls_statics.p_eigenschaften.p_stop == false)
            {
                byte l_ignorieren_ausgang = c_stop_default;
                // Single-pass block: the loop runs once and always ends at the break near the
                // bottom, so the parsing steps run in a fixed order.
                while (l_ignorieren_ausgang == c_stop_default)
                {
                    // The flag is set once the stop check passes, even if no net price is found.
                    // The method's return value, not this flag, tells whether parsing found a net
                    // price.
                    p_wurde_analysiert = true;

                    // komplexe_element abrufen
                    listexmlNode_01 = null;
                    // Top-level children of the price node. The value lookups below receive this
                    // list by ref, and whatever remains in it is passed at the end to
                    // cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet.
                    listexmlNode_01 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                    // 01.01
                    // der wert 1
                    if (String.IsNullOrEmpty(this.net_price) == true)
                    {
                        // First source for the net price: a priceamount child directly under the
                        // node. Every later source only applies while net_price is still empty, so
                        // the order of the steps sets which source wins.
                        this.net_price = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref listexmlNode_01, "priceamount");
                        cls_code_spez.p_v_listen_eintrag((int)BT.BT_146, l_parent_index, "net_price", this.net_price, "priceamount", false);
                    }

                    // der wert 2    // 'zf strikt
                    if (String.IsNullOrEmpty(this.net_price) == true)
                    {
                        // node abrufen
                        xmlNode_01 = null;
                        // Second source: a netprice element. Its own children are searched for the
                        // amount and the base quantity, and for allowancecharge nodes.
                        xmlNode_01 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref listexmlNode_01, "netprice", false);
                        if (xmlNode_01 != null)
                        {
                            bits_int_01 = 0;
                            bits_int_01 = xmlNode_01.ChildNodes.Count;

                            // komplexe_element abrufen
                            listexmlNode_02 = null;
                            // List of the netprice element's children. pr_v_allowances_charges
                            // removes the allowances and charges it handles from this list.
                            listexmlNode_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(xmlNode_01);

                            // die unterelemente
                            if (String.IsNullOrEmpty(this.net_price) == true)
                            {
                                // 01.01   // 'zf extended
                                this.net_price = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref listexmlNode_02, "chargeamount");
                                // Each read is logged with its BT number, the parent line index,
                                // the field name, the value and the tag searched, even when the
                                // value came back empty.
                                cls_code_spez.p_v_listen_eintrag((int)BT.BT_146, l_parent_index, "net_price", this.net_price, "chargeamount", false);
                            }

                            // The base quantity is read here only if no earlier step set it.
                            // Top-level basequantity is tried later as a fallback.
                            if (String.IsNullOrEmpty(this.price_base_quantity) == true)
                            {
                                // 01.22
                                this.price_base_quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref listexmlNode_02, "basisquantity");
                                cls_code_spez.p_v_listen_eintrag((int)BT.BT_149, l_parent_index, "price_base_quantity", this.price_base_quantity, "basisquantity", false);
                            }

                            // allowances charges
                            listexmlNode_03 = null;
                            // allowancecharge nodes are taken from the netprice children (_02),
                            // not from the top level, so they are attached to the price rather
                            // than to the line.
                            listexmlNode_03 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(listexmlNode_02, "allowancecharge", "");  // 23.11.2021      // 22.11.2021
                            bits_int_01 = 0;
                            bits_int_01 = listexmlNode_03.Count;
                            if (bits_int_01 > 0)
                            {
                                // hier
                                pr_v_allowances_charges(listexmlNode_02, listexmlNode_03, l_parent_index);
                            }

                            // The netprice node leaves the top-level list only when none of its
                            // children remain in _02. A netprice element with unread children
                            // stays in _01 and so reaches the final report of unprocessed nodes.
                            if (listexmlNode_02.Count == 0)
                            {
                                listexmlNode_01.Remove(xmlNode_01);
                            }
                        }
                    }


                    // der wert 3
                    if (String.IsNullOrEmpty(this.price_discount) == true)
                    {
                        // 01.02
                        this.price_discount = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref listexmlNode_01, "amount");
                        // Third source: a top-level amount child becomes the price discount if
                        // nothing has set it yet.
                        cls_code_spez.p_v_listen_eintrag((int)BT.BT_147, l_parent_index, "price_discount", this.price_discount, "amount");
                    }

                    // der wert 4
                    // 01.03
                    // node abrufen
                    xmlNode_01 = null;
                    // Fourth source: a baseamount element decides how the gross price is read.
                    // Only if it is missing is grossprice tried in the else branch.
                    xmlNode_01 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref listexmlNode_01, "baseamount", false);
                    if (xmlNode_01 != null)        // 01.06.2021   // 12.11.2021
                    {
                        bits_int_01 = 0;
                        bits_int_01 = xmlNode_01.ChildNodes.Count;
                        // ChildNodes counts text nodes too, so <BaseAmount>12.50</BaseAmount> has
                        // 1 child and is read directly as the gross price. An element with two or
                        // more children is treated as a container and searched for chargeamount.
                        if (bits_int_01 < 2)
                        {
                            // bt-148
                            if (String.IsNullOrEmpty(this.gross_price) == true)
                            {
                                cls_meldungen.p_v_erreicht();

                                // 01.03
                                this.gross_price = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref listexmlNode_01, "baseamount", false);
                                // Unlike most reads, this one logs with the last argument true.
                                cls_code_spez.p_v_listen_eintrag((int)BT.BT_148, l_parent_index, "gross_price", this.gross_price, "baseamount", true);  // 'hier
                            }
                        }
                        else
                        {
                            // komplexe_element abrufen
                            listexmlNode_02 = null;
                            // Children of a structured baseamount, searched for chargeamount as
                            // the gross price.
                            listexmlNode_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(xmlNode_01);

                            // 01.04
                            if (String.IsNullOrEmpty(this.gross_price) == true)
                            {
                                cls_meldungen.p_v_erreicht();

                                // 01.03     // 'zugferd
                                this.gross_price = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref listexmlNode_02, "chargeamount", false);
                                cls_code_spez.p_v_listen_eintrag((int)BT.BT_148, l_parent_index, "gross_price", this.gross_price, "chargeamount");

                            }
                        }
                    }
                    else
                    {
                        // der wert 4 fortsetzung
                        // 01.03
                        // node abrufen
                        xmlNode_01 = null;
                        // grossprice element, used only when there is no baseamount. Its children
                        // can supply the gross price, the discount, the base quantity with its
                        // unit, and allowances and charges.
                        xmlNode_01 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref listexmlNode_01, "grossprice", false);
                        if (xmlNode_01 != null)    // 01.06.2021
                        {
                            bits_int_01 = 0;
                            bits_int_01 = xmlNode_01.ChildNodes.Count;

                            // komplexe_element abrufen
                            listexmlNode_02 = null;
                            // Children of grossprice. The following steps read from this list and
                            // the allowance pass removes handled nodes from it.
                            listexmlNode_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(xmlNode_01);

                            // die unterelemente
                            if (String.IsNullOrEmpty(this.gross_price) == true)
                            {
                                // 01.04
                                this.gross_price = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref listexmlNode_02, "grossprice");
                                // Within grossprice, a nested grossprice child is tried first and
                                // chargeamount second.
                                cls_code_spez.p_v_listen_eintrag((int)BT.BT_148, l_parent_index, "gross_price", this.gross_price, "grossprice");
                            }

                            if (String.IsNullOrEmpty(this.gross_price) == true)
                            {
                                // 01.03
                                this.gross_price = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref listexmlNode_02, "chargeamount");
                                cls_code_spez.p_v_listen_eintrag((int)BT.BT_148, l_parent_index, "gross_price", this.gross_price, "chargeamount", false);
                            }

                            if (String.IsNullOrEmpty(this.price_discount) == true)
                            {
                                // 01.02    // 'zugferd   // 'hier
                                xmlNode_02 = null;
                                // The discount is taken from an appliedtradeallowancecharge child,
                                // but only when that child's chargeindicator text is exactly
                                // "false". A value of "true", or a different spelling such as
                                // "False", leaves the discount empty.
                                xmlNode_02 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref listexmlNode_02, "appliedtradeallowancecharge", false);
                                if (xmlNode_02 != null)
                                {
                                    bits_innertext = null;
                                    // The indicator is searched recursively inside the
                                    // allowance/charge node and logged under code 999 rather than
                                    // a BT number.
                                    bits_innertext = cls_xml_analyse.p_f_string_aus_node_contains_rekursiv(xmlNode_02, "chargeindicator");
                                    cls_code_spez.p_v_listen_eintrag(999, l_parent_index, "l_indicator", bits_innertext, "chargeindicator", false);
                                    if (bits_innertext == "false")
                                    {
                                        // actualamount is also searched recursively inside the
                                        // same node, so it may sit at any depth below it.
                                        this.price_discount = cls_xml_analyse.p_f_string_aus_node_contains_rekursiv(xmlNode_02, "actualamount");
                                        cls_code_spez.p_v_listen_eintrag((int)BT.BT_147, l_parent_index, "price_discount", this.price_discount, "actualamount", false);
                                    }
                                }
                            }

                            if (String.IsNullOrEmpty(this.price_base_quantity) == true)
                            {
                                // 01.22
                                this.price_base_quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref listexmlNode_02, "basisquantity", false);
                                // A base quantity found here also leads to the basisquantity node
                                // itself being looked up, so that its unit code attribute can be
                                // read.
                                cls_code_spez.p_v_listen_eintrag((int)BT.BT_149, l_parent_index, "price_base_quantity", this.price_base_quantity, "basisquantity", false);

                                xmlNode_02 = null;
                                // The node is looked up again after its value was read, and only
                                // when this lookup finds it is the unit code read as well.
                                xmlNode_02 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref listexmlNode_02, "basisquantity", false);
                                if (xmlNode_02 != null)
                                {
                                    if (String.IsNullOrEmpty(this.price_base_quant_unit_meas_code) == true)
                                    {
                                        // 'quelle; ZUGFeRD_1p0_Extended.pdf, S. 134
                                        this.price_base_quant_unit_meas_code = cls_xml_code.p_f_quantity_unit_code_auslesen(xmlNode_02);
                                        // The setter only strips one pair of surrounding quotes.
                                        // This Replace removes every remaining double quote and
                                        // runs the setter a second time, which also repeats the
                                        // enum mapping and the parent unit update.
                                        this.price_base_quant_unit_meas_code = this.price_base_quant_unit_meas_code.Replace("\"", string.Empty);
                                        cls_code_spez.p_v_listen_eintrag((int)BT.BT_150, l_parent_index, "price_base_quant_unit_meas_code", this.price_base_quant_unit_meas_code, "unitcode", false);
                                    }
                                }
                            }

                            // allowances charges
                            listexmlNode_03 = null;
                            // Allowances and charges inside grossprice, handled in the same way as
                            // those under netprice.
                            listexmlNode_03 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(listexmlNode_02, "allowancecharge", "");  // 23.11.2021      // 22.11.2021
                            bits_int_01 = 0;
                            bits_int_01 = listexmlNode_03.Count;
                            if (bits_int_01 > 0)
                            {
                                // hier
                                pr_v_allowances_charges(listexmlNode_02, listexmlNode_03, l_parent_index);
                            }

                            // As with netprice, grossprice is dropped from the top-level list only
                            // when all of its children were consumed.
                            if (listexmlNode_02.Count == 0)
                            {
                                listexmlNode_01.Remove(xmlNode_01);
                            }
                        }





                    }



                    // Fallback for the base quantity: a top-level basequantity, tried only when
                    // neither netprice nor grossprice supplied basisquantity.
                    if (String.IsNullOrEmpty(this.price_base_quantity) == true)
                    {
                        // 1.22
                        this.price_base_quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref listexmlNode_01, "basequantity");
                        cls_code_spez.p_v_listen_eintrag((int)BT.BT_149, l_parent_index, "price_base_quantity", this.price_base_quantity, "basequantity", false);
                    }

                    // 02.04
                    // 1.23 zugferd
                    if (String.IsNullOrEmpty(this.price_base_quant_unit_meas_code) == true)
                    {
                        // 30.09.2021:
                        // null bedeutet keine Abweichung von der Ursprungsmaßeinheit
                        bits_indicator = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref listexmlNode_01, "chargeindicator", true);
                        // The indicator read here is only logged under code 999. It does not set
                        // the unit code, even though the unit code is the field checked before the
                        // read.
                        cls_code_spez.p_v_listen_eintrag(999, l_parent_index, "l_indicator", bits_indicator, "chargeindicator", true);
                    }

                    // daten auslesen
                    // names:    Item price base quantity - BT-149
                    // codelist:  n/a
                    // type:     quantity
                    // cen:      IBLI, BASIS_QUANTITY
                    // xról engl: The amount of units used to calculate item line net amount
                    // xról dtsh: Anzahl Einheiten zur Berechnung des Nettobetrags einer Rechnungsposition
                    // bg und bt: BG-29
                    // xro tech name: n/a
                    // note values:
                    // name:           TypeCode - BT-150
                    // codelist:        qdt 6411
                    // type:           code
                    // cen ref:        IBIL-3, IBLI-3
                    // xról engl:      Item price base quantity unit of measure coded
                    // xról dtsh:      Maßeinheitencode einer Preisberechnungsgrundmenge
                    // bg und bt:      BG-29
                    // xro tech name:  n/a
                    // Coded identification of the unit of measure that the Item price base quantity (BT-149) is expressed in.
                    // The unit of measure of Item price base quantity shall be the same as the unit of measure of the invoiced quantity (BT-130).

                    // bestellpositionsreferenz
                    if (String.IsNullOrEmpty(pr_parent.referenced_purch_order_line_ref) == true)
                    {
                        // Purchase order line reference for the parent line (BT-132), taken from
                        // buyerorderreferenceddocument if the parent does not have one yet.
                        pr_parent.referenced_purch_order_line_ref = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref listexmlNode_01, "buyerorderreferenceddocument", true);
                        cls_code_spez.p_v_listen_eintrag((int)BT.BT_132, l_parent_index, "referenced_purch_order_line_ref", pr_parent.referenced_purch_order_line_ref, "buyerorderreferenceddocument", false);
                    }

                    // objektkennung der position
                    listexmlNode_02 = null;
                    // Only the first additionalreferenceddocument match is used, and its
                    // issuerassignedid becomes the parent line's object identifier. Later matches
                    // are ignored.
                    listexmlNode_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(listexmlNode_01, "additionalreferenceddocument", "");
                    bits_int_01 = 0;
                    bits_int_01 = listexmlNode_02.Count;
                    if (bits_int_01 > 0)
                    {
                        listexmlNode_03 = null;
                        listexmlNode_03 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(listexmlNode_02[0]);
                        bits_int_02 = 0;
                        bits_int_02 = listexmlNode_03.Count;
                        if (bits_int_02 > 0)
                        {
                            // This assignment is not guarded by an emptiness check, so it
                            // overwrites any identifier the parent already had.
                            pr_parent.line_object_identifier.identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref listexmlNode_03, "issuerassignedid", true);
                        }
                    }

                    // allowances charges auf positionsebene
                    listexmlNode_02 = null;
                    // Line-level allowancecharge: only the first match is read, as a last source
                    // for the gross price (baseamount) and the discount (amount) if those are
                    // still empty.
                    listexmlNode_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(listexmlNode_01, "allowancecharge", "");
                    bits_int_01 = 0;
                    bits_int_01 = listexmlNode_02.Count;
                    if (bits_int_01 > 0)
                    {
                        listexmlNode_03 = null;
                        listexmlNode_03 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(listexmlNode_02[0]);
                        bits_int_02 = 0;
                        bits_int_02 = listexmlNode_03.Count;
                        if (bits_int_02 > 0)
                        {
                            // The indicator is read with the v2 lookup and only logged. It does
                            // not decide whether the amount is treated as a discount.
                            bits_indicator = cls_xml_analyse.p_f_string_aus_nodes_contains_v2(ref listexmlNode_03, "chargeindicator", true);
                            cls_code_spez.p_v_listen_eintrag(999, l_parent_index, "l_indicator", bits_indicator, "chargeindicator", false);

                            if (String.IsNullOrEmpty(this.gross_price) == true)
                            {
                                this.gross_price = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref listexmlNode_03, "baseamount", true);
                                cls_code_spez.p_v_listen_eintrag((int)BT.BT_148, l_parent_index, "gross_price", this.gross_price, "baseamount", true);
                            }

                            if (String.IsNullOrEmpty(this.price_discount) == true)
                            {
                                // Last fallback for the discount. Its log entry passes true as the
                                // final argument, like the baseamount read above it.
                                this.price_discount = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref listexmlNode_03, "amount", true);
                                cls_code_spez.p_v_listen_eintrag((int)BT.BT_147, l_parent_index, "price_discount", this.price_discount, "amount", true);
                            }
                        }
                    }

                    // ergebnis
                    if (String.IsNullOrEmpty(this.net_price) == false)
                    {
                        // The method reports success only when a net price was found. Gross price,
                        // discount and quantity do not count toward the result.
                        bits_wurde_analysiert = true;
                    }

                    // Leaves the single-pass block. The assignment after the loop still runs,
                    // because it sits outside the loop body.
                    break;
                }
                l_ignorieren_ausgang = (byte)2;
            }

            // ggf. einträge in der fehlerliste
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(listexmlNode_01);   // 28.11.2021


            // bereinigen
            listexmlNode_01 = null; // 'ja, ist notwendig
            // Local references are cleared before returning. The parsed values live on in the
            // fields and in the parent line.
            listexmlNode_02 = null; // 'ja, ist notwendig
            listexmlNode_03 = null; // 'ja, ist notwendig
            xmlNode_01 = null;
            xmlNode_02 = null;

            // ergebnis
            return bits_wurde_analysiert;
        }


        /// <summary>
        /// Turns allowancecharge nodes into allowance or charge objects and removes the ones
        /// handled from the enclosing child list. l_liste_xml_nodes_tmp_01 is the list the handled
        /// nodes are removed from, and l_liste_xml_nodes_tmp_02 holds the allowancecharge nodes to
        /// parse. Both callers derive the second list from the first, so removal by reference finds
        /// the same nodes.
        /// </summary>
        private void pr_v_allowances_charges(List<XmlNode> l_liste_xml_nodes_tmp_01, List<XmlNode> l_liste_xml_nodes_tmp_02, int l_parent_index)
        {
            // defaults
            cls_startwerte.p_v_default();

            // lokale deklarationen vorbesetzen
            List<XmlNode> liste_nodes_zusatz_tmp = null;
            // Holds the indicator node found inside the current allowancecharge node, despite its
            // name.
            XmlNode l_innertext_03 = null;
            int l_nodes_anzahl_12 = 0;
            bool l_ist_gefunden = false;

            // 01.09
            // 'BG - 27
            // 'XRECHNUNG   BG - DEX - 002
            // 'names:    INVOICE LINE ALLOWANCE X - BG - 99, OUTERMOST
            // 'codelist: -
            // 'type:     -
            // 'cen:      INVOICE - LINE ALLOWANCES
            // 'xról engl: Invoice line allowance
            // 'xról dtsh: Rechnungsposition Nachlass
            // 'level:    BG-25
            // 'xro tech name: EN16931__0000HasInvoiceLineAllowanceOrCharge_EN16931__0000IncludesInvoiceLineAllowanceOrCharge
            // 01.09
            // zugferd strikt
            // 01.10
            // zugferd extended
            // 01.11
            // zugferd extended
            l_nodes_anzahl_12 = l_liste_xml_nodes_tmp_02.Count;
            // Both callers only call this method when the second list is not empty.
            if (l_nodes_anzahl_12 > 0)
            {
                // 11.09 liste leeren
                // steht nicht explizit zur Verfügung, wird aber benötigt
                liste_nodes_zusatz_tmp = null;
                // Handled nodes are collected here and removed from l_liste_xml_nodes_tmp_01 after
                // the loop, so the list being enumerated is never changed during the loop.
                liste_nodes_zusatz_tmp = new List<XmlNode>();

                foreach (XmlNode xmlNode_tmp in l_liste_xml_nodes_tmp_02)
                {
                    l_innertext_03 = null;
                    // The indicator is searched recursively by the text "indicator", which also
                    // covers a chargeindicator tag. A node with no indicator is skipped and stays
                    // in the enclosing list.
                    l_innertext_03 = cls_xml_analyse.p_f_xml_node_aus_node_contains_rekursiv(xmlNode_tmp, "indicator");
                    if (l_innertext_03 != null)
                    {
                        // InnerText "false" marks an allowance and "true" a charge. Any other
                        // text, including different capitalisation, leaves the node unparsed and
                        // unremoved.
                        if (l_innertext_03.InnerText == "false")
                        {
                            // 22.11.2021
                            this.zgf_PRICE_ALLOWANCE = null;
                            // A new object is built for every allowance node, from the invoice
                            // only (the one-argument constructor), so each list entry is a
                            // separate instance.
                            this.zgf_PRICE_ALLOWANCE = new cls_BG_99_INVOICE_LINE_PRICE_ALLOWANCES(pr_rechnung_02);
                            
                            // hier eintragen
                            l_ist_gefunden = false;
                            // The index passed is the current list count, so the first accepted
                            // allowance gets 0 and the second 1. A failed parse does not add an
                            // entry, and the next node then reuses the same index.
                            l_ist_gefunden = zgf_PRICE_ALLOWANCE.p_f_analysieren(xmlNode_tmp, p_liste_PRICE_ALLOWANCES.Count);     // 28.11.2021
                            if (l_ist_gefunden == true)
                            {
                                // Only an allowance that parsed successfully is kept and has its
                                // node queued for removal. A failed node stays in the enclosing
                                // list and is reported later as not processed.
                                p_liste_PRICE_ALLOWANCES.Add(zgf_PRICE_ALLOWANCE);
                                liste_nodes_zusatz_tmp.Add(xmlNode_tmp);  // 11.09 liste leeren
                            }
                        }
                        else if (l_innertext_03.InnerText == "true")
                        {
                            // 22.11.2021
                            zgf_PRICE_CHARGE = null;
                            // Charge branch, mirroring the allowance branch with its own list and
                            // its own index count.
                            zgf_PRICE_CHARGE  = new cls_BG_99_INVOICE_LINE_PRICE_CHARGES(pr_rechnung_02);

                            // hier eintragen
                            l_ist_gefunden = false;
                            // Same indexing rule as for allowances: the charge list count before
                            // the add.
                            l_ist_gefunden = zgf_PRICE_CHARGE.p_f_analysieren(xmlNode_tmp, p_liste_PRICE_CHARGES.Count);     // 28.11.2021
                            if (l_ist_gefunden == true)
                            {
                                p_liste_PRICE_CHARGES.Add(zgf_PRICE_CHARGE);
                                liste_nodes_zusatz_tmp.Add(xmlNode_tmp);  // 11.09 liste leeren
                            }
                        }
                    }
                }
            }

            // 11.09 liste leeren
            foreach (XmlNode item in liste_nodes_zusatz_tmp)
            {
                // XmlNode does not override Equals, so Remove compares references and drops the
                // exact node instance that was parsed.
                l_liste_xml_nodes_tmp_01.Remove(item);
            }

            // bereinigen
            l_innertext_03 = null;
        }
    }
}
