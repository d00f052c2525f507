/*
 * Invoicing period of the whole invoice: a cls_BG_99_PERIOD built without a parent line, so
 * p_parent stays null. The constructor repeats the base assignments.
 */
namespace pelronor
{
    // ==============================================================
    // INVOICE PERIOD
    // ==============================================================
    internal class cls_BG_14_INVOICING_PERIOD : cls_BG_99_PERIOD
    {
        internal cls_BG_14_INVOICING_PERIOD(cls_rechnung l_rechnung_02)
          : base(l_rechnung_02)
        {
            p_rechnung_02 = null;
            p_rechnung_02 = l_rechnung_02;

            p_wurde_analysiert = false;
        }
    }
}
