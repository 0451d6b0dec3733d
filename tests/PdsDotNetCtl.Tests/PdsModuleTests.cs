/*
 * Tests the engine module against a settings file written beside the running program. The tests
 * cover load's error codes for a missing or malformed file, name lists and default flags that work
 * only after a load, and certificate generation into the current user's "My" store. Each test uses
 * its own module, and Dispose deletes the settings file again.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Xunit;

namespace PdsDotNetCtl.Tests {
	/// <summary>
	/// The engine reads PdfDigSigSub.xml beside the running program, so these tests write it there
	/// and remove it again; being one class, they never run at the same time.
	/// </summary>
	public class PdsModuleTests : IDisposable {
		static readonly string SettingsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PdfDigSigSub.xml");

		/// <summary>
		/// Holds two sign names, one certificate name and no output names, so the tests expect
		/// sizes 2, 1 and 0.
		/// </summary>
		const string Settings = "<PdfDigSigSub><SignName>Standard</SignName><SignName>Timestamped</SignName><CertName>Seal</CertName>"
			+ "<SignCertFlag>4</SignCertFlag><VerifyCertFlag>65536</VerifyCertFlag></PdfDigSigSub>";

		readonly PdsModule module = new PdsModule();

		public void Dispose() {
			module.Dispose();
			File.Delete(SettingsPath);
		}

		/// <summary>
		/// Writes valid settings and requires load to succeed. It returns the same module the test
		/// already holds.
		/// </summary>
		PdsModule Loaded() {
			File.WriteAllText(SettingsPath, Settings);
			Assert.Equal(PdsErrCode.PDS_ERR_NONE, module.load());
			return module;
		}

		[Fact]
		public void LoadNeedsTheSettingsFile() {
			File.Delete(SettingsPath);
			Assert.Equal(PdsErrCode.PDS_ERR_LOAD_OPENERROR, module.load());
			// A module whose load failed can still load once the file exists.
			Loaded();
		}

		[Fact]
		public void LoadRefusesWhatIsNotTheSettings() {
			// The root element is never closed, so the file is not well-formed XML.
			File.WriteAllText(SettingsPath, "<PdfDigSigSub><SignName>Standard</SignName>");
			Assert.Equal(PdsErrCode.PDS_ERR_LOAD, module.load());
			// The same text, but with a flag value that cannot be read as an integer.
			File.WriteAllText(SettingsPath, Settings.Replace(">4<", ">four<"));
			Assert.Equal(PdsErrCode.PDS_ERR_LOAD, module.load());
			// The same text, but with the VerifyCertFlag element missing.
			File.WriteAllText(SettingsPath, Settings.Replace("<VerifyCertFlag>65536</VerifyCertFlag>", ""));
			Assert.Equal(PdsErrCode.PDS_ERR_LOAD, module.load());
			// None of the failed loads counts as a load, so the module still reports that it is
			// not initialized.
			using(PdsNamesSet names = new PdsNamesSet()) Assert.Equal(PdsErrCode.PDS_ERR_SYS_NO_INITIALIZED, module.getSignNames(names));
		}

		[Fact]
		public void NamesListTheSettings() {
			using(PdsNamesSet signNames = new PdsNamesSet())
			using(PdsNamesSet certNames = new PdsNamesSet())
			using(PdsNamesSet outputNames = new PdsNamesSet()) {
				Assert.Equal(PdsErrCode.PDS_ERR_SYS_NO_INITIALIZED, module.getSignNames(signNames));
				Assert.Equal(PdsErrCode.PDS_ERR_SYS_NO_INITIALIZED, module.getCertNames(certNames));
				Assert.Equal(PdsErrCode.PDS_ERR_SYS_NO_INITIALIZED, module.getOutputNames(outputNames));
				Loaded();
				Assert.Equal(PdsErrCode.PDS_ERR_NONE, module.getSignNames(signNames));
				Assert.Equal(PdsErrCode.PDS_ERR_NONE, module.getCertNames(certNames));
				Assert.Equal(PdsErrCode.PDS_ERR_NONE, module.getOutputNames(outputNames));
				Assert.Equal(new object[] { 2, false, 1, false, 0, true },
					new object[] { signNames.Size, signNames.Empty, certNames.Size, certNames.Empty, outputNames.Size, outputNames.Empty });

				// Filling a set that already holds names replaces them, so certNames goes from 1
				// name to the 2 sign names.
				Assert.Equal(PdsErrCode.PDS_ERR_NONE, module.getSignNames(certNames));
				Assert.Equal(2, certNames.Size);
			}
		}

		[Fact]
		public void DefaultCertFlagsComeFromTheSettings() {
			// Before a load, the flag comes back as 0.
			Assert.Equal((PdsCertFlag)0, module.getDefaultCertFlag(false));
			Loaded();
			// The settings' 4 reads back as PDS_CERT_FLAG_TRUST, and 65536 as
			// PDS_CERT_FLAG_DEFAULT.
			Assert.Equal(PdsCertFlag.PDS_CERT_FLAG_TRUST, module.getDefaultCertFlag(false));
			Assert.Equal(PdsCertFlag.PDS_CERT_FLAG_DEFAULT, module.getDefaultCertFlag(true));
		}

		static X509Certificate2Collection Serial1234(X509Store store) {
			return store.Certificates.Find(X509FindType.FindBySerialNumber, "1234", false);
		}

		[Fact]
		public void CertGenerateAddsACertificateWithItsKeyToTheStore() {
			// 4660 is 0x1234, which is why the store is searched for serial "1234".
			using(PdsCertGenInfo genInfo = new PdsCertGenInfo { KeyType = 1024, SerialNumber = 4660, LimitDays = 30 }) {
				Assert.Equal(PdsErrCode.PDS_ERR_SYS_NO_INITIALIZED, module.certGenerate(genInfo));
				Loaded();
				Assert.Equal(PdsErrCode.PDS_ERR_NONE, module.certGenerate(genInfo));
				DateTime after = DateTime.UtcNow;
				using(X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser)) {
					store.Open(OpenFlags.ReadWrite);
					// Several certificates in the store can carry serial 1234, so the one with the
					// latest NotAfter is taken as the one just made.
					X509Certificate2 generated = Serial1234(store).Cast<X509Certificate2>().OrderBy(c => c.NotAfter).Last();
					try {
						Assert.Equal("1234", generated.SerialNumber);
						Assert.True(generated.HasPrivateKey);
						// NotAfter is 30 days after the moment of generation, which happens just
						// before after. The range allows 5 seconds between the two.
						Assert.InRange(generated.NotAfter.ToUniversalTime(), after.AddDays(30).AddSeconds(-5), after.AddDays(30));
					}
					finally {
						// Every certificate with serial 1234 is removed, even when an assertion
						// above has failed.
						store.RemoveRange(Serial1234(store));
					}
				}

				// A key size of 0 makes generation fail with PDS_ERR_SYS, and the empty search
				// below shows that nothing reached the store.
				genInfo.KeyType = 0;
				Assert.Equal(PdsErrCode.PDS_ERR_SYS, module.certGenerate(genInfo));
				using(X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser)) {
					store.Open(OpenFlags.ReadOnly);
					Assert.Empty(Serial1234(store));
				}
			}
		}
	}
}
