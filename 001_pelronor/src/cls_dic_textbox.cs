using System;

namespace pelronor
{
    internal class cls_dic_textbox
    {
    }
}
