/*
 * A fixed dialog that shows the current service address from SysConfigInfo.StrSystemIP and, on OK,
 * saves the trimmed text to Config.js under SysConfigInfo.SysBasePath, updates
 * SysConfigInfo.ServiceIP and logs it. Cancel closes with DialogResult.Cancel and writes nothing.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace MelroVik
{
    /// <summary>
    /// 服务地址设置，保存到 Config.js
    /// </summary>
    public class IPConfig : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblIP;
        private System.Windows.Forms.TextBox txtIP;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public IPConfig()
        {
            InitializeComponent();
            txtIP.Text = SysConfigInfo.StrSystemIP;
        }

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
            this.lblIP = new System.Windows.Forms.Label();
            this.txtIP = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Location = new System.Drawing.Point(12, 20);
            this.lblIP.Name = "lblIP";
            this.lblIP.Text = "服务地址：";
            // 
            // txtIP
            // 
            this.txtIP.Location = new System.Drawing.Point(90, 16);
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(280, 21);
            this.txtIP.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(214, 52);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(295, 52);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            // 
            // IPConfig
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 90);
            this.Controls.Add(this.lblIP);
            this.Controls.Add(this.txtIP);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IPConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "服务地址设置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            //地址写入 Config.js（整体读取，不含换行）
            string ip = txtIP.Text.Trim();
            // WriteAllText replaces the whole file with just the address; an empty box writes an
            // empty file. If the write throws, ServiceIP is left unchanged and the dialog is not
            // closed.
            File.WriteAllText(SysConfigInfo.SysBasePath + "Config.js", ip);
            SysConfigInfo.ServiceIP = ip;
            SysConfigInfo.AddLog("IPConfig ServiceIP=" + ip);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
