/*
 * Holds the invoice-level data of one invoice, grouped by the BT/BG numbering used in its region
 * titles and description strings: single business terms as properties, single groups as owned
 * objects, and repeatable groups as lists. The constructor binds the instance to its owning
 * cls_rechnung and passes that same object to each single group it creates. It also starts each
 * List<> empty, so callers can add entries at once. Most string terms are stored verbatim. The
 * date, type-code and currency setters also fill typed "bits_" companions, so those strings must
 * be set through their properties for the typed values to stay in step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.XPath;
using s2industries.ZUGFeRD;

namespace pelronor
{
  /// <summary>
  /// Carries no behaviour beyond its setters. Its state changes only through property and field
  /// assignment, and the typed "bits_" values change only as a side effect of the matching string
  /// setters.
  /// </summary>
  class cls_BG_00_INVOICE
  {
    #region Beschreibungen

    /// <summary>
    /// German description texts for each business term, named zz_bt_ plus its number. Being private
    /// protected, they can be reached only from this class and from derived classes in the same
    /// assembly.
    /// </summary>
    private protected string zz_bt_01 = "Eine eindeutige Kennung der Rechnung, die diese im System des Verkäufers identifiziert. Anmerkung: Es ist kein «identification scheme» zu verwenden.";
    private protected string zz_bt_02 = "Das Datum, an dem die Rechnung ausgestellt wurde.";
    private protected string zz_bt_03 = "Ein Code, der den Funktionstyp der Rechnung angibt. Anmerkung: Der Rechnungstyp muss gemäß UNTDID 1001 spezifiziert werden. Folgende Codes aus der Codeliste sollen verwendet werden:";
    private protected string zz_bt_05 = "Die Währung, in der alle Rechnungsbeträge angegeben werden, ausgenommen ist der Umsatzsteuer-Gesamtbetrag, der in der Abrechnungswährung anzugeben ist. Anmerkung: Nur eine Währung ist in der Rechnung zu verwenden, der Invoice_total_VAT_amount_in_accounting_currency-BT-111; ist in der Abrechnungswährung auszuweisen. Die gültigen Währungen sind bei der ISO 4217 «Codes for the representation of currencies and funds» registriert. Nur die Alpha-3-Darstellung darf verwendet werden.";
    private protected string zz_bt_06 = "Die für die Umsatzsteuer-Abrechnungs- und -Meldezwecke verwendete Währung, die im Land des Verkäufers gültig ist oder verlangt wird. Anmerkung: Zu Verwenden in Kombination mit Invoice_total_VAT_amount_in_accounting_currency-BT-111;, wenn die Umsatzsteuerabrechnungswährung von der Rechnungswährung abweicht. Die gültigen Währungen sind bei der ISO 4217 «Codes for the representation of currencies and funds» registriert. Nur die Alpha-3-Darstellung darf verwendet werden.";

    private protected string zz_bt_07 = "Das Datum, zu dem die Umsatzsteuer für den Verkäufer und für den Erwerber abrechnungsrelevant wird. Die Anwendung von BT-7 und 8 schließen sich gegenseitig aus.";
    private protected string zz_bt_08 = "Ein Code für den Zeitpunkt, an dem die Umsatzsteuer für den Erwerber und den Verkäufer in der Buchführung nachzuweisen ist. Folgende Codes aus der Codeliste UNTDID 2005 werden verwendet: xxx Das Informationselement Value_added_tax_point_date_code-BT-8; wird verwendet, wenn das Informationselement Value_added_tax_point_date-BT-7; zum Zeitpunkt der Rechnungsstellung noch nicht bekannt ist.Die Anwendung von BT-7 und 8 schließen sich gegenseitig aus.";

    private protected string zz_bt_09 = "Das Fälligkeitsdatum des Rechnungsbetrages.";

    private protected string zz_bt_10 = "Ein vom Erwerber zugewiesener und für interne Lenkungszwecke benutzter Bezeichner. Anmerkung: Im Rahmen des Steuerungsprojekts eRechnung ist mit der so genannten Leitweg-ID eine Zuordnungsmöglichkeit entwickelt worden, deren verbindliche Nutzung von Bund und mehreren Ländern vorgegeben wird. Die Leitweg-ID ist prinzipiell für Bund, Länder und Kommunen einsetzbar. Für die Darstellung der Leitweg-ID wird das in XRechnung verpflichtende Feld Buyer Reference benutzt. Länder und Kommunen, die ihren Rechnungsstellern abweichend von der Leitweg-ID eigene Zuordnungsmuster mitteilen, können diese statt der Leitweg-ID im Feld Buyer Reference verwenden. Hinweis: Es existiert eine Handreichung zur Bildung der Leitweg-ID, die über die KoSIT zu erhalten ist (siehe Website XRechnung bzw. FAQ-Liste).";
    private protected string zz_bt_11 = "Die Kennung eines Projektes, auf das sich die Rechnung bezieht.";
    private protected string zz_bt_12 = "Eine eindeutige Bezeichnung des Vertrages (z. B. Vertragsnummer).";
    private protected string zz_bt_13 = "Eine vom Erwerber ausgegebene Kennung für eine referenzierte Bestellung.";
    private protected string zz_bt_14 = "Eine vom Verkäufer ausgegebene Kennung für einen referenzierten  Auftrag.";
    private protected string zz_bt_15 = "Eine Kennung für eine referenzierte Empfangsbestätigung.";
    private protected string zz_bt_16 = "Eine Kennung für eine referenzierte Versandanzeige.";
    private protected string zz_bt_17 = "Die Kennung der Ausschreibung oder des Loses auf die/das sich die Rechnung  bezieht.";
    private protected string zz_bt_18 = "Eine vom Verkäufer angegebene Kennung für ein Objekt, auf das sich die Rechnung bezieht (z. B. Zählernummer, Telefonnummer, Kfz-Kennzeichen, versicherte Person, Abonnement-Nummer, Rufnummer).";
    private protected string zz_bt_19 = "Ein Textwert, der angibt, an welcher Stelle die betreffenden Daten in den Finanzkonten des Erwerbers zu buchen sind.";
    private protected string zz_bt_20 = "Eine Textbeschreibung der Zahlungsbedingungen, die für den fälligen Zahlungsbetrag gelten (einschließlich Beschreibung möglicher Skontobedingungen).\r\nDieses Informationselement kann mehrere Zeilen und mehrere Angaben zu Zahlungsbedingungen beinhalten und sowohl unstrukturierten als strukturierten Text enthalten.r\nDer unstrukturierte Text darf dabei keine # enthalten.r\nWerden Informationen zur Gewährung von Skonto angegeben, sind sie wie folgt darzustellen:r\nAnzugeben ist im ersten Segment «SKONTO»,r\nim zweiten «TAGE=n»,r\nim dritten «PROZENT=n».r\nProzentzahlen sind ohne Vorzeichen sowie mit Punkt getrennt von zwei Nachkommastellen anzugeben.Liegt dem zu berechnenden Betrag nicht BT-115, «fälliger Betrag» zugrunde, sondern nur ein Teil des fälligen Betrags der Rechnung, ist der Grundwert zur Berechnung von Skonto als viertes Segment «BASISBETRAG= n» gemäß dem semantischen Datentypen Amount anzugeben. Jeder Eintrag beginnt mit einer #, die Segmente sind mit einer # getrennt und eine Zeile schließt mit einer # ab. Am Ende einer vollständigen Skontoangabe muss ein XML-konformer Zeilenumbruch folgen. Beispiele mit drei Segmenten je Zeile: #SKONTO#TAGE=14#PROZENT=2.25# #SKONTO#TAGE=28#PROZENT=1.00#r\nBeispiele mit vier Segmenten je Zeile (die Gewährung von Skonto bezieht sich nur auf einen Teilbetrag der Rechnung (z. B. Material) und der Grundwert zur Berechnung des Skonto muss mit angegeben werden):r\n#SKONTO#TAGE=14#PROZENT=2.25#BASISBETRAG=357.93# #SKONTO#TAGE=28#PROZENT=1.00#BASISBETRAG=357.93#r\nAlle Angaben zur Gewährung von Skonto müssen in Großbuchstaben gemacht werden.r\nZusätzliches Whitespace (Leerzeichen, Tabulatoren oder Zeilenumbrüche) ist nicht zulässig.r\nAndere Zeichen oder Texte als in den oberen Beispielen genannt sind nicht zulässig.";

    // Gruppen folgen weiter unten
    private protected string zz_bg_02 = "Eine Gruppe von Informationselementen, die Informationen über den Geschäftsprozess und für die Rechnung geltende Regeln liefern.";
    private protected string zz_bg_04 = "Eine Gruppe von Informationselementen, die Informationen über den Verkäufer liefern.";
    private protected string zz_bg_07 = "Eine Gruppe von Informationselementen, die Informationen über den Erwerber liefern.";
    private protected string zz_bg_10 = "Eine Gruppe von Informationselementen, die Informationen über den Zahlungsempfänger liefern. Die Gruppe wird genutzt, wenn der Zahlungsempfänger nicht mit dem Verkäufer identisch ist.";
    private protected string zz_bg_11 = "Eine Gruppe von Informationselementen, die Informationen über den Steuervertreter des Verkäufers liefern.";
    private protected string zz_bg_13 = "Eine Gruppe von Informationselementen, die Informationen darüber liefern, wo und wann die in Rechnung gestellten Waren und Dienstleistungen geliefert bzw. erbracht werden.";
    private protected string zz_bg_16 = "Eine Gruppe von Informationselementen, die Informationen darüber liefern, wie die Zahlung erfolgen soll.";
    private protected string zz_bg_22 = "Eine Gruppe von Informationselementen, die die monetären Gesamtbeträge der Rechnung liefern.";

    /// <summary>
    /// Description texts for the repeatable groups (0..n or 1..n), which the class holds as lists
    /// further down. The groups above them are held as single objects.
    /// </summary>
    private protected string zz_bg_01 = "Eine Gruppe von Informationselementen für rechnungsrelevante Erläuterungen mit Hinweisen auf den Rechnungsbetreff.";
    private protected string zz_bg_03 = "Eine Gruppe von Informationselementen, die Informationen über eine vorausgegangene Rechnung liefern, die berichtigt oder gutgeschrieben werden soll. Anmerkung: Das Informationselement ist zu verwenden, wenn eine vorangegangene Rechnung korrigiert wird, eine Abschlussrechnung auf vorangegangene Teilrechnungen Bezug nimmt oder eine Abschlussrechnung auf vorangegangene Vorauszahlungsrechnungen Bezug nimmt.";
    private protected string zz_bg_20 = "Eine Gruppe von Informationselementen, die Informationen über Nachlässe liefern, die für die Rechnung als Ganzes gelten. Anmerkung: Abzüge, wie z. B. einbehaltene Steuern, können auch in dieser Gruppe ausgewiesen werden.";
    private protected string zz_bg_21 = "Eine Gruppe von Informationselementen, die Informationen über Kosten, Zuschläge, und Steuern- ausgenommen die Umsatzsteuer- enthalten, die für die Rechnung als Ganzes gelten.";
    private protected string zz_bg_23 = "Eine Gruppe von Informationselementen, die Informationen über die Umsatzsteueraufschlüsselung in verschiedene Kategorien liefern.";
    private protected string zz_bg_24 = "Eine Gruppe von Informationselementen mit Informationen über rechnungsbegründende Unterlagen, die Belege für die in der Rechnung gestellten Ansprüche enthalten. Dateinamen rechnungsbegründender Unterlagen müssen innerhalb einer Rechnung eindeutig sein (nicht case-sensitiv). Die Dateinamenserweiterung (extension), in der meist der Typ der Datei angegeben wird, ist dabei Teil des Dateinamens und wird bei der Bestimmung der Eindeutigkeit einbezogen. Anmerkung: Die Gruppe kann verwendet werden, um auf eine dem Erwerber bekannte Dokumentennummer oder ein externes Dokument(referenziert über eine URL als separat herunterladbare Ressource) oder ein eingebettetes Dokument(wie z. B.ein Leistungsnachweis als pdf) zu referenzieren.Von der Möglichkeit der Trennung von Rechnung und rechnungsbegründenden Unterlagen kann insbesondere im Fall großer Anlagen oder sensibler Daten Gebrauch gemacht werden.";
    private protected string zz_bg_25 = "Eine Gruppe von Informationselementen, die Informationen über einzelne Rechnungspositionen liefern.";
    #endregion

    #region Variablen

    /// <summary>
    /// The owning invoice. It is set once in the constructor and handed unchanged to every
    /// single-group object, so all of them share one parent.
    /// </summary>
    internal cls_rechnung p_rechnung_02 { get; set; } = null;

    /// <summary>
    /// Builds a complete, empty invoice skeleton. No member is left null except the plain string
    /// terms and the ZUGFeRD-specific strings, which start as null from their initialisers.
    /// </summary>
    internal cls_BG_00_INVOICE(cls_rechnung l_rechnung_02)
    {
      // Each member is first set to null and then assigned. Only the second assignment has an
      // effect, so the order of these pairs does not matter.
      p_rechnung_02 = null;
      p_rechnung_02 = l_rechnung_02;

      invoice_number = null;
      // Each identifier gets its own cls_BG_99_IDENTIFIER instance and is given the owning class
      // name and its own property name as strings. The two identifiers therefore never share an
      // object.
      invoice_number = new cls_BG_99_IDENTIFIER("cls_BG_00_INVOICE", "invoice_number", 0);

      invoiced_object_identifier = null;
      invoiced_object_identifier = new cls_BG_99_IDENTIFIER("cls_BG_00_INVOICE", "invoiced_object_identifier", 0);


      BG_02_PROCESS_CONTROL = null;
      BG_02_PROCESS_CONTROL = new cls_BG_02_PROCESS_CONTROL(l_rechnung_02);

      BG_04_SELLER = null;
      BG_04_SELLER = new cls_BG_04_SELLER(l_rechnung_02);

      BG_07_BUYER = null;
      BG_07_BUYER = new cls_BG_07_BUYER(l_rechnung_02);

      BG_10_PAYEE = null;
      BG_10_PAYEE = new cls_BG_10_PAYEE(l_rechnung_02);

      BG_11_SELLER_TAX_REPRESENTATIVE_PARTY = null;
      BG_11_SELLER_TAX_REPRESENTATIVE_PARTY = new cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY(l_rechnung_02);

      BG_11_INVOICEE = null;
      BG_11_INVOICEE = new cls_BG_11_INVOICEE(l_rechnung_02);

      BG_13_DELIVERY_INFORMATION = null;
      BG_13_DELIVERY_INFORMATION = new cls_BG_13_DELIVERY_INFORMATION(l_rechnung_02);

      BG_16_PAYMENT_INSTRUCTION = null;
      BG_16_PAYMENT_INSTRUCTION = new cls_BG_16_PAYMENT_INSTRUCTIONS(l_rechnung_02);

      BG_22_DOCUMENT_TOTALS = null;
      BG_22_DOCUMENT_TOTALS = new cls_BG_22_DOCUMENT_TOTALS(l_rechnung_02);

      p_liste_BG_01_INVOICE_NOTES = null;
      // All repeatable groups start as new, empty lists, not null. Code that counts or iterates
      // them right after construction therefore sees zero entries rather than a null reference.
      p_liste_BG_01_INVOICE_NOTES = new List<cls_BG_01_INVOICE_NOTE>();

      p_liste_BG_03_PRECEDING_INVOICE_REFERENCE = null;
      p_liste_BG_03_PRECEDING_INVOICE_REFERENCE = new List<cls_BG_03_PRECEDING_INVOICE_REFERENCE>();

      p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES = null;
      p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES = new List<cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES>();

      p_liste_BG_21_DOCUMENT_LEVEL_CHARGES = null;
      p_liste_BG_21_DOCUMENT_LEVEL_CHARGES = new List<cls_BG_21_DOCUMENT_LEVEL_CHARGES>();

      p_liste_BG_23_VAT_BREAKDOWNS = null;
      p_liste_BG_23_VAT_BREAKDOWNS = new List<cls_BG_23_VAT_BREAKDOWN>();

      p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = null;
      p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = new List<cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS>();

      p_liste_BG_25_INVOICE_LINES = null;
      // Invoice lines use the project's own collection type instead of List<>, built with the
      // argument 1. Anything added here goes through that type's methods.
      p_liste_BG_25_INVOICE_LINES = new cls_liste_BG25_INVOICE_LINE<cls_BG_25_INVOICE_LINE>(1);

      p_liste_BG_99_THIRD_PARTY_PAYMENTS = null;
      p_liste_BG_99_THIRD_PARTY_PAYMENTS = new List<cls_BG_99_THIRD_PARTY_PAYMENT>();
      // Set explicitly so that every new instance starts marked as not yet analysed, whatever the
      // initialiser says.
      p_wurde_analysiert = false;
    }

    #region BT-01 invoice_number REQ

    /// <summary>
    /// BT-1 is held as an identifier object, created in the constructor, rather than as a plain
    /// string.
    /// </summary>
    public cls_BG_99_IDENTIFIER invoice_number { get; set; } = null;
    #endregion

    #region BT-02 invoice_issue_date REQ FORMAT(YYYYMMDD)
    private string pr_invoice_issue_date = null;

    /// <summary>
    /// BT-2. The getter returns the normalised form produced by cls_typ_date, which may differ from
    /// what was assigned.
    /// </summary>
    public string invoice_issue_date
    {
      get
      {
        return pr_invoice_issue_date;
      }
      set
      {
        cls_typ_date l_dat = null;
        // The incoming string is wrapped in cls_typ_date. That object supplies both the string
        // kept here (p_value) and the DateTime kept in bits_invoice_issue_date_date (p_datetime).
        l_dat = new cls_typ_date(value);
        value = l_dat.p_value;
        pr_invoice_issue_date = l_dat.p_value;
        // Writing both values in one setter keeps the string and the DateTime consistent.
        // Assigning pr_invoice_issue_date directly would leave the DateTime at its previous value
        // or at DateTime.MinValue.
        bits_invoice_issue_date_date = l_dat.p_datetime;
      }

    }

    /// <summary>
    /// Hides the backing field in the debugger's variable view, so only the
    /// bits_invoice_issue_date_date property is shown for this value.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    DateTime pr_bits_invoice_issue_date_date = DateTime.MinValue;
    /// <summary>
    /// Typed companion of BT-2. It is DateTime.MinValue until invoice_issue_date has been set, and
    /// it can also be written directly.
    /// </summary>
    internal System.DateTime bits_invoice_issue_date_date { get => pr_bits_invoice_issue_date_date; set=>pr_bits_invoice_issue_date_date=value; }
    #endregion

    #region BT-03 invoice_type_code REQ Code aus UNTDID 1001
    private string pr_invoice_type_code = null;

    /// <summary>
    /// BT-3. Accepts a bare code, a code wrapped in text with parentheses, or an enum name. It
    /// stores the extracted code, or "Unknown" when no InvoiceType matches.
    /// </summary>
    public string invoice_type_code
    {
      get
      {
        return pr_invoice_type_code;
      }
      set
      {
        pr_invoice_type_code = value;
        // Resets the typed value before parsing. Each assignment therefore starts from Unknown,
        // and nothing carries over from an earlier value.
        bits_invoice_type = InvoiceType.Unknown;

        // When both "(" and ")" occur, only the text from after the first "(" up to the next ")"
        // is kept. Example: "Rechnung (380)" gives the rest "380)", the index of ")" is 3, and
        // Substring(0, 3) yields "380", which becomes the stored code.
        if (value.Contains("("))
        {
          if (value.Contains(")"))
          {
            int l_index = value.IndexOf("(");
            l_index += 1;
            string l_rest = value.Substring(l_index);
            // (gibt es in dem Sting ") was dann der Index ist
            l_index = l_rest.IndexOf(")");
            // Cuts the remainder at its first ")", leaving just the text that was inside the
            // parentheses.
            l_rest = l_rest.Substring(0, l_index);
            value = l_rest;
            pr_invoice_type_code = value;
          }
        }


        Int32 l_test = 0;
        bool l_ok = false;
        l_ok = false;
        // A numeric code takes the integer path. Any other text, including an extracted name, is
        // matched against the InvoiceType names instead.
        l_ok = Int32.TryParse(value, out l_test);
        if (l_ok)
        {
          bits_invoice_type_int = 0;
          bits_invoice_type_int = l_test;
          // Numeric codes go through cls_enum_code.p_f_int_in_invoice_typ, and the raw integer is
          // also kept in bits_invoice_type_int.
          bits_invoice_type = cls_enum_code.p_f_int_in_invoice_typ(l_test);
        }
        else
        {
          // Non-numeric text is matched by name against InvoiceType, with Unknown as the result
          // when nothing matches.
          bits_invoice_type = cls_enum_code.p_f_text_in_enum<InvoiceType>(value, InvoiceType.Unknown);
        }

        // When neither path produced a known type, the stored string is replaced by "Unknown". The
        // getter then no longer returns the assigned text.
        if (bits_invoice_type == InvoiceType.Unknown)
        {
          pr_invoice_type_code = "Unknown";
        }
      }
    }
    /// <summary>
    /// Raw integer of the last numeric type code. It is written only on the numeric path, and it is
    /// 0 before any numeric code has been set.
    /// </summary>
    internal Int32 bits_invoice_type_int { get; set; } = 0;
    /// <summary>
    /// Typed BT-3 value from the ZUGFeRD InvoiceType enum. It is derived only by the
    /// invoice_type_code setter.
    /// </summary>
    internal InvoiceType bits_invoice_type { get; set; } = InvoiceType.Unknown;
    #endregion

    #region BT-05 invoice_currency_code REQ Code ISOxxxClassCode NUTS_1_CODE BT_05_CODE(3)
    private string pr_invoice_currency_code = null;

    /// <summary>
    /// BT-5. Unlike invoice_type_code, the raw string is always kept as given, even when no
    /// CurrencyCodes value matches it.
    /// </summary>
    public string invoice_currency_code
    {
      get
      {
        return pr_invoice_currency_code;
      }
      set
      {
        pr_invoice_currency_code = value;
        // Resets to Unknown first, so an unmatched value cannot leave the previous currency in the
        // typed field.
        bits_invoice_currency_code = CurrencyCodes.Unknown;
        Int32 l_test = 0;

        bool l_ok = false;
        l_ok = false;
        // Integer input is mapped by value to CurrencyCodes through cls_enum_code.p_f_int_in_enum.
        // Anything else is matched by name, so an alphabetic code like "EUR" takes the text path.
        l_ok = Int32.TryParse(value, out l_test);
        if (l_ok)
        {
          bits_invoice_currency_code_int = 0;
          bits_invoice_currency_code_int = l_test;
          bits_invoice_currency_code = cls_enum_code.p_f_int_in_enum<CurrencyCodes>(bits_invoice_currency_code_int, CurrencyCodes.Unknown);
        }
        else
        {
          // Text lookup in CurrencyCodes by name, which falls back to Unknown when no name
          // matches.
          bits_invoice_currency_code = cls_enum_code.p_f_text_in_enum<CurrencyCodes>(value, CurrencyCodes.Unknown);
        }		
      }
    }
    /// <summary>
    /// Raw integer of the last numeric BT-5 input, or 0 if the input has only ever been text.
    /// </summary>
    internal Int32 bits_invoice_currency_code_int { get; set; } = 0;
    /// <summary>
    /// Typed BT-5 value, derived only by the invoice_currency_code setter.
    /// </summary>
    internal CurrencyCodes bits_invoice_currency_code { get; set; } = CurrencyCodes.Unknown;
    #endregion

    #region BT-06 vat_accounting_currency_code OPT FORMAT(ISO4217, 3)
    private string pr_vat_accounting_currency_code = null;

    /// <summary>
    /// BT-6 is parsed the same way as BT-5, into its own pair of bits_ members. It does not touch
    /// the BT-5 values.
    /// </summary>
    public string vat_accounting_currency_code
    {
      get
      {
        return pr_vat_accounting_currency_code;
      }
      set
      {
        pr_vat_accounting_currency_code = value;
        bits_vat_accounting_currency_code = CurrencyCodes.Unknown;

        Int32 l_test = 0;
        bool l_ok = false;
        l_ok = false;
        l_ok = Int32.TryParse(value, out l_test);
        if (l_ok)
        {
          bits_vat_accounting_currency_code_int = l_test;
          bits_vat_accounting_currency_code = cls_enum_code.p_f_int_in_enum<CurrencyCodes>(bits_vat_accounting_currency_code_int, CurrencyCodes.Unknown);
        }
        else
        {
          bits_vat_accounting_currency_code = cls_enum_code.p_f_text_in_enum<CurrencyCodes>(value, CurrencyCodes.Unknown);
        }			

      }
    }
    internal Int32 bits_vat_accounting_currency_code_int { get; set; } = 0;
    /// <summary>
    /// Typed BT-6 value. It stays Unknown until vat_accounting_currency_code is assigned.
    /// </summary>
    internal CurrencyCodes bits_vat_accounting_currency_code { get; set; } = CurrencyCodes.Unknown;
    #endregion

    #region BT-07 value_added_tax_point_date OPT FORMAT(YYYYMMDD)
    private string pr_value_added_tax_point_date = null;


    /// <summary>
    /// BT-7 is normalised through cls_typ_date just like BT-2. Per the BT-7 and BT-8 descriptions,
    /// these two terms are meant to be used one or the other, not both.
    /// </summary>
    public string value_added_tax_point_date
    {
      get
      {
        return pr_value_added_tax_point_date;
      }
      set
      {
        cls_typ_date l_dat = null;
        l_dat = new cls_typ_date(value);
        value = l_dat.p_value;
        pr_value_added_tax_point_date = l_dat.p_value;
        bits_value_added_tax_point_date_date = l_dat.p_datetime;
      }

    }
    /// <summary>
    /// Typed BT-7 companion, declared as a field rather than a property. It is written by the
    /// setter above and starts at DateTime.MinValue.
    /// </summary>
    internal System.DateTime bits_value_added_tax_point_date_date = DateTime.MinValue;
    #endregion

    #region BT-08 value_added_tax_point_date_code COND, if value_added_tax_point_date-BT-7; is not used
    private string pr_value_added_tax_point_date_code = null;

    /// <summary>
    /// BT-8 is stored verbatim. No code check or link to BT-7 is made in this setter.
    /// </summary>
    public string value_added_tax_point_date_code
    {
      get
      {
        return pr_value_added_tax_point_date_code;
      }
      set
      {
        pr_value_added_tax_point_date_code = value;
      }
    }
    #endregion

    #region BT-09 payment_due_date OPT FORMAT(YYYYMMDD) COUNT(SEPA)
    private string pr_payment_due_date = null;

    /// <summary>
    /// BT-9 follows the same cls_typ_date pattern as BT-2, keeping the normalised string and its
    /// DateTime together.
    /// </summary>
    public string payment_due_date
    {
      get
      {
        return pr_payment_due_date;
      }
      set
      {
        cls_typ_date l_dat = null;
        l_dat = new cls_typ_date(value);
        value = l_dat.p_value;
        pr_payment_due_date = l_dat.p_value;
        bits_payment_due_date_date = l_dat.p_datetime;
      }

    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    DateTime pr_bits_payment_due_date_date = DateTime.MinValue;
    /// <summary>
    /// Typed BT-9 due date. It is DateTime.MinValue until payment_due_date has been set.
    /// </summary>
    internal System.DateTime bits_payment_due_date_date { get => pr_bits_payment_due_date_date; set=>pr_bits_payment_due_date_date=value; }
    #endregion

    #region BT-10 buyer_reference OPT SEPA COUNT(SEPA)
    private string pr_buyer_reference = null;

    /// <summary>
    /// BT-10 through BT-19 (apart from BT-18) are plain pass-through strings. Their setters store
    /// whatever is assigned, including null, with no trimming or format check.
    /// </summary>
    public string buyer_reference
    {
      get
      {
        return pr_buyer_reference;
      }
      set
      {
        pr_buyer_reference = value;
      }
    }
    #endregion

    #region BT-11 project_reference OPT
    private string pr_project_reference = null;

    public string project_reference
    {
      get
      {
        return pr_project_reference;
      }
      set
      {
        pr_project_reference = value;
      }
    }
    #endregion

    #region BT-12 contract_reference OPT
    private string pr_contract_reference = null;

    public string contract_reference
    {
      get
      {
        return pr_contract_reference;
      }
      set
      {
        pr_contract_reference = value;
      }
    }
    #endregion

    #region BT-13 purchase_order_reference OPT
    private string pr_purchase_order_reference = null;

    public string purchase_order_reference
    {
      get
      {
        return pr_purchase_order_reference;
      }
      set
      {
        pr_purchase_order_reference = value;
      }
    }
    #endregion

    #region BT-14 sales_order_reference OPT
    private string pr_sales_order_reference = null;

    public string sales_order_reference
    {
      get
      {
        return pr_sales_order_reference;
      }
      set
      {
        pr_sales_order_reference = value;
      }
    }
    #endregion

    #region BT-15 receiving_advice_reference OPT
    private string pr_receiving_advice_reference = null;

    public string receiving_advice_reference
    {
      get
      {
        return pr_receiving_advice_reference;
      }
      set
      {
        pr_receiving_advice_reference = value;
      }
    }
    #endregion

    #region BT-16 despatch_advice_reference OPT
    private string pr_despatch_advice_reference = null;

    public string despatch_advice_reference
    {
      get
      {
        return pr_despatch_advice_reference;
      }
      set
      {
        pr_despatch_advice_reference = value;
      }
    }
    #endregion

    #region BT-17 tender_or_lot_reference OPT
    private string pr_tender_or_lot_reference = null;

    public string tender_or_lot_reference
    {
      get
      {
        return pr_tender_or_lot_reference;
      }
      set
      {
        pr_tender_or_lot_reference = value;
      }
    }
    #endregion

    #region BT-18 invoiced_object_identifier OPT
    /// <summary>
    /// BT-18 is an identifier object like BT-1, built in the constructor, so callers fill its
    /// members instead of assigning a string.
    /// </summary>
    public cls_BG_99_IDENTIFIER invoiced_object_identifier { get; set; } = null;
    #endregion

    #region BT-19 buyer_accounting_reference OPT
    private string pr_buyer_accounting_reference = null;


    public string buyer_accounting_reference
    {
      get
      {
        return pr_buyer_accounting_reference;
      }
      set
      {
        pr_buyer_accounting_reference = value;
      }
    }

    #endregion

    #region BT-20 payment_terms OPT SEPA COUNT(SEPA)
    private string pr_payment_terms = null;

    /// <summary>
    /// BT-20 is stored as given. The discount-line format described in zz_bt_20 is not checked or
    /// parsed by this setter.
    /// </summary>
    public string payment_terms
    {
      get
      {
        return pr_payment_terms;
      }
      set
      {
        pr_payment_terms = value;
      }
    }
    #endregion

    #endregion

    #region BG-02 BG_02_PROCESS_CONTROL 01..01 Geschäftsprozess und für die Rechnung geltende Regeln.
    /// <summary>
    /// BG-2 is a public field, while the other single groups are properties. Code that reflects
    /// over properties only will not see it.
    /// </summary>
    public cls_BG_02_PROCESS_CONTROL BG_02_PROCESS_CONTROL = null;
    #endregion

    #region BG-04 BG_04_SELLER REQ 1..01 INFO
    public cls_BG_04_SELLER BG_04_SELLER { get; set; } = null;
    #endregion

    #region BG-07 BG_07_BUYER REQ 1..01 INFO
    public cls_BG_07_BUYER BG_07_BUYER { get; set; } = null;
    #endregion

    #region BG-10 BG_10_PAYEE OPT 0..01 Zahlungsempfänger
    public cls_BG_10_PAYEE BG_10_PAYEE { get; set; } = null;
    #endregion

    #region BG-11 BG_11_SELLER_TAX_REPRESENTATIVE_PARTY OPT 0..01 Steuervertreter
    public cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY BG_11_SELLER_TAX_REPRESENTATIVE_PARTY { get; set; } = null;
    #endregion

    #region BG-11 BG_11_INVOICEE OPT 0..01
    public cls_BG_11_INVOICEE BG_11_INVOICEE { get; set; } = null;
    #endregion

    #region BG-13 BG_13_DELIVERY_INFORMATION OPT COUNT(ALLOWANCE) 
    public cls_BG_13_DELIVERY_INFORMATION BG_13_DELIVERY_INFORMATION { get; set; } = null;
    #endregion

    #region BG-16 BG_16_PAYMENT_INSTRUCTION COND, wenn BT-90 oder BT-91 verwendet wird, ansonsten OPT
    /// <summary>
    /// BG-16 is internal, unlike the other groups, so it can be reached only from within this
    /// assembly.
    /// </summary>
    internal cls_BG_16_PAYMENT_INSTRUCTIONS BG_16_PAYMENT_INSTRUCTION { get; set; } = null;
    #endregion

    #region BG-22 BG_22_DOCUMENT_TOTALS REQ 1..1 INFO
    public cls_BG_22_DOCUMENT_TOTALS BG_22_DOCUMENT_TOTALS { get; set; } = null;
    #endregion

    #region BG-01 BG_01_INVOICE_NOTE OPT 0..n Invoice note FORMAT(Free Text)
    private List<cls_BG_01_INVOICE_NOTE> pr_liste_BG_01_INVOICE_NOTES = null;
    /// <summary>
    /// The setter replaces the whole list object created in the constructor. Any references held to
    /// the old list no longer reflect this invoice.
    /// </summary>
    public List<cls_BG_01_INVOICE_NOTE> p_liste_BG_01_INVOICE_NOTES
    {
      get
      {
        return pr_liste_BG_01_INVOICE_NOTES;
      }

      set
      {
        pr_liste_BG_01_INVOICE_NOTES = value;
      }
    }
    #endregion

    #region BG-03 BG_03_PRECEDING_INVOICE_REFERENCE OPT 0..n INVOICE + CREDITNOTE 
    private List<cls_BG_03_PRECEDING_INVOICE_REFERENCE> pr_liste_BG_03_PRECEDING_INVOICE_REFERENCE = null;
    public List<cls_BG_03_PRECEDING_INVOICE_REFERENCE> p_liste_BG_03_PRECEDING_INVOICE_REFERENCE
    {
      get
      {
        return pr_liste_BG_03_PRECEDING_INVOICE_REFERENCE;
      }
      set
      {
        pr_liste_BG_03_PRECEDING_INVOICE_REFERENCE = value;
      }
    }
    #endregion

    #region BG-20 BG_20_DOCUMENT_LEVEL_ALLOWANCES OPT 0..n COUNT(ALLOWANCE)
    private List<cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES> pr_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES = null;
    public List<cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES> p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES
    {
      get
      {
        return pr_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES;
      }
      set
      {
        pr_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES = value;
      }
    }
    #endregion

    #region BG-21 BG_21_DOCUMENT_LEVEL_CHARGES OPT 0..n COUNT(CHARGE)
    private List<cls_BG_21_DOCUMENT_LEVEL_CHARGES> pr_liste_BG_21_DOCUMENT_LEVEL_CHARGES = null;

    public List<cls_BG_21_DOCUMENT_LEVEL_CHARGES> p_liste_BG_21_DOCUMENT_LEVEL_CHARGES
    {
      get
      {
        return pr_liste_BG_21_DOCUMENT_LEVEL_CHARGES;
      }
      set
      {
        pr_liste_BG_21_DOCUMENT_LEVEL_CHARGES = value;
      }
    }
    #endregion

    #region BG-23 BG_23_VAT_BREAKDOWN REQ 1..n INFO
    private List<cls_BG_23_VAT_BREAKDOWN> pr_liste_BG_23_VAT_BREAKDOWNS = null;
    /// <summary>
    /// BG-23 starts empty even though its region marks it 1..n, so at least one entry has to be
    /// added after construction.
    /// </summary>
    public List<cls_BG_23_VAT_BREAKDOWN> p_liste_BG_23_VAT_BREAKDOWNS
    {
      get
      {
        return pr_liste_BG_23_VAT_BREAKDOWNS;
      }
      set
      {
        pr_liste_BG_23_VAT_BREAKDOWNS = value;
      }
    }
    #endregion

    #region BG-24 BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS OPT 0..n Zusätzliche unterstützende Dokumente
    private List<cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS> pr_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = null;
    public List<cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS> p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS
    {
      get
      {
        return pr_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS;
      }
      set
      {
        pr_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = value;
      }
    }
    #endregion

    #region BG-25 BG_25_INVOICE_LINE REQ 1..n INFO
    private cls_liste_BG25_INVOICE_LINE<cls_BG_25_INVOICE_LINE> pr_liste_BG_25_INVOICE_LINES = null;

    /// <summary>
    /// BG-25 uses the project's own collection type. Replacing it through the setter swaps out the
    /// instance created in the constructor with the argument 1.
    /// </summary>
    public cls_liste_BG25_INVOICE_LINE<cls_BG_25_INVOICE_LINE> p_liste_BG_25_INVOICE_LINES
    {
      get
      {
        return pr_liste_BG_25_INVOICE_LINES;
      }
      set
      {
        pr_liste_BG_25_INVOICE_LINES = value;
      }
    }
    #endregion

    #region BG-99 BG_99_THIRD_PARTY_PAYMENT OPT 0..n SEGMENT/ZAHLBED/2/RFF+CTS
    private List<cls_BG_99_THIRD_PARTY_PAYMENT> pr_liste_BG_99_THIRD_PARTY_PAYMENTS = null;
    /// <summary>
    /// Extra group, numbered BG-99, for third-party payments. It is kept as a list like the other
    /// repeatable groups.
    /// </summary>
    public List<cls_BG_99_THIRD_PARTY_PAYMENT> p_liste_BG_99_THIRD_PARTY_PAYMENTS
    {
      get
      {
        return pr_liste_BG_99_THIRD_PARTY_PAYMENTS;
      }
      set
      {
        pr_liste_BG_99_THIRD_PARTY_PAYMENTS = value;
      }
    }

    #endregion

    #region Zugferd spezifisch
    #region zgf_name OPT
    private string pr_zgf_name = null;

    /// <summary>
    /// The ZUGFeRD-specific terms from here on are plain strings with no parsing and no typed
    /// companions. They start as null and are not touched by the constructor.
    /// </summary>
    public string zgf_name
    {
      get
      {
        return pr_zgf_name;
      }
      set
      {
        pr_zgf_name = value;
      }
    }
    #endregion

    #region zgf_specified_procuring_project OPT
    private string pr_zgf_specified_procuring_project = null;

    public string zgf_specified_procuring_project
    {
      get
      {
        return pr_zgf_specified_procuring_project;
      }
      set
      {
        pr_zgf_specified_procuring_project = value;
      }
    }
    #endregion

    #region zgf_seller_order_ref_doc OPT
    private string pr_zgf_seller_order_ref_doc = null;

    public string zgf_seller_order_ref_doc
    {
      get
      {
        return pr_zgf_seller_order_ref_doc;
      }
      set
      {
        pr_zgf_seller_order_ref_doc = value;
      }
    }
    #endregion

    #region zgf_payment_terms_description OPT
    private string pr_zgf_payment_terms_description = null;

    public string zgf_payment_terms_description
    {
      get
      {
        return pr_zgf_payment_terms_description;
      }
      set
      {
        pr_zgf_payment_terms_description = value;
      }
    }
    #endregion

    #region zgf_pay_trms_trad_pay_disc_trms OPT 0..1 Ermäßigtes Entgelt
    private string pr_zgf_pay_trms_trad_pay_disc_trms = null;

    /// <summary>
    /// Discount-terms fields: this one, the basis period and the calculation percent are kept as
    /// separate raw strings. No setter converts or cross-checks them against each other or against
    /// payment_terms.
    /// </summary>
    public string zgf_pay_trms_trad_pay_disc_trms
    {
      get
      {
        return pr_zgf_pay_trms_trad_pay_disc_trms;
      }
      set
      {
        pr_zgf_pay_trms_trad_pay_disc_trms = value;
      }
    }
    #endregion

    #region zgf_pay_trms_bas_period_meas OPT 0..1
    private string pr_zgf_pay_trms_bas_period_meas = null;

    public string zgf_pay_trms_bas_period_meas
    {
      get
      {
        return pr_zgf_pay_trms_bas_period_meas;
      }
      set
      {
        pr_zgf_pay_trms_bas_period_meas = value;
      }
    }
    #endregion

    #region zgf_pay_trms_calc_percent OPT 0..1 Nachlassprozent  
    private string pr_zgf_pay_trms_calc_percent = null;

    public string zgf_pay_trms_calc_percent
    {
      get
      {
        return pr_zgf_pay_trms_calc_percent;
      }
      set
      {
        pr_zgf_pay_trms_calc_percent = value;
      }
    }
    #endregion
    #endregion

    #region BITS-Variablen
    /// <summary>
    /// Nullable identifier that starts at 0 rather than null, so a null check alone does not show
    /// whether an id was ever assigned.
    /// </summary>
    internal long? p_invoice_id { get; set; } = 0;
    /// <summary>
    /// Analysis flag. Besides its initialiser, it is reset to false by the constructor, and nothing
    /// shown in this class sets it to true.
    /// </summary>
    internal bool p_wurde_analysiert { get; set; } = false;

    #endregion
  }


}
