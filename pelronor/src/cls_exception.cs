/*
 * Reports an exception in two ways and returns it unchanged, so a caller can rethrow it.
 * cls_try.p_f_err records it, with writing to a file controlled by l_datei_schreiben. The message
 * text, prepared by cls_texte with the argument 50, is shown in a warning box.
 */
namespace pelronor
{
    using System;
    using System.Windows.Forms;

    class cls_exception
    {
        #region "Methoden"

            #region "private"
            #endregion "private"

            #region "internal"

                //---------

                #region "f"

                    internal static Exception p_f_exception(Exception l_exception,
                                                             bool l_datei_schreiben,
                                                             string l_meldung)
                    {
                        string l_meldung_text = null;
                        // The return value of p_f_err is ignored here, so unlike the builders in
                        // cls_listen, this method does not assign p_stop itself.
                        cls_try.p_f_err(l_exception, false, l_datei_schreiben, false, l_meldung);
                        l_meldung_text = string.Empty;
                        l_meldung_text = cls_texte.p_f_text_aufbereiten(l_exception.Message, 50);
                        cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung_text, true, null, true);
                        return l_exception;
                    }

                #endregion "f"

            //---------

            #endregion "internal"

        #endregion "Methoden"


        #region "Konstruktors"

                /// <summary>
                /// Konstruktor: Zuweisung der Startwerte
                /// </summary>
                public cls_exception()
                {

                }

        #endregion "Konstruktors"

    }
}
