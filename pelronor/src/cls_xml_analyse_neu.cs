/*
 * Wraps one XmlDocument and its namespace manager and answers XPath queries against them. Results
 * are a text, a node or a list of nodes, optionally filtered by parent, and some methods can
 * remove the match from the document. Each method except alt_pr_f_NodeAsString runs the same
 * steps: call cls_startwerte.p_v_default, leave early on the shared stop flag or an empty search
 * string, query from the document element, then select and optionally delete. Query and removal
 * errors go to cls_try.p_f_err and cls_stop.p_f_err, whose results become
 * cls_statics.p_eigenschaften.p_stop. While that flag is true, later calls return their empty
 * default. Count problems are logged through cls_fehler_loggen instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

namespace pelronor
{
    /// <summary>
    /// Holds no state besides the document and namespace manager given at construction and caches
    /// no results. Each call therefore re-evaluates its XPath against the document's current
    /// contents, including nodes removed by earlier calls.
    /// </summary>
    internal class cls_xml_analyse_neu
    {
        //##########################################################################
        //
        private XmlDocument pr_xml_document = null;
        /// <summary>
        /// Passed to every SelectNodes call. Any prefix used in a search string must be registered
        /// here. Otherwise evaluation throws an XPathException, which the query methods catch and
        /// route to the error handlers.
        /// </summary>
        private XmlNamespaceManager pr_nsmgr = null;
        //--------------------------------------------------------------------------
        //
        internal cls_xml_analyse_neu(XmlDocument l_xml_document, XmlNamespaceManager l_nsmgr)
        {
            // Both references are stored as given, not copied. Every query reads the caller's own
            // XmlDocument, so deletions made with l_node_loeschen change that same document for
            // the caller and for all later queries.
            this.pr_xml_document = l_xml_document;
            this.pr_nsmgr = l_nsmgr;
        }
        //--------------------------------------------------------------------------
        //
        internal string p_f_analyse(string l_suchstring, int l_erwartete_anzahl = 1, bool l_node_loeschen = false)
        {
            // Returns the InnerText of the node matched by l_suchstring. It returns string.Empty
            // when the stop flag is set, the search string is empty, a failed query has set the
            // stop flag, or the match count differs from l_erwartete_anzahl (default 1). InnerText
            // joins the text of all descendants, so <a><b>1</b><c>2</c></a> yields "12". With
            // l_node_loeschen, the matched node is removed from the document after its text is
            // read. cls_startwerte.p_v_default runs on every entry, before the stop flag is
            // checked.
            cls_startwerte.p_v_default(); 

            XmlNodeList l_nXmlNodeList = null;
            bool l_try = false;
            string l_str_return = null;

            // Step counters passed as text to the error handlers. l_ctry counts try blocks entered
            // and l_ctry_neg counts the checks after them, so a failing query reports 1 and a
            // failing removal reports 2.
            int l_ctry = 0;
            int l_ctry_neg = 0;
            {
                // Every early break below returns this empty string rather than null.
                l_str_return = string.Empty;
                bool _WhileLoop = true;
                // Single-pass loop used as a breakable block. Each early exit is a break, and the
                // normal path sets _WhileLoop to false at the end, so the body never runs a second
                // time.
                while (_WhileLoop)
                {
                    {
                        // Shared stop flag. Once it is true, whether set by an earlier error here
                        // or by other code, the call does nothing and returns the empty default.
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        if (string.IsNullOrEmpty(l_suchstring))
                        {
                            break;
                        }
                        //................................................................
                        //
                        try
                        {
                            l_ctry += 1;
                            l_try = false;
                            l_nXmlNodeList = null;
                            // The XPath is evaluated with the document element as context. A
                            // relative path such as ram:X looks among the root's children, while
                            // paths starting with / or // search from the document root. A null
                            // document or a missing root element throws inside this try and is
                            // caught below.
                            l_nXmlNodeList = this.pr_xml_document.DocumentElement.SelectNodes(l_suchstring, this.pr_nsmgr);
                            l_try = true;
                        }
                        catch (Exception ex)
                        {
                            // p_stop was false on entry, so it now becomes whatever the handler
                            // returns for this exception and step number.
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_ctry));
                        }
                        //----------------------------------------------------------------
                        l_ctry_neg += 1;
                        // True only when the try block did not reach its last line, that is when
                        // an exception occurred. The second handler gets no exception, only the
                        // step counter, and its result overwrites the flag set by the first.
                        if (!l_try)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ctry_neg));
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        //................................................................
                        if (l_nXmlNodeList.Count != l_erwartete_anzahl)
                        {
                            if (l_nXmlNodeList.Count == 0)
                            {
                                // The message includes the search string. It goes to the logger
                                // rather than the stop flag, so later calls keep working.
                                cls_fehler_loggen.p_f_meldung_loggen(string.Concat("p_f_analyse", " - ", l_suchstring, " -  nicht gefunden"), true);
                            }
                            if (l_nXmlNodeList.Count > l_erwartete_anzahl)
                            {
                                cls_fehler_loggen.p_f_meldung_loggen(string.Concat("p_f_analyse", " - ", l_suchstring, " -  zu viele gefunden"), true);
                            }
                            break;
                        }
                        // Only the first match is read, even when l_erwartete_anzahl is above 1.
                        // With expected 2 and two matches, the text of the first in document order
                        // is returned.
                        l_str_return = l_nXmlNodeList[0].InnerText;
                        //----------------------------------------------------------------
                        if (l_node_loeschen)
                        {
                            // Removal is skipped when the text is empty, so a matched node without
                            // text content stays in the document.
                            if (!string.IsNullOrEmpty(l_str_return))
                            {
                                try
                                {
                                    l_ctry += 1;
                                    l_try = false;
                                    // Detaches the node from its parent in the shared document, so
                                    // later queries on the same path no longer find it.
                                    l_nXmlNodeList[0].ParentNode.RemoveChild(l_nXmlNodeList[0]);
                                    l_try = true;
                                }
                                catch (Exception ex)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_ctry));
                                }
                                //----------------------------------------------------------------
                                l_ctry_neg += 1;
                                if (!l_try)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ctry_neg));
                                }
                                if (cls_statics.p_eigenschaften.p_stop)
                                {
                                    // A failed removal still returns the text read above, because
                                    // l_str_return was set before this break.
                                    break;
                                }
                            }
                        }
                        //................................................................
                        _WhileLoop = false;
                    }
                }
                //================================================================
                l_nXmlNodeList = null;
                // Returns string.Empty for every early exit, since the result was initialised to
                // it before the loop.
                return l_str_return;
            }
        }
        //--------------------------------------------------------------------------
        //
        internal string p_f_analyse_multi(string l_suchstring, string l_suchstring_02, bool l_node_loeschen = false)
        {
            // Reads a value that must agree across several places. Each node matched by
            // l_suchstring becomes the context for l_suchstring_02, and the InnerText of every
            // sub-match is compared. The common value is returned when all compared texts are
            // equal. Otherwise a mismatch is logged and string.Empty returned. No outer match, or
            // no sub-match at all, also gives string.Empty, without a log entry.
            cls_startwerte.p_v_default(); 

            XmlNodeList l_nXmlNodeList = null;
            XmlNodeList l_nXmlNodeList_tmp = null;
            string l_str_value = null;
            bool l_try = false;
            bool l_b_gleichwertig = false;
            string l_str_return = null;

            int l_ctry = 0;
            int l_ctry_neg = 0;
            {
                l_str_return = string.Empty;
                bool _WhileLoop = true;
                while (_WhileLoop)
                {
                    {
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        if (string.IsNullOrEmpty(l_suchstring))
                        {
                            break;
                        }
                        //................................................................
                        //
                        try
                        {
                            l_ctry += 1;
                            l_try = false;
                            l_nXmlNodeList = null;
                            // Same query step as in p_f_analyse: evaluation from the document
                            // element, with errors routed to both handlers and into the stop flag.
                            l_nXmlNodeList = this.pr_xml_document.DocumentElement.SelectNodes(l_suchstring, this.pr_nsmgr);
                            l_try = true;
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_ctry));
                        }
                        //----------------------------------------------------------------
                        l_ctry_neg += 1;
                        if (!l_try)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ctry_neg));
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        //................................................................
                        if (l_nXmlNodeList.Count == 0)
                        {
                            // Zero outer matches is not treated as an error here. The call returns
                            // the empty default without logging.
                            break;
                        }
                        //................................................................
                        l_str_value = string.Empty;
                        l_b_gleichwertig = true;
                        foreach (XmlNode l_n in l_nXmlNodeList)
                        {
                            l_nXmlNodeList_tmp = null;
                            // Evaluated with each outer node as context. A second path that starts
                            // with // would instead search the whole document once per outer node
                            // and compare those hits.
                            l_nXmlNodeList_tmp = l_n.SelectNodes(l_suchstring_02, this.pr_nsmgr);
                            foreach (XmlNode l_n_tmp in l_nXmlNodeList_tmp)
                            {
                                // Leading empty texts are skipped because an empty l_str_value is
                                // simply replaced: "", "7", "7" gives "7". An empty text after a
                                // value counts as different, so "7", "" is a mismatch. "7", "7"
                                // returns "7", while "7", "19" logs and returns string.Empty.
                                if (string.IsNullOrEmpty(l_str_value))
                                {
                                    l_str_value = l_n_tmp.InnerText;
                                }
                                else
                                {
                                    if (l_n_tmp.InnerText != l_str_value)
                                    {
                                        l_b_gleichwertig = false;
                                        // Leaves only the inner loop. The check that follows then
                                        // leaves the outer loop as well.
                                        break;
                                    }
                                }
                            }
                            if (!l_b_gleichwertig)
                            {
                                break;
                            }
                        }
                        // When no sub-match existed, l_str_value is still empty and the flag still
                        // true, so the empty text is returned without logging.
                        if (l_b_gleichwertig)
                        {
                            l_str_return = l_str_value;
                        }
                        else
                        {
                            cls_fehler_loggen.p_f_meldung_loggen(string.Concat("p_f_analyse_multi", " - mehrere Werte gefunden aber die Werte sind nicht identisch"), true);
                        }
                        //..........................................................
                        if (l_node_loeschen)
                        {
                            if (!string.IsNullOrEmpty(l_str_return))
                            {
                                try
                                {
                                    l_ctry += 1;
                                    l_try = false;
                                    l_try = true;
                                }
                                catch (Exception ex)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_ctry));
                                }
                                //----------------------------------------------------------------
                                l_ctry_neg += 1;
                                if (!l_try)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ctry_neg));
                                }
                                if (cls_statics.p_eigenschaften.p_stop)
                                {
                                    break;
                                }
                            }
                        }
                        //................................................................
                        _WhileLoop = false;
                    }
                }
                //================================================================
                l_nXmlNodeList = null;
                l_nXmlNodeList_tmp = null;
                return l_str_return;
            }
        }
        //--------------------------------------------------------------------------
        //
        internal string p_f_analyse_parent(string l_suchstring, XmlNode l_parent, bool l_node_loeschen = false)
        {
            // Searches the whole document for l_suchstring and returns the InnerXml of the first
            // match, in document order, whose direct parent is the node l_parent, compared by
            // reference. InnerXml is the markup of the node's children, not its text, so
            // <a><b>1</b></a> yields <b>1</b>. Zero matches, or none directly under l_parent,
            // return string.Empty without logging. No match count is checked.
            cls_startwerte.p_v_default(); 

            XmlNodeList l_nXmlNodeList = null;
            bool l_try = false;            
            string l_str_return = null;

            int l_ctry = 0;
            int l_ctry_neg = 0;
            {
                l_str_return = string.Empty;
                bool _WhileLoop = true;
                while (_WhileLoop)
                {
                    {
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        if (string.IsNullOrEmpty(l_suchstring))
                        {
                            break;
                        }
                        //................................................................
                        //
                        try
                        {
                            l_ctry += 1;
                            l_try = false;
                            l_nXmlNodeList = null;
                            // The query covers the whole document, and filtering by parent happens
                            // afterwards. The error path is the same as in p_f_analyse.
                            l_nXmlNodeList = this.pr_xml_document.DocumentElement.SelectNodes(l_suchstring, this.pr_nsmgr);
                            l_try = true;
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_ctry));
                        }
                        //----------------------------------------------------------------
                        l_ctry_neg += 1;
                        if (!l_try)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ctry_neg));
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        //................................................................
                        if (l_nXmlNodeList.Count == 0)
                        {
                            break;
                        }
                        // Only the direct parent is compared. A match that is a grandchild of
                        // l_parent is skipped.
                        foreach (XmlNode l_n in l_nXmlNodeList)
                        {
                            //................................................................
                            if (l_n.ParentNode != l_parent)
                            {
                                continue;
                            }
                            // The first qualifying node wins. Later children of l_parent that also
                            // match are ignored.
                            l_str_return = l_n.InnerXml;
                            break;
                        }
                        //----------------------------------------------------------------
                        if (l_node_loeschen)
                        {
                            if (!string.IsNullOrEmpty(l_str_return))
                            {
                                try
                                {
                                    l_ctry += 1;
                                    l_try = false;
                                    l_try = true;
                                }
                                catch (Exception ex)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_ctry));
                                }
                                //----------------------------------------------------------------
                                l_ctry_neg += 1;
                                if (!l_try)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ctry_neg));
                                }
                                if (cls_statics.p_eigenschaften.p_stop)
                                {
                                    break;
                                }
                            }
                        }
                        //................................................................
                        _WhileLoop = false;
                    }
                }
                //================================================================
                l_nXmlNodeList = null;
                // InnerXml of the chosen node, or string.Empty when no match lies directly under
                // l_parent.
                return l_str_return;
            }
        }
        //--------------------------------------------------------------------------
        //
        internal XmlNode p_f_analyse_node(string l_suchstring, int l_erwartete_anzahl = 1, bool l_node_loeschen = false)
        {
            // Node-returning counterpart of p_f_analyse. Returns the matched XmlNode, or null on a
            // set stop flag, an empty search string, a failed query that set the flag, or a count
            // that differs from l_erwartete_anzahl. When more nodes match than expected, it tries
            // to pick one by parent and node name before giving up.
            cls_startwerte.p_v_default(); 

            XmlNodeList l_nXmlNodeList = null;
            string l_str_name = null;
            bool l_try = false;
            XmlNode l_n_return = null;

            int l_ctry = 0;
            int l_ctry_neg = 0;
            {
                l_n_return = null;
                bool _WhileLoop = true;
                while (_WhileLoop)
                {
                    {
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        if (string.IsNullOrEmpty(l_suchstring))
                        {
                            break;
                        }
                        //................................................................
                        //
                        try
                        {
                            l_ctry += 1;
                            l_try = false;
                            l_nXmlNodeList = null;
                            l_nXmlNodeList = this.pr_xml_document.DocumentElement.SelectNodes(l_suchstring, this.pr_nsmgr);
                            l_try = true;
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_ctry));
                        }
                        //----------------------------------------------------------------
                        l_ctry_neg += 1;
                        if (!l_try)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ctry_neg));
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        //................................................................
                        if (l_nXmlNodeList.Count != l_erwartete_anzahl)
                        {
                            // Zero matches logs "nicht gefunden" and returns null. Counts between
                            // 1 and l_erwartete_anzahl minus 1 return null without any log entry.
                            if (l_nXmlNodeList.Count == 0)
                            {
                                cls_fehler_loggen.p_f_meldung_loggen(string.Concat("p_f_analyse", " - ", l_suchstring, " -  nicht gefunden"), true);
                            }
                            if (l_nXmlNodeList.Count > l_erwartete_anzahl)
                            {
                                // Tie-break for too many matches. For each node, the text
                                // //parent-name//node-name is built from the document's qualified
                                // names and tested against the end of l_suchstring. Example:
                                // //ram:A//ram:B with one ram:B under ram:A and one under ram:C
                                // gives one hit, which is returned without logging. Zero or
                                // several hits reset the result to null and log "zu viele
                                // gefunden". The names carry the document's own prefixes, so a hit
                                // needs the search string to use the same ones.
                                int l_i = 0;
                                foreach (XmlNode l_n in l_nXmlNodeList)
                                {
                                    l_str_name = string.Empty;
                                    l_str_name = "//" + l_n.ParentNode.Name + "//" + l_n.Name;
                                    if (l_suchstring.EndsWith(l_str_name))
                                    {
                                        l_i += 1;
                                        l_n_return = l_n;
                                    }
                                }
                                if (l_i != 1)
                                {
                                    l_n_return = null;
                                    cls_fehler_loggen.p_f_meldung_loggen(string.Concat("p_f_analyse", " - ", l_suchstring, " -  zu viele gefunden"), true);
                                }
                            }
                            // This break skips the removal step, so a node picked by the tie-break
                            // is returned but not removed, even with l_node_loeschen.
                            break;
                        }
                        // With the expected count matched, the first node in document order is
                        // returned.
                        l_n_return = l_nXmlNodeList[0];
                        //----------------------------------------------------------------
                        if (l_node_loeschen)
                        {
                            if (l_n_return != null)
                            {
                                try
                                {
                                    l_ctry += 1;
                                    l_try = false;
                                    // The removed node is still returned. After RemoveChild its
                                    // ParentNode is null, though its OwnerDocument is unchanged.
                                    l_nXmlNodeList[0].ParentNode.RemoveChild(l_nXmlNodeList[0]);
                                    l_try = true;
                                }
                                catch (Exception ex)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_ctry));
                                }
                                //----------------------------------------------------------------
                                l_ctry_neg += 1;
                                if (!l_try)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ctry_neg));
                                }
                                if (cls_statics.p_eigenschaften.p_stop)
                                {
                                    break;
                                }
                            }
                        }
                        //................................................................
                        _WhileLoop = false;
                    }
                }
                //================================================================
                l_nXmlNodeList = null;
                // Null for every early exit, a failed tie-break or a count below the expected one.
                return l_n_return;
            }
        }
        //--------------------------------------------------------------------------
        //
        internal XmlNode p_f_analyse_parent_node(string l_suchstring, XmlNode l_parent, bool l_node_loeschen = false)
        {
            // Node-returning counterpart of p_f_analyse_parent. Returns the first match in
            // document order whose direct parent is l_parent. Returns null when nothing qualifies,
            // the search string is empty, or the stop flag is set before or by the query.
            cls_startwerte.p_v_default(); 

            XmlNodeList l_nXmlNodeList = null;
            bool l_try = false;
            XmlNode l_n_return = null;

            int l_ctry = 0;
            int l_ctry_neg = 0;
            {
                l_n_return = null;
                bool _WhileLoop = true;
                while (_WhileLoop)
                {
                    {
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        if (string.IsNullOrEmpty(l_suchstring))
                        {
                            break;
                        }
                        //................................................................
                        //
                        try
                        {
                            l_ctry += 1;
                            l_try = false;
                            l_nXmlNodeList = null;
                            l_nXmlNodeList = this.pr_xml_document.DocumentElement.SelectNodes(l_suchstring, this.pr_nsmgr);
                            l_try = true;
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_ctry));
                        }
                        //----------------------------------------------------------------
                        l_ctry_neg += 1;
                        if (!l_try)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ctry_neg));
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        //................................................................
                        if (l_nXmlNodeList.Count == 0)
                        {
                            break;
                        }
                        // The parent test is by reference, so a clone of l_parent, or a node from
                        // another XmlDocument, never counts as the parent here.
                        foreach (XmlNode l_n in l_nXmlNodeList)
                        {
                            //................................................................
                            if (l_n.ParentNode != l_parent)
                            {
                                continue;
                            }
                            l_n_return = l_n;
                            break;
                        }
                        //----------------------------------------------------------------
                        if (l_node_loeschen)
                        {
                            if (l_n_return != null)
                            {
                                try
                                {
                                    l_ctry += 1;
                                    l_try = false;
                                    l_try = true;
                                }
                                catch (Exception ex)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_ctry));
                                }
                                //----------------------------------------------------------------
                                l_ctry_neg += 1;
                                if (!l_try)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ctry_neg));
                                }
                                if (cls_statics.p_eigenschaften.p_stop)
                                {
                                    break;
                                }
                            }
                        }
                        //................................................................
                        _WhileLoop = false;
                    }
                }
                //================================================================
                l_nXmlNodeList = null;
                return l_n_return;
            }
        }
        //--------------------------------------------------------------------------
        //
        internal List<XmlNode> p_f_analyse_node_list(string l_suchstring)
        {
            // Returns every node matched by l_suchstring in document order. There is no count
            // check, no parent filter and no removal.
            cls_startwerte.p_v_default(); 

            XmlNodeList l_nXmlNodeList = null;
            bool l_try = false;
            List<XmlNode> l_List_return = null;

            int l_ctry = 0;
            int l_ctry_neg = 0;
            {
                l_List_return = null;
                bool _WhileLoop = true;
                while (_WhileLoop)
                {
                    {
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        // The list is created before the search-string check. An empty search
                        // string, a failed query that set the stop flag, or zero matches therefore
                        // all return an empty list. Only a stop flag already set on entry returns
                        // null, so callers must handle both results.
                        l_List_return = new List<XmlNode>();
                        if (string.IsNullOrEmpty(l_suchstring))
                        {
                            break;
                        }
                        //................................................................
                        //
                        try
                        {
                            l_ctry += 1;
                            l_try = false;
                            l_nXmlNodeList = null;
                            l_nXmlNodeList = this.pr_xml_document.DocumentElement.SelectNodes(l_suchstring, this.pr_nsmgr);
                            l_try = true;
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_ctry));
                        }
                        //----------------------------------------------------------------
                        l_ctry_neg += 1;
                        if (!l_try)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ctry_neg));
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        //................................................................
                        if (l_nXmlNodeList.Count == 0)
                        {
                            break;
                        }
                        // Copying into a List keeps the result usable after later edits, since an
                        // XmlNodeList from SelectNodes is only reliable while the document stays
                        // unchanged.
                        foreach (XmlNode l_n in l_nXmlNodeList)
                        {
                            l_List_return.Add(l_n);
                        }
                        //................................................................
                        _WhileLoop = false;
                    }
                }
                //================================================================
                l_nXmlNodeList = null;
                return l_List_return;
            }
        }
        //--------------------------------------------------------------------------
        //
        internal List<XmlNode> p_f_analyse_parent_node_list(string l_suchstring, XmlNode l_parent, int l_parent_ebenen, bool l_node_loeschen = false)
        {
            // Returns the matches of l_suchstring that lie one or two levels below l_parent, as
            // chosen by l_parent_ebenen. Unlike p_f_analyse_node_list, it returns null for an
            // empty search string, a set stop flag or zero matches. A non-null list may still be
            // empty when no match lies under l_parent.
            cls_startwerte.p_v_default(); 

            XmlNodeList l_nXmlNodeList = null;
            bool l_try = false;
            List<XmlNode> l_List_return = null;

            int l_ctry = 0;
            int l_ctry_neg = 0;
            {
                l_List_return = null;
                bool _WhileLoop = true;
                while (_WhileLoop)
                {
                    {
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        if (string.IsNullOrEmpty(l_suchstring))
                        {
                            break;
                        }
                        //................................................................
                        //
                        try
                        {
                            l_ctry += 1;
                            l_try = false;
                            l_nXmlNodeList = null;
                            // Whole-document query with the same error path as the other methods.
                            // The parent filter is applied to the results below.
                            l_nXmlNodeList = this.pr_xml_document.DocumentElement.SelectNodes(l_suchstring, this.pr_nsmgr);
                            l_try = true;
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_ctry));
                        }
                        //----------------------------------------------------------------
                        l_ctry_neg += 1;
                        if (!l_try)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ctry_neg));
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        //................................................................
                        if (l_nXmlNodeList.Count == 0)
                        {
                            break;
                        }
                        // Created only once at least one match exists, which is why zero matches
                        // return null instead of an empty list.
                        l_List_return = new List<XmlNode>();
                        foreach (XmlNode l_n in l_nXmlNodeList)
                        {
                            //................................................................
                            if (l_parent_ebenen == 1)
                            {
                                if (l_n.ParentNode != l_parent)
                                {
                                    continue;
                                }
                            }
                            else if (l_parent_ebenen == 2)
                            {
                                // For a child of the document element, ParentNode.ParentNode is
                                // the XmlDocument itself. Level 2 with the document as l_parent
                                // therefore keeps the root's children.
                                if (l_n.ParentNode.ParentNode != l_parent)
                                {
                                    continue;
                                }
                            }
                            //....................................................
                            l_List_return.Add(l_n);
                        }
                        //----------------------------------------------------------------
                        if (l_node_loeschen)
                        {
                            if (l_List_return != null)
                            {
                                try
                                {
                                    l_ctry += 1;
                                    l_try = false;
                                    l_try = true;
                                }
                                catch (Exception ex)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_ctry));
                                }
                                //----------------------------------------------------------------
                                l_ctry_neg += 1;
                                if (!l_try)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ctry_neg));
                                }
                                if (cls_statics.p_eigenschaften.p_stop)
                                {
                                    break;
                                }
                            }
                        }
                        //................................................................
                        _WhileLoop = false;
                    }
                }
                //================================================================
                l_nXmlNodeList = null;
                // Callers must check for null before reading Count.
                return l_List_return;
            }
        }
        //--------------------------------------------------------------------------


        // ALT

        //--------------------------------------------------------------------------
        //
        private string alt_pr_f_analyse_mit_format(string l_suchstring, string l_format_string, string l_format_wert, bool l_node_loeschen = false)
        {
            // Returns the InnerText of the first match whose serialized markup contains the text
            // built by string.Format(l_format_string, l_format_wert). Example: format code="{0}"
            // with value A finds a node whose OuterXml contains code="A", whether on the node
            // itself or on a descendant. The test is a plain substring search, so the format must
            // reproduce the document's prefixes and quoting exactly.
            cls_startwerte.p_v_default(); 

            XmlNodeList l_nXmlNodeList = null;
            XmlNode l_nXmlNode_temp = null;
            bool l_try = false;
            string l_str_return = null;

            int l_ctry = 0;
            int l_ctry_neg = 0;
            {
                l_str_return = string.Empty;
                bool _WhileLoop = true;
                while (_WhileLoop)
                {
                    {
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        if (string.IsNullOrEmpty(l_suchstring))
                        {
                            break;
                        }
                        //................................................................
                        //
                        try
                        {
                            l_ctry += 1;
                            l_try = false;
                            l_nXmlNodeList = null;
                            // Same query step and error path as in the public methods above.
                            l_nXmlNodeList = this.pr_xml_document.DocumentElement.SelectNodes(l_suchstring, this.pr_nsmgr);
                            l_try = true;
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_ctry));
                        }
                        //----------------------------------------------------------------
                        l_ctry_neg += 1;
                        if (!l_try)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ctry_neg));
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        //................................................................
                        if (l_nXmlNodeList.Count == 0)
                        {
                            break;
                        }
                        // Remembers the node that matched the formatted text, for the removal
                        // step.
                        l_nXmlNode_temp = null;
                        foreach (XmlNode l_n in l_nXmlNodeList)
                        {
                            //................................................................
                            if (l_n.OuterXml.Contains(string.Format(l_format_string, l_format_wert)))
                            {
                                l_str_return = l_n.InnerText;
                                l_nXmlNode_temp = l_n;
                                break;
                            }
                        }
                        //----------------------------------------------------------------
                        if (l_node_loeschen)
                        {
                            // Removal runs only when the found node had non-empty text. Zero
                            // matches of the formatted text leave the result empty, so nothing is
                            // removed.
                            if (!string.IsNullOrEmpty(l_str_return))
                            {
                                try
                                {
                                    l_ctry += 1;
                                    l_try = false;
                                    l_nXmlNodeList[0].ParentNode.RemoveChild(l_nXmlNode_temp);
                                    l_try = true;
                                }
                                catch (Exception ex)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_ctry));
                                }
                                //----------------------------------------------------------------
                                l_ctry_neg += 1;
                                if (!l_try)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ctry_neg));
                                }
                                if (cls_statics.p_eigenschaften.p_stop)
                                {
                                    break;
                                }
                            }
                        }
                        //................................................................
                        _WhileLoop = false;
                    }
                }
                //================================================================
                l_nXmlNodeList = null;
                l_nXmlNode_temp = null;
                // Empty string when no node contains the formatted text.
                return l_str_return;
            }
        }
        //--------------------------------------------------------------------------
        //
        private string alt_pr_f_analyse_mit_format_parent(string l_suchstring, string l_format_string, string l_format_wert, XmlNode l_parent, bool l_node_loeschen = false)
        {
            // Same as alt_pr_f_analyse_mit_format, except that matches whose direct parent is not
            // l_parent are skipped. Both the parent test and the substring test must hold.
            cls_startwerte.p_v_default(); 

            XmlNodeList l_nXmlNodeList = null;
            XmlNode l_nXmlNode_temp = null;
            bool l_try = false;
            string l_str_return = null;

            int l_ctry = 0;
            int l_ctry_neg = 0;
            {
                l_str_return = string.Empty;
                bool _WhileLoop = true;
                while (_WhileLoop)
                {
                    {
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        if (string.IsNullOrEmpty(l_suchstring))
                        {
                            break;
                        }
                        //................................................................
                        //
                        try
                        {
                            l_ctry += 1;
                            l_try = false;
                            l_nXmlNodeList = null;
                            l_nXmlNodeList = this.pr_xml_document.DocumentElement.SelectNodes(l_suchstring, this.pr_nsmgr);
                            l_try = true;
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_ctry));
                        }
                        //----------------------------------------------------------------
                        l_ctry_neg += 1;
                        if (!l_try)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ctry_neg));
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        //................................................................
                        if (l_nXmlNodeList.Count == 0)
                        {
                            break;
                        }
                        l_nXmlNode_temp = null;
                        foreach (XmlNode l_n in l_nXmlNodeList)
                        {
                            //................................................................
                            if (l_n.ParentNode != l_parent)
                            {
                                // The parent filter comes first, so a node under another parent is
                                // skipped even if its markup contains the formatted text.
                                continue;
                            }
                            if (l_n.OuterXml.Contains(string.Format(l_format_string, l_format_wert)))
                            {
                                l_str_return = l_n.InnerText;
                                l_nXmlNode_temp = l_n;
                                break;
                            }
                        }
                        //----------------------------------------------------------------
                        if (l_node_loeschen)
                        {
                            if (!string.IsNullOrEmpty(l_str_return))
                            {
                                try
                                {
                                    l_ctry += 1;
                                    l_try = false;
                                    l_nXmlNodeList[0].ParentNode.RemoveChild(l_nXmlNode_temp);
                                    l_try = true;
                                }
                                catch (Exception ex)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_ctry));
                                }
                                //----------------------------------------------------------------
                                l_ctry_neg += 1;
                                if (!l_try)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ctry_neg));
                                }
                                if (cls_statics.p_eigenschaften.p_stop)
                                {
                                    break;
                                }
                            }
                        }
                        //................................................................
                        _WhileLoop = false;
                    }
                }
                //================================================================
                l_nXmlNodeList = null;
                l_nXmlNode_temp = null;
                return l_str_return;
            }
        }
        //--------------------------------------------------------------------------
        //
        private string alt_pr_f_analyse_type_code(string l_suchstring, string l_typecode, bool l_node_loeschen = false)
        {
            // Looks through the matches of l_suchstring for the first one that has a direct
            // ram:TypeCode child whose text equals l_typecode. It returns the InnerText of that
            // whole node, which includes the type code text itself. Example:
            // <X><ram:TypeCode>T</ram:TypeCode><ram:ID>7</ram:ID></X> with l_typecode T returns
            // T7. The prefix ram must be registered in pr_nsmgr.
            cls_startwerte.p_v_default(); 

            XmlNodeList l_nXmlNodeList = null;
            XmlNodeList l_nXmlNodeList_tmp = null;
            XmlNode l_nXmlNode_temp = null;
            object l_obj_temp = null;
            bool l_try = false;
            string l_str_return = null;

            int l_ctry = 0;
            int l_ctry_neg = 0;
            {
                l_obj_temp = l_nXmlNode_temp;
                l_str_return = string.Empty;
                bool _WhileLoop = true;
                while (_WhileLoop)
                {
                    {
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        if (string.IsNullOrEmpty(l_suchstring))
                        {
                            break;
                        }
                        //................................................................
                        //
                        try
                        {
                            l_ctry += 1;
                            l_try = false;
                            l_nXmlNodeList = null;
                            l_nXmlNodeList = this.pr_xml_document.DocumentElement.SelectNodes(l_suchstring, this.pr_nsmgr);
                            l_try = true;
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_ctry));
                        }
                        //----------------------------------------------------------------
                        l_ctry_neg += 1;
                        if (!l_try)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ctry_neg));
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        //................................................................
                        if (l_nXmlNodeList.Count == 0)
                        {
                            break;
                        }
                        l_nXmlNode_temp = null;
                        foreach (XmlNode l_n in l_nXmlNodeList)
                        {
                            //................................................................
                            l_nXmlNodeList_tmp = null;
                            // The leading // searches the whole document for each match, not only
                            // below l_n, and the parent test that follows restricts the hits to
                            // direct children of l_n. This call is outside the try, so an
                            // XPathException here, such as one for an unregistered ram prefix,
                            // leaves the method.
                            l_nXmlNodeList_tmp = l_n.SelectNodes("//ram:TypeCode", this.pr_nsmgr);
                            foreach (XmlNode l_n_tmp in l_nXmlNodeList_tmp)
                            {
                                if (l_n_tmp.ParentNode != l_n)
                                {
                                    continue;
                                }
                                //....................................................
                                if (l_n_tmp.InnerText != l_typecode)
                                {
                                    continue;
                                }
                                l_str_return = l_n.InnerText;
                                break;
                            }
                            // The outer loop stops at the first node that produced non-empty text.
                            // Otherwise it moves on to the next match.
                            if (!string.IsNullOrEmpty(l_str_return))
                            {
                                break;
                            }
                        }
                        //----------------------------------------------------------------
                        if (l_node_loeschen)
                        {
                            if (!string.IsNullOrEmpty(l_str_return))
                            {
                                try
                                {
                                    l_ctry += 1;
                                    l_try = false;
                                    l_try = true;
                                }
                                catch (Exception ex)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_ctry));
                                }
                                //----------------------------------------------------------------
                                l_ctry_neg += 1;
                                if (!l_try)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ctry_neg));
                                }
                                if (cls_statics.p_eigenschaften.p_stop)
                                {
                                    break;
                                }
                            }
                        }
                        //................................................................
                        _WhileLoop = false;
                    }
                }
                //================================================================
                l_nXmlNodeList = null;
                l_nXmlNodeList_tmp = null;
                l_nXmlNode_temp = null;
                return l_str_return;
            }
        }
        //--------------------------------------------------------------------------
        //
        private string alt_pr_f_NodeAsString(XmlNode node, string xpath, XmlNamespaceManager nsmgr = null, string defaultValue = "")
        {
            // Reads the text of the first node matching xpath relative to node. It falls back to
            // defaultValue when node is null, nothing matches, or the XPath is invalid or uses an
            // undefined prefix (XPathException). It uses neither the stored document nor the
            // shared stop flag. Example: node <a><b>x</b></a> with xpath b gives x, and with xpath
            // c gives the default.
            if (node == null)
            {
                return defaultValue;
            }
            //................................................................
            try
            {
                // SelectSingleNode yields only the first match in document order. Any further
                // matches are ignored.
                XmlNode n = node.SelectSingleNode(xpath, nsmgr);
                if (n == null)
                {
                    return defaultValue;
                }
                return n.InnerText;
            }
            catch (XPathException)
            {
                return defaultValue;
            }
            catch (Exception ex)
            {
                // Any exception other than XPathException reaches the caller instead of being
                // turned into the default value.
                throw ex;
            }
        }
        //--------------------------------------------------------------------------
    }
}
