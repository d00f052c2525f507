using System;

namespace pelronor
{
    #pragma warning disable CS8602

    internal class cls_code_spez
    {
        internal static cls_rechnung p_rechnung_02 { get; set; }

        ///<param name="l_bt_nr">=int, BT Nummer</param>
        ///<param name="l_index">=int, Index Listenposition für ID</param>
        ///<param name="l_name">=string, Variablen Name</param>
        ///<param name="l_wert">=string, Value der Variablen</param>
        ///<param name="l_suchbegriff">=string, verwendeter Suchbegriff</param>
        internal static void p_v_listen_eintrag(int l_bt_nr, int l_index, string l_name, string l_wert, string l_suchbegriff, bool l_analysieren = true)
        {
        }

    }
    #pragma warning restore CS8602
}
