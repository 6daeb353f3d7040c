using System;
using System.Runtime.Serialization;

namespace Lanlefen.Plugin.Entities
{
    /// <summary>
    /// Serialized for the GUI; one row can be a directory, a file, a column header, or an error
    /// carrying only Message.
    /// </summary>
    [DataContract]
    public class RestrictedFileBrowserData
    {
        /// <summary>
        /// The full path (including the filename).
        /// </summary>
        [DataMember]
        public string FullPath { get; set; }

        /// <summary>
        /// The filename without the path.
        /// </summary>
        [DataMember]
        public string FileName { get; set; }

        /// <summary>
        /// Name to be displayed on the Browser.
        /// </summary>
        [DataMember]
        public string LinkText { get; set; }

        /// <summary>
        /// True = this is a directory, otherwise false;
        /// </summary>
        [DataMember]
        public bool IsDirectory { get; set; }

        /// <summary>
        /// Indentation depth, where the start directory is 0.
        /// </summary>
        [DataMember]
        public int SubLevel { get; set; }

        /// <summary>
        /// Set only on error rows; the other fields stay default.
        /// </summary>
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public DateTime LastModifiedDate { get; set; }
    }
}
