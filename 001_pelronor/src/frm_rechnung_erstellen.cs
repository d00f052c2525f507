using System;
using System.Windows.Forms;

namespace pelronor
{
    public partial class frm_rechnung_erstellen : Form
    {
    }
}
