using System;

namespace pelronor
{
    internal class cls_text_korrektur_optionen
    {
    }
}
