/*
 * Pairs certificate details with a token serial number, a supplier and a message; the
 * parameterless constructor leaves every property null.
 */
using System.Runtime.Serialization.Json;

namespace Lanlefen.Plugin.Entities
{
    public class UsbTokenDetails
    {
        public CertificateDetails CertificateDetails { get; set; }

        public string TokenSerialNumber { get; set; }

        public string TokenSupplier { get; set; }

        public string Message { get; set; }

        public UsbTokenDetails()
        {
        }
    }
}
