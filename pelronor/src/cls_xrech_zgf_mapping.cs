namespace pelronor
{
    /// <summary>
    /// eine Klasse in der die Werte von Xrechnung und Zugferd 2.3 gemapped und so der Datenbank zugeordnet werden können
    /// </summary>
    internal class cls_xrech_zgf_mapping
    {
        #region private Klassen

        /// <summary>
        /// BG / BT Bezeichnung
        /// </summary>
        internal string p_bg_bt { get; set; } = null;

        internal string p_wert { get; set; } = null;

        /// <summary>
        /// Formularname
        /// </summary>
        internal string p_frm_name { get; set; } = null;

        /// <summary>
        /// Programmname
        /// </summary>
        internal string p_programm_name { get; set; } = null;

        internal string p_xrechnung { get; set; } = null;

        internal string p_zugferd { get; set; } = null;

        #endregion private Klassen

        #region Konstruktor

        /// <summary>
        /// ein Konstruktor um eine zugewiesenden Klasse zu erstellen, die die Custom Werte von Xrechnung und Zugferd 2.3 mapped
        /// </summary>
        internal cls_xrech_zgf_mapping()
        {
        }

        #endregion Konstruktor
    }
}
