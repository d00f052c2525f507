/*
 * Holds one additional supporting document of an invoice and fills it from an XML node.
 * p_v_analysieren reads the node's child nodes through cls_xml_analyse helpers and writes each
 * result through the public properties. Most properties are filled only while they are still null
 * or empty, so the first source that yields a value wins and values set before the call are kept.
 * XRechnung lookups run first, then the shared lookups, and several pairs of fields copy into each
 * other when one side is empty. After parsing, the attachment text is base64-decoded into
 * bits_bytes and returned, while the type-code and issue-date setters convert their text into an
 * enum or DateTime as soon as they are assigned.
 */
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Xml;


namespace pelronor
{
  public class cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS : ICloneable
  {
    #region bits 
    /// <summary>
    /// Decoded attachment content. p_v_analysieren sets it only when base64 decoding of
    /// attached_document succeeds; otherwise it keeps its previous value.
    /// </summary>
    internal byte[] bits_bytes { get; set; } = null;
    /// <summary>
    /// InnerXml of the attachment node. It is captured only in the XRechnung branch of
    /// p_v_analysieren, and only while attached_document is still empty. After the loop, a
    /// non-empty value without the filename attribute marker stops the base64 decoding.
    /// </summary>
    internal string p_attachment_inner_text { get; set; } = null;
    /// <summary>
    /// Invoice this document belongs to. Its p_en_rechnungsstruktur decides whether the XRechnung
    /// lookups run, so it must be non-null before p_v_analysieren is called.
    /// </summary>
    private cls_rechnung pr_rechnung_02 { get; set; } = null;
    /// <summary>
    /// Set to true as soon as the analysis block of p_v_analysieren starts, even if no value is
    /// found afterwards.
    /// </summary>
    internal bool p_wurde_analysiert { get; set; } = false;
    #endregion bits 

    #region XML user 
    private string pr_supporting_document_reference { get; set; } = null;
    /// <summary>
    /// Plain pass-through. p_v_analysieren writes through this property and tests it with
    /// string.IsNullOrEmpty, so a value assigned beforehand blocks every lookup for it.
    /// </summary>
    public string supporting_document_reference
    {
      set
      {
        pr_supporting_document_reference = value;
      }
      get
      {
        return pr_supporting_document_reference;
      }
    }
    private protected string zz_bt_122 = "Eine Kennung der rechnungsbegründenden Unterlage.";

    private string pr_supporting_document_description { get; set; } = null;
    public string supporting_document_description
    {
      set
      {
        pr_supporting_document_description = value;
      }
      get
      {
        return pr_supporting_document_description;
      }
    }
    private protected string zz_bt_123 = "Eine Beschreibung der rechnungsbegründenden Unterlage.";

    private string pr_external_document_location { get; set; } = null;
    public string external_document_location
    {
      set
      {
        pr_external_document_location = value;
      }
      get
      {
        return pr_external_document_location;
      }
    }
    private protected string zz_bt_124 = "Die Internetadresse bzw. URL (Uniform Resource Locator), unter der das externe Dokument verfügbar ist.";

    private string pr_attached_document { get; set; } = null;
    /// <summary>
    /// Holds the attachment as text. p_v_analysieren cleans it and then treats it as base64 for
    /// bits_bytes.
    /// </summary>
    public string attached_document
    {
      set
      {
        pr_attached_document = value;
      }
      get
      {
        return pr_attached_document;
      }
    }
    private protected string zz_bt_125 = "Ein als Binärobjekt eingebettetes Anhangsdokument.";

    private string pr_attached_document_filename { get; set; } = null;
    public string attached_document_filename
    {
      set
      {
        pr_attached_document_filename = value;
      }
      get
      {
        return pr_attached_document_filename;
      }
    }

    private string pr_attached_document_mime_code { get; set; } = null;
    public string attached_document_mime_code
    {
      set
      {
        pr_attached_document_mime_code = value;
      }
      get
      {
        return pr_attached_document_mime_code;
      }
    }
    #endregion XML user


    #region ZUGFeRD 
    private string pr_zgf_issuer_assigned_id { get; set; } = null;
    public string zgf_issuer_assigned_id
    {
      set
      {
        pr_zgf_issuer_assigned_id = value;
      }
      get
      {
        return pr_zgf_issuer_assigned_id;
      }
    }

    private string pr_zgf_type_code { get; set; } = null;

    /// <summary>
    /// Last numeric type code parsed by zgf_type_code. A non-numeric assignment resets the enum but
    /// leaves the previous number here.
    /// </summary>
    internal int bits_zgf_type_code_int { get; set; } = 0;
    internal AdditionalReferencedDocumentTypeCode bits_zgf_type_code_en = default(AdditionalReferencedDocumentTypeCode);

    /// <summary>
    /// Assigning keeps the raw text and derives the enum, which is first reset to its default. Text
    /// that int.TryParse accepts, such as "130", is stored as 130 in bits_zgf_type_code_int and
    /// mapped by number. Any other text, including null, which TryParse rejects, is mapped by name
    /// instead. Both mappings get the enum default as fallback.
    /// </summary>
    public string zgf_type_code
    {
      set
      {
        pr_zgf_type_code = value;
        bits_zgf_type_code_en = default(AdditionalReferencedDocumentTypeCode);
        int l_number = 0;
        bool l_flag = false;
        l_flag = false;
        l_flag = int.TryParse(value, out l_number);
        if (l_flag)
        {
          bits_zgf_type_code_int = 0;
          bits_zgf_type_code_int = l_number;
          bits_zgf_type_code_en = cls_enum_code.p_f_int_in_enum<AdditionalReferencedDocumentTypeCode>(bits_zgf_type_code_int, default(AdditionalReferencedDocumentTypeCode));
        }
        else
        {
          bits_zgf_type_code_en = cls_enum_code.p_f_text_in_enum(value, default(AdditionalReferencedDocumentTypeCode));
        }
      }
      get
      {
        return pr_zgf_type_code;
      }
    }

    private string pr_zgf_reference_type_code { get; set; } = null;

    internal int bits_zgf_reference_type_code_int { get; set; } = 0;
    internal ReferenceTypeCodes bits_zgf_reference_type_code_en = default(ReferenceTypeCodes);

    /// <summary>
    /// Same conversion as zgf_type_code, but for ReferenceTypeCodes. Numeric text is stored in
    /// bits_zgf_reference_type_code_int and mapped by number; any other text is mapped by name,
    /// with the enum default as fallback.
    /// </summary>
    public string zgf_reference_type_code
    {
      set
      {
        pr_zgf_reference_type_code = value;
        bits_zgf_reference_type_code_en = default(ReferenceTypeCodes);
        int l_number = 0;
        bool l_flag = false;
        l_flag = false;
        l_flag = int.TryParse(value, out l_number);
        if (l_flag)
        {
          bits_zgf_reference_type_code_int = 0;
          bits_zgf_reference_type_code_int = l_number;
          bits_zgf_reference_type_code_en = cls_enum_code.p_f_int_in_enum<ReferenceTypeCodes>(bits_zgf_reference_type_code_int, default(ReferenceTypeCodes));
        }
        else
        {
          bits_zgf_reference_type_code_en = cls_enum_code.p_f_text_in_enum(value, default(ReferenceTypeCodes));
        }
      }
      get
      {
        return pr_zgf_reference_type_code;
      }
    }

    private string pr_zgf_name { get; set; } = null;
    public string zgf_name
    {
      set
      {
        pr_zgf_name = value;
      }
      get
      {
        return pr_zgf_name;
      }
    }

    private string pr_zgf_attached_doc_mime_format { get; set; } = null;
    public string zgf_attached_doc_mime_format
    {
      set
      {
        pr_zgf_attached_doc_mime_format = value;
      }
      get
      {
        return pr_zgf_attached_doc_mime_format;
      }
    }

    private string pr_zgf_attached_document_dateiname { get; set; } = null;
    public string zgf_attached_document_dateiname
    {
      set
      {
        pr_zgf_attached_document_dateiname = value;
      }
      get
      {
        return pr_zgf_attached_document_dateiname;
      }
    }

    private string pr_zgf_uri_id { get; set; } = null;
    public string zgf_uri
    {
      set
      {
        pr_zgf_uri_id = value;
      }
      get
      {
        return pr_zgf_uri_id;
      }
    }

    private string pr_zgf_formatted_issue_date_time { get; set; } = null;
    internal DateTime? bits_zgf_formatted_issue_date_time { get; set; } = null;

    /// <summary>
    /// Assigning stores the text and at once converts it with
    /// cls_konvertierung.p_f_text_in_datetime into bits_zgf_formatted_issue_date_time. The two
    /// therefore stay in step as long as the value is set through this property.
    /// </summary>
    public string zgf_formatted_issue_date_time
    {
      set
      {
        pr_zgf_formatted_issue_date_time = value;
        bits_zgf_formatted_issue_date_time = cls_konvertierung.p_f_text_in_datetime(pr_zgf_formatted_issue_date_time);
      }
      get
      {
        return pr_zgf_formatted_issue_date_time;
      }
    }
    #endregion ZUGFeRD Invoice


    /// <summary>
    /// Only stores the invoice reference and clears the analysed flag; every document field starts
    /// as null.
    /// </summary>
    internal cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS(cls_rechnung l_rechnung_02)
    {
      pr_rechnung_02 = null;
      pr_rechnung_02 = l_rechnung_02;
      p_wurde_analysiert = false;
    }

    /// <summary>
    /// MemberwiseClone makes a shallow copy, so the clone shares the bits_bytes array and the
    /// invoice reference with the original.
    /// </summary>
    public object Clone()
    {
      return this.MemberwiseClone();
    }

    /// <summary>
    /// Fills this document from l_xml_node and passes l_index on to every
    /// cls_code_spez.p_v_listen_eintrag call. It returns the decoded attachment bytes, or null when
    /// there is no attachment text, decoding is skipped or decoding fails.
    /// </summary>
    internal byte[] p_v_analysieren(XmlNode l_xml_node, int l_index)
    {
      #region default mit bits_startwerte
      cls_startwerte.p_v_default();
      #endregion default mit bits_startwerte

      #region lokale Variablen 
      List<XmlNode> l_xml_nodes = null;
      List<XmlNode> li_xml_nodes = null;
      XmlNode l_xml_node_01 = null;
      XmlNode li_xml_node = null;
      byte[] l_bytes = null;
      string li_text = null;
      string l_text = null;
      string l_contains = null;
      int l_anzahl = 0;
      bool l_flag_01 = false;
      int x = 0;
      int zz = 0;
      #endregion lokale Variablen

      #region größte Schleife
      int l_err01 = 0;
      byte lib_01 = 0;
      byte lib_00 = 0;
      byte lib_02 = 0;
      lib_01 = 1;
      // Runs at most once and serves as a breakable block, because lib_00 starts equal to lib_01.
      // A null node asks cls_stop.p_f_err for the global stop flag.
      for (lib_00 = 1; lib_00 == lib_01; lib_00++)
      {
        l_err01++;
        if (l_xml_node == null)
        {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, 
            true, 
            false, l_err01.ToString());
        }
        if (cls_statics.p_eigenschaften.p_stop)
        {
          break;
        }
      }
      lib_00 = 0;
      // Setting lib_01 to 0 makes the next loop's condition 1 == 0 false. The whole analysis is
      // then skipped whenever the global stop flag is set, whether by the null check above or
      // before this call.
      if (cls_statics.p_eigenschaften.p_stop)
      {
        lib_01 = 0;
      }
      for (lib_02 = 1; lib_02 == lib_01; lib_02++)
      {
        // Abbildungsanweisungen

        p_wurde_analysiert = true;
        l_xml_nodes = null;
        // This flat node list is the source for every later lookup, and it is handed to
        // cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet after the loop.
        l_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

        // XRechnung documents try the plain id and documentdescription first and read the
        // attachment here. For other structures, these fields come from the shared lookups below.
        if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
        {
          #region supporting_document_reference 
          if (string.IsNullOrEmpty(supporting_document_reference))
          {
            supporting_document_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "id", true);
            cls_code_spez.p_v_listen_eintrag(122, l_index, "supporting_document_reference", supporting_document_reference, "id");
          }
          #endregion supporting_document_reference 

          #region supporting_document_description 
          if (string.IsNullOrEmpty(supporting_document_description))
          {
            supporting_document_description = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes,
              "documentdescription", true);
            cls_code_spez.p_v_listen_eintrag(123,
              l_index, "supporting_document_description",
              supporting_document_description,
              "documentdescription");
          }
          #endregion supporting_document_description 

          #region attached_document
          if (string.IsNullOrEmpty(attached_document))
          {
            l_xml_node_01 = null;
            l_xml_node_01 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_xml_nodes, "attachment", false);
            p_attachment_inner_text = string.Empty;
            if(l_xml_node_01!=null)
            {
              p_attachment_inner_text = l_xml_node_01.InnerXml;
            }
            // An attachment whose inner XML has no filename attribute marker is taken as text
            // here. One with the marker is left for the shared attachment handling further down.
            if (!p_attachment_inner_text.Contains(" filename=\""))
            {
              attached_document = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "attachment", true);
              cls_code_spez.p_v_listen_eintrag(125, l_index, "attached_document", attached_document, "attachment");
            }
          }
          #endregion attached_document



        }

        #region supporting_document_reference 
        // issuerassignedid is tried before the plain id lookup further down, so when it yields a
        // value, that later lookup is skipped by its empty check. The value is mirrored into
        // zgf_issuer_assigned_id only if that is still empty.
        if (string.IsNullOrEmpty(supporting_document_reference))
        {
          supporting_document_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, 
            "issuerassignedid", true);
          cls_code_spez.p_v_listen_eintrag(122, l_index, "supporting_document_reference", supporting_document_reference, "issuerassignedid");
          if (string.IsNullOrEmpty(zgf_issuer_assigned_id))
          {
            zgf_issuer_assigned_id = supporting_document_reference;
          }
        }
        #endregion supporting_document_reference 

        #region external_document_location 
        // uriid fills the external location first and is mirrored into zgf_uri; externalreference
        // below is only the fallback.
        if (string.IsNullOrEmpty(external_document_location))
        {
          external_document_location = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "uriid", true);
          cls_code_spez.p_v_listen_eintrag(124, l_index, "external_document_location", external_document_location, "uriid");
          if (string.IsNullOrEmpty(zgf_uri))
          {
            zgf_uri = external_document_location;
          }
        }
        #endregion external_document_location 

        #region supporting_document_reference 
        if (string.IsNullOrEmpty(supporting_document_reference))
        {
          supporting_document_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "id", true);
          cls_code_spez.p_v_listen_eintrag(122, l_index, "supporting_document_reference", supporting_document_reference, "id");
        }
        #endregion supporting_document_reference 

        #region supporting_document_description 
        if (string.IsNullOrEmpty(supporting_document_description))
        {
          supporting_document_description = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "documentdescription", true);
          cls_code_spez.p_v_listen_eintrag(123, l_index, "supporting_document_description", supporting_document_description, "documentdescription");
        }
        #endregion supporting_document_description 

        #region external_document_location 
        if (string.IsNullOrEmpty(external_document_location))
        {
          external_document_location = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "externalreference", true);
          cls_code_spez.p_v_listen_eintrag(124, l_index, "external_document_location", external_document_location, "externalreference", true);
        }
        #endregion external_document_location 

        #region attached_document
        // The attachment node is looked up again for every structure, even when the XRechnung
        // branch already read it, so that filename and MIME code are picked up.
        l_xml_node_01 = null;
        l_xml_node_01 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_xml_nodes, "attachment", false);
        if (l_xml_node_01 != null)
        {
          #region attributes in attached_document
          // alle Attribute durchsuchen und die Inhalte durchsuchen
          l_anzahl=0;
          // Attribute names are compared in lower case, so mimeCode and MIMECODE both match. The
          // zgf_ values are overwritten on every match, while the user-facing filename and MIME
          // code are set only when still empty.
          l_anzahl = l_xml_node_01.Attributes.Count;
          if (l_anzahl > 0)
          {
            zz = 0;
            foreach (XmlAttribute li_xml_att in l_xml_node_01.Attributes)
            {
              zz++;
              l_contains = string.Empty;
              l_contains = li_xml_att.Name.ToLower();
              if (l_contains == "mimecode")
              {
                zgf_attached_doc_mime_format = li_xml_att.Value;
                if (string.IsNullOrEmpty(attached_document_mime_code))
                {
                  attached_document_mime_code = zgf_attached_doc_mime_format;
                }
              }
              else if (l_contains == "filename")
              {
                zgf_attached_document_dateiname = li_xml_att.Value;
                if (string.IsNullOrEmpty(attached_document_filename))
                {
                  attached_document_filename = zgf_attached_document_dateiname;
                }
              }
            }
          }
          #endregion attributes in attached_document

          #region nach Unterelementen suchen 
          else
          {
            // When the attachment node has no attributes, its children are searched instead. An
            // externalreference child can supply the location, and when an
            // embeddeddocumentbinaryobject child exists, the filename and MIME code are cut out of
            // the attachment's inner XML by their attribute markers.
            li_xml_nodes = null;
            li_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node_01);
            if (string.IsNullOrEmpty(external_document_location))
            {
              external_document_location = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref li_xml_nodes, 
                "externalreference", true);
              cls_code_spez.p_v_listen_eintrag(124, l_index, "external_document_location", external_document_location, "externalreference", true);
            }
            li_xml_node = null;
            li_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref li_xml_nodes, "embeddeddocumentbinaryobject", false);
            if (li_xml_node != null)
            {
              li_text = string.Empty;
              li_text = " filename=\"";
              zgf_attached_document_dateiname = cls_texte.p_f_attribut_aus_innerxml(l_xml_node_01.InnerXml, li_text);
              if (string.IsNullOrEmpty(attached_document_filename))
              {
                attached_document_filename = zgf_attached_document_dateiname;
              }
              li_text = string.Empty;
              li_text = " mimecode=\"";
              zgf_attached_doc_mime_format = cls_texte.p_f_attribut_aus_innerxml(l_xml_node_01.InnerXml, li_text);
              if (string.IsNullOrEmpty(attached_document_mime_code))
              {
                attached_document_mime_code = zgf_attached_doc_mime_format;
              }
              // das binarobject selbst wird erst später gesucht
            }
          }
          #endregion nach Unterelementen suchen
        }

        // Shared fallback for the attachment text, used when the XRechnung branch did not set it
        // or did not run.
        if (string.IsNullOrEmpty(attached_document))
        {
          attached_document = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, 
            "attachment", true);
          cls_code_spez.p_v_listen_eintrag(125, l_index, "attached_document", attached_document,
            "attachment");
        }

        #region Sonderbehandlung for Process_Commerce_XML_RechnungsDokument_In_Memory_01
        // Cleans the attachment text before decoding. A leading CRLF is dropped and the rest is
        // trimmed, so "\r\n abc \r\n" becomes "abc". The marker text "=[External document
        // location]" is then removed wherever it occurs, not only at the end.
        if (attached_document != null)
        {
          if (attached_document.StartsWith("\r\n"))
          {
            cls_meldungen.p_v_erreicht();
            attached_document = attached_document.Substring(2);
          }
          attached_document = attached_document.Trim();
          if (attached_document.EndsWith("\r\n"))
          {
            cls_meldungen.p_v_erreicht();
            attached_document = attached_document.Substring(0, attached_document.Length - 2);
          }
          if (attached_document.EndsWith("=[External document location]"))
          {
            cls_meldungen.p_v_erreicht();
            attached_document = attached_document.Replace("=[External document location]", string.Empty);
          }
        }
        #endregion Sonderbehandlung for Process_Commerce_XML_RechnungsDokument_In_Memory_01

        #endregion attached_document

        #region zgf_reference_type_code 
        // Assigning through zgf_reference_type_code also sets bits_zgf_reference_type_code_en, so
        // the enum is derived here from the looked-up text.
        if (string.IsNullOrEmpty(zgf_reference_type_code))
        {
          zgf_reference_type_code = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "referencetypecode", true);
          cls_code_spez.p_v_listen_eintrag(18, l_index, "zgf_reference_type_code", zgf_reference_type_code, "referencetypecode");
        }
        #endregion zgf_reference_type_code 

        #region zgf_type_code 
        // As with the reference type code, this assignment fills bits_zgf_type_code_en through the
        // setter.
        if (string.IsNullOrEmpty(zgf_type_code))
        {
          zgf_type_code = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "typecode", true);
          cls_code_spez.p_v_listen_eintrag(122, l_index, "zgf_type_code", zgf_type_code, "typecode");
        }
        #endregion zgf_type_code 

        #region zgf_name 
        // zgf_name is the last source for the description and is used only when neither
        // documentdescription lookup gave one.
        if (string.IsNullOrEmpty(zgf_name))
        {
          zgf_name = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "name", true);
          cls_code_spez.p_v_listen_eintrag(123, l_index, "zgf_name", zgf_name, "name");
          if (string.IsNullOrEmpty(supporting_document_description))
          {
            supporting_document_description = zgf_name;
          }
        }
        #endregion zgf_name 

        #region zgf_formatted_issue_date_time 
        // The setter also parses this text into bits_zgf_formatted_issue_date_time.
        if (string.IsNullOrEmpty(zgf_formatted_issue_date_time))
        {
          zgf_formatted_issue_date_time = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, 
            "formattedissuedatetime", 
            true);
          cls_code_spez.p_v_listen_eintrag(999, l_index, "zgf_formatted_issue_date_time", 
            zgf_formatted_issue_date_time, 
            "formattedissuedatetime");
        }
        #endregion zgf_formatted_issue_date_time 
        
        #region zgf_uri 
        // Reached when zgf_uri is still empty, for example when external_document_location was
        // already set before the call, so the earlier uriid lookup and its mirroring were skipped.
        // The value found here is mirrored back into the location if that is empty.
        if (string.IsNullOrEmpty(zgf_uri))
        {
          cls_meldungen.p_v_erreicht();
          zgf_uri = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "uriid", true);
          cls_code_spez.p_v_listen_eintrag(124, l_index, "zgf_uri", zgf_uri, "uriid");
          if (string.IsNullOrEmpty(external_document_location))
          {
            external_document_location = zgf_uri;
          }
        }
        #endregion zgf_uri 

        #region Ende der Schleife
      }
      lib_02 = 0;
      #endregion Ende der Schleife
      #endregion größte Schleife

      // Called even when the analysis was skipped; the list passed is then still null.
      cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_xml_nodes);
      #region Sonderlocke ZUGFeRD
      l_bytes = null;
      // Decoding runs outside the analysis loop. An attached_document set before the call is
      // therefore decoded even when the node was null or the stop flag was set.
      if (attached_document != null)
      {
        l_flag_01 = true;
        // Decoding is skipped only when attachment inner XML was recorded and lacks the filename
        // marker, which is the case already taken as plain text in the XRechnung branch. Because
        // p_attachment_inner_text is instance state, a value from an earlier call also counts.
        if (!string.IsNullOrEmpty(p_attachment_inner_text))
        {
          if (!p_attachment_inner_text.Contains(" filename=\""))
          {
            l_flag_01 = false;
          }
        }
        if (l_flag_01)
        {
          // Convert.FromBase64String throws FormatException on text that is not valid base64,
          // which leaves l_bytes null. An empty string decodes to an empty array, which is stored
          // and returned as success.
          try { x++; l_bytes = Convert.FromBase64String(attached_document); }
          catch (Exception ex)
          {
            cls_statics.p_eigenschaften.p_stop =
            cls_try.p_f_err(ex, false,
              true,
              false, x.ToString());
          }
          // A failed decode shows an error box naming the embedded file, or "Unbekannt" when no
          // file name was found, and leaves bits_bytes unchanged.
          if (l_bytes == null)
          {
            l_text = string.Empty;
            l_text = l_text + "Die enthaltene Datei: " + Environment.NewLine;
            if (!string.IsNullOrEmpty(zgf_attached_document_dateiname))
            {
              l_text = l_text + "- " + zgf_attached_document_dateiname + Environment.NewLine;
            }
            else
            {
              l_text = l_text + "- Unbekannt" + Environment.NewLine;
            }
            l_text = l_text + "konnte nicht korrekt eingelesen werden.";
            cls_msgbox.p_f_frm_msgbox_error_ok(l_text, false, null, true);
          }
          else
          {
            bits_bytes = l_bytes;
          }

        }

      }
      #endregion Sonderlocke ZUGFeRD

      // Ende der Abbildungsanweisungen

      l_xml_nodes = null;
      li_xml_nodes = null;
      l_xml_node_01 = null;
      li_xml_node = null;
      return l_bytes;
    }
  }
}
