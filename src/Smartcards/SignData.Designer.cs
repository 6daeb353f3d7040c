namespace Lanlefen.Plugin.Smartcards
{
    partial class SignData
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lblSignMessage = new System.Windows.Forms.Label();
            this.txtDataToSign = new System.Windows.Forms.TextBox();
            this.chkSearchAllFolders = new System.Windows.Forms.CheckBox();
            this.btnSign = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSignMessage
            // 
            this.lblSignMessage.AutoSize = true;
            this.lblSignMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSignMessage.Location = new System.Drawing.Point(18, 10);
            this.lblSignMessage.Name = "lblSignMessage";
            this.lblSignMessage.Size = new System.Drawing.Size(390, 16);
            this.lblSignMessage.TabIndex = 0;
            this.lblSignMessage.Text = "Check the data below, then click \"Sign\" to sign it with your smart card.";
            // 
            // txtDataToSign
            // 
            this.txtDataToSign.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDataToSign.Location = new System.Drawing.Point(21, 36);
            this.txtDataToSign.Multiline = true;
            this.txtDataToSign.Name = "txtDataToSign";
            this.txtDataToSign.ReadOnly = true;
            this.txtDataToSign.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDataToSign.Size = new System.Drawing.Size(560, 250);
            this.txtDataToSign.TabIndex = 1;
            // 
            // chkSearchAllFolders
            // 
            this.chkSearchAllFolders.AutoSize = true;
            this.chkSearchAllFolders.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSearchAllFolders.Location = new System.Drawing.Point(21, 304);
            this.chkSearchAllFolders.Name = "chkSearchAllFolders";
            this.chkSearchAllFolders.Size = new System.Drawing.Size(132, 20);
            this.chkSearchAllFolders.TabIndex = 2;
            this.chkSearchAllFolders.Text = "Search all folders";
            this.chkSearchAllFolders.UseVisualStyleBackColor = true;
            // 
            // btnSign
            // 
            this.btnSign.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSign.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(80, 140, 252);
            this.btnSign.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSign.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSign.Location = new System.Drawing.Point(395, 296);
            this.btnSign.Name = "btnSign";
            this.btnSign.Size = new System.Drawing.Size(91, 34);
            this.btnSign.TabIndex = 3;
            this.btnSign.Text = "Sign";
            this.btnSign.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(80, 140, 252);
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(496, 296);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 34);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SignData
            // 
            this.AcceptButton = this.btnSign;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(602, 345);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSign);
            this.Controls.Add(this.chkSearchAllFolders);
            this.Controls.Add(this.txtDataToSign);
            this.Controls.Add(this.lblSignMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SignData";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "lanlefen Sign Data";
            this.Load += new System.EventHandler(this.SignData_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblSignMessage;
        private System.Windows.Forms.TextBox txtDataToSign;
        private System.Windows.Forms.CheckBox chkSearchAllFolders;
        private System.Windows.Forms.Button btnSign;
        private System.Windows.Forms.Button btnCancel;
    }
}
