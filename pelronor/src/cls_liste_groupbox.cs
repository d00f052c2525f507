  /*
   * A collection of GroupBox controls built on cls_liste<GroupBox>, with a lookup by how a box's
   * Name ends.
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
  internal class cls_liste_groupbox : cls_liste<GroupBox>
  {
      internal cls_liste_groupbox() { }

      /// <summary>
      /// Walks the list in order and returns the first GroupBox whose Name ends with l_name. An
      /// empty list gives null without logging. A search with no match is logged through
      /// cls_fehler_loggen before null is returned.
      /// </summary>
      internal GroupBox p_f_groupbox_nach_name_endswith(String l_name)
      {
          cls_startwerte.p_v_default();
          List<GroupBox>.Enumerator l_v_enumerator = new List<GroupBox>.Enumerator();
          if (this.Count == 0)
          {
                  return null;
          }
          l_v_enumerator = new List<GroupBox>.Enumerator();
          l_v_enumerator = this.GetEnumerator();
          while (l_v_enumerator.MoveNext())
          {
              if (l_v_enumerator.Current.Name.EndsWith(l_name))
              {
                  return l_v_enumerator.Current;
              }
          }
          cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_groupbox_nach_name_endswith) + " - GroupBox nicht gefunden: " + l_name, true);
          return null;
      }
  }
}
