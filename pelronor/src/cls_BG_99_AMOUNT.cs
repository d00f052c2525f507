/*
 * Holds an amount as text, as a decimal and with a currency id; setting amount fills both the text
 * and decimal forms from one input, while bits_amount_dec and currency_id can also be set
 * directly.
 */
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.XPath;


using FirebirdSql;
using FirebirdSql.Data.FirebirdClient;

using s2industries.ZUGFeRD;

namespace pelronor
{
  internal class cls_BG_99_AMOUNT
  {
    internal cls_BG_99_AMOUNT()
    {
    }

    internal string amount
    {
      get
      {
        return pr_amount;
      }

      set
      {
        // Because value is reassigned first, both conversions below work on the cls_texte result,
        // not on the raw input.
        value = cls_texte.p_f_value_ohne_minus_zeichen(value);
        pr_amount = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);
        bits_amount_dec = cls_konvertierung
          .p_f_convert_to_decimal_v1(value, -1);
        var l_typ_amount = new cls_typ_amount(value);
      }
    }
    private string pr_amount = null;

    internal decimal bits_amount_dec
    {
      get => 
        pr_bits_amount_dec;

      set => 
        pr_bits_amount_dec = value;
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private decimal pr_bits_amount_dec = 0;

    internal string currency_id { get; set; } = null;
  }
}
