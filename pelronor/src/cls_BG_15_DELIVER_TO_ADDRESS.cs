using System.Windows;

namespace pelronor
{
    // ==============================================================
    // ship to country -> Land der tatsächlichen Leistung -> Deliver to
    // ship to country code - Land der tatsächlichen Leistung Code -> Deliver to
    // ==============================================================
    /// <summary>
    /// predefinierte Klasse
    /// </summary>
    internal class cls_BG_15_DELIVER_TO_ADDRESS : cls_BG_99_POSTAL_ADDRESS
    {
        internal cls_BG_15_DELIVER_TO_ADDRESS(cls_rechnung l_rechnung_02)
          : base(l_rechnung_02)
        {
            p_rechnung_02 = null;
            p_rechnung_02 = l_rechnung_02;

            p_wurde_analysiert = false;
        }
    }
}
