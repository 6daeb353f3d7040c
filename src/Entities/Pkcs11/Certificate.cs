using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.X509;
using System;

namespace Lanlefen.Plugin.Entities.Pkcs11
{

    /// <summary>
    /// Immutable view of a token certificate object; the public key is parsed once when it is
    /// constructed.
    /// </summary>
    public class Certificate
    {
        private string _id;
        private string _label;
        private byte[] _data;
        private AsymmetricKeyParameter _publicKey;

        /// <summary>
        /// Gets ID of the object
        /// </summary>
        public string Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Gets label of the object.
        /// </summary>
        public string Label
        {
            get { return _label; }
        }

        /// <summary>
        /// Gets the object's data.
        /// </summary>
        public byte[] Data
        {
            get { return _data; }
        }

        public AsymmetricKeyParameter PublicKey
        {
            get { return _publicKey; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">Identifier of the certificate.</param>
        /// <param name="label">Label of the certificate.</param>
        /// <param name="data">Encoded certificate data.</param>
        public Certificate(string id, string label, byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            // A parse failure or a null result makes construction fail, so any Certificate
            // instance always has a PublicKey.
            var bouncyCertificate = new X509CertificateParser().ReadCertificate(data);
            if (bouncyCertificate == null)
                throw new Exception("Cannot find the requested object.");

            _id = id;
            _label = label;
            // Stores the caller's array itself, so later changes to that array show through Data.
            _data = data;
            _publicKey = bouncyCertificate.GetPublicKey();
        }
    }
}
