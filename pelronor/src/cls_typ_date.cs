using System;

namespace pelronor
{
    internal class cls_typ_date
    {
        //this is a simple element and the physical representation in XML is a string of date and/or time type
        //a date-time type will be applicable for BT-9
        //a date typee will be applicable to all other usages

        //xsd:date - dd.mm.yyyy

        //xsd:dateTime - the same, but with optional time-zone extene
        public System.Type p_datentyp { get; set; } = null;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DateTime cz = default;
        internal DateTime p_datetime { get => cz; set => cz = value; }
        internal string p_value { get; set; } = null;
        internal cls_typ_date(string l_value)
        {
            string s_text = default;

            s_text = string.Empty;
            s_text = cls_konvertierung.p_f_datum_text_korrektur(l_value);

            p_datetime = default(DateTime);
            p_datetime = cls_konvertierung.p_f_text_in_datetime(s_text);

            p_value = string.Empty;
            p_value = p_datetime.ToShortDateString();
            return;
        }


    }
}
