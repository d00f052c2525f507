/*
 * Bundles one form control with two bindings, each an object plus a member name: a plain one and a
 * second marked zgf. It also holds slots for a layout panel, a group name, a checkbox and a tree
 * node that the constructor does not fill.
 */
using System.Windows.Forms;

namespace pelronor
{
    internal class cls_tag
    {
        internal object p_binding_objekt { get; set; } = null;
        internal string p_binding_variablenname { get; set; } = null;
        internal object p_zgf_binding_objekt { get; set; } = null;
        internal string p_zgf_binding_variablenname { get; set; } = null;
        internal string p_bg_name { get; set; } = null;
        internal TableLayoutPanel p_tlp { get; set; } = null;
        internal ns_bits_controls.uc_textbox_zahl p_uc_textbox_zahl { get; set; } = null;
        internal ns_bits_controls.uc_textbox_text p_uc_textbox_text { get; set; } = null;
        internal ns_bits_controls.uc_cob_liste p_uc_cob_liste { get; set; } = null;
        internal ns_bits_controls.uc_dtp p_uc_dtp { get; set; } = null;
        internal TextBox p_textbox { get; set; } = null;
        internal CheckBox p_checkbox { get; set; } = null;
        internal DateTimePicker p_date_time_picker { get; set; } = null;
        internal Button p_button { get; set; } = null;
        internal Label p_label { get; set; } = null;
        internal TreeNode p_treenode { get; set; } = null;
        /// <summary>
        /// Sorts l_objekt into the slot that matches its exact runtime type, and stores both
        /// bindings as given, null included.
        /// </summary>
        internal cls_tag
        (
            object l_objekt
           , object l_binding_objekt
           , string l_variablenname
           , object l_zgf_binding_objekt
           , string l_zgf_variablenname
           )
        {
            // Resets only some of the control slots, but every slot already starts as null, so at
            // most one slot holds a control after construction.
            this.p_uc_cob_liste = null;
            this.p_textbox = null;
            this.p_date_time_picker = null;
            this.p_button = null;
            this.p_label = null;
            this.p_treenode = null;
            if (l_objekt != null)
            {
                // The comparison uses GetType() with ==, so a subclass of TextBox, Button or
                // another listed type fills no slot. The same happens to a CheckBox or any other
                // unlisted type, and to a null l_objekt. For example, passing a Label sets only
                // p_label.
                if (l_objekt.GetType() == typeof(ns_bits_controls.uc_textbox_zahl))
                {
                    this.p_uc_textbox_zahl = l_objekt as ns_bits_controls.uc_textbox_zahl;
                }
                else if (l_objekt.GetType() == typeof(ns_bits_controls.uc_textbox_text))
                {
                    this.p_uc_textbox_text = l_objekt as ns_bits_controls.uc_textbox_text;
                }
                else if (l_objekt.GetType() == typeof(ns_bits_controls.uc_cob_liste))
                {
                    this.p_uc_cob_liste = l_objekt as ns_bits_controls.uc_cob_liste;
                }
                else if (l_objekt.GetType() == typeof(ns_bits_controls.uc_dtp))
                {
                    this.p_uc_dtp = l_objekt as ns_bits_controls.uc_dtp;
                }
                else if (l_objekt.GetType() == typeof(TextBox))
                {
                    this.p_textbox = l_objekt as TextBox;
                }
                else if (l_objekt.GetType() == typeof(DateTimePicker))
                {
                    this.p_date_time_picker = l_objekt as DateTimePicker;
                }
                else if (l_objekt.GetType() == typeof(Button))
                {
                    this.p_button = l_objekt as Button;
                }
                else if (l_objekt.GetType() == typeof(Label))
                {
                    this.p_label = l_objekt as Label;
                }
            }
            // The bindings are stored whether or not a control slot was filled.
            this.p_binding_objekt = null;
            this.p_binding_objekt = l_binding_objekt;
            this.p_binding_variablenname = null;
            this.p_binding_variablenname = l_variablenname;
            this.p_zgf_binding_objekt = null;
            this.p_zgf_binding_objekt = l_zgf_binding_objekt;
            this.p_zgf_binding_variablenname = null;
            this.p_zgf_binding_variablenname = l_zgf_variablenname;
        }
    }
}
