/*
 * Holds the document-level totals of an invoice and fills them from one XML node. Each total is
 * kept as normalized text plus a decimal copy, and every amount setter writes both at once.
 * p_f_analysieren flattens the node into a list and fills each still-empty amount from the first
 * matching tag. It first runs an XRechnung-only block, then a block for every structure that also
 * tries alternate tag names. The invoice given to the constructor picks the structure, and the
 * shared stop flag in cls_statics can end the work early.
 */
using System.Collections.Generic;
using System.Xml;

namespace pelronor
{
    /// <summary>
    /// Every amount property follows one pattern: the getter returns the stored text, which is null
    /// until the first assignment. The setter builds that text with
    /// cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt and fills the matching bits_*_dec decimal
    /// with cls_konvertierung.p_f_convert_to_decimal_v1.
    /// </summary>
    internal class cls_BG_22_DOCUMENT_TOTALS
    {
        #region Properties

        /// <summary>
        /// Invoice whose p_en_rechnungsstruktur chooses which lookup block runs; p_f_analysieren
        /// dereferences it without a null check, so it must be set before analysis.
        /// </summary>
        private cls_rechnung pr_rechnung_02 { get; set; } = null;

        // 20110: BT-106 --- überschrieben
        public string sum_of_invoice_line_net_amount 
        { 
          // Summe aller Rechnungspositionen-Nettobeträge der Rechnung
          get
          {
            return pr_sum_of_invoice_line_net_amount;
          }
          set
          {
            // Text and decimal are each derived from the incoming value, not one from the other:
            // the stored string is the normalized form while the decimal is converted from the raw
            // input.
            pr_sum_of_invoice_line_net_amount = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);
            bits_sum_of_invoice_line_net_amount_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value);
            cls_typ_amount l_amount = new cls_typ_amount(value);
          }
        }
        private string pr_sum_of_invoice_line_net_amount = null;

        /// <summary>
        /// German description of the business term, kept beside its value; each zz_bt_ field holds
        /// the wording for its own term.
        /// </summary>
        private protected string zz_bt_106 = "Summe aller Rechnungspositionen-Nettobeträge der Rechnung.";

        /// <summary>
        /// Stays 0 until the setter runs, so 0 here can mean either an absent amount or a real
        /// zero; check the string property to tell them apart.
        /// </summary>
        internal decimal bits_sum_of_invoice_line_net_amount_dec { get; set; } = 0;

        // 20120: BT-107 --- überschrieben
        public string sum_of_allowances_on_doc_level
        {
          // Summe aller in der Rechnung enthaltenen Nachlässe der Dokumentenebene
          get
          {
            return pr_sum_of_allowances_on_doc_level;
          }
          set
          {
            // The parameter is overwritten with the result of
            // cls_texte.p_f_value_ohne_minus_zeichen before both conversions, so the stored text
            // and the decimal both come from that result. The net, VAT and payment totals skip
            // this step.
            value = cls_texte.p_f_value_ohne_minus_zeichen(value);
            pr_sum_of_allowances_on_doc_level = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);
            bits_sum_of_allowances_on_document_level_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value);
            cls_typ_amount l_amount = new cls_typ_amount(value);
          }
        }
        private string pr_sum_of_allowances_on_doc_level = null;

        private protected string zz_bt_107 = "Summe aller in der Rechnung enthaltenen Nachlässe der Dokumentenebene.";

        internal decimal bits_sum_of_allowances_on_document_level_dec { get; set; } = 0;

        // 20130: BT-108 --- überschrieben
        public string sum_of_charges_on_document_level 
        { 
          // Summe aller in der Rechnung enthaltenen Abgaben der Dokumentenebene
          get
          {
            return pr_sum_of_charges_on_document_level;
          }
          set
          {
            // Same extra step as the allowance setter: both stored forms are built from the output
            // of p_f_value_ohne_minus_zeichen.
            value = cls_texte.p_f_value_ohne_minus_zeichen(value);
            pr_sum_of_charges_on_document_level = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);
            bits_sum_of_charges_on_document_level_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value);
            cls_typ_amount l_amount = new cls_typ_amount(value);
          }
        }
        private string pr_sum_of_charges_on_document_level = null;

        private protected string zz_bt_108 =
          "Summe aller in der Rechnung enthaltenen Abgaben der Dokumentenebene.";

        internal decimal bits_sum_of_charges_on_document_level_dec { get; set; } = 0;

        // 20140: BT-109 --- überschrieben
        public string total_amount_without_vat 
        { 
          // Der Gesamtbetrag der Rechnung ohne Umsatzsteuer.
          get
          {
            return pr_total_amount_without_vat;
          }
          set
          {
            pr_total_amount_without_vat = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);
            bits_total_amount_without_vat_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value);
            cls_typ_amount l_amount = new cls_typ_amount(value);
          }
        }
        private string pr_total_amount_without_vat = null;

        private protected string zz_bt_109 = "Der Gesamtbetrag der Rechnung ohne Umsatzsteuer.";
        internal decimal bits_total_amount_without_vat_dec { get; set; } = 0;

        // 20150: BT-110 --- überschrieben
        public string total_vat_amount 
        { 
          // Der Gesamtbetrag der Umsatzsteuer für die Rechnung
          get
          {
            return pr_total_vat_amount;
          }
          set
          {
            pr_total_vat_amount = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);
            bits_total_vat_amount_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value);
            cls_typ_amount l_amount = new cls_typ_amount(value);
          }
        }
        private string pr_total_vat_amount = null;

        private protected string zz_bt_110 = "Der Gesamtbetrag der Umsatzsteuer für die Rechnung.";

        internal decimal bits_total_vat_amount_dec { get; set; } = 0;

        // 20160: BT-111 --- überschrieben
        public string total_vat_amount_in_account_curr 
        { 
          // Der Umsatzsteuergesamtbetrag, angegeben in der Abrechnungswährung, die im Land des Verkäufers gültig ist oder verlangt wird
          get
          {
            return pr_total_vat_amount_in_account_curr;
          }
          set
          {
            pr_total_vat_amount_in_account_curr = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);
            bits_total_vat_amount_in_accounting_currency_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value);
            cls_typ_amount l_amount = new cls_typ_amount(value);
          }
        }
        private string pr_total_vat_amount_in_account_curr = null;

        private protected string zz_bt_111 =
          "Der Umsatzsteuergesamtbetrag, angegeben in der Abrechnungswährung, die im Land des Verkäufers gültig " +
          "ist oder verlangt wird.";

        internal decimal bits_total_vat_amount_in_accounting_currency_dec { get; set; } = 0;
        /// <summary>
        /// Plain auto-property with no decimal twin; p_f_analysieren never assigns it, so it stays
        /// null unless set from outside.
        /// </summary>
        public string total_vat_amount_acc_curr_id { get; set; } = null;

        // 20170: BT-112 --- überschrieben
        public string total_amount_with_vat 
        { 
          // Der Gesamtbetrag der Rechnung mit Umsatzsteuer
          get
          {
            return pr_total_amount_with_vat;
          }
          set
          {
            pr_total_amount_with_vat = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);
            bits_total_amount_with_vat_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value);
            cls_typ_amount l_amount = new cls_typ_amount(value);
          }
        }
        private string pr_total_amount_with_vat = null;

        private protected string zz_bt_112 = "Der Gesamtbetrag der Rechnung mit Umsatzsteuer.";

        internal decimal bits_total_amount_with_vat_dec { get; set; } = 0;

        // 20180: BT-113 --- überschrieben
        public string paid_amount 
        { 
          // Summe bereits gezahlter Beträge
          get
          {
            return pr_paid_amount;
          }
          set
          {
            pr_paid_amount = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);
            bits_paid_amount_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value);
            cls_typ_amount l_amount = new cls_typ_amount(value);
          }
        }
        private string pr_paid_amount = null;

        private protected string zz_bt_113 = "Summe bereits gezahlter Beträge.";

        internal decimal bits_paid_amount_dec { get; set; } = 0;

        // 20190: BT-114 --- überschrieben
        public string rounding_amount 
        { 
          // Der Betrag, um den der Rechnungsbetrag gerundet wurde
          get
          {
            return pr_rounding_amount;
          }
          set
          {
            pr_rounding_amount = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);
            bits_rounding_amount_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value);
            cls_typ_amount l_amount = new cls_typ_amount(value);
          }
        }
        private string pr_rounding_amount = null;

        private protected string zz_bt_114 = "Der Betrag, um den der Rechnungsbetrag gerundet wurde.";

        internal decimal bits_rounding_amount_dec { get; set; } = 0;

        // 20200: BT-115 --- überschrieben
        public string amount_due_for_payment 
        { 
          // Der ausstehende Betrag. Dies ist der Rechnungsbetrag inkl. Umsatzsteuer abzüglich des bereits gezahlten Betrags.
          // Dieser Betrag ist der Rechnungsgesamtbetrag einschließlich Umsatzsteuer abzüglich der Summe bereits gezahlter
          // Beträge. Im Falle einer vollständig beglichenen Rechnung ist dieser Betrag gleich null. Der Betrag ist negativ,
          // falls der gezahlte Betrag größer als der Rechnungsgesamtbetrag einschließlich Umsatzsteuer ist.
          get
          {
            return pr_amount_due_for_payment;
          }
          set
          {
            pr_amount_due_for_payment = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);
            bits_amount_due_for_payment_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value);
            cls_typ_amount l_amount = new cls_typ_amount(value);
          }
        }
        private string pr_amount_due_for_payment = null;

        private protected string zz_bt_115 =
          "Der ausstehende Betrag. Dies ist der Rechnungsbetrag inkl. Umsatzsteuer abzüglich des bereits gezahlten " +
          "Betrags. Dieser Betrag ist der Rechnungsgesamtbetrag einschließlich Umsatzsteuer abzüglich der Summe " +
          "bereits gezahlter Beträge. Im Falle einer vollständig beglichenen Rechnung ist dieser Betrag gleich null. " +
          "Der Betrag ist negativ, falls der gezahlte Betrag größer als der Rechnungsgesamtbetrag einschließlich " +
          "Umsatzsteuer ist.";

        internal decimal bits_amount_due_for_payment_dec { get; set; } = 0;

        /// <summary>
        /// Set true only once analysis gets past the null-node and stop checks; it stays false if
        /// p_f_analysieren left before reading anything.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;

        #endregion Properties

        // Konstruktor
        internal cls_BG_22_DOCUMENT_TOTALS(cls_rechnung l_rechnung_02)
        {
          pr_rechnung_02 = null;
          pr_rechnung_02 = l_rechnung_02;
          // A new instance starts unanalysed with all totals null and all decimals 0.
          p_wurde_analysiert = false;
        }

        // jetzt lesen
        internal bool p_f_analysieren(XmlNode l_xml_node)
        {
          cls_startwerte.p_v_default();

          List<XmlNode> pr_liste_zu_analysierender_nodes = null;
          bool l_ret = false;
          int l_count = 0;

          // The for(;;) runs at most once because every path ends in a break. This lets the null
          // and stop checks leave early and still reach the shared reporting step after the loop.
          for (; ; )
          {
            l_ret = false;

            l_count++;
            if (l_xml_node == null)
            {
              // A null node raises the shared stop flag through cls_stop.p_f_err, passing the pass
              // counter as text, which is always "1" since the loop runs once. The check just
              // below then leaves the loop with false.
              cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                true,
                true,
                false,
                string.Format("{0}", l_count));
            }

            // The flag is global: if it was already true before this call, the method returns
            // false without reading even a non-null node.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
              break;
            }

            p_wurde_analysiert = true;

            pr_liste_zu_analysierender_nodes = null;
            // Flattens the node into the working list. Every lookup below takes this list by ref,
            // so a helper may change or replace it, and whatever list remains is what gets
            // reported after the loop.
            pr_liste_zu_analysierender_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

            if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
            {
            }
            else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
            {
            }

            // XRechnung pass. Each field is looked up only while its text is null or empty, so
            // values assigned before the call are kept. This block uses one tag per field and does
            // not look up the total VAT amount.
            if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
            {
              // 20110: Summe aller Rechnungspositionen-Nettobeträge der Rechnung
              if (string.IsNullOrEmpty(sum_of_invoice_line_net_amount))
              {
                // Tag names are given in lowercase with the same true flag for every lookup. The
                // result goes through the property setter; an empty result leaves the field empty
                // so a later lookup can try again.
                sum_of_invoice_line_net_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "lineextensionamount", true);
                // Records the lookup with the term number from the property header (106 for
                // BT-106), the property name, the value found and the tag searched. The same call
                // shape repeats for each field.
                cls_code_spez.p_v_listen_eintrag(106, 1, "sum_of_invoice_line_net_amount", sum_of_invoice_line_net_amount, "lineextensionamount", false);
              }

              // 20120: Summe aller in der Rechnung enthaltenen Nachlässe der Dokumentenebene
              if (string.IsNullOrEmpty(sum_of_allowances_on_doc_level))
              {
                sum_of_allowances_on_doc_level =
                  cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "allowancetotalamount", true);
                cls_code_spez.p_v_listen_eintrag(107, 1, "sum_of_allowances_on_doc_level", sum_of_allowances_on_doc_level, "allowancetotalamount", false);
              }

              // 20130: Summe aller in der Rechnung enthaltenen Abgaben der Dokumentenebene
              if (string.IsNullOrEmpty(sum_of_charges_on_document_level))
              {
                sum_of_charges_on_document_level =
                  cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "chargetotalamount", true);
                cls_code_spez.p_v_listen_eintrag(108, 1, "sum_of_charges_on_document_level", sum_of_charges_on_document_level, "chargetotalamount", false);
              }

              // 20140: Der Gesamtbetrag der Rechnung ohne Umsatzsteuer
              if (string.IsNullOrEmpty(total_amount_without_vat))
              {
                total_amount_without_vat = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "taxexclusiveamount", true);
                cls_code_spez.p_v_listen_eintrag(109, 1, "total_amount_without_vat", total_amount_without_vat, "taxexclusiveamount", false);
              }

              // 20170: Der Gesamtbetrag der Rechnung mit Umsatzsteuer
              if (string.IsNullOrEmpty(total_amount_with_vat))
              {
                total_amount_with_vat = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "taxinclusiveamount", true);
                cls_code_spez.p_v_listen_eintrag(112, 1, "total_amount_with_vat", total_amount_with_vat, "taxinclusiveamount", false);
              }

              // 20180: Summe bereits gezahlter Beträge
              if (string.IsNullOrEmpty(paid_amount))
              {
                paid_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "prepaidamount", true);
                cls_code_spez.p_v_listen_eintrag(113, 1, "paid_amount", paid_amount, "prepaidamount", false);
              }

              // 20190: Der Betrag, um den der Rechnungsbetrag gerundet wurde
              if (string.IsNullOrEmpty(rounding_amount))
              {
                rounding_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "roundingamount", true);
                cls_code_spez.p_v_listen_eintrag(114, 1, "rounding_amount", rounding_amount, "roundingamount", false);
              }

              // 20200: Der ausstehende Betrag
              if (string.IsNullOrEmpty(amount_due_for_payment))
              {
                amount_due_for_payment = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "payableamount", true);
                cls_code_spez.p_v_listen_eintrag(115, 1, "amount_due_for_payment", amount_due_for_payment, "payableamount", false);
              }
            }
            else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
            {
            }

            // gibt es teilweise in "unter-tags". Dann sind diese Zahlen im XRechnung-Format in den Gruppen LEGAL_MONETARY
            // und MONETARY_TOTALS enthalten. Diese Gruppen aber in verschiedenen UBL-Strukturen. Deshalb nun dieser Umweg.

            // 20110: Summe aller Rechnungspositionen-Nettobeträge der Rechnung
            if (string.IsNullOrEmpty(sum_of_invoice_line_net_amount))
            {
              // Pass run for every structure, XRechnung included. For XRechnung it repeats the
              // lookups above, but only for fields that are still empty; for other structures it
              // is the only source of values.
              sum_of_invoice_line_net_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "lineextensionamount", true);
              cls_code_spez.p_v_listen_eintrag(106, 1, "sum_of_invoice_line_net_amount", sum_of_invoice_line_net_amount, "lineextensionamount", false);
            }

            // 20110: Summe aller Rechnungspositionen-Nettobeträge der Rechnung
            if (string.IsNullOrEmpty(sum_of_invoice_line_net_amount))
            {
              // Fallback for BT-106, tried only when lineextensionamount gave nothing. Example: a
              // node with only a linetotalamount child leaves the field empty after the lookup
              // above and fills it here.
              sum_of_invoice_line_net_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "linetotalamount", true);
              cls_code_spez.p_v_listen_eintrag(106, 1, "sum_of_invoice_line_net_amount", sum_of_invoice_line_net_amount, "linetotalamount", false);
            }

            // 20120: Summe aller in der Rechnung enthaltenen Nachlässe der Dokumentenebene
            if (string.IsNullOrEmpty(sum_of_allowances_on_doc_level))
            {
              sum_of_allowances_on_doc_level = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "allowancetotalamount", true);
              cls_code_spez.p_v_listen_eintrag(107, 1, "sum_of_allowances_on_doc_level", sum_of_allowances_on_doc_level, "allowancetotalamount", false);
            }

            // 20130: Summe aller in der Rechnung enthaltenen Abgaben der Dokumentenebene
            if (string.IsNullOrEmpty(sum_of_charges_on_document_level))
            {
              sum_of_charges_on_document_level = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "chargetotalamount", true);
              cls_code_spez.p_v_listen_eintrag(108, 1, "sum_of_charges_on_document_level", sum_of_charges_on_document_level, "chargetotalamount", false);
            }

            // 20140: Der Gesamtbetrag der Rechnung ohne Umsatzsteuer
            if (string.IsNullOrEmpty(total_amount_without_vat))
            {
              // For non-XRechnung invoices this is the first BT-109 lookup; for XRechnung it runs
              // only if the earlier block found nothing.
              total_amount_without_vat = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "taxexclusiveamount", true);
              cls_code_spez.p_v_listen_eintrag(109, 1, "total_amount_without_vat", total_amount_without_vat, "taxexclusiveamount", false);
            }

            // 20140: Der Gesamtbetrag der Rechnung ohne Umsatzsteuer
            if (string.IsNullOrEmpty(total_amount_without_vat))
            {
              // Fallback for BT-109 from taxbasistotalamount, used only when taxexclusiveamount
              // yielded nothing.
              total_amount_without_vat = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "taxbasistotalamount", true);
              cls_code_spez.p_v_listen_eintrag(109, 1, "total_amount_without_vat", total_amount_without_vat, "taxbasistotalamount", false);
            }

            // 20150: Der Gesamtbetrag der Umsatzsteuer für die Rechnung
            if (string.IsNullOrEmpty(total_vat_amount))
            {
              // BT-110 is filled only here, from taxtotalamount, whatever the structure.
              total_vat_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "taxtotalamount", true);
              cls_code_spez.p_v_listen_eintrag(110, 1, "total_vat_amount", total_vat_amount, "taxtotalamount", false);
            }

            // 20160: Der Umsatzsteuergesamtbetrag, angegeben in der Abrechnungswährung, die im Land des Verkäufers gültig
            // ist oder verlangt wird
            if (string.IsNullOrEmpty(total_vat_amount_in_account_curr))
            {
              cls_meldungen.p_v_erreicht();
            }

            if (string.IsNullOrEmpty(total_vat_amount_in_account_curr))
            {
              total_vat_amount_in_account_curr =
                cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "", true);
              cls_code_spez.p_v_listen_eintrag(111, 1, "total_vat_amount_in_account_curr", total_vat_amount_in_account_curr, "", true);
            }

            // 20170: Der Gesamtbetrag der Rechnung mit Umsatzsteuer
            if (string.IsNullOrEmpty(total_amount_with_vat))
            {
              total_amount_with_vat = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "taxinclusiveamount", true);
              cls_code_spez.p_v_listen_eintrag(112, 1, "total_amount_with_vat", total_amount_with_vat, "taxinclusiveamount", false);
            }

            // 20170: Der Gesamtbetrag der Rechnung mit Umsatzsteuer
            if (string.IsNullOrEmpty(total_amount_with_vat))
            {
              // Fallback for BT-112 from grandtotalamount, reached only when taxinclusiveamount
              // yielded nothing, so the first tag found wins.
              total_amount_with_vat = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "grandtotalamount", true);
              cls_code_spez.p_v_listen_eintrag(112, 1, "total_amount_with_vat", total_amount_with_vat, "grandtotalamount", false);
            }

            // 20180: Summe bereits gezahlter Beträge
            if (string.IsNullOrEmpty(paid_amount))
            {
              paid_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "prepaidamount", true);
              cls_code_spez.p_v_listen_eintrag(113, 1, "paid_amount", paid_amount, "prepaidamount", false);
            }

            // 20190: Der Betrag, um den der Rechnungsbetrag gerundet wurde
            if (string.IsNullOrEmpty(rounding_amount))
            {
              rounding_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "roundingamount", true);
              cls_code_spez.p_v_listen_eintrag(114, 1, "rounding_amount", rounding_amount, "roundingamount", false);
            }

            // 20200: Der ausstehende Betrag
            if (string.IsNullOrEmpty(amount_due_for_payment))
            {
              amount_due_for_payment =
                cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysierender_nodes, "payableamount", true);
              cls_code_spez.p_v_listen_eintrag(115, 1, "amount_due_for_payment", amount_due_for_payment, "payableamount", false);
            }

            // Success depends on BT-106 alone. A node that yields every other total but no line
            // net amount still returns false, though the other values found remain stored on the
            // instance.
            if  (!(string.IsNullOrEmpty(sum_of_invoice_line_net_amount)))
            {
              l_ret = true;
            }

            break;
          }

          // Runs after the loop on every path, including the early exits; after a null node or a
          // stop it receives a list that is still null.
          cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(pr_liste_zu_analysierender_nodes);

          pr_liste_zu_analysierender_nodes = null;

          return l_ret;
        }
    }
}
