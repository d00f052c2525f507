/*
 * Holds the VAT details of one invoice line (category code, rate, tax type code and exemption
 * reason) and fills them from an XML node. p_f_analysieren flattens the node into a list and takes
 * each value only while its field is still empty. It assigns each value through the property
 * setters, which also derive the enum and decimal forms. The category setter can switch on the
 * reverse-charge flag of the shared invoice object. Each value taken is logged through
 * cls_code_spez.p_v_listen_eintrag with its BT number and the caller's l_index, and the result is
 * true only when a VAT rate was found.
 */
using System;
using System.Collections.Generic;
using System.Xml;



namespace pelronor
{
#pragma warning disable

  class cls_BG_30_INVOICE_LINE_VAT_INFORMATION
  {


    #region params - übergebene Parameter bzw. Properties

    /// <summary>
    /// Invoice being read. The category setter writes into it, so it must be set before
    /// item_vat_category_code is assigned.
    /// </summary>
    private cls_rechnung pr_rechnung_02 { get; set; } = null;
    private cls_BG_25_INVOICE_LINE pr_parent { get; set; } = null;

    #endregion  // params - übergebene Parameter bzw. Properties



    #region dto - to be moved

    private string pr_item_vat_category_code = null;
    protected string zz_bt_151 = "Der Code der für den in Rechnung gestellten Posten geltenden Umsatzsteuerkategorie. Anmerkung: Folgende Codes aus der Codeliste UNTDID 5305 müssen verwendet werden:";

    public string item_vat_category_code
    {
      get { return pr_item_vat_category_code; }
      // Stores the raw text, then maps it onto TaxCategoryCodes. A text that parses as int goes
      // through p_f_int_in_enum and any other text through p_f_text_in_enum, each with 0 as second
      // argument. bits_item_vat_category_code_int is only updated on the numeric path and
      // otherwise keeps its previous value.
      set
      {
        pr_item_vat_category_code = value;

        bits_item_vat_category_code_en = 0;

        int wert_int = 0;
        bool ist_int = false;
        ist_int = false;
        ist_int = int.TryParse(value, out wert_int);
        if (ist_int)
        {
          bits_item_vat_category_code_int = 0;
          bits_item_vat_category_code_int = wert_int;
          bits_item_vat_category_code_en = cls_enum_code.p_f_int_in_enum<s2industries.ZUGFeRD.TaxCategoryCodes>(bits_item_vat_category_code_int, 0);
        }
        else
        {
          bits_item_vat_category_code_en = cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.TaxCategoryCodes>(value, 0);
        }

        // A line in category AE turns on p_ist_reverse_charge for the whole invoice. Nothing in
        // this class turns it off again, so a later assignment of another code keeps the flag set.
        if (bits_item_vat_category_code_en == s2industries.ZUGFeRD.TaxCategoryCodes.AE)
        {
          pr_rechnung_02.p_ist_reverse_charge = true;
        }

      }
    }

    internal int bits_item_vat_category_code_int { get; set; } = 0;
    internal s2industries.ZUGFeRD.TaxCategoryCodes bits_item_vat_category_code_en = 0;

    private string pr_item_vat_rate = null;
    protected string zz_bt_152 = "Der für den in Rechnung gestellten Posten geltende und als Prozentsatz angegebene Umsatzsteuersatz. Anmerkung: Ein Umsatzsteuersatz von 0 Prozent wird für Kalkulationszwecke auch dann angewandt, wenn der Posten außerhalb der Reichweite der Umsatzsteuer ist.";

    public string item_vat_rate
    {
      get { return pr_item_vat_rate; }
      set
      {
        // The stored text is the version returned by p_f_zahl_text_korrigieren_fuer_bg_variable,
        // while the decimal is converted from the uncorrected input, with -1 as second argument to
        // the converter.
        string ls_wert = null;
        ls_wert = string.Empty;
        ls_wert = cls_konvertierung.p_f_zahl_text_korrigieren_fuer_bg_variable(value);
        pr_item_vat_rate = ls_wert;

        bits_item_vat_rate_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value, -1);

        cls_typ_percentage ltyp_percentage = null;
        ltyp_percentage = new cls_typ_percentage(value);
      }
    }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal decimal bits_item_vat_rate_dec { get; set; } = 0;

    private string pr_zgf_tax_type_code = null;

    public string zgf_tax_type_code
    {
      get { return pr_zgf_tax_type_code; }
      // Same pattern as the category setter, mapped onto TaxTypes: the integer path when the text
      // parses as int, the text path otherwise.
      set
      {
        pr_zgf_tax_type_code = value;

        bits_zgf_tax_type_code_en = 0;

        int wert_int = 0;
        bool ist_int = false;
        ist_int = false;
        ist_int = int.TryParse(value, out wert_int);
        if (ist_int)
        {
          bits_zgf_tax_type_code_int = 0;
          bits_zgf_tax_type_code_int = wert_int;
          bits_zgf_tax_type_code_en = cls_enum_code.p_f_int_in_enum<s2industries.ZUGFeRD.TaxTypes>(bits_zgf_tax_type_code_int, 0);
        }
        else
        {
          bits_zgf_tax_type_code_en = cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.TaxTypes>(value, 0);
        }
      }
    }

    internal int bits_zgf_tax_type_code_int { get; set; } = 0;
    internal s2industries.ZUGFeRD.TaxTypes bits_zgf_tax_type_code_en = 0;

    private string pr_zgf_exemption_reason = null;

    public string zgf_exemption_reason
    {
      get { return pr_zgf_exemption_reason; }
      set
      {
        pr_zgf_exemption_reason = value;
      }
    }

    /// <summary>
    /// Set to true as soon as the main loop of p_f_analysieren runs, whether or not anything was
    /// found. It stays false when the node was null or the stop flag was already raised.
    /// </summary>
    internal bool p_wurde_analysiert { get; set; } = false;

    #endregion dto - to be moved




    #region constructor / destructor

    /// <summary>
    /// Only keeps the invoice and the line it belongs to; no value field is filled until
    /// p_f_analysieren runs.
    /// </summary>
    internal cls_BG_30_INVOICE_LINE_VAT_INFORMATION(cls_rechnung l_rechnung_02, cls_BG_25_INVOICE_LINE l_parent)
    {

      pr_rechnung_02 = null;
      pr_rechnung_02 = l_rechnung_02;

      pr_parent = null;
      pr_parent = l_parent;

      p_wurde_analysiert = false;


    }

    #endregion  // constructor / destructor



    #region methods - to be moved

    /// <summary>
    /// l_index is used only as the index argument of the log entries written for each value.
    /// </summary>
    internal bool p_f_analysieren(XmlNode l_xml_node, int l_index)
    {
      cls_startwerte.p_v_default();

      List<XmlNode> l_liste = null;
      List<XmlNode> l_liste_filtered = null;
      int li_anzahl = 0;

      bool lb_ist_befuellt = false;

      #region doctor - wird path  gewählt
      lb_ist_befuellt = false;

      // Guard pass that runs once and raises the stop flag through cls_stop.p_f_err when the node
      // is null. The flag lives in cls_statics and is shared, so a stop raised before this call
      // also skips the analysis, and the method then returns false.
      int li_loop = 0;
      int li_durchlaeufe = 1;
      for (int ll_loop = 1; ll_loop <= 1; ll_loop++)
      {
        li_loop = li_loop + 1;

        if (l_xml_node == null)
        { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", li_loop)); }

        if (cls_statics.p_eigenschaften.p_stop)
        { break; }
      }

      if (cls_statics.p_eigenschaften.p_stop)
      { li_durchlaeufe = 0; }
      #endregion // doctor - wird path  gewählt


      // Runs once, or zero times when the guard left li_durchlaeufe at 0.
      for (int ll_loop = 1; ll_loop <= li_durchlaeufe; ll_loop++)
      {
        p_wurde_analysiert = true;

        l_liste = null;
        // Every lookup below searches this flat list built from l_xml_node. The lookups receive it
        // by ref, so each step can change what later steps find, and the order of the lookups
        // matters.
        l_liste = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

        if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
        {
        }
        else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
        {
        }


        l_liste_filtered = null;
        // Preferred source for the category is the first node containing "id" whose parent's local
        // name contains "taxcategory", compared in lower case. Any such match ends the loop, even
        // when the code was already set.
        l_liste_filtered = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste, "id", "");
        li_anzahl = 0;
        li_anzahl = l_liste_filtered.Count;
        if (li_anzahl > 0)
        {
          foreach (XmlNode l_node in l_liste_filtered)
          {
            if (!l_node.ParentNode.LocalName.ToLower().Contains("taxcategory"))
            {
              continue;
            }

            #region fix
            if (string.IsNullOrEmpty(item_vat_category_code))
            {
              item_vat_category_code = l_node.InnerText;
              cls_code_spez.p_v_listen_eintrag(151, l_index, "item_vat_category_code", item_vat_category_code, "id - taxcategory", false);
              // The matched node is handed with the list to p_v_xml_node_aus_liste_loeschen before
              // the broader "category" search below runs.
              cls_xml_code.p_v_xml_node_aus_liste_loeschen(item_vat_category_code, l_liste, l_node);
            }
            #endregion fix

            break;
          }
        }

        #region fix
        // Fallback when no taxcategory id produced a code: a text search for "category".
        if (string.IsNullOrEmpty(item_vat_category_code))
        {
          item_vat_category_code = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste, "category", true);
          cls_code_spez.p_v_listen_eintrag(151, l_index, "item_vat_category_code", item_vat_category_code, "category", false);
        }
        #endregion fix

        #region fix
        if (string.IsNullOrEmpty(item_vat_rate))
        {
          item_vat_rate = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste, "percent", true);
          cls_code_spez.p_v_listen_eintrag(152, l_index, "item_vat_rate", item_vat_rate, "percent", false);
        }
        #endregion fix

        #region fix - zgf_tax_type_code
        // The tax type code is tried under "typecode" first and only then under "taxscheme".
        if (string.IsNullOrEmpty(zgf_tax_type_code))
        {
          zgf_tax_type_code = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste, "typecode", true);
          cls_code_spez.p_v_listen_eintrag(151, l_index, "zgf_tax_type_code", zgf_tax_type_code, "typecode", false);
        }
        if (string.IsNullOrEmpty(zgf_tax_type_code))
        {
          zgf_tax_type_code = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste, "taxscheme", true);
          cls_code_spez.p_v_listen_eintrag(151, l_index, "zgf_tax_type_code", zgf_tax_type_code, "taxscheme", false);
        }

        #endregion fix - zgf_tax_type_code

        #region fix - zgf_exemption_reason
        if (string.IsNullOrEmpty(zgf_exemption_reason))
        {
          zgf_exemption_reason = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste, "exemptionreason", true);
          cls_code_spez.p_v_listen_eintrag(151, l_index, "zgf_exemption_reason", zgf_exemption_reason, "exemptionreason", false);
        }
        #endregion fix - zgf_exemption_reason




        // Only the rate decides the result, so a node with a category but no percent returns
        // false.
        if (!string.IsNullOrEmpty(item_vat_rate))
        {
          lb_ist_befuellt = true;
        }
      }

      #region angewandte Liste - Nodes - pop

      // Called even when the loop was skipped, in which case l_liste is still null here.
      cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste);

      l_liste = null;
      l_liste_filtered = null;

      #endregion angewandte Liste - Nodes - pop

      return lb_ist_befuellt;
    }

    #endregion  // methods - to be moved


  }
}
