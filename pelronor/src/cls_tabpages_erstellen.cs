/*
 * Creates the standard input controls for the invoice editor and turns a tree node into its
 * finished tab page. Every control factory gives its control the same look: it fills its
 * container, has a one-pixel margin and takes its fonts and colours from cls_statics. Most
 * factories also attach an empty cls_tag. pr_f_tag_erstellen fills a cls_tag from a
 * cls_uebergabe_elemente. p_f_tabpage_und_elemente_erstellen reads the tab page name from the
 * node's cls_tn_tp_tag and hands off to the matching section builder. It records the result on
 * pr_frm_rechnung_erstellen_03 and links node, page and tags both ways. Every failure goes through
 * the shared p_stop flag in cls_statics.p_eigenschaften.
 */
using ns_bits_controls;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace pelronor
{
    //=====================================================
    internal partial class cls_tabpages_erstellen
    //=====================================================
    {
        //=========================================================
        private Label pr_f_label_erstellen()
        //=========================================================
        {
            cls_startwerte.p_v_default();
            Label l_label;
            Type l_typ;
            PropertyInfo l_prop;

            // The null start value lets the compiler treat the variable as assigned at the return,
            // because it cannot prove that the loop body runs.
            l_label = null;

            // With an upper bound of 1 the loop body runs exactly once, so the loop only serves as
            // a block that a break could leave early.
            int l_schleife1 = 1;

            for (UInt16 l_schleife = 1; l_schleife <= l_schleife1; l_schleife++)
            {
                l_label = null;
                l_label = new Label();
                l_label.AutoSize = true;
                // Fill docking with a one-pixel margin makes the label take up the whole area or
                // cell of the container it is put into, with a thin gap to its neighbours.
                l_label.Dock = DockStyle.Fill;
                l_label.Margin = new Padding(1);
                l_label.Padding = new Padding(0);
                // Name and text stay empty here, so the caller must set them after the label is
                // returned.
                l_label.Name = string.Empty;
                l_label.Text = string.Empty;
                l_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

                // ---

                l_typ = null;
                l_typ = l_label.GetType();
                l_prop = null;
                // DoubleBuffered is a protected property of Control, so it can only be reached
                // through reflection with Instance and NonPublic. Setting it to true turns on
                // double-buffered painting for this single control.
                l_prop = l_typ.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
                l_prop.SetValue(l_label, true, null);

                // ---

                l_label.Tag = new cls_tag(null, null, null, null, null);
            }
            // Only the label leaves the method; the reflection helpers are cleared once the single
            // pass ends.
            l_typ = null;
            l_prop = null;

            // ---

            return l_label;
        }

        //===========================================================
        private TextBox pr_f_textbox_erstellen()
        //===========================================================
        {
            cls_startwerte.p_v_default();
            TextBox l_tb;
            Type l_typ;
            PropertyInfo l_prop;

            l_tb = null;

            int l_schleife1 = 1;

            for (UInt16 l_schleife = 1; l_schleife <= l_schleife1; l_schleife++)
            {
                l_tb = null;
                // Apart from layout and double buffering, this factory also hooks each new box's
                // TextChanged event to the shared static handler
                // cls_frm_events.p_v_tb_text_changed. That one handler therefore receives edits
                // from every text box made here, and the sender tells them apart.
                l_tb = new TextBox();
                l_tb.Dock = DockStyle.Fill;
                l_tb.Margin = new Padding(1);
                l_tb.Padding = new Padding(0);
                l_tb.Font = cls_statics.p_schrift_text;
                l_tb.ForeColor = cls_statics.p_schrift_farbe;
                // Multiline is needed so the box can grow taller than one text line when its row
                // in the layout allows it.
                l_tb.Multiline = true;
                l_tb.Name = string.Empty;
                // WordWrap is set again two lines below, and that later value, true, is the one
                // the box keeps.
                l_tb.WordWrap = false;
                // The minimum size of 10 by 18 pixels keeps a docked box from shrinking to nothing
                // when its row is made small.
                l_tb.MinimumSize = new System.Drawing.Size(10, 18);
                l_tb.WordWrap = true;

                // ---

                l_typ = null;
                l_typ = l_tb.GetType();
                l_prop = null;
                // This uses the same protected DoubleBuffered reflection as the label factory; the
                // lookup uses the runtime type of the new box.
                l_prop = l_typ.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
                l_prop.SetValue(l_tb, true, null);

                // ---

                l_tb.Tag = new cls_tag(null, null, null, null, null);

                // ---

                l_tb.TextChanged += new EventHandler(cls_frm_events.p_v_tb_text_changed);
            }
            l_typ = null;
            l_prop = null;

            // ---

            return l_tb;
        }

        //===============================================================
        private CheckBox pr_f_checkbox_erstellen()
        //===============================================================
        {
            cls_startwerte.p_v_default();
            CheckBox l_cb;
            Type l_typ;
            PropertyInfo l_prop;

            l_cb = null;

            int l_schleife1 = 1;

            for (UInt16 l_schleife = 1; l_schleife <= l_schleife1; l_schleife++)
            {
                l_cb = null;
                // The check box gets no caption text, so only its box shows unless the caller sets
                // Text.
                l_cb = new CheckBox();
                l_cb.Dock = DockStyle.Fill;
                l_cb.Margin = new Padding(1);
                l_cb.Padding = new Padding(0);
                l_cb.Name = string.Empty;
                l_cb.Text = string.Empty;

                // ---

                l_typ = null;
                l_typ = l_cb.GetType();
                l_prop = null;
                // The reflection lookup must be repeated for every control type, because
                // GetProperty runs against each object's own runtime type.
                l_prop = l_typ.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
                l_prop.SetValue(l_cb, true, null);

                // ---

                l_cb.Tag = new cls_tag(null, null, null, null, null);
            }
            l_typ = null;
            l_prop = null;

            // ---

            return l_cb;
        }

        //=========================================================
        private uc_textbox_zahl pr_f_uc_textbox_zahl_erstellen()
        //=========================================================
        {
            cls_startwerte.p_v_default();
            uc_textbox_zahl l_uc;

            l_uc = null;

            int l_schleife1 = 1;

            for (UInt16 l_schleife = 1; l_schleife <= l_schleife1; l_schleife++)
            {

                // These custom number and text controls get no reflection-based double buffering,
                // unlike the standard controls above.
                l_uc = null;
                l_uc = new uc_textbox_zahl();
                l_uc.Name = string.Empty;
                // The name is taken from the current number of entries in
                // pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl, so with three entries the new
                // control is named "3". When that field is null the name stays empty.
                if (pr_frm_dgv_zeile != null)
                {
                    l_uc.Name = System.Convert.ToString(pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.Count);
                }

                //---

                l_uc.Dock = DockStyle.Fill;
                l_uc.Margin = new Padding(1);
                l_uc.Padding = new Padding(0);
                // Number boxes use cls_statics.p_schrift_zahlen, while the plain text factories
                // use p_schrift_text. Only the font differs; the text colour is the same.
                l_uc.p_schrift_textbox = cls_statics.p_schrift_zahlen;
                l_uc.p_schrift_farbe_textbox = cls_statics.p_schrift_farbe;
                l_uc.Multiline = true;

                // ---

                l_uc.WordWrap = true;
                // This is the same 10 by 18 pixel minimum as the plain text box, so number fields
                // line up with text fields in the same layout.
                l_uc.MinimumSize = new System.Drawing.Size(10, 18);

                // ---

                l_uc.Tag = new cls_tag(null, null, null, null, null);
            }

            // ---

            return l_uc;
        }

        //===============================================================
        private uc_textbox_text pr_f_uc_textbox_text_erstellen()
        //===============================================================
        {
            cls_startwerte.p_v_default();
            uc_textbox_text l_uc;

            l_uc = null;

            int l_schleife1 = 1;

            for (UInt16 l_schleife = 1; l_schleife <= l_schleife1; l_schleife++)
            {
                l_uc = null;
                l_uc = new uc_textbox_text();
                l_uc.Dock = DockStyle.Fill;
                l_uc.Margin = new Padding(1);
                l_uc.Padding = new Padding(0);
                // This matches the number box setup except for the font, and the name stays empty
                // here in every case.
                l_uc.p_schrift_textbox = cls_statics.p_schrift_text;
                l_uc.p_schrift_farbe_textbox = cls_statics.p_schrift_farbe;
                l_uc.Multiline = true;
                l_uc.Name = string.Empty;
                l_uc.WordWrap = true;
                l_uc.MinimumSize = new System.Drawing.Size(10, 18);

                // ---

                l_uc.Tag = new cls_tag(null, null, null, null, null);
            }

            // ---

            return l_uc;
        }

        //========================================================
        private uc_dtp pr_f_uc_dtp_erstellen()
        //========================================================
        {
            cls_startwerte.p_v_default();
            uc_dtp l_uc;

            l_uc = null;

            int l_schleife1 = 1;

            for (UInt16 l_schleife = 1; l_schleife <= l_schleife1; l_schleife++)
            {
                l_uc = null;
                l_uc = new uc_dtp();
                // The date control grows and shrinks to fit its content while also being docked to
                // fill. It gets a white background, a single border and one pixel of inner
                // padding, unlike the text boxes, which have no padding.
                l_uc.AutoSize = true;
                l_uc.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                l_uc.BackColor = System.Drawing.Color.White;
                l_uc.BorderStyle = BorderStyle.FixedSingle;
                l_uc.Dock = DockStyle.Fill;
                l_uc.Margin = new Padding(1);
                l_uc.Padding = new Padding(1);
                l_uc.Name = string.Empty;
                l_uc.p_schrift_textbox = cls_statics.p_schrift_text;
                // Both the text part and the date picker part get the same text font and colour,
                // so the two parts look alike.
                l_uc.p_schrift_dtp = cls_statics.p_schrift_text;
                l_uc.p_schrift_farbe_textbox = cls_statics.p_schrift_farbe;
                l_uc.p_schrift_farbe_dtp = cls_statics.p_schrift_farbe;
                l_uc.Tag = new cls_tag(null, null, null, null, null);
            }

            // ---

            return l_uc;
        }

        //============================================================
        private uc_cob_liste pr_f_uc_cob_liste_erstellen_v1()
        //============================================================
        {
            cls_startwerte.p_v_default();
            uc_cob_liste l_uc;

            l_uc = null;

            int l_schleife1 = 1;

            for (UInt16 l_schleife = 1; l_schleife <= l_schleife1; l_schleife++)
            {
                l_uc = null;
                l_uc = new uc_cob_liste();
                l_uc.AutoSize = true;
                l_uc.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                l_uc.BackColor = System.Drawing.Color.White;
                l_uc.BorderStyle = BorderStyle.FixedSingle;
                l_uc.Dock = DockStyle.Fill;
                l_uc.Margin = new Padding(1);
                l_uc.Padding = new Padding(1);
                l_uc.Name = string.Empty;
                // The data source, owning form and item limit are cleared here, so the list has
                // nothing to show until the caller sets them.
                l_uc.p_data_source = null;
                l_uc.p_schrift_textbox = cls_statics.p_schrift_text;
                l_uc.p_schrift_liste = cls_statics.p_schrift_text;
                l_uc.p_schrift_farbe_textbox = cls_statics.p_schrift_farbe;
                l_uc.p_schrift_farbe_liste = cls_statics.p_schrift_farbe;
                l_uc.p_form = null;
                l_uc.p_max_anz_angezeite_items = 0;
                l_uc.Tag = new cls_tag(null, null, null, null, null);
            }

            // ---

            return l_uc;
        }

        //========================================================
        private uc_dgv pr_f_uc_dgv_erstellen()
        //========================================================
        {
            // The grid factory does not call cls_startwerte.p_v_default, uses no single-pass loop
            // and assigns no Tag, so the grid's Tag stays at its default.
            uc_dgv l_uc;

            l_uc = null;
            l_uc = new uc_dgv();
            l_uc.Dock = DockStyle.Fill;
            l_uc.Margin = new Padding(1);
            l_uc.Padding = new Padding(0);
            // Users cannot add, delete or reorder rows or columns in the grid. They can resize
            // both, and the row headers are kept narrow at 20 pixels.
            l_uc.AllowUserToAddRows = false;
            l_uc.AllowUserToDeleteRows = false;
            l_uc.AllowUserToOrderColumns = false;
            l_uc.AllowUserToResizeColumns = true;
            l_uc.AllowUserToResizeRows = true;
            l_uc.ColumnHeadersVisible = true;
            l_uc.RowHeadersVisible = true;
            l_uc.RowHeadersWidth = 20;
            l_uc.ScrollBars = ScrollBars.Both;
            l_uc.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            // Wrapped cell text together with resizable rows lets long values show on several
            // lines instead of being cut off.
            l_uc.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            l_uc.p_strift = cls_statics.p_schrift_text;
            l_uc.p_schrift_farbe = cls_statics.p_schrift_farbe;
            l_uc.BackgroundColor = System.Drawing.Color.White;
            l_uc.Name = string.Empty;

            // ---

            return l_uc;
        }

        //========================================
        private static Button pr_f_button_erstellen()
        //========================================
        {
            // The method is static because it reads no instance state, unlike the other factories.
            cls_startwerte.p_v_default();
            Button l_button;

            l_button = null;

            l_button = new Button();
            l_button.AutoSize = true;
            l_button.Dock = DockStyle.Fill;
            l_button.Margin = new Padding(1);
            l_button.Padding = new Padding(0);
            // Text is aligned left and centred vertically, the same way as the labels, so button
            // captions line up with label text in the same column.
            l_button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            l_button.Tag = new cls_tag(null, null, null, null, null);

            // ---

            return l_button;
        }

      //========================================
      private cls_tag pr_f_tag_erstellen( cls_uebergabe_elemente l_uebergabe_elemente)
      //========================================
      {
         // Builds the metadata tag for one input control from what the caller passes in. The
         // layout panel and tree node are always copied, while each binding pair is copied only
         // when its object is set.
         cls_startwerte.p_v_default();
         cls_tag l_tag;

         l_tag = null;

         l_tag = new cls_tag(null, null, null, null, null);
         // p_tlp must not be null, because its Name is read right after and a null panel would
         // throw a NullReferenceException there.
         l_tag.p_tlp = l_uebergabe_elemente.p_tlp;

         // An unnamed panel is only logged. The braces that follow are a plain block, not an else,
         // so the name is copied into p_bg_name in both cases.
         if (string.IsNullOrEmpty(l_uebergabe_elemente.p_tlp.Name))
         {
            cls_fehler_loggen.p_f_meldung_loggen("pr_f_tag_erstellen" + " - das 'TableLayoutPanel' hat keinen Namen.", true);
         }
         {
            l_tag.p_bg_name = l_uebergabe_elemente.p_tlp.Name;
         }

         // The variable name is copied only together with a non-null binding object. If the object
         // is null, the tag keeps its constructor values for both fields, even when a variable
         // name was passed.
         if (l_uebergabe_elemente.p_binding_objekt != null)
         {
            l_tag.p_binding_objekt = l_uebergabe_elemente.p_binding_objekt;
            l_tag.p_binding_variablenname = l_uebergabe_elemente.p_binding_variablenname;
         }

         // The secondary binding pair follows the same rule as the main pair: it is copied only
         // when its object is set.
         if (l_uebergabe_elemente.p_zgf_binding_objekt != null)
         {
            l_tag.p_zgf_binding_objekt = l_uebergabe_elemente.p_zgf_binding_objekt;
            l_tag.p_zgf_binding_variablenname = l_uebergabe_elemente.p_zgf_binding_variablenname;
         }


         // The tree node is copied even when it is null.
         l_tag.p_treenode = l_uebergabe_elemente.p_treenode;


         // In debug mode p_row_zaehler is checked against the panel's row counts. For example,
         // with a counter of 5, four RowStyles and a RowCount of 4, the first two messages are
         // both logged.
         if (cls_statics.p_eigenschaften.p_ini_debug_mode)
         {
            if (l_uebergabe_elemente.p_row_zaehler > l_uebergabe_elemente.p_tlp.RowStyles.Count)
            {
               cls_fehler_loggen.p_f_meldung_loggen("pr_f_tag_erstellen" + " - Das 'p_tlp' hat mehr Zeilen als 'RowStyles'", false);
            }

            if (l_uebergabe_elemente.p_row_zaehler > l_uebergabe_elemente.p_tlp.RowCount)
            {
               cls_fehler_loggen.p_f_meldung_loggen("pr_f_tag_erstellen" + " - Das 'p_tlp' hat mehr Zeilen als 'RowCount'", false);
            }

            // This third check is independent of the counter and only flags a panel that declares
            // more row styles than rows. Equal counts, or fewer styles, pass without a message.
            if (l_uebergabe_elemente.p_tlp.RowStyles.Count > l_uebergabe_elemente.p_tlp.RowCount)
            {
               cls_fehler_loggen.p_f_meldung_loggen("pr_f_tag_erstellen" + " - Das 'p_tlp' hat unterschiedliche Anzahl für 'RowCount' und 'RowStyles'", false);
            }
         }

         // ---

         return l_tag;
      }

        //==========================================================================
        internal TabPage p_f_tabpage_und_elemente_erstellen(TreeNode l_treenode)
        //==========================================================================
        {
            // Failures never throw to the caller. Each check stores the result of cls_stop.p_f_err
            // in cls_statics.p_eigenschaften.p_stop and then breaks out of the current single-pass
            // block, so a failed call returns null.
            cls_startwerte.p_v_default();
            cls_tn_tp_tag l_ttt;
            cls_tn_tp_tag l_ttt_TabPage;
            TableLayoutPanel l_tlp;
            Int32 l_zaehler_Labels = 0;
            string l_Tabpage_name;
            TabPage l_tabpage;

            // ---

            l_tabpage = null;

            // l_err_ort goes up by one before each check and is passed as text to
            // cls_stop.p_f_err, so each failure point reports its own number. For example, a null
            // node gives 1 and an unknown tab page name gives 5.
            Int32 l_err_ort = 0;
            int l_schleife1 = 1;

            for (UInt16 l_schleife = 1; l_schleife <= l_schleife1; l_schleife++)
            {
                l_err_ort = l_err_ort + 1;
                // A null node must stop things here, because the next check reads l_treenode.Tag
                // and would otherwise throw.
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften
                       .p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ort}");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // ---

                l_err_ort = l_err_ort + 1;
                if (l_treenode.Tag == null)
                {
                    cls_statics.p_eigenschaften
                       .p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ort}");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            // After a stop, setting the bound to 0 means the main loop below never runs its body,
            // and l_tabpage stays null.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_schleife1 = 0;
            }

            for (UInt16 l_schleife = 1; l_schleife <= l_schleife1; l_schleife++)
            {
                l_ttt = null;
                l_Tabpage_name = string.Empty;
                // The check uses exact type equality, so a tag of a type derived from
                // cls_tn_tp_tag is not accepted. l_ttt then stays null and the next check stops
                // the build.
                if (l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_ttt = l_treenode.Tag as cls_tn_tp_tag;
                    l_Tabpage_name = l_ttt.p_tabpage_name;
                }

                // ---

                l_err_ort = l_err_ort + 1;
                if (l_ttt == null)
                {
                    cls_statics.p_eigenschaften
                       .p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ort}");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // ---

                l_err_ort = l_err_ort + 1;
                // The tab page name chooses the builder below, so an empty name is treated as a
                // failure before the switch is reached.
                if (string.IsNullOrEmpty(l_Tabpage_name))
                {
                    cls_statics.p_eigenschaften
                       .p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ort}");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // ---

                l_tabpage = null;

                // ---

                switch (l_Tabpage_name)
                {
                  case "cls_BG_00_INVOICE":

                    l_tabpage = pr_f_tabpage_und_elemente_erstellen_BG_00_INVOICE(l_treenode);
                    pr_frm_rechnung_erstellen_03.p_tabpage_BG_00_INVOICE = l_tabpage;
                    break;

                  case "invoiced_object_identifier":

                    l_tabpage = pr_f_tabpage_und_elemente_erstellen_BG_00_INVOICE_invoiced_object_identifier(l_treenode);
                    pr_frm_rechnung_erstellen_03.p_tabpage_BT_18_INVOICE_invoiced_object_identifier = l_tabpage;
                    break;

                  case "cls_BG_01_INVOICE_NOTE":

                    l_tabpage = pr_f_tabpage_und_elemente_erstellen_BG_01_INVOICE_NOTE(l_treenode);
                    pr_frm_rechnung_erstellen_03.p_tabpage_BG_01_INVOICE_NOTE = l_tabpage;
                    break;

                  case "cls_BG_04_SELLER":

                    l_tabpage = pr_f_tabpage_und_elemente_erstellen_BG_04_SELLER(l_treenode);
                    pr_frm_rechnung_erstellen_03.p_tabpage_BG_04_SELLER = l_tabpage;
                    break;

                  case "cls_BG_06_SELLER_CONTACT":

                    l_tabpage = pr_f_tabpage_und_elemente_erstellen_BG_06_SELLER_CONTACT(l_treenode);
                    pr_frm_rechnung_erstellen_03.p_tabpage_BG_06_SELLER_CONTACT = l_tabpage;
                    break;

                  case "cls_BG_07_BUYER":

                    l_tabpage = pr_f_tabpage_und_elemente_erstellen_BG_07_BUYER(l_treenode);
                    pr_frm_rechnung_erstellen_03.p_tabpage_BG_07_BUYER = l_tabpage;
                    break;

                  case "cls_BG_09_BUYER_CONTACT":

                    l_tabpage = pr_f_tabpage_und_elemente_erstellen_BG_09_BUYER_CONTACT(l_treenode);
                    pr_frm_rechnung_erstellen_03.p_tabpage_BG_09_BUYER_CONTACT = l_tabpage;
                    break;

                  case "cls_BG_10_PAYEE":

                    l_tabpage = pr_f_tabpage_und_elemente_erstellen_BG_10_PAYEE(l_treenode);
                    pr_frm_rechnung_erstellen_03.p_tabpage_BG_10_PAYEE = l_tabpage;
                    break;

                  case "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY":

                    l_tabpage = pr_f_tabpage_und_elemente_erstellen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY(l_treenode);
                    pr_frm_rechnung_erstellen_03.p_tabpage_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY = l_tabpage;
                    break;

                  case "cls_BG_13_DELIVERY_INFORMATION":

                    l_tabpage = pr_f_tabpage_und_elemente_erstellen_BG_13_DELIVERY_INFORMATION(l_treenode);
                    pr_frm_rechnung_erstellen_03.p_tabpage_BG_13_DELIVERY_INFORMATION = l_tabpage;
                    break;

                  case "cls_BG_00_ZAHLUNGSBEDINGUNG":

                    l_tabpage = pr_f_tabpage_und_elemente_erstellen_BG_00_ZAHLUNGSBEDINGUNG(l_treenode);
                    pr_frm_rechnung_erstellen_03.p_tabpage_BG_ZAHLUNGSBEDINGUNG = l_tabpage;
                    break;

                  case "cls_BG_16_PAYMENT_INSTRUCTIONS":

                    l_tabpage = pr_f_tabpage_und_elemente_erstellen_BG_16_PAYMENT_INSTRUCTION(l_treenode);
                    pr_frm_rechnung_erstellen_03.p_tabpage_BG_16_PAYMENT_INSTRUCTION = l_tabpage;
                    break;

                  case "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES":

                    l_tabpage = pr_f_tabpage_und_elemente_erstellen_BG_20_DOCUMENT_LEVEL_ALLOWANCE(l_treenode);
                    pr_frm_rechnung_erstellen_03.p_tabpage_BG_20_DOCUMENT_LEVEL_ALLOWANCE = l_tabpage;
                    break;

                  case "cls_BG_22_DOCUMENT_TOTALS":

                    l_tabpage = pr_f_tabpage_und_elemente_erstellen_BG_22_DOCUMENT_TOTALS(l_treenode);
                    pr_frm_rechnung_erstellen_03.p_tabpage_BG_22_DOCUMENT_TOTALS = l_tabpage;
                    break;

                  case "cls_BG_23_VAT_BREAKDOWN":

                    l_tabpage = pr_f_tabpage_und_elemente_erstellen_BG_23_VAT_BREAKDOWN(l_treenode);
                    pr_frm_rechnung_erstellen_03.p_tabpage_BG_23_VAT_BREAKDOWN = l_tabpage;
                    break;

                  case "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS":

                    l_tabpage = pr_f_tabpage_und_elemente_erstellen_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT(l_treenode);
                    pr_frm_rechnung_erstellen_03.p_tabpage_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT = l_tabpage;
                    break;

                  case "cls_BG_25_INVOICE_LINE":

                    l_tabpage = pr_f_tabpage_und_elemente_erstellen_BG_25_INVOICE_LINE(l_treenode);
                    pr_frm_rechnung_erstellen_03.p_tabpage_BG_25_INVOICE_LINE = l_tabpage;
                    break;

                }

                // ---

                l_err_ort = l_err_ort + 1;
                // This catches both an unknown tab page name and a builder that returned null.
                if (l_tabpage == null)
                {
                    cls_statics.p_eigenschaften
                       .p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ort}");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // --- Debug -----

                if (cls_statics.p_eigenschaften.p_ini_debug_mode)
                {
                    l_tlp = null;
                    // The debug check compares the panel's rows with its labels. Each label counts
                    // for one row, plus one more row that every page has.
                    l_tlp = cls_frm_code.p_f_tlp_aus_tabpage(l_tabpage);

                    if (l_tlp != null)
                    {
                        l_zaehler_Labels = 0;
                        foreach (Control l_ctrl in l_tlp.Controls)
                        {
                            // Only controls whose exact type is Label are counted, so subclasses
                            // of Label and controls nested deeper than the panel's direct children
                            // are not included.
                            if (l_ctrl.GetType() == typeof(Label))
                            {
                                l_zaehler_Labels++;
                            }
                        }

                        l_zaehler_Labels++;

                        // These extra rows are chosen by the built page's Name, not by the name
                        // read from the node's tag. A buyer page with 12 labels, for example, is
                        // expected to have 12 + 1 + 1 = 14 rows.
                        if (l_tabpage.Name == "cls_BG_07_BUYER")
                        {
                            l_zaehler_Labels++;
                        }

                        // The payment instructions page expects three extra rows. With 8 labels
                        // the expected RowCount is therefore 8 + 1 + 3 = 12.
                        if (l_tabpage.Name == "cls_BG_16_PAYMENT_INSTRUCTIONS")
                        {
                            l_zaehler_Labels++;

                            l_zaehler_Labels++;

                            l_zaehler_Labels++;
                        }


                        if (l_tabpage.Name == "cls_BG_25_INVOICE_LINE")
                        {
                            l_zaehler_Labels++;
                        }

                        // ---

                        if (l_zaehler_Labels != l_tlp.RowCount)
                        {
                            // A mismatch is only logged and the page is still used, so a wrong row
                            // layout does not stop the build.
                            cls_fehler_loggen.p_f_meldung_loggen("p_f_tabpage_und_elemente_erstellen" + " - Die Anzahl 'RowCount' im 'l_tlp' stimmt nicht überein", true);
                        }

                        if (l_zaehler_Labels != l_tlp.RowStyles.Count)
                        {
                            cls_fehler_loggen.p_f_meldung_loggen("p_f_tabpage_und_elemente_erstellen" + " - Die Anzahl 'RowStyles' im 'l_tlp' stimmt nicht überein", true);
                        }
                    }
                }

                // ---

                l_ttt.p_treenode = l_treenode;
                // The node's own tag now points to the finished page, so code that holds the tree
                // node can find the page through it.
                l_ttt.p_tabpage = l_tabpage;

                l_ttt_TabPage = null;
                // The page gets its own tag object instead of sharing the node's tag. It still
                // shares the node tag's list and layout panel references, and it links back to
                // both the node and the page.
                l_ttt_TabPage = new cls_tn_tp_tag(l_treenode.Text, l_tabpage.Name, l_treenode.Name);
                l_ttt_TabPage.p_liste_tn_tp_tag = l_ttt.p_liste_tn_tp_tag;
                l_ttt_TabPage.p_tlp = l_ttt.p_tlp;
                l_ttt_TabPage.p_tabpage = l_tabpage;
                l_ttt_TabPage.p_treenode = l_treenode;
                // Setting the page's Tag last means it is assigned only after every earlier check
                // has passed.
                l_tabpage.Tag = l_ttt_TabPage;
            }
            l_schleife1 = 0;
            l_err_ort = l_err_ort + 1;
            // When l_tabpage is still null here, whether because of an early stop or an unknown
            // name, one more p_f_err call is made, this time with false as its first argument. Its
            // number continues from the last checkpoint reached.
            if (l_tabpage == null)
            {
                cls_statics.p_eigenschaften
                    .p_stop = cls_stop.p_f_err(false, true, false, $"{l_err_ort}");
            }

            l_ttt = null;
            l_ttt_TabPage = null;
            l_tlp = null;

            // ---

            return l_tabpage;
        }
    }
}
