/*
 * Wraps a native certificate-names record held through a raw pointer and exposes its thirteen text
 * slots as read-only strings, among them fingerprint, serial, issuer and subject parts, and
 * validity bounds. Construction allocates a block through Module.@new, runs PdsCertNames_Create
 * and stores the pointer it returns. The copying constructor then fills the record from another
 * wrapper's record. Dispose and the finalizer both destroy the record, free the block and null the
 * field.
 */
using System;

namespace PdsDotNetCtl {
	unsafe public class PdsCertNames : IDisposable {
		unsafe private protected PdfDigSigSub.PdsCertNames* m_pPdsCertNames = null;
		
		public unsafe PdsCertNames(PdsCertNames newVal) {
			PdfDigSigSub.PdsCertNames* pPdsCertNames = m_pPdsCertNames;
			if(pPdsCertNames != null) { pPdsCertNames->PdsCertNames_Destroy(); PdfDigSigSub.Module.delete(pPdsCertNames); }
			m_pPdsCertNames = null;
			// 52 bytes spans the thirteen 4-byte slots read below, offsets 0 through 0x30.
			PdfDigSigSub.PdsCertNames* pPdsCertNamesNew = (PdfDigSigSub.PdsCertNames*)PdfDigSigSub.Module.@new(52u);
			if(pPdsCertNamesNew == null) { m_pPdsCertNames = null; }
			else {
				try { m_pPdsCertNames = pPdsCertNamesNew->PdsCertNames_Create(); }
				catch { PdfDigSigSub.Module.delete(pPdsCertNamesNew); throw; }
			}
			m_pPdsCertNames->PdsCertNames_CopyFrom(newVal.m_pPdsCertNames);
		}

		public unsafe PdsCertNames() {
			PdfDigSigSub.PdsCertNames* pPdsCertNames = (PdfDigSigSub.PdsCertNames*)PdfDigSigSub.Module.@new(52u);
			if(pPdsCertNames == null) { m_pPdsCertNames = null; }
			else {
				try { m_pPdsCertNames = pPdsCertNames->PdsCertNames_Create(); }
				catch { PdfDigSigSub.Module.delete(pPdsCertNames); throw; }
			}
		}

		~PdsCertNames() { Dispose(false); }

		unsafe private void DestroyNative() {
			PdfDigSigSub.PdsCertNames* pPdsCertNames = m_pPdsCertNames;
			if(pPdsCertNames != null) { pPdsCertNames->PdsCertNames_Destroy(); PdfDigSigSub.Module.delete(pPdsCertNames); }
			m_pPdsCertNames = null;
		}
		unsafe private void FinalizeNative() {
			PdfDigSigSub.PdsCertNames* pPdsCertNames = m_pPdsCertNames;
			if(pPdsCertNames != null) { pPdsCertNames->PdsCertNames_Destroy(); PdfDigSigSub.Module.delete(pPdsCertNames); }
			m_pPdsCertNames = null;
		}
		/// <summary>
		/// Copies the null-terminated UTF-16 text at the pointer stored in this slot into a new
		/// managed string.
		/// </summary>
		unsafe public string FingerPrint { get { return new string(*(char**)m_pPdsCertNames); } }
		
		unsafe public string Serial { get { return new string(*(char**)((byte*)m_pPdsCertNames + 4)); } }
		
		unsafe public string IssuerCN { get { return new string(*(char**)((byte*)m_pPdsCertNames + 8)); } }
		
		unsafe public string IssuerOU { get { return new string(*(char**)((byte*)m_pPdsCertNames + 12)); } }
		
		unsafe public string IssuerO { get { return new string(*(char**)((byte*)m_pPdsCertNames + 0x10)); } }
		
		unsafe public string Issuer { get { return new string(*(char**)((byte*)m_pPdsCertNames + 0x14)); } }
		
		unsafe public string SubjectCN { get { return new string(*(char**)((byte*)m_pPdsCertNames + 0x18)); } }
		
		unsafe public string SubjectOU { get { return new string(*(char**)((byte*)m_pPdsCertNames + 0x1C)); } }
		
		unsafe public string SubjectO { get { return new string(*(char**)((byte*)m_pPdsCertNames + 0x20)); } }
		
		unsafe public string Subject { get { return new string(*(char**)((byte*)m_pPdsCertNames + 0x24)); } }
		
		/// <summary>
		/// NotBefore and NotAfter come back as text exactly as native code stored them. No date
		/// parsing happens here.
		/// </summary>
		unsafe public string NotBefore { get { return new string(*(char**)((byte*)m_pPdsCertNames + 0x28)); } }
		
		unsafe public string NotAfter { get { return new string(*(char**)((byte*)m_pPdsCertNames + 0x2C)); } }
		
		unsafe public string Option { get { return new string(*(char**)((byte*)m_pPdsCertNames + 0x30)); } }
		/// <summary>
		/// Returns the owned pointer without transferring ownership. It becomes dangling once this
		/// wrapper is disposed.
		/// </summary>
		unsafe protected internal PdfDigSigSub.PdsCertNames* getPtrPdsCertNames() { return m_pPdsCertNames; }
		
		/// <summary>
		/// Copies the given record into the owned one rather than taking over newVal.
		/// </summary>
		unsafe protected internal void setPtrPdsCertNames(PdfDigSigSub.PdsCertNames* newVal) { m_pPdsCertNames->PdsCertNames_CopyFrom(newVal); }
		unsafe protected virtual void Dispose(bool disposing) {
			if (disposing) {
				PdfDigSigSub.PdsCertNames* pPdsCertNames = m_pPdsCertNames;
				if(pPdsCertNames != null) { pPdsCertNames->PdsCertNames_Destroy(); PdfDigSigSub.Module.delete(pPdsCertNames); }
				m_pPdsCertNames = null;
			}
			else {
				FinalizeNative();
			}
		}

		/// <summary>
		/// Clears the pointer and suppresses finalization, so the native record is released once
		/// even if Dispose is called again.
		/// </summary>
		public void Dispose() {Dispose(true);GC.SuppressFinalize(this);
		} 
	} 
	} 
