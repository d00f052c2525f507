/*
 * Holds a percentage parsed from text with the same cls_zahlen conversion and argument 2 as the
 * amount type, plus a string rebuilt from the parsed decimal.
 */
namespace pelronor
{
    internal class cls_typ_percentage
    {

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private decimal da = default;
        //this is a simple element containing a number number without a currency
        //xsd:decimal
        internal decimal p_decimal { get => da; set => da = value; }
        internal string p_value { get; set; } = null;

        internal cls_typ_percentage(string l_value)
        {
            p_decimal = decimal.Zero;
            p_decimal = cls_zahlen.p_f_convert_to_decimal_v1(l_value, 2);

            p_value = string.Empty;
            // Built from p_decimal rather than from the raw l_value.
            p_value = cls_zahlen.p_f_decimal_zu_string_mit_dezimalpunkt(p_decimal);
            return;
        }
    }
}
