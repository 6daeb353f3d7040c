using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace Lanlefen.Plugin.Tests
{
    /// <summary>
    /// Starts the built exe as the browser extension does: one framed request on stdin, one framed reply on stdout.
    /// </summary>
    public class ProgramTests
    {
        [Fact]
        public void GetVersionAndUnknownTasksReplyWithThePluginVersion()
        {
            foreach (string task in new[] { "GetVersion", "Nonsense" })
            {
                Assert.Contains("~PluginVersion~:~1.1.1.1~", Run("{\"PluginTask\":\"" + task + "\"}"));
            }
        }

        internal static string Run(string request, string softHsmConf = null)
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
                stdin.Write(bytes, 0, bytes.Length);
                stdin.Close();
                BinaryReader stdout = new BinaryReader(process.StandardOutput.BaseStream);
                string reply = Encoding.UTF8.GetString(stdout.ReadBytes(stdout.ReadInt32()));
                process.WaitForExit();
                return reply;
            }
        }
    }
}
