/*
 * Tests uploading files to a web application on localhost and compares what it stores in
 * `WEBAPP_FOLDER` with the file that was sent. xUnit makes a new instance for each test, so each
 * test gets its own temporary folder: the constructor creates it and `Dispose` deletes it. Files
 * are sent either straight through `FileUploader` or through the program's
 * `UploadFromRestrictedFolder` task, with `Pick` choosing the file in its tree view. Cases cover a
 * form endpoint, a bearer-token API and a service endpoint, plus a deleted file and a cancelled
 * upload, each checked by the result or the error code.
 */
using Lanlefen.Plugin.Entities.Json;
using Lanlefen.Plugin.RestrictedFileBrowser;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Lanlefen.Plugin.Tests
{
    /// <summary>
    /// Uploads to the stand-in web application (stubs/webapp.py), which stores what it receives in WEBAPP_FOLDER.
    /// </summary>
    public class UploadTests : IDisposable
    {
        private const string WebApplication = "http://localhost:49991";
        /// <summary>
        /// `Path.Combine` throws `ArgumentNullException` on null, so tests that read the stored
        /// files fail if this variable is unset.
        /// </summary>
        private static readonly string stored = Environment.GetEnvironmentVariable("WEBAPP_FOLDER");
        /// <summary>
        /// The `N` format gives 32 hex digits without hyphens, making each test's folder name
        /// unique.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "upload-" + Guid.NewGuid().ToString("N"));

        public UploadTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Recursive, so it also removes the files the test wrote.
            Directory.Delete(folder, true);
        }

        private string WriteLines(string name, int count)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllLines(path, Enumerable.Range(1, count).Select(i => "line " + i + "," + name));
            return path;
        }

        [Fact]
        public void FileUploaderReplacesTheStoredFileWithAllBlocksInOrder()
        {
            string token = Guid.NewGuid().ToString();
            string path = WriteLines("blocks.csv", 2500);
            // A stored file is put under the name the upload will use, so the test checks that the
            // upload replaces it rather than appends to it.
            File.WriteAllText(Path.Combine(stored, token + "_blocks.csv"), "an earlier upload\n");

            FileUploader uploader = new FileUploader("blocks.csv", path, token, WebApplication + "/WorkflowRuntime/LanleFenRuntimeService.asmx");
            uploader.InitUpload();
            // `WorkerReportsProgress` must be true, or any `ReportProgress` call on the worker
            // throws `InvalidOperationException`.
            uploader.UploadDataSlices(new BackgroundWorker { WorkerReportsProgress = true }, 1000);

            Assert.Equal(File.ReadAllText(path), File.ReadAllText(Path.Combine(stored, token + "_blocks.csv")));
        }

        /// <summary>
        /// The service endpoint stores the file under the token, an underscore and the file name;
        /// the other two store the plain file name.
        /// </summary>
        [Theory]
        [InlineData("/UploadFile.aspx", "", "form.txt", "form.txt")]
        [InlineData("/api/upload", "Bearer abc", "bearer.txt", "bearer.txt")]
        [InlineData("/WorkflowRuntime/LanleFenRuntimeService.asmx", "6f9619ff-8b86-d011-b42d-00c04fc964ff", "service.txt", "6f9619ff-8b86-d011-b42d-00c04fc964ff_service.txt")]
        public void APickedFileReachesTheWebApplication(string url, string bearerToken, string name, string storedName)
        {
            string path = WriteLines(name, 1200);
            Request request = new Request { StartDirectory = folder, Url = WebApplication + url, BearerToken = bearerToken };

            Response response = ScreenUser.RunTask("UploadFromRestrictedFolder", request, form =>
            {
                Pick(form, name);
                ScreenUser.Click(form, "Upload File");
            });

            Assert.Equal(name, response.SelectedFileName);
            Assert.Equal(File.ReadAllText(path), File.ReadAllText(Path.Combine(stored, storedName)));
            // Only the bearer case checks `requests.log`: it must list the URL with the returned
            // submission ID and the `Bearer abc` header value.
            if (bearerToken.StartsWith("Bearer"))
            {
                Assert.Contains(url + "?submissionId=" + response.SubmissionId + " Bearer abc", File.ReadAllLines(Path.Combine(stored, "requests.log")));
            }
        }

        [Theory]
        [InlineData("/UploadFile.aspx", "")]
        [InlineData("/WorkflowRuntime/LanleFenRuntimeService.asmx", "6f9619ff-8b86-d011-b42d-00c04fc964ff")]
        public void AnUploadThatFailsGivesAnErrorAndNoFileName(string url, string bearerToken)
        {
            string path = WriteLines("gone.txt", 10);
            Request request = new Request { StartDirectory = folder, Url = WebApplication + url, BearerToken = bearerToken };

            Response response = ScreenUser.RunTask("UploadFromRestrictedFolder", request, form =>
            {
                Pick(form, "gone.txt");
                // The file is deleted after it is picked but before Upload is clicked, so reading
                // it fails and the task must report error 9000-0104.
                File.Delete(path);
                ScreenUser.Click(form, "Upload File");
            });

            Assert.StartsWith("Error 9000-0104: ", response.ErrorMessage);
            Assert.Null(response.SelectedFileName);
        }

        [Fact]
        public void CancelStopsTheBlocksOfAServiceUpload()
        {
            string token = Guid.NewGuid().ToString();
            WriteLines("cancelled.csv", 3000);
            Request request = new Request { StartDirectory = folder, Url = WebApplication + "/WorkflowRuntime/LanleFenRuntimeService.asmx", BearerToken = token };

            Response response = ScreenUser.RunTask("UploadFromRestrictedFolder", request, form =>
            {
                Pick(form, "cancelled.csv");
                ScreenUser.Click(form, "Upload File");
                // Cancel is clicked on the same form right after Upload File, while the 3000-line
                // upload is still being sent.
                ScreenUser.Click(form, "Cancel");
            });
            System.Threading.Thread.Sleep(2000);  // Time enough for an upload that went on to store every line.

            Assert.Equal("Error 9000-0103: User cancelled uploading 'cancelled.csv'.", response.ErrorMessage);
            string storedFile = Path.Combine(stored, token + "_cancelled.csv");
            // Passes when nothing was stored, or when fewer than all 3000 lines arrived.
            Assert.True(!File.Exists(storedFile) || File.ReadAllLines(storedFile).Length < 3000);
        }

        private static void Pick(Form form, string name)
        {
            TreeView tree = ScreenUser.Controls(form).OfType<TreeView>().Single();
            // Files are the children of the first root node, and their text begins with the file
            // name and a space; `Single` throws if the match is not unique.
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Text.StartsWith(name + " "));
        }
    }
}
