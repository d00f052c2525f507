using System.Windows.Forms;

namespace pelronor
{
    // _//
    //------------------------------------------------------------//
    //                                                            //
    //                       cls_uebergabe_btn_tb                 //
    //                                                            //
    //----------- Klasse zur Übergabe des Buttons und der TextBox.---//
    // _//
    class cls_uebergabe_btn_tb
    {
        #region eigenschaft
        //================================================= v p_button ==
        /// <summary>
        /// Eigenschaft für den Button der Dateiauswahl.
        /// </summary>
        internal Button p_button { get; set; } = null;
        //================================================= ^ p_button ==
        #endregion

        #region eigenschaft
        //================================================= v p_textbox ==
        /// <summary>
        /// Eigenschaft für TextBox, welcher der Pfad der Datei angezeigt wird.
        /// </summary>
        internal TextBox p_textbox { get; set; } = null;
        //================================================= ^ p_textbox ==
        #endregion
        #region konstruktor
        //================================================= v cls_uebergabe_btn_tb ==
        /// <summary>
        /// Konstruktor für die Verwaltung der cls_uebergabe_btn_tb-Objekte
        /// </summary>
        ///    <param name="l_button">Button des Dateiauswahl </param>
        ///    <param name="l_textbox">Textbox des Dateiauswahl </param>
        internal cls_uebergabe_btn_tb(Button l_button, TextBox l_textbox)
        {
            // _//
            //------------------------------------------------------------//
            //                                                            //
            //                       cls_uebergabe_btn_tb                 //
            //                                                            //
            //---------------------------------- Instance -------//
            // _//
            p_button = null;
            p_button = l_button;

            p_textbox = null;
            p_textbox = l_textbox;
        }
        //================================================= ^ cls_uebergabe_btn_tb ==
        #endregion
    }
}
