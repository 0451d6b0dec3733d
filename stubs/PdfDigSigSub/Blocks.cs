// Stand-in for the native PDF-signing engine: its data blocks, laid out for 32-bit pointers at
// the offsets that the PdsDotNetCtl wrappers read.
using System.Runtime.InteropServices;

namespace PdfDigSigSub {
	/// <summary>24 bytes: Name 0, Page 4, the rectangle ax, ay, bx, by at 8 to 20.</summary>
	public unsafe struct PdsSigField {
		public sbyte* Name;
		public int Page;
		public float ax, ay, bx, by;
	}

	/// <summary>16 bytes: four strings.</summary>
	public unsafe struct PdsCertDefine {
		public sbyte* FingerPrint, FilePath, Pkcs12Passwd, X509Data;
	}

	/// <summary>24 bytes: the certificate 0 to 16, the UapUse byte at 16, Uap at 20.</summary>
	public struct PdsEncryptionCert {
		public PdsCertDefine Cert;
		public byte UapUse;
		public int Uap;
	}

	/// <summary>72 bytes: the field sits at 12 to 36, the timestamp strings at 60 to 72.</summary>
	public unsafe struct PdsSignInfo {
		public sbyte* Name;
		public int SignType, MDPType;
		public PdsSigField Field;
		public int ApType, AddCert;
		public sbyte* Reason, Location, ContactInfo;
		public int TSType;
		public sbyte* TimestampUrl, TSUserId, TSPasswd;
	}

	/// <summary>32 bytes: Name 0, the certificate 4 to 20, Graphic 20, FilePath 24, Text 28.</summary>
	public unsafe struct PdsCertInfo {
		public sbyte* Name;
		public PdsCertDefine Cert;
		public int Graphic;
		public sbyte* FilePath;
		public int Text;
	}

	/// <summary>
	/// 96 bytes: two inline 32-byte password buffers from 24, the certificate count at 88 and the
	/// array of its entries at 92.
	/// </summary>
	public unsafe struct PdsOutputInfo {
		public sbyte* Name;
		public int Flag, Uap, EncType, EncLength, Revision;
		public fixed sbyte UserPassword[32];
		public fixed sbyte OwnerPassword[32];
		public int CertsNum;
		public PdsEncryptionCert* Certs;
	}

	/// <summary>8 bytes: the count at 0, the array of ANSI names at 4.</summary>
	public unsafe struct PdsNamesSet {
		public int Size;
		public sbyte** Names;
	}

	/// <summary>52 bytes: thirteen UTF-16 strings.</summary>
	public unsafe struct PdsCertNames {
		public char* FingerPrint, Serial, IssuerCN, IssuerOU, IssuerO, Issuer, SubjectCN, SubjectOU, SubjectO, Subject, NotBefore, NotAfter, Option;

		public PdsCertNames* PdsCertNames_Create() { this = default(PdsCertNames); fixed(PdsCertNames* p = &this) return p; }

		public void PdsCertNames_Destroy() { fixed(PdsCertNames* p = &this) Module.FreeStrings(p, 13); }

		public void PdsCertNames_CopyFrom(PdsCertNames* src) {
			PdsCertNames copy = *src;
			Module.DupStrings(&copy, 13, 2);
			PdsCertNames_Destroy();
			this = copy;
		}
	}

	/// <summary>44 bytes: eleven UTF-16 strings.</summary>
	public unsafe struct PdsCertAltNames {
		public char* IssuerRFC822, IssuerCN, IssuerOU, IssuerO, Issuer, SubjectRFC822, SubjectCN, SubjectOU, SubjectO, Subject, Option;

		public PdsCertAltNames* PdsCertAltNames_Create() { this = default(PdsCertAltNames); fixed(PdsCertAltNames* p = &this) return p; }

		public void PdsCertAltNames_Destroy() { fixed(PdsCertAltNames* p = &this) Module.FreeStrings(p, 11); }

		public void PdsCertAltNames_CopyFrom(PdsCertAltNames* src) {
			PdsCertAltNames copy = *src;
			Module.DupStrings(&copy, 11, 2);
			PdsCertAltNames_Destroy();
			this = copy;
		}
	}

	/// <summary>
	/// 48 bytes: seven UTF-16 strings 0 to 28, KeyType, SerialNumber, LimitDays, FriendlyName at
	/// 40, Options.
	/// </summary>
	public unsafe struct PdsCertGenInfo {
		public char* CommonName, OrganizationUnit, Organization, Locality, StateOrProvince, CountryName, Mail;
		public uint KeyType, SerialNumber, LimitDays;
		public char* FriendlyName;
		public uint Options;

		public PdsCertGenInfo* PdsCertGenInfo_Create() { this = default(PdsCertGenInfo); fixed(PdsCertGenInfo* p = &this) return p; }

		public void PdsCertGenInfo_Destroy() {
			fixed(PdsCertGenInfo* p = &this) { Module.FreeStrings(p, 7); Module.FreeStrings(&p->FriendlyName, 1); }
		}

		public void PdsCertGenInfo_CopyFrom(PdsCertGenInfo* src) {
			PdsCertGenInfo copy = *src;
			Module.DupStrings(&copy, 7, 2);
			Module.DupStrings(&copy.FriendlyName, 1, 2);
			PdsCertGenInfo_Destroy();
			this = copy;
		}
	}

	/// <summary>
	/// 48 bytes: eight UTF-16 strings 0 to 32, mdpType 32, the hasTs byte at 36, tsType 40, tsTime
	/// 44.
	/// </summary>
	public unsafe struct PdsSigDict {
		public char* filter, subFilter, signerName, time, reason, location, contactInfo, hashType;
		public int mdpType;
		public byte hasTs;
		public char* tsType, tsTime;

		public PdsSigDict* PdsSigDict_Create() { this = default(PdsSigDict); fixed(PdsSigDict* p = &this) return p; }

		public void PdsSigDict_Destroy() {
			fixed(PdsSigDict* p = &this) { Module.FreeStrings(p, 8); Module.FreeStrings(&p->tsType, 2); }
		}

		public void PdsSigDict_CopyFrom(PdsSigDict* src) {
			PdsSigDict copy = *src;
			Module.DupStrings(&copy, 8, 2);
			Module.DupStrings(&copy.tsType, 2, 2);
			PdsSigDict_Destroy();
			this = copy;
		}
	}

	/// <summary>The XML client's 8-byte block, which owns nothing.</summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public unsafe struct PdsClientXml {
		public PdsClientXml* PdsClientXml_Create() { this = default(PdsClientXml); fixed(PdsClientXml* p = &this) return p; }

		public void PdsClientXml_Destroy() { }
	}
}
