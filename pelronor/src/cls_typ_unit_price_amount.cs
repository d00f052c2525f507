using System.Diagnostics;

namespace pelronor
{
    internal class cls_typ_unit_price_amount
    {
        //this is a complex element with attribute, which is physically represent as a decimal number optionally
        //qualified with a currency
        //UnitPriceAmount in prices of invoice line items and details of mppiotation charges of trade prices
        //the value can be negative, the small error margin applies
        //such aggregates imply that the UN/CEFACT UnitPriceType specifies

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal dc = default;
        //BT-146 Item Net Price unitPriceType xsd:decimal currencyID="EUR"
        internal decimal p_decimal { get => dc; set => dc = value; }
        internal string p_value { get; set; } = null;

        internal cls_typ_unit_price_amount(string l_value)
        {
            p_decimal = decimal.Zero;
            p_decimal = cls_zahlen.p_f_convert_to_decimal_v1(l_value, -1);

            p_value = string.Empty;
            p_value = cls_zahlen.p_f_decimal_zu_string_mit_dezimalpunkt(p_decimal);

            return;
        }

    }
}
