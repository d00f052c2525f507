using System.Windows.Forms;

namespace pelronor
{
    partial class frm_msgbox_simple_tlp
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.btn_ok = new System.Windows.Forms.Button();
            this.tlp_tlp_container = new System.Windows.Forms.TableLayoutPanel();
            this.tlp_text = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_tabelle_ueberschrift = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tlp_tlp_container.SuspendLayout();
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
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.tlp_tlp_container, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lbl_tabelle_ueberschrift, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(127, 98);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Controls.Add(this.btn_ok, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(10, 59);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(107, 29);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // btn_ok
            // 
            this.btn_ok.AutoSize = true;
            this.btn_ok.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_ok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_ok.Location = new System.Drawing.Point(19, 3);
            this.btn_ok.MinimumSize = new System.Drawing.Size(85, 0);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(85, 23);
            this.btn_ok.TabIndex = 0;
            this.btn_ok.Text = "Ok";
            this.btn_ok.UseVisualStyleBackColor = true;
            // 
            // tlp_tlp_container
            // 
            this.tlp_tlp_container.AutoSize = true;
            this.tlp_tlp_container.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_tlp_container.BackColor = System.Drawing.Color.White;
            this.tlp_tlp_container.ColumnCount = 1;
            this.tlp_tlp_container.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_tlp_container.Controls.Add(this.tlp_text, 0, 0);
            this.tlp_tlp_container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_tlp_container.Location = new System.Drawing.Point(13, 28);
            this.tlp_tlp_container.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tlp_tlp_container.Name = "tlp_tlp_container";
            this.tlp_tlp_container.RowCount = 1;
            this.tlp_tlp_container.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_tlp_container.Size = new System.Drawing.Size(101, 28);
            this.tlp_tlp_container.TabIndex = 2;
            // 
            // tlp_text
            // 
            this.tlp_text.AutoSize = true;
            this.tlp_text.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_text.ColumnCount = 1;
            this.tlp_text.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_text.Location = new System.Drawing.Point(3, 3);
            this.tlp_text.MinimumSize = new System.Drawing.Size(20, 20);
            this.tlp_text.Name = "tlp_text";
            this.tlp_text.RowCount = 1;
            this.tlp_text.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_text.Size = new System.Drawing.Size(20, 20);
            this.tlp_text.TabIndex = 0;
            // 
            // lbl_tabelle_ueberschrift
            // 
            this.lbl_tabelle_ueberschrift.AutoSize = true;
            this.lbl_tabelle_ueberschrift.BackColor = System.Drawing.Color.White;
            this.lbl_tabelle_ueberschrift.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_tabelle_ueberschrift.Location = new System.Drawing.Point(13, 11);
            this.lbl_tabelle_ueberschrift.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lbl_tabelle_ueberschrift.Name = "lbl_tabelle_ueberschrift";
            this.lbl_tabelle_ueberschrift.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.lbl_tabelle_ueberschrift.Size = new System.Drawing.Size(101, 17);
            this.lbl_tabelle_ueberschrift.TabIndex = 3;
            this.lbl_tabelle_ueberschrift.Text = "label1";
            this.lbl_tabelle_ueberschrift.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frm_msgbox_simple_tlp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(127, 98);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(140, 130);
            this.Name = "frm_msgbox_simple_tlp";
            this.Text = "frm_msgbox_simple_dgv";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tlp_tlp_container.ResumeLayout(false);
            this.tlp_tlp_container.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tlp_text;
        private TableLayoutPanel tableLayoutPanel3;
        private Button btn_ok;
        private TableLayoutPanel tlp_tlp_container;
        private Label lbl_tabelle_ueberschrift;
    }
}
