using System.Windows.Forms;
using System.Xml.XPath;
using s2industries.ZUGFeRD;

namespace pelronor
{
    #region cls_BG_27_INVOICE_LINE_ALLOWANCE
    /// <summary>
    /// https://docs.peppol.eu/poacc/billing/3.0/syntax/ubl-invoice/cac-AllowanceCharge/
    /// BG-27 INVOICE LINE ALLOWANCES
    /// Nachlässe auf Positionsebene: Einschließlich Umsatzsteuer,
    /// die sich speziell auf die Rechnungsposition bezieht,
    /// wenn der Rechnungsbeleg die Rechnungspositionen auflistet.
    /// Allowance applicable to a single invoice line,
    /// including VAT if the Invoice document lists each line. (Ver. 2.0)
    /// </summary>
    class cls_BG_27_INVOICE_LINE_ALLOWANCE : cls_BG_99_ALLOWANCES_CHARGES
    {
        #region Konstruktoren
        #region zugeordnete übergeordnete Tags
        internal cls_BG_27_INVOICE_LINE_ALLOWANCE(cls_rechnung l_rechnung_02, cls_BG_25_INVOICE_LINE l_parent) :
            base(l_rechnung_02, l_parent)
        {
            p_rechnung_02 = null;
            p_rechnung_02 = l_rechnung_02;

            p_parent = null;
            p_parent = l_parent;
            p_wurde_analysiert = false;

        }
        #endregion
        #endregion
    }
    #endregion cls_BG_27_INVOICE_LINE_ALLOWANCE
}
