/*
 * Groups result fields as plain settable properties: certificate and token identity, validity
 * dates, a Base64 signature, a selected file name, an error message, a plugin version and a
 * submission id. No field depends on another here.
 */
using System;

namespace Lanlefen.Plugin.Entities.Json
{
    public class Response
    {
        public string CertificateThumbprint { get; set; }
        public string CertificateSerialNumber { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
        public string Issuer { get; set; }
        public string SubjectName { get; set; }
        public string TokenSerialNumber { get; set; }
        public string TokenSupplier { get; set; }
        public string Base64Signature { get; set; }
        public string SelectedFileName { get; set; }
        public string ErrorMessage { get; set; }
        public string PluginVersion { get; set; }
        public string SubmissionId { get; set; }
    }


}
