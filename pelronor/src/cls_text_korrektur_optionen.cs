using System;

namespace pelronor
{
    /// <summary>
    /// Optionen für die Textkorrektur (cls_texte.p_f_text_einpassen_v2): welche Korrekturen am Text vorgenommen werden
    /// und wo beim Einpassen getrennt werden darf
    /// </summary>
    internal class cls_text_korrektur_optionen
    {
        /// <summary>
        /// mehrere Leerzeichen hintereinander werden zu einem Leerzeichen
        /// </summary>
        internal bool p_mehrfach_leerzeichen_korrigieren { get; set; } = false;

        /// <summary>
        /// Tabulatoren werden aus dem Text gelöscht
        /// </summary>
        internal bool p_tabulatoren_loeschen { get; set; } = false;

        /// <summary>
        /// die im Text vorhandenen Zeilenumbrüche werden nicht beachtet
        /// </summary>
        internal bool p_vorhandene_zeilenumbrueche_ignorieren { get; set; } = false;

        /// <summary>
        /// Leerzeichen am Anfang und am Ende des Textes werden entfernt
        /// </summary>
        internal bool p_leerzeichen_am_anfang_und_ende_korrigieren { get; set; } = false;

        /// <summary>
        /// ein Wort darf auch an einem Minuszeichen getrennt werden
        /// </summary>
        internal bool p_auch_am_minus_zeichen_im_wort_trennen { get; set; } = false;

        /// <summary>
        /// ein Wort darf auch mitten im Wort getrennt werden
        /// </summary>
        internal bool p_auch_mitten_im_wort_trennen { get; set; } = false;

        internal cls_text_korrektur_optionen()
        {
        }
    }
}
