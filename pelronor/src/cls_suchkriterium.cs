using System;

namespace pelronor
{
    /// <summary>
    /// Suchkriterium einer Textbox der Suche (frm_suche_02): Tabelle und Spalte der Datenbank,
    /// die durchsucht werden, und die Art des Wertes ("text" oder "date").
    /// Wird im Tag der Textbox abgelegt.
    /// </summary>
    internal class cls_suchkriterium
    {
        internal string p_tabellenname { get; set; } = null;
        internal string p_spaltenname { get; set; } = null;
        internal string p_datentyp { get; set; } = null;

        internal cls_suchkriterium(string l_tabellenname, string l_spaltenname, string l_datentyp)
        {
            p_tabellenname = l_tabellenname;
            p_spaltenname = l_spaltenname;
            p_datentyp = l_datentyp;
        }
    }
}
