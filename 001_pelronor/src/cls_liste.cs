using System;
using System.Collections.Generic;

namespace pelronor
{
    internal class cls_liste<T>
    {
    }
}
