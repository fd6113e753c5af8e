using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenbeRel
{
    public partial class EvaluationsDlg
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblTrialVersion;
        private Label lblPurchaseInfo;
        private Button btnTry;
        private Button btnBuy;
        private Button btnSerial;
        private PictureBox pictureBox1;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(EvaluationsDlg));
            this.lblTrialVersion = new System.Windows.Forms.Label();
            this.lblPurchaseInfo = new System.Windows.Forms.Label();
            this.btnSerial = new System.Windows.Forms.Button();
            this.btnBuy = new System.Windows.Forms.Button();
            this.btnTry = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTrialVersion
            // 
            this.lblTrialVersion.AutoSize = true;
            this.lblTrialVersion.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrialVersion.Location = new System.Drawing.Point(22, 112);
            this.lblTrialVersion.Name = "label1";
            this.lblTrialVersion.Size = new System.Drawing.Size(133, 16);
            this.lblTrialVersion.TabIndex = 0;
            this.lblTrialVersion.Text = "The trial version of ";
            // 
            // lblPurchaseInfo
            // 
            this.lblPurchaseInfo.AutoSize = true;
            this.lblPurchaseInfo.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPurchaseInfo.Location = new System.Drawing.Point(22, 165);
            this.lblPurchaseInfo.Name = "label2";
            this.lblPurchaseInfo.Size = new System.Drawing.Size(538, 16);
            this.lblPurchaseInfo.TabIndex = 2;
            this.lblPurchaseInfo.Text = "If you are ready to purchase a license, simply click the \'Purchase\' button below." +
    "";
            // 
            // btnSerial
            // 
            this.btnSerial.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnSerial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSerial.Font = new System.Drawing.Font("Trebuchet MS", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSerial.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSerial.Location = new System.Drawing.Point(384, 202);
            this.btnSerial.Name = "btnExit";
            this.btnSerial.Size = new System.Drawing.Size(145, 39);
            this.btnSerial.TabIndex = 6;
            this.btnSerial.Text = "I have a Serial";
            this.btnSerial.UseVisualStyleBackColor = false;
            this.btnSerial.Click += new System.EventHandler(this.btnSerial_Click);
            // 
            // btnBuy
            // 
            this.btnBuy.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnBuy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBuy.Font = new System.Drawing.Font("Trebuchet MS", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBuy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBuy.Location = new System.Drawing.Point(249, 202);
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.Size = new System.Drawing.Size(129, 39);
            this.btnBuy.TabIndex = 5;
            this.btnBuy.Text = "Purchase";
            this.btnBuy.UseVisualStyleBackColor = false;
            this.btnBuy.Click += new System.EventHandler(this.btnBuy_Click);
            // 
            // btnTry
            // 
            this.btnTry.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnTry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTry.Font = new System.Drawing.Font("Trebuchet MS", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTry.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTry.Location = new System.Drawing.Point(62, 202);
            this.btnTry.Name = "btnTry";
            this.btnTry.Size = new System.Drawing.Size(179, 39);
            this.btnTry.TabIndex = 4;
            this.btnTry.Text = "Try It For Free";
            this.btnTry.UseVisualStyleBackColor = false;
            this.btnTry.Click += new System.EventHandler(this.btnTry_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(118, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(315, 83);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // EvaluationsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(581, 253);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnSerial);
            this.Controls.Add(this.btnBuy);
            this.Controls.Add(this.btnTry);
            this.Controls.Add(this.lblPurchaseInfo);
            this.Controls.Add(this.lblTrialVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EvaluationsDlg";
            this.Text = "Exipred Evaluation Notice";
            this.Load += new System.EventHandler(this.EvaluationsDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
