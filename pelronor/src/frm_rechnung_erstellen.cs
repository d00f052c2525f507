/*
 * Das Fenster zum Erstellen einer neuen E-Rechnung ("Neue E-Rechnung" und "Neue E-Rechnung von ...").
 * Links steht der Baum der Baugruppen (BG_00 ... BG_25) mit Kontrollkästchen, rechts die Tabseiten, die
 * cls_tabpages_erstellen zu jedem angehakten Knoten baut. Die Eingabefelder sind an p_BG_00_INVOICE
 * gebunden; gespeichert wird über das Menü (cls_menue_ml_frm_rechnung_erstellen) mit cls_rechnung_erstellen.
 * Ein Unterknoten blendet die zugehörigen Felder seiner Tabseite ein und aus. Die Tabellen-Seiten
 * (Positionen, Bemerkungen, ...) werden über die Knöpfe unter den Tabseiten mit frm_dgv_zeile befüllt.
 */
using ns_bits_controls;
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace pelronor
{
    public partial class frm_rechnung_erstellen : Form
    {
        #region Eigenschaften

        /// <summary>
        /// The invoice this window builds: a new empty one, or the analysed invoice passed to the
        /// constructor for "neu von".
        /// </summary>
        internal cls_rechnung p_rechnung_02 { get; set; } = null;

        /// <summary>
        /// Invoice-level model of p_rechnung_02, taken from its ZUGFeRD or XRechnung part according
        /// to p_en_rechnungsstruktur; Load stops at once if it is null.
        /// </summary>
        internal cls_BG_00_INVOICE p_BG_00_INVOICE { get; set; } = null;

        internal cls_BG_17_CREDIT_TRANSFER p_BG_17_CREDIT_TRANSFER { get; set; } = null;

        /// <summary>
        /// Hilfsdokument, an dessen Parteien die Tabseiten Verkäufer und Käufer zusätzlich binden.
        /// </summary>
        internal InvoiceDescriptor p_zgf_neu { get; set; } = null;

        /// <summary>
        /// Descriptor taken from the analysed invoice; when that invoice has none, the constructor
        /// puts an empty InvoiceDescriptor here, so it is not null once construction has got past
        /// the invoice checks.
        /// </summary>
        internal InvoiceDescriptor p_zugferd_descriptor { get; set; } = null;

        internal cls_tabpages_erstellen p_tabpages_erstellen { get; set; } = null;

        /// <summary>
        /// Read-only access to the designer's tree view for helper classes.
        /// </summary>
        internal TreeView p_trv { get { return trv; } }

        /// <summary>
        /// Read-only access to the designer's tab control for helper classes.
        /// </summary>
        internal TabControl p_tabs { get { return tabs; } }

        internal TreeView p_trv_positionen { get; set; } = null;

        /// <summary>
        /// Panel for credit transfer fields; pr_v_zahlungsart_einstellen shows it only when
        /// p_zahlungsart is ueberweisung.
        /// </summary>
        internal TableLayoutPanel p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17 { get; set; } = null;

        /// <summary>
        /// Panel for payment card fields; shown only when p_zahlungsart is kreditkarte.
        /// </summary>
        internal TableLayoutPanel p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18 { get; set; } = null;

        /// <summary>
        /// Panel for direct debit fields; shown only when p_zahlungsart is lastschrift.
        /// </summary>
        internal TableLayoutPanel p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19 { get; set; } = null;

        /// <summary>
        /// Recomputed by pr_v_zahlungsart_einstellen from the checked payment subnodes; none when
        /// no payment subnode is checked.
        /// </summary>
        internal pc_enum.zahlungsart p_zahlungsart { get; set; } = pc_enum.zahlungsart.none;

        /// <summary>
        /// false schaltet die Auswertung von AfterCheck aus, solange der Code selbst Haken setzt.
        /// </summary>
        internal bool p_tn_after_check_ausfuehren { get; set; } = true;

        /// <summary>
        /// True only while cls_vorbefuellen.p_v_vorbefuellen runs during Load in neu_von mode, so
        /// other code can tell prefilling apart from user input.
        /// </summary>
        internal bool p_vorbefuellen_neu_von_wird_ausgefuehrt { get; set; } = false;

        /// <summary>
        /// The four registries are created empty in the constructor, before any tab page or control
        /// that could register in them exists.
        /// </summary>
        internal cls_dic_uc_dgv p_dic_aller_uc_dgv { get; set; } = null;

        internal cls_dic_uc_dtp p_dic_aller_uc_dtp { get; set; } = null;

        internal cls_dic_uc_textbox_text p_dic_aller_uc_textbox_text { get; set; } = null;

        internal cls_liste_uc_cob_liste p_liste_aller_uc_cob_liste { get; set; } = null;

        /// <summary>
        /// Alle von diesem Fenster geöffneten Fenster; sie werden mit ihm geschlossen.
        /// </summary>
        internal List<Form> p_liste_aller_fenster { get; set; } = null;

        /// <summary>
        /// Schlüssel: Name des angehakten Hauptknotens, bzw. Hauptknoten + "_" + Unterknoten.
        /// </summary>
        internal Dictionary<string, string> p_dic_treenodes_aktivierte { get; set; } = null;

        /// <summary>
        /// Names of main nodes that pr_v_hauptknoten_geaendert checks again at once when the user
        /// unchecks them.
        /// </summary>
        internal List<string> p_liste_pflicht_baugruppen { get; set; } = null;
        internal List<string> p_liste_pflicht_nodes_zusaetzlich { get; set; } = null;

        internal List<cls_tn_tp_tag> p_liste_node_namen_root { get; set; } = null;
        internal List<cls_tn_tp_tag> p_liste_sub_node_namen_BG_00_INVOICE { get; set; } = null;
        internal List<cls_tn_tp_tag> p_liste_sub_node_namen_BG_04_SELLER { get; set; } = null;
        internal List<cls_tn_tp_tag> p_liste_sub_node_namen_BG_06_CONTACT { get; set; } = null;
        internal List<cls_tn_tp_tag> p_liste_sub_node_namen_BG_07_BUYER { get; set; } = null;
        internal List<cls_tn_tp_tag> p_liste_sub_node_namen_BG_09_CONTACT { get; set; } = null;
        internal List<cls_tn_tp_tag> p_liste_sub_node_namen_BG_10_PAYEE { get; set; } = null;
        internal List<cls_tn_tp_tag> p_liste_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY { get; set; } = null;
        internal List<cls_tn_tp_tag> p_liste_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY_spez { get; set; } = null;
        internal List<cls_tn_tp_tag> p_liste_sub_node_namen_BG_13_DELIVERY_INFORMATION { get; set; } = null;
        internal List<cls_tn_tp_tag> p_liste_sub_node_namen_BG_13_DELIVERY_INFORMATION_spez { get; set; } = null;
        internal List<cls_tn_tp_tag> p_liste_sub_node_namen_BG_16_PAYMENT_INSTRUCTION { get; set; } = null;
        internal List<cls_tn_tp_tag> p_liste_sub_node_namen_BG_22_DOCUMENT_TOTALS { get; set; } = null;

        internal TreeNodeCollection p_tn_collection_sub_node_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY_spez { get; set; } = null;
        internal TreeNodeCollection p_tn_collection_sub_node_namen_BG_13_DELIVERY_INFORMATION_spez { get; set; } = null;

        /// <summary>
        /// The p_tabpage_* properties hold created pages; pr_v_tabpage_eigenschaft_leeren resets
        /// only the names it lists, and the invoice-line page is also used by
        /// pr_f_uc_dgv_zur_zeile.
        /// </summary>
        internal TabPage p_tabpage_BG_00_INVOICE { get; set; } = null;
        internal TabPage p_tabpage_BT_18_INVOICE_invoiced_object_identifier { get; set; } = null;
        internal TabPage p_tabpage_BG_01_INVOICE_NOTE { get; set; } = null;
        internal TabPage p_tabpage_BG_04_SELLER { get; set; } = null;
        internal TabPage p_tabpage_BG_06_SELLER_CONTACT { get; set; } = null;
        internal TabPage p_tabpage_BG_07_BUYER { get; set; } = null;
        internal TabPage p_tabpage_BG_09_BUYER_CONTACT { get; set; } = null;
        internal TabPage p_tabpage_BG_10_PAYEE { get; set; } = null;
        internal TabPage p_tabpage_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY { get; set; } = null;
        internal TabPage p_tabpage_BG_13_DELIVERY_INFORMATION { get; set; } = null;
        internal TabPage p_tabpage_BG_ZAHLUNGSBEDINGUNG { get; set; } = null;
        internal TabPage p_tabpage_BG_16_PAYMENT_INSTRUCTION { get; set; } = null;
        internal TabPage p_tabpage_BG_20_DOCUMENT_LEVEL_ALLOWANCE { get; set; } = null;
        internal TabPage p_tabpage_BG_22_DOCUMENT_TOTALS { get; set; } = null;
        internal TabPage p_tabpage_BG_23_VAT_BREAKDOWN { get; set; } = null;
        internal TabPage p_tabpage_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT { get; set; } = null;
        /// <summary>
        /// Target table for invoice lines even while another tab is selected; used only when it is
        /// set and not disposed.
        /// </summary>
        internal TabPage p_tabpage_BG_25_INVOICE_LINE { get; set; } = null;

        internal Label p_lbl_statuszeile { get { return lbl_statuszeile; } }

        /// <summary>
        /// Welche Tabseite mit welcher Art von frm_dgv_zeile befüllt wird.
        /// </summary>
        private Dictionary<string, pc_enum.frm_typ_modus> pr_dic_tabpage_frm_modus { get; set; } = null;

        #endregion Eigenschaften

        #region Konstruktor

        /// <summary>
        /// l_rechnung_02 == null: neue, leere Rechnung; sonst die analysierte Rechnung, deren Werte
        /// die neue Rechnung vorbefüllen ("neu von").
        /// </summary>
        internal frm_rechnung_erstellen(cls_rechnung l_rechnung_02)
        {
            // Called at the start of the constructor, Load, Closing and AfterCheck, before any
            // other work.
            cls_startwerte.p_v_default();

            // l_stop numbers each check, so an error report shows which step of the constructor
            // failed.
            bool l_ok = false;
            int l_stop = 0;

            InitializeComponent();

            DoubleBuffered = true;
            Text = cls_statics.p_eigenschaften.p_programm_produkt_name + " - E-Rechnung erstellen";
            BackColor = cls_statics.p_hintergrund_farbe;
            // A failing icon load is reported through cls_try and does not end construction.
            try { Icon = Properties.Resources.auge_12; } catch (Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, "1"); }

            p_dic_aller_uc_dgv = new cls_dic_uc_dgv();
            p_dic_aller_uc_dtp = new cls_dic_uc_dtp();
            p_dic_aller_uc_textbox_text = new cls_dic_uc_textbox_text();
            p_liste_aller_uc_cob_liste = new cls_liste_uc_cob_liste();
            p_liste_aller_fenster = new List<Form>();
            p_dic_treenodes_aktivierte = new Dictionary<string, string>();

            // Keys are tab page names. A page whose name is listed gets the add, edit and delete
            // buttons and opens frm_dgv_zeile in the mapped mode; cls_BG_22_DOCUMENT_TOTALS is not
            // listed, so its rows are entered through its subnodes instead.
            pr_dic_tabpage_frm_modus = new Dictionary<string, pc_enum.frm_typ_modus>();
            pr_dic_tabpage_frm_modus.Add("invoiced_object_identifier", pc_enum.frm_typ_modus.referenzen);
            pr_dic_tabpage_frm_modus.Add("cls_BG_01_INVOICE_NOTE", pc_enum.frm_typ_modus.bemerkungen);
            pr_dic_tabpage_frm_modus.Add("cls_BG_00_ZAHLUNGSBEDINGUNG", pc_enum.frm_typ_modus.zahlungsbedingungen);
            pr_dic_tabpage_frm_modus.Add("cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES", pc_enum.frm_typ_modus.zu_und_abschlaege);
            pr_dic_tabpage_frm_modus.Add("cls_BG_23_VAT_BREAKDOWN", pc_enum.frm_typ_modus.umsatzsteueraufschluesselung);
            pr_dic_tabpage_frm_modus.Add("cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS", pc_enum.frm_typ_modus.anlage_dateien);
            pr_dic_tabpage_frm_modus.Add("cls_BG_25_INVOICE_LINE", pc_enum.frm_typ_modus.positionen);

            // Runs exactly once; break leaves the block at the first failed check and skips the
            // rest of the setup.
            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                // A null argument means a new empty invoice; otherwise the given invoice is reused
                // in neu_von mode.
                if (l_rechnung_02 == null)
                {
                    // neue Rechnung: eine leere Rechnung im Aufbau XRechnung anlegen
                    p_rechnung_02 = new cls_rechnung();
                    l_ok = p_rechnung_02.p_f_initialisieren(pc_enum.ausfuehrung_modus.neu);
                    l_stop++;
                    if (l_ok == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop)); }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }

                    // New invoices always start with the XRechnung structure, so the XRechnung
                    // branch below supplies p_BG_00_INVOICE for them.
                    p_rechnung_02.p_en_rechnungsstruktur = pc_enum.rechnungsstruktur.xrechnung;
                }
                else
                {
                    p_rechnung_02 = l_rechnung_02;
                    // Setting neu_von here makes Load call cls_vorbefuellen.p_v_vorbefuellen
                    // instead of p_v_vorbefuellen_neu.
                    p_rechnung_02.p_en_ausfuehrung_modus = pc_enum.ausfuehrung_modus.neu_von;
                }

                // Back reference from the invoice to this window; pr_v_frm_closing clears it, but
                // only while it still points to this instance.
                p_rechnung_02.p_frm_rechnung_erstellen_03 = this;

                // Only a ZUGFeRD structure takes the invoice model from p_zugferd; every other
                // structure uses p_xrechnung.
                if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                    p_BG_00_INVOICE = p_rechnung_02.p_zugferd.p_BG_00_INVOICE;
                }
                else
                {
                    p_BG_00_INVOICE = p_rechnung_02.p_xrechnung.p_BG_00_INVOICE;
                }

                l_stop++;
                if (p_BG_00_INVOICE == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // Makes sure the invoice has a tax rate list before any page or calculation reads
                // it.
                if (p_rechnung_02.p_liste_steuersaetze == null) { p_rechnung_02.p_liste_steuersaetze = new cls_liste_steuersaetze(); }

                p_zugferd_descriptor = p_rechnung_02.p_zugferd_descriptor;
                // Falls back to an empty descriptor so later code never meets a null
                // p_zugferd_descriptor.
                if (p_zugferd_descriptor == null) { p_zugferd_descriptor = new InvoiceDescriptor(); }

                // Fresh descriptor for every window; pr_v_summen_aktualisieren passes it to the
                // totals prefill.
                p_zgf_neu = new InvoiceDescriptor();

                // Created only when every earlier check passed; after a break it stays null.
                p_tabpages_erstellen = new cls_tabpages_erstellen(this, null);
            }

            // Event handlers are wired even when the setup loop broke off; Load then stops at its
            // own null check on p_rechnung_02 and p_BG_00_INVOICE.
            trv.AfterCheck += pr_v_trv_after_check;
            trv.AfterSelect += pr_v_trv_after_select;
            trv.NodeMouseClick += pr_v_trv_node_mouse_click;
            trv.KeyDown += pr_v_trv_key_down;
            tabs.SelectedIndexChanged += pr_v_tabs_selected_index_changed;
            btn_hinzufuegen.Click += pr_v_btn_hinzufuegen_click;
            btn_bearbeiten.Click += pr_v_btn_bearbeiten_click;
            btn_loeschen.Click += pr_v_btn_loeschen_click;
            btn_attribute.Click += pr_v_btn_attribute_click;
            btn_datenbank.Click += pr_v_btn_datenbank_click;

            Load += pr_v_frm_load;
            FormClosing += pr_v_frm_closing;
        }

        #endregion Konstruktor

        #region Laden, Schliessen

        private void pr_v_frm_load(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            MenuStrip l_ms = null;
            bool l_ok = false;
            int l_stop = 0;

            // Registers the window in the program-wide window list; pr_v_frm_closing removes it
            // again.
            if (cls_statics.p_eigenschaften.p_liste_fenster_alle != null)
            {
                cls_statics.p_eigenschaften.p_liste_fenster_alle.Add(this);
            }

            // Runs once; break ends Load at the first failed step.
            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                l_stop++;
                if (p_rechnung_02 == null || p_BG_00_INVOICE == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // The menu is built per window with a reference to this form and becomes its main
                // menu.
                l_ms = cls_menue_ml_frm_rechnung_erstellen.p_f_ml_erstellen(this);
                Controls.Add(l_ms);
                MainMenuStrip = l_ms;

                // The node and tab lists must exist before the tree is built, since the tree
                // builder reads them.
                l_ok = cls_listen.p_f_listen_erstellen_frm_rechnung_erstellen_03(this);
                l_stop++;
                if (l_ok == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // Building the tree sets Checked on nodes, which raises AfterCheck; with the flag
                // false pr_v_trv_after_check returns at once, so no tab pages are created while
                // the tree is built.
                p_tn_after_check_ausfuehren = false;
                cls_treenodes_erstellen.p_v_tn_erstellen(this);
                p_tn_after_check_ausfuehren = true;

                trv.ContextMenuStrip = cls_menue_km_treenode.p_f_tn_km_erstellen(trv);

                // The database button is shown only when the matching module is active.
                btn_datenbank.Visible = cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_aus_db_befuellen;

                // Layout stays suspended while the base pages are created and prefilled; each
                // break below resumes it first, so the tab control is never left suspended.
                tabs.SuspendLayout();

                // Stage one and stage two of the base state must both succeed, in this order,
                // before bindings are set up.
                l_ok = cls_grundstellung.p_f_grundstellung_herstellen(this);
                l_stop++;
                if (l_ok == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop)); }
                if (cls_statics.p_eigenschaften.p_stop) { tabs.ResumeLayout(); break; }

                l_ok = cls_grundstellung.p_f_grundstellung_herstellen_stufe_2(this);
                l_stop++;
                if (l_ok == false) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop)); }
                if (cls_statics.p_eigenschaften.p_stop) { tabs.ResumeLayout(); break; }

                // Called on the whole tab control only after the pages stand in the window, so
                // bindings that did not take effect earlier are registered again.
                pr_v_bindungen_einrichten(tabs);

                // neu_von copies values from the analysed invoice; a new invoice gets the plain
                // defaults.
                if (p_rechnung_02.p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.neu_von)
                {
                    p_vorbefuellen_neu_von_wird_ausgefuehrt = true;
                    cls_vorbefuellen.p_v_vorbefuellen(this);
                    p_vorbefuellen_neu_von_wird_ausgefuehrt = false;
                }
                else
                {
                    cls_vorbefuellen.p_v_vorbefuellen_neu(this);
                }

                tabs.ResumeLayout();

                // Opens on the invoice page if it exists; setting SelectedNode raises AfterSelect,
                // which also selects that node's page.
                if (tabs.TabPages.ContainsKey("cls_BG_00_INVOICE"))
                {
                    tabs.SelectedTab = tabs.TabPages["cls_BG_00_INVOICE"];
                }
                trv.SelectedNode = trv.Nodes["cls_BG_00_INVOICE"];

                // Sets the buttons directly, because SelectedIndexChanged does not fire when the
                // page was already selected.
                pr_v_buttons_fuer_tabpage(tabs.SelectedTab);
            }

            l_ms = null;
        }

        private void pr_v_frm_closing(object sender, FormClosingEventArgs e)
        {
            cls_startwerte.p_v_default();

            int l_try = 0;

            // Iterates a copy of the list, so the list may change while the child windows close;
            // null and disposed entries are skipped.
            foreach (Form l_form in p_liste_aller_fenster.ToArray())
            {
                if (l_form == null) { continue; }
                if (l_form.IsDisposed) { continue; }
                try
                {
                    l_try++;
                    // Windows running on another thread are closed through their own message loop
                    // with BeginInvoke, which does not wait for the close to finish.
                    if (l_form.InvokeRequired)
                    {
                        l_form.BeginInvoke(new MethodInvoker(delegate { l_form.Close(); }));
                    }
                    else
                    {
                        l_form.Close();
                    }
                }
                catch (Exception ex)
                {
                    // A failed close is reported with the running count l_try, and the loop goes
                    // on with the next window.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_try));
                }
            }
            p_liste_aller_fenster.Clear();

            if (cls_statics.p_eigenschaften.p_liste_fenster_alle != null)
            {
                cls_statics.p_eigenschaften.p_liste_fenster_alle.Remove(this);
            }

            // Clears the back reference only if the invoice still points to this window and not to
            // another one.
            if (p_rechnung_02 != null && p_rechnung_02.p_frm_rechnung_erstellen_03 == this)
            {
                p_rechnung_02.p_frm_rechnung_erstellen_03 = null;
            }
        }

        /// <summary>
        /// Schliesst das Fenster (Menü Datei > Schliessen).
        /// </summary>
        internal void p_v_frm_schliessen()
        {
            // From another thread Close runs on the UI thread through Invoke, which waits until it
            // has finished.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { Close(); }));
                return;
            }
            Close();
        }

        #endregion Laden, Schliessen

        #region Baum

        /// <summary>
        /// Sammelt die angehakten Knoten: Hauptknoten unter ihrem Namen, Unterknoten unter
        /// Hauptknoten + "_" + Unterknoten (wie cls_listen_erstellen.p_f_treenodes_alle).
        /// </summary>
        internal Dictionary<string, string> p_f_treenodes_aktivierte()
        {
            // Only the two tree levels are read. Example: checked main node "cls_BG_04_SELLER"
            // with checked subnode "x" gives the keys "cls_BG_04_SELLER" and "cls_BG_04_SELLER_x";
            // checked subnodes under an unchecked main node are left out.
            Dictionary<string, string> l_dic = null;

            l_dic = new Dictionary<string, string>();

            foreach (TreeNode l_main_node in trv.Nodes)
            {
                if (l_main_node.Checked == false) { continue; }

                if (l_dic.ContainsKey(l_main_node.Name) == false) { l_dic.Add(l_main_node.Name, string.Empty); }

                foreach (TreeNode l_sub_node in l_main_node.Nodes)
                {
                    if (l_sub_node.Checked == false) { continue; }
                    if (l_dic.ContainsKey(l_main_node.Name + "_" + l_sub_node.Name)) { continue; }
                    l_dic.Add(l_main_node.Name + "_" + l_sub_node.Name, string.Empty);
                }
            }

            return l_dic;
        }

        private void pr_v_trv_after_check(object sender, TreeViewEventArgs e)
        {
            cls_startwerte.p_v_default();

            // Guard against re-entry: the handlers below set Checked themselves, which raises
            // AfterCheck again; with the flag false those nested calls return at once.
            if (p_tn_after_check_ausfuehren == false) { return; }
            if (e.Node == null) { return; }

            // The flag stays false for the whole handling; exceptions are caught and logged, so it
            // is always set back to true afterwards.
            p_tn_after_check_ausfuehren = false;
            try
            {
                // Level 0 nodes are main nodes (building groups); any deeper node is handled as a
                // subnode.
                if (e.Node.Level == 0)
                {
                    pr_v_hauptknoten_geaendert(e.Node);
                }
                else
                {
                    pr_v_unterknoten_geaendert(e.Node);
                }
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, "1");
            }
            p_tn_after_check_ausfuehren = true;
        }

        /// <summary>
        /// Hauptknoten angehakt: Tabseite erstellen und zeigen; abgewählt: Tabseite entfernen.
        /// Pflichtbaugruppen lassen sich nicht abwählen.
        /// </summary>
        private void pr_v_hauptknoten_geaendert(TreeNode l_tn)
        {
            cls_tn_tp_tag l_tag = null;
            TabPage l_tp = null;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                // Only nodes whose Tag is exactly a cls_tn_tp_tag are handled; any other node
                // leaves the tabs unchanged.
                if (l_tn.Tag == null) { break; }
                if (l_tn.Tag.GetType() != typeof(cls_tn_tp_tag)) { break; }
                l_tag = l_tn.Tag as cls_tn_tp_tag;

                // Checking creates the page or reuses the existing one, then shows it.
                if (l_tn.Checked)
                {
                    l_tp = pr_f_tabpage_zum_knoten(l_tn, true);
                    if (l_tp != null) { tabs.SelectedTab = l_tp; }
                    break;
                }

                // A mandatory building group cannot be unchecked: it is checked again, and the
                // nested AfterCheck is ignored because of the guard flag.
                if (p_liste_pflicht_baugruppen != null && p_liste_pflicht_baugruppen.Contains(l_tn.Name))
                {
                    l_tn.Checked = true;
                    break;
                }

                // When no page exists there is nothing to remove.
                if (l_tag.p_tabpage == null) { break; }

                // Hides every field of the node's page and drops the references the tag held to
                // it.
                cls_felder_ausblenden.p_v_alle_felder_ausblenden(this, l_tn);
                l_tag.p_tabpage = null;
                l_tag.p_tlp = null;

                // Uses the name stored in the tag when the page was created, to reset the matching
                // p_tabpage_* property.
                pr_v_tabpage_eigenschaft_leeren(l_tag.p_tabpage_name);
            }

            l_tag = null;
            l_tp = null;
        }

        /// <summary>
        /// Unterknoten: die Felder zum Knoten ein- oder ausblenden; bei der Zahlungsanweisung die
        /// Zahlungsart wechseln, bei den Gesamtbeträgen Vorauszahlung / Rundungsbetrag erfassen.
        /// </summary>
        private void pr_v_unterknoten_geaendert(TreeNode l_tn)
        {
            TreeNode l_tn_parent = null;
            cls_tn_tp_tag l_tag_parent = null;
            TabPage l_tp = null;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                l_tn_parent = l_tn.Parent;
                if (l_tn_parent == null) { break; }
                if (l_tn_parent.Tag == null) { break; }
                if (l_tn_parent.Tag.GetType() != typeof(cls_tn_tp_tag)) { break; }
                l_tag_parent = l_tn_parent.Tag as cls_tn_tp_tag;

                // Checking a subnode also checks its main node; the nested AfterCheck is
                // suppressed, so the main node's page is created here instead.
                if (l_tn.Checked && l_tn_parent.Checked == false)
                {
                    l_tn_parent.Checked = true;
                }

                // A page is created only when the subnode was checked; unchecking a subnode whose
                // page does not exist stops here.
                l_tp = pr_f_tabpage_zum_knoten(l_tn_parent, l_tn.Checked);
                if (l_tp == null) { break; }

                // Payment subnodes switch the payment kind instead of showing or hiding single
                // fields.
                if (l_tn_parent.Name == "cls_BG_16_PAYMENT_INSTRUCTIONS")
                {
                    pr_v_zahlungsart_einstellen(l_tn_parent, l_tn);
                    tabs.SelectedTab = l_tp;
                    break;
                }

                // Checking "paid_amount" or "rounding_amount" opens frm_dgv_zeile to enter that
                // amount; unchecking only selects the totals page.
                if (l_tn_parent.Name == "cls_BG_22_DOCUMENT_TOTALS")
                {
                    tabs.SelectedTab = l_tp;
                    if (l_tn.Checked)
                    {
                        if (l_tn.Name == "paid_amount") { pr_v_frm_dgv_zeile_starten(pc_enum.frm_arbeit_modus.neu, pc_enum.frm_typ_modus.vorrauszahlung, null); }
                        else if (l_tn.Name == "rounding_amount") { pr_v_frm_dgv_zeile_starten(pc_enum.frm_arbeit_modus.neu, pc_enum.frm_typ_modus.rundungsbetrag, null); }
                    }
                    break;
                }

                // Fields can be shown or hidden only when the main node's page has its layout
                // panel.
                if (l_tag_parent.p_tlp == null) { break; }

                // Shows or hides the page elements tied to the subnode name, following its new
                // check state.
                cls_felder_ausblenden.p_v_tabpage_elemente_zur_tn_show_hide(l_tag_parent.p_tlp, l_tn.Name, l_tn.Checked);
                tabs.SelectedTab = l_tp;
            }

            l_tn_parent = null;
            l_tag_parent = null;
            l_tp = null;
        }

        /// <summary>
        /// Die Zahlungsarten Überweisung, Kreditkarte und Lastschrift schliessen sich aus.
        /// </summary>
        private void pr_v_zahlungsart_einstellen(TreeNode l_tn_parent, TreeNode l_tn)
        {
            TreeNode l_tn_17 = null;
            TreeNode l_tn_18 = null;
            TreeNode l_tn_19 = null;

            // Missing subnodes are returned as null by the key lookup and skipped below.
            l_tn_17 = l_tn_parent.Nodes["cls_BG_17_CREDIT_TRANSFER"];
            l_tn_18 = l_tn_parent.Nodes["cls_BG_18_PAYMENT_CARD_INFORMATION"];
            l_tn_19 = l_tn_parent.Nodes["cls_BG_19_DIRECT_DEBIT"];

            // Only checking enforces exclusivity. Example: checking BG_18 while BG_17 is checked
            // unchecks BG_17; unchecking a node leaves the others as they are.
            if (l_tn.Checked)
            {
                if (l_tn_17 != null && l_tn_17 != l_tn) { l_tn_17.Checked = false; }
                if (l_tn_18 != null && l_tn_18 != l_tn) { l_tn_18.Checked = false; }
                if (l_tn_19 != null && l_tn_19 != l_tn) { l_tn_19.Checked = false; }
            }

            // Later checks override earlier ones, so if several boxes are still checked,
            // lastschrift beats kreditkarte, which beats ueberweisung.
            p_zahlungsart = pc_enum.zahlungsart.none;
            if (l_tn_17 != null && l_tn_17.Checked) { p_zahlungsart = pc_enum.zahlungsart.ueberweisung; }
            if (l_tn_18 != null && l_tn_18.Checked) { p_zahlungsart = pc_enum.zahlungsart.kreditkarte; }
            if (l_tn_19 != null && l_tn_19.Checked) { p_zahlungsart = pc_enum.zahlungsart.lastschrift; }

            // Exactly the panel of the chosen payment kind is visible; with none, all three panels
            // are hidden.
            if (p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17 != null) { p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17.Visible = p_zahlungsart == pc_enum.zahlungsart.ueberweisung; }
            if (p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18 != null) { p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18.Visible = p_zahlungsart == pc_enum.zahlungsart.kreditkarte; }
            if (p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19 != null) { p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19.Visible = p_zahlungsart == pc_enum.zahlungsart.lastschrift; }

            l_tn_17 = null;
            l_tn_18 = null;
            l_tn_19 = null;
        }

        /// <summary>
        /// Liefert die Tabseite des Hauptknotens; fehlt sie und ist l_erstellen gesetzt, wird sie
        /// erstellt, wie in der Grundstellung.
        /// </summary>
        private TabPage pr_f_tabpage_zum_knoten(TreeNode l_tn, bool l_erstellen)
        {
            cls_tn_tp_tag l_tag = null;
            TabPage l_tp = null;
            uc_dgv l_uc_dgv = null;
            int l_stop = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                if (l_tn == null) { break; }
                if (l_tn.Tag == null) { break; }
                if (l_tn.Tag.GetType() != typeof(cls_tn_tp_tag)) { break; }
                l_tag = l_tn.Tag as cls_tn_tp_tag;

                // An existing page is reused only if it is not disposed and still in the tab
                // control; otherwise a new one is built.
                if (l_tag.p_tabpage != null && l_tag.p_tabpage.IsDisposed == false && tabs.TabPages.Contains(l_tag.p_tabpage))
                {
                    l_tp = l_tag.p_tabpage;
                    break;
                }

                // With l_erstellen false the method only looks up the page and returns null when
                // there is none.
                if (l_erstellen == false) { break; }

                // A failed page build is reported with the step number and leaves l_tp null for
                // the caller.
                l_tp = cls_tabpage_erstellen.p_f_tabpage_erstellen(this, l_tn);
                l_stop++;
                if (l_tp == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // The page and its name are stored in the tag; pr_v_hauptknoten_geaendert uses the
                // name later to reset the matching property.
                l_tag.p_tabpage = l_tp;
                l_tag.p_tabpage_name = l_tp.Name;

                // The new page gets its bindings registered again now that it stands in the tab
                // control.
                pr_v_bindungen_einrichten(l_tp);

                if (l_tp.Name == "cls_BG_16_PAYMENT_INSTRUCTIONS")
                {
                    // The new, unchecked dummy node matches no payment subnode, so nothing is
                    // unchecked; the call only recomputes p_zahlungsart and the panel visibility
                    // from the current checks.
                    pr_v_zahlungsart_einstellen(l_tn, new TreeNode());
                }

                // Nodes with subnodes get their default field visibility; the guard flag stays
                // false until pr_v_trv_after_check, which runs around every caller that creates
                // pages, sets it back.
                if (l_tag.p_liste_tn_tp_tag != null)
                {
                    cls_felder_ausblenden.p_v_felder_ausblenden_standard_einstellung(l_tag);
                    p_tn_after_check_ausfuehren = false;
                }

                // Pages with a table have their grid set up once after creation (row heights,
                // column widths, no selection).
                if (pr_dic_tabpage_frm_modus.ContainsKey(l_tp.Name) || l_tp.Name == "cls_BG_22_DOCUMENT_TOTALS")
                {
                    l_uc_dgv = cls_frm_code.p_f_uc_dgv_aus_tabpage(null, l_tp, "");
                    if (l_uc_dgv != null) { p_v_uc_dgv_nach_load_einstellen(l_uc_dgv, null); }
                }

                // Totals, VAT breakdown and allowances depend on the amounts, so they are
                // recalculated as soon as one of these pages appears.
                if (l_tp.Name == "cls_BG_22_DOCUMENT_TOTALS" || l_tp.Name == "cls_BG_23_VAT_BREAKDOWN" || l_tp.Name == "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES")
                {
                    pr_v_summen_aktualisieren();
                }
            }

            l_tag = null;
            l_uc_dgv = null;

            return l_tp;
        }

        /// <summary>
        /// Die Eingabefelder erhalten ihre Bindung, bevor sie im Fenster stehen. Eine Bindung, die
        /// dabei nicht wirksam geworden ist (Mono bindet nur Controls mit BindingContext), wird
        /// neu angemeldet, sobald die Tabseite im Fenster steht; wirksame Bindungen bleiben.
        /// </summary>
        private static void pr_v_bindungen_einrichten(Control l_control)
        {
            // Bindings are collected first, so DataBindings is not changed while it is being
            // enumerated.
            List<Binding> l_liste = null;
            int l_try = 0;

            l_liste = new List<Binding>();
            foreach (Binding l_binding in l_control.DataBindings)
            {
                // Only bindings that are not yet in effect are removed and added again; bindings
                // already in effect stay as they are.
                if (l_binding.IsBinding == false) { l_liste.Add(l_binding); }
            }

            foreach (Binding l_binding in l_liste)
            {
                try
                {
                    l_try++;
                    l_control.DataBindings.Remove(l_binding);
                    l_control.DataBindings.Add(l_binding);
                }
                catch (Exception ex)
                {
                    // A failing binding is reported with its count l_try; the remaining bindings
                    // are still processed.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_try));
                }
            }

            // Recurses into every child, so bindings in nested panels are handled too.
            foreach (Control l_kind in l_control.Controls)
            {
                pr_v_bindungen_einrichten(l_kind);
            }

            l_liste = null;
        }

        private void pr_v_tabpage_eigenschaft_leeren(string l_tabpage_name)
        {
            // Resets only the properties of the listed page names; any other name leaves every
            // property unchanged.
            switch (l_tabpage_name)
            {
                case "invoiced_object_identifier": p_tabpage_BT_18_INVOICE_invoiced_object_identifier = null; break;
                case "cls_BG_01_INVOICE_NOTE": p_tabpage_BG_01_INVOICE_NOTE = null; break;
                case "cls_BG_06_SELLER_CONTACT": p_tabpage_BG_06_SELLER_CONTACT = null; break;
                case "cls_BG_09_BUYER_CONTACT": p_tabpage_BG_09_BUYER_CONTACT = null; break;
                case "cls_BG_10_PAYEE": p_tabpage_BG_10_PAYEE = null; break;
                case "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY": p_tabpage_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY = null; break;
                case "cls_BG_13_DELIVERY_INFORMATION": p_tabpage_BG_13_DELIVERY_INFORMATION = null; break;
                case "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES": p_tabpage_BG_20_DOCUMENT_LEVEL_ALLOWANCE = null; break;
                case "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS": p_tabpage_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT = null; break;
            }
        }

        /// <summary>
        /// Selecting a node never creates a page; a subnode leads to its main node's page, and
        /// nothing changes when no page exists.
        /// </summary>
        private void pr_v_trv_after_select(object sender, TreeViewEventArgs e)
        {
            TabPage l_tp = null;

            if (e.Node == null) { return; }

            if (e.Node.Level == 0)
            {
                l_tp = pr_f_tabpage_zum_knoten(e.Node, false);
            }
            else
            {
                l_tp = pr_f_tabpage_zum_knoten(e.Node.Parent, false);
            }

            // Switches the tab only when needed, so no extra SelectedIndexChanged is raised.
            if (l_tp != null && tabs.SelectedTab != l_tp)
            {
                tabs.SelectedTab = l_tp;
            }

            l_tp = null;
        }

        private void pr_v_trv_node_mouse_click(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A right-click first selects the node, so the context menu works on the node that was
            // clicked.
            if (e.Button == MouseButtons.Right)
            {
                trv.SelectedNode = e.Node;
            }
        }

        private void pr_v_trv_key_down(object sender, KeyEventArgs e)
        {
            // Delete clears the nodes through the same function as the context menu and marks the
            // key as handled.
            if (e.KeyCode == Keys.Delete)
            {
                cls_menue_funktionen.p_v_km_tn_leeren(trv);
                e.Handled = true;
            }
        }

        #endregion Baum

        #region Tabseiten

        internal TabControl p_f_tabcontrol()
        {
            return tabs;
        }

        internal TabPage p_f_aktuelle_tabpage()
        {
            return tabs.SelectedTab;
        }

        /// <summary>
        /// Die Tabelle (uc_dgv) der gewählten Tabseite, oder null.
        /// </summary>
        internal uc_dgv p_f_uc_dgv_der_aktuellen_tabpage()
        {
            uc_dgv l_uc_dgv = null;

            if (tabs.SelectedTab != null)
            {
                l_uc_dgv = pr_f_uc_dgv_suchen(tabs.SelectedTab);
            }

            return l_uc_dgv;
        }

        /// <summary>
        /// Depth-first search in Controls order; returns the first uc_dgv found, or null when the
        /// control holds none.
        /// </summary>
        private static uc_dgv pr_f_uc_dgv_suchen(Control l_control)
        {
            uc_dgv l_uc_dgv = null;

            foreach (Control l_child in l_control.Controls)
            {
                if (l_child is uc_dgv)
                {
                    l_uc_dgv = l_child as uc_dgv;
                    break;
                }
                l_uc_dgv = pr_f_uc_dgv_suchen(l_child);
                if (l_uc_dgv != null) { break; }
            }

            return l_uc_dgv;
        }

        /// <summary>
        /// Zeichnet die gewählte Tabseite neu, nachdem andere Fenster die gebundenen Werte geändert haben.
        /// </summary>
        internal void p_v_aktuelle_tabpage_aktualisieren()
        {
            TabPage l_tp = null;

            l_tp = tabs.SelectedTab;
            if (l_tp == null) { return; }

            // ReadValue pulls the current values from the bound objects into the controls of the
            // whole page before it is redrawn.
            pr_v_bindungen_lesen(l_tp);
            l_tp.Refresh();

            l_tp = null;
        }

        private static void pr_v_bindungen_lesen(Control l_control)
        {
            foreach (Binding l_binding in l_control.DataBindings)
            {
                l_binding.ReadValue();
            }
            foreach (Control l_child in l_control.Controls)
            {
                pr_v_bindungen_lesen(l_child);
            }
        }

        private void pr_v_tabs_selected_index_changed(object sender, EventArgs e)
        {
            pr_v_buttons_fuer_tabpage(tabs.SelectedTab);
        }

        /// <summary>
        /// With no selected page the name is empty, so every table button is disabled.
        /// </summary>
        private void pr_v_buttons_fuer_tabpage(TabPage l_tp)
        {
            if (l_tp == null)
            {
                p_v_buttons_aktivieren(string.Empty);
                return;
            }
            p_v_buttons_aktivieren(l_tp.Name);
        }

        /// <summary>
        /// Schaltet die Knöpfe unter den Tabseiten für die Baugruppe l_BG_name.
        /// </summary>
        internal void p_v_buttons_aktivieren(string l_BG_name)
        {
            uc_dgv l_uc_dgv = null;
            bool l_tabelle = false;
            bool l_zeile = false;

            // Add is possible on every page listed in pr_dic_tabpage_frm_modus; example:
            // "cls_BG_22_DOCUMENT_TOTALS" is not listed, so all buttons go off.
            l_tabelle = string.IsNullOrEmpty(l_BG_name) == false && pr_dic_tabpage_frm_modus.ContainsKey(l_BG_name);

            // Rows are looked at only when the name belongs to the selected page; for any other
            // name edit, delete and attributes stay disabled.
            if (l_tabelle && tabs.SelectedTab != null && tabs.SelectedTab.Name == l_BG_name)
            {
                l_uc_dgv = p_f_uc_dgv_der_aktuellen_tabpage();
                l_zeile = l_uc_dgv != null && l_uc_dgv.SelectedRows.Count > 0;
            }

            btn_hinzufuegen.Enabled = l_tabelle;
            btn_bearbeiten.Enabled = l_tabelle && l_zeile;
            btn_loeschen.Enabled = l_tabelle && l_zeile;
            // Attributes are available only on the invoice line page with a selected row.
            btn_attribute.Enabled = l_BG_name == "cls_BG_25_INVOICE_LINE" && l_zeile;

            // When l_zeile is true, l_uc_dgv was found above; the button shows the attribute count
            // of the selected line.
            if (l_BG_name == "cls_BG_25_INVOICE_LINE" && l_zeile && l_uc_dgv.SelectedRows[0].Tag is cls_BG_25_INVOICE_LINE)
            {
                p_v_btn_attribute_image_aendern((l_uc_dgv.SelectedRows[0].Tag as cls_BG_25_INVOICE_LINE).BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.Count);
            }

            l_uc_dgv = null;
        }

        internal void p_v_btn_hinzufuegen_enable_setzen(bool l_enabled)
        {
            btn_hinzufuegen.Enabled = l_enabled;
        }

        /// <summary>
        /// Zeigt auf dem Knopf "Attribute" die Anzahl der Attribute der gewählten Position.
        /// </summary>
        internal void p_v_btn_attribute_image_aendern(int l_anzahl)
        {
            // Example: 3 gives "Attribute (3) ..." with the plus image; 0 or less gives the plain
            // text without an image.
            if (l_anzahl > 0)
            {
                btn_attribute.Text = "Attribute (" + l_anzahl.ToString() + ") ...";
                btn_attribute.Image = Properties.Resources.plus_transparent_22x22_png;
            }
            else
            {
                btn_attribute.Text = "Attribute ...";
                btn_attribute.Image = null;
            }
            btn_attribute.TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        #endregion Tabseiten

        #region Tabellen

        /// <summary>
        /// Stellt die Tabelle nach dem Befüllen ein: Zeilenhöhen, Spaltenbreiten, gewählte Zeile.
        /// </summary>
        internal void p_v_uc_dgv_nach_load_einstellen(uc_dgv l_uc_dgv, DataGridViewRow l_zeile_auswaehlen)
        {
            if (l_uc_dgv == null) { return; }

            try
            {
                // After rows are sized to their content, each row gets at least the number font's
                // height plus 4; example: a font height of 15 gives at least 19.
                l_uc_dgv.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);
                // Mono gibt einer Zeile die Texthöhe (mind. 20), zeichnet den Text aber 4 Pixel kleiner
                // und lässt eine Zeile weg, die nicht passt: die Zahlenschrift braucht ihre Zeilenhöhe + 4
                foreach (DataGridViewRow l_row in l_uc_dgv.Rows) { l_row.Height = Math.Max(l_row.Height, cls_statics.p_schrift_zahlen.Height + 4); }
                cls_frm_code.p_v_spaltenbreite_letzte_sichtbare_spalte_einstellen(l_uc_dgv);

                // Clears any selection, then selects the given row only if it belongs to this
                // grid; otherwise no row stays selected.
                l_uc_dgv.ClearSelection();
                if (l_zeile_auswaehlen != null && l_zeile_auswaehlen.DataGridView == l_uc_dgv)
                {
                    l_zeile_auswaehlen.Selected = true;
                }
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, "1");
            }

            // The buttons are reset afterwards, since edit and delete depend on the changed
            // selection.
            if (tabs.SelectedTab != null) { pr_v_buttons_fuer_tabpage(tabs.SelectedTab); }
        }

        /// <summary>
        /// Größenänderung einer Tabelle: die letzte sichtbare Spalte füllt den Rest der Breite.
        /// </summary>
        internal void p_v_dgv_resize(object sender, EventArgs e)
        {
            // Senders that are not a DataGridView are ignored.
            if (sender is DataGridView)
            {
                cls_frm_code.p_v_spaltenbreite_letzte_sichtbare_spalte_einstellen(sender as DataGridView);
            }
        }

        /// <summary>
        /// Auswahl in einer Tabelle geändert: Knöpfe anpassen.
        /// </summary>
        internal void p_v_l_uc_dgv_got_focus(object sender, EventArgs e)
        {
            // Recomputes the buttons for the selected page whenever the table gains focus.
            pr_v_buttons_fuer_tabpage(tabs.SelectedTab);
        }

        /// <summary>
        /// Fügt der Tabelle der gewählten Tabseite eine Zeile an (von frm_dgv_zeile "neu").
        /// </summary>
        internal void p_v_uc_dgv_zeile_hinzufuegen(object[] l_werte, object l_tag)
        {
            uc_dgv l_uc_dgv = null;
            int l_index = 0;

            // Invoice lines go to the line table even from another page; with no target table the
            // values are dropped.
            l_uc_dgv = pr_f_uc_dgv_zur_zeile(l_tag);
            if (l_uc_dgv == null) { return; }

            // Rows.Add returns the new index; the tag keeps the model object, so edit, delete and
            // attributes can find it again.
            l_index = l_uc_dgv.Rows.Add(l_werte);
            l_uc_dgv.Rows[l_index].Tag = l_tag;
            cls_frm_code.p_v_uc_dgv_aktualisieren(l_uc_dgv, l_index);

            p_v_uc_dgv_nach_load_einstellen(l_uc_dgv, l_uc_dgv.Rows[l_index]);
            // Totals and VAT breakdown are recomputed after every row change.
            pr_v_summen_aktualisieren();

            l_uc_dgv = null;
        }

        /// <summary>
        /// Ersetzt die Werte der gewählten Zeile der Tabelle der gewählten Tabseite (von frm_dgv_zeile "bearbeiten").
        /// </summary>
        internal void p_v_uc_dgv_zeile_aendern(object[] l_werte)
        {
            uc_dgv l_uc_dgv = null;
            DataGridViewRow l_row = null;
            int l_i = 0;

            l_uc_dgv = p_f_uc_dgv_der_aktuellen_tabpage();
            if (l_uc_dgv == null) { return; }
            if (l_uc_dgv.SelectedRows.Count == 0) { return; }

            l_row = l_uc_dgv.SelectedRows[0];
            // Copies as many values as both sides allow; example: 5 values into 4 cells set 4
            // cells, and with fewer values the remaining cells keep their old contents.
            for (l_i = 0; l_i < l_werte.Length && l_i < l_row.Cells.Count; l_i++)
            {
                l_row.Cells[l_i].Value = l_werte[l_i];
            }
            cls_frm_code.p_v_uc_dgv_aktualisieren(l_uc_dgv, l_row.Index);

            p_v_uc_dgv_nach_load_einstellen(l_uc_dgv, l_row);
            pr_v_summen_aktualisieren();

            l_uc_dgv = null;
            l_row = null;
        }

        /// <summary>
        /// Löscht die gewählte Zeile der Tabelle der gewählten Tabseite (nur die Anzeige).
        /// </summary>
        internal void p_v_aktuelles_uc_dgv_selektierte_zeile_loeschen()
        {
            uc_dgv l_uc_dgv = null;

            l_uc_dgv = p_f_uc_dgv_der_aktuellen_tabpage();
            if (l_uc_dgv == null) { return; }
            if (l_uc_dgv.SelectedRows.Count == 0) { return; }

            // Removes only the grid row; the model object has to be removed by the caller, as
            // pr_v_btn_loeschen_click does.
            l_uc_dgv.Rows.Remove(l_uc_dgv.SelectedRows[0]);

            p_v_uc_dgv_nach_load_einstellen(l_uc_dgv, null);

            l_uc_dgv = null;
        }

        /// <summary>
        /// Positionen gehören immer in die Positionstabelle, auch wenn gerade eine andere Tabseite
        /// gewählt ist (Übernahme aus der Datenbank); sonst die Tabelle der gewählten Tabseite.
        /// </summary>
        private uc_dgv pr_f_uc_dgv_zur_zeile(object l_tag)
        {
            uc_dgv l_uc_dgv = null;

            // The line table is used only while its page exists and is not disposed; otherwise the
            // selected page's table is used.
            if (l_tag is cls_BG_25_INVOICE_LINE && p_tabpage_BG_25_INVOICE_LINE != null && p_tabpage_BG_25_INVOICE_LINE.IsDisposed == false)
            {
                l_uc_dgv = pr_f_uc_dgv_suchen(p_tabpage_BG_25_INVOICE_LINE);
            }
            if (l_uc_dgv == null)
            {
                l_uc_dgv = p_f_uc_dgv_der_aktuellen_tabpage();
            }

            return l_uc_dgv;
        }

        /// <summary>
        /// Rechnet die Summen neu und zeigt Gesamtbeträge und Umsatzsteueraufschlüsselung neu an.
        /// </summary>
        private void pr_v_summen_aktualisieren()
        {
            cls_berechnungen_betraege_neu_neu l_berechnung = null;

            if (p_BG_00_INVOICE == null) { return; }
            // Without the totals node in the tree nothing is calculated.
            if (trv.Nodes["cls_BG_22_DOCUMENT_TOTALS"] == null) { return; }

            l_berechnung = new cls_berechnungen_betraege_neu_neu();
            l_berechnung.p_f_berechnen(this);

            // Only pages that exist are refreshed; the calculation itself runs anyway.
            if (tabs.TabPages.ContainsKey("cls_BG_22_DOCUMENT_TOTALS"))
            {
                cls_vorbefuellen.p_v_vorbefuellen_BG_22_DOCUMENT_TOTALS(this, p_zgf_neu);
            }
            if (tabs.TabPages.ContainsKey("cls_BG_23_VAT_BREAKDOWN"))
            {
                cls_vorbefuellen.p_v_vorbefuellen_BG_23_VAT_BREAKDOWN(this);
            }

            l_berechnung = null;
        }

        #endregion Tabellen

        #region Knöpfe

        private void pr_v_btn_hinzufuegen_click(object sender, EventArgs e)
        {
            if (tabs.SelectedTab == null) { return; }
            // Adding works only on pages listed in pr_dic_tabpage_frm_modus; the mapped mode
            // chooses the kind of frm_dgv_zeile.
            if (pr_dic_tabpage_frm_modus.ContainsKey(tabs.SelectedTab.Name) == false) { return; }

            pr_v_frm_dgv_zeile_starten(pc_enum.frm_arbeit_modus.neu, pr_dic_tabpage_frm_modus[tabs.SelectedTab.Name], null);
        }

        private void pr_v_btn_bearbeiten_click(object sender, EventArgs e)
        {
            uc_dgv l_uc_dgv = null;

            if (tabs.SelectedTab == null) { return; }
            if (pr_dic_tabpage_frm_modus.ContainsKey(tabs.SelectedTab.Name) == false) { return; }

            l_uc_dgv = p_f_uc_dgv_der_aktuellen_tabpage();
            if (l_uc_dgv == null) { return; }
            // Editing needs a selected row; that row is passed so frm_dgv_zeile can show its
            // values.
            if (l_uc_dgv.SelectedRows.Count == 0) { return; }

            pr_v_frm_dgv_zeile_starten(pc_enum.frm_arbeit_modus.bearbeiten, pr_dic_tabpage_frm_modus[tabs.SelectedTab.Name], l_uc_dgv.SelectedRows[0]);

            l_uc_dgv = null;
        }

        /// <summary>
        /// Löscht die gewählte Zeile mit ihrem Objekt aus der Rechnung.
        /// </summary>
        private void pr_v_btn_loeschen_click(object sender, EventArgs e)
        {
            uc_dgv l_uc_dgv = null;
            object l_tag = null;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                l_uc_dgv = p_f_uc_dgv_der_aktuellen_tabpage();
                if (l_uc_dgv == null) { break; }
                if (l_uc_dgv.SelectedRows.Count == 0) { break; }

                // The row's tag decides which invoice list loses the object; tags of other types
                // are removed from the display only.
                l_tag = l_uc_dgv.SelectedRows[0].Tag;

                if (l_tag is cls_BG_25_INVOICE_LINE) { p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Remove(l_tag as cls_BG_25_INVOICE_LINE); }
                else if (l_tag is cls_BG_01_INVOICE_NOTE) { p_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES.Remove(l_tag as cls_BG_01_INVOICE_NOTE); }
                else if (l_tag is cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES) { p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Remove(l_tag as cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES); }
                else if (l_tag is cls_BG_21_DOCUMENT_LEVEL_CHARGES) { p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Remove(l_tag as cls_BG_21_DOCUMENT_LEVEL_CHARGES); }
                else if (l_tag is cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS) { p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Remove(l_tag as cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS); }

                // The grid row is removed after the model object, and the sums are recomputed from
                // the updated model.
                p_v_aktuelles_uc_dgv_selektierte_zeile_loeschen();
                pr_v_summen_aktualisieren();
            }

            l_uc_dgv = null;
            l_tag = null;
        }

        /// <summary>
        /// Öffnet die Attribute (BG-32) der gewählten Position.
        /// </summary>
        private void pr_v_btn_attribute_click(object sender, EventArgs e)
        {
            uc_dgv l_uc_dgv = null;
            cls_BG_25_INVOICE_LINE l_line = null;
            cls_thread_frm_dgv_attribute l_thread = null;
            DataTable l_dt = null;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                l_uc_dgv = p_f_uc_dgv_der_aktuellen_tabpage();
                if (l_uc_dgv == null) { break; }
                if (l_uc_dgv.SelectedRows.Count == 0) { break; }
                // Only rows tagged with an invoice line have attributes; any other row does
                // nothing.
                if ((l_uc_dgv.SelectedRows[0].Tag is cls_BG_25_INVOICE_LINE) == false) { break; }
                l_line = l_uc_dgv.SelectedRows[0].Tag as cls_BG_25_INVOICE_LINE;

                // Builds a two-column table of attribute names and values, one row per BG-32
                // attribute of the line.
                l_dt = new DataTable();
                l_dt.Columns.Add("Name");
                l_dt.Columns.Add("Wert");
                foreach (cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES l_attribut in l_line.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES)
                {
                    l_dt.Rows.Add(l_attribut.attribute_name, l_attribut.attribute_value);
                }

                // The attribute window gets the table, the line and this form to work with.
                l_thread = new cls_thread_frm_dgv_attribute(l_dt, l_line, this);
                l_thread.p_v_task_start();
            }

            l_uc_dgv = null;
            l_line = null;
            l_thread = null;
            l_dt = null;
        }

        private void pr_v_btn_datenbank_click(object sender, EventArgs e)
        {
            cls_db_suche_zur_befuellung.p_f_db_suche(this);
        }

        /// <summary>
        /// Öffnet frm_dgv_zeile (in eigenem Thread) zum Erfassen oder Bearbeiten einer Zeile.
        /// </summary>
        private void pr_v_frm_dgv_zeile_starten(pc_enum.frm_arbeit_modus l_arbeit_modus, pc_enum.frm_typ_modus l_typ_modus, DataGridViewRow l_row)
        {
            cls_thread_frm_dgv_zeile l_thread = null;

            l_thread = new cls_thread_frm_dgv_zeile(this, l_arbeit_modus);
            // The row's tag is passed as the invoice line only when it is one; otherwise null, as
            // for every new row.
            l_thread.p_v_task_start(l_typ_modus, l_row, l_row == null ? null : l_row.Tag as cls_BG_25_INVOICE_LINE);

            l_thread = null;
        }

        #endregion Knöpfe
    }
}
