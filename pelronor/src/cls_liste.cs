using System;
using System.Collections.Generic;

namespace pelronor
{
    /// <summary>
    /// Grundliste der typisierten Listen (z.B. cls_liste_groupbox): eine List&lt;T&gt;,
    /// auf der die abgeleiteten Listen ihre Suchmethoden aufbauen.
    /// </summary>
    internal class cls_liste<T> : List<T>
    {
        internal cls_liste() { }
    }
}
