using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace Lanlefen.Plugin.Tests
{
    /// <summary>
    /// Starts the built exe as the browser extension does: one framed request on stdin, one framed reply on stdout.
    /// </summary>
    public class ProgramTests
    {
        internal const string SoftHsm = "/usr/lib/softhsm/libsofthsm2.so";
        private static readonly string tokenFolder = Path.GetDirectoryName(Environment.GetEnvironmentVariable("SOFTHSM2_CONF"));

        [Fact]
        public void GetVersionAndUnknownTasksReplyWithThePluginVersion()
        {
            foreach (string task in new[] { "GetVersion", "Nonsense" })
            {
                Assert.Contains("~PluginVersion~:~1.1.1.1~", Run("{\"PluginTask\":\"" + task + "\"}"));
            }
        }

        [Fact]
        public void GetThumbprintGivesTheSha1OfTheCertificateOnTheToken()
        {
            byte[] certificate = File.ReadAllBytes(Path.Combine(tokenFolder, "cert.der"));
            string thumbprint = BitConverter.ToString(SHA1.Create().ComputeHash(certificate)).Replace("-", "");

            foreach (bool inPieces in new[] { false, true })
            {
                Assert.Contains("~CertificateThumbprint~:~" + thumbprint + "~", Run("{\"PluginTask\":\"GetThumbprint\",\"DllName\":\"" + SoftHsm + "\"}", inPieces: inPieces));
            }
        }

        [Fact]
        public void GetTokenDetailsGivesTheCertificateAndTokenDetails()
        {
            string reply = Run("{\"PluginTask\":\"GetTokenDetails\",\"DllName\":\"" + SoftHsm + "\"}");

            Assert.Contains("~SubjectName~:~CN=Lanlefen Test Signer~", reply);
            Assert.Contains("~Issuer~:~CN=Lanlefen Test Signer~", reply);
            Assert.Contains("~ValidFrom~:~" + DateTime.Now.ToString("yyyy-MM-dd"), reply);
            Assert.Contains("~ValidTo~:~" + DateTime.Now.AddDays(365).ToString("yyyy-MM-dd"), reply);
            Assert.Matches("~CertificateSerialNumber~:~[0-9A-F]{16,18}~", reply);
            Assert.Matches("~TokenSerialNumber~:~[0-9a-f]{16}~", reply);
            Assert.Contains("~TokenSupplier~:~SoftHSM project~", reply);
            Assert.Contains("~ErrorMessage~:null", reply);
        }

        [Fact]
        public void AnExpiredCertificateOrAWrongLibraryGiveAnError()
        {
            string expired = Path.Combine(tokenFolder, "..", "expired", "softhsm2.conf");
            foreach (string task in new[] { "GetThumbprint", "GetTokenDetails" })
            {
                Assert.Contains("~ErrorMessage~:~Error 9000-0110: The certificate on the token expired on ",
                    Run("{\"PluginTask\":\"" + task + "\",\"DllName\":\"" + SoftHsm + "\"}", expired));
                Assert.Contains("~ErrorMessage~:~Error 9000-0106: The PKCS#11 library '/no/such/pkcs11.so' could not be loaded.",
                    Run("{\"PluginTask\":\"" + task + "\",\"DllName\":\"/no/such/pkcs11.so\"}"));
            }
        }

        /// <param name="inPieces">the request reaches stdin in two pieces, a moment apart, as a pipe may deliver it</param>
        internal static string Run(string request, string softHsmConf = null, bool inPieces = false)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lanlefen.Plugin.exe");
            ProcessStartInfo startInfo = new ProcessStartInfo("mono", "\"" + exe + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            if (softHsmConf != null)
            {
                startInfo.EnvironmentVariables["SOFTHSM2_CONF"] = softHsmConf;
            }
            using (Process process = Process.Start(startInfo))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(request);
                Stream stdin = process.StandardInput.BaseStream;
                stdin.Write(BitConverter.GetBytes(bytes.Length), 0, 4);
                int firstPiece = inPieces ? bytes.Length / 2 : bytes.Length;
                stdin.Write(bytes, 0, firstPiece);
                stdin.Flush();
                System.Threading.Thread.Sleep(inPieces ? 500 : 0);
                stdin.Write(bytes, firstPiece, bytes.Length - firstPiece);
                stdin.Close();
                BinaryReader stdout = new BinaryReader(process.StandardOutput.BaseStream);
                string reply = Encoding.UTF8.GetString(stdout.ReadBytes(stdout.ReadInt32()));
                process.WaitForExit();
                return reply;
            }
        }
    }
}
