namespace pelronor
{
    partial class frm_dgv_simple
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlp_aussen = new System.Windows.Forms.TableLayoutPanel();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.tlp_buttons = new System.Windows.Forms.TableLayoutPanel();
            this.btn_schliessen = new System.Windows.Forms.Button();
            this.tlp_aussen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.tlp_buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_aussen
            // 
            this.tlp_aussen.ColumnCount = 1;
            this.tlp_aussen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_aussen.Controls.Add(this.dgv, 0, 0);
            this.tlp_aussen.Controls.Add(this.tlp_buttons, 0, 1);
            this.tlp_aussen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_aussen.Location = new System.Drawing.Point(0, 0);
            this.tlp_aussen.Name = "tlp_aussen";
            this.tlp_aussen.Padding = new System.Windows.Forms.Padding(10);
            this.tlp_aussen.RowCount = 2;
            this.tlp_aussen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_aussen.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_aussen.Size = new System.Drawing.Size(600, 400);
            this.tlp_aussen.TabIndex = 0;
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgv.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            this.dgv.RowHeadersVisible = false;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.TabIndex = 0;
            // 
            // tlp_buttons
            // 
            this.tlp_buttons.AutoSize = true;
            this.tlp_buttons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_buttons.ColumnCount = 2;
            this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_buttons.Controls.Add(this.btn_schliessen, 1, 0);
            this.tlp_buttons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_buttons.Name = "tlp_buttons";
            this.tlp_buttons.RowCount = 1;
            this.tlp_buttons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_buttons.TabIndex = 1;
            // 
            // btn_schliessen
            // 
            this.btn_schliessen.Name = "btn_schliessen";
            this.btn_schliessen.Size = new System.Drawing.Size(90, 25);
            this.btn_schliessen.TabIndex = 0;
            this.btn_schliessen.Text = "Schließen";
            this.btn_schliessen.UseVisualStyleBackColor = true;
            // 
            // frm_dgv_simple
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_schliessen;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.tlp_aussen);
            this.Name = "frm_dgv_simple";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.tlp_aussen.ResumeLayout(false);
            this.tlp_aussen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.tlp_buttons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlp_aussen;
        internal System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.TableLayoutPanel tlp_buttons;
        internal System.Windows.Forms.Button btn_schliessen;
    }
}
