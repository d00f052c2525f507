/*
 * Parses an amount text into a decimal through cls_zahlen, passing 2 where the quantity and
 * unit-price types pass -1, and keeps a string rebuilt from that decimal.
 */
using System.Diagnostics;


namespace pelronor
{
    internal class cls_typ_amount
    {
        //Simple monetary amount with optional currency (BUID-BT-xxxx-T004)
        //xsd:decimal with optional 'curencyID' XML attribute
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal cy = default;
        internal decimal p_decimal { get => cy; set => cy = value; }
        internal string p_value { get; set; } = null;


        internal cls_typ_amount(string l_value)
        {
            p_decimal = decimal.Zero;
            p_decimal = cls_zahlen.p_f_convert_to_decimal_v1(l_value, 2);

            p_value = string.Empty;
            // p_value comes from the parsed p_decimal, not from l_value, so both describe the same
            // number.
            p_value = cls_zahlen.p_f_decimal_zu_string_mit_dezimalpunkt(p_decimal);


            return;
        }

    }
}
