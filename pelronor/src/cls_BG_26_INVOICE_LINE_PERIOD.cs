/*
 * Period of one invoice line: a cls_BG_99_PERIOD built with both the invoice and the owning
 * cls_BG_25_INVOICE_LINE. The constructor repeats the base constructor's assignments of invoice,
 * parent and the analysed flag.
 */
namespace pelronor
{
    // ==============================================================
    // INVOICE LINE - PERIOD
    // ==============================================================
    internal class cls_BG_26_INVOICE_LINE_PERIOD : cls_BG_99_PERIOD
    {
        internal cls_BG_26_INVOICE_LINE_PERIOD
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
