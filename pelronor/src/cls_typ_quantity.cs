using System.Diagnostics;

namespace pelronor
{
    internal class cls_typ_quantity
    {

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal db = default;
        //this is a simple element containing a number string with optional unit of measure
        //xsd:decimal with 'unitCode' XML attribute xsd:string
        //total default value is "C62"
        //'one' or 'Item'
        //'UM/EC 09 Recommendation 20/21 with Codes' c62
        internal decimal p_decimal { get => db; set => db = value; }
        internal string p_value { get; set; } = null;

        //total default value is "C62"
        //   <xsd:attribute default="C62" name="unitCode" type="xsd:string"/>
        internal cls_typ_quantity(string l_value)
        {
            p_decimal = decimal.Zero;
            p_decimal = cls_zahlen.p_f_convert_to_decimal_v1(l_value, -1);

            p_value = string.Empty;
            p_value = cls_zahlen.p_f_decimal_zu_string_mit_dezimalpunkt(p_decimal);


            return;
        }

    }
}
