/*
 * Loads an invoice file into a ZUGFeRD InvoiceDescriptor through up to three load attempts, and
 * offers text-level helpers that read attribute values such as unitCode from an XmlNode's
 * OuterXml. Other helpers detach nodes from a working list and from their parent, and one walks
 * party tax scheme nodes. Most methods call cls_startwerte.p_v_default first, then run their input
 * checks and their work each inside a while(true) block that is left by break. Failures are
 * reported through cls_stop or cls_try, and the result is written to the shared flag
 * cls_statics.p_eigenschaften.p_stop; when that flag is true after the input checks, the method
 * returns null, an empty string or false.
 */
using s2industries.ZUGFeRD;

using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace pelronor
{
    internal class cls_xml_code
    {

        /// <summary>
        /// Returns null when the input checks stop the method; otherwise returns the descriptor
        /// from the first attempt that did not throw, where the third attempt yields only an empty
        /// descriptor, and null when the first two attempts threw and the plain XML load left the
        /// document without child nodes.
        /// </summary>
        internal static InvoiceDescriptor p_f_invoice_descriptor_aus_datei(cls_rechnung l_rechnung_02, string l_xml_datei)
        {
            cls_startwerte.p_v_default();
            byte by1 = default;
            int z1 = default;
            int z2 = default;
            InvoiceDescriptor xml = default;
            Stream st = default;
            XmlDocument doc = default;
            string s_fehler_00 = default;
            string s_fehler_01 = default;
            // b_versucht is reset to false before each attempt and set true only after that
            // attempt's load call returns, so after the loop it tells whether the last attempt
            // made succeeded.
            bool b_versucht = default;

            s_fehler_01 = string.Empty;
            xml = null;

            #region plausis

            by1 = 1;

            while (true)
            {
                if (by1 != 1)
                {
                    break;
                }

                // z1 numbers the checks for the report, so cls_stop receives 1 for a null invoice
                // and 2 for an empty file name.
                z1++;

                if (l_rechnung_02 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", z1));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                z1++;

                if (string.IsNullOrEmpty(l_xml_datei))
                {

                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", z1));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                break;
            }

            by1 = 0;

            // After a failed check the method returns null before any file access, so callers must
            // handle a null descriptor.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                return null;
            }

            #endregion

            #region Codeteil

            by1 = 1;

            while (true)
            {
                if (by1 != 1)
                {
                    break;
                }

                try
                {
                    z2++;
                    b_versucht = false;
                    s_fehler_00 = string.Empty;
                    // The first attempt lets the library open and parse the file by its path.
                    xml = InvoiceDescriptor.Load(l_xml_datei);
                    b_versucht = true;
                }
                catch (System.Exception except)
                {
                    s_fehler_00 = except.Message;
                    // Each failed attempt is reported through cls_try with z2 as its number, 1
                    // here and 2 or 3 below, and the next attempt still runs afterwards because
                    // p_stop is not checked between attempts.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(except, false, true, false, string.Format("{0}", z2));
                }

                if (string.IsNullOrEmpty(s_fehler_00) == false)
                {
                    //Fehler aus dem 1.Versuch festgestellt

                    try
                    {
                        z2++;
                        b_versucht = false;
                        s_fehler_00 = string.Empty;
                        st = null;
                        // The second attempt loads from a read-only FileStream; st is not closed
                        // here but handed to cls_dispose.p_f_dispose_stream after the loop, and it
                        // stays null if the first attempt succeeded.
                        st = new FileStream(l_xml_datei, FileMode.Open, FileAccess.Read);
                        xml = InvoiceDescriptor.Load(st);
                        b_versucht = true;
                    }
                    catch (System.Exception except)
                    {
                        s_fehler_00 = except.Message;
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(except, false, true, false, string.Format("{0}", z2));
                    }
                }

                if (string.IsNullOrEmpty(s_fehler_00) == false)
                {
                    //Fehler aus dem 2.Versuch festgestellt
                    //Versuch 3

                    doc = null;
                    doc = new XmlDocument();
                    // With XmlResolver set to null, XmlDocument.Load does not resolve external
                    // resources such as a referenced DTD.
                    doc.XmlResolver = null;

                    try
                    {
                        z2++;
                        b_versucht = false;
                        s_fehler_00 = string.Empty;
                        doc.Load(l_xml_datei);
                        b_versucht = true;
                    }
                    catch (System.Exception except)
                    {
                        s_fehler_00 = except.Message;
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(except, false, true, false, string.Format("{0}", z2));
                    }

                    // A plain XmlDocument is not turned into invoice data here, so any loaded
                    // content yields a new, empty InvoiceDescriptor whose Type is Unknown; none of
                    // the file's values are copied into it.
                    if (doc.ChildNodes.Count > 0)
                    {
                        //mit dem reinen Xml kann zieml.nichts angefangen werden
                        //Versuch: es wird ein neues Rechnungsobjekt angelegt
                        xml = new InvoiceDescriptor();
                        xml.Type = InvoiceType.Unknown;
                    }
                }

                // Reached only when all three attempts threw, since s_fehler_00 is cleared at the
                // start of each attempt; the third attempt's message is logged on the invoice and
                // shown in an error dialog.
                if (string.IsNullOrEmpty(s_fehler_00) == false)
                {
                    //Fehler aus dem 3.Versuch festgestellt

                    s_fehler_01 = string.Empty;
                    s_fehler_01 += "Beim Laden der xml Datei ist ein Fehler aufgetreten:" + System.Environment.NewLine;
                    s_fehler_01 += System.Environment.NewLine;
                    s_fehler_01 += s_fehler_00;

                    l_rechnung_02.p_v_meldung_loggen(s_fehler_01);
                    cls_msgbox.p_f_frm_msgbox_error_ok(s_fehler_01, true, null, true);
                }

                z1++;

                // z1 is 3 at this point, after the two input checks and the increment above, and
                // identifies the case where the last attempt threw.
                if (b_versucht == false)
                {

                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", z1));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {

                }

                break;
            }

            by1 = 0;

            // Releases the stream of the second attempt, the only stream this method opens; the
            // descriptor itself is returned unchanged.
            st = cls_dispose.p_f_dispose_stream(st);

            doc = null;
            st = null;

            return xml;

            #endregion

        }

        /// <summary>
        /// Returns the unitCode attribute value of the node, or an empty string when the node is
        /// null or its markup holds no token starting with unitcode.
        /// </summary>
        internal static string p_f_quantity_unit_code_auslesen(XmlNode l_xml_node)
        {
            cls_startwerte.p_v_default();
            byte by1 = default;
            int z1 = default;
            string s_return = default;
            string[] pts = default;
            string s_text = default;

            s_return = string.Empty;

            #region plausis

            by1 = 1;

            while (true)
            {
                if (by1 != 1)
                {
                    break;
                }

                z1++;

                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", z1));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                break;
            }

            by1 = 0;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                return s_return;
            }

            #endregion

            #region Codeteil

            by1 = 1;

            while (true)
            {
                if (by1 != 1)
                {
                    break;
                }

                // The case-insensitive Contains over the whole markup is only a pre-check; it also
                // matches names such as unitCodeListVersionID or text content, and the token loop
                // below picks the value.
                if (l_xml_node.OuterXml.ToLower().Contains(@"unitcode"))
                {
                    //code=""7"" unitCodeListVersionID=""
                    //code = ""C62"" unitCodeListVersionID=""2"" listAgencyID=""6""
                    //code = "900"
                    //<ram:BilledQuantity unitCode="C62">8</ram:BilledQuantity>
                    //<ram:Name>Leistung</ram:Name>

                    //Textzeile stückeln
                    s_text = string.Empty;
                    s_text = l_xml_node.OuterXml;

                    pts = null;
                    // Only the space character separates tokens, so attributes split by tabs or
                    // line breaks stay in one token.
                    pts = s_text.Split(' ');

                    foreach (var enu in pts)
                    {
                        if (enu.ToLower().StartsWith(@"unitcode"))
                        {
                            s_text = string.Empty;
                            // For <ram:BilledQuantity unitCode="C62">8</ram:BilledQuantity> the
                            // second token is unitCode="C62">8</ram:BilledQuantity>, and splitting
                            // it on double quotes gives C62 at index 1; the first matching token
                            // wins.
                            s_text = enu.Split('"')[1];
                            s_return = s_text;
                            break;
                        }
                    }
                }

                break;
            }

            by1 = 0;

            pts = null;

            return s_return;

            #endregion

        }

        /// <summary>
        /// Returns the value of the attribute named l_gesuchte_variable by plain text search in the
        /// node's OuterXml, or an empty string when the node is null or the attribute is not found.
        /// </summary>
        internal static string p_f_wert_auslesen(System.Xml.XmlNode l_xml_node, string l_gesuchte_variable)
        {
            cls_startwerte.p_v_default();
            byte by1 = default;
            int z1 = default;
            string s_return = default;
            string s_text = default;
            string s_temp = default;
            int z2 = default;

            s_return = string.Empty;


            #region plausis

            by1 = 1;

            while (true)
            {
                if (by1 != 1)
                {
                    break;
                }

                z1++;

                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", z1));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                break;
            }

            by1 = 0;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                return s_return;
            }

            #endregion

            #region Codeteil

            by1 = 1;

            while (true)
            {
                if (by1 != 1)
                {
                    break;
                }

                // Appending =" makes the key match a whole attribute name followed by its opening
                // quote, so unitcode does not match unitcodelistversionid="; the key is searched
                // in lower-cased markup, so only a lower-case name can be found.
                l_gesuchte_variable += "=\"";

                if (l_xml_node.OuterXml.ToLower().Contains(l_gesuchte_variable))
                {
                    s_text = string.Empty;
                    s_text = l_xml_node.OuterXml;
                    z2 = 0;
                    // For OuterXml <x unitCode="C62"/> and unitcode, the key unitcode=" is 10
                    // characters long and found at index 3, the rest from index 13 is C62"/>, its
                    // first quote sits at index 3, and the result is C62.
                    z2 = s_text.ToLower().IndexOf(l_gesuchte_variable);

                    if (z2 > 0)
                    {
                        s_temp = string.Empty;
                        s_temp = s_text.Substring(z2 + l_gesuchte_variable.Length);
                        z2 = s_temp.IndexOf(@"""");


                        // z2 must be above zero, so an empty value such as name="" puts the
                        // closing quote at index 0 and leaves the result empty.
                        if (z2 > 0)
                        {
                            s_return = s_temp.Substring(0, z2).Trim('"');
                        }
                    }
                }

                break;
            }

            by1 = 0;

            return s_return;

            #endregion

        }

        /// <summary>
        /// Removes the node from the list and then from its parent document, doing nothing when
        /// l_suchbegriff is null or empty or the list does not hold the node.
        /// </summary>
        internal static void p_v_xml_node_aus_liste_loeschen(string l_suchbegriff, List<XmlNode> l_liste_xml_nodes, XmlNode l_xml_node)
        {
            if (string.IsNullOrEmpty(l_suchbegriff))
            {
                return;
            }

            // The parent removal below is attempted only for nodes that were found in the list.
            if (l_liste_xml_nodes.Contains(l_xml_node) == false)
            {
                return;
            }

            // List.Remove drops only the first occurrence, so a node listed twice stays in the
            // list once.
            l_liste_xml_nodes.Remove(l_xml_node);

            p_v_xml_node_aus_dem_parent_loeschen(l_xml_node);

            return;
        }

        /// <summary>
        /// Same two-step removal as the overload above, but gated by the l_ausfuehrung flag instead
        /// of a search term.
        /// </summary>
        internal static void p_v_xml_node_aus_liste_loeschen(bool l_ausfuehrung, List<XmlNode> l_liste_xml_nodes, XmlNode l_xml_node)
        {
            bool bo_temp = default;

            if (l_ausfuehrung == false)
            {
                return;
            }

            if (l_liste_xml_nodes.Contains(l_xml_node) == false)
            {
                return;
            }

            bo_temp = false;
            bo_temp = l_liste_xml_nodes.Remove(l_xml_node);

            if (bo_temp == false)
            {
                bo_temp = false;
            }

            p_v_xml_node_aus_dem_parent_loeschen(l_xml_node);
        }

        /// <summary>
        /// Detaches the node from its parent with RemoveChild; a null node or one without a parent
        /// is left as is, and an exception from RemoveChild is reported through cls_try into p_stop
        /// instead of propagating.
        /// </summary>
        internal static void p_v_xml_node_aus_dem_parent_loeschen(XmlNode l_xml_node)
        {
            if (l_xml_node == null)
            {
                return;
            }

            if (l_xml_node.ParentNode == null)
            {
                return;
            }

            XmlNode xmn_parent = default;
            xmn_parent = null;
            xmn_parent = l_xml_node.ParentNode;

            XmlNode xmn_removed = default;
            xmn_removed = null;
            int z1 = default;

            try
            {
                z1++;
                xmn_removed = xmn_parent.RemoveChild(l_xml_node);
            }
            catch (System.Exception except)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(except, false, true, false, string.Format("{0}", z1));
            }

            if (xmn_removed == null)
            {
                return;
            }

            xmn_parent = null;
            xmn_removed = null;
        }

        /// <summary>
        /// Looks for nodes whose names end in partytaxscheme and reads the inner text of child
        /// nodes matched by taxscheme and id; when there are none, it looks for taxregistration
        /// nodes instead. The input checks set p_stop and return an empty string for a null list or
        /// company.
        /// </summary>
        internal static string p_f_tax_scheme_auslesen(ref List<XmlNode> l_liste_xml_nodes, cls_BG_99_COMPANY l_BG_99_COMPANY)
        {
            cls_startwerte.p_v_default();
            byte by1 = default;
            int z1 = default;
            List<XmlNode> xmn_liste = default;
            List<XmlNode> xmn_liste_loeschen = default;
            List<XmlNode> xmn_liste_einzeln = default;
            XmlNode xmn_3 = default;
            XmlNode xmn_4 = default;
            XmlNode xmn_5 = default;
            int z2 = default;
            int z3 = default;
            string s_return = default;
            string s_id = default;
            string s_tax_scheme = default;

            s_return = string.Empty;
            #region plausis

            by1 = 1;

            while (true)
            {
                if (by1 != 1)
                {
                    break;
                }

                z1++;

                if (l_liste_xml_nodes == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", z1));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                z1++;

                if (l_BG_99_COMPANY == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", z1));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                break;
            }

            by1 = 0;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                return s_return;
            }

            #endregion

            #region Codeteil

            by1 = 1;

            while (true)
            {
                if (by1 != 1)
                {
                    break;
                }

                //<ram:ApplicableTradeTax>
                //<ram:TypeCode>VAT</ram:TypeCode>
                //<ram:CategoryCode>S</ram:CategoryCode>
                //<ram:RateApplicablePercent>19</ram:RateApplicablePercent>

                xmn_liste = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, @"partytaxscheme", string.Empty);


                z2 = 0;
                // z2 selects the layout: one or more partytaxscheme nodes lead to the child scan,
                // zero leads to the taxregistration lookup marked FACTURX below.
                z2 = xmn_liste.Count;

                if (z2 > 0)
                {
                    xmn_liste_loeschen = null;
                    xmn_liste_loeschen = new List<XmlNode>();

                    foreach (var enu in xmn_liste)
                    {
                        xmn_liste_einzeln = null;
                        // Each partytaxscheme node is expanded into its own node list, and the
                        // taxscheme and id lookups below search only within that list.
                        xmn_liste_einzeln = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(enu);

                        z3 = 0;
                        z3 = xmn_liste_einzeln.Count;

                        if (z3 > 0)
                        {
                            foreach (var enu_00 in xmn_liste_einzeln)
                            {
                                xmn_3 = null;
                                xmn_4 = null;
                                s_tax_scheme = string.Empty;
                                s_id = string.Empty;

                                //<ram:TaxScheme>
                                //<ram:ID>VAT</ram:ID>
                                //</ram:TaxScheme>

                                xmn_3 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref xmn_liste_einzeln, @"taxscheme", false);

                                // InnerText joins the text of all descendants, so for the
                                // TaxScheme sample above it is VAT when the element holds no other
                                // text.
                                if (xmn_3 != null)
                                {
                                    xmn_4 = xmn_3;
                                    s_tax_scheme = xmn_4.InnerText;
                                }

                                xmn_3 = null;

                                xmn_3 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref xmn_liste_einzeln, @"id", false);

                                if (xmn_3 != null)
                                {
                                    xmn_5 = xmn_3;
                                    s_id = xmn_5.InnerText;
                                }
                            }
                        }
                    }

                    foreach (var enu_00 in xmn_liste_loeschen)
                    {
                        p_v_xml_node_aus_liste_loeschen(true, xmn_liste, enu_00);
                    }
                }
                else
                {
                    //FACTURX

                    xmn_liste = null;
                    // Searched in the same input list as partytaxscheme, with the same empty third
                    // argument.
                    xmn_liste = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, @"taxregistration", string.Empty);


                    z2 = 0;
                    z2 = xmn_liste.Count;

                    if (z2 > 0)
                    {
                        foreach (var enu in xmn_liste)
                        {
                        }

                    }
                    break;
                }

                break;
            }

            by1 = 0;

            return s_return;

            #endregion

        }

        //nur zum Testen des Auslesens
        private static bool alt_pr_f_xml_reader_aus_datei(string l_xml_datei)
        {
            // Reads the file node by node with an XmlReader and discards the content, so it only
            // tells whether the whole file parses: true when reading reaches the end without an
            // exception, and false otherwise or for an empty path.
            cls_startwerte.p_v_default();
            byte by1 = default;
            int z1 = default;
            bool bo_return = default;
            XmlReader xmr = default;
            bool bo_try = default;
            int z2 = default;

            bo_return = false;

            #region plausis

            by1 = 1;

            while (true)
            {
                if (by1 != 1)
                {
                    break;
                }

                z1++;

                if (string.IsNullOrEmpty(l_xml_datei))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", z1));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                break;
            }

            by1 = 0;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                return false;
            }

            #endregion

            #region Codeteil

            by1 = 1;

            while (true)
            {
                if (by1 != 1)
                {
                    break;
                }

                xmr = null;

                try
                {
                    z2++;
                    bo_try = false;

                    // The using block disposes the reader on success and on exception, and reading
                    // until EOF means an error anywhere in the file surfaces as an exception.
                    using (xmr = XmlReader.Create(l_xml_datei))
                    {
                        while (xmr.EOF == false)
                        {
                            xmr.Read();
                        }
                    }

                    bo_try = true;
                }
                catch (System.Exception except)
                {
                    //System.Xml.XmlException: 'A semicolon is required to terminate [EscChar | PeChar | ParsedEntityRefChar].' - hier kommt die Fehlermeldung - obwohl das Semikolon da ist
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(except, false, true, false, string.Format("{0}", z2));
                }

                z1++;

                // z1 is 2 here, after the single input check, so this report is told apart from
                // the path check's report of 1.
                if (bo_try == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", z1));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                }

                bo_return = bo_try;

                break;
            }

            by1 = 0;

            // xmr is null when XmlReader.Create threw; otherwise it is the reader the using block
            // has already disposed.
            xmr = cls_dispose.p_f_dispose_xmlreader(xmr);

            xmr = null;

            return bo_return;

            #endregion

        }

    }
}
