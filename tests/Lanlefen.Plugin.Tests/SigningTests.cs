/*
 * Tests smart-card signing against a SoftHSM token, both through the program's `SignWithSmartCard`
 * task and directly through `SmartCardReader`. Dialogs are answered in order by `ScreenUser`: the
 * sign-data dialog first, then the PIN dialog, which `enterPin` fills in. Signatures are parsed
 * with BouncyCastle as CMS and checked to come from the token's certificate. Detached ones must
 * hold no content, while attached ones must carry the data. Each failure case is checked by the
 * exact text or code prefix of its error message.
 */
using Lanlefen.Plugin.Entities.Json;
using Lanlefen.Plugin.Smartcards;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.X509;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Lanlefen.Plugin.Tests
{
    public class SigningTests
    {
        /// <summary>The user PIN that stubs/softhsm-setup.sh gives the test token.</summary>
        private const string TokenPin = "1234";

        /// <summary>
        /// `Single` requires the PIN dialog to have exactly one text box; it throws otherwise.
        /// </summary>
        private static readonly Action<Form> enterPin = form =>
        {
            ScreenUser.Controls(form).OfType<TextBox>().Single().Text = TokenPin;
            ScreenUser.Click(form, "OK");
        };

        private static Request SignRequest(bool isDetached)
        {
            // The data `hello` must match the text the tests compare against the dialog and the
            // signed content.
            return new Request { PluginTask = "SignWithSmartCard", DllName = ProgramTests.SoftHsm, SigningAlgorithm = "SHA256withRSA", IsDetached = isDetached, Data = "hello" };
        }

        [Fact]
        public void SignWithSmartCardShowsTheDataAndGivesADetachedSignatureMadeOnTheToken()
        {
            string shownText = null;
            // The actions are used in order: the first answers the sign-data dialog, and
            // `enterPin` answers the PIN dialog shown after Sign.
            Response response = ScreenUser.RunTask("SignWithSmartCard", SignRequest(true),
                form =>
                {
                    shownText = ScreenUser.Controls(form).OfType<TextBox>().Single().Text;
                    ScreenUser.Click(form, "Sign");
                },
                enterPin);

            Assert.Equal("hello", shownText);
            // A detached signature carries no content, so the signed bytes are passed in here to
            // let the signer be verified against them.
            CmsSignedData signedData = new CmsSignedData(new CmsProcessableByteArray(Encoding.UTF8.GetBytes("hello")), Convert.FromBase64String(response.Base64Signature));
            // Parsed without the data, the signature has null `SignedContent`, which shows it is
            // detached.
            Assert.Null(new CmsSignedData(Convert.FromBase64String(response.Base64Signature)).SignedContent);
            AssertSignedByTheTokenCertificate(signedData);
        }

        [Fact]
        public void CancelInTheSignDataDialogOrAFailedSigningGiveAnErrorAndNoSignature()
        {
            // One action is enough, since cancelling the sign-data dialog ends the task before any
            // PIN dialog.
            Response response = ScreenUser.RunTask("SignWithSmartCard", SignRequest(true), form => ScreenUser.Click(form, "Cancel"));

            Assert.Equal("Error 9000-0102: User cancelled signing operation.", response.ErrorMessage);
            Assert.Null(response.Base64Signature);

            Request request = SignRequest(true);
            // With this path the PKCS#11 library cannot be loaded, so the task fails after Sign
            // and its error code must be 9000-0106.
            request.DllName = "/no/such/pkcs11.so";
            response = ScreenUser.RunTask("SignWithSmartCard", request, form => ScreenUser.Click(form, "Sign"));

            Assert.StartsWith("Error 9000-0106: ", response.ErrorMessage);
            Assert.Null(response.Base64Signature);
        }

        [Fact]
        public void AnAttachedSignatureHoldsTheData()
        {
            using (SmartCardReader reader = new SmartCardReader(false, ProgramTests.SoftHsm, "SHA1withRSA", true))
            {
                reader.DataBytesToSign = Encoding.UTF8.GetBytes("hello");
                // `GetCardDetails` opens the PIN dialog, so it runs inside `Act`; `SignData` is
                // then called outside it, with no actions queued.
                ScreenUser.Act(reader.GetCardDetails, enterPin);
                CmsSignedData signedData = new CmsSignedData(Convert.FromBase64String(reader.SignData()));

                // An attached signature embeds the signed bytes, so they can be read back from
                // `SignedContent`.
                Assert.Equal("hello", Encoding.UTF8.GetString((byte[])signedData.SignedContent.GetContent()));
                AssertSignedByTheTokenCertificate(signedData);
            }
        }

        [Fact]
        public void CancellingThePinOrAnUnknownAlgorithmGiveAnError()
        {
            using (SmartCardReader reader = new SmartCardReader(true, ProgramTests.SoftHsm, "SHA256withRSA", false))
            {
                // The exception thrown by `GetCardDetails` passes out through `Act`, whose
                // `finally` still disposes the timer.
                ApplicationException cancelled = Assert.Throws<ApplicationException>(() => ScreenUser.Act(reader.GetCardDetails, form => ScreenUser.Click(form, "Cancel")));
                Assert.Equal("Error 9000-0112: User cancelled the PIN entry.", cancelled.Message);
            }
            using (SmartCardReader reader = new SmartCardReader(true, ProgramTests.SoftHsm, "MD5withRSA", false))
            {
                ScreenUser.Act(reader.GetCardDetails, enterPin);
                // The PIN is accepted first, so this error comes from `SignData` and not from
                // logging in.
                ApplicationException unknown = Assert.Throws<ApplicationException>(() => reader.SignData());
                Assert.Equal("Error 9000-0113: The signing algorithm 'MD5withRSA' is not supported.", unknown.Message);
            }
        }

        private static void AssertSignedByTheTokenCertificate(CmsSignedData signedData)
        {
            // `Single` makes the test fail unless there is exactly one signer and exactly one
            // certificate matching its ID.
            SignerInformation signer = signedData.GetSignerInfos().GetSigners().Cast<SignerInformation>().Single();
            X509Certificate certificate = signedData.GetCertificates("Collection").GetMatches(signer.SignerID).Cast<X509Certificate>().Single();
            Assert.Equal("CN=Lanlefen Test Signer", certificate.SubjectDN.ToString());
            // `Verify` checks the signature with the certificate's public key.
            Assert.True(signer.Verify(certificate));
        }
    }
}
