/*
 * Builds a context menu for tree nodes. It holds a single entry, captioned to delete and
 * deactivate a value, whose click goes to cls_menue_events_km.p_v_km_tn_leeren. The object passed
 * in goes both to the item factory and into the item's Tag, so the entry carries a reference to
 * whatever the caller links with this menu.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace pelronor
{
    /// <summary>
    /// Klasse für das Kontextmenü des TreeView
    /// </summary>
    class cls_menue_km_treenode
    {
        #region methode
        //================================================= v menu erstellen==
        /// <summary>
        /// Methode erstellt ein KM-Object für die TreeNodes.
        /// </summary>
        ///  <param name="l_object_fuer_tag">Handleobject</param> 
        /// <returns>ContextMenuStrip</returns>
        internal static ContextMenuStrip p_f_tn_km_erstellen(object l_object_fuer_tag)
        {
            // lokale Variable
            ContextMenuStrip l_ret = null; // Ausgabe
            ToolStripMenuItem l_mnu = null; // für die Menüeinträge
            ContextMenuStrip l_ret_00 = null; // Return

            l_ret_00 = null;

            // _//
            //------------------------------------------------------------//
            //                                                            //
            //                       Menü erstellen
            //                                                            //
            //-------------------------- Create ------------------------//
            // _//
            // ContextMenuStrip
            l_ret = null;
            // Each call creates a new ContextMenuStrip and hands it to the caller.
            l_ret = new ContextMenuStrip();

            // _//
            //------------------------------------------------------------//
            //                                                            //
            //                       Menü erstellen
            //                                                            //
            //-------------------------- Menüeintrag -------------------//
            // _//
            // MenuStrip
            l_mnu = null;
            l_mnu = cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(l_object_fuer_tag
                                                       , "mnu_tn_leeren"
                                                       , "Wert löschen und deaktivieren [DEL]"
                                                       , new EventHandler(cls_menue_events_km.p_v_km_tn_leeren));
            // The Tag is assigned after the factory call, so the item ends up holding
            // l_object_fuer_tag whatever the factory set.
            l_mnu.Tag = l_object_fuer_tag;
            l_ret.Items.Add(l_mnu);

            l_ret_00 = l_ret;
            return l_ret_00;
        }
        #endregion
    }
}
