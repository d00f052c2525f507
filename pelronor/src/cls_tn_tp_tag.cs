using System.Collections.Generic;

// cls_tn_tp_tag
namespace pelronor
{
	/// <summary>
	/// Klasse zur Vergabe der Tag-Eigenschaft für TreeNode TabPage
	/// </summary>
	internal class cls_tn_tp_tag
	{
		// Internal properties
		internal List<cls_tn_tp_tag> p_liste_tn_tp_tag { get; set; } = null;  // List<cls_tn_tp_tag>
		internal System.Windows.Forms.TreeNode p_treenode { get; set; } = null;    // System.Windows.Forms.TreeNode
		internal System.Windows.Forms.TabPage p_tabpage { get; set; } = null;      // System.Windows.Forms.TabPage
		internal System.Windows.Forms.TableLayoutPanel p_tlp { get; set; } = null; // System.Windows.Forms.TableLayoutPanel
		internal string p_treenode_text { get; set; } = null;                      // string
		internal string p_treenode_name { get; set; } = null;                      // string
		internal string p_tabpage_name { get; set; } = null;                       // string

		/// <summary>
		/// Konstruktor der Klasse cls_tn_tp_tag
		/// </summary>
		internal cls_tn_tp_tag() { } // cls_tn_tp_tag()

		/// <summary>
		/// Konstruktor der Klasse cls_tn_tp_tag + Up
		/// </summary>
		/// <param name="l_treenode_text"></param>
		/// <param name="l_tabpage_name"></param>
		/// <param name="l_treenode_name"></param>
		internal cls_tn_tp_tag(string l_treenode_text, string l_tabpage_name, string l_treenode_name)
		{
			// Null-Fields
			p_treenode_text = string.Empty;
			p_tabpage_name = string.Empty;
			p_treenode_name = string.Empty;

			// *
			p_treenode_text = l_treenode_text;
			p_treenode_name = l_treenode_name;
			p_tabpage_name = l_tabpage_name;
		} // cls_tn_tp_tag(string l_treenode_text, string l_tabpage_name, string l_treenode_name)
	} // internal class cls_tn_tp_tag
} // namespace pelronor
