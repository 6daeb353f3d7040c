using Newtonsoft.Json;
using Lanlefen.Plugin.Entities.Json;
using Lanlefen.Plugin.RestrictedFileBrowser;
using Lanlefen.Plugin.Smartcards;
using Lanlefen.Plugin.UsbTokens;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Lanlefen.Plugin
{
    public class Program
    {
        public static void Main(string[] args)
        {
            ProcessRequest();
        }

        #region Methods

        /// <summary>
        /// Processes incoming JSON request messages by deserialsing them into a JSON request object,
        /// then calling the appropriate methods on this Plugin based on the Command value from the
        /// request. Adapted from the Architecture Overview white paper found on the Chrome Developers
        /// website.
        /// </summary>
        private static void ProcessRequest()
        {
            var requestFromClient = OpenStandardStreamIn();

            String text = null;
            switch (requestFromClient.PluginTask)
            {
                case "GetThumbprint":
                    text = GetThumbprint(requestFromClient.DllName);
                    break;
                case "GetTokenDetails":
                    text = GetTokenDetails(requestFromClient.DllName);
                    break;
                case "SignWithSmartCard":
                    text = SignWithSmartCard(requestFromClient);
                    break;
                case "UploadFromRestrictedFolder":
                    text = UploadFromRestrictedFolder(requestFromClient);
                    break;
                case "GetVersion":
                // Unknown commands and failed reads land here, so the client always gets exactly
                // one response.
                default: //When "Get version" is requested, or if no valid command is given, return plugin version.
                    text = GetVersion();
                    break;
            }
            OpenStandardStreamOut(text);
        }

        /// <summary>
        /// Returns the Certificate Thumbprint for the selected cert from the USB token or Smart
        /// Card. If the thumbprint is required then no certificate selection dialog is shown but a
        /// JSON object is returned containing the thumbprint. This is used to attempt to auto-detect
        /// the certificate on the token - if this fails, the normal method of manually selecting a
        /// certificate occurs.
        /// </summary>
        /// <param name="dllName"></param>
        /// <returns></returns>
        private static string GetThumbprint(string dllName)
        {
            Response response = new Response();
            try
            {
                UsbTokenReader usbTokenReader = new UsbTokenReader(dllName);
                // The token is read, then its dates are checked, and only after both succeed is
                // the thumbprint taken; a failure in either leaves the thumbprint unset and fills
                // ErrorMessage instead.
                usbTokenReader.GetTokenDetails();
                usbTokenReader.ValidateCertificateDates();
                response.CertificateThumbprint = usbTokenReader.CertificateDetails.Thumbprint;
            }
            catch (ApplicationException ex)
            {
                //The Response class already contains the formatted error string from previous calls.
                //Just pass it on, otherwise create a new error string with the exception's message.
                if (ex.Message.StartsWith("Error"))
                {
                    response.ErrorMessage = ex.Message;
                }
                else
                {
                    response.ErrorMessage = "Error 9000-0100: " + ex.Message;
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.StartsWith("Error"))
                {
                    response.ErrorMessage = ex.Message;
                }
                else
                {
                    response.ErrorMessage = "Error 9000-0101: " + ex.Message;
                }
            }
            //Quick fix to remove double-quotes from the string as this interferes with the transmissions
            //between the host and the browser extension. Not sure whether there's a way to specify
            //a different delimiter/escape character..
            return JsonConvert.SerializeObject(response).Replace("\"", "~");
        }

        /// <summary>
        /// Reads the token and returns the details of its certificate and of the token itself.
        /// </summary>
        /// <param name="dllName"></param>
        /// <returns></returns>
        private static string GetTokenDetails(string dllName)
        {
            Response response = new Response();
            try
            {
                UsbTokenReader usbTokenReader = new UsbTokenReader(dllName);
                usbTokenReader.GetTokenDetails();
                usbTokenReader.ValidateCertificateDates();
                response.CertificateThumbprint = usbTokenReader.CertificateDetails.Thumbprint;
                response.CertificateSerialNumber = usbTokenReader.CertificateDetails.CertSerialNumberString;
                response.ValidFrom = usbTokenReader.CertificateDetails.NotBefore;
                response.ValidTo = usbTokenReader.CertificateDetails.NotAfter;
                response.Issuer = usbTokenReader.CertificateDetails.Issuer;
                response.SubjectName = usbTokenReader.CertificateDetails.SubjectName;
                response.TokenSerialNumber = usbTokenReader.TokenSerialNumber;
                response.TokenSupplier = usbTokenReader.TokenSupplier;
            }
            catch (ApplicationException ex)
            {
                // The same prefix rule as GetThumbprint applies, and the same codes are used.
                response.ErrorMessage = ex.Message.StartsWith("Error") ? ex.Message : "Error 9000-0100: " + ex.Message;
            }
            catch (Exception ex)
            {
                response.ErrorMessage = ex.Message.StartsWith("Error") ? ex.Message : "Error 9000-0101: " + ex.Message;
            }
            return JsonConvert.SerializeObject(response).Replace("\"", "~");
        }

        /// <summary>
        /// Signs the supplied data with a USB Token.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private static string SignWithSmartCard(Request request)
        {
            Response response = new Response();
            // The data is encoded once, and the same bytes are handed to the dialog and to the
            // signer, so what the user approves is what gets signed.
            byte[] data = Encoding.UTF8.GetBytes(request.Data);

            SignData signData = new SignData();
            signData.DataBytesToSign = data;
            DialogResult selectionResult = signData.ShowDialog();

            // A dialog result other than OK or Cancel returns a response with neither a signature
            // nor an error.
            if (selectionResult == DialogResult.OK)
            {
                // The reader is disposed when the block ends, even when signing throws.
                using (SmartCardReader scardReader = new SmartCardReader(request.IsDetached, request.DllName, request.SigningAlgorithm, signData.SearchAllFolders))
                {
                    try
                    {
                        scardReader.DataBytesToSign = data;
                        scardReader.GetCardDetails();
                        scardReader.ValidateCertificateDates();
                        response.Base64Signature = scardReader.SignData();
                    }
                    catch (ApplicationException ex)
                    {
                        // Signing errors are passed through without adding a code.
                        response.ErrorMessage = ex.Message;
                    }
                    catch (Exception ex)
                    {
                        response.ErrorMessage = ex.Message;
                    }
                }
            }
            else if (selectionResult == DialogResult.Cancel)
            {
                response.ErrorMessage = "Error 9000-0102: User cancelled signing operation.";
            }
            //Quick fix to remove double-quotes from the string as this interferes with the transmissions
            //between the host and the browser extension. Not sure whether there's a way to specify
            //a different delimiter/escape character..
            return JsonConvert.SerializeObject(response).Replace("\"", "~");
        }

        /// <summary>
        /// Opens the restricted folder dialog and returns the selected file name and serialised JSON
        /// submission id. If the result is cancelled the cancellation message is returned, or if an
        /// exception occurs, the exception is returned.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private static string UploadFromRestrictedFolder(Request request)
        {
            Response response = new Response();
            try
            {
                FileBrowserTreeView tvf = new FileBrowserTreeView();
                tvf.StartDirectory = request.StartDirectory;
                tvf.DirectoryLocked = request.DirectoryLocked;
                tvf.BearerToken = request.BearerToken;
                tvf.Url = request.Url;
                DialogResult selectionResult = tvf.ShowDialog();

                if (selectionResult == DialogResult.OK)
                {
                    response.SelectedFileName = tvf.SelectedFilename;
                    response.SubmissionId = tvf.SubmissionId.ToString();
                }
                else if (selectionResult == DialogResult.Cancel)
                {
                    // The cancel message tells apart a user who had already picked a file
                    // (9000-0103) from one who picked nothing (9000-0105).
                    if (!string.IsNullOrEmpty(tvf.SelectedFilename))
                    {
                        response.ErrorMessage = "Error 9000-0103: User cancelled uploading '" + tvf.SelectedFilename + "'.";
                    }
                    else
                    {
                        response.ErrorMessage = "Error 9000-0105: User cancelled file upload. No submission file was selected.";
                    }

                }
                else
                {
                    // For any other dialog result, the dialog's own error text is reported as it
                    // stands.
                    response.ErrorMessage = tvf.ErrorMessage;
                }
            }
            catch (ApplicationException ex)
            {
                // ApplicationException messages are passed through as they stand; any other
                // exception is prefixed with 9000-0104.
                response.ErrorMessage = ex.Message;
            }
            catch (Exception ex)
            {
                response.ErrorMessage = "Error 9000-0104: " + ex.Message;
            }

            //Quick fix to remove double-quotes from the string as this interferes with the transmissions
            //between the host and the browser extension. Not sure whether there's a way to specify
            //a different delimiter/escape character..
            return JsonConvert.SerializeObject(response).Replace("\"", "~");
        }

        /// <summary>
        /// Returns the plugin version number.
        /// </summary>
        /// <returns></returns>
        private static string GetVersion()
        {
            Response response = new Response();
            // The version is a fixed string, and it is serialised with the same quote replacement
            // as every other reply.
            response.PluginVersion = "1.1.1.1";

            return JsonConvert.SerializeObject(response).Replace("\"", "~");
        }
        /// <summary>
        /// Since Google Chrome uses the Native Messaging concept extensively to minimise its data
        /// interchange with its internal modules, the primary input and output from an extension is
        /// transmitted as a JSON string, prefixed with a four byte header describing the number of
        /// bytes to be read or written to the app's stdwhat.
        /// Evan for such a simple data structure, we need a bit of parsing to call the code. It may
        /// also be useful to call this in a thread so that the code isn't bogged down waiting for bytes
        /// to turn up in sdtin. 
        /// </summary>
        /// <returns></returns>
        private static Request OpenStandardStreamIn()
        {
            Request requestFromClient = null;
            try
            {
                using (Stream stdin = Console.OpenStandardInput())
                {//open the standard in as a stream

                    byte[] bytes;// the first 4 bytes, then the message

                    using (BinaryReader reader = new BinaryReader(stdin))
                    {//unlike a single Read, ReadBytes waits until all the bytes asked for have arrived
                        // A stream that closes early yields fewer than four bytes here, and
                        // ToInt32 then throws, which the catch below turns into a fallback
                        // request.
                        bytes = reader.ReadBytes(4);// read block from stdin
                        //convert the byte array passed to it to an integer
                        //representing the number of bytes we will receive.
                        bytes = reader.ReadBytes(BitConverter.ToInt32(bytes, 0));
                    }
                    //deserialize the json content
                    requestFromClient = JsonConvert.DeserializeObject<Request>(Encoding.UTF8.GetString(bytes));
                }
            }
            catch (Exception ex)
            {
                // The exception text is stored as the task name, so it matches none of the
                // commands and the switch falls through to the version reply instead of sending no
                // reply.
                requestFromClient = new Request() { PluginTask = ex.Message };
            }

            return requestFromClient;


        }

        private static void OpenStandardStreamOut(string stringData)
        {
            // The inner JSON had every quote turned into "~" before reaching here, so it can sit
            // inside this string literal without closing it early; a raw quote in stringData would
            // break the outer JSON the browser parses.
            var output = "{\"response\":\"" + stringData + "\"}";

            var bytes = Encoding.UTF8.GetBytes(output);

            using (var stdout = Console.OpenStandardOutput())
            //get the justbytes of the message and send them as the header of the output message
            {
                // The length header is four bytes, least significant first, counting UTF-8 bytes
                // rather than characters: a 300-byte message is sent as 2C 01 00 00.
                stdout.WriteByte((byte)((bytes.Length >> 0) & 0xFF));
                stdout.WriteByte((byte)((bytes.Length >> 8) & 0xFF));
                stdout.WriteByte((byte)((bytes.Length >> 16) & 0xFF));
                stdout.WriteByte((byte)((bytes.Length >> 24) & 0xFF));
                //write out our actual message
                stdout.Write(bytes, 0, bytes.Length);
                // The stream is flushed before disposal so the header and body are pushed out
                // together as one reply.
                stdout.Flush();//flush the stream so we know it all arrived at the other end.
            }
        }

        #endregion
    }
}
