namespace pelronor
{
    partial class frm_enthaltene_dateien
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

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tlp_buttons;
        private System.Windows.Forms.DataGridView dgv_dateien;
        private System.Windows.Forms.Button btn_speichern;
        private System.Windows.Forms.Button btn_schliessen;

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tlp_buttons = new System.Windows.Forms.TableLayoutPanel();
            this.dgv_dateien = new System.Windows.Forms.DataGridView();
            this.btn_speichern = new System.Windows.Forms.Button();
            this.btn_schliessen = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.tlp_buttons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_dateien)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Controls.Add(this.dgv_dateien, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tlp_buttons, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(484, 261);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // dgv_dateien
            // 
            this.dgv_dateien.AllowUserToAddRows = false;
            this.dgv_dateien.AllowUserToDeleteRows = false;
            this.dgv_dateien.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_dateien.BackgroundColor = System.Drawing.Color.White;
            this.dgv_dateien.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_dateien.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_dateien.Location = new System.Drawing.Point(13, 13);
            this.dgv_dateien.MultiSelect = false;
            this.dgv_dateien.Name = "dgv_dateien";
            this.dgv_dateien.ReadOnly = true;
            this.dgv_dateien.RowHeadersVisible = false;
            this.dgv_dateien.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_dateien.Size = new System.Drawing.Size(458, 199);
            this.dgv_dateien.TabIndex = 0;
            // 
            // tlp_buttons
            // 
            this.tlp_buttons.AutoSize = true;
            this.tlp_buttons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_buttons.ColumnCount = 3;
            this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_buttons.Controls.Add(this.btn_speichern, 1, 0);
            this.tlp_buttons.Controls.Add(this.btn_schliessen, 2, 0);
            this.tlp_buttons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_buttons.Location = new System.Drawing.Point(13, 218);
            this.tlp_buttons.Name = "tlp_buttons";
            this.tlp_buttons.RowCount = 1;
            this.tlp_buttons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_buttons.Size = new System.Drawing.Size(458, 29);
            this.tlp_buttons.TabIndex = 1;
            // 
            // btn_speichern
            // 
            this.btn_speichern.AutoSize = true;
            this.btn_speichern.Name = "btn_speichern";
            this.btn_speichern.Size = new System.Drawing.Size(100, 23);
            this.btn_speichern.TabIndex = 0;
            this.btn_speichern.Text = "Speichern ...";
            this.btn_speichern.UseVisualStyleBackColor = true;
            // 
            // btn_schliessen
            // 
            this.btn_schliessen.AutoSize = true;
            this.btn_schliessen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_schliessen.Name = "btn_schliessen";
            this.btn_schliessen.Size = new System.Drawing.Size(100, 23);
            this.btn_schliessen.TabIndex = 1;
            this.btn_schliessen.Text = "Schliessen";
            this.btn_schliessen.UseVisualStyleBackColor = true;
            // 
            // frm_enthaltene_dateien
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_schliessen;
            this.ClientSize = new System.Drawing.Size(484, 261);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "frm_enthaltene_dateien";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Enthaltene Dateien";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tlp_buttons.ResumeLayout(false);
            this.tlp_buttons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_dateien)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
