/*
 * A generic list that also carries the level number passed to its constructor.
 */
using System;
using System.Collections.Generic;

namespace pelronor {
    internal class cls_liste_BG25_INVOICE_LINE<T> : List<T> {
        internal Int32 p_ebene = 0;
        internal cls_liste_BG25_INVOICE_LINE(Int32 l_ebene) { p_ebene = 0; p_ebene = l_ebene; }
    }
}
