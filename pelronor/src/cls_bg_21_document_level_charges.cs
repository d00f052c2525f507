using System.Windows.Forms;
using System.Xml.XPath;
using s2industries.ZUGFeRD;

namespace pelronor
{
    #region cls_BG_21_DOCUMENT_LEVEL_CHARGES
    /// <summary>
    /// https://docs.peppol.eu/poacc/billing/3.0/syntax/ubl-invoice/cac-AllowanceCharge/cbc-MultiplierFactorNumeric/
    /// https://docs.peppol.eu/poacc/billing/3.0/syntax/ubl-invoice/cac-AllowanceCharge/cbc-Amount/
    /// Abgaben auf Belegebene eines Rechnungsbelegs, ausgedrückt auf Belegebene als Menge.
    /// Allowed Charges defined at document level of the Invoice, expressed as order level amount. (Ver. 2.0)
    /// </summary>
    /// Umsetzung
    /// 21000
    /// 
    /// Cardinality
    /// 0..n BG-21
    /// 0..n inner Elements of <cac:AllowanceCharge> element
    class cls_BG_21_DOCUMENT_LEVEL_CHARGES : cls_BG_99_ALLOWANCES_CHARGES
    {
        #region Konstruktoren

        #region zugeordneter überübergeordneter Tag
        
        internal cls_BG_21_DOCUMENT_LEVEL_CHARGES(cls_rechnung l_rechnung_02) :
            base(l_rechnung_02)
        {
            p_rechnung_02 = null;
            p_rechnung_02 = l_rechnung_02;
            p_wurde_analysiert = false;
        }
        internal cls_BG_21_DOCUMENT_LEVEL_CHARGES(cls_rechnung l_rechnung_02, cls_BG_25_INVOICE_LINE l_parent) :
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
    #endregion cls_BG_21_DOCUMENT_LEVEL_CHARGES
}
