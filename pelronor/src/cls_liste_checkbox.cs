  /*
   * A list of WinForms CheckBox controls that can look up a box by how its Name ends.
   */
  #region using

  #region system

  using System;
  using System.Collections.Generic;

  #endregion

  using System.Windows.Forms;

  #endregion

namespace pelronor
{
  internal class cls_liste_checkbox : List<CheckBox>
  {
      internal cls_liste_checkbox() { }

      /// <summary>
      /// Returns the first box in list order whose Name ends with l_name, so the suffix _1 picks
      /// chk_a_1 over a later chk_b_1. An empty list returns null without logging. No match logs a
      /// message first and then returns null. An empty suffix matches the first box.
      /// </summary>
      internal CheckBox p_f_checkbox_nach_name_endswith(String l_name)
      {
          cls_startwerte.p_v_default();
          List<CheckBox>.Enumerator l_v_enumerator = new List<CheckBox>.Enumerator();
          if (this.Count == 0)
          {
                  return null;
          }
          l_v_enumerator = new List<CheckBox>.Enumerator();
          l_v_enumerator = this.GetEnumerator();
          while (l_v_enumerator.MoveNext())
          {
              if (l_v_enumerator.Current.Name.EndsWith(l_name))
              {
                  return l_v_enumerator.Current;
              }
          }
          cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_checkbox_nach_name_endswith) + " - CheckBox nicht gefunden: " + l_name, true);
          return null;
      }

  }
}
