using System;
using System.Windows.Forms;

namespace pelronor
{
    internal class cls_menue_ml_frm_rechnung_erstellen
    {
        internal static MenuStrip p_f_ml_erstellen(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
        {
            cls_startwerte.p_v_default();

            MenuStrip l_ms = null;
            ToolStripMenuItem l_tsmi = null;

            int l_int_fehler = 0;

            l_ms = null;
            l_ms = new MenuStrip();
            // Keeps a reference to the target form on the strip itself, set before any items are
            // built.
            l_ms.Tag = l_frm_rechnung_erstellen_03;

            try
            {

                // The counter is raised only once, before both items, so any failure in this block
                // is reported with the marker 1.
                l_int_fehler = l_int_fehler + 1;
                l_tsmi = null;
                l_tsmi = cls_menue_tsmi_erstellen.p_f_ml_erstellen_datei(l_tsmi, l_frm_rechnung_erstellen_03);
                // The order of adding sets the menu order: the file menu first, then the help
                // menu.
                l_ms.Items.Add(l_tsmi);

                l_tsmi = null;
                l_tsmi = cls_menue_tsmi_erstellen.p_f_ml_erstellen_hilfe(l_tsmi, l_frm_rechnung_erstellen_03);
                l_ms.Items.Add(l_tsmi);
            }
            catch (Exception err)
            {
                // After a failure, the strip is still returned, holding whichever items were added
                // before the exception.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, default, true, default, string.Format("{0}", l_int_fehler));
            }

            l_ms.Padding = new Padding(0, 0, 0, 0);

            l_tsmi = null;

            return l_ms;
        }
    }
}
