/*
 * Tests the PdsDotNetCtl wrappers against the native blocks they own. Values set through
 * properties must read back and land at the expected offsets. Copies and assignments must keep
 * their own strings after the source is gone. setCerts must reject indexes outside the allocated
 * entries. Rectangles must compare correctly, and every wrapper must take a second Dispose.
 * Strings are written straight into block slots with Put, because the tests reach those slots only
 * through raw pointers.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

namespace PdsDotNetCtl.Tests {
	public unsafe class WrapperTests {
		/// <summary>Stores s in the string slot at offset of a native block, which then owns it.</summary>
		static void Put(void* block, int offset, string s, bool wide) {
			*(IntPtr*)((byte*)block + offset) = wide ? Marshal.StringToHGlobalUni(s) : Marshal.StringToHGlobalAnsi(s);
		}

		[Fact]
		public void SignatureReadsBackAndReachesTheNativeBlock() {
			using(PdsSignInfo sign = new PdsSignInfo()) {
				sign.SignType = PdsSignType.PDS_SIGN_MDP_SHA256;
				sign.MDPType = PdsMdpPermissionType.PDS_MDPPARAM_FF_SIGN_ANNOT;
				sign.ApType = PdsAppearanceType.PDS_APPEARANCE_IMAGE;
				sign.AddCert = PdsAddCertFlag.PDS_ADD_CHAIN;
				sign.TSType = PdsTimestampType.PDS_TIMESTAMP_AMANO;
				sign.Field.Page = 3;
				sign.Field.RectF.ax = 1; sign.Field.RectF.ay = 2; sign.Field.RectF.bx = 3; sign.Field.RectF.by = 4;

				Assert.Equal(PdsSignType.PDS_SIGN_MDP_SHA256, sign.SignType);
				Assert.Equal(PdsMdpPermissionType.PDS_MDPPARAM_FF_SIGN_ANNOT, sign.MDPType);
				Assert.Equal(PdsAppearanceType.PDS_APPEARANCE_IMAGE, sign.ApType);
				Assert.Equal(PdsAddCertFlag.PDS_ADD_CHAIN, sign.AddCert);
				Assert.Equal(PdsTimestampType.PDS_TIMESTAMP_AMANO, sign.TSType);
				// A string that was never set reads back as an empty string.
				Assert.Equal("", sign.Name);

				// In the sign block, Field starts at 12, so Page is at 16 and the rectangle at 20
				// to 32. TSType sits at 56, after ApType, AddCert and three string slots.
				byte* block = (byte*)sign.getPtrPdsSignInfo();
				Assert.Equal(3, *(int*)(block + 16));
				Assert.Equal(new float[] { 1, 2, 3, 4 }, new[] { *(float*)(block + 20), *(float*)(block + 24), *(float*)(block + 28), *(float*)(block + 32) });
				Assert.Equal((int)PdsTimestampType.PDS_TIMESTAMP_AMANO, *(int*)(block + 56));
				// The using block disposes the object a second time later, which
				// ASecondDisposeIsHarmless shows to be allowed.
				sign.Dispose();
				// Disposing the sign info releases the block of the Field it owns.
				Assert.Throws<NullReferenceException>(() => sign.Field.Page);
			}
		}

		[Fact]
		public void SigningCertificateReadsBack() {
			using(PdsCertInfo cert = new PdsCertInfo()) {
				cert.Graphic = PdsGraphicType.PDS_GRAPHIC_IMPORTPDF;
				cert.Text = PdsTextFlag.PDS_TEXT_DEFAULT | PdsTextFlag.PDS_TEXT_LOGO;
				// Offset 4 of the certificate block is its FilePath slot.
				Put(cert.Cert.getPtrPdsCertDefine(), 4, "seal.p12", false);

				Assert.Equal(PdsGraphicType.PDS_GRAPHIC_IMPORTPDF, cert.Graphic);
				Assert.Equal(PdsTextFlag.PDS_TEXT_DEFAULT | PdsTextFlag.PDS_TEXT_LOGO, cert.Text);
				Assert.Equal("seal.p12", cert.Cert.FilePath);
				Assert.Equal("", cert.Cert.FingerPrint);
				byte* block = (byte*)cert.getPtrPdsCertInfo();
				// Within the certificate-info block, Cert starts at 4, so the certificate's
				// FilePath is at 8.
				Assert.Equal("seal.p12", new string(*(sbyte**)(block + 8)));
				Assert.Equal((int)PdsGraphicType.PDS_GRAPHIC_IMPORTPDF, *(int*)(block + 20));
				cert.Dispose();
				// After Dispose, the nested Cert wrapper no longer points to a block.
				Assert.True(cert.Cert.getPtrPdsCertDefine() == null);
			}
		}

		[Fact]
		public void OutputKeepsItsEncryptionCertificates() {
			using(PdsOutputInfo output = new PdsOutputInfo()) {
				output.Flag = PdsOutputFlag.LINEARIZE;
				output.Uap = PdsUserAccessPermissions.PDS_UAP_FILLING;
				output.EncType = PdsEncryptionType.PDS_ENCRYPT_CERTS;
				output.EncLength = PdfEncryptLength.PDS_ENCLEN_40;
				output.Revision = PdsRevisionNumber.PDS_REV3;
				output.allocCerts(2);
				for(int i = 0; i < 2; i++) {
					using(PdsEncryptionCert encCert = new PdsEncryptionCert()) {
						// Entry 0 gets UapUse false with printing, and entry 1 gets UapUse true
						// with copying, so the two can be told apart when read back.
						encCert.UapUse = i == 1;
						encCert.Uap = i == 1 ? PdsUserAccessPermissions.PDS_UAP_COPYING : PdsUserAccessPermissions.PDS_UAP_PRINTING;
						// Offset 0 of the certificate block is the fingerprint slot.
						Put(encCert.Cert.getPtrPdsCertDefine(), 0, "finger" + i, false);
						// encCert is disposed right after this call, yet the checks below still
						// read "finger0" and "finger1" from the output's entries.
						Assert.Equal(PdsErrCode.PDS_ERR_NONE, output.setCerts(i, encCert));
					}
				}

				Assert.Equal(PdsOutputFlag.LINEARIZE, output.Flag);
				Assert.Equal(PdsUserAccessPermissions.PDS_UAP_FILLING, output.Uap);
				Assert.Equal(PdsEncryptionType.PDS_ENCRYPT_CERTS, output.EncType);
				Assert.Equal(PdfEncryptLength.PDS_ENCLEN_40, output.EncLength);
				Assert.Equal(PdsRevisionNumber.PDS_REV3, output.Revision);
				Assert.Equal(2, output.getCertsNum());
				using(PdsEncryptionCert first = output.getCerts(0))
				using(PdsEncryptionCert second = output.getCerts(1)) {
					Assert.Equal(new object[] { false, PdsUserAccessPermissions.PDS_UAP_PRINTING, "finger0" }, new object[] { first.UapUse, first.Uap, first.Cert.FingerPrint });
					Assert.Equal(new object[] { true, PdsUserAccessPermissions.PDS_UAP_COPYING, "finger1" }, new object[] { second.UapUse, second.Uap, second.Cert.FingerPrint });
					// Disposing the wrapper that getCerts returned leaves that wrapper's Cert
					// without a block.
					first.Dispose();
					Assert.True(first.Cert.getPtrPdsCertDefine() == null);
				}
				output.freeCerts();
				Assert.Equal(0, output.getCertsNum());
			}
		}

		[Fact]
		public void SetCertsOutsideTheEntriesIsNotFound() {
			using(PdsOutputInfo output = new PdsOutputInfo())
			using(PdsEncryptionCert encCert = new PdsEncryptionCert()) {
				// Before allocCerts there are no entries, so even index 0 is not found.
				Assert.Equal(PdsErrCode.PDS_ERR_INFO_NOT_FOUND, output.setCerts(0, encCert));
				output.allocCerts(2);
				// With 2 entries, only 0 and 1 are valid, and -1 and 2 fall outside.
				Assert.Equal(PdsErrCode.PDS_ERR_INFO_NOT_FOUND, output.setCerts(-1, encCert));
				Assert.Equal(PdsErrCode.PDS_ERR_INFO_NOT_FOUND, output.setCerts(2, encCert));
				// Reallocating with 3 entries makes index 2 valid.
				output.allocCerts(3);
				Assert.Equal(PdsErrCode.PDS_ERR_NONE, output.setCerts(2, encCert));
			}
		}

		[Fact]
		public void RectanglesCompareAndAssign() {
			// LessThan compares ax first, so a comes before b because 1 < 2, even though a's ay of
			// 9 is larger.
			PdsRectF a = new PdsRectF { ax = 1, ay = 9, bx = 0, by = 0 };
			PdsRectF b = new PdsRectF { ax = 2, ay = 0, bx = 0, by = 0 };
			Assert.True(a.op_LessThan(b));
			Assert.False(b.op_LessThan(a));
			Assert.True(a.op_Inequality(b));
			// An equal copy is not less than the original, because the comparison is strict.
			Assert.False(a.op_LessThan(new PdsRectF(a)));

			PdsRectF c = new PdsRectF { ax = 1, ay = 9, bx = 0, by = -1 };
			// c and a share ax, ay and bx, so the last field decides: -1 < 0.
			Assert.True(c.op_LessThan(a));
			// op_Assign returns its target. Changing a afterwards leaves b at 1, so the values
			// were copied, not shared.
			Assert.Same(b, b.op_Assign(a));
			Assert.True(b.op_Equality(a));
			Assert.False(b.op_Inequality(a));
			a.ax = 5;
			Assert.Equal(1, b.ax);
			// NaN never compares equal, so a is not equal even to itself.
			a.ax = float.NaN;
			Assert.False(a.op_Equality(a));
		}

		[Fact]
		public void FieldCopiesKeepTheirOwnPageAndRectangle() {
			using(PdsSigField field = new PdsSigField()) {
				field.Page = 2;
				field.RectF.bx = 50;
				// Offset 0 of the field block is its Name slot.
				Put(field.getPtrPdsSigField(), 0, "Signature1", false);
				using(PdsSigField copy = new PdsSigField(field))
				using(PdsSigField assigned = new PdsSigField()) {
					Assert.Same(assigned, assigned.op_Assign(field));
					field.Page = 7;
					field.RectF.bx = 70;
					// The source is changed and then disposed, yet both the copy and the assigned
					// field keep page 2, bx 50 and their own copy of the name.
					field.Dispose();
					foreach(PdsSigField other in new[] { copy, assigned }) {
						Assert.Equal(2, other.Page);
						Assert.Equal(50, other.RectF.bx);
						Assert.Equal("Signature1", other.Name);
					}
				}
			}
		}

		[Fact]
		public void DetailBlockCopiesOutliveTheirSources() {
			PdsCertNames names = new PdsCertNames();
			// In the certificate-names block, offset 4 is Serial and 0x30 (48) is the thirteenth
			// slot, Option. In the alternative-names block, 0x14 (20) is the sixth slot,
			// SubjectRFC822.
			Put(names.getPtrPdsCertNames(), 4, "0A1B", true);
			Put(names.getPtrPdsCertNames(), 0x30, "option", true);
			PdsCertAltNames altNames = new PdsCertAltNames();
			Put(altNames.getPtrPdsCertAltNames(), 0x14, "me@example.org", true);
			PdsSigDict dict = new PdsSigDict();
			// In the signature dictionary, offset 8 is signerName, 44 is tsTime, 32 is mdpType and
			// 36 is the hasTs byte.
			Put(dict.getPtrPdsSigDict(), 8, "Signer", true);
			Put(dict.getPtrPdsSigDict(), 44, "now", true);
			*(int*)((byte*)dict.getPtrPdsSigDict() + 32) = 2;
			*((byte*)dict.getPtrPdsSigDict() + 36) = 1;
			PdsCertGenInfo genInfo = new PdsCertGenInfo { KeyType = 2048, SerialNumber = 7, LimitDays = 10, Options = 1 };
			// In the certificate-generation block, offset 0 is CommonName and 40 is FriendlyName.
			// Offset 12 of the certificate block is X509Data.
			Put(genInfo.getPtrPdsCertGenInfo(), 0, "Common", true);
			Put(genInfo.getPtrPdsCertGenInfo(), 40, "Friendly", true);
			PdsEncryptionCert encCert = new PdsEncryptionCert { UapUse = true, Uap = PdsUserAccessPermissions.PDS_UAP_ASSEMBLY };
			Put(encCert.Cert.getPtrPdsCertDefine(), 12, "MIIB", false);

			PdsCertNames namesCopy = new PdsCertNames(names);
			PdsCertAltNames altNamesCopy = new PdsCertAltNames(altNames);
			PdsSigDict dictCopy = new PdsSigDict(dict);
			PdsCertGenInfo genInfoCopy = new PdsCertGenInfo(genInfo);
			PdsEncryptionCert encCertCopy = new PdsEncryptionCert(encCert);
			PdsCertDefine certCopy = new PdsCertDefine(encCert.Cert);
			// Changing the key size after copying leaves the copy at 2048.
			genInfo.KeyType = 1024;
			// The sources are released before the copies are read, so each copy must hold its own
			// strings.
			names.Dispose(); altNames.Dispose(); dict.Dispose(); genInfo.Dispose(); encCert.Dispose();

			// Slots that were never set read back as empty strings in the copies too.
			Assert.Equal(new[] { "", "0A1B", "option" }, new[] { namesCopy.FingerPrint, namesCopy.Serial, namesCopy.Option });
			Assert.Equal(new[] { "me@example.org", "" }, new[] { altNamesCopy.SubjectRFC822, altNamesCopy.IssuerRFC822 });
			Assert.Equal(new[] { "Signer", "now", "" }, new[] { dictCopy.signerName, dictCopy.tsTime, dictCopy.tsType });
			Assert.Equal(2, dictCopy.mdpType);
			Assert.True(dictCopy.hasTs);
			Assert.Equal(new[] { "Common", "Friendly", "" }, new[] { genInfoCopy.CommonName, genInfoCopy.FriendlyName, genInfoCopy.Mail });
			Assert.Equal(new uint[] { 2048, 7, 10, 1 }, new[] { genInfoCopy.KeyType, genInfoCopy.SerialNumber, genInfoCopy.LimitDays, genInfoCopy.Options });
			Assert.Equal("MIIB", encCertCopy.Cert.X509Data);
			Assert.True(encCertCopy.UapUse);
			Assert.Equal(PdsUserAccessPermissions.PDS_UAP_ASSEMBLY, encCertCopy.Uap);
			Assert.Equal("MIIB", certCopy.X509Data);
			Assert.Equal("", certCopy.Pkcs12Passwd);

			// These objects are not in using blocks, so the copies are disposed here by hand.
			namesCopy.Dispose(); altNamesCopy.Dispose(); dictCopy.Dispose(); genInfoCopy.Dispose(); encCertCopy.Dispose(); certCopy.Dispose();
		}

		[Fact]
		public void ASecondDisposeIsHarmless() {
			// One instance of each wrapper type, each disposed twice without throwing.
			IDisposable[] all = { new PdsClientXml(), new PdsModule(), new PdsNamesSet(), new PdsSignInfo(), new PdsCertInfo(), new PdsOutputInfo(),
				new PdsSigField(), new PdsCertDefine(), new PdsEncryptionCert(), new PdsCertNames(), new PdsCertAltNames(), new PdsSigDict(), new PdsCertGenInfo() };
			foreach(IDisposable d in all) { d.Dispose(); d.Dispose(); }
		}
	}
}
