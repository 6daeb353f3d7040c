namespace Lanlefen.Plugin.RestrictedFileBrowser
{
    partial class FileBrowserTreeView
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileBrowserTreeView));
            this.folderStructure = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblFileUploadMessage = new System.Windows.Forms.Label();
            this.btnUploadFile = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.uploadProgress = new System.Windows.Forms.Panel();
            this.lblFilename = new System.Windows.Forms.Label();
            this.lblFileUploadProgress = new System.Windows.Forms.Label();
            this.lblSortMessage = new System.Windows.Forms.Label();
            this.uploadProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // folderStructure
            // 
            this.folderStructure.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.folderStructure.ImageIndex = 0;
            this.folderStructure.ImageList = this.imageList1;
            this.folderStructure.Location = new System.Drawing.Point(21, 60);
            this.folderStructure.Name = "folderStructure";
            this.folderStructure.SelectedImageIndex = 0;
            this.folderStructure.Size = new System.Drawing.Size(866, 412);
            this.folderStructure.TabIndex = 0;
            this.folderStructure.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.folderStructure_AfterCollapse);
            this.folderStructure.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.folderStructure_AfterExpand);
            this.folderStructure.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.folderStructure_AfterSelect);
            this.folderStructure.DoubleClick += new System.EventHandler(this.folderStructure_DoubleClick);
            this.folderStructure.MouseClick += new System.Windows.Forms.MouseEventHandler(this.folderStructure_MouseClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "file16.png");
            this.imageList1.Images.SetKeyName(1, "folder16.png");
            this.imageList1.Images.SetKeyName(2, "folderClosed16.png");
            this.imageList1.Images.SetKeyName(3, "BlankImage.png");
            // 
            // lblFileUploadMessage
            // 
            this.lblFileUploadMessage.AutoSize = true;
            this.lblFileUploadMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileUploadMessage.Location = new System.Drawing.Point(18, 10);
            this.lblFileUploadMessage.Name = "lblFileUploadMessage";
            this.lblFileUploadMessage.Size = new System.Drawing.Size(138, 16);
            this.lblFileUploadMessage.TabIndex = 1;
            this.lblFileUploadMessage.Text = "File Upload Message";
            // 
            // btnUploadFile
            // 
            this.btnUploadFile.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(80, 140, 252);
            this.btnUploadFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUploadFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUploadFile.Location = new System.Drawing.Point(701, 496);
            this.btnUploadFile.Name = "btnUploadFile";
            this.btnUploadFile.Size = new System.Drawing.Size(91, 34);
            this.btnUploadFile.TabIndex = 2;
            this.btnUploadFile.Text = "Upload File";
            this.btnUploadFile.UseVisualStyleBackColor = true;
            this.btnUploadFile.Click += new System.EventHandler(this.btnUploadFile_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(80, 140, 252);
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(802, 496);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 34);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(22, 57);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(487, 23);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 5;
            // 
            // uploadProgress
            // 
            this.uploadProgress.BackColor = System.Drawing.Color.Gainsboro;
            this.uploadProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uploadProgress.Controls.Add(this.lblFilename);
            this.uploadProgress.Controls.Add(this.lblFileUploadProgress);
            this.uploadProgress.Controls.Add(this.progressBar);
            this.uploadProgress.Location = new System.Drawing.Point(198, 229);
            this.uploadProgress.Name = "uploadProgress";
            this.uploadProgress.Size = new System.Drawing.Size(530, 102);
            this.uploadProgress.TabIndex = 6;
            this.uploadProgress.Visible = false;
            // 
            // lblFilename
            // 
            this.lblFilename.AutoSize = true;
            this.lblFilename.Location = new System.Drawing.Point(19, 10);
            this.lblFilename.Name = "lblFilename";
            this.lblFilename.Size = new System.Drawing.Size(49, 13);
            this.lblFilename.TabIndex = 7;
            this.lblFilename.Text = "Filename";
            // 
            // lblFileUploadProgress
            // 
            this.lblFileUploadProgress.AutoSize = true;
            this.lblFileUploadProgress.Location = new System.Drawing.Point(19, 32);
            this.lblFileUploadProgress.Name = "lblFileUploadProgress";
            this.lblFileUploadProgress.Size = new System.Drawing.Size(110, 13);
            this.lblFileUploadProgress.TabIndex = 6;
            this.lblFileUploadProgress.Text = "File Upload Progress: ";
            // 
            // lblSortMessage
            // 
            this.lblSortMessage.AutoSize = true;
            this.lblSortMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSortMessage.Location = new System.Drawing.Point(18, 32);
            this.lblSortMessage.Name = "lblSortMessage";
            this.lblSortMessage.Size = new System.Drawing.Size(92, 16);
            this.lblSortMessage.TabIndex = 7;
            this.lblSortMessage.Text = "Sort Message";
            // 
            // FileBrowserTreeView
            // 
            this.AcceptButton = this.btnUploadFile;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(917, 542);
            this.Controls.Add(this.lblSortMessage);
            this.Controls.Add(this.uploadProgress);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUploadFile);
            this.Controls.Add(this.lblFileUploadMessage);
            this.Controls.Add(this.folderStructure);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FileBrowserTreeView";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "lanlefen Restricted File Browser";
            this.Load += new System.EventHandler(this.FileBrowserTreeView_Load);
            this.uploadProgress.ResumeLayout(false);
            this.uploadProgress.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TreeView folderStructure;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lblFileUploadMessage;
        private System.Windows.Forms.Button btnUploadFile;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Panel uploadProgress;
        private System.Windows.Forms.Label lblFileUploadProgress;
        private System.Windows.Forms.Label lblFilename;
        private System.Windows.Forms.Label lblSortMessage;
    }
}
