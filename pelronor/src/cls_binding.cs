/*
 * Builds Windows Forms Binding objects that tie a control property to a named member of a data
 * object taken from a cls_uebergabe_elemente. Each builder first calls cls_startwerte.p_v_default.
 * It then creates the binding only when the data object is set and the member name is non-empty,
 * and otherwise returns null, so callers must check for null before adding the result to a
 * control's DataBindings. Every binding has formatting enabled and writes changes back to the
 * source as soon as the control property changes. Only the number-textbox builder attaches the
 * three static handlers at the top of the class.
 */
namespace pelronor
{
    class cls_binding
    {
        /// <summary>
        /// Raised by the number-textbox binding after each transfer between control and source; its
        /// body is empty, so it does not change the outcome.
        /// </summary>
        internal static void p_v_binding_complete(object sender, System.Windows.Forms.BindingCompleteEventArgs e)
        {
        }

        // The event handler for the Parse event.
        internal static void p_v_binding_parse(object sender, System.Windows.Forms.ConvertEventArgs e)
        {
        }
        /// <summary>
        /// Format handler for the number-textbox binding, run when a source value is converted for
        /// display; with an empty body the default formatting result stands.
        /// </summary>
        internal static void p_v_binding_format(object sender, System.Windows.Forms.ConvertEventArgs e)
        {
        }

        /// <summary>
        /// Gives the same result as the text-box builder below: a Text binding without event
        /// handlers, or null when the object or the member name is missing.
        /// </summary>
        internal static System.Windows.Forms.Binding p_f_binding_erstellen_ohne_events(cls_uebergabe_elemente l_uebergabe_elemente)
        {
            cls_startwerte.p_v_default();
            System.Windows.Forms.Binding l_binding = null;
            byte b_n = 0;
            byte b_i = 0;

            b_n = 1;
            // With b_n = 1 the body runs exactly once: b_i starts at 1 and matches, then becomes 2
            // and the test fails.
            for (b_i = 1; b_i == b_n; b_i++)
            {
                // Both checks must pass for a binding to be made; a null object or a null or empty
                // member name leaves l_binding null.
                if (l_uebergabe_elemente.p_binding_objekt != null)
                {
                    if (!string.IsNullOrEmpty(l_uebergabe_elemente.p_binding_variablenname))
                    {
                        l_binding = null; // sicherheitshalber wird l_binding auf Null gesetzt
                        // Binds the control's Text property to the named member; the false
                        // argument turns formatting off at construction, and OnPropertyChanged
                        // writes each change of Text to the source at once rather than on
                        // validation.
                        l_binding = new System.Windows.Forms.Binding(
                          "Text", 
                          l_uebergabe_elemente.p_binding_objekt, 
                          l_uebergabe_elemente.p_binding_variablenname, 
                          false
                          ,System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged
                          );
                        // Turns formatting back on after construction, so the Format and Parse
                        // conversions apply to this binding.
                        l_binding.FormattingEnabled = true;
                    }
                }
            }
            b_i = 0;
            return l_binding;
        }
        /// <summary>
        /// Plain text-box builder, with the same steps and the same null cases as the builder
        /// above.
        /// </summary>
        internal static System.Windows.Forms.Binding p_f_binding_erstellen_uc_textbox_text(cls_uebergabe_elemente l_uebergabe_elemente)
        {
            cls_startwerte.p_v_default();
            System.Windows.Forms.Binding l_binding = null;
            byte b_n = 0;
            byte b_i = 0;
            b_n = 1;
            for (b_i = 1; b_i == b_n; b_i++)
            {
                if (l_uebergabe_elemente.p_binding_objekt != null)
                {
                    if (!string.IsNullOrEmpty(l_uebergabe_elemente.p_binding_variablenname))
                    {
                        l_binding = null; // sicherheitshalber wird l_binding auf Null gesetzt
                        l_binding = new System.Windows.Forms.Binding(
                          "Text", l_uebergabe_elemente.p_binding_objekt, l_uebergabe_elemente.p_binding_variablenname, false,
                          System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged
                          );
                        l_binding.FormattingEnabled = true;
                    }
                }
            }
            b_i = 0;
            return l_binding;
        }
        /// <summary>
        /// Works like the text builder, but the binding also carries the handlers at the top of the
        /// class.
        /// </summary>
        internal static System.Windows.Forms.Binding p_f_binding_erstellen_uc_textbox_zahl(cls_uebergabe_elemente l_uebergabe_elemente)
        {
            cls_startwerte.p_v_default();
            System.Windows.Forms.Binding l_binding = null;
            byte b_n = 0;
            byte b_i = 0;
            b_n = 1;
            for (b_i = 1; b_i == b_n; b_i++)
            {
                if (l_uebergabe_elemente.p_binding_objekt != null)
                {
                    if (!string.IsNullOrEmpty(l_uebergabe_elemente.p_binding_variablenname))
                    {
                        l_binding = null; // sicherheitshalber wird l_binding auf Null gesetzt
                        l_binding = new System.Windows.Forms.Binding(
                          "Text", l_uebergabe_elemente.p_binding_objekt, l_uebergabe_elemente.p_binding_variablenname, false,
                          System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged
                          );
                        l_binding.FormattingEnabled = true;
                        l_binding.BindingComplete += new System.Windows.Forms.BindingCompleteEventHandler(cls_binding.p_v_binding_complete);
                        // Parse runs when the control's text is converted back to the source type,
                        // and Format runs in the other direction.
                        l_binding.Parse += new System.Windows.Forms.ConvertEventHandler(cls_binding.p_v_binding_parse);
                        l_binding.Format += new System.Windows.Forms.ConvertEventHandler(cls_binding.p_v_binding_format);
                    }
                }
            }
            b_i = 0;
            return l_binding;
        }
        /// <summary>
        /// The combo-box builder also binds the displayed Text, so the shown entry's text is what
        /// reaches the source.
        /// </summary>
        internal static System.Windows.Forms.Binding p_f_binding_erstellen_uc_cob_liste(cls_uebergabe_elemente l_uebergabe_elemente)
        {
            cls_startwerte.p_v_default();
            System.Windows.Forms.Binding l_binding = null;
            byte b_n = 0;
            byte b_i = 0;
            b_n = 1;
            for (b_i = 1; b_i == b_n; b_i++)
            {
                if (l_uebergabe_elemente.p_binding_objekt != null)
                {
                    if (!string.IsNullOrEmpty(l_uebergabe_elemente.p_binding_variablenname))
                    {
                        l_binding = null; // sicherheitshalber wird l_binding auf Null gesetzt
                        l_binding = new System.Windows.Forms.Binding(
                          "Text", l_uebergabe_elemente.p_binding_objekt, l_uebergabe_elemente.p_binding_variablenname, false,
                          System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged
                          );
                        l_binding.FormattingEnabled = true;
                    }
                }
            }
            b_i = 0;
            return l_binding;
        }
        internal static System.Windows.Forms.Binding p_f_binding_erstellen_uc_dtp(cls_uebergabe_elemente l_uebergabe_elemente)
        {
            cls_startwerte.p_v_default();
            System.Windows.Forms.Binding l_binding = null;
            byte b_n = 0;
            byte b_i = 0;
            b_n = 1;
            for (b_i = 1; b_i == b_n; b_i++)
            {
                if (l_uebergabe_elemente.p_binding_objekt != null)
                {
                    if (!string.IsNullOrEmpty(l_uebergabe_elemente.p_binding_variablenname))
                    {
                        l_binding = null; // sicherheitshalber wird l_binding auf Null gesetzt
                        // Binds the control's p_text property instead of Text, so it only fits a
                        // control that exposes a property of that name; Windows Forms throws when
                        // the binding is added to a control without it.
                        l_binding = new System.Windows.Forms.Binding(
                          "p_text", l_uebergabe_elemente.p_binding_objekt, l_uebergabe_elemente.p_binding_variablenname, false,
                          System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged
                          );
                        l_binding.FormattingEnabled = true;
                    }
                }
            }
            b_i = 0;
            return l_binding;
        }
    }
}
