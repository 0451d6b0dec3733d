/*
 * Builds three descriptions, one each for a signature, a signing certificate and an encrypted
 * output, and prints each one back. Then it loads the engine, prints how many settings it has and
 * its default certificate flags, and generates a self-signed certificate. Finally it finds that
 * certificate in the current user's store by its serial number. Each wrapper is released by its
 * using block. The program returns 1 as soon as load or generation reports an error, and 0
 * otherwise. The module must be loaded before its name lists, flags and certificate generation
 * succeed.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using PdsDotNetCtl;

namespace Example {
	/// <summary>
	/// Uses the library as a caller would: describes a signature, a signing certificate and an
	/// encrypted output, then starts the engine, lists its settings and generates a certificate.
	/// </summary>
	static class Program {
		static int Main() {
			using(PdsSignInfo sign = new PdsSignInfo()) {
				sign.SignType = PdsSignType.PDS_SIGN_NORMAL_SHA256;
				sign.MDPType = PdsMdpPermissionType.PDS_MDPPARAM_FF_SIGN;
				sign.ApType = PdsAppearanceType.PDS_APPEARANCE_ANNOT;
				sign.AddCert = PdsAddCertFlag.PDS_ADD_CHAIN;
				sign.TSType = PdsTimestampType.PDS_TIMESTAMP_RFC3161_SHA2;
				sign.Field.Page = 1;
				// The rectangle runs from corner (ax, ay) to corner (bx, by), here from (10, 20)
				// to (110, 60), a box 100 wide and 40 high.
				sign.Field.RectF.ax = 10; sign.Field.RectF.ay = 20; sign.Field.RectF.bx = 110; sign.Field.RectF.by = 60;
				Console.WriteLine("signature: {0}, {1}, {2}, {3}, {4}, page {5} at ({6}, {7}, {8}, {9})", sign.SignType, sign.MDPType,
					sign.ApType, sign.AddCert, sign.TSType, sign.Field.Page, sign.Field.RectF.ax, sign.Field.RectF.ay, sign.Field.RectF.bx, sign.Field.RectF.by);
			}

			using(PdsCertInfo cert = new PdsCertInfo()) {
				cert.Graphic = PdsGraphicType.PDS_GRAPHIC_NAME;
				cert.Text = PdsTextFlag.PDS_TEXT_DEFAULT;
				// Nothing sets the certificate's strings, so the fingerprint prints as an empty
				// string.
				Console.WriteLine("signing certificate: {0}, {1}, fingerprint '{2}'", cert.Graphic, cert.Text, cert.Cert.FingerPrint);
			}

			using(PdsOutputInfo output = new PdsOutputInfo()) {
				output.Flag = PdsOutputFlag.LINEARIZE;
				output.EncType = PdsEncryptionType.PDS_ENCRYPT_CERTS;
				output.EncLength = PdfEncryptLength.PDS_ENCLEN_128;
				output.Revision = PdsRevisionNumber.PDS_REV4;
				// allocCerts must come before setCerts, because setCerts returns
				// PDS_ERR_INFO_NOT_FOUND for any index outside 0 to count-1. The two new entries
				// start zeroed.
				output.allocCerts(2);
				PdsUserAccessPermissions[] uaps = { PdsUserAccessPermissions.PDS_UAP_PRINTING, PdsUserAccessPermissions.PDS_UAP_COPYING };
				for(int i = 0; i < uaps.Length; i++) {
					// Each temporary entry is disposed on every pass, but the output keeps what
					// setCerts stored, so the loop after this one can still read it back.
					using(PdsEncryptionCert encCert = new PdsEncryptionCert()) {
						encCert.UapUse = true;
						encCert.Uap = uaps[i];
						output.setCerts(i, encCert);
					}
				}
				Console.WriteLine("output: {0}, {1}, {2}, {3}, {4} encryption certificates", output.Flag, output.EncType, output.EncLength,
					output.Revision, output.getCertsNum());
				for(int i = 0; i < output.getCertsNum(); i++) {
					using(PdsEncryptionCert encCert = output.getCerts(i)) Console.WriteLine("  certificate {0}: UapUse {1}, Uap {2}", i, encCert.UapUse, encCert.Uap);
				}
				// freeCerts releases every entry and sets the count back to 0.
				output.freeCerts();
			}

			using(PdsModule module = new PdsModule())
			using(PdsNamesSet signNames = new PdsNamesSet())
			using(PdsNamesSet certNames = new PdsNamesSet())
			using(PdsNamesSet outputNames = new PdsNamesSet()) {
				// load reads PdfDigSigSub.xml from the program's own folder. Until it succeeds,
				// the calls below report that the module is not initialized.
				PdsErrCode err = module.load();
				Console.WriteLine("load: {0}", err);
				if(err != PdsErrCode.PDS_ERR_NONE) return 1;
				module.getSignNames(signNames);
				module.getCertNames(certNames);
				module.getOutputNames(outputNames);
				Console.WriteLine("settings: {0} sign, {1} certificate, {2} output", signNames.Size, certNames.Size, outputNames.Size);
				// false asks for the flag used when signing, and true for the flag used when
				// verifying.
				Console.WriteLine("default certificate flags: signing {0}, verifying {1}", module.getDefaultCertFlag(false), module.getDefaultCertFlag(true));

				using(PdsCertGenInfo genInfo = new PdsCertGenInfo()) {
					genInfo.KeyType = 2048;
					// The current Unix time in seconds, cut to 32 bits, serves as the serial
					// number, so runs in different seconds give different serials.
					genInfo.SerialNumber = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
					genInfo.LimitDays = 365;
					err = module.certGenerate(genInfo);
					Console.WriteLine("certGenerate: {0}", err);
					if(err != PdsErrCode.PDS_ERR_NONE) return 1;
					using(X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser)) {
						store.Open(OpenFlags.ReadOnly);
						// The serial is searched as uppercase hex without leading zeros, so for
						// example 4660 is searched as "1234".
						foreach(X509Certificate2 generated in store.Certificates.Find(X509FindType.FindBySerialNumber, genInfo.SerialNumber.ToString("X"), false))
							Console.WriteLine("  serial {0}, thumbprint {1}, valid {2:u} to {3:u}", generated.SerialNumber, generated.Thumbprint,
								generated.NotBefore.ToUniversalTime(), generated.NotAfter.ToUniversalTime());
					}
				}
			}
			return 0;
		}
	}
}
