/*
 * A DataTable that also carries a table type, starting as none.
 */
namespace pelronor
{
	internal class cls_tabelle : System.Data.DataTable
	{
		internal pc_enum.tabellen_typ p_en_tabellen_typ = pc_enum.tabellen_typ.none;

		internal cls_tabelle() { }
	}
}
