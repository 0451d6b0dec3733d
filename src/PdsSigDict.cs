/*
 * Wraps a native signature-dictionary record held through a raw pointer and exposes its fields
 * read-only. Most slots are text, mdpType is an int and hasTs is a single flag byte. Construction
 * allocates a block, runs PdsSigDict_Create and keeps the pointer it returns. The copying variant
 * then copies another wrapper's record into it. Dispose and the finalizer both destroy the record,
 * free the block and clear the field.
 */
using System;

namespace PdsDotNetCtl {
	unsafe public class PdsSigDict : IDisposable {
		unsafe private protected PdfDigSigSub.PdsSigDict* m_pPdsSigDict = null;
		
		public unsafe PdsSigDict(PdsSigDict newVal) {
			PdfDigSigSub.PdsSigDict* pPdsSigDict = m_pPdsSigDict;
			if(pPdsSigDict != null) { pPdsSigDict->PdsSigDict_Destroy(); PdfDigSigSub.Module.delete(pPdsSigDict); }
			m_pPdsSigDict = null;
			// 48 bytes spans the slots read below, up to tsTime at offset 44 plus 4.
			PdfDigSigSub.PdsSigDict* pPdsSigDictNew = (PdfDigSigSub.PdsSigDict*)PdfDigSigSub.Module.@new(48u);
			if(pPdsSigDictNew == null) { m_pPdsSigDict = null; }
			else {
				try { m_pPdsSigDict = pPdsSigDictNew->PdsSigDict_Create(); }
				catch { PdfDigSigSub.Module.delete(pPdsSigDictNew); throw; }
			}
			m_pPdsSigDict->PdsSigDict_CopyFrom(newVal.m_pPdsSigDict);
		}

		public unsafe PdsSigDict() {
			PdfDigSigSub.PdsSigDict* pPdsSigDict = (PdfDigSigSub.PdsSigDict*)PdfDigSigSub.Module.@new(48u);
			if(pPdsSigDict == null) { m_pPdsSigDict = null; }
			else {
				try { m_pPdsSigDict = pPdsSigDict->PdsSigDict_Create(); }
				catch { PdfDigSigSub.Module.delete(pPdsSigDict); throw; }
			}
		}

		~PdsSigDict() { Dispose(false); }

		unsafe private void DestroyNative() {
			PdfDigSigSub.PdsSigDict* pPdsSigDict = m_pPdsSigDict;
			if(pPdsSigDict != null) { pPdsSigDict->PdsSigDict_Destroy(); PdfDigSigSub.Module.delete(pPdsSigDict); }
			m_pPdsSigDict = null;
		}
		unsafe private void FinalizeNative() {
			PdfDigSigSub.PdsSigDict* pPdsSigDict = m_pPdsSigDict;
			if(pPdsSigDict != null) { pPdsSigDict->PdsSigDict_Destroy(); PdfDigSigSub.Module.delete(pPdsSigDict); }
			m_pPdsSigDict = null;
		}
		/// <summary>
		/// Builds a managed copy of the null-terminated UTF-16 text whose pointer is stored at this
		/// slot.
		/// </summary>
		unsafe public string filter { get { return new string(*(char**)m_pPdsSigDict); } }
		
		unsafe public string subFilter { get { return new string(*(char**)((byte*)m_pPdsSigDict + 4)); } }
		
		unsafe public string signerName { get { return new string(*(char**)((byte*)m_pPdsSigDict + 8)); } }
		
		unsafe public string time { get { return new string(*(char**)((byte*)m_pPdsSigDict + 0x0C)); } }
		
		unsafe public string reason { get { return new string(*(char**)((byte*)m_pPdsSigDict + 0x10)); } }
		
		unsafe public string location { get { return new string(*(char**)((byte*)m_pPdsSigDict + 0x14)); } }
		
		unsafe public string contactInfo { get { return new string(*(char**)((byte*)m_pPdsSigDict + 0x18)); } }
		
		unsafe public string hashType { get { return new string(*(char**)((byte*)m_pPdsSigDict + 0x1C)); } }
		
		/// <summary>
		/// Reads a 4-byte signed integer at offset 32 rather than a pointer, so no string is built.
		/// </summary>
		unsafe public int mdpType { get { return (*(int*)((byte*)m_pPdsSigDict + 32)); } }
		
		/// <summary>
		/// Only the byte at offset 36 is tested. Any nonzero value reads as true, for example 1 or
		/// 0xFF both give true.
		/// </summary>
		unsafe public bool hasTs { get { return *((byte*)m_pPdsSigDict + 36) != 0; } }
		
		/// <summary>
		/// tsType and tsTime are read whatever hasTs says.
		/// </summary>
		unsafe public string tsType { get { return new string(*(char**)((byte*)m_pPdsSigDict + 40)); } }
		
		unsafe public string tsTime { get { return new string(*(char**)((byte*)m_pPdsSigDict + 44)); } }
		/// <summary>
		/// Returns the owned pointer while this wrapper keeps ownership. It must not be used after
		/// Dispose.
		/// </summary>
		unsafe protected internal PdfDigSigSub.PdsSigDict* getPtrPdsSigDict() { return m_pPdsSigDict; }
		
		/// <summary>
		/// Copies newVal's contents into the owned record. The caller keeps newVal.
		/// </summary>
		unsafe protected internal void setPtrPdsSigDict(PdfDigSigSub.PdsSigDict* newVal) { m_pPdsSigDict->PdsSigDict_CopyFrom(newVal); }
		unsafe protected virtual void Dispose(bool disposing) {
			if (disposing) {
				PdfDigSigSub.PdsSigDict* pPdsSigDict = m_pPdsSigDict;
				if(pPdsSigDict != null) { pPdsSigDict->PdsSigDict_Destroy(); PdfDigSigSub.Module.delete(pPdsSigDict); }
				m_pPdsSigDict = null;
			}
			else {
				FinalizeNative();
			}
		}

		/// <summary>
		/// After the first call the field is null, so repeated calls are no-ops. SuppressFinalize
		/// skips the finalizer's release.
		/// </summary>
		public void Dispose() {Dispose(true);GC.SuppressFinalize(this);
		} 
	} 
	} 
