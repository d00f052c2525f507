/*
 * Declares an internal class in the pelronor namespace without members.
 */
using System;

namespace pelronor
{
    internal class cls_fb_spalte
    {
    }
}
