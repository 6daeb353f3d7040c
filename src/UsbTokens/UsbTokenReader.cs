using Lanlefen.Plugin.Entities;
using Lanlefen.Plugin.Entities.Pkcs11;
using Net.Pkcs11Interop.Common;
using Net.Pkcs11Interop.HighLevelAPI;
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace Lanlefen.Plugin.UsbTokens
{
    /// <summary>
    /// Reads a USB token through its PKCS#11 library: the token's own details and those of the
    /// first certificate on it. No login is needed, since certificates are public objects.
    /// </summary>
    public class UsbTokenReader
    {
        protected readonly string dllName;

        public CertificateDetails CertificateDetails { get; protected set; }

        public string TokenSerialNumber { get; protected set; }

        public string TokenSupplier { get; protected set; }

        public UsbTokenReader(string dllName)
        {
            this.dllName = dllName;
        }

        /// <summary>
        /// Reads the token in the first slot that holds one, and its first certificate.
        /// </summary>
        public void GetTokenDetails()
        {
            using (IPkcs11Library library = LoadLibrary())
            {
                Token token = ReadToken(GetSlotsWithToken(library)[0]);
                using (ISession session = token.Slot.OpenSession(SessionType.ReadOnly))
                {
                    List<Certificate> certificates = ReadCertificates(session);
                    if (certificates.Count == 0)
                    {
                        throw new ApplicationException("Error 9000-0108: No certificate was found on the token.");
                    }
                    ReadCertificateDetails(certificates[0]);
                }
            }
        }

        /// <summary>
        /// Throws when the certificate read last is not yet valid or has expired.
        /// </summary>
        public void ValidateCertificateDates()
        {
            if (DateTime.Now < CertificateDetails.NotBefore)
            {
                throw new ApplicationException(string.Format("Error 9000-0109: The certificate on the token is not valid before {0}.", CertificateDetails.ValidFromStr));
            }
            if (DateTime.Now > CertificateDetails.NotAfter)
            {
                throw new ApplicationException(string.Format("Error 9000-0110: The certificate on the token expired on {0}.", CertificateDetails.ValidToStr));
            }
        }

        protected IPkcs11Library LoadLibrary()
        {
            try
            {
                Pkcs11InteropFactories factories = new Pkcs11InteropFactories();
                return factories.Pkcs11LibraryFactory.LoadPkcs11Library(factories, dllName, AppType.SingleThreaded);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(string.Format("Error 9000-0106: The PKCS#11 library '{0}' could not be loaded. {1}", dllName, ex.Message));
            }
        }

        protected List<ISlot> GetSlotsWithToken(IPkcs11Library library)
        {
            List<ISlot> slots = library.GetSlotList(SlotsType.WithTokenPresent);
            if (slots.Count == 0)
            {
                throw new ApplicationException("Error 9000-0107: No token was found.");
            }
            return slots;
        }

        /// <summary>
        /// Reads the token info of the slot; its serial number and manufacturer are kept.
        /// </summary>
        protected Token ReadToken(ISlot slot)
        {
            ITokenInfo tokenInfo = slot.GetTokenInfo();
            TokenSerialNumber = tokenInfo.SerialNumber;
            TokenSupplier = tokenInfo.ManufacturerId;
            return new Token(slot, tokenInfo.ManufacturerId, tokenInfo.Model, tokenInfo.SerialNumber, tokenInfo.Label);
        }

        protected List<Certificate> ReadCertificates(ISession session)
        {
            List<Certificate> certificates = new List<Certificate>();
            List<IObjectAttribute> search = new List<IObjectAttribute>
            {
                session.Factories.ObjectAttributeFactory.Create(CKA.CKA_CLASS, CKO.CKO_CERTIFICATE)
            };
            foreach (IObjectHandle handle in session.FindAllObjects(search))
            {
                List<IObjectAttribute> attributes = session.GetAttributeValue(handle, new List<CKA> { CKA.CKA_ID, CKA.CKA_LABEL, CKA.CKA_VALUE });
                certificates.Add(new Certificate(ConvertUtils.BytesToHexString(attributes[0].GetValueAsByteArray()),
                    attributes[1].GetValueAsString(), attributes[2].GetValueAsByteArray()));
            }
            return certificates;
        }

        protected void ReadCertificateDetails(Certificate certificate)
        {
            X509Certificate2 x509 = new X509Certificate2(certificate.Data);
            CertificateDetails = new CertificateDetails
            {
                Thumbprint = x509.Thumbprint,
                CertSerialNumberString = x509.SerialNumber,
                CertSerialNumber = x509.GetSerialNumber(),
                Issuer = x509.Issuer,
                SubjectName = x509.Subject,
                NotBefore = x509.NotBefore,
                NotAfter = x509.NotAfter,
                ValidFromStr = x509.NotBefore.ToString(),
                ValidToStr = x509.NotAfter.ToString(),
                SignatureAlgorithm = x509.SignatureAlgorithm.FriendlyName,
                PublicKey = x509.GetPublicKeyString(),
                CertificateVersion = x509.Version.ToString()
            };
        }
    }
}
