using System;

namespace pelronor
{
    internal class cls_suchkriterium
    {
    }
}
