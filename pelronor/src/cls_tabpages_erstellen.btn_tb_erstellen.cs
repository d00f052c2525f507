/*
 * Builds a button-and-textbox pair for one input row and returns both together in a
 * cls_uebergabe_btn_tb. The button goes in column 0 with the label text, and the textbox goes in
 * column 1, bound to the invoice field. The tags of the textbox and the button point at each
 * other, so either control can reach its partner. A null transfer object sets the stop flag and
 * skips building, and a failed panel insert sets it afterwards.
 */
using System.Windows.Forms;

namespace pelronor
{
  internal partial class cls_tabpages_erstellen
  {
    /// <summary>
    /// btn_tb erstellen
    /// </summary>
    /// <param name="l_uebergabe_elemente"></param>
    /// <returns>cls_uebergabe_btn_tb</returns>
    private cls_uebergabe_btn_tb pr_f_btn_tb_erstellen(cls_uebergabe_elemente l_uebergabe_elemente)
    {
      cls_startwerte.p_v_default();

      cls_tag cls_tag = null;
      Binding binding = null;
      Button button = null;
      TextBox textbox = null;
      bool bol = false;

      cls_uebergabe_btn_tb cls_uebergabe_btn_tb = null;

      int int_z = 0;
      int int_z_fehler = 0;

      #region Variablen
      byte byt_pro_stufe = 0;
      byte byt_pro_ebene = 0;

      cls_uebergabe_btn_tb = null;
      byt_pro_stufe = 1;
      byt_pro_ebene = 1;

      for ( ; byt_pro_ebene == byt_pro_stufe; byt_pro_ebene++)
      {
        int_z_fehler++;
        #region m√ºssen gef√ºllt sein
        if (l_uebergabe_elemente == null)
        { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", int_z_fehler)); }
        #endregion
        if (cls_statics.p_eigenschaften.p_stop) { break; }
      }
      byt_pro_ebene = 0;
      #endregion
      // With byt_pro_stufe at 0 the build loop never runs and null is returned.
      if (cls_statics.p_eigenschaften.p_stop) { byt_pro_stufe = 0; }

      byt_pro_ebene = 1;
      for ( ; byt_pro_ebene == byt_pro_stufe; byt_pro_ebene++)
      {
        #region button erzeugen
        button = null;
        button = pr_f_button_erstellen();
        button.Name = "btn_" + l_uebergabe_elemente.p_binding_variablenname;
        button.Text = l_uebergabe_elemente.p_lbl_text;
        #endregion

        #region textbox erzeugen
        textbox = null;
        textbox = pr_f_textbox_erstellen();
        textbox.Name = "tb_" + l_uebergabe_elemente.p_binding_variablenname;
        #endregion

        #region cls_uebergabe_btn_tb erzeugen
        cls_uebergabe_btn_tb = null;

        // The pair object holds the same button and textbox that are bound and placed below.
        cls_uebergabe_btn_tb = new cls_uebergabe_btn_tb(button, textbox);
        #endregion

        #region binding mit datenbank erstellen
        binding = null;

        // This binding variant is created without events. If it returns null, the textbox stays
        // unbound and its tag gets no binding fields.
        binding = cls_binding.p_f_binding_erstellen_ohne_events(l_uebergabe_elemente);

        if (binding != null) { textbox.DataBindings.Add(binding); }
        #endregion

        #region cls_tag erstellen
        cls_tag = null;

        cls_tag = pr_f_tag_erstellen(l_uebergabe_elemente);

        if (binding != null)
        {
          cls_tag.p_binding_objekt = l_uebergabe_elemente.p_binding_objekt;
          cls_tag.p_binding_variablenname = l_uebergabe_elemente.p_binding_variablenname;
        }

        // Only the textbox gets a new cls_tag. The cast on button.Tag needs the button to already
        // carry a cls_tag, because this method never assigns one.
        textbox.Tag = cls_tag;
        #endregion
        #region verschm√§lern
        ((cls_tag)textbox.Tag).p_button = button;
        ((cls_tag)button.Tag).p_textbox = textbox;
        #endregion

        #region control in tableLayoutPanel hinzuf√ºgen
        try
        {
          int_z++;
          bol = false;
          // The button and the textbox share row p_row_zaehler, in columns 0 and 1.
          l_uebergabe_elemente.p_tlp.Controls.Add(button, 0, l_uebergabe_elemente.p_row_zaehler);
          l_uebergabe_elemente.p_tlp.Controls.Add(textbox, 1, l_uebergabe_elemente.p_row_zaehler);
          bol = true;
        }
        catch (System.Exception ex)
        {
          cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", int_z));
        }

        int_z_fehler++;
        #region m√ºssen gef√ºllt sein
        // bol stays false when an Add threw, so the failure is reported a second time, under check
        // number 2.
        if (!bol)
        { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", int_z_fehler)); }
        #endregion
        #endregion
        if (cls_statics.p_eigenschaften.p_stop) { break; }
      }
      byt_pro_ebene = 0;

      #region dispose
      cls_tag = null;
      binding = null;
      button = null;
      textbox = null;
      #endregion

      #region R√ºckgabewert
      // The pair is still returned after a failed insert; it is null only for a null transfer
      // object.
      return cls_uebergabe_btn_tb;
      #endregion
    }
  }
}
