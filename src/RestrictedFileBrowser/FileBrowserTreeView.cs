/*
 * Shows a restricted directory listing as a tree, lets the user pick one file, uploads it, and
 * sets DialogResult and ErrorMessage to tell the caller how it ended. On load,
 * RestrictedFileBrowser reads a flat list of entries, each with a SubLevel depth, and LoadTreeView
 * rebuilds the tree from that list. Selecting the header row changes rfb.OrderBy, re-reads the
 * list, rebuilds the tree and reselects the last directory. A double-click or the Upload button
 * calls BeginUpload, which chooses one of three routes from Url and BearerToken: a plain WebClient
 * POST, a WebClient POST with an Authorization header, or FileUploader on a BackgroundWorker. All
 * three routes end in EndUpload.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Lanlefen.Plugin.Entities;
using Lanlefen.Plugin.RestrictedFileBrowser;

namespace Lanlefen.Plugin.RestrictedFileBrowser
{
    public partial class FileBrowserTreeView : Form
    {
        /// <summary>
        /// Holds the listing and the current sort order. It is created on Load, and every tree
        /// rebuild reads its FileBrowserData.
        /// </summary>
        RestrictedFileBrowser rfb;
        /// <summary>
        /// Result slot for FindTreeNode. LoadTreeView clears it before each search and reads it
        /// right after.
        /// </summary>
        private TreeNode parentOfCurrentNode;
        public string StartDirectory { get; set; }
        public bool DirectoryLocked { get; set; }
        public string SelectedFilename { get; set; }
        public string AuthTokenId { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// Number of text lines sent in each SaveFileData call on the BackgroundWorker route.
        /// </summary>
        public int BlockSize { get; set; }
        /// <summary>
        /// Set only when the dialog ends with Abort: from the first listing entry's Message on
        /// load, or from an upload error.
        /// </summary>
        public string ErrorMessage { get; set; }
        private BackgroundWorker uploadBgWorker;
        private FileUploader fileUploader;
        /// <summary>
        /// Kept in a field so that Cancel can call CancelAsync on a WebClient upload that is
        /// running.
        /// </summary>
        private WebClient webClient;
        private int mouseX = 0;
        private TreeNode currentNode;
        /// <summary>
        /// The last directory that was expanded, collapsed or selected. After a re-sort, its Text
        /// is used to find the matching node in the rebuilt tree.
        /// </summary>
        private TreeNode currentDirectory;
        public string BearerToken { get; set; }
        public string LanlefenId { get; set; }
        /// <summary>
        /// Result slot for FindTreeNodeByText. It is not cleared between searches, so a search that
        /// finds nothing leaves the earlier result in place.
        /// </summary>
        private TreeNode foundNode;
        public Guid SubmissionId { get; set; }

        public FileBrowserTreeView()
        {
            // The designer controls must exist before the button and labels below are restyled.
            InitializeComponent();
            btnUploadFile.BackColor = Color.FromArgb(80, 140, 252);
            btnUploadFile.ForeColor = Color.White;
            lblFileUploadMessage.Text = "Double-click on a file to upload it to lanlefen or select a file and click the \"Upload File\" button.";
            lblSortMessage.Text = "Click on \"Name\" to sort by file name or click on \"Date Modified\" to sort by date. Click again to sort in reverse order.";
        }

        private void FileBrowserTreeView_Load(object sender, EventArgs e)
        {
            this.rfb = new RestrictedFileBrowser();
            rfb.OrderBy = "Name";  // Default field to sort by initially.
            rfb.CurrentSubLevel = 0;
            rfb.ReadRestrictedFileBrowserData(StartDirectory, DirectoryLocked);
            // When the first entry carries a Message, the dialog ends with Abort and that text in
            // ErrorMessage. No tree is built, so Nodes[0] below is never read on an empty tree.
            if (rfb.FileBrowserData != null && rfb.FileBrowserData.Count > 0 && !string.IsNullOrEmpty(rfb.FileBrowserData[0].Message))
            {
                ErrorMessage = rfb.FileBrowserData[0].Message;
                DialogResult = DialogResult.Abort;
                return;
            }
            LoadTreeView();
            // Expanding raises AfterExpand, which sets currentDirectory to the root. A re-sort can
            // therefore always read currentDirectory.Text.
            folderStructure.Nodes[0].Expand();  // Expand the root folder
        }

        private void folderStructure_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // The indexes follow imageList1 in the designer: 0 file, 1 open folder, 2 closed
            // folder, 3 blank.
            e.Node.ImageIndex = 1;
            e.Node.SelectedImageIndex = 1;
            currentDirectory = e.Node;  // Remember the last directory node selected.
        }
        private void folderStructure_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            e.Node.ImageIndex = 2;
            e.Node.SelectedImageIndex = 2;
            currentDirectory = e.Node;  // Remember the last directory node selected.
        }

        private void folderStructure_DoubleClick(object sender, EventArgs e)
        {
            // SelectedNode is null when nothing is selected. BeginUpload then does nothing.
            BeginUpload(folderStructure.SelectedNode);
        }

        private void folderStructure_AfterSelect(object sender, TreeViewEventArgs e)
        {
            currentNode = folderStructure.SelectedNode;
            // LoadTreeView gives every node a RestrictedFileBrowserData Tag, so this cast holds
            // for every node in the tree.
            Entities.RestrictedFileBrowserData node = (Entities.RestrictedFileBrowserData)currentNode.Tag;

            if (!node.IsDirectory)
            {
                if (node.FileName.Equals(rfb.DirectoryHeaderText))
                {
                    // The header row holds both column titles. A click left of x = 635 counts as
                    // the Name column, and any other click counts as Date Modified. The selection
                    // comes on mouse down, before MouseClick, so the pointer is read here.
                    mouseX = folderStructure.PointToClient(MousePosition).X;
                    if (mouseX < 635)
                    {
                        // Clicking the same column again flips its direction. Example: Name
                        // becomes NameDescending. NameDescending, Date or DateDescending all
                        // become Name.
                        if(rfb.OrderBy.Equals("Name"))
                        {
                            rfb.OrderBy = "NameDescending";
                        }
                        else
                        {
                            rfb.OrderBy = "Name";
                        }
                    }
                    else
                    {
                        if (rfb.OrderBy.Equals("Date"))
                        {
                            rfb.OrderBy = "DateDescending";
                        }
                        else
                        {
                            rfb.OrderBy = "Date";
                        }
                    }
                    // The old entries are cleared and the depth is reset before the re-read, so
                    // the rebuilt tree holds only the newly sorted list.
                    rfb.FileBrowserData.Clear();
                    rfb.CurrentSubLevel = 0;
                    rfb.ReadRestrictedFileBrowserData(StartDirectory, DirectoryLocked);
                    LoadTreeView();
                    // The match is on Text alone. The rebuilt tree starts collapsed, so the folder
                    // the user was in is found again, reselected and expanded.
                    FindTreeNodeByText(folderStructure.Nodes, currentDirectory.Text);
                    // Setting SelectedNode raises AfterSelect again. foundNode is a directory, so
                    // that second call only updates currentDirectory and does not sort again.
                    folderStructure.SelectedNode = foundNode;
                    folderStructure.SelectedNode.Expand();
                }
            }
            else
            {
                currentDirectory = currentNode;
            }
        }

        private void folderStructure_MouseClick(object sender, MouseEventArgs e)
        {
            mouseX = e.X;
        }

        private void btnUploadFile_Click(object sender, EventArgs e)
        {
            BeginUpload(folderStructure.SelectedNode);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only the route that was started has an object, so each one is null-checked. The
            // dialog is set to Cancel at once, without waiting for the upload to stop.
            if (webClient != null)
            {
                webClient.CancelAsync();
            }
            if (uploadBgWorker != null)
            {
                uploadBgWorker.CancelAsync();
            }
            DialogResult = DialogResult.Cancel;
        }

        private void LoadTreeView()
        {
            folderStructure.Nodes.Clear();

            // The first entry at SubLevel 0 becomes the root. The loop below skips directories at
            // level 0, so the root is not added twice.
            Entities.RestrictedFileBrowserData rootNode = rfb.FileBrowserData.Where(f => f.SubLevel == 0).FirstOrDefault();

            TreeNode rootFolder = new TreeNode();
            rootFolder.Text = rootNode.LinkText;
            rootFolder.ImageIndex = 2;
            rootFolder.SelectedImageIndex = 2;
            rootFolder.Tag = rootNode;
            folderStructure.Nodes.Add(rootFolder);

            int currentSubLevel = 0;

            TreeNode folder = new TreeNode();
            // Files are added under parentNode, which always points at the folder added most
            // recently.
            TreeNode parentNode = rootFolder;

            try
            {
                foreach (Entities.RestrictedFileBrowserData node in rfb.FileBrowserData)
                {
                    if (node.IsDirectory)
                    {
                        if (node.SubLevel > 0)
                        {
                            folder = new TreeNode();
                            folder.Text = node.LinkText;
                            folder.Tag = node;
                            folder.ImageIndex = 2;
                            folder.SelectedImageIndex = 1;

                            // Worked example with entries root(0), A(1), file f1, B(2), file f2,
                            // C(1), file f3. A has 1 > 0, so it goes under the root and becomes
                            // parentNode. f1 goes under A. B has 2 > 1, so it goes under A. f2
                            // goes under B. C has 1 <= 2, so the search finds the root at level 0,
                            // C goes under the root, and f3 goes under C.
                            if (node.SubLevel > currentSubLevel)
                            {
                                parentNode.Nodes.Add(folder);
                                parentNode = folder;
                            }
                            else if (node.SubLevel <= currentSubLevel)
                            {
                                parentOfCurrentNode = null;
                                // Searches the whole tree for a directory at depth SubLevel - 1 to
                                // act as this folder's parent.
                                FindTreeNode(folderStructure.Nodes, node.SubLevel - 1);
                                // When no folder exists at that depth, the new folder is dropped
                                // and parentNode is unchanged. The files that follow then go to
                                // the previous folder.
                                if (parentOfCurrentNode != null)
                                {
                                    parentOfCurrentNode.Nodes.Add(folder);
                                    parentNode = folder;
                                }
                            }
                            currentSubLevel = node.SubLevel;
                        }
                    }
                    else
                    {
                        folder = new TreeNode();
                        folder.Text = node.LinkText;
                        folder.Tag = node;
                        // Entries whose LinkText ends with "Date Modified" are the header row.
                        // They get the blank image and gray text so they do not look like files.
                        folder.ImageIndex = node.LinkText.EndsWith("Date Modified") ? 3 : 0;
                        folder.SelectedImageIndex = node.LinkText.EndsWith("Date Modified") ? 3 : 0;
                        folder.ForeColor = node.LinkText.EndsWith("Date Modified") ? Color.Gray : SystemColors.WindowText;
                        parentNode.Nodes.Add(folder);
                    }
                }
            }
            catch(Exception ex)
            {
                // An exception stops the build. Nodes added before it stay in the tree.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Returns its result through parentOfCurrentNode, so the caller must clear that field
        /// first. Only directory nodes are matched or searched into; file nodes are skipped.
        /// </summary>
        private void FindTreeNode(TreeNodeCollection parentNodes, int subLevel)
        {
            foreach(TreeNode folder in parentNodes)
            {
                Entities.RestrictedFileBrowserData data = (Entities.RestrictedFileBrowserData)folder.Tag;
                if (data.IsDirectory)
                {
                    if (data.SubLevel == subLevel)
                    {
                        // No break: a later folder at this level is the more recent one.
                        parentOfCurrentNode = folder;
                    }
                    else
                    {
                        FindTreeNode(folder.Nodes, subLevel);
                    }
                }
            }
        }

        /// <summary>
        /// break stops the scan only at the current level. The levels above keep searching, so a
        /// later folder with the same text can replace foundNode.
        /// </summary>
        private void FindTreeNodeByText(TreeNodeCollection parentNodes, string name)
        {
            foreach (TreeNode folder in parentNodes)
            {
                Entities.RestrictedFileBrowserData data = (Entities.RestrictedFileBrowserData)folder.Tag;
                if (data.IsDirectory)
                {
                    if (folder.Text.Equals(name))
                    {
                        foundNode = folder;
                        break;
                    }
                    else
                    {
                        FindTreeNodeByText(folder.Nodes, name);
                    }
                }
            }
        }

        private void BeginUploadBAK(TreeNode selectedNode)
        {
            Entities.RestrictedFileBrowserData node = (Entities.RestrictedFileBrowserData)selectedNode.Tag;
            if (!node.IsDirectory)
            {
                SelectedFilename = node.FileName;
                lblFilename.Text = string.Format("Uploading '{0}', please wait.", node.FileName);
                System.Threading.Thread.Sleep(1000);
                SubmissionId = Guid.NewGuid();
                Url = Url + "?submissionId=" + SubmissionId.ToString();
                fileUploader = new FileUploader(node.FileName, node.FullPath, AuthTokenId, Url);
                btnUploadFile.Enabled = false;
                uploadProgress.Visible = true;
                UploadFile(node.FullPath);
            }
        }

        private void BeginUpload(TreeNode selectedNode)
        {
            Entities.RestrictedFileBrowserData node = (Entities.RestrictedFileBrowserData)selectedNode?.Tag;
            // With no node selected nothing is uploaded. The header row is excluded so that
            // selecting it sorts the list instead of uploading it.
            if (node != null && !node.IsDirectory && !node.FileName.Equals(rfb.DirectoryHeaderText))
            {
                SelectedFilename = node.FileName;
                lblFilename.Text = "Uploading '" + node.FileName + "', please wait.";
                System.Threading.Thread.Sleep(1000);
                btnUploadFile.Enabled = false;
                uploadProgress.Visible = true;
                // The Url check comes first, so BearerToken is read only when Url does not contain
                // "UploadFile.aspx".
                if (Url.Contains("UploadFile.aspx"))
                {
                    UploadFile(node.FullPath);
                    return;
                }
                else if (BearerToken.Contains("Bearer "))
                {
                    SubmissionId = Guid.NewGuid();
                    // The new SubmissionId goes out as the submissionId query value and stays
                    // readable on the form after the upload.
                    Url = Url + "?submissionId=" + SubmissionId.ToString();
                    UploadFileLanlefen3(node.FullPath);
                }
                else
                {
                    // FileUploader parses the token with new Guid, so a token that is not a Guid
                    // string throws here. InitUpload must run before the worker starts, because
                    // the worker's upload uses the service client it creates.
                    fileUploader = new FileUploader(node.FileName, node.FullPath, BearerToken, Url);
                    fileUploader.InitUpload();
                    InitBgWorker();
                }
            }
        }

        private void UploadFile(string fullPath)
        {
            progressBar.Show();

            // Both ServicePointManager settings are process-wide, so they also apply to every
            // later request in the process.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // Create a certificate validation handler.
            ServicePointManager.ServerCertificateValidationCallback = (s, certificate, chain, sslPolicyErrors) =>
            {
                // Only a certificate with no policy errors is accepted. Every other case returns
                // false.
                if (sslPolicyErrors == SslPolicyErrors.None)
                {
                    return true;
                }

                if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) != 0)
                {
                    if (chain != null && chain.ChainStatus != null)
                    {
                        foreach (X509ChainStatus status in chain.ChainStatus)
                        {
                            // The first failing chain status is written into SelectedFilename as
                            // "Error SSL: ...", so the caller sees that text in place of a file
                            // name.
                            if (status.Status != X509ChainStatusFlags.NoError)
                            {
                                // Any error in the certificate chain makes the certificate invalid.
                                SelectedFilename = "Error SSL: " + status.StatusInformation;
                                return false;
                            }
                        }
                    }

                    return false;
                }
                else
                {
                    // In all other cases, return false.
                    return false;
                }
            };

            using (webClient = new System.Net.WebClient())
            {
                try
                {
                    webClient.UploadFileCompleted += new UploadFileCompletedEventHandler(ClientUploadFileCompleted);
                    webClient.UploadProgressChanged += new UploadProgressChangedEventHandler(ClientUploadProgressChanged);
                    // Sends the current Windows user's credentials rather than a token.
                    webClient.UseDefaultCredentials = true;
                    // UploadFileAsync returns at once. Progress goes to
                    // ClientUploadProgressChanged, and the end of the upload goes to
                    // ClientUploadFileCompleted.
                    webClient.UploadFileAsync(new Uri(Url), "POST", fullPath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        private void UploadFileLanlefen3(string fullPath)
        {
            progressBar.Show();

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            using (webClient = new WebClient())
            {
                try
                {
                    webClient.UploadFileCompleted += new UploadFileCompletedEventHandler(ClientUploadFileCompleted);
                    webClient.UploadProgressChanged += new UploadProgressChangedEventHandler(ClientUploadProgressChanged);
                    // BearerToken is sent as it stands. BeginUpload has already checked that it
                    // contains "Bearer ".
                    webClient.Headers[HttpRequestHeader.Authorization] = BearerToken;
                    webClient.UploadFileAsync(new Uri(Url), "POST", fullPath);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        private void ClientUploadProgressChanged(object sender, UploadProgressChangedEventArgs e)
        {
            // A total of zero or less becomes 1, so the division never divides by zero. Example:
            // 2,500 of 10,000 bytes gives p = 25.0 and a bar value of 25. Values outside (0, 100]
            // are skipped, so Value never goes out of range.
            long totalBytes = e.TotalBytesToSend > 0 ? e.TotalBytesToSend : 1;
            double p = (((double)e.BytesSent / totalBytes) * 100);
            if (p > 0 && p <= 100)
            {
                progressBar.Value = (int) p;
            }
        }

        private void ClientUploadFileCompleted(Object sender, UploadFileCompletedEventArgs e)
        {
            // Both WebClient routes finish through the same EndUpload as the worker route.
            EndUpload(e);
        }

        /// <summary>
        /// ReportProgress needs WorkerReportsProgress and CancelAsync needs
        /// WorkerSupportsCancellation. Both must be set before RunWorkerAsync, or those calls throw
        /// InvalidOperationException.
        /// </summary>
        private void InitBgWorker()
        {
            uploadBgWorker = new BackgroundWorker();
            uploadBgWorker.WorkerReportsProgress = true;
            uploadBgWorker.WorkerSupportsCancellation = true;
            uploadBgWorker.DoWork += new DoWorkEventHandler(uploadBgWorker_DoWork);
            uploadBgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(uploadBgWorker_RunWorkerCompleted);
            uploadBgWorker.ProgressChanged += new ProgressChangedEventHandler(uploadBgWorker_ProgressChanged);
            uploadBgWorker.RunWorkerAsync();
        }

        private void uploadBgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // A BlockSize of 0 would make counter % blockSize in UploadDataSlices divide by zero,
            // so it becomes 1000 lines.
            if(BlockSize == 0)
            {
                BlockSize = 1000;
            }
            fileUploader.UploadDataSlices(uploadBgWorker, BlockSize);
            // An upload stopped by Cancel ends the worker as cancelled, not as done.
            e.Cancel = uploadBgWorker.CancellationPending;
        }

        private void uploadBgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompletedEventArgs derives from AsyncCompletedEventArgs, so one EndUpload
            // serves the worker and both WebClient routes. An exception thrown in DoWork arrives
            // here as e.Error.
            EndUpload(e);
        }

        /// <summary>
        /// Closes the dialog as the upload ended: Cancel, Abort with the error in ErrorMessage, or OK.
        /// </summary>
        private void EndUpload(AsyncCompletedEventArgs e)
        {
            // Cancelled is checked first, so a cancelled upload never reports an error.
            if (e.Cancelled)
            {
                DialogResult = DialogResult.Cancel;
            }
            else if (e.Error != null)
            {
                ErrorMessage = "Error 9000-0104: " + e.Error.Message;
                DialogResult = DialogResult.Abort;
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void uploadBgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. UserState is the "File Upload Progress: n%" text built in
            // UploadDataSlices, and the percentage is kept between 1 and 100 there.
            progressBar.Value = e.ProgressPercentage;
            lblFileUploadProgress.Text = e.UserState.ToString();
        }
    }
}
