/*
 * Searches a tree of invoice lines, where each item carries its own child list in
 * p_liste_BG_25_INVOICE_LINES, for the first item whose line_identifier.identifier equals a given
 * string. The method first validates its inputs and reports failures through cls_stop.p_f_err into
 * the shared flag cls_statics.p_eigenschaften.p_stop. It searches only when that flag is false,
 * and it recurses depth-first, returning the first match or null.
 */
using System.Collections.Generic;

namespace pelronor
{
    class cls_bg_funktionen
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Identifier-Suche mittels Schleifen-Rekursion
        /// </summary>
        /// <param name="l_list_BG_25_INVOICE_LINE"></param>
        /// <param name="l_line_identifier"></param>
        /// <returns></returns>
        internal static cls_BG_25_INVOICE_LINE p_f_BG_25_INVOICE_LINE_nach_line_identifier_suchen_rekursiv(List<cls_BG_25_INVOICE_LINE> l_list_BG_25_INVOICE_LINE , string l_line_identifier)
        {
            // This runs at the start of every call, including each recursive call made for a child
            // list.
            cls_startwerte.p_v_default();

            // Counts the checks reached, so the number passed to p_f_err tells which one failed: 1
            // for a null list, 2 for an empty identifier.
            int l_position = 0;

            //Ergebnis für den Caller
            cls_BG_25_INVOICE_LINE lo_BG_25_INVOICE_LINE_gefunden_in = null;

            //Zwischenergebnis der Suche
            cls_BG_25_INVOICE_LINE lo_BG_25_INVOICE_LINE_out = null;

            // This loop runs exactly once, so that break can skip the remaining checks as soon as
            // p_stop is true.
            for( int l_range_subtraktion_n_00 = 0 ; l_range_subtraktion_n_00 < 1 ; l_range_subtraktion_n_00++ )
            {
                l_position++;
                if( l_list_BG_25_INVOICE_LINE == null )
                {
                    //Fehler beschreiben
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                                                                     true
                                                                    , true
                                                                    , false
                                                                    , string.Format("{0}", l_position)
                                                                            );
                }
                // The shared flag is tested here rather than a local result, so any true value in
                // it ends validation at this point.
                if( cls_statics.p_eigenschaften.p_stop == true )
                {
                    break;
                }

                l_position++;
                if( string.IsNullOrEmpty(l_line_identifier) == true)
                {
                    //Fehler beschreiben
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                                                                     true
                                                                    , true
                                                                    , false
                                                                    , string.Format("{0}", l_position)
                                                                            );
                }
                if( cls_statics.p_eigenschaften.p_stop == true )
                {
                    break;
                }
            }

            // When p_stop is true, the search loop below runs zero times and the method returns
            // null.
            int l_durchlaeufe_n_20 = 1;
            if( cls_statics.p_eigenschaften.p_stop == true )
            {
                l_durchlaeufe_n_20 = 0;
            }

            for( int l_range_subtraktion_n_20 = 0 ; l_range_subtraktion_n_20 < l_durchlaeufe_n_20 ; l_range_subtraktion_n_20++ )
            {
                //Suche in der Liste nach einem Eintrag mit dem
                //Attribut Line-Identifier
                //Im Falle eines Treffers
                //- Ergebnis übergeben
                //Im Falle kein Treffer
                //- Weiterstieg in die Unterliste des Elements über sich selbst

                foreach( var lo_item in l_list_BG_25_INVOICE_LINE)
                {
                    // The string == comparison is ordinal and case-sensitive, and an item is
                    // compared before any of its children.
                    if( lo_item.line_identifier.identifier == l_line_identifier )
                    {
                        //Ok gefunden!!
                        lo_BG_25_INVOICE_LINE_out = lo_item;

                        //Rückgabe an den Caller
                        lo_BG_25_INVOICE_LINE_gefunden_in = lo_BG_25_INVOICE_LINE_out;
                        break;
                    }

                    // Each item's children are searched fully before the next sibling. For the
                    // list [A with child B, C] and C's identifier, the order is A, then B, then
                    // B's children, then C.
                    lo_BG_25_INVOICE_LINE_out = p_f_BG_25_INVOICE_LINE_nach_line_identifier_suchen_rekursiv(
                                                        lo_item.p_liste_BG_25_INVOICE_LINES
                                                        , l_line_identifier
                                                            );
                    // A non-null result from the child search is the first match in that subtree,
                    // so the remaining siblings are not visited.
                    if( lo_BG_25_INVOICE_LINE_out != null )
                    {
                        //Rückgabe an den Caller
                        lo_BG_25_INVOICE_LINE_gefunden_in = lo_BG_25_INVOICE_LINE_out;
                        break;
                    }

                }

                //Rückgabeübergabe
                if( lo_BG_25_INVOICE_LINE_out != null )
                {
                    lo_BG_25_INVOICE_LINE_gefunden_in = lo_BG_25_INVOICE_LINE_out;
                    break; //raus aus der Schleife
                }

                //Default: Kein Ergebnis gefunden
                lo_BG_25_INVOICE_LINE_gefunden_in = null;

            }

            //Aufräumen Hilfsvariablen
            lo_BG_25_INVOICE_LINE_out = null;

            // The result is either the matching item from the caller's list or from one of its
            // descendants, or null.
            return lo_BG_25_INVOICE_LINE_gefunden_in;
        }
        //---------------------------------------------------------------------
    }
}
