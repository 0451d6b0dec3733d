// Stand-in for the native PDF-signing engine: its allocator and the memory layer of the blocks
// that the PdsDotNetCtl wrappers read at fixed 4-byte slots (32-bit pointers).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PdfDigSigSub {
	/// <summary>
	/// The engine's allocator (@new, delete) and the constructors, copies and releases of the
	/// blocks whose strings are ANSI (sbyte*).
	/// </summary>
	public static unsafe class Module {
		public static void* @new(uint size) { return (void*)Marshal.AllocHGlobal((int)size); }

		public static void delete(void* p) { Marshal.FreeHGlobal((IntPtr)p); }

		/// <summary>
		/// Frees the count string pointers that start at first, and clears them.
		/// </summary>
		internal static void FreeStrings(void* first, int count) {
			for(void** p = (void**)first; count > 0; count--, p++) { delete(*p); *p = null; }
		}

		/// <summary>
		/// Points the count string pointers that start at first at copies of their strings, whose
		/// characters are unit bytes wide (1 for sbyte*, 2 for char*).
		/// </summary>
		internal static void DupStrings(void* first, int count, int unit) {
			for(void** p = (void**)first; count > 0; count--, p++) {
				if(*p == null) continue;
				uint length = 0;
				if(unit == 1) { while(((byte*)*p)[length] != 0) length++; }
				else { while(((char*)*p)[length] != 0) length++; }
				uint size = (length + 1) * (uint)unit;
				void* copy = @new(size);
				Buffer.MemoryCopy(*p, copy, size, size);
				*p = copy;
			}
		}

		public static PdsSigField* Ctor_PdsSigField(PdsSigField* p) { *p = default(PdsSigField); return p; }

		public static void PdsSigField_freemembers(PdsSigField* p) { FreeStrings(&p->Name, 1); }

		public static void PdsSigFieldop_Assign(PdsSigField* dst, PdsSigField* src) {
			PdsSigField copy = *src;
			DupStrings(&copy.Name, 1, 1);
			PdsSigField_freemembers(dst);
			*dst = copy;
		}

		public static PdsCertDefine* Ctor_PdsCertDefine(PdsCertDefine* p) { *p = default(PdsCertDefine); return p; }

		public static void PdsCertDefine_freemembers(PdsCertDefine* p) { FreeStrings(p, 4); }

		public static void PdsCertDefineop_Assign(PdsCertDefine* dst, PdsCertDefine* src) {
			PdsCertDefine copy = *src;
			DupStrings(&copy, 4, 1);
			PdsCertDefine_freemembers(dst);
			*dst = copy;
		}

		public static PdsEncryptionCert* Ctor_PdsEncryptionCert(PdsEncryptionCert* p) { *p = default(PdsEncryptionCert); return p; }

		public static void PdsEncryptionCert_freemembers(PdsEncryptionCert* p) { PdsCertDefine_freemembers(&p->Cert); }

		public static void PdsEncryptionCertop_Assign(PdsEncryptionCert* dst, PdsEncryptionCert* src) {
			PdsEncryptionCert copy = *src;
			DupStrings(&copy.Cert, 4, 1);
			PdsEncryptionCert_freemembers(dst);
			*dst = copy;
		}

		public static PdsSignInfo* Ctor_PdsSignInfo(PdsSignInfo* p) { *p = default(PdsSignInfo); return p; }

		public static void PdsSignInfo_freemembers(PdsSignInfo* p) {
			FreeStrings(&p->Name, 1);
			PdsSigField_freemembers(&p->Field);
			FreeStrings(&p->Reason, 3);
			FreeStrings(&p->TimestampUrl, 3);
		}

		public static PdsCertInfo* Ctor_PdsCertInfo(PdsCertInfo* p) { *p = default(PdsCertInfo); return p; }

		public static void PdsCertInfo_freemembers(PdsCertInfo* p) {
			FreeStrings(&p->Name, 1);
			PdsCertDefine_freemembers(&p->Cert);
			FreeStrings(&p->FilePath, 1);
		}

		public static PdsOutputInfo* Ctor_PdsOutputInfo(PdsOutputInfo* p) { *p = default(PdsOutputInfo); return p; }

		public static void PdsOutputInfo_freemembers(PdsOutputInfo* p) {
			FreeStrings(&p->Name, 1);
			freeCerts(p);
		}

		/// <summary>
		/// Lets go of the entries held, then gives the block certsNum zeroed entries.
		/// </summary>
		public static void allocCerts(PdsOutputInfo* p, int certsNum) {
			freeCerts(p);
			p->Certs = (PdsEncryptionCert*)@new((uint)(certsNum * sizeof(PdsEncryptionCert)));
			for(int i = 0; i < certsNum; i++) Ctor_PdsEncryptionCert(p->Certs + i);
			p->CertsNum = certsNum;
		}

		/// <summary>
		/// The entry idx of the block, or null outside 0..count-1.
		/// </summary>
		public static PdsEncryptionCert* getCerts(PdsOutputInfo* p, int idx) {
			return idx >= 0 && idx < p->CertsNum ? p->Certs + idx : null;
		}

		public static void freeCerts(PdsOutputInfo* p) {
			for(int i = 0; i < p->CertsNum; i++) PdsEncryptionCert_freemembers(p->Certs + i);
			delete(p->Certs);
			p->Certs = null;
			p->CertsNum = 0;
		}

		public static PdsNamesSet* Ctor_PdsNamesSet(PdsNamesSet* p) { *p = default(PdsNamesSet); return p; }

		public static void PdsNamesSet_free(PdsNamesSet* p) {
			FreeStrings(p->Names, p->Size);
			delete(p->Names);
			*p = default(PdsNamesSet);
		}

		/// <summary>
		/// Lets go of what the set held, then fills it with ANSI copies of names.
		/// </summary>
		internal static void PdsNamesSet_fill(PdsNamesSet* p, IList<string> names) {
			PdsNamesSet_free(p);
			p->Names = (sbyte**)@new((uint)(names.Count * sizeof(sbyte*)));
			for(int i = 0; i < names.Count; i++) p->Names[i] = (sbyte*)Marshal.StringToHGlobalAnsi(names[i]);
			p->Size = names.Count;
		}
	}
}
