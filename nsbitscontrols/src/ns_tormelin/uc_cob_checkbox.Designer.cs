using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ns_tormelin
{
    partial class uc_cob_checkbox
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.uc_btn_liste_oeffnen = new Button();
            this.uc_textbox = new TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.uc_btn_liste_oeffnen, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.uc_textbox, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(45, 17);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // uc_btn_liste_oeffnen
            // 
            this.uc_btn_liste_oeffnen.AutoSize = true;
            this.uc_btn_liste_oeffnen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_btn_liste_oeffnen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_btn_liste_oeffnen.FlatAppearance.BorderSize = 0;
            this.uc_btn_liste_oeffnen.Image = global::ns_bits_controls.Properties.Resources.pfeil_runter_11x11_png;
            this.uc_btn_liste_oeffnen.Location = new System.Drawing.Point(28, 0);
            this.uc_btn_liste_oeffnen.Margin = new Padding(0);
            this.uc_btn_liste_oeffnen.Name = "uc_btn_liste_oeffnen";
            this.tableLayoutPanel1.SetRowSpan(this.uc_btn_liste_oeffnen, 3);
            this.uc_btn_liste_oeffnen.Size = new System.Drawing.Size(17, 17);
            this.uc_btn_liste_oeffnen.TabIndex = 0;
            this.uc_btn_liste_oeffnen.UseVisualStyleBackColor = true;
            // 
            // uc_textbox
            // 
            this.uc_textbox.BackColor = System.Drawing.Color.White;
            this.uc_textbox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uc_textbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_textbox.Location = new System.Drawing.Point(3, 2);
            this.uc_textbox.Margin = new Padding(0);
            this.uc_textbox.Name = "uc_textbox";
            this.uc_textbox.Size = new System.Drawing.Size(25, 13);
            this.uc_textbox.TabIndex = 1;
            this.uc_textbox.WordWrap = false;
            // 
            // uc_combox_checkbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new Padding(0);
            this.Name = "uc_combox_checkbox";
            this.Size = new System.Drawing.Size(45, 17);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TableLayoutPanel tableLayoutPanel1;
        private Button uc_btn_liste_oeffnen;
        public TextBox uc_textbox ;
    }
}
