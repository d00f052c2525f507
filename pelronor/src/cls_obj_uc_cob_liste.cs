using ns_bits_controls;

namespace pelronor
{
    /// <summary>
    /// eine Klasse Objekt Kombinationsbox Liste (für die bg's)
    /// </summary>
    internal class cls_obj_uc_cob_liste
    {
        #region private Klassen

        /// <summary>
        /// referenz textfeld
        /// </summary>
        internal uc_cob_liste p_uc_cob_liste { get; set; } = null;

        /// <summary>
        /// BG name
        /// </summary>
        internal string p_BG_name { get; set; } = null;

        /// <summary>
        /// referenz name textfeld
        /// </summary>
        internal string p_uc_cob_liste_name { get; set; } = null;

        #endregion private Klassen

        #region Internal

        /// <summary>
        /// erstellt das Objekt mit der Kombinationsbox Liste und dem BG name
        /// </summary>
        /// <param name="l_uc_cob_liste"></param>
        /// <param name="l_BG_name"></param>
        internal cls_obj_uc_cob_liste(uc_cob_liste l_uc_cob_liste, string l_BG_name)
        {
            #region uc cob liste
            p_uc_cob_liste = null;
            p_uc_cob_liste = l_uc_cob_liste;
            #endregion uc cob liste
            #region BG_name
            p_BG_name = null;
            p_BG_name = l_BG_name;
            #endregion BG_name
            #region uc cob liste name
            p_uc_cob_liste_name = string.Empty;
            if (l_uc_cob_liste.Name.StartsWith("col_BG_"))
            {
                p_uc_cob_liste_name = l_uc_cob_liste.Name.Substring(10);
            }
            else if (l_uc_cob_liste.Name.StartsWith("col_"))
            {
                p_uc_cob_liste_name = l_uc_cob_liste.Name.Substring(4);
            }
            else
            {
                cls_meldungen.p_v_erreicht();
                p_uc_cob_liste_name = l_uc_cob_liste.Name;
            }
            #endregion uc cob liste name
        }

        #endregion Internal
    }
}
