/*
 * Searches lists of XmlNode and node subtrees by element name and returns counts, text, single
 * nodes or filtered lists. Names are lowercased before comparison while the search term is used as
 * given, so only lowercase terms can match. Most methods first run argument checks inside a
 * one-pass loop that records failures in the shared cls_statics.p_eigenschaften.p_stop flag
 * through cls_stop.p_f_err, and a second one-pass loop does the search only when that flag is
 * clear. Finder methods can hand a match to the cls_xml_code removal helpers. The two sub_node
 * readers build on the list filter and the recursive node search to read a value, report it
 * through cls_code_spez and then pass the consumed node to those helpers.
 */
using System.Collections.Generic;
using System.Xml;



namespace pelronor
{
    /// <summary>
    /// Holds no fields of its own; all members are static, and any state between calls lives in
    /// cls_statics.p_eigenschaften or in the lists and nodes the caller passes in.
    /// </summary>
    internal class cls_xml_analyse
    {

        /// <summary>
        /// Counts the list nodes whose lowercased Name contains the search term; with the default
        /// empty l_parent_name each hit adds one. Name keeps any namespace prefix, so a node named
        /// "ns:OrderItem" is compared as "ns:orderitem" and is counted for both "item" and "ns:".
        /// Returns 0 when a check fails.
        /// </summary>
        internal static int p_f_anz_xml_nodes_aus_nodes_contains_v1(List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, string l_parent_name = "")
        {
            cls_startwerte.p_v_default();
            XmlNode xml_node = null;
            string v_xml_name = null;
            int i_iststand = 0;
            int i_gesamt = 0;
            int mmm = 0;
            int iii = 0;
            byte a = 0;
            byte aa = 0;
            byte aaa = 0;
            i_iststand = 0;
            a = 1;
            aa = 1;
            // The counter starts equal to a, so this loop runs exactly once; it only serves as a
            // block that break can leave early, which skips the remaining checks as soon as the
            // stop flag is set.
            for (; aa == a; aa++)
            {
                // iii numbers the checks, 1 for the list and 2 for the search term, and is passed
                // as text to p_f_err so the report shows which argument failed.
                iii++;
                if (l_liste_xml_nodes == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                iii++;
                if (string.IsNullOrEmpty(l_suchbegriff))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

            }
            aa = 0;
            // If any check left p_stop set, a drops to 0, and the work loop below, which starts
            // with aaa at 1 and runs only while aaa equals a, is skipped; the method then returns
            // its starting value.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                a = 0;
            }
            aaa = 1;
            // Second one-pass loop: it holds the actual search and runs once when a is still 1, or
            // not at all after a failed check.
            for (; aaa == a; aaa++)
            {             
                mmm = 0;
                // The count is read once before the scan; this method only reads the list, so the
                // count stays valid for the whole loop.
                mmm = l_liste_xml_nodes.Count;
                for (int jj = 0; jj < mmm; jj++)
                {
                    xml_node = null;
                    xml_node = l_liste_xml_nodes[jj];                    
                    v_xml_name = string.Empty;
                    // ToLower uses the current culture, and the term is not lowercased, so a term
                    // with capitals, such as "Item", never matches here.
                    v_xml_name = xml_node.Name.ToLower();
                    if (v_xml_name.Contains(l_suchbegriff))
                    {
                        if (string.IsNullOrEmpty(l_parent_name))
                        {
                            i_iststand++;
                        }
                        else
                        {
                        }
                    }
                }

            }
            aaa = 0;
            xml_node = null;
            return i_iststand;
        }

        /// <summary>
        /// Returns the InnerText of the first list node whose lowercased LocalName contains the
        /// term, or string.Empty when none does. By default the matched node is also handed,
        /// together with the list, to cls_xml_code.p_v_xml_node_aus_liste_loeschen.
        /// </summary>
        internal static string p_f_string_aus_nodes_contains_v1(ref List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, bool l_xml_node_aus_der_liste_loeschen = true)
        {
            cls_startwerte.p_v_default();      
            XmlNode xml_node = null;
            string v_xml_name = null;
            string s_ausgabe = null;
            int i_iststand = 0;
            int i_gesamt = 0;
            int jj = 0;
            int iii = 0;
            byte a = 0;
            byte aa = 0;
            byte aaa = 0;
            s_ausgabe = string.Empty;
            a = 1;
            aa = 1;
            for (; aa == a; aa++)
            {
                iii++;
                if (l_liste_xml_nodes == null)
                {                    
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                iii++;
                // Unlike the list check, an empty term is reported with all three p_f_err flags
                // false and does not break here; the work loop has its own empty-term exit, so an
                // empty term yields string.Empty whatever p_f_err returns.
                if (string.IsNullOrEmpty(l_suchbegriff))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {                    
                }//if (cls_statics.p_eigenschaften.p_stop == true)

            }//for (; aa == a; aa++)
            aa = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                a = 0;
            }//if (cls_statics.p_eigenschaften.p_stop == true)
            aaa = 1;
            for (; aaa == a; aaa++)
            {
                // This exit covers the case where the empty-term report above did not set p_stop.
                if (string.IsNullOrEmpty(l_suchbegriff))
                {
                    break;
                }

                i_iststand = 0;
                // The count is cached before the loop; the scan ends at the first hit, directly
                // after the removal call, so the cached count and index are never used again on a
                // list that may have changed.
                i_gesamt = l_liste_xml_nodes.Count;
                for (jj = 0; jj < i_gesamt; jj++)
                {
                    xml_node = null;
                    xml_node = l_liste_xml_nodes[jj];                   
                    v_xml_name = string.Empty;
                    // LocalName drops the namespace prefix, so "ns:Price" is compared as "price";
                    // the _v2 variant below compares Name instead, where the prefix is part of the
                    // text.
                    v_xml_name = xml_node.LocalName.ToLower();
                    if (v_xml_name.Contains(l_suchbegriff))
                    {                        
                        // InnerText joins the text of all descendants, so for
                        // <price><net>10</net><tax>2</tax></price> the value returned is "102".
                        s_ausgabe = xml_node.InnerText;
                        if (l_xml_node_aus_der_liste_loeschen)
                        {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_liste_xml_nodes, xml_node);
                        }
                        break;
                    }//if (v_xml_name.Contains(l_suchbegriff))
                }
                jj = 0;
            }//for (; aaa == a; aaa++)
            aaa = 0;
            xml_node = null;
            return s_ausgabe;
        }//internal static string p_f_string_aus_nodes_contains_v1(ref List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, bool l_xml_node_aus_der_liste_loeschen)

        
        /// <summary>
        /// Same first-match text reader as _v1, but it matches on the lowercased Name with its
        /// prefix, has no default for the removal flag, and an empty term stops in the argument
        /// checks through p_stop rather than in the work loop.
        /// </summary>
        internal static string p_f_string_aus_nodes_contains_v2(ref List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, bool l_xml_node_aus_der_liste_loeschen)
        {
            cls_startwerte.p_v_default();
            XmlNode xml_node = null;
            string v_xml_name = null;
            string s_ausgabe = null;
            int i_iststand = 0;
            int i_gesamt = 0;
            int jj = 0;
            int iii = 0;
            byte a = 0;
            byte aa = 0;
            byte aaa = 0;
            s_ausgabe = string.Empty;
            a = 1;
            aa = 1;
            for (; aa == a; aa++)
            {
                iii++;
                if (l_liste_xml_nodes == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                iii++;
                if (string.IsNullOrEmpty(l_suchbegriff))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            aa = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                a = 0;
            }
            aaa = 1;
            // Runs once when both checks passed; the first hit ends the scan, so at most one node
            // is read and handed to the removal helper.
            for (; aaa == a; aaa++)
            {              
                i_iststand = 0;
                i_gesamt = l_liste_xml_nodes.Count;
                for (jj = 0; jj < i_gesamt; jj++)
                {
                    xml_node = null;
                    xml_node = l_liste_xml_nodes[jj];                   
                    v_xml_name = string.Empty;
                    // With Name, a term such as "ns" matches every node carrying that prefix, for
                    // example "ns:price" and "ns:total"; the first one in list order wins.
                    v_xml_name = xml_node.Name.ToLower();
                    if (v_xml_name.Contains(l_suchbegriff))
                    {                        
                        s_ausgabe = xml_node.InnerText;
                        if (l_xml_node_aus_der_liste_loeschen)
                        {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_liste_xml_nodes, xml_node);
                        }
                        break;
                    }//if (v_xml_name.Contains(l_suchbegriff))
                }//for (jj = 0; jj < i_gesamt; jj++)
                jj = 0;
            }//for (; aaa == a; aaa++)
            aaa = 0;
            xml_node = null;
            return s_ausgabe;
        }//internal static string p_f_string_aus_nodes_contains_v2(ref List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, bool l_xml_node_aus_der_liste_loeschen)

        /// <summary>
        /// Depth-first search starting with the node itself: returns the InnerText of the first
        /// node, in document order, whose lowercased Name contains the term, or string.Empty when
        /// no node qualifies or a check fails.
        /// </summary>
        internal static string p_f_string_aus_node_contains_rekursiv(XmlNode l_xml_node, string l_suchbegriff)
        {
            cls_startwerte.p_v_default();
            XmlNode xml_node = null;
            string v_xml_name = null;
            int mmm = 0;
            string s_ausgabe_rekursiv = null;
            string s_ausgabe = null;
            int iii = 0;
            int jj = 0;
            byte a = 0;
            byte aa = 0;
            byte aaa = 0;
            // The result starts empty; this value is what comes back when the checks fail or
            // nothing in the subtree matches.
            s_ausgabe_rekursiv = string.Empty;
            a = 1;
            aa = 1;
            for (; aa == a; aa++)
            {
                iii++;
                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,string.Format("{0}", iii));                    
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                iii++;
                if (string.IsNullOrEmpty(l_suchbegriff))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,string.Format("{0}", iii));                    
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

            }//for (; aa == a; aa++)
            aa = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                a = 0;
            }
            aaa = 1;
            for (; aaa == a; aaa++)
            {
                v_xml_name = string.Empty;
                // Text and comment nodes are visited too; their Name is "#text" or "#comment", so
                // a term such as "text" matches the first text node reached.
                v_xml_name = l_xml_node.Name.ToLower();
                if (v_xml_name.Contains(l_suchbegriff))
                {
                    // The node's own match returns at once, even when its InnerText is empty; the
                    // caller one level up then treats that empty value as no result.
                    return l_xml_node.InnerText;
                }
                else
                {
                    // s_ausgabe_rekursiv is still empty on entry here, so the children are always
                    // searched when the node itself did not match.
                    if (string.IsNullOrEmpty(s_ausgabe_rekursiv))
                    {
                        mmm = 0;
                        mmm = l_xml_node.ChildNodes.Count;                        
                        for (jj = 0; jj < mmm; jj++)
                        {
                            xml_node = null;
                            xml_node = l_xml_node.ChildNodes[jj];
                            s_ausgabe_rekursiv = string.Empty;
                            // Each child is searched in full, down to its deepest descendants,
                            // before the next sibling is looked at.
                            s_ausgabe_rekursiv = p_f_string_aus_node_contains_rekursiv(xml_node, l_suchbegriff);
                            // Only a non-empty result ends the search; a matching child with empty
                            // InnerText, such as <price/>, counts as not found and the next
                            // sibling is tried.
                            if (!string.IsNullOrEmpty(s_ausgabe_rekursiv))
                            {
                                return s_ausgabe_rekursiv;
                            }//if (!string.IsNullOrEmpty(s_ausgabe_rekursiv))
                        }//for (jj = 0;jj < mmm; jj++)
                        jj = 0;                        
                    }

                }
            }//for (; aaa == a; aaa++)
            aaa = 0;
            xml_node = null;
            // Reached when no child gave text; the value is then the empty result of the last
            // child call, or the string.Empty set at the start.
            return s_ausgabe_rekursiv;


        }//internal static string p_f_string_aus_node_contains_rekursiv(XmlNode l_xml_node, string l_suchbegriff)


        
        /// <summary>
        /// Exact-match counterpart of the text reader: the lowercased LocalName must equal the
        /// term, so "item" matches &lt;Item&gt; and &lt;ns:item&gt; but not &lt;items&gt;. Returns
        /// the first hit's InnerText, or string.Empty, and can hand the node to the removal helper.
        /// </summary>
        internal static string p_f_string_aus_nodes_identisch_v1(ref List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, bool l_xml_node_aus_der_liste_loeschen)
        {
            cls_startwerte.p_v_default();
            XmlNode xml_node = null;
            string v_xml_name = null;
            string s_ausgabe = null;
            int i_iststand = 0;
            int i_gesamt = 0;
            int jj = 0;
            int iii = 0;
            byte a = 0;
            byte aa = 0;
            byte aaa = 0;
            s_ausgabe = string.Empty;
            a = 1;
            aa = 1;
            for (; aa == a; aa++)
            {
                iii++;
                if (l_liste_xml_nodes == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                iii++;
                if (string.IsNullOrEmpty(l_suchbegriff))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            aa = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                a = 0;
            }
            aaa = 1;
            for (; aaa == a; aaa++)
            {                
                i_iststand = 0;
                i_gesamt = l_liste_xml_nodes.Count;
                for (jj = 0; jj < i_gesamt; jj++)
                {
                    xml_node = null;
                    xml_node = l_liste_xml_nodes[jj];                    
                    v_xml_name = string.Empty;
                    v_xml_name = xml_node.LocalName.ToLower();
                    // == compares ordinally, so no culture rules apply to the match itself; the
                    // term must already be lowercase to ever be equal.
                    if (v_xml_name == l_suchbegriff)
                    {                        
                        s_ausgabe = xml_node.InnerText;
                        if (l_xml_node_aus_der_liste_loeschen)
                        {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_liste_xml_nodes, xml_node);
                        }
                        break;
                    }//if (v_xml_name == l_suchbegriff)
                }
                jj = 0;
            }//for (; aaa == a; aaa++)
            aaa = 0;
            xml_node = null;
            return s_ausgabe;
        }//internal static string p_f_string_aus_nodes_identisch_v1(ref List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, bool l_xml_node_aus_der_liste_loeschen)

        /// <summary>
        /// Returns the InnerText of the first node whose lowercased Name ends with the term, or
        /// string.Empty; the removal flag defaults to true.
        /// </summary>
        internal static string p_f_string_aus_nodes_ends_with_v1(ref List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, bool l_xml_node_aus_der_liste_loeschen = true)
        {
            cls_startwerte.p_v_default();
            XmlNode xml_node = null;
            string v_xml_name = null;
            string s_ausgabe = null;
            int i_iststand = 0;
            int i_gesamt = 0;
            int jj = 0;
            int iii = 0;
            byte a = 0;
            byte aa = 0;
            byte aaa = 0;
            s_ausgabe = string.Empty;
            a = 1;
            aa = 1;
            for (; aa == a; aa++)
            {
                iii++;
                if (l_liste_xml_nodes == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                iii++;
                if (string.IsNullOrEmpty(l_suchbegriff))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            aa = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                a = 0;
            }
            aaa = 1;
            for (; aaa == a; aaa++)
            {
               
                i_iststand = 0;
                i_gesamt = l_liste_xml_nodes.Count;
                for (jj = 0; jj < i_gesamt; jj++)
                {
                    xml_node = null;
                    xml_node = l_liste_xml_nodes[jj];
                    v_xml_name = string.Empty;
                    v_xml_name = xml_node.Name.ToLower();
                    // EndsWith(string) compares with the current culture, unlike the ordinal
                    // Contains used in the other lookups; with Name, "ns:totalprice" ends with
                    // "price" but not with "ns".
                    if (v_xml_name.EndsWith(l_suchbegriff))
                    {
                        s_ausgabe = xml_node.InnerText;
                        if (l_xml_node_aus_der_liste_loeschen)
                        {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_liste_xml_nodes, xml_node);
                        }
                        break;
                    }//if (v_xml_name.EndsWith(l_suchbegriff))
                }//for (jj = 0; jj < i_gesamt; jj++)
                jj = 0;
            }//for (; aaa == a; aaa++)
            aaa = 0;
            xml_node = null;
            return s_ausgabe;
        }//internal static string p_f_string_aus_nodes_ends_with_v1(ref List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, bool l_xml_node_aus_der_liste_loeschen)

        
        /// <summary>
        /// Node-returning form of the Name-contains lookup: gives back the first matching XmlNode
        /// itself, or null when nothing matches or a check fails, and by default hands it to the
        /// removal helper before returning.
        /// </summary>
        internal static XmlNode p_f_xml_node_aus_nodes_contains_v1(ref List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, bool l_xml_node_aus_der_liste_loeschen = true)
        {
            cls_startwerte.p_v_default();
            XmlNode xml_node = null;
            string v_xml_name = null;
            XmlNode xml_node_aus_nodes_contains_v1 = null;            
            int i_iststand = 0;
            int i_gesamt = 0;
            int ii = 0;
            int iii = 0;
            byte a = 0;
            byte aa = 0;
            byte aaa = 0;
            xml_node_aus_nodes_contains_v1 = null;            
            a = 1;
            aa = 1;
            for (; aa == a; aa++)
            {
                iii++;
                if (l_liste_xml_nodes == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                iii++;
                if (string.IsNullOrEmpty(l_suchbegriff))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            aa = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                a = 0;
            }
            aaa = 1;
            for (; aaa == a; aaa++)
            {                
                i_iststand = 0;
                i_gesamt = l_liste_xml_nodes.Count;
                for (ii = 0; ii < i_gesamt; ii++)
                {
                    xml_node = null;
                    xml_node = l_liste_xml_nodes[ii];
                    v_xml_name = string.Empty;
                    v_xml_name = xml_node.Name.ToLower();
                    if (v_xml_name.Contains(l_suchbegriff))
                    {
                        // The reference is kept before the removal call, so the caller still
                        // receives the node whatever the helper does to the list.
                        xml_node_aus_nodes_contains_v1 = xml_node;

                        if (l_xml_node_aus_der_liste_loeschen)
                        {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_liste_xml_nodes, xml_node);
                        }                        
                        // Ends the scan at the first hit, so later nodes with matching names are
                        // left in the list for further calls.
                        break;
                    }//if (v_xml_name.Contains(l_suchbegriff))
                }//for (ii = 0; ii < i_gesamt; ii++)
                ii = 0;
            }//for (; aaa == a; aaa++)
            aaa = 0;
            xml_node = null;
            return xml_node_aus_nodes_contains_v1;
        }//internal static XmlNode p_f_xml_node_aus_nodes_contains_v1(ref List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, bool l_xml_node_aus_der_liste_loeschen)

        
        /// <summary>
        /// Returns the first node whose lowercased LocalName equals the term, or null; unlike the
        /// contains lookup there is no default for the removal flag.
        /// </summary>
        internal static XmlNode p_f_xml_node_aus_nodes_identisch_v1(ref List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, bool l_xml_node_aus_der_liste_loeschen)
        {
            cls_startwerte.p_v_default();
            XmlNode xml_node = null;
            string v_xml_name = null;
            XmlNode xml_node_aus_nodes_contains_v1 = null;            
            int i_iststand = 0;
            int i_gesamt = 0;
            int ii = 0;
            int iii = 0;
            byte a = 0;
            byte aa = 0;
            byte aaa = 0;
            xml_node_aus_nodes_contains_v1 = null;            
            a = 1;
            aa = 1;
            for (; aa == a; aa++)
            {
                iii++;
                if (l_liste_xml_nodes == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                iii++;
                if (string.IsNullOrEmpty(l_suchbegriff))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }//for (; aa == a; aa++)
            aa = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                a = 0;
            }
            aaa = 1;
            for (; aaa == a; aaa++)
            {                
                i_iststand = 0;
                i_gesamt = l_liste_xml_nodes.Count;
                for (ii = 0; ii < i_gesamt; ii++)
                {
                    xml_node = null;
                    xml_node = l_liste_xml_nodes[ii];
                    v_xml_name = string.Empty;
                    // LocalName makes the match ignore prefixes: with term "id", both <Id> and
                    // <x:ID> match, while <idref> does not.
                    v_xml_name = xml_node.LocalName.ToLower();
                    if (v_xml_name == l_suchbegriff)
                    {
                        xml_node_aus_nodes_contains_v1 = xml_node;

                        if (l_xml_node_aus_der_liste_loeschen)
                        {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_liste_xml_nodes, xml_node);
                        }                        
                        break;
                    }//if (v_xml_name == l_suchbegriff)
                }//for (ii = 0; ii < i_gesamt; ii++)
                ii = 0;
            }//for (; aaa == a; aaa++)
            aaa = 0;
            xml_node = null;
            return xml_node_aus_nodes_contains_v1;


        }//internal static XmlNode p_f_xml_node_aus_nodes_identisch_v1(ref List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, bool l_xml_node_aus_der_liste_loeschen)

        
        /// <summary>
        /// Like the Name-contains node lookup, but when l_parent_name is given a hit also needs a
        /// parent whose lowercased LocalName ends with that name; hits failing the parent test are
        /// skipped and the scan goes on. Returns the accepted node or null.
        /// </summary>
        internal static XmlNode p_f_xml_node_aus_nodes_contains_ends_with_v1(ref List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, bool l_node_aus_der_liste_loeschen, string l_parent_name = "")
        {
            cls_startwerte.p_v_default();
            XmlNode xml_node = null;
            string v_xml_name = null;
            XmlNode xml_node_aus_nodes_contains_v1 = null;
            int i_iststand = 0;
            int i_gesamt = 0;
            int ii = 0;
            int iii = 0;
            byte a = 0;
            byte aa = 0;
            byte aaa = 0;
            xml_node_aus_nodes_contains_v1 = null;
            a = 1;
            aa = 1;
            for (; aa == a; aa++)
            {
                iii++;
                if (l_liste_xml_nodes == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                iii++;
                if (string.IsNullOrEmpty(l_suchbegriff))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

            }//for (; aa == a; aa++)
            aa = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                a = 0;
            }
            aaa = 1;
            for (; aaa == a; aaa++)
            {
                i_iststand = 0;
                i_gesamt = l_liste_xml_nodes.Count;
                for (ii = 0; ii < i_gesamt; ii++)
                {
                    xml_node = null;
                    xml_node = l_liste_xml_nodes[ii];
                    v_xml_name = string.Empty;
                    v_xml_name = xml_node.Name.ToLower();
                    if (v_xml_name.Contains(l_suchbegriff))
                    {
                        // Without a parent filter the first name hit is taken, as in
                        // p_f_xml_node_aus_nodes_contains_v1.
                        if (string.IsNullOrEmpty(l_parent_name))
                        {
                            xml_node_aus_nodes_contains_v1 = xml_node;

                            if (l_node_aus_der_liste_loeschen)
                            {
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_liste_xml_nodes, xml_node);
                            }
                        }
                        else
                        {
                            // Example: term "price", parent "order": a <price> under <salesorder>
                            // is taken, one under <invoice> is skipped. The test reads ParentNode,
                            // so every name hit must still be attached to a parent when a parent
                            // name is given.
                            if (xml_node.ParentNode.LocalName.ToLower().EndsWith(l_parent_name))
                            {
                                xml_node_aus_nodes_contains_v1 = xml_node;

                                if (l_node_aus_der_liste_loeschen)
                                {
                                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_liste_xml_nodes, xml_node);
                                }
                            }
                            else
                            {
                                // continue skips the break below, so the scan moves on to the next
                                // list entry instead of ending on a rejected hit.
                                continue;
                            }
                        }                        
                        // Reached only after a hit was accepted, ending the scan with that first
                        // accepted node.
                        break;
                    }//if (v_xml_name.Contains(l_suchbegriff))
                }//for (ii = 0; ii < i_gesamt; ii++)
                ii = 0;
            }//for (; aaa == a; aaa++)
            aaa = 0;
            xml_node = null;
            return xml_node_aus_nodes_contains_v1;


        }//internal static XmlNode p_f_xml_node_aus_nodes_contains_ends_with_v1(ref List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, bool l_node_aus_der_liste_loeschen, string l_parent_name = "")

        /// <summary>
        /// Node-returning form of the recursive search: checks the node itself, then its children
        /// depth-first in document order, and returns the first node whose lowercased LocalName
        /// contains the term, or null.
        /// </summary>
        internal static XmlNode p_f_xml_node_aus_node_contains_rekursiv(XmlNode l_xml_node, string l_suchbegriff)
        {
            cls_startwerte.p_v_default();
            XmlNode xml_node = null;
            string v_xml_name = null;
            XmlNode xml_node_aus_nodes_contains_v1 = null;
            int mmm = 0;
            int iii = 0;
            int jj = 0;
            byte a = 0;
            byte aa = 0;
            byte aaa = 0;
            xml_node_aus_nodes_contains_v1 = null;
            a = 1;
            aa = 1;
            for (; aa == a; aa++)
            {
                iii++;
                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                iii++;
                if (string.IsNullOrEmpty(l_suchbegriff))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

            }//for (; aa == a; aa++)
            aa = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                a = 0;
            }
            aaa = 1;
            for (; aaa == a; aaa++)
            {
                v_xml_name = string.Empty;
                // Uses LocalName, while the text-returning recursive search uses Name, so a term
                // that appears only in a prefix matches there but not here.
                v_xml_name = l_xml_node.LocalName.ToLower();
                if (v_xml_name.Contains(l_suchbegriff))
                {
                    // The node is returned even if it has no text; no text check is made in this
                    // search.
                    return l_xml_node;
                }//if (v_xml_name.Contains(l_suchbegriff))
                else
                {
                    // The result variable is still null on entry, so the children are searched
                    // whenever the node itself did not match.
                    if (xml_node_aus_nodes_contains_v1 == null)
                    {
                        mmm = 0;
                        mmm = l_xml_node.ChildNodes.Count;
                        for (jj = 0; jj < mmm; jj++)
                        {
                            xml_node = null;
                            xml_node = l_xml_node.ChildNodes[jj];
                            xml_node_aus_nodes_contains_v1 = null;
                            xml_node_aus_nodes_contains_v1  = p_f_xml_node_aus_node_contains_rekursiv(xml_node, l_suchbegriff);
                            // Any node found ends the search, so siblings after the branch holding
                            // the first match are never visited.
                            if (xml_node_aus_nodes_contains_v1 != null)
                            {
                                return xml_node_aus_nodes_contains_v1;
                            }//if (xml_node_aus_nodes_contains_v1 != null)
                        }//for (jj = 0;jj < mmm; jj++)
                        jj = 0;
                    }
                }
            }//for (; aaa == a; aaa++)
            aaa = 0;
            xml_node = null;
            // Null when the node has no children; otherwise the last child's result, which is null
            // because any found node would already have been returned.
            return xml_node_aus_nodes_contains_v1;


        }//internal static XmlNode p_f_xml_node_aus_node_contains_rekursiv(XmlNode l_xml_node, string l_suchbegriff)

        /// <summary>
        /// Filters the list to the nodes whose lowercased LocalName equals the term, keeping list
        /// order; with the default empty l_parent_name each match is added. The input list is only
        /// read and the result is a new list.
        /// </summary>
        internal static List<XmlNode> p_f_liste_xml_nodes_aus_nodes_identisch_v2(List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, string l_parent_name = "")
        {
            cls_startwerte.p_v_default();
            XmlNode xml_node = null;
            string v_xml_name = null;
            List<XmlNode> l_liste_xml_nodes_neue = null;
            int i_iststand = 0;
            int i_gesamt = 0;
            int ii = 0;
            int iii = 0;
            byte a = 0;
            byte aa = 0;
            byte aaa = 0;
            // The result list is created before the checks, so bad input gives an empty list
            // rather than null.
            l_liste_xml_nodes_neue = new List<XmlNode>();
            a = 1;
            aa = 1;
            for (; aa == a; aa++)
            {
                iii++;
                if (l_liste_xml_nodes == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                iii++;
                if (string.IsNullOrEmpty(l_suchbegriff))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            aa = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                a = 0;
            }
            aaa = 1;
            for (; aaa == a; aaa++)
            {                
                i_iststand = 0;
                i_gesamt = l_liste_xml_nodes.Count;
                for (ii = 0; ii < i_gesamt; ii++)
                {
                    xml_node = null;
                    xml_node = l_liste_xml_nodes[ii];                    
                    v_xml_name = string.Empty;
                    v_xml_name = xml_node.LocalName.ToLower();
                    if (v_xml_name == l_suchbegriff)
                    {
                        if (string.IsNullOrEmpty(l_parent_name))
                        {
                            l_liste_xml_nodes_neue.Add(xml_node);                            
                        }
                        else
                        {
                        }
                    }//if (v_xml_name == l_suchbegriff)
                }//for (ii = 0; ii < i_gesamt; ii++)
                ii = 0;
            }//for (; aaa == a; aaa++)
            aaa = 0;
            xml_node = null;
            return l_liste_xml_nodes_neue;

        }//internal static List<XmlNode> p_f_liste_xml_nodes_aus_nodes_identisch_v2(List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, string l_parent_name = "")

        /// <summary>
        /// Name-contains filter into a new list: with the default empty l_parent_name every node
        /// whose lowercased Name contains the term is added in list order. The sub_node readers
        /// below use it to find their one outer node.
        /// </summary>
        internal static List<XmlNode> p_f_liste_xml_nodes_aus_nodes_contains_v2(List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, string l_parent_name = "")
        {
            cls_startwerte.p_v_default();
            XmlNode xml_node = null;
            string v_xml_name = null;
            List<XmlNode> l_liste_xml_nodes_neue = null;
            int i_iststand = 0;
            int i_gesamt = 0;
            int ii = 0;
            int iii = 0;
            byte a = 0;
            byte aa = 0;
            byte aaa = 0;
            l_liste_xml_nodes_neue = new List<XmlNode>();
            a = 1;
            aa = 1;
            for (; aa == a; aa++)
            {
                iii++;
                if (l_liste_xml_nodes == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                iii++;
                if (string.IsNullOrEmpty(l_suchbegriff))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            aa = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                a = 0;
            }
            aaa = 1;
            for (; aaa == a; aaa++)
            {                
                i_iststand = 0;
                i_gesamt = l_liste_xml_nodes.Count;
                for (ii = 0; ii < i_gesamt; ii++)
                {
                    xml_node = null;
                    xml_node = l_liste_xml_nodes[ii];
                    v_xml_name = string.Empty;
                    // For term "addr" the entries "address", "billingaddr" and "ns:addrline" are
                    // all kept, so callers that want a single hit must check the count.
                    v_xml_name = xml_node.Name.ToLower();
                    if (v_xml_name.Contains(l_suchbegriff))
                    {
                        if (string.IsNullOrEmpty(l_parent_name))
                        {
                            l_liste_xml_nodes_neue.Add(xml_node);
                        }
                        else
                        {                            
                        }
                    }//if (v_xml_name.Contains(l_suchbegriff))
                }//for (ii = 0; ii < i_gesamt; ii++)
                ii = 0;
            }//for (; aaa == a; aaa++)
            aaa = 0;
            xml_node = null;
            return l_liste_xml_nodes_neue;

        }//internal static List<XmlNode> p_f_liste_xml_nodes_aus_nodes_contains_v2(List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, string l_parent_name = "")

        /// <summary>
        /// EndsWith filter into a new list in list order; when l_parent_name is given, a node is
        /// kept only if its parent's lowercased LocalName also ends with that name. Bad input gives
        /// an empty list.
        /// </summary>
        internal static List<XmlNode> p_f_liste_xml_nodes_aus_nodes_ends_with_v2(List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, string l_parent_name = "")
        {
            cls_startwerte.p_v_default();
            XmlNode xml_node = null;
            string v_xml_name = null;
            List<XmlNode> l_liste_xml_nodes_neue = null;
            int i_iststand = 0;
            int i_gesamt = 0;
            int ii = 0;
            int iii = 0;
            byte a = 0;
            byte aa = 0;
            byte aaa = 0;
            l_liste_xml_nodes_neue = new List<XmlNode>();
            a = 1;
            aa = 1;
            for (; aa == a; aa++)
            {
                iii++;
                if (l_liste_xml_nodes == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                iii++;
                if (string.IsNullOrEmpty(l_suchbegriff))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            aa = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                a = 0;
            }
            aaa = 1;
            for (; aaa == a; aaa++)
            {
                
                i_iststand = 0;
                i_gesamt = l_liste_xml_nodes.Count;
                for (ii = 0; ii < i_gesamt; ii++)
                {
                    xml_node = null;
                    xml_node = l_liste_xml_nodes[ii];
                    v_xml_name = string.Empty;
                    v_xml_name = xml_node.Name.ToLower();
                    if (v_xml_name.EndsWith(l_suchbegriff))
                    {
                        if (string.IsNullOrEmpty(l_parent_name))
                        {
                            l_liste_xml_nodes_neue.Add(xml_node);
                        }
                        else
                        {
                            // Example: term "street", parent "address": a <street> under
                            // <billingaddress> is kept, a <street> under <shop> is dropped;
                            // ParentNode must be set for every name hit when this filter is used.
                            if (xml_node.ParentNode.LocalName.ToLower().EndsWith(l_parent_name))
                            {
                                l_liste_xml_nodes_neue.Add(xml_node);
                            }
                        }
                    }//if (v_xml_name.EndsWith(l_suchbegriff))

                }//for (ii = 0; ii < i_gesamt; ii++)
                ii = 0;
            }//for (; aaa == a; aaa++)
            aaa = 0;
            xml_node = null;
            return l_liste_xml_nodes_neue;
        }//internal static List<XmlNode> p_f_liste_xml_nodes_aus_nodes_ends_with_v2(List<XmlNode> l_liste_xml_nodes, string l_suchbegriff, string l_parent_name = "")

        /// <summary>
        /// Builds a new list from the node's ChildNodes in document order; the node and its
        /// children are only read, and there is no argument check, so l_xml_node must not be null.
        /// </summary>
        internal static List<XmlNode> p_f_liste_xml_nodes_aus_node(XmlNode l_xml_node)
        {
            cls_startwerte.p_v_default();
            List<XmlNode> l_liste_xml_nodes_neu = null;
            l_liste_xml_nodes_neu = null;
            l_liste_xml_nodes_neu = new List<XmlNode>();
            foreach (XmlNode xml_node in l_xml_node.ChildNodes)
            {
                if (l_xml_node.NodeType == XmlNodeType.Element)
                {
                    l_liste_xml_nodes_neu.Add(xml_node);
                }                
            }//foreach (XmlNode xml_node in l_xml_node.ChildNodes)
            return l_liste_xml_nodes_neu;
        }//internal static List<XmlNode> p_f_liste_xml_nodes_aus_node(XmlNode l_xml_node)

        /// <summary>
        /// Walks down through single-child wrappers and returns the children of the first level
        /// that is not one. While the current node has exactly one child and that child is an
        /// element, the child becomes the current node; the walk stops at a level with several
        /// children or with a single non-element child, and returns that level's children. Returns
        /// null for a node without children or when the check fails.
        /// </summary>
        internal static List<XmlNode> p_f_liste_xml_nodes_aus_node_nur_oberste_ebene_v1(XmlNode l_xml_node)
        {
            cls_startwerte.p_v_default();
            string s_inhalt = string.Empty;
            bool b_raus = false;
            List<XmlNode> l_liste_xml_nodes_oberste_ebene = null;
            int iii = 0;
            byte a = 0;
            byte aa = 0;
            byte aaa = 0;
            a = 1;
            aa = 1;
            for (; aa == a; aa++)
            {
                iii++;
                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

            }//for (; aa == a; aa++)
            aa = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                a = 0;
            }
            aaa = 1;
            for (; aaa == a; aaa++)
            {
                // A node without children returns null, not an empty list, because the result list
                // is only created inside the loop below.
                if (l_xml_node.ChildNodes.Count == 0)
                {
                    break;
                }

                b_raus = false;
                // Example: for <root><wrap><a/><b/></wrap></root> started at root, the first pass
                // lists [wrap], a single element, so wrap becomes current; the second pass lists
                // [a, b] and returns them.
                while (b_raus == false)
                {
                    // Reached when the walk lands on an element without children, such as
                    // <root><leaf/></root>: the loop ends and the list from the previous pass,
                    // here [leaf], is returned.
                    if (l_xml_node.ChildNodes.Count == 0)
                    {
                        break;
                    }//if (l_xml_node.ChildNodes.Count == 0)
                    l_liste_xml_nodes_oberste_ebene = null;
                    l_liste_xml_nodes_oberste_ebene = new List<XmlNode>();
                    // The list is rebuilt on every pass from the current node, so only the last
                    // level visited is returned.
                    for (int ii = 0; ii < l_xml_node.ChildNodes.Count; ii++)
                    {
                        l_liste_xml_nodes_oberste_ebene.Add(l_xml_node.ChildNodes[ii]);
                    }//for (int ii = 0; ii < l_xml_node.ChildNodes.Count; ii++)
                    if (l_liste_xml_nodes_oberste_ebene.Count == 0)
                    {                        
                        s_inhalt = string.Empty;
                    }
                    else if (l_liste_xml_nodes_oberste_ebene.Count == 1)
                    {
                        if (l_liste_xml_nodes_oberste_ebene[0].PreviousSibling == null)
                        {
                            if (l_liste_xml_nodes_oberste_ebene[0].NextSibling == null)
                            {
                                // A single element child means this level is only a wrapper, so
                                // the walk moves one level down by replacing the local parameter;
                                // the caller's variable is not touched.
                                if (l_liste_xml_nodes_oberste_ebene[0].NodeType == XmlNodeType.Element)
                                {
                                    l_xml_node = null;
                                    l_xml_node = l_liste_xml_nodes_oberste_ebene[0];                                    
                                }//if (l_liste_xml_nodes_oberste_ebene[0].NodeType == XmlNodeType.Element)
                                else
                                {
                                    // A single non-element child, such as the text in
                                    // <price>10</price>, ends the walk with that one-node list.
                                    b_raus = true;                                    
                                    break;
                                }//else
                            }//if (l_liste_xml_nodes_oberste_ebene[0].NextSibling == null)
                            else
                            {
                            }//else
                        }//if (l_liste_xml_nodes_oberste_ebene[0].PreviousSibling == null)
                        else
                        {
                        }//else
                    }//else if (l_liste_xml_nodes_oberste_ebene.Count == 1)
                    else
                    {
                        // Two or more children make this the level wanted; they are returned as
                        // they are, text and comment nodes included.
                        b_raus = true;
                        //oberste ebene - deshalb raus aus der schleife
                        break;
                    }
                }//while (b_raus == false)                

            }//for (; aaa == a; aaa++)
            aaa = 0;            
            return l_liste_xml_nodes_oberste_ebene;
        }//internal static List<XmlNode> p_f_liste_xml_nodes_aus_node_nur_oberste_ebene_v1(XmlNode l_xml_node)

        /// <summary>
        /// Returns every direct child of the node, of any node type, in a new list in document
        /// order, with no descent and no argument check.
        /// </summary>
        internal static List<XmlNode> p_f_liste_xml_nodes_aus_node_nur_oberste_ebene_v2(XmlNode l_xml_node)
        {
            cls_startwerte.p_v_default();
            List<XmlNode> l_liste_xml_nodes_neu = null;
            l_liste_xml_nodes_neu = null;
            l_liste_xml_nodes_neu = new List<XmlNode>();
            foreach (XmlNode xml_node in l_xml_node.ChildNodes)
            {
                l_liste_xml_nodes_neu.Add(xml_node);
            }//foreach (XmlNode xml_node in l_xml_node.ChildNodes)
            return l_liste_xml_nodes_neu;
        }//internal static List<XmlNode> p_f_liste_xml_nodes_aus_node_nur_oberste_ebene_v2(XmlNode l_xml_node)
        /// <summary>
        /// Appends every element below l_xml_node, not the node itself, to the caller's list in
        /// document pre-order: for &lt;r&gt;&lt;a&gt;&lt;b/&gt;&lt;/a&gt;&lt;c/&gt;&lt;/r&gt;
        /// started at r the list receives a, b, c.
        /// </summary>
        internal static void p_v_liste_aller_xml_nodes_aus_node_rekursiv(List<XmlNode> l_liste_xml_nodes, XmlNode l_xml_node)
        {
            foreach (XmlNode xml_node in l_xml_node.ChildNodes)
            {
                // Only elements are stored, but every child is recursed into; text nodes have no
                // children, so their calls add nothing.
                if (xml_node.NodeType == XmlNodeType.Element)
                {
                    l_liste_xml_nodes.Add(xml_node);
                }//if (xml_node.NodeType == XmlNodeType.Element)
                // The list is only appended to and never cleared, so calling this twice with the
                // same list stores each element twice.
                p_v_liste_aller_xml_nodes_aus_node_rekursiv(l_liste_xml_nodes, xml_node);
            }//foreach (XmlNode xml_node in l_xml_node.ChildNodes)            
        }//internal static void p_v_liste_aller_xml_nodes_aus_node_rekursiv(List<XmlNode> l_liste_xml_nodes, XmlNode l_xml_node)

        /// <summary>
        /// Reads one value from a two-level path. The list must hold exactly one node whose
        /// lowercased Name contains l_suchstring_xml_node; inside that node, the node itself or its
        /// first descendant whose LocalName contains l_suchstring_sub_xml_node supplies its
        /// InnerText through l_ausgabe. A non-empty value is reported and the outer node goes to
        /// the removal helper; the same list object is returned.
        /// </summary>
        internal static List<XmlNode> p_f_xml_sub_node_einer_xml_node_auslesen_contains(List<XmlNode> l_liste_xml_nodes, string l_suchstring_xml_node, string l_suchstring_sub_xml_node, int l_bt_nr, int l_index, out string l_ausgabe)
        {
            cls_startwerte.p_v_default();
            List<XmlNode> l_liste_xml_nodes_einer_xml_node_neu = null;
            XmlNode xml_node_neu = null;
            int i_anzahl = 0;
            l_ausgabe = string.Empty;
            l_liste_xml_nodes_einer_xml_node_neu = null;
            // The filter leaves the input list unchanged and gives a new list of all outer
            // candidates.
            l_liste_xml_nodes_einer_xml_node_neu = p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, l_suchstring_xml_node, "");
            i_anzahl = l_liste_xml_nodes_einer_xml_node_neu.Count;
            // Zero or several outer hits leave l_ausgabe empty and change nothing, so an ambiguous
            // term matching both <address> and <billingaddress> yields no value.
            if (i_anzahl == 1)
            {
                xml_node_neu = null;
                // The recursive search checks the outer node itself first, so a sub term that also
                // occurs in the outer node's own name returns the outer node's whole InnerText.
                xml_node_neu = p_f_xml_node_aus_node_contains_rekursiv(l_liste_xml_nodes_einer_xml_node_neu[0], l_suchstring_sub_xml_node);
                if (xml_node_neu != null)
                {
                    l_ausgabe = xml_node_neu.InnerText;
                    // An empty InnerText counts as no value: nothing is reported and no node is
                    // handed on.
                    if (string.IsNullOrEmpty(l_ausgabe) == false)
                    {
                        cls_meldungen.p_v_erreicht();
                        // The entry is labelled with both search terms joined by " - ", for
                        // example "address - street", with l_bt_nr and l_index passed through
                        // unchanged.
                        cls_code_spez.p_v_listen_eintrag(l_bt_nr, l_index, "name der variablen", l_ausgabe, l_suchstring_xml_node + " - " + l_suchstring_sub_xml_node, false);
                        // This overload takes the value read as its first argument, where the list
                        // lookups pass true, and receives the outer node, not the sub node the
                        // text came from.
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_ausgabe, l_liste_xml_nodes, l_liste_xml_nodes_einer_xml_node_neu[0]);
                    }
                }//if (xml_node_neu != null)
                else
                {
                    // When no sub node matched, the text of the first list node whose LocalName
                    // contains the outer term is used instead, with removal off in that call, so
                    // only the helper call below receives the node.
                    l_ausgabe = p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes, l_suchstring_xml_node, false);
                    if (string.IsNullOrEmpty(l_ausgabe) == false)
                    {
                        cls_meldungen.p_v_erreicht();
                        cls_code_spez.p_v_listen_eintrag(l_bt_nr, l_index, "name der variablen", l_ausgabe, l_suchstring_xml_node + " - " + l_suchstring_sub_xml_node, false);
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_ausgabe, l_liste_xml_nodes, l_liste_xml_nodes_einer_xml_node_neu[0]);
                    }
                }
            }//if (i_anzahl == 1)
            l_liste_xml_nodes_einer_xml_node_neu = null;
            xml_node_neu = null;
            // Returns the list passed in, not a copy, so changes made to it by the removal helper
            // are seen through both references.
            return l_liste_xml_nodes;
        }//internal static List<XmlNode> p_f_xml_sub_node_einer_xml_node_auslesen_contains(List<XmlNode> l_liste_xml_nodes, string l_suchstring_xml_node, string l_suchstring_sub_xml_node, int l_bt_nr, int l_index, out string l_ausgabe)

        /// <summary>
        /// Array form of the reader above: after finding exactly one outer node, each sub term is
        /// searched inside it, and l_ausgabe gets one entry per term, in term order, with
        /// string.Empty for terms that found no node. l_bt_nr and l_index are indexed in step with
        /// the terms, so both arrays need at least as many entries as l_suchstring_sub_xml_node.
        /// </summary>
        internal static List<XmlNode> p_f_xml_sub_nodes_einer_xml_node_auslesen_contains(List<XmlNode> l_liste_xml_nodes, string l_suchstring_xml_node, string[] l_suchstring_sub_xml_node, int[] l_bt_nr, int[] l_index, out string[] l_ausgabe)
        {
            cls_startwerte.p_v_default();
            List<XmlNode> l_liste_xml_nodes_einer_xml_node_neu = null;
            List<XmlNode> l_liste_xml_nodes_einer_xml_node_neu_loeschen = null;
            XmlNode xml_node_neu = null;
            List<string> l_liste_ausgabe = null;
            string s_ausgabe = null;
            int l_anzahl = 0;
            int i_anzahl = 0;

            // l_ausgabe stays null when the outer node is not unique or the term array is empty.
            l_ausgabe = null;
            l_liste_ausgabe = null;
            l_liste_ausgabe = new List<string>();

            l_liste_xml_nodes_einer_xml_node_neu_loeschen = null;
            l_liste_xml_nodes_einer_xml_node_neu_loeschen = new List<XmlNode>();
            l_liste_xml_nodes_einer_xml_node_neu = null;
            l_liste_xml_nodes_einer_xml_node_neu = p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, l_suchstring_xml_node, "");
            i_anzahl = l_liste_xml_nodes_einer_xml_node_neu.Count;
            if (i_anzahl == 1)
            {
                l_anzahl = 0;
                // l_anzahl counts the terms visited and is the position used in l_bt_nr and
                // l_index; it advances for found and missing terms alike, so with terms ["street",
                // "zip", "city"] and no zip node, city is reported with l_bt_nr[2].
                foreach (string ii in l_suchstring_sub_xml_node)
                {
                    xml_node_neu = null;
                    // Every term is searched from the same outer node, so two terms may match the
                    // same descendant.
                    xml_node_neu = p_f_xml_node_aus_node_contains_rekursiv(l_liste_xml_nodes_einer_xml_node_neu[0], ii);
                    if (xml_node_neu != null)
                    {
                        s_ausgabe = string.Empty;
                        s_ausgabe = xml_node_neu.InnerText;
                        // The text is stored even when empty, keeping output positions aligned
                        // with the terms.
                        l_liste_ausgabe.Add(s_ausgabe);
                        if (string.IsNullOrEmpty(s_ausgabe) == false)
                        {
                            // Only non-empty values are reported and queued; p_v_erreicht is not
                            // called here, unlike in the single-value reader.
                            cls_code_spez.p_v_listen_eintrag(l_bt_nr[l_anzahl], l_index[l_anzahl], "name der variablen", s_ausgabe, l_suchstring_xml_node + " - " + ii, false);
                            // Nodes are only queued here and handed on after the loop, so the
                            // subtree stays the same for every term's search.
                            l_liste_xml_nodes_einer_xml_node_neu_loeschen.Add(xml_node_neu);
                        }
                    }
                    else
                    {
                        l_liste_ausgabe.Add(string.Empty);                        
                    }
                    l_anzahl++;
                }//foreach (string ii in l_suchstring_sub_xml_node)
                if (l_liste_ausgabe.Count > 0)
                {
                    // ToArray gives the caller its own array, sized by the number of terms
                    // visited.
                    l_ausgabe = l_liste_ausgabe.ToArray();
                }
                if (l_liste_xml_nodes_einer_xml_node_neu_loeschen.Count > 0)
                {
                    foreach (XmlNode ii in l_liste_xml_nodes_einer_xml_node_neu_loeschen)
                    {
                        // Each queued node goes to the parent-removal helper rather than the list
                        // helper; the outer list object itself is not passed.
                        cls_xml_code.p_v_xml_node_aus_dem_parent_loeschen(ii);
                    }//foreach (XmlNode ii in l_liste_xml_nodes_einer_xml_node_neu_loeschen)
                }//if (l_liste_xml_nodes_einer_xml_node_neu_loeschen.Count > 0)
                l_anzahl = 0;
            }//if (i_anzahl == 1)
            l_liste_xml_nodes_einer_xml_node_neu = null;
            l_liste_xml_nodes_einer_xml_node_neu_loeschen = null;
            xml_node_neu = null;
            l_liste_ausgabe = null;
            // The caller's list is returned as given; this method never adds to or removes from it
            // directly.
            return l_liste_xml_nodes;
        }//internal static List<XmlNode> p_f_xml_sub_nodes_einer_xml_node_auslesen_contains(List<XmlNode> l_liste_xml_nodes, string l_suchstring_xml_node, string[] l_suchstring_sub_xml_node, int[] l_bt_nr, int[] l_index, out string[] l_ausgabe)

        /// <summary>
        /// Reads a value from the node's markup: when the term occurs in neither the lowercased
        /// LocalName nor the lowercased InnerText but does occur in the lowercased OuterXml, the
        /// text between the next =" after the term and the following quote is returned in its
        /// original casing; otherwise string.Empty.
        /// </summary>
        private static string alt_pr_f_string_aus_node_contains_v1(XmlNode l_xml_node, string l_suchbegriff)
        {
            cls_startwerte.p_v_default();
            string s_help_v1 = null;            
            string l_ausgabe_alt = null;
            string l_ausgabe = null;
            int i_iststand = 0;
            int i_anz = 0;
            int iii = 0;
            int i_anzahl_durchlaeufe = 0;
            
            byte a = 0;
            byte aa = 0;
            byte aaa = 0;
            l_ausgabe = string.Empty;            
            a = 1;
            aa = 1;
            for (; aa == a; aa++)
            {
                iii++;
                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iii));                    
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                iii++;
                // An empty term is reported with all p_f_err flags false and is not acted on here;
                // the work loop leaves on it separately.
                if (string.IsNullOrEmpty(l_suchbegriff))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", iii));                    
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {                    
                }//if (cls_statics.p_eigenschaften.p_stop == true)
                
            }//for (; aa == a; aa++)
            aa = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                a = 0;
            }//if (cls_statics.p_eigenschaften.p_stop == true)
            aaa = 1;
            for (; aaa == a; aaa++)
            {
                if (string.IsNullOrEmpty(l_suchbegriff))
                {
                    break;
                }
                i_iststand = 0;
                // A match in the name or in the text leaves the result empty; only a match found
                // solely in the markup, such as in an attribute, is extracted.
                if (l_xml_node.LocalName.ToLower().Contains(l_suchbegriff))
                {
                }
                else
                {
                    if (l_xml_node.InnerText.ToLower().Contains(l_suchbegriff))
                    {
                    }//if (l_xml_node.InnerText.ToLower().Contains(l_suchbegriff))
                    else
                    {
                        if (l_xml_node.OuterXml.ToLower().Contains(l_suchbegriff))
                        {
                            s_help_v1 = string.Empty;
                            s_help_v1 = l_xml_node.OuterXml.ToLower();
                            i_iststand = 0;
                            // Worked example: the OuterXml <a Key="Val" /> with term "key" is
                            // lowered to <a key="val" />, and the term is found at 3.
                            i_iststand = s_help_v1.IndexOf(l_suchbegriff);
                            if (i_iststand >= 0)
                            {
                                // The search for =" starts one past the term's start and finds 6
                                // in the example; adding 2 steps over those two characters to the
                                // value start, 8.
                                i_iststand = s_help_v1.IndexOf("=\"", i_iststand + 1);
                                i_iststand += 2;
                                if (i_iststand >= 0)
                                {
                                    // The rest of the lowered text from 8 is val" />, whose first
                                    // quote is at 3, which is the value length.
                                    l_ausgabe_alt = s_help_v1.Substring(i_iststand);
                                    i_anz = 0;
                                    i_anz = l_ausgabe_alt.IndexOf("\"");
                                    // The value is cut from the original OuterXml, not from the
                                    // lowered copy, so the example returns Val with its casing;
                                    // this relies on lowering leaving every character position
                                    // unchanged, as in the example.
                                    l_ausgabe = l_xml_node.OuterXml.Substring(i_iststand, i_anz);
                                }
                            }
                        }//if (l_xml_node.OuterXml.ToLower().Contains(l_suchbegriff))
                    }//else
                }//else if (l_xml_node.InnerText.ToLower().Contains(l_suchbegriff))

            }//for (; aaa == a; aaa++)
            aaa = 0;            
            return l_ausgabe;
        }//private static string alt_pr_f_string_aus_node_contains_v1(XmlNode l_xml_node, string l_suchbegriff)
    }//internal class cls_xml_analyse
}//namespace pelronor
