/*
 * Seller tax representative postal address: a cls_BG_99_POSTAL_ADDRESS subtype that adds no
 * members. Its constructor passes the invoice to the base, then sets p_rechnung_02 and
 * p_wurde_analysiert again.
 */
namespace pelronor
{
    // ==============================================================
    // SELLER TAX REPRESENTATIVE POSTAL ADDRESS
    // ==============================================================
    internal class cls_BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS
      : cls_BG_99_POSTAL_ADDRESS
    {
        internal cls_BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS
          (cls_rechnung l_rechnung_02)
          : base(l_rechnung_02)
        {
            p_rechnung_02 = null;
            p_rechnung_02 = l_rechnung_02;

            p_wurde_analysiert = false;
        }
    }
}
