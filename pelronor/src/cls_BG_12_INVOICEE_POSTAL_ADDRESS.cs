
/*
 * Holds the invoicee postal address of an invoice: the constructor passes the invoice to the
 * postal address base, stores it in p_rechnung_02 and resets p_wurde_analysiert to false.
 */
using FirebirdSql;
using FirebirdSql.Data.FirebirdClient;

using s2industries.ZUGFeRD;

using static System.Net.Mime.MediaTypeNames;
using static System.Windows.Forms.LinkLabel;

namespace pelronor
{
  internal class cls_BG_12_INVOICEE_POSTAL_ADDRESS : cls_BG_99_POSTAL_ADDRESS
  {
    internal cls_BG_12_INVOICEE_POSTAL_ADDRESS(cls_rechnung l_rechnung_02) : base(l_rechnung_02)
    {
      p_rechnung_02 = null;
      p_rechnung_02 = l_rechnung_02;
      p_wurde_analysiert = false;
    }
  }
}
