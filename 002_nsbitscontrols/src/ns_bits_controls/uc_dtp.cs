using System;
using System.Windows.Forms;

namespace ns_bits_controls
{
    public class uc_dtp : UserControl
    {
    }
}
