/*
 * Adds only a constructor to cls_BG_99_ITEM_ATTRIBUTES, which hands the invoice to the base,
 * assigns p_rechnung_02 again and clears p_wurde_analysiert.
 */
namespace pelronor
{
#pragma warning disable

  class cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES:cls_BG_99_ITEM_ATTRIBUTES
  {

    #region constructor / destructor

    internal cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES(cls_rechnung l_rechnung_02): base(l_rechnung_02)
    {
      p_rechnung_02 = null;
      p_rechnung_02 = l_rechnung_02;
      p_wurde_analysiert = false;
    }
    

    #endregion  // constructor / destructor

  }
}
