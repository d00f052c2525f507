using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ns_bits_controls;
using s2industries.ZUGFeRD;


namespace pelronor
{
  public partial class frm_suche_02 : Form
  {
    private void InitializeComponent()
    {
      tlp_main = new TableLayoutPanel();
      tlp_checkboxen = new TableLayoutPanel();
      cb_suche_manuell = new CheckBox();
      cb_erweiterte_suche = new CheckBox();
      cb_gross_klein_beachten = new CheckBox();
      tlp_register_buttons = new TableLayoutPanel();
      btn_tab_rechnung = new Button();
      btn_tab_verkaeufer = new Button();
      btn_tab_kaeufer = new Button();
      btn_tab_positionen = new Button();
      btn_tab_notiz = new Button();
      tlp_suchkriterien = new TableLayoutPanel();
      grp_suchkriterien_rechnung = new GroupBox();
      tlp_suchkriterien_rechnung = new TableLayoutPanel();
      lbl_rechnungsnr = new Label();
      lbl_datum_von = new Label();
      lbl_waehrung = new Label();
      lbl_rechnungstyp = new Label();
      lbl_verkaeufer_name = new Label();
      lbl_kaeufer_name = new Label();
      tb_rechnungsnr_bt_1 = new TextBox();
      tlp_rechnungsdatum = new TableLayoutPanel();
      lbl_bis = new Label();
      dtp_von = new DateTimePicker();
      dtp_bis = new DateTimePicker();
      uc_cbo_rechnungstyp = new uc_cob_liste();
      tb_verkaeufer_name = new TextBox();
      tb_kaeufer_name = new TextBox();
      grp_suchkriterien = new GroupBox();
      tlp_grp_suchkriterien = new TableLayoutPanel();
      label8 = new Label();
      tb_gesuchter_begriff = new TextBox();
      lbl_info = new Label();
      tlp_button_filter_zurecksetzen = new TableLayoutPanel();
      btn_filter_zuruecksetzen = new Button();
      grb_dgv = new GroupBox();
      tlp_dgv = new TableLayoutPanel();
      dgv = new uc_dgv();
      tlp_dgv_mehr_spalten = new TableLayoutPanel();
      btn_mehr_spalten = new Button();
      tlp_buttons = new TableLayoutPanel();
      lbl_meldung = new Label();
      btn_suchen = new Button();
      btn_oeffnen = new Button();
      btn_speichern_unter = new Button();
      btn_schliessen = new Button();
      tlp_main.SuspendLayout();
      tlp_checkboxen.SuspendLayout();
      tlp_register_buttons.SuspendLayout();
      tlp_suchkriterien.SuspendLayout();
      grp_suchkriterien_rechnung.SuspendLayout();
      tlp_suchkriterien_rechnung.SuspendLayout();
      tlp_rechnungsdatum.SuspendLayout();
      grp_suchkriterien.SuspendLayout();
      tlp_grp_suchkriterien.SuspendLayout();
      tlp_button_filter_zurecksetzen.SuspendLayout();
      grb_dgv.SuspendLayout();
      tlp_dgv.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
      tlp_dgv_mehr_spalten.SuspendLayout();
      tlp_buttons.SuspendLayout();
      SuspendLayout();
      // 
      // tlp_main
      // 
      tlp_main.AutoSize = true;
      tlp_main.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      tlp_main.BackColor = Color.Transparent;
      tlp_main.ColumnCount = 3;
      tlp_main.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
      tlp_main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tlp_main.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
      tlp_main.Controls.Add(tlp_checkboxen, 1, 2);
      tlp_main.Controls.Add(tlp_register_buttons, 1, 3);
      tlp_main.Controls.Add(tlp_suchkriterien, 1, 4);
      tlp_main.Controls.Add(grb_dgv, 1, 6);
      tlp_main.Controls.Add(tlp_buttons, 1, 7);
      tlp_main.Dock = DockStyle.Fill;
      tlp_main.Location = new Point(0, 0);
      tlp_main.Name = "tlp_main";
      tlp_main.RowCount = 9;
      tlp_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
      tlp_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
      tlp_main.RowStyles.Add(new RowStyle());
      tlp_main.RowStyles.Add(new RowStyle());
      tlp_main.RowStyles.Add(new RowStyle());
      tlp_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
      tlp_main.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tlp_main.RowStyles.Add(new RowStyle());
      tlp_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
      tlp_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      tlp_main.Size = new Size(784, 511);
      tlp_main.TabIndex = 0;
      // 
      // tlp_checkboxen
      // 
      tlp_checkboxen.AutoSize = true;
      tlp_checkboxen.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      tlp_checkboxen.ColumnCount = 4;
      tlp_checkboxen.ColumnStyles.Add(new ColumnStyle());
      tlp_checkboxen.ColumnStyles.Add(new ColumnStyle());
      tlp_checkboxen.ColumnStyles.Add(new ColumnStyle());
      tlp_checkboxen.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tlp_checkboxen.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      tlp_checkboxen.Controls.Add(cb_suche_manuell, 0, 0);
      tlp_checkboxen.Controls.Add(cb_erweiterte_suche, 1, 0);
      tlp_checkboxen.Controls.Add(cb_gross_klein_beachten, 2, 0);
      tlp_checkboxen.Dock = DockStyle.Fill;
      tlp_checkboxen.Location = new Point(12, 4);
      tlp_checkboxen.Margin = new Padding(2, 2, 0, 0);
      tlp_checkboxen.Name = "tlp_checkboxen";
      tlp_checkboxen.RowCount = 1;
      tlp_checkboxen.RowStyles.Add(new RowStyle());
      tlp_checkboxen.Size = new Size(762, 23);
      tlp_checkboxen.TabIndex = 0;
      // 
      // cb_suche_manuell
      // 
      cb_suche_manuell.AutoSize = true;
      cb_suche_manuell.Dock = DockStyle.Fill;
      cb_suche_manuell.Location = new Point(3, 3);
      cb_suche_manuell.Name = "cb_suche_manuell";
      cb_suche_manuell.Size = new Size(146, 17);
      cb_suche_manuell.TabIndex = 0;
      cb_suche_manuell.Text = "Suche manuell ausführen";
      cb_suche_manuell.UseVisualStyleBackColor = true;
      // 
      // cb_erweiterte_suche
      // 
      cb_erweiterte_suche.AutoSize = true;
      cb_erweiterte_suche.Dock = DockStyle.Fill;
      cb_erweiterte_suche.Location = new Point(155, 3);
      cb_erweiterte_suche.Name = "cb_erweiterte_suche";
      cb_erweiterte_suche.Size = new Size(107, 17);
      cb_erweiterte_suche.TabIndex = 1;
      cb_erweiterte_suche.Text = "Erweiterte Suche";
      cb_erweiterte_suche.UseVisualStyleBackColor = true;
      // 
      // cb_gross_klein_beachten
      // 
      cb_gross_klein_beachten.AutoSize = true;
      cb_gross_klein_beachten.Dock = DockStyle.Fill;
      cb_gross_klein_beachten.Location = new Point(268, 3);
      cb_gross_klein_beachten.Name = "cb_gross_klein_beachten";
      cb_gross_klein_beachten.Size = new Size(180, 17);
      cb_gross_klein_beachten.TabIndex = 2;
      cb_gross_klein_beachten.Text = "Groß-/Kleinschreibung beachten";
      cb_gross_klein_beachten.UseVisualStyleBackColor = true;
      // 
      // tlp_register_buttons
      // 
      tlp_register_buttons.AutoSize = true;
      tlp_register_buttons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      tlp_register_buttons.ColumnCount = 7;
      tlp_register_buttons.ColumnStyles.Add(new ColumnStyle());
      tlp_register_buttons.ColumnStyles.Add(new ColumnStyle());
      tlp_register_buttons.ColumnStyles.Add(new ColumnStyle());
      tlp_register_buttons.ColumnStyles.Add(new ColumnStyle());
      tlp_register_buttons.ColumnStyles.Add(new ColumnStyle());
      tlp_register_buttons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tlp_register_buttons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      tlp_register_buttons.Controls.Add(btn_tab_rechnung, 0, 0);
      tlp_register_buttons.Controls.Add(btn_tab_verkaeufer, 1, 0);
      tlp_register_buttons.Controls.Add(btn_tab_kaeufer, 2, 0);
      tlp_register_buttons.Controls.Add(btn_tab_positionen, 3, 0);
      tlp_register_buttons.Controls.Add(btn_tab_notiz, 4, 0);
      tlp_register_buttons.Dock = DockStyle.Fill;
      tlp_register_buttons.Location = new Point(10, 27);
      tlp_register_buttons.Margin = new Padding(0);
      tlp_register_buttons.Name = "tlp_register_buttons";
      tlp_register_buttons.RowCount = 1;
      tlp_register_buttons.RowStyles.Add(new RowStyle());
      tlp_register_buttons.Size = new Size(764, 29);
      tlp_register_buttons.TabIndex = 1;
      // 
      // btn_tab_rechnung
      // 
      btn_tab_rechnung.AutoSize = true;
      btn_tab_rechnung.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      btn_tab_rechnung.Dock = DockStyle.Fill;
      btn_tab_rechnung.Location = new Point(3, 3);
      btn_tab_rechnung.Margin = new Padding(3, 3, 1, 3);
      btn_tab_rechnung.MinimumSize = new Size(80, 0);
      btn_tab_rechnung.Name = "btn_tab_rechnung";
      btn_tab_rechnung.Size = new Size(80, 23);
      btn_tab_rechnung.TabIndex = 0;
      btn_tab_rechnung.Text = "Rechnung";
      btn_tab_rechnung.UseVisualStyleBackColor = true;
      // 
      // btn_tab_verkaeufer
      // 
      btn_tab_verkaeufer.AutoSize = true;
      btn_tab_verkaeufer.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      btn_tab_verkaeufer.Dock = DockStyle.Fill;
      btn_tab_verkaeufer.Location = new Point(85, 3);
      btn_tab_verkaeufer.Margin = new Padding(1, 3, 1, 3);
      btn_tab_verkaeufer.MinimumSize = new Size(80, 0);
      btn_tab_verkaeufer.Name = "btn_tab_verkaeufer";
      btn_tab_verkaeufer.Size = new Size(80, 23);
      btn_tab_verkaeufer.TabIndex = 1;
      btn_tab_verkaeufer.Text = "Verkäufer";
      btn_tab_verkaeufer.UseVisualStyleBackColor = true;
      // 
      // btn_tab_kaeufer
      // 
      btn_tab_kaeufer.AutoSize = true;
      btn_tab_kaeufer.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      btn_tab_kaeufer.Dock = DockStyle.Fill;
      btn_tab_kaeufer.Location = new Point(167, 3);
      btn_tab_kaeufer.Margin = new Padding(1, 3, 1, 3);
      btn_tab_kaeufer.MinimumSize = new Size(80, 0);
      btn_tab_kaeufer.Name = "btn_tab_kaeufer";
      btn_tab_kaeufer.Size = new Size(80, 23);
      btn_tab_kaeufer.TabIndex = 2;
      btn_tab_kaeufer.Text = "Käufer";
      btn_tab_kaeufer.UseVisualStyleBackColor = true;
      // 
      // btn_tab_positionen
      // 
      btn_tab_positionen.AutoSize = true;
      btn_tab_positionen.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      btn_tab_positionen.Dock = DockStyle.Fill;
      btn_tab_positionen.Location = new Point(249, 3);
      btn_tab_positionen.Margin = new Padding(1, 3, 1, 3);
      btn_tab_positionen.MinimumSize = new Size(80, 0);
      btn_tab_positionen.Name = "btn_tab_positionen";
      btn_tab_positionen.Size = new Size(80, 23);
      btn_tab_positionen.TabIndex = 3;
      btn_tab_positionen.Text = "Positionen";
      btn_tab_positionen.UseVisualStyleBackColor = true;
      // 
      // btn_tab_notiz
      // 
      btn_tab_notiz.AutoSize = true;
      btn_tab_notiz.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      btn_tab_notiz.Dock = DockStyle.Fill;
      btn_tab_notiz.Location = new Point(331, 3);
      btn_tab_notiz.Margin = new Padding(1, 3, 1, 3);
      btn_tab_notiz.MinimumSize = new Size(80, 0);
      btn_tab_notiz.Name = "btn_tab_notiz";
      btn_tab_notiz.Size = new Size(80, 23);
      btn_tab_notiz.TabIndex = 4;
      btn_tab_notiz.Text = "Notiz";
      btn_tab_notiz.UseVisualStyleBackColor = true;
      // 
      // tlp_suchkriterien
      // 
      tlp_suchkriterien.AutoSize = true;
      tlp_suchkriterien.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      tlp_suchkriterien.ColumnCount = 1;
      tlp_suchkriterien.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tlp_suchkriterien.Controls.Add(grp_suchkriterien_rechnung, 0, 0);
      tlp_suchkriterien.Controls.Add(grp_suchkriterien, 0, 1);
      tlp_suchkriterien.Controls.Add(tlp_button_filter_zurecksetzen, 0, 2);
      tlp_suchkriterien.Dock = DockStyle.Fill;
      tlp_suchkriterien.Location = new Point(10, 59);
      tlp_suchkriterien.Margin = new Padding(0, 3, 0, 0);
      tlp_suchkriterien.Name = "tlp_suchkriterien";
      tlp_suchkriterien.RowCount = 3;
      tlp_suchkriterien.RowStyles.Add(new RowStyle());
      tlp_suchkriterien.RowStyles.Add(new RowStyle());
      tlp_suchkriterien.RowStyles.Add(new RowStyle());
      tlp_suchkriterien.Size = new Size(764, 260);
      tlp_suchkriterien.TabIndex = 2;
      // 
      // grp_suchkriterien_rechnung
      // 
      grp_suchkriterien_rechnung.AutoSize = true;
      grp_suchkriterien_rechnung.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      grp_suchkriterien_rechnung.Controls.Add(tlp_suchkriterien_rechnung);
      grp_suchkriterien_rechnung.Dock = DockStyle.Fill;
      grp_suchkriterien_rechnung.Location = new Point(3, 0);
      grp_suchkriterien_rechnung.Margin = new Padding(3, 0, 3, 3);
      grp_suchkriterien_rechnung.Name = "grp_suchkriterien_rechnung";
      grp_suchkriterien_rechnung.Size = new Size(758, 167);
      grp_suchkriterien_rechnung.TabIndex = 0;
      grp_suchkriterien_rechnung.TabStop = false;
      grp_suchkriterien_rechnung.Text = "Suchkriterien";
      // 
      // tlp_suchkriterien_rechnung
      // 
      tlp_suchkriterien_rechnung.AutoSize = true;
      tlp_suchkriterien_rechnung.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      tlp_suchkriterien_rechnung.ColumnCount = 2;
      tlp_suchkriterien_rechnung.ColumnStyles.Add(new ColumnStyle());
      tlp_suchkriterien_rechnung.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tlp_suchkriterien_rechnung.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      tlp_suchkriterien_rechnung.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      tlp_suchkriterien_rechnung.Controls.Add(lbl_rechnungsnr, 0, 0);
      tlp_suchkriterien_rechnung.Controls.Add(lbl_datum_von, 0, 1);
      tlp_suchkriterien_rechnung.Controls.Add(lbl_waehrung, 0, 2);
      tlp_suchkriterien_rechnung.Controls.Add(lbl_rechnungstyp, 0, 3);
      tlp_suchkriterien_rechnung.Controls.Add(lbl_verkaeufer_name, 0, 4);
      tlp_suchkriterien_rechnung.Controls.Add(lbl_kaeufer_name, 0, 5);
      tlp_suchkriterien_rechnung.Controls.Add(tb_rechnungsnr_bt_1, 1, 0);
      tlp_suchkriterien_rechnung.Controls.Add(tlp_rechnungsdatum, 1, 1);
      tlp_suchkriterien_rechnung.Controls.Add(uc_cbo_rechnungstyp, 1, 3);
      tlp_suchkriterien_rechnung.Controls.Add(tb_verkaeufer_name, 1, 4);
      tlp_suchkriterien_rechnung.Controls.Add(tb_kaeufer_name, 1, 5);
      // Top, not Fill: Mono's GroupBox counts a filling child's bottom into its AutoSize height, so it grew with every layout and left the grid no height
      tlp_suchkriterien_rechnung.Dock = DockStyle.Top;
      tlp_suchkriterien_rechnung.Location = new Point(3, 16);
      tlp_suchkriterien_rechnung.Margin = new Padding(3, 2, 3, 2);
      tlp_suchkriterien_rechnung.Name = "tlp_suchkriterien_rechnung";
      tlp_suchkriterien_rechnung.RowCount = 6;
      tlp_suchkriterien_rechnung.RowStyles.Add(new RowStyle());
      tlp_suchkriterien_rechnung.RowStyles.Add(new RowStyle());
      tlp_suchkriterien_rechnung.RowStyles.Add(new RowStyle());
      tlp_suchkriterien_rechnung.RowStyles.Add(new RowStyle());
      tlp_suchkriterien_rechnung.RowStyles.Add(new RowStyle());
      tlp_suchkriterien_rechnung.RowStyles.Add(new RowStyle());
      tlp_suchkriterien_rechnung.Size = new Size(752, 148);
      tlp_suchkriterien_rechnung.TabIndex = 0;
      // 
      // lbl_rechnungsnr
      // 
      lbl_rechnungsnr.AutoSize = true;
      lbl_rechnungsnr.Dock = DockStyle.Fill;
      lbl_rechnungsnr.Location = new Point(3, 3);
      lbl_rechnungsnr.Margin = new Padding(3);
      lbl_rechnungsnr.Name = "lbl_rechnungsnr";
      lbl_rechnungsnr.Size = new Size(84, 20);
      lbl_rechnungsnr.TabIndex = 0;
      lbl_rechnungsnr.Text = "Rechnungsnr.";
      lbl_rechnungsnr.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // lbl_datum_von
      // 
      lbl_datum_von.AutoSize = true;
      lbl_datum_von.Dock = DockStyle.Fill;
      lbl_datum_von.Location = new Point(3, 29);
      lbl_datum_von.Margin = new Padding(3);
      lbl_datum_von.Name = "lbl_datum_von";
      lbl_datum_von.Size = new Size(84, 21);
      lbl_datum_von.TabIndex = 1;
      lbl_datum_von.Text = "Datum von";
      lbl_datum_von.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // lbl_waehrung
      // 
      lbl_waehrung.AutoSize = true;
      lbl_waehrung.Dock = DockStyle.Fill;
      lbl_waehrung.Location = new Point(3, 56);
      lbl_waehrung.Margin = new Padding(3);
      lbl_waehrung.Name = "lbl_waehrung";
      lbl_waehrung.Size = new Size(84, 13);
      lbl_waehrung.TabIndex = 2;
      lbl_waehrung.Text = "Währung";
      lbl_waehrung.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // lbl_rechnungstyp
      // 
      lbl_rechnungstyp.AutoSize = true;
      lbl_rechnungstyp.Dock = DockStyle.Fill;
      lbl_rechnungstyp.Location = new Point(3, 75);
      lbl_rechnungstyp.Margin = new Padding(3);
      lbl_rechnungstyp.Name = "lbl_rechnungstyp";
      lbl_rechnungstyp.Size = new Size(84, 17);
      lbl_rechnungstyp.TabIndex = 3;
      lbl_rechnungstyp.Text = "Rechnungstyp";
      lbl_rechnungstyp.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // lbl_verkaeufer_name
      // 
      lbl_verkaeufer_name.AutoSize = true;
      lbl_verkaeufer_name.Dock = DockStyle.Fill;
      lbl_verkaeufer_name.Location = new Point(3, 98);
      lbl_verkaeufer_name.Margin = new Padding(3);
      lbl_verkaeufer_name.Name = "lbl_verkaeufer_name";
      lbl_verkaeufer_name.Size = new Size(84, 21);
      lbl_verkaeufer_name.TabIndex = 4;
      lbl_verkaeufer_name.Tag = "";
      lbl_verkaeufer_name.Text = "Verkäufer Name";
      lbl_verkaeufer_name.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // lbl_kaeufer_name
      // 
      lbl_kaeufer_name.AutoSize = true;
      lbl_kaeufer_name.Dock = DockStyle.Fill;
      lbl_kaeufer_name.Location = new Point(3, 125);
      lbl_kaeufer_name.Margin = new Padding(3);
      lbl_kaeufer_name.Name = "lbl_kaeufer_name";
      lbl_kaeufer_name.Size = new Size(84, 20);
      lbl_kaeufer_name.TabIndex = 5;
      lbl_kaeufer_name.Text = "Käufer Name";
      lbl_kaeufer_name.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // tb_rechnungsnr_bt_1
      // 
      tb_rechnungsnr_bt_1.Dock = DockStyle.Fill;
      tb_rechnungsnr_bt_1.Location = new Point(93, 3);
      tb_rechnungsnr_bt_1.Name = "tb_rechnungsnr_bt_1";
      tb_rechnungsnr_bt_1.Size = new Size(656, 20);
      tb_rechnungsnr_bt_1.TabIndex = 6;
      tb_rechnungsnr_bt_1.WordWrap = false;
      // 
      // tlp_rechnungsdatum
      // 
      tlp_rechnungsdatum.AutoSize = true;
      tlp_rechnungsdatum.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      tlp_rechnungsdatum.ColumnCount = 3;
      tlp_rechnungsdatum.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      tlp_rechnungsdatum.ColumnStyles.Add(new ColumnStyle());
      tlp_rechnungsdatum.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      tlp_rechnungsdatum.Controls.Add(lbl_bis, 1, 0);
      tlp_rechnungsdatum.Controls.Add(dtp_von, 0, 0);
      tlp_rechnungsdatum.Controls.Add(dtp_bis, 2, 0);
      tlp_rechnungsdatum.Dock = DockStyle.Fill;
      tlp_rechnungsdatum.Location = new Point(90, 26);
      tlp_rechnungsdatum.Margin = new Padding(0);
      tlp_rechnungsdatum.Name = "tlp_rechnungsdatum";
      tlp_rechnungsdatum.RowCount = 1;
      tlp_rechnungsdatum.RowStyles.Add(new RowStyle());
      tlp_rechnungsdatum.Size = new Size(662, 27);
      tlp_rechnungsdatum.TabIndex = 7;
      // 
      // lbl_bis
      // 
      lbl_bis.AutoSize = true;
      lbl_bis.Dock = DockStyle.Fill;
      lbl_bis.Location = new Point(321, 3);
      lbl_bis.Margin = new Padding(3);
      lbl_bis.Name = "lbl_bis";
      lbl_bis.Size = new Size(20, 21);
      lbl_bis.TabIndex = 0;
      lbl_bis.Text = "bis";
      lbl_bis.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // dtp_von
      // 
      dtp_von.Dock = DockStyle.Fill;
      dtp_von.Format = DateTimePickerFormat.Short;
      dtp_von.Location = new Point(3, 3);
      dtp_von.Margin = new Padding(3, 3, 3, 4);
      dtp_von.MaxDate = new DateTime(2099, 12, 31, 0, 0, 0, 0);
      dtp_von.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
      dtp_von.Name = "dtp_von";
      dtp_von.Size = new Size(312, 20);
      dtp_von.TabIndex = 1;
      dtp_von.Value = new DateTime(2025, 1, 9, 0, 0, 0, 0);
      // 
      // dtp_bis
      // 
      dtp_bis.Dock = DockStyle.Fill;
      dtp_bis.Format = DateTimePickerFormat.Short;
      dtp_bis.Location = new Point(347, 3);
      dtp_bis.Margin = new Padding(3, 3, 3, 4);
      dtp_bis.MaxDate = new DateTime(2099, 12, 31, 0, 0, 0, 0);
      dtp_bis.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
      dtp_bis.Name = "dtp_bis";
      dtp_bis.Size = new Size(312, 20);
      dtp_bis.TabIndex = 2;
      dtp_bis.Value = new DateTime(2025, 1, 9, 0, 0, 0, 0);
      // 
      // uc_cbo_rechnungstyp
      // 
      uc_cbo_rechnungstyp.AutoSize = true;
      uc_cbo_rechnungstyp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      uc_cbo_rechnungstyp.BackColor = Color.White;
      uc_cbo_rechnungstyp.BorderStyle = BorderStyle.FixedSingle;
      uc_cbo_rechnungstyp.Dock = DockStyle.Fill;
      uc_cbo_rechnungstyp.Location = new Point(93, 74);
      uc_cbo_rechnungstyp.Margin = new Padding(3, 2, 3, 2);
      uc_cbo_rechnungstyp.Name = "uc_cbo_rechnungstyp";
      uc_cbo_rechnungstyp.p_data_source = null;
      uc_cbo_rechnungstyp.p_enum_type = null;
      uc_cbo_rechnungstyp.p_form = null;
      uc_cbo_rechnungstyp.p_max_anz_angezeite_items = 0;
      uc_cbo_rechnungstyp.p_schrift_farbe_liste = SystemColors.WindowText;
      uc_cbo_rechnungstyp.p_schrift_farbe_textbox = SystemColors.WindowText;
      uc_cbo_rechnungstyp.p_schrift_liste = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      uc_cbo_rechnungstyp.p_schrift_textbox = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      uc_cbo_rechnungstyp.Size = new Size(656, 19);
      uc_cbo_rechnungstyp.TabIndex = 8;
      // 
      // tb_verkaeufer_name
      // 
      tb_verkaeufer_name.Dock = DockStyle.Fill;
      tb_verkaeufer_name.Location = new Point(93, 99);
      tb_verkaeufer_name.Margin = new Padding(3, 4, 3, 3);
      tb_verkaeufer_name.Name = "tb_verkaeufer_name";
      tb_verkaeufer_name.Size = new Size(656, 20);
      tb_verkaeufer_name.TabIndex = 9;
      tb_verkaeufer_name.WordWrap = false;
      // 
      // tb_kaeufer_name
      // 
      tb_kaeufer_name.Dock = DockStyle.Fill;
      tb_kaeufer_name.Location = new Point(93, 125);
      tb_kaeufer_name.Name = "tb_kaeufer_name";
      tb_kaeufer_name.Size = new Size(656, 20);
      tb_kaeufer_name.TabIndex = 10;
      tb_kaeufer_name.WordWrap = false;
      // 
      // grp_suchkriterien
      // 
      grp_suchkriterien.AutoSize = true;
      grp_suchkriterien.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      grp_suchkriterien.Controls.Add(tlp_grp_suchkriterien);
      grp_suchkriterien.Dock = DockStyle.Fill;
      grp_suchkriterien.Location = new Point(3, 170);
      grp_suchkriterien.Margin = new Padding(3, 0, 3, 3);
      grp_suchkriterien.Name = "grp_suchkriterien";
      grp_suchkriterien.Size = new Size(758, 64);
      grp_suchkriterien.TabIndex = 1;
      grp_suchkriterien.TabStop = false;
      grp_suchkriterien.Text = "Suchkriterien";
      // 
      // tlp_grp_suchkriterien
      // 
      tlp_grp_suchkriterien.AutoSize = true;
      tlp_grp_suchkriterien.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      tlp_grp_suchkriterien.ColumnCount = 2;
      tlp_grp_suchkriterien.ColumnStyles.Add(new ColumnStyle());
      tlp_grp_suchkriterien.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tlp_grp_suchkriterien.Controls.Add(label8, 0, 0);
      tlp_grp_suchkriterien.Controls.Add(tb_gesuchter_begriff, 1, 0);
      tlp_grp_suchkriterien.Controls.Add(lbl_info, 1, 1);
      tlp_grp_suchkriterien.Dock = DockStyle.Top;
      tlp_grp_suchkriterien.Location = new Point(3, 16);
      tlp_grp_suchkriterien.Name = "tlp_grp_suchkriterien";
      tlp_grp_suchkriterien.RowCount = 2;
      tlp_grp_suchkriterien.RowStyles.Add(new RowStyle());
      tlp_grp_suchkriterien.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tlp_grp_suchkriterien.Size = new Size(752, 45);
      tlp_grp_suchkriterien.TabIndex = 0;
      // 
      // label8
      // 
      label8.AutoSize = true;
      label8.Dock = DockStyle.Fill;
      label8.Location = new Point(3, 3);
      label8.Margin = new Padding(3);
      label8.Name = "label8";
      label8.Size = new Size(89, 20);
      label8.TabIndex = 0;
      label8.Text = "Gesuchter Begriff";
      label8.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // tb_gesuchter_begriff
      // 
      tb_gesuchter_begriff.Dock = DockStyle.Fill;
      tb_gesuchter_begriff.Location = new Point(98, 3);
      tb_gesuchter_begriff.Name = "tb_gesuchter_begriff";
      tb_gesuchter_begriff.Size = new Size(651, 20);
      tb_gesuchter_begriff.TabIndex = 1;
      tb_gesuchter_begriff.WordWrap = false;
      // 
      // lbl_info
      // 
      lbl_info.AutoSize = true;
      lbl_info.Dock = DockStyle.Fill;
      lbl_info.Location = new Point(98, 29);
      lbl_info.Margin = new Padding(3);
      lbl_info.Name = "lbl_info";
      lbl_info.Size = new Size(651, 13);
      lbl_info.TabIndex = 2;
      lbl_info.Text = "label11";
      // 
      // tlp_button_filter_zurecksetzen
      // 
      tlp_button_filter_zurecksetzen.AutoSize = true;
      tlp_button_filter_zurecksetzen.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      tlp_button_filter_zurecksetzen.ColumnCount = 2;
      tlp_button_filter_zurecksetzen.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tlp_button_filter_zurecksetzen.ColumnStyles.Add(new ColumnStyle());
      tlp_button_filter_zurecksetzen.Controls.Add(btn_filter_zuruecksetzen, 1, 0);
      tlp_button_filter_zurecksetzen.Dock = DockStyle.Fill;
      tlp_button_filter_zurecksetzen.Location = new Point(3, 237);
      tlp_button_filter_zurecksetzen.Margin = new Padding(3, 0, 0, 0);
      tlp_button_filter_zurecksetzen.Name = "tlp_button_filter_zurecksetzen";
      tlp_button_filter_zurecksetzen.RowCount = 1;
      tlp_button_filter_zurecksetzen.RowStyles.Add(new RowStyle());
      tlp_button_filter_zurecksetzen.Size = new Size(761, 23);
      tlp_button_filter_zurecksetzen.TabIndex = 2;
      // 
      // btn_filter_zuruecksetzen
      // 
      btn_filter_zuruecksetzen.AutoSize = true;
      btn_filter_zuruecksetzen.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      btn_filter_zuruecksetzen.Dock = DockStyle.Fill;
      btn_filter_zuruecksetzen.Location = new Point(617, 0);
      btn_filter_zuruecksetzen.Margin = new Padding(3, 0, 3, 0);
      btn_filter_zuruecksetzen.MinimumSize = new Size(85, 0);
      btn_filter_zuruecksetzen.Name = "btn_filter_zuruecksetzen";
      btn_filter_zuruecksetzen.Size = new Size(141, 23);
      btn_filter_zuruecksetzen.TabIndex = 0;
      btn_filter_zuruecksetzen.Text = "Suche/Filter zurücksetzen";
      btn_filter_zuruecksetzen.UseVisualStyleBackColor = true;
      // 
      // grb_dgv
      // 
      grb_dgv.AutoSize = true;
      grb_dgv.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      grb_dgv.Controls.Add(tlp_dgv);
      grb_dgv.Dock = DockStyle.Fill;
      grb_dgv.Location = new Point(13, 320);
      grb_dgv.Margin = new Padding(3, 0, 3, 3);
      grb_dgv.Name = "grb_dgv";
      grb_dgv.Size = new Size(758, 143);
      grb_dgv.TabIndex = 3;
      grb_dgv.TabStop = false;
      grb_dgv.Text = "Rechnungen";
      // 
      // tlp_dgv
      // 
      tlp_dgv.AutoSize = true;
      tlp_dgv.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      tlp_dgv.ColumnCount = 1;
      tlp_dgv.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tlp_dgv.Controls.Add(dgv, 0, 0);
      tlp_dgv.Controls.Add(tlp_dgv_mehr_spalten, 0, 1);
      tlp_dgv.Dock = DockStyle.Fill;
      tlp_dgv.Location = new Point(3, 16);
      tlp_dgv.Margin = new Padding(3, 3, 3, 0);
      tlp_dgv.Name = "tlp_dgv";
      tlp_dgv.RowCount = 2;
      tlp_dgv.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tlp_dgv.RowStyles.Add(new RowStyle());
      tlp_dgv.Size = new Size(752, 124);
      tlp_dgv.TabIndex = 0;
      // 
      // dgv
      // 
      dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dgv.Dock = DockStyle.Fill;
      dgv.Location = new Point(3, 3);
      dgv.Name = "dgv";
      dgv.p_dgv_daten_einfrieren = false;
      dgv.p_schrift_farbe = SystemColors.ControlText;
      dgv.p_spalten_ausgeblendet = false;
      dgv.p_spalten_reihenfolge_geaendert = false;
      dgv.p_strift = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      dgv.Size = new Size(746, 89);
      dgv.TabIndex = 0;
      // 
      // tlp_dgv_mehr_spalten
      // 
      tlp_dgv_mehr_spalten.AutoSize = true;
      tlp_dgv_mehr_spalten.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      tlp_dgv_mehr_spalten.ColumnCount = 2;
      tlp_dgv_mehr_spalten.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tlp_dgv_mehr_spalten.ColumnStyles.Add(new ColumnStyle());
      tlp_dgv_mehr_spalten.Controls.Add(btn_mehr_spalten, 1, 0);
      tlp_dgv_mehr_spalten.Dock = DockStyle.Fill;
      tlp_dgv_mehr_spalten.Location = new Point(0, 95);
      tlp_dgv_mehr_spalten.Margin = new Padding(0);
      tlp_dgv_mehr_spalten.Name = "tlp_dgv_mehr_spalten";
      tlp_dgv_mehr_spalten.RowCount = 1;
      tlp_dgv_mehr_spalten.RowStyles.Add(new RowStyle());
      tlp_dgv_mehr_spalten.Size = new Size(752, 29);
      tlp_dgv_mehr_spalten.TabIndex = 1;
      // 
      // btn_mehr_spalten
      // 
      btn_mehr_spalten.AutoSize = true;
      btn_mehr_spalten.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      btn_mehr_spalten.Dock = DockStyle.Fill;
      btn_mehr_spalten.Location = new Point(623, 3);
      btn_mehr_spalten.MinimumSize = new Size(85, 0);
      btn_mehr_spalten.Name = "btn_mehr_spalten";
      btn_mehr_spalten.Size = new Size(126, 23);
      btn_mehr_spalten.TabIndex = 0;
      btn_mehr_spalten.Text = "Mehr Spalten anzeigen";
      btn_mehr_spalten.UseVisualStyleBackColor = true;
      // 
      // tlp_buttons
      // 
      tlp_buttons.AutoSize = true;
      tlp_buttons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      tlp_buttons.ColumnCount = 6;
      tlp_buttons.ColumnStyles.Add(new ColumnStyle());
      tlp_buttons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tlp_buttons.ColumnStyles.Add(new ColumnStyle());
      tlp_buttons.ColumnStyles.Add(new ColumnStyle());
      tlp_buttons.ColumnStyles.Add(new ColumnStyle());
      tlp_buttons.ColumnStyles.Add(new ColumnStyle());
      tlp_buttons.Controls.Add(lbl_meldung, 0, 0);
      tlp_buttons.Controls.Add(btn_suchen, 2, 0);
      tlp_buttons.Controls.Add(btn_oeffnen, 3, 0);
      tlp_buttons.Controls.Add(btn_speichern_unter, 4, 0);
      tlp_buttons.Controls.Add(btn_schliessen, 5, 0);
      tlp_buttons.Dock = DockStyle.Fill;
      tlp_buttons.Location = new Point(10, 469);
      tlp_buttons.Margin = new Padding(0, 3, 0, 3);
      tlp_buttons.Name = "tlp_buttons";
      tlp_buttons.RowCount = 1;
      tlp_buttons.RowStyles.Add(new RowStyle());
      tlp_buttons.Size = new Size(764, 29);
      tlp_buttons.TabIndex = 4;
      // 
      // lbl_meldung
      // 
      lbl_meldung.AutoSize = true;
      lbl_meldung.BackColor = Color.White;
      lbl_meldung.Dock = DockStyle.Fill;
      lbl_meldung.Location = new Point(3, 3);
      lbl_meldung.Margin = new Padding(3);
      lbl_meldung.Name = "lbl_meldung";
      lbl_meldung.Size = new Size(35, 23);
      lbl_meldung.TabIndex = 0;
      lbl_meldung.Text = "label7";
      lbl_meldung.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // btn_suchen
      // 
      btn_suchen.AutoSize = true;
      btn_suchen.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      btn_suchen.Dock = DockStyle.Fill;
      btn_suchen.Location = new Point(384, 3);
      btn_suchen.MinimumSize = new Size(85, 0);
      btn_suchen.Name = "btn_suchen";
      btn_suchen.Size = new Size(85, 23);
      btn_suchen.TabIndex = 1;
      btn_suchen.Text = "Suchen";
      btn_suchen.UseVisualStyleBackColor = true;
      // 
      // btn_oeffnen
      // 
      btn_oeffnen.AutoSize = true;
      btn_oeffnen.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      btn_oeffnen.Dock = DockStyle.Fill;
      btn_oeffnen.Location = new Point(475, 3);
      btn_oeffnen.MinimumSize = new Size(85, 0);
      btn_oeffnen.Name = "btn_oeffnen";
      btn_oeffnen.Size = new Size(85, 23);
      btn_oeffnen.TabIndex = 2;
      btn_oeffnen.Text = "Öffnen";
      btn_oeffnen.UseVisualStyleBackColor = true;
      // 
      // btn_speichern_unter
      // 
      btn_speichern_unter.AutoSize = true;
      btn_speichern_unter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      btn_speichern_unter.Dock = DockStyle.Fill;
      btn_speichern_unter.Location = new Point(566, 3);
      btn_speichern_unter.MinimumSize = new Size(85, 0);
      btn_speichern_unter.Name = "btn_speichern_unter";
      btn_speichern_unter.Size = new Size(104, 23);
      btn_speichern_unter.TabIndex = 3;
      btn_speichern_unter.Text = "Speichern unter ...";
      btn_speichern_unter.UseVisualStyleBackColor = true;
      // 
      // btn_schliessen
      // 
      btn_schliessen.AutoSize = true;
      btn_schliessen.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      btn_schliessen.Dock = DockStyle.Fill;
      btn_schliessen.Location = new Point(676, 3);
      btn_schliessen.MinimumSize = new Size(85, 0);
      btn_schliessen.Name = "btn_schliessen";
      btn_schliessen.Size = new Size(85, 23);
      btn_schliessen.TabIndex = 4;
      btn_schliessen.Text = "Schliessen";
      btn_schliessen.UseVisualStyleBackColor = true;
      // 
      // frm_suche_02
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(784, 511);
      Controls.Add(tlp_main);
      MinimumSize = new Size(800, 550);
      Name = "frm_suche_02";
      SizeGripStyle = SizeGripStyle.Show;
      Text = "frm_suche";
      tlp_main.ResumeLayout(false);
      tlp_main.PerformLayout();
      tlp_checkboxen.ResumeLayout(false);
      tlp_checkboxen.PerformLayout();
      tlp_register_buttons.ResumeLayout(false);
      tlp_register_buttons.PerformLayout();
      tlp_suchkriterien.ResumeLayout(false);
      tlp_suchkriterien.PerformLayout();
      grp_suchkriterien_rechnung.ResumeLayout(false);
      grp_suchkriterien_rechnung.PerformLayout();
      tlp_suchkriterien_rechnung.ResumeLayout(false);
      tlp_suchkriterien_rechnung.PerformLayout();
      tlp_rechnungsdatum.ResumeLayout(false);
      tlp_rechnungsdatum.PerformLayout();
      grp_suchkriterien.ResumeLayout(false);
      grp_suchkriterien.PerformLayout();
      tlp_grp_suchkriterien.ResumeLayout(false);
      tlp_grp_suchkriterien.PerformLayout();
      tlp_button_filter_zurecksetzen.ResumeLayout(false);
      tlp_button_filter_zurecksetzen.PerformLayout();
      grb_dgv.ResumeLayout(false);
      grb_dgv.PerformLayout();
      tlp_dgv.ResumeLayout(false);
      tlp_dgv.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
      tlp_dgv_mehr_spalten.ResumeLayout(false);
      tlp_dgv_mehr_spalten.PerformLayout();
      tlp_buttons.ResumeLayout(false);
      tlp_buttons.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
