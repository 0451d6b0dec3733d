/*
 * Wraps a native certificate alternative-names record held through a raw pointer and exposes its
 * eleven string slots as read-only properties. Each constructor allocates a block with
 * PdfDigSigSub.Module.@new, runs PdsCertAltNames_Create on it and keeps the pointer that call
 * returns. The copying constructor then has native code copy another wrapper's record into the new
 * one. Dispose and the finalizer both call PdsCertAltNames_Destroy, free the block with
 * Module.delete and clear the field.
 */
using System;

namespace PdsDotNetCtl {
	unsafe public class PdsCertAltNames : IDisposable {
		/// <summary>
		/// Owned native record. The properties dereference it without a null check, so they may
		/// only be read before Dispose.
		/// </summary>
		unsafe private protected PdfDigSigSub.PdsCertAltNames* m_pPdsCertAltNames = null;
		
		public unsafe PdsCertAltNames(PdsCertAltNames newVal) {
			PdfDigSigSub.PdsCertAltNames* pPdsCertAltNames = m_pPdsCertAltNames;
			if(pPdsCertAltNames != null) { pPdsCertAltNames->PdsCertAltNames_Destroy(); PdfDigSigSub.Module.delete(pPdsCertAltNames); }
			m_pPdsCertAltNames = null;
			// 44 bytes covers the eleven 4-byte slots the properties read, from offset 0 up to
			// 0x28 plus 4.
			PdfDigSigSub.PdsCertAltNames* pPdsCertAltNamesNew = (PdfDigSigSub.PdsCertAltNames*)PdfDigSigSub.Module.@new(44u);
			if(pPdsCertAltNamesNew == null) { m_pPdsCertAltNames = null; }
			else {
				try { m_pPdsCertAltNames = pPdsCertAltNamesNew->PdsCertAltNames_Create(); }
				catch { PdfDigSigSub.Module.delete(pPdsCertAltNamesNew); throw; }
			}
			m_pPdsCertAltNames->PdsCertAltNames_CopyFrom(newVal.m_pPdsCertAltNames);
		}

		public unsafe PdsCertAltNames() {
			PdfDigSigSub.PdsCertAltNames* pPdsCertAltNames = (PdfDigSigSub.PdsCertAltNames*)PdfDigSigSub.Module.@new(44u);
			if(pPdsCertAltNames == null) { m_pPdsCertAltNames = null; }
			else {
				try { m_pPdsCertAltNames = pPdsCertAltNames->PdsCertAltNames_Create(); }
				catch { PdfDigSigSub.Module.delete(pPdsCertAltNames); throw; }
			}
		}

		~PdsCertAltNames() { Dispose(false); }

		unsafe private void DestroyNative() {
			PdfDigSigSub.PdsCertAltNames* pPdsCertAltNames = m_pPdsCertAltNames;
			if(pPdsCertAltNames != null) { pPdsCertAltNames->PdsCertAltNames_Destroy(); PdfDigSigSub.Module.delete(pPdsCertAltNames); }
			m_pPdsCertAltNames = null;
		}
		unsafe private void FinalizeNative() {
			PdfDigSigSub.PdsCertAltNames* pPdsCertAltNames = m_pPdsCertAltNames;
			if(pPdsCertAltNames != null) { pPdsCertAltNames->PdsCertAltNames_Destroy(); PdfDigSigSub.Module.delete(pPdsCertAltNames); }
			m_pPdsCertAltNames = null;
		}
		/// <summary>
		/// Reads the pointer stored at this slot and builds a managed copy of the null-terminated
		/// UTF-16 text it points to.
		/// </summary>
		unsafe public string IssuerRFC822 { get { return new string(*(char**)m_pPdsCertAltNames); } }
		
		unsafe public string IssuerCN { get { return new string(*(char**)((byte*)m_pPdsCertAltNames + 4)); } }
		
		unsafe public string IssuerOU { get { return new string(*(char**)((byte*)m_pPdsCertAltNames + 8)); } }
		
		unsafe public string IssuerO { get { return new string(*(char**)((byte*)m_pPdsCertAltNames + 0x0C)); } }
		
		unsafe public string Issuer { get { return new string(*(char**)((byte*)m_pPdsCertAltNames + 0x10)); } }
		
		unsafe public string SubjectRFC822 { get { return new string(*(char**)((byte*)m_pPdsCertAltNames + 0x14)); } }
		
		unsafe public string SubjectCN { get { return new string(*(char**)((byte*)m_pPdsCertAltNames + 0x18)); } }
		
		unsafe public string SubjectOU { get { return new string(*(char**)((byte*)m_pPdsCertAltNames + 0x1C)); } }
		
		unsafe public string SubjectO { get { return new string(*(char**)((byte*)m_pPdsCertAltNames + 0x20)); } }
		
		unsafe public string Subject { get { return new string(*(char**)((byte*)m_pPdsCertAltNames + 0x24)); } }
		
		unsafe public string Option { get { return new string(*(char**)((byte*)m_pPdsCertAltNames + 0x28)); } }
		/// <summary>
		/// Returns the owned pointer without giving up ownership. The pointer is invalid once this
		/// wrapper is disposed.
		/// </summary>
		unsafe protected internal PdfDigSigSub.PdsCertAltNames* getPtrPdsCertAltNames() { return m_pPdsCertAltNames; }
		
		/// <summary>
		/// Copies newVal's contents into the owned record instead of adopting newVal, so the caller
		/// still owns and frees newVal.
		/// </summary>
		unsafe protected internal void setPtrPdsCertAltNames(PdfDigSigSub.PdsCertAltNames* newVal) { m_pPdsCertAltNames->PdsCertAltNames_CopyFrom(newVal); }
		unsafe protected virtual void Dispose(bool disposing) {
			if (disposing) {
				PdfDigSigSub.PdsCertAltNames* pPdsCertAltNames = m_pPdsCertAltNames;
				if(pPdsCertAltNames != null) { pPdsCertAltNames->PdsCertAltNames_Destroy(); PdfDigSigSub.Module.delete(pPdsCertAltNames); }
				m_pPdsCertAltNames = null;
			}
			else {
				FinalizeNative();
			}
		}

		/// <summary>
		/// SuppressFinalize keeps the finalizer from running after an explicit Dispose. Because the
		/// field is cleared, a second Dispose finds null and does nothing.
		/// </summary>
		public void Dispose() {Dispose(true);GC.SuppressFinalize(this);
		} 
	} 
	} 
