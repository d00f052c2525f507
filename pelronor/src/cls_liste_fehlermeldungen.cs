/*
 * Keeps a list of message strings without duplicates. p_v_fehlermeldungen_hinzufuegen appends a
 * message only when an equal string (exact, case-sensitive comparison) is not already present, so
 * each text appears once, in first-added order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace pelronor
{
    //##########################################################################
    internal class cls_liste_fehlermeldungen : List<string>
    {
        //======================================================================
        internal cls_liste_fehlermeldungen()
        {
        }
        //======================================================================
        //
        internal void p_v_fehlermeldungen_hinzufuegen(string l_meldung)
        {
            if (!this.Contains(l_meldung))
            {
                this.Add(l_meldung);
            }
        }
    }
}
