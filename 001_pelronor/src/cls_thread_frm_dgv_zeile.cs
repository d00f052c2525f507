using System;

namespace pelronor
{
    internal class cls_thread_frm_dgv_zeile
    {
    }
}
