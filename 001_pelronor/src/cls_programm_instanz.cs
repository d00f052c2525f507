using System;

namespace pelronor
{
    internal class cls_programm_instanz
    {
    }
}
