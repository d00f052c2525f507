namespace pelronor
{
    internal partial class frm_bedienung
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbo_rechnungen = new System.Windows.Forms.ListBox();
            this.lbl_geladene_xml_dateien = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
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
            this.tableLayoutPanel1.Controls.Add(this.lbo_rechnungen, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lbl_geladene_xml_dateien, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(384, 211);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lbo_rechnungen
            // 
            this.lbo_rechnungen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbo_rechnungen.FormattingEnabled = true;
            this.lbo_rechnungen.HorizontalScrollbar = true;
            this.lbo_rechnungen.IntegralHeight = false;
            this.lbo_rechnungen.Location = new System.Drawing.Point(13, 32);
            this.lbo_rechnungen.Name = "lbo_rechnungen";
            this.lbo_rechnungen.Size = new System.Drawing.Size(358, 166);
            this.lbo_rechnungen.TabIndex = 3;
            // 
            // lbl_geladene_xml_dateien
            // 
            this.lbl_geladene_xml_dateien.AutoSize = true;
            this.lbl_geladene_xml_dateien.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_geladene_xml_dateien.Location = new System.Drawing.Point(13, 13);
            this.lbl_geladene_xml_dateien.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_geladene_xml_dateien.Name = "lbl_geladene_xml_dateien";
            this.lbl_geladene_xml_dateien.Size = new System.Drawing.Size(358, 13);
            this.lbl_geladene_xml_dateien.TabIndex = 5;
            this.lbl_geladene_xml_dateien.Text = "Geladene E-Rechnungen";
            // 
            // frm_bedienung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 211);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(400, 250);
            this.Name = "frm_bedienung";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "frm_bedienung";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ListBox lbo_rechnungen;
        private System.Windows.Forms.Label lbl_geladene_xml_dateien;

        #endregion
    }

}
