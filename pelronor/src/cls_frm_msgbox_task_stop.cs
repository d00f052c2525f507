/*
 * Holds three settable values, a display text, a finished flag and a show flag; the constructor
 * sets the show flag to true.
 */
namespace pelronor
{
    internal class cls_frm_msgbox_task_stop
    {
        internal string p_anzeigetext { get; set; } = null;
        internal bool p_task_ist_fertig { get; set; } = false;
        internal bool p_frm_anzeigen { get; set; } = false;

        internal cls_frm_msgbox_task_stop()
        {
            p_frm_anzeigen = true;
        }
    }
}
