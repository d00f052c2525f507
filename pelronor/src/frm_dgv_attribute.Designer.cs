/*
 * Builds the window's layout. An outer table with 10-pixel margins places the add and remove
 * buttons to the left of the grid, and the grid takes all spare height and width. Übernehmen and
 * Schliessen sit right-aligned below the grid. Dispose releases the components container before
 * disposing the base form.
 */
using System.Windows.Forms;
using ns_bits_controls;


namespace pelronor {
    partial class frm_dgv_attribute {
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button btn_hinzufuegen;
        private System.Windows.Forms.Button btn_entfernen;
        private uc_dgv uc_dgv;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button btn_schliessen;
        private System.Windows.Forms.Button btn_uebernehmen;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btn_hinzufuegen = new System.Windows.Forms.Button();
            this.btn_entfernen = new System.Windows.Forms.Button();
            this.uc_dgv = new ns_bits_controls.uc_dgv();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.btn_schliessen = new System.Windows.Forms.Button();
            this.btn_uebernehmen = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uc_dgv)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.uc_dgv, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 2, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(489, 237);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.btn_hinzufuegen, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btn_entfernen, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(13, 13);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(32, 171);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // btn_hinzufuegen
            // 
            this.btn_hinzufuegen.AutoSize = true;
            this.btn_hinzufuegen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_hinzufuegen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_hinzufuegen.Image = global::pelronor.Properties.Resources.plus_24x24_transparent_png;
            this.btn_hinzufuegen.Location = new System.Drawing.Point(1, 1);
            this.btn_hinzufuegen.Margin = new System.Windows.Forms.Padding(1);
            this.btn_hinzufuegen.Name = "btn_hinzufuegen";
            this.btn_hinzufuegen.Size = new System.Drawing.Size(30, 30);
            this.btn_hinzufuegen.TabIndex = 0;
            this.btn_hinzufuegen.UseVisualStyleBackColor = true;
            // 
            // btn_entfernen
            // 
            this.btn_entfernen.AutoSize = true;
            this.btn_entfernen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_entfernen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_entfernen.Image = global::pelronor.Properties.Resources.minus_24x24_transparent_png;
            this.btn_entfernen.Location = new System.Drawing.Point(1, 33);
            this.btn_entfernen.Margin = new System.Windows.Forms.Padding(1);
            this.btn_entfernen.Name = "btn_entfernen";
            this.btn_entfernen.Size = new System.Drawing.Size(30, 30);
            this.btn_entfernen.TabIndex = 1;
            this.btn_entfernen.UseVisualStyleBackColor = true;
            // 
            // uc_dgv
            // 
            this.uc_dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.uc_dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_dgv.Location = new System.Drawing.Point(51, 13);
            this.uc_dgv.Name = "uc_dgv";
            this.uc_dgv.p_dgv_daten_einfrieren = false;
            this.uc_dgv.p_spalten_ausgeblendet = false;
            this.uc_dgv.p_spalten_reihenfolge_geaendert = false;
            this.uc_dgv.Size = new System.Drawing.Size(425, 171);
            this.uc_dgv.TabIndex = 1;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.btn_schliessen, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.btn_uebernehmen, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(51, 195);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(425, 29);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // btn_schliessen
            // 
            this.btn_schliessen.AutoSize = true;
            this.btn_schliessen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_schliessen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_schliessen.Location = new System.Drawing.Point(337, 3);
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
            this.btn_uebernehmen.Location = new System.Drawing.Point(246, 3);
            this.btn_uebernehmen.MinimumSize = new System.Drawing.Size(85, 0);
            this.btn_uebernehmen.Name = "btn_uebernehmen";
            this.btn_uebernehmen.Size = new System.Drawing.Size(85, 23);
            this.btn_uebernehmen.TabIndex = 1;
            this.btn_uebernehmen.Text = "Übernehmen";
            this.btn_uebernehmen.UseVisualStyleBackColor = true;
            // 
            // frm_dgv_attribute
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 237);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "frm_dgv_attribute";
            this.Text = "frm_dgv_attribute";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uc_dgv)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
