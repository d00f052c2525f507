/*
 * Keeps a list of DataTable objects and finds them by TableName. Each lookup walks the list from
 * the start and stops at the first table whose name matches, so with duplicate names the earliest
 * added table wins. A search costs one comparison per table.
 */
namespace pelronor
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    internal class cls_liste_datatables : List<DataTable>
    {
        internal cls_liste_datatables()
        {
        }

        /// <summary>
        /// Returns the first table whose TableName equals the given text by ordinal, case-sensitive
        /// comparison, or null when none matches or the list is empty.
        /// </summary>
        internal DataTable p_f_item(string l_tabellenname)
        {
            DataTable l_tabelle_ausgabe = null;

            int l_items;
            int l_item;

            l_items = Count;
            l_item = 0;
            while (l_item < l_items)
            {
                if (this[l_item].TableName == l_tabellenname)
                {
                    l_tabelle_ausgabe = this[l_item];
                    break;
                }

                l_item++;
            }

            l_item = 0;

            return l_tabelle_ausgabe;
        }

        internal DataTable p_f_item(pc_enum.tabellen_typ l_en_tabellenname)
        {
            DataTable l_tabelle_ausgabe = null;

            string l_s_tabellenname;

            int l_items;
            int l_item;

            // Enum.GetName turns the member into its name, so a member X looks up a table named
            // "X". For a value that is not a defined member it returns null, and the loop then
            // compares each table name against null.
            l_s_tabellenname = string.Empty;
            l_s_tabellenname = Enum.GetName(typeof(pc_enum.tabellen_typ), l_en_tabellenname);

            l_items = Count;
            l_item = 0;
            while (l_item < l_items)
            {
                if (this[l_item].TableName == l_s_tabellenname)
                {
                    l_tabelle_ausgabe = this[l_item];
                    break;
                }

                l_item++;
            }

            l_item = 0;

            return l_tabelle_ausgabe;
        }

        /// <summary>
        /// Same scan as p_f_item, but it reports only whether a match exists.
        /// </summary>
        internal bool p_f_contains(string l_tabellenname)
        {
            bool l_bo_ausgabe0 = false;

            int l_items;
            int l_item;

            l_items = Count;
            l_item = 0;
            while (l_item < l_items)
            {
                if (this[l_item].TableName == l_tabellenname)
                {
                    l_bo_ausgabe0 = true;
                    break;
                }

                l_item++;
            }

            l_item = 0;

            return l_bo_ausgabe0;
        }
    }
}
