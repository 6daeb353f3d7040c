/*
 * Holds certificate details as plain settable properties with no logic. The serial number appears
 * both as a string and as bytes, and NotBefore/NotAfter sit beside separate
 * ValidFromStr/ValidToStr strings that nothing here keeps in step.
 */
using System;

namespace Lanlefen.Plugin.Entities
{
    public class CertificateDetails
    {
        public CertificateDetails()
        {
        }

        public string Thumbprint { get; set; }


        public string CertSerialNumberString { get; set; }

        public byte[] CertSerialNumber { get; set; }


        public string Issuer { get; set; }

        public DateTime NotBefore { get; set; }

        public DateTime NotAfter { get; set; }

        public string SubjectName { get; set; }

        public string SignatureAlgorithm { get; set; }

        public string ValidFromStr { get; set; }

        public string ValidToStr { get; set; }

        public string PublicKey { get; set; }

        public string CertificateVersion { get; set; }
    }
}
