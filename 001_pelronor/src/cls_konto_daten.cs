using System;

namespace pelronor
{
    internal class cls_konto_daten
    {
    }
}
