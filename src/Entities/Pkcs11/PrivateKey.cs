/*
 * Stores an id, a label and a public key exactly as passed, without null checks; all three remain
 * publicly settable afterwards.
 */
using Org.BouncyCastle.Crypto;

namespace Lanlefen.Plugin.Entities.Pkcs11
{
    public class PrivateKey
    {
        public string Id { get; set; }

        public string Label { get; set; }

        public AsymmetricKeyParameter PublicKey { get; set; }

        public PrivateKey(string id, string label, AsymmetricKeyParameter publicKey)
        {
            Id = id;
            Label = label;
            PublicKey = publicKey;
        }
    }
}
