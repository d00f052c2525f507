/*
 * Holds the item details of one invoice line and fills them from an XML node. These cover the
 * name, description, seller, buyer and standard identifiers, classifications, origin country,
 * attributes, unit quantity and nested referenced products. The constructor creates every
 * identifier object and list, so p_f_analysieren can read and append without null checks. The
 * analysis flattens the node into a list and fills each scalar only while it is empty. It builds
 * one cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES per characteristic or property node and one nested
 * instance of this class per referenced product node, logs each value with its BT number, and
 * returns true only when a name was found.
 */
using System.Collections.Generic;
using System.Xml;

namespace pelronor
{
#pragma warning disable

  class cls_BG_31_INVOICE_LINE_ITEM_INFORMATION
  {

    #region params - übergebene Parameter bzw. Properties

    /// <summary>
    /// Passed on to every nested attribute object and referenced product built during analysis.
    /// </summary>
    private cls_rechnung pr_rechnung_02 { get; set; } = null;
    /// <summary>
    /// Only passed to the nested VAT object and to referenced products; this class reads nothing
    /// from it itself.
    /// </summary>
    private cls_BG_25_INVOICE_LINE pr_parent { get; set; } = null;


    #endregion  // params - übergebene Parameter bzw. Properties


    #region dto - to be moved
    private string pr_name = null;
    protected string zz_bt_153 = "Ein Name des Postens.";

    public string name
    {
      get { return pr_name; }
      set { pr_name = value; }
    }

    private string pr_description = null;
    protected string zz_bt_154 = "Eine Beschreibung des Postens. Anmerkung: Hier kann der Posten detaillierter beschrieben werden als im Namen.";

    public string description
    {
      get { return pr_description; }
      set { pr_description = value; }
    }

    /// <summary>
    /// Created in the constructor; the analysis writes only its identifier text.
    /// </summary>
    public cls_BG_99_IDENTIFIER sellers_identifier { get; set; } = null;
    protected string zz_bt_155 = "Eine dem Posten vom Verkäufer zugewiesene Kennung.";

    public cls_BG_99_IDENTIFIER buyers_identifier { get; set; } = null;
    protected string zz_bt_156 = "Eine dem Posten vom Erwerber zugewiesene Kennung.";

    /// <summary>
    /// Also created in the constructor, but the analysis replaces the whole object when a
    /// standarditemidentification node is present.
    /// </summary>
    public cls_BG_99_IDENTIFIER standard_identifier { get; set; } = null;
    protected string zz_bt_157 = "Eine auf einem registrierten Schema basierende Postenkennung.";

    public string classification_identifier { get; set; } = null;

    /// <summary>
    /// One entry is appended for each commodityclassification node on every analysis run. Nothing
    /// here removes entries, so a second run on the same node lists them again.
    /// </summary>
    public List<cls_BG_99_IDENTIFIER> p_liste_classification_identifier { get; set; } = null;
    protected string zz_bt_158 = "Ein Code für die Klassifizierung des Postens nach Typ bzw. Art oder Wesen bzw. Beschaffenheit. Anmerkung: Klassifizierungscodes werden verwendet, um die Zusammenfassung gleichartiger Posten für unterschiedliche Zwecke zu ermöglichen.";

    private string pr_country_of_origin = null;
    protected string zz_bt_159 = "Der Ländercode, der das Land angibt, aus dem die Ware stammt oder in dem die Dienstleistung erbracht wird. Anmerkung: Die Liste der zulässigen Länder ist bei der ISO 3166-1 «Codes for the representation of names of countries and their subdivisions» erhältlich. Nur die Alpha-2-Darstellung darf verwendet werden.";

    public string country_of_origin
    {
      get { return pr_country_of_origin; }
      // Same int-or-text mapping as the other code setters, here onto CountryCodes;
      // bits_country_of_origin_int changes only on the numeric path.
      set
      {
        pr_country_of_origin = value;


        bits_country_of_origin = 0;

        int wert_int = 0;
        bool ist_int = false;
        ist_int = false;
        ist_int = int.TryParse(value, out wert_int);
        if (ist_int)
        {
          bits_country_of_origin_int = 0;
          bits_country_of_origin_int = wert_int;
          bits_country_of_origin = cls_enum_code.p_f_int_in_enum<s2industries.ZUGFeRD.CountryCodes>(bits_country_of_origin_int, 0);
        }
        else
        {
          bits_country_of_origin = cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.CountryCodes>(value, 0);
        }
      }
    }
    internal int bits_country_of_origin_int { get; set; } = 0;
    internal s2industries.ZUGFeRD.CountryCodes bits_country_of_origin = 0;

    /// <summary>
    /// Created in the constructor with the same invoice and line. It is filled through its own
    /// p_f_analysieren, which this class's analysis does not call.
    /// </summary>
    internal cls_BG_30_INVOICE_LINE_VAT_INFORMATION BG_30_INVOICE_LINE_VAT_INFORMATION { get; set; } = null;
    protected string zz_bg_30 = "Eine Gruppe von Informationselementen, die Informationen über die Umsatzsteuer liefern, die für die in der betreffenden Zeile in Rechnung gestellten Waren und Dienstleistungen gilt.";

    internal List<cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES> p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES { get; set; } = null;
    protected string zz_bg_32 = "Eine Gruppe von Informationselementen, die Informationen über die Eigenschaften der in Rechnung gestellten Waren und Dienstleistungen liefern.";

    private string pr_zgf_applicable_prod_character = null;

    public string zgf_applicable_prod_character
    {
      get { return pr_zgf_applicable_prod_character; }
      set
      {
        pr_zgf_applicable_prod_character = value;
      }
    }

    private string pr_zgf_unit_quantity = null;

    public string zgf_unit_quantity
    {
      get { return pr_zgf_unit_quantity; }
      set
      {
        // Keeps the text and its decimal conversion side by side, with -1 as second argument to
        // the converter.
        pr_zgf_unit_quantity = value;
        bits_zgf_unit_quantity_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value, -1);
      }
    }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal decimal bits_zgf_unit_quantity_dec { get; set; } = 0;

    private string pr_zgf_unit_code = null;

    public string zgf_unit_code
    {
      get { return pr_zgf_unit_code; }
      set
      {
        // The text is first passed through p_f_text_in_anfuehrungszeichen_korrektur, and that
        // returned value is both stored and mapped onto QuantityCodes: numerically when it parses
        // as int, as text otherwise. On the text path bits_zgf_unit_code_int keeps whatever it
        // held.
        value = cls_texte.p_f_text_in_anfuehrungszeichen_korrektur(value);
        pr_zgf_unit_code = value;
        bits_zgf_unit_code = 0;


        int wert_int = 0;
        bool ist_int = false;
        ist_int = false;
        ist_int = int.TryParse(value, out wert_int);
        if (ist_int)
        {
          bits_zgf_unit_code_int = wert_int;
          bits_zgf_unit_code = cls_enum_code.p_f_int_in_enum<s2industries.ZUGFeRD.QuantityCodes>(bits_zgf_unit_code_int, 0);
        }
        else
        {
          bits_zgf_unit_code = cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.QuantityCodes>(value, 0);
        }
      }
    }

    private string pr_zgf_class_ident_list_id = null;

    public string zgf_class_ident_list_id
    {
      get { return pr_zgf_class_ident_list_id; }
      set
      {
        pr_zgf_class_ident_list_id = value;
      }
    }

    private string pr_zgf_class_ident_list_version_id = null;

    public string zgf_class_ident_list_version_id
    {
      get { return pr_zgf_class_ident_list_version_id; }
      set
      {
        pr_zgf_class_ident_list_version_id = value;
      }
    }

    public string zgf_classname { get; set; } = null;
    public string zgf_classcode { get; set; } = null;

    internal int bits_zgf_unit_code_int { get; set; } = 0;
    internal s2industries.ZUGFeRD.QuantityCodes bits_zgf_unit_code = 0;

    /// <summary>
    /// Referenced products are full instances of this class, filled recursively by p_f_analysieren.
    /// </summary>
    internal List<cls_BG_31_INVOICE_LINE_ITEM_INFORMATION> zgf_liste_included_referenced_product { get; set; } = null;

    /// <summary>
    /// Set to true once the main loop runs; it stays false when the node was null or the stop flag
    /// was already raised.
    /// </summary>
    internal bool p_wurde_analysiert { get; set; } = false;

    #endregion dto - to be moved



    #region constructor / destructor

    /// <summary>
    /// Every object field is created here, so later code can use them without null checks. The
    /// nested VAT object and any referenced product built later get the same invoice and line, so
    /// all nesting levels point at one line.
    /// </summary>
    internal cls_BG_31_INVOICE_LINE_ITEM_INFORMATION(cls_rechnung l_rechnung_02, cls_BG_25_INVOICE_LINE l_parent)
    {

      pr_rechnung_02 = null;
      pr_rechnung_02 = l_rechnung_02;

      pr_parent = null;
      pr_parent = l_parent;

      sellers_identifier = null;
      sellers_identifier = new cls_BG_99_IDENTIFIER("cls_BG_31_INVOICE_LINE_ITEM_INFORMATION", "sellers_identifier", 0);

      buyers_identifier = null;
      buyers_identifier = new cls_BG_99_IDENTIFIER("cls_BG_31_INVOICE_LINE_ITEM_INFORMATION", "buyers_identifier", 0);

      standard_identifier = null;
      standard_identifier = new cls_BG_99_IDENTIFIER("cls_BG_31_INVOICE_LINE_ITEM_INFORMATION", "standard_identifier", 0);

      p_liste_classification_identifier = null;
      p_liste_classification_identifier = new List<cls_BG_99_IDENTIFIER>();

      BG_30_INVOICE_LINE_VAT_INFORMATION = null;
      BG_30_INVOICE_LINE_VAT_INFORMATION = new cls_BG_30_INVOICE_LINE_VAT_INFORMATION(l_rechnung_02, l_parent);

      p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = null;
      p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = new List<cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES>();

      zgf_liste_included_referenced_product = null;
      zgf_liste_included_referenced_product = new List<cls_BG_31_INVOICE_LINE_ITEM_INFORMATION>();


      p_wurde_analysiert = false;

    }

    #endregion  // constructor / destructor



    #region methods - to be moved

    /// <summary>
    /// l_xml_node is reassigned in the unit quantity step, after the flat list has already been
    /// built from it.
    /// </summary>
    internal bool p_f_analysieren(XmlNode l_xml_node, int l_index)
    {
      cls_startwerte.p_v_default();

      cls_BG_31_INVOICE_LINE_ITEM_INFORMATION lbg_item_information = null;
      cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES lbg_item_attributes = null;

      List<XmlNode> l_liste = null;

      List<XmlNode> l_liste_nodes_child = null;
      XmlNode l_node = null;

      int li_anzahl = 0;

      bool lb_ist_befuellt = false;
      bool lb_gefunden = false;

      #region doctor - wird path  gewählt
      lb_ist_befuellt = false;

      // Same guard as the VAT class: a null node or an already raised shared stop flag makes the
      // main loop run zero times and the method return false.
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


      for (int ll_loop = 1; ll_loop <= li_durchlaeufe; ll_loop++)
      {
        p_wurde_analysiert = true;

        l_liste = null;
        // Flat node list that every lookup below searches. Lookups take it by ref, so each step
        // can change what later steps find.
        l_liste = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

        if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
        {
        }
        else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
        {
        }

        #region fix - name
        // Name and description come from a "contains" text search and are kept only while the
        // field is empty, so a second call keeps the first values.
        if (string.IsNullOrEmpty(name))
        {
          name = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste, "name", true);
          cls_code_spez.p_v_listen_eintrag(153, l_index, "name", name, "name", false);
        }
        #endregion fix - name

        #region fix - description
        if (string.IsNullOrEmpty(description))
        {
          description = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste, "description", true);
          cls_code_spez.p_v_listen_eintrag(154, l_index, "description", description, "description", false);
        }
        #endregion fix - description


        #region fix - sellers_identifier
        // "sellersitemidentification" is tried before "sellerassignedid"; the second search runs
        // only when the first gave nothing.
        if (string.IsNullOrEmpty(sellers_identifier.identifier))
        {
          sellers_identifier.identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste, "sellersitemidentification", true);
          cls_code_spez.p_v_listen_eintrag(155, l_index, "sellers_identifier", sellers_identifier.identifier, "sellersitemidentification", false);
        }

        if (string.IsNullOrEmpty(sellers_identifier.identifier))
        {
          sellers_identifier.identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste, "sellerassignedid", true);
          cls_code_spez.p_v_listen_eintrag(155, l_index, "sellers_identifier", sellers_identifier.identifier, "sellerassignedid", false);
        }
        #endregion fix - sellers_identifier


        #region fix - buyers_identifier
        // Same two-step search for the buyer: "buyersitemidentification" first, then
        // "buyerassignedid".
        if (string.IsNullOrEmpty(buyers_identifier.identifier))
        {
          buyers_identifier.identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste, "buyersitemidentification", true);
          cls_code_spez.p_v_listen_eintrag(156, l_index, "buyers_identifier", buyers_identifier.identifier, "buyersitemidentification", false);
        }

        if (string.IsNullOrEmpty(buyers_identifier.identifier))
        {
          buyers_identifier.identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste, "buyerassignedid", true);
          cls_code_spez.p_v_listen_eintrag(156, l_index, "buyers_identifier", buyers_identifier.identifier, "buyerassignedid", false);
        }
        #endregion fix - buyers_identifier


        l_node = null;
        // When a node containing "standarditemidentification" exists, the constructor's object is
        // replaced by one built from that node with "id" as last argument; otherwise the empty one
        // stays.
        l_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste, "standarditemidentification", true);
        if (l_node != null)
        {
          standard_identifier = new cls_BG_99_IDENTIFIER("cls_BG_31_INVOICE_LINE_ITEM_INFORMATION", "standard_identifier", 0, l_node, "id");
        }



        // Each commodityclassification node adds one identifier built from it with
        // "itemclassificationcode" as last argument.
        l_liste_nodes_child = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste, "commodityclassification", "");
        li_anzahl = 0;
        li_anzahl = l_liste_nodes_child.Count;
        if (li_anzahl > 0)
        {
          foreach (XmlNode l_node1 in l_liste_nodes_child)
          {
            p_liste_classification_identifier.Add(new cls_BG_99_IDENTIFIER("cls_BG_31_INVOICE_LINE_ITEM_INFORMATION", "classification_identifier", 0, l_node1, "itemclassificationcode"));
          }
        }


        l_liste_nodes_child = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste, "designatedproductclassification", "");
        li_anzahl = 0;
        li_anzahl = l_liste_nodes_child.Count;
        if (li_anzahl > 0)
        {
        }


        #region fix - country_of_origin
        // Origin country: "origincountry" first, then "origintradecountry" only when still empty.
        if (string.IsNullOrEmpty(country_of_origin))
        {
          country_of_origin = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste, "origincountry", true);
          cls_code_spez.p_v_listen_eintrag(159, l_index, "country_of_origin", country_of_origin, "origincountry", false);
        }

        if (string.IsNullOrEmpty(country_of_origin))
        {
          country_of_origin = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste, "origintradecountry", true);
          cls_code_spez.p_v_listen_eintrag(159, l_index, "country_of_origin", country_of_origin, "origintradecountry", false);
        }
        #endregion fix - country_of_origin



        // Each productcharacteristic node is analysed as a separate attribute object with both
        // indexes 0. Only objects that report a find are kept, and only their nodes are handed to
        // p_v_xml_node_aus_liste_loeschen.
        l_liste_nodes_child = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste, "productcharacteristic", "");
        li_anzahl = 0;
        li_anzahl = l_liste_nodes_child.Count;
        if (li_anzahl > 0)
        {
          foreach (XmlNode l_node1 in l_liste_nodes_child)
          {
            lbg_item_attributes = null;
            lbg_item_attributes = new cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES(pr_rechnung_02);
            lb_gefunden = false;
            lb_gefunden = lbg_item_attributes.p_f_analysieren(l_node1, 0, 0);
            if (lb_gefunden)
            {
              p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.Add(lbg_item_attributes);
              cls_xml_code.p_v_xml_node_aus_liste_loeschen(lb_gefunden, l_liste, l_node1);
            }
          }
        }



        #region fix - zgf_unit_quantity
        // Runs only when the quantity is empty on entry. The node itself is fetched first, so its
        // unit code can be read from it after the quantity text is taken. In this method a unit
        // code is read only from a unitquantity node.
        if (string.IsNullOrEmpty(zgf_unit_quantity))
        {
          l_xml_node = null;
          l_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste, "unitquantity", false);
          if (l_xml_node != null)
          {
            if (string.IsNullOrEmpty(zgf_unit_quantity))
            {
              zgf_unit_quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste, "unitquantity", true);
              cls_code_spez.p_v_listen_eintrag(999, l_index, "zgf_unit_quantity", zgf_unit_quantity, "unitquantity", false);
            }

            if (string.IsNullOrEmpty(zgf_unit_code))
            {
              zgf_unit_code = cls_xml_code.p_f_quantity_unit_code_auslesen(l_xml_node);
              cls_code_spez.p_v_listen_eintrag(999, l_index, "zgf_unit_code", zgf_unit_code, "unitcode", false);
            }
          }
        }
        #endregion fix - zgf_unit_quantity



        // Each referenced product node is analysed by a fresh instance with index 0. It is kept
        // only when that instance found a name, because the name alone decides its result.
        l_liste_nodes_child = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste, "referencedproduct", "");
        li_anzahl = 0;
        li_anzahl = l_liste_nodes_child.Count;
        if (li_anzahl > 0)
        {
          foreach (XmlNode l_node1 in l_liste_nodes_child)
          {
            lbg_item_information = null;
            lbg_item_information = new cls_BG_31_INVOICE_LINE_ITEM_INFORMATION(pr_rechnung_02, pr_parent);

            lb_gefunden = false;
            lb_gefunden = lbg_item_information.p_f_analysieren(l_node1, 0);
            if (lb_gefunden)
            {
              this.zgf_liste_included_referenced_product.Add(lbg_item_information);
              cls_xml_code.p_v_xml_node_aus_liste_loeschen(lb_gefunden, l_liste, l_node1);
            }
          }
        }


        // additionalitemproperty nodes go into the same attribute list as productcharacteristic
        // nodes, under the same keep-only-if-found rule.
        l_liste_nodes_child = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste, "additionalitemproperty", "");
        li_anzahl = 0;
        li_anzahl = l_liste_nodes_child.Count;
        if (li_anzahl > 0)
        {
          foreach (XmlNode l_node1 in l_liste_nodes_child)
          {
            lbg_item_attributes = null;
            lbg_item_attributes = new cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES(pr_rechnung_02);

            lb_gefunden = false;
            lb_gefunden = lbg_item_attributes.p_f_analysieren(l_node1, 0, 0);
            if (lb_gefunden)
            {
              this.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.Add(lbg_item_attributes);
              cls_xml_code.p_v_xml_node_aus_liste_loeschen(lb_gefunden, l_liste, l_node1);
            }
          }
        }



        // The result depends on the name alone; items with identifiers but no name return false.
        if (!string.IsNullOrEmpty(name))
        {
          lb_ist_befuellt = true;
        }
      }

      #region angewandte Liste - Nodes - pop

      // Called even when the loop was skipped, in which case l_liste is still null here.
      cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste);

      lbg_item_information = null;
      lbg_item_attributes = null;

      l_liste = null;
      l_liste_nodes_child = null;
      #endregion angewandte Liste - Nodes - pop

      return lb_ist_befuellt;
    }

    #endregion  // methods - to be moved


  }
}
