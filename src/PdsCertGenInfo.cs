/*
 * Wraps a native certificate-generation record held through a raw pointer. Its text slots are
 * exposed as read-only strings, and four numeric slots (KeyType, SerialNumber, LimitDays, Options)
 * can be read and written directly in native memory. Construction allocates a block, runs
 * PdsCertGenInfo_Create and keeps the returned pointer. The copying variant then copies another
 * wrapper's record into it. Dispose and the finalizer destroy and free the record and null the
 * field. PdsModule.certGenerate passes this record's pointer to native code.
 */
using System;

namespace PdsDotNetCtl {
	unsafe public class PdsCertGenInfo : IDisposable {
		unsafe private protected PdfDigSigSub.PdsCertGenInfo* m_pPdsCertGenInfo = null;
		
		public unsafe PdsCertGenInfo(PdsCertGenInfo newVal) {
			PdfDigSigSub.PdsCertGenInfo* pPdsCertGenInfo = m_pPdsCertGenInfo;
			if(pPdsCertGenInfo != null) { pPdsCertGenInfo->PdsCertGenInfo_Destroy(); PdfDigSigSub.Module.delete(pPdsCertGenInfo); }
			m_pPdsCertGenInfo = null;
			// 48 bytes spans the twelve 4-byte slots used below, offsets 0 through 44.
			PdfDigSigSub.PdsCertGenInfo* pPdsCertGenInfoNew = (PdfDigSigSub.PdsCertGenInfo*)PdfDigSigSub.Module.@new(48u);
			if(pPdsCertGenInfoNew == null) { m_pPdsCertGenInfo = null; }
			else {
				try { m_pPdsCertGenInfo = pPdsCertGenInfoNew->PdsCertGenInfo_Create(); }
				catch { PdfDigSigSub.Module.delete(pPdsCertGenInfoNew); throw; }
			}
			m_pPdsCertGenInfo->PdsCertGenInfo_CopyFrom(newVal.m_pPdsCertGenInfo);
		}

		public unsafe PdsCertGenInfo() {
			PdfDigSigSub.PdsCertGenInfo* pPdsCertGenInfo = (PdfDigSigSub.PdsCertGenInfo*)PdfDigSigSub.Module.@new(48u);
			if(pPdsCertGenInfo == null) { m_pPdsCertGenInfo = null; }
			else {
				try { m_pPdsCertGenInfo = pPdsCertGenInfo->PdsCertGenInfo_Create(); }
				catch { PdfDigSigSub.Module.delete(pPdsCertGenInfo); throw; }
			}
		}

		~PdsCertGenInfo() { Dispose(false); }

		unsafe private void DestroyNative() {
			PdfDigSigSub.PdsCertGenInfo* pPdsCertGenInfo = m_pPdsCertGenInfo;
			if(pPdsCertGenInfo != null) { pPdsCertGenInfo->PdsCertGenInfo_Destroy(); PdfDigSigSub.Module.delete(pPdsCertGenInfo); }
			m_pPdsCertGenInfo = null;
		}
		unsafe private void FinalizeNative() {
			PdfDigSigSub.PdsCertGenInfo* pPdsCertGenInfo = m_pPdsCertGenInfo;
			if(pPdsCertGenInfo != null) { pPdsCertGenInfo->PdsCertGenInfo_Destroy(); PdfDigSigSub.Module.delete(pPdsCertGenInfo); }
			m_pPdsCertGenInfo = null;
		}
		/// <summary>
		/// Each string property copies the null-terminated UTF-16 text whose pointer sits at the
		/// given offset. Strings already returned do not follow later native changes.
		/// </summary>
		unsafe public string CommonName { get { return new string(*(char**)m_pPdsCertGenInfo); } }
		
		unsafe public string OrganizationUnit { get { return new string(*(char**)((byte*)m_pPdsCertGenInfo + 4)); } }
		
		unsafe public string Organization { get { return new string(*(char**)((byte*)m_pPdsCertGenInfo + 8)); } }
		
		unsafe public string Locality { get { return new string(*(char**)((byte*)m_pPdsCertGenInfo + 12)); } }
		
		unsafe public string StateOrProvince { get { return new string(*(char**)((byte*)m_pPdsCertGenInfo + 0x10)); } }
		
		unsafe public string CountryName { get { return new string(*(char**)((byte*)m_pPdsCertGenInfo + 0x14)); } }
		
		unsafe public string Mail { get { return new string(*(char**)((byte*)m_pPdsCertGenInfo + 0x18)); } }
		
		/// <summary>
		/// The setter writes straight into the native record, with no validation or range check on
		/// the value.
		/// </summary>
		unsafe public uint KeyType { get { return (*(uint*)((byte*)m_pPdsCertGenInfo + 0x1C)); } set { *(uint*)((byte*)m_pPdsCertGenInfo + 0x1C) = value; } }
		
		unsafe public uint SerialNumber { get { return (*(uint*)((byte*)m_pPdsCertGenInfo + 32)); } set { *(uint*)((byte*)m_pPdsCertGenInfo + 32) = value; } }
		
		unsafe public uint LimitDays { get { return (*(uint*)((byte*)m_pPdsCertGenInfo + 36)); } set { *(uint*)((byte*)m_pPdsCertGenInfo + 36) = value; } }
		
		unsafe public string FriendlyName { get { return new string(*(char**)((byte*)m_pPdsCertGenInfo + 40)); } }
		
		unsafe public uint Options { get { return (*(uint*)((byte*)m_pPdsCertGenInfo + 44)); } set { *(uint*)((byte*)m_pPdsCertGenInfo + 44) = value; } }
		/// <summary>
		/// Exposes the owned pointer while this wrapper keeps ownership. It must not be used after
		/// Dispose.
		/// </summary>
		unsafe protected internal PdfDigSigSub.PdsCertGenInfo* getPtrPdsCertGenInfo() { return m_pPdsCertGenInfo; }
		
		/// <summary>
		/// Copies the pointed-to record into the owned one. The caller keeps ownership of newVal.
		/// </summary>
		unsafe protected internal void setPtrPdsCertGenInfo(PdfDigSigSub.PdsCertGenInfo* newVal) { m_pPdsCertGenInfo->PdsCertGenInfo_CopyFrom(newVal); }
		unsafe protected virtual void Dispose(bool disposing) {
			if (disposing) {
				PdfDigSigSub.PdsCertGenInfo* pPdsCertGenInfo = m_pPdsCertGenInfo;
				if(pPdsCertGenInfo != null) { pPdsCertGenInfo->PdsCertGenInfo_Destroy(); PdfDigSigSub.Module.delete(pPdsCertGenInfo); }
				m_pPdsCertGenInfo = null;
			}
			else {
				// The finalizer path releases the native record exactly as the disposing path
				// does.
				FinalizeNative();
			}
		}

		/// <summary>
		/// Suppressing finalization after an explicit release keeps the native block from being
		/// destroyed twice. A repeated call sees the cleared field and returns.
		/// </summary>
		public void Dispose() {Dispose(true);GC.SuppressFinalize(this);
		} 
	} 
	} 
