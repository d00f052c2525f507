/*
 * Builds a dictionary whose keys name every top-level node of the form's tree view and each of its
 * direct children, with empty strings as values. Child keys join the parent and child names with
 * an underscore; nodes deeper than two levels are not added.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// klasse listen erstellen
    /// </summary>
    internal class cls_listen_erstellen
    {
        #region private Klassen

        #endregion private Klassen

        #region Konstruktor

        #endregion Konstruktor

        #region private Methoden

        #endregion private Methoden

        #region Internal Methoden

        /// <summary>
        /// erstelle eine Liste mit allen tv baum knote namen
        /// </summary>
        /// <returns></returns>
        internal static Dictionary<string, string> p_f_treenodes_alle(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
        {
            Dictionary<string, string> gv_dictionary = null;
            #region Liste erstellen
            gv_dictionary = null;
            gv_dictionary = new Dictionary<string, string>();
            #endregion Liste erstellen
            #region TreeNodes mit deren Unternodes
            foreach (TreeNode gv_main_node in l_frm_rechnung_erstellen_03.p_trv.Nodes)
            {
                #region MainNode
                // Dictionary.Add throws on a duplicate key, so top-level names must be distinct
                // and no joined child key may repeat a key already added.
                gv_dictionary.Add(gv_main_node.Name, string.Empty);
                #endregion MainNode
                #region Sub_Nodes
                foreach (TreeNode gv_sub_node in gv_main_node.Nodes)
                {
                    #region SubNode
                    // Example: parent "BG_04" with child "BT_27" gives the key "BG_04_BT_27",
                    // added after "BG_04" itself.
                    gv_dictionary.Add(gv_main_node.Name + "_" + gv_sub_node.Name, string.Empty);
                    #endregion SubNode
                }
                #endregion Sub_Nodes
            }
            #endregion TreeNodes mit deren Unternodes
            #region key Wert
            return gv_dictionary;
            #endregion key Wert
        }
        #endregion Internal Methoden
        #region Eregnisse

        #endregion Eregnisse
    }
}
