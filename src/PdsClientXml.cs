/*
 * Owns an 8-byte native client-XML object for the lifetime of the wrapper. The constructor
 * allocates it, runs PdsClientXml_Create and keeps the allocated pointer itself. Dispose and the
 * finalizer destroy it, free it and null the field.
 */
using System;

namespace PdsDotNetCtl {
	unsafe public class PdsClientXml : IDisposable {
		unsafe private protected PdfDigSigSub.PdsClientXml* m_pPdsClientXml = null;

		public unsafe PdsClientXml() {
			m_pPdsClientXml = null;
			// The field is assigned only after Create succeeds, so a throwing Create leaves it
			// null.
			PdfDigSigSub.PdsClientXml* pPdsClientXml = (PdfDigSigSub.PdsClientXml*)PdfDigSigSub.Module.@new(8u);
			if(pPdsClientXml == null) { m_pPdsClientXml = null; }
			else {
				try { pPdsClientXml->PdsClientXml_Create(); }
				catch { PdfDigSigSub.Module.delete(pPdsClientXml); throw; }
				m_pPdsClientXml = pPdsClientXml;
			}
		}

		~PdsClientXml() { Dispose(false); }

		unsafe private void DestroyNative() {
			PdfDigSigSub.PdsClientXml* pPdsClientXml = m_pPdsClientXml;
			if(pPdsClientXml != null) { pPdsClientXml->PdsClientXml_Destroy(); PdfDigSigSub.Module.delete(pPdsClientXml); }
			m_pPdsClientXml = null;
		}
		unsafe private void FinalizeNative() {
			PdfDigSigSub.PdsClientXml* pPdsClientXml = m_pPdsClientXml;
			if(pPdsClientXml != null) { pPdsClientXml->PdsClientXml_Destroy(); PdfDigSigSub.Module.delete(pPdsClientXml); }
			m_pPdsClientXml = null;
		}
		unsafe protected virtual void Dispose(bool disposing) {
			if (disposing) {
				PdfDigSigSub.PdsClientXml* pPdsClientXml = m_pPdsClientXml;
				if(pPdsClientXml != null) { pPdsClientXml->PdsClientXml_Destroy(); PdfDigSigSub.Module.delete(pPdsClientXml); }
				m_pPdsClientXml = null;
			}
			else {
				FinalizeNative();
			}
		}

		/// <summary>
		/// A second call finds the field null and does nothing. SuppressFinalize prevents another
		/// release from the finalizer.
		/// </summary>
		public void Dispose() {Dispose(true);GC.SuppressFinalize(this);
		} 
	} 
	} 
