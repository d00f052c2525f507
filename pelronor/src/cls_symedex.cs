/*
 * Program entry point: sets Windows Forms rendering and legacy accessibility switches, then hands
 * the command-line arguments to cls_ablauf.p_f_app_start.
 */
using System;
using System.Windows.Forms;

namespace pelronor
{
    public class cls_symedex
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();

            // This call throws once a window exists, and the empty catch lets startup continue.
            try
            {
                Application.SetCompatibleTextRenderingDefault(false);
            }
            catch
            {

            }

            System.AppContext.SetSwitch("Switch.UseLegacyAccessibilityFeatures.3", true);
            System.AppContext.SetSwitch("Switch.UseLegacyAccessibilityFeatures.2", true);
            System.AppContext.SetSwitch("Switch.UseLegacyAccessibilityFeatures", true);

            cls_ablauf.p_f_app_start(args);
        }
    }
}
