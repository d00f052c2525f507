/*
 * Defines the buyer party the same way the seller is defined. It creates a postal address and a
 * contact for the given invoice, writes "cls_BG_07_BUYER" into the bg_name of six identifier
 * objects from the company base, and clears the analysed flag.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using FirebirdSql.Data.FirebirdClient;


using System.Windows.Forms;


namespace pelronor
{
    internal class cls_BG_07_BUYER: cls_BG_99_COMPANY
    {
#pragma warning disable IDE1006
        internal cls_BG_07_BUYER(cls_rechnung l_rechnung_02) : base(l_rechnung_02)
#pragma warning restore IDE1006
        {

            BG_POSTAL_ADDRESS = null;
            BG_CONTACT = null;

            BG_POSTAL_ADDRESS = new cls_BG_99_POSTAL_ADDRESS(l_rechnung_02);
            BG_CONTACT = new cls_BG_99_CONTACT(l_rechnung_02);

            // This label is the only thing that differs from the seller constructor.
            legal_registration_identifier.bg_name = "cls_BG_07_BUYER";
            vat_identifier.bg_name = "cls_BG_07_BUYER";
            tax_registration_identifier.bg_name = "cls_BG_07_BUYER";
            electronic_address.bg_name = "cls_BG_07_BUYER";

            zgf_uri.bg_name = "cls_BG_07_BUYER";
            zgf_tax_registration.bg_name = "cls_BG_07_BUYER";


            p_wurde_analysiert = false;

        }   //  internal cls_BG_07_BUYER(cls_rechnung l_rechnung_02) : base(l_rechnung_02)
    }   //  internal class cls_BG_07_BUYER: cls_BG_99_COMPANY
}   //  namespace pelronor
