using System;

namespace PdsDotNetCtl {
	/// <summary>
	/// Managed handle to the native signature engine. Call load before querying names or generating
	/// certificates.
	/// </summary>
	unsafe public class PdsModule : IDisposable {
		unsafe private protected PdfDigSigSub.PdsModule* m_pPsdModule = null;

		public unsafe PdsModule() {
			m_pPsdModule = null;
			// 4 bytes are allocated and Create is run in place on them.
			PdfDigSigSub.PdsModule* pPsdModule = (PdfDigSigSub.PdsModule*)PdfDigSigSub.Module.@new(4u);
			if(pPsdModule == null) { m_pPsdModule = null; }
			else {
				try { pPsdModule->PdsModule_Create(); }
				catch { PdfDigSigSub.Module.delete(pPsdModule); throw; }
				// Stored only after Create succeeds. On failure the memory has been deleted and
				// the field stays null.
				m_pPsdModule = pPsdModule;
			}
		}

		~PdsModule() { Dispose(false); }

		unsafe private void DestroyNative() {
			PdfDigSigSub.PdsModule* pPsdModule = m_pPsdModule;
			if(pPsdModule != null) { pPsdModule->PdsModule_Destroy(); PdfDigSigSub.Module.delete(pPsdModule); }
			m_pPsdModule = null;
		}
		unsafe private void FinalizeNative() {
			PdfDigSigSub.PdsModule* pPsdModule = m_pPsdModule;
			if(pPsdModule != null) { pPsdModule->PdsModule_Destroy(); PdfDigSigSub.Module.delete(pPsdModule); }
			m_pPsdModule = null;
		}
		unsafe public PdsErrCode load() { return ((PdsErrCode)m_pPsdModule->PdsModule_Load()); }
		
		/// <summary>
		/// The caller's PdsNamesSet is filled in place through its native pointer. The set stays
		/// owned and disposed by the caller.
		/// </summary>
		unsafe public PdsErrCode getSignNames(PdsNamesSet signNames) {
			PdfDigSigSub.PdsNamesSet* signNamestemp = signNames.getPtrPdsNamesSet();
			return ((PdsErrCode)m_pPsdModule->PdsModule_GetSignNames(signNamestemp));
		}
		
		unsafe public PdsErrCode getCertNames(PdsNamesSet certNames) {
			PdfDigSigSub.PdsNamesSet* certNamestemp = certNames.getPtrPdsNamesSet();
			return ((PdsErrCode)m_pPsdModule->PdsModule_GetCertNames(certNamestemp));
		}
		
		unsafe public PdsErrCode getOutputNames(PdsNamesSet outputNames) {
			PdfDigSigSub.PdsNamesSet* outputNamestemp = outputNames.getPtrPdsNamesSet();
			return ((PdsErrCode)m_pPsdModule->PdsModule_GetOutputNames(outputNamestemp));
		}
		
		/// <summary>
		/// The engine's raw return value is cast to PdsCertFlag without range checking.
		/// </summary>
		unsafe public PdsCertFlag getDefaultCertFlag(Boolean verify) { return ((PdsCertFlag)m_pPsdModule->PdsModule_GetDefaultCertFlag(verify)); }
		
		/// <summary>
		/// Passes genInfo's own native block, so values set through its property setters are used
		/// directly. genInfo must stay undisposed for the call.
		/// </summary>
		unsafe public PdsErrCode certGenerate(PdsCertGenInfo genInfo) {
			PdfDigSigSub.PdsCertGenInfo* genInfotemp = genInfo.getPtrPdsCertGenInfo();
			return ((PdsErrCode)m_pPsdModule->PdsModule_CertGenerate(genInfotemp));
		}
		/// <summary>
		/// Freeing then zeroing the field keeps a second Dispose from releasing the engine object
		/// again.
		/// </summary>
		unsafe protected virtual void Dispose(bool disposing) {
			if (disposing) {
				PdfDigSigSub.PdsModule* pPsdModule = m_pPsdModule;
				if(pPsdModule != null) { pPsdModule->PdsModule_Destroy(); PdfDigSigSub.Module.delete(pPsdModule); }
				m_pPsdModule = null;
			}
			else {
				FinalizeNative();
			}
		}

		public void Dispose() {Dispose(true);GC.SuppressFinalize(this);
		} 
	} 
	} 
