/*
 * Fills the invoice form's tree view p_trv from the form's node-name lists. Root nodes are created
 * only when the tree is empty, one per entry of p_liste_node_namen_root, and each node is tagged
 * with its entry; for ten groups the entry also receives the matching sub-node list. Ten roots,
 * looked up by node name, then get one child per entry of their sub list, each only while that
 * root has no children, so a repeated call adds nothing twice. For BG_11 and BG_13 the same step
 * also rebuilds a separate node collection that stays outside the tree.
 */
using FirebirdSql.Data;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;
using s2industries.ZUGFeRD;

namespace pelronor
{
    /// <summary>
    /// All work is done in the static method; the class keeps no state of its own.
    /// </summary>
    internal class cls_treenodes_erstellen
    {
        /// <summary>
        /// Diese Methode wird gerufen, wenn die Dialogbox aufgerufen wird. Sie erstellt die Baumstruktur des gesamten Modelles (ist also das CHORUS_Template_einseitig
        /// was nach dem koppeln anderer Template sozusagen einseitig ist folglich nur von der Rechnung-Richtung Subunternehmer ausgefüllt wird.)
        /// </summary>
        /// <param name="l_frm_rechnung_erstellen_03"></param>
        internal static void p_v_tn_erstellen(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
        {
            cls_startwerte.p_v_default();

            TreeNode ltn_neu = null;
            // Roots are built only into an empty tree; if any node is present, this whole block is
            // skipped, including the tag lists assigned inside it.
            if (l_frm_rechnung_erstellen_03.p_trv.Nodes.Count == 0)
            {
                foreach (cls_tn_tp_tag l_liste_node_namen_root in l_frm_rechnung_erstellen_03.p_liste_node_namen_root)
                {
                    ltn_neu = null;
                    ltn_neu = new TreeNode();

                    // Entries are matched on p_tabpage_name. For ten names the form's sub-node
                    // list is stored in the entry's p_liste_tn_tp_tag. Because the entry object
                    // itself becomes the node's Tag, that list can then be reached from the node.
                    // The branches for BG_01, invoiced_object_identifier, BG_20, BG_23, BG_24,
                    // BG_25 and cls_BG_00_ZAHLUNGSBEDINGUNG assign nothing, and an entry that
                    // matches no name falls through the same way. Every entry still gets a root
                    // node below.
                    if (l_liste_node_namen_root.p_tabpage_name == "cls_BG_00_INVOICE")
                    { l_liste_node_namen_root.p_liste_tn_tp_tag = l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_00_INVOICE; } 

                    else if (l_liste_node_namen_root.p_tabpage_name == "cls_BG_01_INVOICE_NOTE") {/* Kardinaliät "1" Gruppe ohne Text auslassen */ }
                    else if (l_liste_node_namen_root.p_tabpage_name == "invoiced_object_identifier") {/* Kardinaliät "1" Tabpage ohne Text auslassen */ }
                    
                    else if (l_liste_node_namen_root.p_tabpage_name == "cls_BG_04_SELLER")
                    { l_liste_node_namen_root.p_liste_tn_tp_tag = l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_04_SELLER; }

                    else if (l_liste_node_namen_root.p_tabpage_name == "cls_BG_06_SELLER_CONTACT")
                    { l_liste_node_namen_root.p_liste_tn_tp_tag = l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_06_CONTACT; }

                    else if (l_liste_node_namen_root.p_tabpage_name == "cls_BG_07_BUYER")
                    { l_liste_node_namen_root.p_liste_tn_tp_tag = l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_07_BUYER; }

                    else if (l_liste_node_namen_root.p_tabpage_name == "cls_BG_09_BUYER_CONTACT")
                    { l_liste_node_namen_root.p_liste_tn_tp_tag = l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_09_CONTACT; }

                    else if (l_liste_node_namen_root.p_tabpage_name == "cls_BG_10_PAYEE")
                    { l_liste_node_namen_root.p_liste_tn_tp_tag = l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_10_PAYEE; }

                    else if (l_liste_node_namen_root.p_tabpage_name == "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY")
                    { l_liste_node_namen_root.p_liste_tn_tp_tag = l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY; }

                    else if (l_liste_node_namen_root.p_tabpage_name == "cls_BG_13_DELIVERY_INFORMATION")
                    { l_liste_node_namen_root.p_liste_tn_tp_tag = l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_13_DELIVERY_INFORMATION; }

                    else if (l_liste_node_namen_root.p_tabpage_name == "cls_BG_16_PAYMENT_INSTRUCTIONS")
                    { l_liste_node_namen_root.p_liste_tn_tp_tag = l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_16_PAYMENT_INSTRUCTION; }

                    else if (l_liste_node_namen_root.p_tabpage_name == "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES") { }

                    else if (l_liste_node_namen_root.p_tabpage_name == "cls_BG_22_DOCUMENT_TOTALS")
                    { l_liste_node_namen_root.p_liste_tn_tp_tag = l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_22_DOCUMENT_TOTALS; }

                    else if (l_liste_node_namen_root.p_tabpage_name == "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS") {/* Kardinaliät "1" Tabpage ohne Text ausschliessen */ }
                    else if (l_liste_node_namen_root.p_tabpage_name == "cls_BG_23_VAT_BREAKDOWN"){/* Kardinaliät "1..n" Tabpage ohne Text ausschliessen */}

                    else if (l_liste_node_namen_root.p_tabpage_name == "cls_BG_25_INVOICE_LINE") {/* Kardinaliät "1..n" Gruppe ohne Text ausschliessen */}
                    else if (l_liste_node_namen_root.p_tabpage_name == "cls_BG_00_ZAHLUNGSBEDINGUNG" ) {/* Kardinaliät "1" Tabpage ohne Text ausschliessen (bei Coodieren generiert)(Sortierung)*/ }

                    // Name is the key that the child steps below use with Nodes[...], so each of
                    // the ten filled roots needs an entry whose p_treenode_name is exactly that
                    // key; otherwise the indexer returns null and the following .Nodes access
                    // throws.
                    ltn_neu.Name = l_liste_node_namen_root.p_treenode_name;
                    ltn_neu.Text = l_liste_node_namen_root.p_treenode_text;
                    ltn_neu.ContextMenu = null;
                    // The Tag is the list entry itself, so later changes to the entry are seen
                    // through the node.
                    ltn_neu.Tag = l_liste_node_namen_root;

                    l_frm_rechnung_erstellen_03.p_trv.Nodes.Add(ltn_neu);
                }
            }


            // Each child block runs only while its root has no children. For example, with three
            // entries in the BG_00 sub list, the first call adds three children in list order and
            // a second call adds none; a root whose children were removed is filled again.
            if (l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_00_INVOICE"].Nodes.Count == 0)
            {
                foreach (cls_tn_tp_tag l_liste_sub_node_namen_BG_00_INVOICE in
                    l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_00_INVOICE)
                {
                    ltn_neu = null;
                    ltn_neu = new TreeNode();
                    ltn_neu.Name = l_liste_sub_node_namen_BG_00_INVOICE.p_treenode_name;
                    ltn_neu.Text = l_liste_sub_node_namen_BG_00_INVOICE.p_treenode_text;
                    // Each child is tagged with its own cls_tn_tp_tag entry, just like the roots.
                    ltn_neu.Tag = l_liste_sub_node_namen_BG_00_INVOICE;

                    l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_00_INVOICE"].Nodes.Add(ltn_neu);
                }
            }

            // The seller children come from the same form list that the root step stores on the
            // seller entry's tag, so the children and the tag list hold the same entries.
            if (l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_04_SELLER"].Nodes.Count == 0)
            {
                foreach (cls_tn_tp_tag l_liste_sub_node_namen_BG_04_SELLER in
                    l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_04_SELLER)
                {
                    ltn_neu = null;
                    ltn_neu = new TreeNode();
                    ltn_neu.Name = l_liste_sub_node_namen_BG_04_SELLER.p_treenode_name;
                    ltn_neu.Text = l_liste_sub_node_namen_BG_04_SELLER.p_treenode_text;
                    ltn_neu.ContextMenu = null;
                    ltn_neu.Tag = l_liste_sub_node_namen_BG_04_SELLER;

                    l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_04_SELLER"].Nodes.Add(ltn_neu);
                }
            }


            // The root key cls_BG_06_SELLER_CONTACT differs from the list name
            // p_liste_sub_node_namen_BG_06_CONTACT; renaming either one also means changing the
            // root step above.
            if (l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_06_SELLER_CONTACT"].Nodes.Count == 0)
            {
                foreach (cls_tn_tp_tag l_liste_sub_node_namen_BG_06_CONTACT in
                    l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_06_CONTACT)
                {
                    ltn_neu = null;
                    ltn_neu = new TreeNode();
                    ltn_neu.Name = l_liste_sub_node_namen_BG_06_CONTACT.p_treenode_name;
                    ltn_neu.Text = l_liste_sub_node_namen_BG_06_CONTACT.p_treenode_text;
                    ltn_neu.ContextMenu = null;
                    ltn_neu.Tag = l_liste_sub_node_namen_BG_06_CONTACT;

                    l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_06_SELLER_CONTACT"].Nodes.Add(ltn_neu);
                }
            }

            if (l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_07_BUYER"].Nodes.Count == 0)
            {
                foreach (cls_tn_tp_tag l_liste_sub_node_namen_BG_07_BUYER in
                    l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_07_BUYER)
                {
                    ltn_neu = null;
                    ltn_neu = new TreeNode();
                    ltn_neu.Name = l_liste_sub_node_namen_BG_07_BUYER.p_treenode_name;
                    ltn_neu.Text = l_liste_sub_node_namen_BG_07_BUYER.p_treenode_text;
                    ltn_neu.ContextMenu = null;
                    ltn_neu.Tag = l_liste_sub_node_namen_BG_07_BUYER;

                    l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_07_BUYER"].Nodes.Add(ltn_neu);
                }
            }

            if (l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_09_BUYER_CONTACT"].Nodes.Count == 0)
            {
                foreach (cls_tn_tp_tag l_liste_sub_node_namen_BG_09_CONTACT in
                    l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_09_CONTACT)
                {
                    ltn_neu = null;
                    ltn_neu = new TreeNode();
                    ltn_neu.Name = l_liste_sub_node_namen_BG_09_CONTACT.p_treenode_name;
                    ltn_neu.Text = l_liste_sub_node_namen_BG_09_CONTACT.p_treenode_text;
                    ltn_neu.ContextMenu = null;
                    ltn_neu.Tag = l_liste_sub_node_namen_BG_09_CONTACT;

                    l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_09_BUYER_CONTACT"].Nodes.Add(ltn_neu);
                }
            }

            if (l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_10_PAYEE"].Nodes.Count == 0)
            {
                foreach (cls_tn_tp_tag l_liste_sub_node_namen_BG_10_PAYEE in
                    l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_10_PAYEE)
                {
                    ltn_neu = null;
                    ltn_neu = new TreeNode();
                    ltn_neu.Name = l_liste_sub_node_namen_BG_10_PAYEE.p_treenode_name;
                    ltn_neu.Text = l_liste_sub_node_namen_BG_10_PAYEE.p_treenode_text;
                    ltn_neu.ContextMenu = null;
                    ltn_neu.Tag = l_liste_sub_node_namen_BG_10_PAYEE;

                    l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_10_PAYEE"].Nodes.Add(ltn_neu);
                }
            }

            if (l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"].Nodes.Count == 0)
            {
                foreach (cls_tn_tp_tag l_liste_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY in
                    l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY)
                {
                    ltn_neu = null;
                    ltn_neu = new TreeNode();
                    ltn_neu.Name = l_liste_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.p_treenode_name;
                    ltn_neu.Text = l_liste_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.p_treenode_text;
                    ltn_neu.ContextMenu = null;
                    ltn_neu.Tag = l_liste_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY;

                    l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"].Nodes.Add(ltn_neu);
                }

                // The spez collection is replaced on each pass that fills the BG_11 children, so
                // entries from an earlier pass are dropped instead of being added twice.
                l_frm_rechnung_erstellen_03.p_tn_collection_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY_spez = null;
                // A new TreeView is used only to obtain an empty TreeNodeCollection, which has no
                // public constructor; the view is never shown, and these nodes never join p_trv.
                l_frm_rechnung_erstellen_03.p_tn_collection_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY_spez = new TreeView().Nodes;

                foreach (cls_tn_tp_tag l_liste_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY_spez in
                    l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY_spez)
                {
                    // Add(key, text) receives p_treenode_name for both, so each node's Name and
                    // Text are the same string and no Tag is set; an empty spez list leaves the
                    // collection empty.
                    l_frm_rechnung_erstellen_03.p_tn_collection_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY_spez.Add(
                        l_liste_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY_spez.p_treenode_name, 
                        l_liste_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY_spez.p_treenode_name);
                }                
            }

            // Delivery information follows the BG_11 pattern: its children go into the tree, and
            // its spez list is rebuilt into a separate collection.
            if (l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_13_DELIVERY_INFORMATION"].Nodes.Count == 0)
            {
                foreach (cls_tn_tp_tag l_liste_sub_node_namen_BG_13_DELIVERY_INFORMATION in
                    l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_13_DELIVERY_INFORMATION)
                {
                    ltn_neu = null;
                    ltn_neu = new TreeNode();
                    ltn_neu.Name = l_liste_sub_node_namen_BG_13_DELIVERY_INFORMATION.p_treenode_name;
                    ltn_neu.Text = l_liste_sub_node_namen_BG_13_DELIVERY_INFORMATION.p_treenode_text;
                    ltn_neu.ContextMenu = null;
                    ltn_neu.Tag = l_liste_sub_node_namen_BG_13_DELIVERY_INFORMATION;

                    l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_13_DELIVERY_INFORMATION"].Nodes.Add(ltn_neu);
                }

                l_frm_rechnung_erstellen_03.p_tn_collection_sub_node_namen_BG_13_DELIVERY_INFORMATION_spez = null;
                l_frm_rechnung_erstellen_03.p_tn_collection_sub_node_namen_BG_13_DELIVERY_INFORMATION_spez = new TreeView().Nodes;

                foreach (cls_tn_tp_tag l_liste_sub_node_namen_BG_13_DELIVERY_INFORMATION_spez in
                    l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_13_DELIVERY_INFORMATION_spez)
                {
                    l_frm_rechnung_erstellen_03.p_tn_collection_sub_node_namen_BG_13_DELIVERY_INFORMATION_spez.Add(
                        l_liste_sub_node_namen_BG_13_DELIVERY_INFORMATION_spez.p_treenode_name,
                        l_liste_sub_node_namen_BG_13_DELIVERY_INFORMATION_spez.p_treenode_name);
                }
            }

            // The root key ends in INSTRUCTIONS, while the list is named
            // p_liste_sub_node_namen_BG_16_PAYMENT_INSTRUCTION.
            if (l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_16_PAYMENT_INSTRUCTIONS"].Nodes.Count == 0)
            {
                foreach (cls_tn_tp_tag l_liste_sub_node_namen_BG_16_PAYMENT_INSTRUCTION in
                    l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_16_PAYMENT_INSTRUCTION)
                {
                    ltn_neu = null;
                    ltn_neu = new TreeNode();
                    ltn_neu.Name = l_liste_sub_node_namen_BG_16_PAYMENT_INSTRUCTION.p_treenode_name;
                    ltn_neu.Text = l_liste_sub_node_namen_BG_16_PAYMENT_INSTRUCTION.p_treenode_text;
                    ltn_neu.ContextMenu = null;
                    ltn_neu.Tag = l_liste_sub_node_namen_BG_16_PAYMENT_INSTRUCTION;

                    l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_16_PAYMENT_INSTRUCTIONS"].Nodes.Add(ltn_neu);
                }
            }

            // Document totals is the last root filled here; roots such as BG_23 or BG_25 get no
            // children from this method.
            if (l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_22_DOCUMENT_TOTALS"].Nodes.Count == 0)
            {
                foreach (cls_tn_tp_tag l_liste_sub_node_namen_BG_22_DOCUMENT_TOTALS in
                    l_frm_rechnung_erstellen_03.p_liste_sub_node_namen_BG_22_DOCUMENT_TOTALS)
                {
                    ltn_neu = null;
                    ltn_neu = new TreeNode();
                    ltn_neu.Name = l_liste_sub_node_namen_BG_22_DOCUMENT_TOTALS.p_treenode_name;
                    ltn_neu.Text = l_liste_sub_node_namen_BG_22_DOCUMENT_TOTALS.p_treenode_text;
                    ltn_neu.ContextMenu = null;
                    ltn_neu.Tag = l_liste_sub_node_namen_BG_22_DOCUMENT_TOTALS;

                    l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_22_DOCUMENT_TOTALS"].Nodes.Add(ltn_neu);
                }
            }

            // The last node created is already held by the tree, so this only drops the local
            // reference.
            ltn_neu = null;
        }
    }
}
