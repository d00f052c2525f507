/*
 * Buyer contact: a cls_BG_99_CONTACT that adds no members. After the base constructor receives the
 * invoice, this constructor sets p_rechnung_02 and p_wurde_analysiert again.
 */
namespace pelronor
{
    // ==============================================================
    // BUYER CONTACT - Käufer
    // ==============================================================
    internal class cls_BG_09_BUYER_CONTACT : cls_BG_99_CONTACT
    {
        internal cls_BG_09_BUYER_CONTACT(cls_rechnung l_rechnung_02)
          : base(l_rechnung_02)
        {
            p_rechnung_02 = null;
            p_rechnung_02 = l_rechnung_02;

            p_wurde_analysiert = false;
        }
    }
}
