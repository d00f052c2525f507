using System;

namespace pelronor
{
    internal class cls_ini_thrid_party
    {
    }
}
