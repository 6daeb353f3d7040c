using Lanlefen.Plugin.Entities.Pkcs11;
using Lanlefen.Plugin.UsbTokens;
using Net.Pkcs11Interop.Common;
using Net.Pkcs11Interop.HighLevelAPI;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Store;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Lanlefen.Plugin.Smartcards
{
    /// <summary>
    /// Signs data with the private key on a smart card or USB token, logged in as the token's
    /// user, and wraps the signature into a CMS SignedData holding the signer's certificate. The
    /// session stays open between GetCardDetails and SignData; Dispose logs out and frees it.
    /// </summary>
    public class SmartCardReader : UsbTokenReader, IDisposable
    {
        private static readonly Dictionary<string, CKM> signingMechanisms = new Dictionary<string, CKM>(StringComparer.OrdinalIgnoreCase)
        {
            { "SHA1withRSA", CKM.CKM_SHA1_RSA_PKCS },
            { "SHA256withRSA", CKM.CKM_SHA256_RSA_PKCS },
            { "SHA384withRSA", CKM.CKM_SHA384_RSA_PKCS },
            { "SHA512withRSA", CKM.CKM_SHA512_RSA_PKCS }
        };

        private readonly bool isDetached;
        private readonly string signingAlgorithm;
        private readonly bool searchAllFolders;
        private IPkcs11Library library;
        private ISession session;
        private IObjectHandle privateKeyHandle;
        private DeviceContents deviceContents;

        public byte[] DataBytesToSign { get; set; }

        public SmartCardReader(bool isDetached, string dllName, string signingAlgorithm, bool searchAllFolders) : base(dllName)
        {
            this.isDetached = isDetached;
            this.signingAlgorithm = signingAlgorithm;
            this.searchAllFolders = searchAllFolders;
        }

        /// <summary>
        /// Logs in to the first slot holding a token, or to each such slot in turn when all are
        /// searched, until a private key is found together with the certificate of its public key.
        /// </summary>
        public void GetCardDetails()
        {
            library = LoadLibrary();
            List<ISlot> slots = GetSlotsWithToken(library);
            foreach (ISlot slot in searchAllFolders ? slots : slots.GetRange(0, 1))
            {
                deviceContents = new DeviceContents();
                deviceContents.Token = ReadToken(slot);
                session = slot.OpenSession(SessionType.ReadOnly);
                Login(slot);
                deviceContents.SlotCertificates = ReadCertificates(session);
                if (FindPrivateKeyWithCertificate())
                {
                    ReadCertificateDetails(deviceContents.Certificate);
                    return;
                }
                CloseSession();
            }
            throw new ApplicationException("Error 9000-0111: No certificate with its private key was found on the token.");
        }

        /// <summary>
        /// Returns the Base64 of a CMS SignedData over DataBytesToSign, without the data when
        /// detached.
        /// </summary>
        public string SignData()
        {
            CKM mechanism;
            if (signingAlgorithm == null || !signingMechanisms.TryGetValue(signingAlgorithm, out mechanism))
            {
                throw new ApplicationException(string.Format("Error 9000-0113: The signing algorithm '{0}' is not supported.", signingAlgorithm));
            }

            X509Certificate certificate = new X509CertificateParser().ReadCertificate(deviceContents.Certificate.Data);
            CmsSignedDataGenerator generator = new CmsSignedDataGenerator();
            generator.AddSignerInfoGenerator(new SignerInfoGeneratorBuilder().Build(new TokenSignatureFactory(this, mechanism), certificate));
            generator.AddCertificates(X509StoreFactory.Create("Certificate/Collection", new X509CollectionStoreParameters(new[] { certificate })));
            CmsSignedData signedData = generator.Generate(new CmsProcessableByteArray(DataBytesToSign), !isDetached);
            return Convert.ToBase64String(signedData.GetEncoded());
        }

        public void Dispose()
        {
            CloseSession();
            if (library != null)
            {
                library.Dispose();
                library = null;
            }
        }

        /// <summary>
        /// A token with a protected authentication path (a PIN pad) takes the PIN itself; any
        /// other gets it from the user.
        /// </summary>
        private void Login(ISlot slot)
        {
            if (slot.GetTokenInfo().TokenFlags.ProtectedAuthenticationPath)
            {
                session.Login(CKU.CKU_USER, (string)null);
                return;
            }
            using (PinDialog pinDialog = new PinDialog(deviceContents.Token.Label))
            {
                if (pinDialog.ShowDialog() != DialogResult.OK)
                {
                    throw new ApplicationException("Error 9000-0112: User cancelled the PIN entry.");
                }
                session.Login(CKU.CKU_USER, pinDialog.Pin);
            }
        }

        private bool FindPrivateKeyWithCertificate()
        {
            List<IObjectAttribute> search = new List<IObjectAttribute>
            {
                session.Factories.ObjectAttributeFactory.Create(CKA.CKA_CLASS, CKO.CKO_PRIVATE_KEY)
            };
            foreach (IObjectHandle handle in session.FindAllObjects(search))
            {
                List<IObjectAttribute> attributes = session.GetAttributeValue(handle, new List<CKA> { CKA.CKA_ID, CKA.CKA_LABEL, CKA.CKA_MODULUS, CKA.CKA_PUBLIC_EXPONENT });
                AsymmetricKeyParameter publicKey = new RsaKeyParameters(false,
                    new BigInteger(1, attributes[2].GetValueAsByteArray()), new BigInteger(1, attributes[3].GetValueAsByteArray()));
                Certificate certificate = deviceContents.SlotCertificates.Find(c => c.PublicKey.Equals(publicKey));
                if (certificate != null)
                {
                    deviceContents.PrivateKey = new PrivateKey(ConvertUtils.BytesToHexString(attributes[0].GetValueAsByteArray()), attributes[1].GetValueAsString(), publicKey);
                    deviceContents.Certificate = certificate;
                    privateKeyHandle = handle;
                    return true;
                }
            }
            return false;
        }

        private void CloseSession()
        {
            if (session != null)
            {
                if (session.GetSessionInfo().State != CKS.CKS_RO_PUBLIC_SESSION)
                {
                    session.Logout();
                }
                session.Dispose();
                session = null;
            }
        }

        /// <summary>
        /// Lets BouncyCastle's CMS generator have the token sign what it writes to the stream.
        /// </summary>
        private class TokenSignatureFactory : ISignatureFactory, IStreamCalculator
        {
            private readonly SmartCardReader reader;
            private readonly CKM mechanism;
            private MemoryStream stream;

            public TokenSignatureFactory(SmartCardReader reader, CKM mechanism)
            {
                this.reader = reader;
                this.mechanism = mechanism;
            }

            public object AlgorithmDetails
            {
                get { return new DefaultSignatureAlgorithmIdentifierFinder().Find(reader.signingAlgorithm); }
            }

            public Stream Stream
            {
                get { return stream; }
            }

            public IStreamCalculator CreateCalculator()
            {
                stream = new MemoryStream();
                return this;
            }

            public object GetResult()
            {
                IMechanism signingMechanism = reader.session.Factories.MechanismFactory.Create(mechanism);
                return new SimpleBlockResult(reader.session.Sign(signingMechanism, reader.privateKeyHandle, stream.ToArray()));
            }
        }
    }
}
