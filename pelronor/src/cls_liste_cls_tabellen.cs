using System;
using System.Collections.Generic;
using System.Windows.Forms;

// cls_liste_cls_tabellen
namespace pelronor
{
	internal class cls_liste_cls_tabellen : List<cls_tabelle>
	{
		internal cls_liste_cls_tabellen() { } // cls_liste_cls_tabellen()

		internal cls_tabelle p_f_item(pc_enum.tabellen_typ l_en_tabellenname)
		{
			// object
			cls_tabelle var_res = null;
			string var_tabellenname = null;

			int var_anz = 0;

			int var_iterat = 0;

			// Null-Felder
			var_tabellenname = string.Empty;
			var_tabellenname = Enum.GetName(typeof(pc_enum.tabellen_typ), l_en_tabellenname);

			// Anzahl Datensätze
			var_anz = Count;

			// Execute for the specified amount of times
			for (var_iterat = 0; var_iterat < var_anz; var_iterat++)
			{
				if (this[var_iterat].TableName == var_tabellenname)
				{
					var_res = this[var_iterat];

					// Break the loop
					break;
				} // if (this[var_iterat].TableName == var_tabellenname)
			} // for (var_iterat = 0; var_iterat < var_anz; var_iterat++)

			// Reset
			var_iterat = 0;

			return var_res;
		} // internal cls_tabelle p_f_item(pc_enum.tabellen_typ l_en_tabellenname)
	} // internal class cls_liste_cls_tabellen : List<cls_tabelle>
} // namespace pelronor
