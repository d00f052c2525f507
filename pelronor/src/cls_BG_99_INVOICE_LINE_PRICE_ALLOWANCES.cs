/*
 * Price allowances of an invoice line: a cls_BG_99_ALLOWANCES_CHARGES subtype that adds no
 * members. It offers two constructors, one without and one with the owning cls_BG_25_INVOICE_LINE.
 */
namespace pelronor
{
    // ==============================================================
    // INVOICE LINE - PRICE - ALLOWANCES Preis - Preisnachlässe
    // ==============================================================
    internal class cls_BG_99_INVOICE_LINE_PRICE_ALLOWANCES : cls_BG_99_ALLOWANCES_CHARGES
    {
        /// <summary>
        /// Without a line: only the invoice and the analysed flag are set here, and p_parent is not
        /// assigned.
        /// </summary>
        internal cls_BG_99_INVOICE_LINE_PRICE_ALLOWANCES
          (cls_rechnung l_rechnung_02)
          : base(l_rechnung_02)
        {
            p_rechnung_02 = null;
            p_rechnung_02 = l_rechnung_02;

            p_wurde_analysiert = false;
        }

        /// <summary>
        /// With a line: both arguments go to the base, then p_parent is set to the given line here
        /// as well.
        /// </summary>
        internal cls_BG_99_INVOICE_LINE_PRICE_ALLOWANCES
          (cls_rechnung l_rechnung_02,
          cls_BG_25_INVOICE_LINE l_parent)
          : base(l_rechnung_02, l_parent)
        {
            p_rechnung_02 = null;
            p_rechnung_02 = l_rechnung_02;

            p_parent = null;
            p_parent = l_parent;

            p_wurde_analysiert = false;
        }
    }
}
