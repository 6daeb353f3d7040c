/*
 * Uploads a text file to the LanleFenRuntimeService web service in blocks of lines and reports
 * progress to a BackgroundWorker. The server-side name is the token Guid and the file name joined
 * by an underscore. InitUpload must be called first: it creates the service client and deletes any
 * data already saved under that name. UploadDataSlices then reads the file line by line, sends
 * every blockSize lines with SaveFileData and sends the remainder at the end. Progress is
 * estimated from the length of the first line.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Text;
using Lanlefen.Plugin.Wfrt;
using System.Linq;

namespace Lanlefen.Plugin.RestrictedFileBrowser
{
    public class FileUploader
    {
        string filename;
        string fullPath;
        string uploadFilename;
        Guid authTokenId;
        string url;
        LanleFenRuntimeService wfrts;

        double progressBarIncrement;

        public FileUploader(string _filename, string _fullPath, string _authTokenId, string _url)
        {
            filename = _filename;
            fullPath = _fullPath;
            authTokenId = new Guid(_authTokenId);
            // Example: file name "report.txt" gives the token Guid followed by "_report.txt".
            uploadFilename = string.Format("{0}_{1}", authTokenId, filename);
            url = _url;
        }

        public void InitUpload()
        {
            InitWebService();
            DeletePrevUploadedFile();
        }

        public void DeletePrevUploadedFile()
        {
            wfrts.DeleteTempDataFiles(uploadFilename);
        }

        /// <summary>
        /// wfrts is created only in InitUpload, so this must run after it.
        /// </summary>
        public void UploadDataSlices(BackgroundWorker bgWorker, int blockSize)
        {
            using (FileStream fileStream = new FileStream(fullPath, FileMode.Open, FileAccess.Read))
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                bool bgWorkerCancelled = false;
                int progressBarValue = 0;
                int counter = 0;
                double progressBarTotal = 0;

                // StreamReader decodes the text and AppendLine rejoins the lines. What is sent is
                // therefore UTF-8 text with Environment.NewLine line endings, whatever the file
                // used.
                StreamReader sr = new StreamReader(fileStream);
                string currentLine = null;
                while ((currentLine = sr.ReadLine()) != null)
                {
                    if (counter == 0)
                    {
                        FileStats(currentLine.Length);
                    }

                    counter++;
                    sb.AppendLine(currentLine);                    
                    if(counter % blockSize == 0)
                    {
                        wfrts.SaveFileData(uploadFilename, System.Text.Encoding.UTF8.GetBytes(sb.ToString()));
                        sb.Length = 0;
                    }

                    progressBarTotal += progressBarIncrement;
                    // The value is at least 1 so the bar shows movement, and capped at 100 because
                    // the line estimate can overshoot.
                    progressBarValue = Math.Min(Math.Max((int)progressBarTotal, 1), 100);

                    //Report the progress and check for cancellation.
                    string progressText = string.Format("File Upload Progress: {0}%", progressBarValue.ToString());
                    bgWorker.ReportProgress(progressBarValue, progressText);
                    // Cancellation is checked after each line. Lines still in the buffer when
                    // cancelled are not sent.
                    if (bgWorker.CancellationPending)
                    {
                        bgWorkerCancelled = true;
                        break;
                    }
                }

                if (!bgWorkerCancelled)
                {
                    // Sends the remainder even when it is empty, for example when the line count
                    // is an exact multiple of blockSize.
                    wfrts.SaveFileData(uploadFilename, System.Text.Encoding.UTF8.GetBytes(sb.ToString()));

                    //Pause the progress bar to show completion of file upload.
                    for (int i = progressBarValue; i <= 100; i++)
                    {
                        string progressText = string.Format("File Upload Progress: {0}%", i.ToString());
                        bgWorker.ReportProgress(i, progressText);
                        Thread.Sleep(25);
                    }
                }
            }

        }

        private void InitWebService()
        {
            wfrts = new LanleFenRuntimeService();
            wfrts.Url = url;
            wfrts.Timeout = 5 * 60 * 1000;  // 5 minutes * 60 sec/min * 1000 millisec/sec.
            wfrts.AuthenticationTokenValue = new AuthenticationToken();
            wfrts.AuthenticationTokenValue.Id = authTokenId;
        }

        private void FileStats(int lineLength)
        {
            FileInfo fileInfo = new FileInfo(fullPath);
            // Estimates the line count as file bytes divided by the first line's length; Max
            // guards an empty first line. Example: a 50,000-byte file with a 99-character first
            // line gives 505 lines and about 0.198 percent per line.
            long totalFileLines = fileInfo.Length / Math.Max(lineLength, 1);

            progressBarIncrement = 100.0 / totalFileLines;
        }
    }
}
