/*
 * Builds the data grids for invoice tables on an input page. Both variants create a uc_dgv named
 * after the bound variable, tag it with a cls_tag, add columns, attach the form's resize handler
 * and register the grid in the form's shared grid dictionary. They differ only in where the
 * columns come from. The first takes names and headers from the transfer object's dictionary. The
 * second builds the output table list of the shared p_rechnung_02 once and copies the columns of
 * the table for p_en_tabellen_typ. No rows are filled here.
 */
using ns_bits_controls;
using System.Collections.Generic;
using System.Windows.Forms;

namespace pelronor
{
  internal partial class cls_tabpages_erstellen
  {
    /// <summary>
    /// uc_dgv erstellen
    /// </summary>
    /// <param name="l_uebergabe_elemente"></param>
    private uc_dgv pr_f_tabpage_elemente_uc_dgv_erstellen(cls_uebergabe_elemente l_uebergabe_elemente)
    {
      cls_startwerte.p_v_default();

      cls_tag cls_tag = null;

      System.Drawing.Size size;

      string str_spaltenname = null;
      string str_spaltenueberschrift = null;

      uc_dgv uc_dgv = null;

      #region Variablen
      byte byt_pro_stufe = 0;
      byte byt_pro_ebene = 0;

      uc_dgv = null;
      byt_pro_stufe = 1;
      byt_pro_ebene = 1;

      // This is the same single-pass loop as elsewhere: byt_pro_ebene goes from 1 to 2 and the
      // loop ends.
      for ( ; byt_pro_ebene == byt_pro_stufe; byt_pro_ebene++)
      {
        #region uc_dgv erstellen
        uc_dgv = null;

        uc_dgv = pr_f_uc_dgv_erstellen();

        uc_dgv.Name = "dgv_" + l_uebergabe_elemente.p_binding_variablenname;
        #endregion

        #region cls_tag erstellen
        cls_tag = null;

        cls_tag = pr_f_tag_erstellen(l_uebergabe_elemente);

        uc_dgv.Tag = cls_tag;
        #endregion

        #region spalten erstellen
        // Each key becomes a column name and each value its header, in the dictionary's
        // enumeration order. A null dictionary leaves the grid without columns.
        if (l_uebergabe_elemente.p_dic_spalten != null)
        {
          foreach (KeyValuePair<string, string> keyValue in l_uebergabe_elemente.p_dic_spalten)
          {
            str_spaltenname = string.Empty;
            str_spaltenname = keyValue.Key;

            str_spaltenueberschrift = string.Empty;
            str_spaltenueberschrift = keyValue.Value;

            // Spalte hinzuf√ºgen
            uc_dgv.Columns.Add(str_spaltenname, str_spaltenueberschrift);

            size = new System.Drawing.Size();
            size = TextRenderer.MeasureText(str_spaltenueberschrift, uc_dgv.DefaultCellStyle.Font);
          }
        }
        #endregion

        #region EventHandler setzen
        // All three events run the form's resize handler, so it runs again when the grid's size, a
        // column width or a row height changes.
        uc_dgv.Resize += new System.EventHandler(pr_frm_rechnung_erstellen_03.p_v_dgv_resize);
        uc_dgv.ColumnWidthChanged += new DataGridViewColumnEventHandler(pr_frm_rechnung_erstellen_03.p_v_dgv_resize);
        uc_dgv.RowHeightChanged += new DataGridViewRowEventHandler(pr_frm_rechnung_erstellen_03.p_v_dgv_resize);
        #endregion

        // Registering the grid in p_dic_aller_uc_dgv keeps a form-wide reference to every grid
        // built.
        pr_frm_rechnung_erstellen_03.p_dic_aller_uc_dgv.p_v_add(uc_dgv, true);
      }
      byt_pro_ebene = 0;
      #endregion

      #region dispose
      cls_tag = null;
      #endregion

      #region R√ºckgabewert
      return uc_dgv;
      #endregion
    }

    /// <summary>
    /// uc_dgv erstellen v2
    /// </summary>
    /// <param name="l_uebergabe_elemente"></param>
    private uc_dgv pr_f_tabpage_elemente_uc_dgv_erstellen_v2(cls_uebergabe_elemente l_uebergabe_elemente)
    {
      cls_startwerte.p_v_default();

      cls_tag cls_tag = null;
      System.Data.DataTable data_table = null;

      System.Drawing.Size size;

      string str_spaltenname = null;
      string str_spaltenueberschrift = null;

      uc_dgv uc_dgv = null;

      int int_z_fehler = 0;

      #region Variablen
      byte byt_pro_stufe = 0;
      byte byt_pro_ebene = 0;

      uc_dgv = null;
      byt_pro_stufe = 1;
      byt_pro_ebene = 1;

      for ( ; byt_pro_ebene == byt_pro_stufe; byt_pro_ebene++)
      {
        #region liste_ausgabetabellen
        // The output table list is built only when it is still null on the shared invoice object.
        // Later grids reuse it, and this method never rebuilds it.
        if (pr_frm_rechnung_erstellen_03.p_rechnung_02.p_liste_ausgabetabellen == null)
        {
          pr_frm_rechnung_erstellen_03.p_rechnung_02.p_liste_ausgabetabellen = null;

          pr_frm_rechnung_erstellen_03.p_rechnung_02.p_liste_ausgabetabellen = cls_listen.p_f_liste_erstellen_ausgabetabellen_cls_tabellen_rechnung_02(pr_frm_rechnung_erstellen_03.p_rechnung_02);

          int_z_fehler++;
          #region m√ºssen gef√ºllt sein
          // If building the list still gives null, the stop flag is set and the break leaves the
          // loop before any grid exists, so null is returned.
          if (pr_frm_rechnung_erstellen_03.p_rechnung_02.p_liste_ausgabetabellen == null)
          { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", int_z_fehler)); }
          #endregion
          if (cls_statics.p_eigenschaften.p_stop) { break; }
        }
        #endregion

        #region uc_dgv erstellen
        uc_dgv = null;

        uc_dgv = pr_f_uc_dgv_erstellen();

        uc_dgv.Name = "dgv_" + l_uebergabe_elemente.p_binding_variablenname;
        #endregion

        #region cls_tag erstellen
        cls_tag = null;

        cls_tag = pr_f_tag_erstellen(l_uebergabe_elemente);

        uc_dgv.Tag = cls_tag;
        #endregion

        #region data_table ausgabetabellen holen
        data_table = null;

        // This picks the table for this element's table type. A null result leaves the grid
        // without columns.
        data_table = pr_frm_rechnung_erstellen_03.p_rechnung_02.p_liste_ausgabetabellen.p_f_item(l_uebergabe_elemente.p_en_tabellen_typ);
        #endregion

        #region spalten erstellen
        if (data_table != null)
        {
          foreach (System.Data.DataColumn data_column in data_table.Columns)
          {
            str_spaltenname = string.Empty;
            // The column name is prefixed and lowercased, while the header keeps the data column's
            // spelling: a data column "Menge" gives the name "col_menge" and the header "Menge".
            str_spaltenname = ("col_" + data_column.ColumnName).ToLower();

            str_spaltenueberschrift = string.Empty;
            str_spaltenueberschrift = data_column.ColumnName;

            // Spalte hinzuf√ºgen
            uc_dgv.Columns.Add(str_spaltenname, str_spaltenueberschrift);

            size = new System.Drawing.Size();
            size = TextRenderer.MeasureText(str_spaltenueberschrift, uc_dgv.DefaultCellStyle.Font);
          }
        }
        #endregion

        #region EventHandler setzen
        uc_dgv.Resize += new System.EventHandler(pr_frm_rechnung_erstellen_03.p_v_dgv_resize);
        uc_dgv.ColumnWidthChanged += new DataGridViewColumnEventHandler(pr_frm_rechnung_erstellen_03.p_v_dgv_resize);
        uc_dgv.RowHeightChanged += new DataGridViewRowEventHandler(pr_frm_rechnung_erstellen_03.p_v_dgv_resize);
        #endregion

        pr_frm_rechnung_erstellen_03.p_dic_aller_uc_dgv.p_v_add(uc_dgv, true);
      }
      byt_pro_ebene = 0;
      #endregion

      #region dispose
      data_table = cls_dispose.p_f_dispose_datatable(data_table);
      cls_tag = null;
      data_table = null;
      #endregion

      #region R√ºckgabewert
      // Null only when the output table list could not be built.
      return uc_dgv;
      #endregion
    }
  }
}
