/*
 * Forwards module-level signing operations to a native object allocated in the constructor and
 * released by Dispose or the finalizer. Each operation calls the native method and casts its
 * integer result to PdsErrCode or PdsCertFlag. Argument wrappers are passed by their raw pointers,
 * so they must stay undisposed for the duration of the call.
 */
using System;

namespace PdsDotNetCtl {
	unsafe public class PdsModule : IDisposable {
		unsafe private protected PdfDigSigSub.PdsModule* m_pPdsModule = null;

		public unsafe PdsModule() {
			m_pPdsModule = null;
			// Allocates a 4-byte block and stores it in the field only after PdsModule_Create
			// succeeds.
			PdfDigSigSub.PdsModule* pPdsModule = (PdfDigSigSub.PdsModule*)PdfDigSigSub.Module.@new(4u);
			if(pPdsModule == null) { m_pPdsModule = null; }
			else {
				try { pPdsModule->PdsModule_Create(); }
				catch { PdfDigSigSub.Module.delete(pPdsModule); throw; }
				m_pPdsModule = pPdsModule;
			}
		}

		~PdsModule() { Dispose(false); }

		unsafe private void DestroyNative() {
			PdfDigSigSub.PdsModule* pPdsModule = m_pPdsModule;
			if(pPdsModule != null) { pPdsModule->PdsModule_Destroy(); PdfDigSigSub.Module.delete(pPdsModule); }
			m_pPdsModule = null;
		}
		unsafe private void FinalizeNative() {
			PdfDigSigSub.PdsModule* pPdsModule = m_pPdsModule;
			if(pPdsModule != null) { pPdsModule->PdsModule_Destroy(); PdfDigSigSub.Module.delete(pPdsModule); }
			m_pPdsModule = null;
		}
		/// <summary>
		/// Returns the native status as PdsErrCode. The operations below are called on the same
		/// native object, so the order of calls is left to the caller.
		/// </summary>
		unsafe public PdsErrCode load() { return ((PdsErrCode)m_pPdsModule->PdsModule_Load()); }
		
		unsafe public PdsErrCode getSignNames(PdsNamesSet signNames) {
			// Passes the set's raw pointer, so the set must not be disposed before this call
			// returns.
			return ((PdsErrCode)m_pPdsModule->PdsModule_GetSignNames(signNames.getPtrPdsNamesSet()));
		}
		
		unsafe public PdsErrCode getCertNames(PdsNamesSet certNames) {
			return ((PdsErrCode)m_pPdsModule->PdsModule_GetCertNames(certNames.getPtrPdsNamesSet()));
		}
		
		unsafe public PdsErrCode getOutputNames(PdsNamesSet outputNames) {
			return ((PdsErrCode)m_pPdsModule->PdsModule_GetOutputNames(outputNames.getPtrPdsNamesSet()));
		}
		
		/// <summary>
		/// The verify flag goes to native code as is, and the returned integer is cast to
		/// PdsCertFlag.
		/// </summary>
		unsafe public PdsCertFlag getDefaultCertFlag(Boolean verify) { return ((PdsCertFlag)m_pPdsModule->PdsModule_GetDefaultCertFlag(verify)); }
		
		unsafe public PdsErrCode certGenerate(PdsCertGenInfo genInfo) {
			// Native code receives the generation record's pointer, including any KeyType,
			// SerialNumber, LimitDays or Options values set through PdsCertGenInfo.
			return ((PdsErrCode)m_pPdsModule->PdsModule_CertGenerate(genInfo.getPtrPdsCertGenInfo()));
		}
		unsafe protected virtual void Dispose(bool disposing) {
			if (disposing) {
				PdfDigSigSub.PdsModule* pPdsModule = m_pPdsModule;
				if(pPdsModule != null) { pPdsModule->PdsModule_Destroy(); PdfDigSigSub.Module.delete(pPdsModule); }
				m_pPdsModule = null;
			}
			else {
				FinalizeNative();
			}
		}

		public void Dispose() {Dispose(true);GC.SuppressFinalize(this);
		} 
	} 
	} 
