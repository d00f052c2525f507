/*
 * Bundles a form, layout panel, tree node, enum type, string column map, table type, binding
 * targets and formatting counts into one mutable object, so they can travel as a single argument.
 * Every property starts null, zero or tabellen_typ.none, and callers fill in only the ones they
 * need through the internal setters.
 */
namespace pelronor
{
    class cls_uebergabe_elemente
    {
        internal System.Windows.Forms.Form        p_form { get; set; } = null;
        internal System.Windows.Forms.TableLayoutPanel p_tlp { get; set; } = null;
        internal System.Windows.Forms.TreeNode    p_treenode { get; set; } = null;
        internal System.Type                      p_enum_typ { get; set; } = null;
        /// <summary>
        /// Both keys and values are strings; this stays null until a caller assigns a dictionary.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string,string> p_dic_spalten { get; set; } = null;
        internal pelronor.pc_enum.tabellen_typ p_en_tabellen_typ { get; set; } = pelronor.pc_enum.tabellen_typ.none;
        /// <summary>
        /// Typed as object, so any instance can be stored and nothing here checks its type.
        /// </summary>
        internal object                           p_binding_objekt { get; set; } = null;
        internal object                           p_zgf_binding_objekt { get; set; } = null;
        internal string                           p_bg_name { get; set; } = null;
        internal string                           p_lbl_text { get; set; } = null;
        internal string                           p_binding_variablenname { get; set; } = null;
        internal string                           p_zgf_binding_variablenname { get; set; } = null;
        internal string                           p_tooltip_text { get; set; } = null;
        /// <summary>
        /// Nothing here requires this to be at least p_anz_dezimalstellen_min.
        /// </summary>
        internal int                              p_anz_dezimalstellen_max { get; set; } = 0;
        internal int                              p_anz_dezimalstellen_min { get; set; } = 0;
        internal int                              p_row_zaehler { get; set; } = 0;

        /// <summary>
        /// Reassigns the same defaults the initializers already set, so a new instance is
        /// unchanged; p_tooltip_text and p_anz_dezimalstellen_min keep their initializer values of
        /// null and 0.
        /// </summary>
        internal cls_uebergabe_elemente()
        {
            this.p_form                     = null;
            this.p_tlp                      = null;
            this.p_treenode                 = null;
            this.p_enum_typ                 = null;
            this.p_dic_spalten              = null;
            this.p_en_tabellen_typ          = pelronor.pc_enum.tabellen_typ.none;
            this.p_binding_objekt           = null;
            this.p_zgf_binding_objekt       = null;
            this.p_bg_name                  = null;
            this.p_lbl_text                 = null;
            this.p_binding_variablenname    = null;
            this.p_zgf_binding_variablenname = null;
            this.p_anz_dezimalstellen_max   = 0;
            this.p_row_zaehler              = 0;
        }
    }
}
