namespace ns_bits_controls.Properties {
    // Resources of the controls: the image that uc_cob_liste and uc_cob_checkbox show on their list button.
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ns_bits_controls.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap pfeil_runter_11x11_png {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("pfeil_runter_11x11_png")));
            }
        }
    }
}
