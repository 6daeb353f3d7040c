/*
 * Bundles a token, a certificate, a private key and a certificate list that the constructor
 * creates empty, so Add works without a null check.
 */
using System.Collections.Generic;

namespace Lanlefen.Plugin.Entities.Pkcs11
{
    public class DeviceContents
    {
        public DeviceContents()
        {
            SlotCertificates = new List<Certificate>();
        }

        public Token Token { get; set; }
        public Certificate Certificate { get; set; }
        public List<Certificate> SlotCertificates { get; set; }
        public PrivateKey PrivateKey { get; set; }
    }
}
