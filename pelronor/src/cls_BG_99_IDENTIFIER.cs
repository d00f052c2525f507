/*
 * Holds one identifier value together with its optional schemeID, listID and listVersionID
 * attributes, plus the bg_name, var_name and index the caller passes in to tag where the value
 * belongs. The four constructors are four ways to fill it: empty, from explicit strings, from an
 * XmlNode's own text and attributes, or from the first child of an XmlNode whose name ends with a
 * given suffix. Every constructor sets invoice_line_line_id to 0, and none sets
 * bits_db_bits_artikel_id, so both stay 0 until the caller assigns them. Any value a constructor
 * does not read stays null.
 */
using System;
using System.Xml;


using FirebirdSql;
using FirebirdSql.Data.FirebirdClient;

using s2industries.ZUGFeRD;

using static System.Net.Mime.MediaTypeNames;
using static System.Windows.Forms.LinkLabel;

namespace pelronor
{
  internal class cls_BG_99_IDENTIFIER
  {
    /// <summary>
    /// Only the tagging values are set, so identifier and all three attributes are null until
    /// assigned.
    /// </summary>
    internal cls_BG_99_IDENTIFIER(
      string l_bg_name, string l_var_name, int l_index)
    {
      bg_name = null;
      bg_name = l_bg_name;
      var_name = null;
      var_name = l_var_name;
      index = 0;
      index = l_index;
      invoice_line_line_id = 0;
      identifier = null;
      scheme_id = null;
      list_id = null;
      list_version_id = null;
    }

    /// <summary>
    /// Takes the identifier and its scheme from plain strings, and leaves list_id and
    /// list_version_id null.
    /// </summary>
    internal cls_BG_99_IDENTIFIER(
      string l_bg_name,
      string l_var_name,
      int l_index,
      string l_identifier,
      string l_identifier_scheme_id)
    {
      bg_name = null;
      bg_name = l_bg_name;
      var_name = null;
      var_name = l_var_name;
      index = 0;
      index = l_index;
      invoice_line_line_id = 0;
      identifier = null;
      identifier = l_identifier;
      scheme_id = null;
      scheme_id = l_identifier_scheme_id;
      list_id = null;
      list_version_id = null;
    }

    /// <summary>
    /// Takes the identifier from the node's InnerText, which joins the text of all descendant
    /// nodes. Attributes are matched by exact, case-sensitive name, so "schemeid" would not fill
    /// scheme_id. Attributes with any other name are ignored.
    /// </summary>
    internal cls_BG_99_IDENTIFIER(string l_bg_name, string l_var_name, int l_index, XmlNode l_xml_node)
    {
      bg_name = null;
      bg_name = l_bg_name;
      var_name = null;
      var_name = l_var_name;
      index = 0;
      index = l_index;
      invoice_line_line_id = 0;
      identifier = null;
      identifier = l_xml_node.InnerText;
      scheme_id = null;
      list_id = null;
      list_version_id = null;
      if (l_xml_node.Attributes.Count > 0)
      {
        foreach (XmlAttribute l_xml_attribute in l_xml_node.Attributes)
        {
          if (l_xml_attribute.Name == "schemeID")
          {
            scheme_id = l_xml_attribute.Value;
          }
          else if (l_xml_attribute.Name == "listID")
          {
            list_id = l_xml_attribute.Value;
          }
          else if (l_xml_attribute.Name == "listVersionID")
          {
            list_version_id = l_xml_attribute.Value;
          }
        }
      }
    }

    /// <summary>
    /// Searches the node's direct children for the first one whose name, lowercased, ends with the
    /// lowercased suffix, and reads the text and attributes from that child. For example, the
    /// suffix "ID" matches a child named "ram:ID", because "ram:id" ends with "id". A child named
    /// "ram:GlobalID" would also match, so whichever comes first in document order wins.
    /// </summary>
    internal cls_BG_99_IDENTIFIER(
      string l_bg_name,
      string l_var_name,
      int l_index,
      XmlNode l_xml_node,
      string l_name_sub_xml)
    {
      string l_attribut = null;
      XmlNode l_xml_node_1 = null;
      bg_name = null;
      bg_name = l_bg_name;
      var_name = null;
      var_name = l_var_name;
      index = 0;
      index = l_index;
      invoice_line_line_id = 0;
      // With no children, the constructor returns with identifier and all attributes still null.
      if (l_xml_node.ChildNodes.Count == 0)
      {
        return;
      }
      l_xml_node_1 = null;

      foreach (XmlNode l_xml_node_2 in l_xml_node.ChildNodes)
      {
        l_attribut = String.Empty;
        l_attribut = l_xml_node_2.Name;
        l_attribut = l_attribut.ToLower();
        if (l_attribut.EndsWith(l_name_sub_xml.ToLower()) == false)
        {
          continue;
        }
        l_xml_node_1 = l_xml_node_2;
        break;
      }
      // When no child name matches, the result is the same as for a node without children: only
      // the tagging fields are filled.
      if (l_xml_node_1 == null)
      {
        return;
      }
      identifier = null;
      identifier = l_xml_node_1.InnerText;
      scheme_id = null;
      list_id = null;
      list_version_id = null;
      if (l_xml_node_1.Attributes.Count > 0)
      {
        foreach (XmlAttribute l_xml_attribute_1 in l_xml_node_1.Attributes)
        {
          if (l_xml_attribute_1.Name == "schemeID")
          {
            scheme_id = l_xml_attribute_1.Value;
          }
          else if (l_xml_attribute_1.Name == "listID")
          {
            list_id = l_xml_attribute_1.Value;
          }
          else if (l_xml_attribute_1.Name == "listVersionID")
          {
            list_version_id = l_xml_attribute_1.Value;
          }
        }
      }
      l_xml_node_1 = null;
    }

    /// <summary>
    /// A plain wrapper around pr_identifier. Reads and writes go straight through with no checks.
    /// </summary>
    public string identifier
    {
      get { return pr_identifier; }
      set { pr_identifier = value; }
    }

    public string bg_name { get; set; } = null;
    public string var_name { get; set; } = null;
    public int index { get; set; } = 0;
    public long invoice_line_line_id { get; set; } = 0;
    private string pr_identifier = null;
    public string scheme_id { get; set; } = null;
    public string list_id { get; set; } = null;
    public string list_version_id { get; set; } = null;
    public long bits_db_bits_artikel_id { get; set; } = 0;
  }
}
