namespace pelronor
{
    partial class frm_datenbank_suche
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.grb_suchkriterien = new System.Windows.Forms.GroupBox();
            this.tlp_kriterien = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_kriterium_02 = new System.Windows.Forms.Label();
            this.lbl_kriterium_03 = new System.Windows.Forms.Label();
            this.lbl_kriterium_04 = new System.Windows.Forms.Label();
            this.tb_kriterium_02 = new System.Windows.Forms.TextBox();
            this.tb_kriterium_03 = new System.Windows.Forms.TextBox();
            this.tb_kriterium_04 = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_suche_manuell = new System.Windows.Forms.CheckBox();
            this.cb_gross_klein_beachten = new System.Windows.Forms.CheckBox();
            this.cb_mehr_suchkriterien_abzeigen = new System.Windows.Forms.CheckBox();
            this.lbl_kriterium_06 = new System.Windows.Forms.Label();
            this.lbl_kriterium_07 = new System.Windows.Forms.Label();
            this.lbl_kriterium_08 = new System.Windows.Forms.Label();
            this.tb_kriterium_08 = new System.Windows.Forms.TextBox();
            this.tb_kriterium_07 = new System.Windows.Forms.TextBox();
            this.tb_kriterium_06 = new System.Windows.Forms.TextBox();
            this.lbl_kriterium_01 = new System.Windows.Forms.Label();
            this.lbl_kriterium_05 = new System.Windows.Forms.Label();
            this.tb_kriterium_01 = new System.Windows.Forms.TextBox();
            this.tb_kriterium_05 = new System.Windows.Forms.TextBox();
            this.grb_daten = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.uc_dgv = new ns_bits_controls.uc_dgv();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btn_schliessen = new System.Windows.Forms.Button();
            this.btn_uebernehmen = new System.Windows.Forms.Button();
            this.lbl_statuszeile = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.grb_suchkriterien.SuspendLayout();
            this.tlp_kriterien.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.grb_daten.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uc_dgv)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Controls.Add(this.grb_suchkriterien, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.grb_daten, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(784, 511);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // grb_suchkriterien
            // 
            this.grb_suchkriterien.AutoSize = true;
            this.grb_suchkriterien.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grb_suchkriterien.Controls.Add(this.tlp_kriterien);
            this.grb_suchkriterien.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grb_suchkriterien.Location = new System.Drawing.Point(13, 13);
            this.grb_suchkriterien.Name = "grb_suchkriterien";
            this.grb_suchkriterien.Size = new System.Drawing.Size(758, 152);
            this.grb_suchkriterien.TabIndex = 0;
            this.grb_suchkriterien.TabStop = false;
            this.grb_suchkriterien.Text = "Suchkriterien";
            // 
            // tlp_kriterien
            // 
            this.tlp_kriterien.AutoSize = true;
            this.tlp_kriterien.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_kriterien.ColumnCount = 4;
            this.tlp_kriterien.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_kriterien.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_kriterien.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_kriterien.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_kriterien.Controls.Add(this.lbl_kriterium_02, 0, 2);
            this.tlp_kriterien.Controls.Add(this.lbl_kriterium_03, 0, 3);
            this.tlp_kriterien.Controls.Add(this.lbl_kriterium_04, 0, 4);
            this.tlp_kriterien.Controls.Add(this.tb_kriterium_02, 1, 2);
            this.tlp_kriterien.Controls.Add(this.tb_kriterium_03, 1, 3);
            this.tlp_kriterien.Controls.Add(this.tb_kriterium_04, 1, 4);
            this.tlp_kriterien.Controls.Add(this.tableLayoutPanel5, 0, 0);
            this.tlp_kriterien.Controls.Add(this.lbl_kriterium_06, 2, 2);
            this.tlp_kriterien.Controls.Add(this.lbl_kriterium_07, 2, 3);
            this.tlp_kriterien.Controls.Add(this.lbl_kriterium_08, 2, 4);
            this.tlp_kriterien.Controls.Add(this.tb_kriterium_08, 3, 4);
            this.tlp_kriterien.Controls.Add(this.tb_kriterium_07, 3, 3);
            this.tlp_kriterien.Controls.Add(this.tb_kriterium_06, 3, 2);
            this.tlp_kriterien.Controls.Add(this.lbl_kriterium_01, 0, 1);
            this.tlp_kriterien.Controls.Add(this.lbl_kriterium_05, 2, 1);
            this.tlp_kriterien.Controls.Add(this.tb_kriterium_01, 1, 1);
            this.tlp_kriterien.Controls.Add(this.tb_kriterium_05, 3, 1);
            // Top, not Fill: Mono's GroupBox counts a filling child's bottom into its AutoSize height, so it grew with every layout and left the grid no height
            this.tlp_kriterien.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlp_kriterien.Location = new System.Drawing.Point(3, 16);
            this.tlp_kriterien.Name = "tlp_kriterien";
            this.tlp_kriterien.RowCount = 5;
            this.tlp_kriterien.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_kriterien.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_kriterien.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_kriterien.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_kriterien.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_kriterien.Size = new System.Drawing.Size(752, 133);
            this.tlp_kriterien.TabIndex = 0;
            // 
            // lbl_kriterium_02
            // 
            this.lbl_kriterium_02.AutoSize = true;
            this.lbl_kriterium_02.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_kriterium_02.Location = new System.Drawing.Point(3, 58);
            this.lbl_kriterium_02.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_kriterium_02.Name = "lbl_kriterium_02";
            this.lbl_kriterium_02.Size = new System.Drawing.Size(38, 20);
            this.lbl_kriterium_02.TabIndex = 0;
            this.lbl_kriterium_02.Text = "label 2";
            this.lbl_kriterium_02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_kriterium_03
            // 
            this.lbl_kriterium_03.AutoSize = true;
            this.lbl_kriterium_03.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_kriterium_03.Location = new System.Drawing.Point(3, 84);
            this.lbl_kriterium_03.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_kriterium_03.Name = "lbl_kriterium_03";
            this.lbl_kriterium_03.Size = new System.Drawing.Size(38, 20);
            this.lbl_kriterium_03.TabIndex = 1;
            this.lbl_kriterium_03.Text = "label 3";
            this.lbl_kriterium_03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_kriterium_04
            // 
            this.lbl_kriterium_04.AutoSize = true;
            this.lbl_kriterium_04.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_kriterium_04.Location = new System.Drawing.Point(3, 110);
            this.lbl_kriterium_04.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_kriterium_04.Name = "lbl_kriterium_04";
            this.lbl_kriterium_04.Size = new System.Drawing.Size(38, 20);
            this.lbl_kriterium_04.TabIndex = 2;
            this.lbl_kriterium_04.Text = "label 4";
            this.lbl_kriterium_04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tb_kriterium_02
            // 
            this.tb_kriterium_02.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_kriterium_02.Location = new System.Drawing.Point(47, 58);
            this.tb_kriterium_02.Name = "tb_kriterium_02";
            this.tb_kriterium_02.Size = new System.Drawing.Size(326, 20);
            this.tb_kriterium_02.TabIndex = 3;
            // 
            // tb_kriterium_03
            // 
            this.tb_kriterium_03.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_kriterium_03.Location = new System.Drawing.Point(47, 84);
            this.tb_kriterium_03.Name = "tb_kriterium_03";
            this.tb_kriterium_03.Size = new System.Drawing.Size(326, 20);
            this.tb_kriterium_03.TabIndex = 4;
            // 
            // tb_kriterium_04
            // 
            this.tb_kriterium_04.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_kriterium_04.Location = new System.Drawing.Point(47, 110);
            this.tb_kriterium_04.Name = "tb_kriterium_04";
            this.tb_kriterium_04.Size = new System.Drawing.Size(326, 20);
            this.tb_kriterium_04.TabIndex = 5;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.ColumnCount = 4;
            this.tlp_kriterien.SetColumnSpan(this.tableLayoutPanel5, 4);
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.cb_suche_manuell, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.cb_gross_klein_beachten, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.cb_mehr_suchkriterien_abzeigen, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.Size = new System.Drawing.Size(746, 23);
            this.tableLayoutPanel5.TabIndex = 6;
            // 
            // cb_suche_manuell
            // 
            this.cb_suche_manuell.AutoSize = true;
            this.cb_suche_manuell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_suche_manuell.Location = new System.Drawing.Point(170, 3);
            this.cb_suche_manuell.Name = "cb_suche_manuell";
            this.cb_suche_manuell.Size = new System.Drawing.Size(146, 17);
            this.cb_suche_manuell.TabIndex = 0;
            this.cb_suche_manuell.Text = "Suche manuell ausführen";
            this.cb_suche_manuell.UseVisualStyleBackColor = true;
            // 
            // cb_gross_klein_beachten
            // 
            this.cb_gross_klein_beachten.AutoSize = true;
            this.cb_gross_klein_beachten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_gross_klein_beachten.Location = new System.Drawing.Point(322, 3);
            this.cb_gross_klein_beachten.Name = "cb_gross_klein_beachten";
            this.cb_gross_klein_beachten.Size = new System.Drawing.Size(180, 17);
            this.cb_gross_klein_beachten.TabIndex = 1;
            this.cb_gross_klein_beachten.Text = "Groß-/Kleinschreibung beachten";
            this.cb_gross_klein_beachten.UseVisualStyleBackColor = true;
            // 
            // cb_mehr_suchkriterien_abzeigen
            // 
            this.cb_mehr_suchkriterien_abzeigen.AutoSize = true;
            this.cb_mehr_suchkriterien_abzeigen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_mehr_suchkriterien_abzeigen.Location = new System.Drawing.Point(3, 3);
            this.cb_mehr_suchkriterien_abzeigen.Name = "cb_mehr_suchkriterien_abzeigen";
            this.cb_mehr_suchkriterien_abzeigen.Size = new System.Drawing.Size(161, 17);
            this.cb_mehr_suchkriterien_abzeigen.TabIndex = 2;
            this.cb_mehr_suchkriterien_abzeigen.Text = "Mehr Suchkriterien anzeigen";
            this.cb_mehr_suchkriterien_abzeigen.UseVisualStyleBackColor = true;
            // 
            // lbl_kriterium_06
            // 
            this.lbl_kriterium_06.AutoSize = true;
            this.lbl_kriterium_06.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_kriterium_06.Location = new System.Drawing.Point(379, 58);
            this.lbl_kriterium_06.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_kriterium_06.Name = "lbl_kriterium_06";
            this.lbl_kriterium_06.Size = new System.Drawing.Size(38, 20);
            this.lbl_kriterium_06.TabIndex = 7;
            this.lbl_kriterium_06.Text = "label 6";
            this.lbl_kriterium_06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_kriterium_07
            // 
            this.lbl_kriterium_07.AutoSize = true;
            this.lbl_kriterium_07.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_kriterium_07.Location = new System.Drawing.Point(379, 84);
            this.lbl_kriterium_07.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_kriterium_07.Name = "lbl_kriterium_07";
            this.lbl_kriterium_07.Size = new System.Drawing.Size(38, 20);
            this.lbl_kriterium_07.TabIndex = 8;
            this.lbl_kriterium_07.Text = "label 7";
            this.lbl_kriterium_07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_kriterium_08
            // 
            this.lbl_kriterium_08.AutoSize = true;
            this.lbl_kriterium_08.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_kriterium_08.Location = new System.Drawing.Point(379, 110);
            this.lbl_kriterium_08.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_kriterium_08.Name = "lbl_kriterium_08";
            this.lbl_kriterium_08.Size = new System.Drawing.Size(38, 20);
            this.lbl_kriterium_08.TabIndex = 9;
            this.lbl_kriterium_08.Text = "label 8";
            this.lbl_kriterium_08.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tb_kriterium_08
            // 
            this.tb_kriterium_08.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_kriterium_08.Location = new System.Drawing.Point(423, 110);
            this.tb_kriterium_08.Name = "tb_kriterium_08";
            this.tb_kriterium_08.Size = new System.Drawing.Size(326, 20);
            this.tb_kriterium_08.TabIndex = 12;
            // 
            // tb_kriterium_07
            // 
            this.tb_kriterium_07.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_kriterium_07.Location = new System.Drawing.Point(423, 84);
            this.tb_kriterium_07.Name = "tb_kriterium_07";
            this.tb_kriterium_07.Size = new System.Drawing.Size(326, 20);
            this.tb_kriterium_07.TabIndex = 11;
            // 
            // tb_kriterium_06
            // 
            this.tb_kriterium_06.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_kriterium_06.Location = new System.Drawing.Point(423, 58);
            this.tb_kriterium_06.Name = "tb_kriterium_06";
            this.tb_kriterium_06.Size = new System.Drawing.Size(326, 20);
            this.tb_kriterium_06.TabIndex = 10;
            // 
            // lbl_kriterium_01
            // 
            this.lbl_kriterium_01.AutoSize = true;
            this.lbl_kriterium_01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_kriterium_01.Location = new System.Drawing.Point(3, 32);
            this.lbl_kriterium_01.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_kriterium_01.Name = "lbl_kriterium_01";
            this.lbl_kriterium_01.Size = new System.Drawing.Size(38, 20);
            this.lbl_kriterium_01.TabIndex = 13;
            this.lbl_kriterium_01.Text = "label 1";
            this.lbl_kriterium_01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_kriterium_05
            // 
            this.lbl_kriterium_05.AutoSize = true;
            this.lbl_kriterium_05.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_kriterium_05.Location = new System.Drawing.Point(379, 32);
            this.lbl_kriterium_05.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_kriterium_05.Name = "lbl_kriterium_05";
            this.lbl_kriterium_05.Size = new System.Drawing.Size(38, 20);
            this.lbl_kriterium_05.TabIndex = 14;
            this.lbl_kriterium_05.Text = "label 5";
            this.lbl_kriterium_05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tb_kriterium_01
            // 
            this.tb_kriterium_01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_kriterium_01.Location = new System.Drawing.Point(47, 32);
            this.tb_kriterium_01.Name = "tb_kriterium_01";
            this.tb_kriterium_01.Size = new System.Drawing.Size(326, 20);
            this.tb_kriterium_01.TabIndex = 15;
            // 
            // tb_kriterium_05
            // 
            this.tb_kriterium_05.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_kriterium_05.Location = new System.Drawing.Point(423, 32);
            this.tb_kriterium_05.Name = "tb_kriterium_05";
            this.tb_kriterium_05.Size = new System.Drawing.Size(326, 20);
            this.tb_kriterium_05.TabIndex = 16;
            // 
            // grb_daten
            // 
            this.grb_daten.AutoSize = true;
            this.grb_daten.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grb_daten.Controls.Add(this.tableLayoutPanel3);
            this.grb_daten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grb_daten.Location = new System.Drawing.Point(13, 171);
            this.grb_daten.Name = "grb_daten";
            this.grb_daten.Size = new System.Drawing.Size(758, 292);
            this.grb_daten.TabIndex = 1;
            this.grb_daten.TabStop = false;
            this.grb_daten.Text = "Daten";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.uc_dgv, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(752, 273);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // uc_dgv
            // 
            this.uc_dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.uc_dgv.DefaultCellStyle = dataGridViewCellStyle1;
            this.uc_dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_dgv.Location = new System.Drawing.Point(3, 3);
            this.uc_dgv.Name = "uc_dgv";
            this.uc_dgv.p_dgv_daten_einfrieren = false;
            this.uc_dgv.p_schrift_farbe = System.Drawing.SystemColors.ControlText;
            this.uc_dgv.p_spalten_ausgeblendet = false;
            this.uc_dgv.p_spalten_reihenfolge_geaendert = false;
            this.uc_dgv.p_strift = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uc_dgv.Size = new System.Drawing.Size(746, 267);
            this.uc_dgv.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.btn_schliessen, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.btn_uebernehmen, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.lbl_statuszeile, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(13, 469);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(758, 29);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // btn_schliessen
            // 
            this.btn_schliessen.AutoSize = true;
            this.btn_schliessen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_schliessen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_schliessen.Location = new System.Drawing.Point(670, 3);
            this.btn_schliessen.MinimumSize = new System.Drawing.Size(85, 0);
            this.btn_schliessen.Name = "btn_schliessen";
            this.btn_schliessen.Size = new System.Drawing.Size(85, 23);
            this.btn_schliessen.TabIndex = 0;
            this.btn_schliessen.Text = "Schliessen";
            this.btn_schliessen.UseVisualStyleBackColor = true;
            // 
            // btn_uebernehmen
            // 
            this.btn_uebernehmen.AutoSize = true;
            this.btn_uebernehmen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_uebernehmen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_uebernehmen.Location = new System.Drawing.Point(579, 3);
            this.btn_uebernehmen.MinimumSize = new System.Drawing.Size(85, 0);
            this.btn_uebernehmen.Name = "btn_uebernehmen";
            this.btn_uebernehmen.Size = new System.Drawing.Size(85, 23);
            this.btn_uebernehmen.TabIndex = 1;
            this.btn_uebernehmen.Text = "Übernehmen";
            this.btn_uebernehmen.UseVisualStyleBackColor = true;
            // 
            // lbl_statuszeile
            // 
            this.lbl_statuszeile.AutoSize = true;
            this.lbl_statuszeile.BackColor = System.Drawing.Color.White;
            this.lbl_statuszeile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_statuszeile.Location = new System.Drawing.Point(8, 3);
            this.lbl_statuszeile.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_statuszeile.Name = "lbl_statuszeile";
            this.lbl_statuszeile.Size = new System.Drawing.Size(35, 23);
            this.lbl_statuszeile.TabIndex = 2;
            this.lbl_statuszeile.Text = "label1";
            this.lbl_statuszeile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frm_datenbank_suche
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 511);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(800, 550);
            this.Name = "frm_datenbank_suche";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "frm_datenbank_suche";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.grb_suchkriterien.ResumeLayout(false);
            this.grb_suchkriterien.PerformLayout();
            this.tlp_kriterien.ResumeLayout(false);
            this.tlp_kriterien.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.grb_daten.ResumeLayout(false);
            this.grb_daten.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uc_dgv)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox grb_suchkriterien;
        private System.Windows.Forms.GroupBox grb_daten;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button btn_schliessen;
        private System.Windows.Forms.TableLayoutPanel tlp_kriterien;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label lbl_kriterium_02;
        private System.Windows.Forms.Label lbl_kriterium_03;
        private System.Windows.Forms.Label lbl_kriterium_04;
        private System.Windows.Forms.TextBox tb_kriterium_02;
        private System.Windows.Forms.TextBox tb_kriterium_03;
        private System.Windows.Forms.TextBox tb_kriterium_04;
        private System.Windows.Forms.Button btn_uebernehmen;
        private ns_bits_controls.uc_dgv uc_dgv;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.CheckBox cb_suche_manuell;
        private System.Windows.Forms.CheckBox cb_gross_klein_beachten;
        private System.Windows.Forms.Label lbl_statuszeile;
        private System.Windows.Forms.Label lbl_kriterium_06;
        private System.Windows.Forms.Label lbl_kriterium_07;
        private System.Windows.Forms.Label lbl_kriterium_08;
        private System.Windows.Forms.TextBox tb_kriterium_06;
        private System.Windows.Forms.TextBox tb_kriterium_07;
        private System.Windows.Forms.TextBox tb_kriterium_08;
        private System.Windows.Forms.CheckBox cb_mehr_suchkriterien_abzeigen;
        private System.Windows.Forms.Label lbl_kriterium_01;
        private System.Windows.Forms.Label lbl_kriterium_05;
        private System.Windows.Forms.TextBox tb_kriterium_01;
        private System.Windows.Forms.TextBox tb_kriterium_05;
    }
}
