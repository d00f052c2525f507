using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ns_bits_controls
{
    partial class uc_cob_liste
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            uc_btn_liste_oeffnen = new System.Windows.Forms.Button();
            uc_textbox = new System.Windows.Forms.TextBox();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.Controls.Add(uc_btn_liste_oeffnen, 2, 0);
            tableLayoutPanel1.Controls.Add(uc_textbox, 1, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.Size = new System.Drawing.Size(45, 17);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // uc_btn_liste_oeffnen
            // 
            uc_btn_liste_oeffnen.AutoSize = true;
            uc_btn_liste_oeffnen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            uc_btn_liste_oeffnen.Dock = System.Windows.Forms.DockStyle.Fill;
            uc_btn_liste_oeffnen.FlatAppearance.BorderSize = 0;
            uc_btn_liste_oeffnen.Image = Properties.Resources.pfeil_runter_11x11_png;
            uc_btn_liste_oeffnen.Margin = new System.Windows.Forms.Padding(0);
            uc_btn_liste_oeffnen.Name = "uc_btn_liste_oeffnen";
            tableLayoutPanel1.SetRowSpan(uc_btn_liste_oeffnen, 3);
            uc_btn_liste_oeffnen.TabIndex = 0;
            uc_btn_liste_oeffnen.UseVisualStyleBackColor = true;
            // 
            // uc_textbox
            // 
            uc_textbox.BackColor = System.Drawing.Color.White;
            uc_textbox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            uc_textbox.Dock = System.Windows.Forms.DockStyle.Fill;
            uc_textbox.Location = new System.Drawing.Point(3, 43);
            uc_textbox.Margin = new System.Windows.Forms.Padding(0);
            uc_textbox.Name = "uc_textbox";
            uc_textbox.TabIndex = 1;
            uc_textbox.WordWrap = false;
            // 
            // uc_cob_liste
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Controls.Add(tableLayoutPanel1);
            DoubleBuffered = true;
            Name = "uc_cob_liste";
            Size = new System.Drawing.Size(45, 17);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
