/*
 * Carries the fields of one request as plain settable properties, with no checks or defaults.
 */
using System;

namespace Lanlefen.Plugin.Entities.Json
{
    public class Request
    {
        public string PluginTask { get; set; }
        public string DllName { get; set; }
        public string SigningAlgorithm { get; set; }
        public bool IsDetached { get; set; }
        public string Data { get; set; }

        public string StartDirectory { get; set; }
        public bool DirectoryLocked { get; set; }

        public string BearerToken { get; set; }
        public string Url { get; set; }

        /// <summary>
        /// Reports only DllName, so a logged request shows none of Data, BearerToken or the other
        /// fields.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{{ DllName:{0} }}", DllName);
        }
    }
}
