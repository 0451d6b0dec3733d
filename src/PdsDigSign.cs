/*
 * Wraps natively allocated signing structures (a signature field, a certificate definition, an
 * encryption cert, signing info, cert info, output info and a names set) in disposable managed
 * classes, alongside a plain managed float rectangle. Each wrapper allocates a block of fixed size
 * through PdfDigSigSub.Module.@new and runs the native constructor on it. It then reads or writes
 * scalar fields at fixed byte offsets and exposes string fields read-only. Where one native struct
 * embeds another, the outer wrapper keeps a separate managed wrapper for the inner part; setPtr
 * copies native contents into that wrapper, and getPtr copies them back before returning the
 * pointer. Dispose releases a block's members through a native free routine before deleting the
 * block, then clears the pointer.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
 
namespace PdsDotNetCtl {
	/// <summary>
	/// Managed-only rectangle with corners (ax, ay) and (bx, by). It owns no native memory, so its
	/// destroy, finalize and Dispose bodies do nothing, and PdsSigField copies its four floats into
	/// native memory itself.
	/// </summary>
	public class PdsRectF : IDisposable {
		private protected float m_ax; 
		private protected float m_ay; 
		private protected float m_bx; 
		private protected float m_by; 
		/// <summary>
		/// Copies the four coordinates by value, so later edits to either rectangle don't reach the
		/// other.
		/// </summary>
		public PdsRectF(PdsRectF r) {
			m_ax = r.m_ax;
			m_ay = r.m_ay;
			m_bx = r.m_bx;
			m_by = r.m_by;
			return;
		}

		/// <summary>
		/// All four coordinates start at zero; PdsSigField's default constructor writes these zeros
		/// into its native block.
		/// </summary>
		public PdsRectF() {
			m_ay = 0.0F;
			m_ax = 0.0F;
			m_by = 0.0F;
			m_bx = 0.0F;
			return;
		}

		void DestroyNative() {
			return;
		}


		void FinalizeNative() {
			return;
		}

		/// <summary>
		/// These are instance methods marked SpecialName, not static C# operators, so C# callers
		/// invoke them by name, as in a.op_Equality(b). The == operator on two PdsRectF references
		/// still compares references.
		/// </summary>
		[SpecialName]
		public PdsRectF op_Assign(PdsRectF r) {
			m_ax = r.m_ax;
			m_ay = r.m_ay;
			m_bx = r.m_bx;
			m_by = r.m_by;
			return this;
		}

		[SpecialName]
		[return: MarshalAs(UnmanagedType.U1)]
		public bool op_Equality(PdsRectF r) {
			return m_ax == r.m_ax && m_ay == r.m_ay && m_bx == r.m_bx && m_by == r.m_by;
		}

		[SpecialName]
		[return: MarshalAs(UnmanagedType.U1)]
		public bool op_Inequality(PdsRectF r) {
			return !op_Equality(r);
		}

		/// <summary>
		/// Orders by ax, then ay, then bx, then by. For (0, 1, 5, 5) against (0, 2, 0, 0), ax ties
		/// and ay 1 &lt; 2 decides, so the result is true without reading bx or by. Equal
		/// rectangles give false.
		/// </summary>
		[SpecialName]
		[return: MarshalAs(UnmanagedType.U1)]
		public bool op_LessThan(PdsRectF r) {
			if (m_ax != r.m_ax)
				return m_ax < r.m_ax;
			if (m_ay != r.m_ay)
				return m_ay < r.m_ay;
			if (m_bx != r.m_bx)
				return m_bx < r.m_bx;
			return m_by < r.m_by;
		}

		public float ax {
			get { return m_ax; }
			set { m_ax = value; }
		}

		public float ay {
			get { return m_ay; }
			set { m_ay = value; }
		}

		public float bx {
			get { return this.m_bx; }
			set {
				m_bx = value;
			}
		}

		public float by {
			get { return this.m_by; }
			set {
				m_by = value;
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] 
									   bool disposing) {
			return;
		}
		/// <summary>
		/// Runs the managed release path, then tells the runtime to skip finalization for this
		/// object; the other wrappers end the same way.
		/// </summary>
		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

	}

	/// <summary>
	/// Wraps a 24-byte native signature field: name char pointer at offset 0, page int at 4, and
	/// the four rectangle floats at 8, 12, 16 and 20. Page writes straight to native memory, while
	/// the floats are mirrored in RectF and written back by getPtrPdsSigField.
	/// </summary>
	public unsafe class PdsSigField : IDisposable 
	{
		private protected PdfDigSigSub.PdsSigField* m_pPdsSigField;

		/// <summary>
		/// Managed mirror of the rectangle floats; edits stay here until getPtrPdsSigField copies
		/// them into the native block.
		/// </summary>
		public PdsRectF RectF;

		/// <summary>
		/// Deep copy into a fresh native block through the native assign routine, with this
		/// instance getting its own PdsRectF copy. On a new object the pointer and RectF are still
		/// null, so the DestroyNative call at the start does nothing.
		/// </summary>
		public PdsSigField(PdsSigField newVal) {
			DestroyNative();

			// Allocation pattern shared by every wrapper: reserve the bytes, then run the native
			// constructor on them. If the constructor throws, the finally block deletes the raw
			// block. If the allocation returns null, no constructor runs and the wrapper keeps a
			// null pointer.
			PdfDigSigSub.PdsSigField* raw = (PdfDigSigSub.PdsSigField*)PdfDigSigSub.Module.@new(24u);
			PdfDigSigSub.PdsSigField* native;
			bool constructed = false;

			try {
				if (raw != null) {
					native = PdfDigSigSub.Module.Ctor_PdsSigField(raw);
					constructed = true;
				}
				else {
					native = null;
					constructed = true;
				}
			} finally {
				if (!constructed)
					PdfDigSigSub.Module.delete(raw);
			}

			m_pPdsSigField = native;
			// The native copy brings newVal's floats as they stand in native memory, but RectF is
			// then copied from newVal's managed mirror, and that mirror is what later getPtr calls
			// write back.
			PdfDigSigSub.Module.PdsSigFieldop_Assign(native, newVal.m_pPdsSigField);
			RectF = new PdsRectF(newVal.RectF);
			return;
		}


		public PdsSigField()
		{
			PdfDigSigSub.PdsSigField* raw = (PdfDigSigSub.PdsSigField*)PdfDigSigSub.Module.@new(24u);
			PdfDigSigSub.PdsSigField* native;
			bool constructed = false;

			try {
				if (raw != null) {
					native = PdfDigSigSub.Module.Ctor_PdsSigField(raw);
					constructed = true;
				}
				else {
					native = null;
					constructed = true;
				}
			} finally {
				if (!constructed)
					PdfDigSigSub.Module.delete(raw);
			}

			m_pPdsSigField = native;
			// The zeroed rectangle goes into the native floats at once, so native memory and RectF
			// agree from the start.
			RectF = new PdsRectF();
			*(float*)((byte*)native + 8) = RectF.ax;
			*(float*)((byte*)native + 12) = RectF.ay;
			*(float*)((byte*)native + 16) = RectF.bx;
			*(float*)((byte*)native + 20) = RectF.by;
			return;
		}

		/// <summary>
		/// Members are freed before the block is deleted, since they can't be reached once it is
		/// gone; RectF is then disposed, a no-op for that type. Clearing the pointer makes a
		/// repeated call skip the free.
		/// </summary>
		void DestroyNative() {
			PdfDigSigSub.PdsSigField* native = m_pPdsSigField;
			if (native != null) {
				PdfDigSigSub.Module.PdsSigField_freemembers(native);
				PdfDigSigSub.Module.delete(native);
			}
			m_pPdsSigField = null;
			if (RectF != null)
				RectF.Dispose();
			return;
		}
		void FinalizeNative() {
			DestroyNative();
			return;
		}

		[SpecialName]
		public PdsSigField op_Assign(PdsSigField newVal) {
			// Releases the current block and rectangle, then builds a fresh deep copy of newVal as
			// the copy constructor does, and returns this.
			DestroyNative();

			PdfDigSigSub.PdsSigField* raw = (PdfDigSigSub.PdsSigField*)PdfDigSigSub.Module.@new(24u);
			PdfDigSigSub.PdsSigField* native;
			bool constructed = false;

			try {
				if (raw != null) {
					native = PdfDigSigSub.Module.Ctor_PdsSigField(raw);
					constructed = true;
				}
				else {
					native = null;
					constructed = true;
				}
			} finally {
				if (!constructed)
					PdfDigSigSub.Module.delete(raw);
			}

			m_pPdsSigField = native;
			PdfDigSigSub.Module.PdsSigFieldop_Assign(native, newVal.m_pPdsSigField);
			RectF = new PdsRectF(newVal.RectF);
			return this;
		}

		/// <summary>
		/// Copies the null-terminated byte string behind the pointer at offset 0 into a new managed
		/// string; changing the result does not touch native memory.
		/// </summary>
		public string Name {
			get {
				return new string(*(sbyte**)m_pPdsSigField);
			}
		}

		/// <summary>
		/// Reads and writes the int at offset 4 directly in native memory, with no managed copy,
		/// unlike the rectangle.
		/// </summary>
		public int Page {
			get {
				return *(int*)((byte*)m_pPdsSigField + 4);
			}
			set {
				*(int*)((byte*)m_pPdsSigField + 4) = value;
			}
		}

		/// <summary>
		/// Pushes RectF into the native floats before returning the pointer, so native code handed
		/// this pointer sees the managed rectangle. The block stays owned by this wrapper.
		/// </summary>
		internal PdfDigSigSub.PdsSigField* getPtrPdsSigField() {
			*(float*)((byte*)m_pPdsSigField + 8) = RectF.ax;
			*(float*)((byte*)m_pPdsSigField + 12) = RectF.ay;
			*(float*)((byte*)m_pPdsSigField + 16) = RectF.bx;
			*(float*)((byte*)m_pPdsSigField + 20) = RectF.by;
			return m_pPdsSigField;
		}

		/// <summary>
		/// Copies newVal's contents into this wrapper's own block and loads the four floats into
		/// RectF, so both views match newVal. The wrapper never keeps newVal, which may be embedded
		/// in a larger struct owned elsewhere.
		/// </summary>
		internal void setPtrPdsSigField(PdfDigSigSub.PdsSigField* newVal) {
			PdfDigSigSub.Module.PdsSigFieldop_Assign(m_pPdsSigField, newVal);
			RectF.ax = *(float*)((byte*)newVal + 8);
			RectF.ay = *(float*)((byte*)newVal + 12);
			RectF.bx = *(float*)((byte*)newVal + 16);
			RectF.by = *(float*)((byte*)newVal + 20);
			return;
		}

		/// <summary>
		/// With either flag value the same cleanup runs: the native block is freed and RectF
		/// disposed.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] 
									   bool disposing) {
			if (disposing)
				DestroyNative();
			else
				this.DestroyNative();
			return;
		}
		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Wraps a 16-byte native certificate definition holding four char pointers at offsets 0, 4, 8
	/// and 12; pointers 4 bytes apart match a process with 4-byte pointers. This block sits
	/// embedded at offset 0 of an encryption cert and at offset 4 of a cert info, which is why
	/// those wrappers cast into it.
	/// </summary>
	public unsafe class PdsCertDefine : IDisposable {
		private protected PdfDigSigSub.PdsCertDefine* m_pPdsCertDefine;

		/// <summary>
		/// Deep copy into a newly allocated block; newVal's block is read, not shared. On a new
		/// object the pointer is still null, so the free at the start is skipped.
		/// </summary>
		public PdsCertDefine(PdsCertDefine newVal) {
			PdfDigSigSub.PdsCertDefine* raw;
			PdfDigSigSub.PdsCertDefine* native;
			bool constructed = false;

			if(m_pPdsCertDefine != null) {
				PdfDigSigSub.Module.PdsCertDefine_freemembers(m_pPdsCertDefine);
				PdfDigSigSub.Module.delete(m_pPdsCertDefine);
			}
			m_pPdsCertDefine = null;
			raw = (PdfDigSigSub.PdsCertDefine*)PdfDigSigSub.Module.@new(16u);
			try {
				if (raw != null) {
					native = PdfDigSigSub.Module.Ctor_PdsCertDefine(raw);
					constructed = true;
				}
				else {
					native = null;
					constructed = true;
				}
			} finally {
				if (!constructed)
					PdfDigSigSub.Module.delete(raw);
			}

			m_pPdsCertDefine = native;
			PdfDigSigSub.Module.PdsCertDefineop_Assign(native, newVal.m_pPdsCertDefine);
			return;
		}

		public PdsCertDefine() {
			PdfDigSigSub.PdsCertDefine* raw = (PdfDigSigSub.PdsCertDefine*)PdfDigSigSub.Module.@new(16u);
			PdfDigSigSub.PdsCertDefine* native;
			bool constructed = false;

			try {
				if (raw != null) {
					native = PdfDigSigSub.Module.Ctor_PdsCertDefine(raw);
					constructed = true;
				}
				else {
					native = null;
					constructed = true;
				}
			} finally {
				if (!constructed)
					PdfDigSigSub.Module.delete(raw);
			}

			m_pPdsCertDefine = native;
			return;
		}

		/// <summary>
		/// DestroyNative and FinalizeNative take the same steps: free the members, delete the
		/// block, clear the pointer so a second call does nothing.
		/// </summary>
		void DestroyNative() {
			PdfDigSigSub.PdsCertDefine* native = m_pPdsCertDefine;
			if (native != null) {
				PdfDigSigSub.Module.PdsCertDefine_freemembers(native);
				PdfDigSigSub.Module.delete(native);
			}
			m_pPdsCertDefine = null;
			return;
		}

		void FinalizeNative() {
			PdfDigSigSub.PdsCertDefine* native = m_pPdsCertDefine;
			if (native != null) {
				PdfDigSigSub.Module.PdsCertDefine_freemembers(native);
				PdfDigSigSub.Module.delete(native);
			}
			m_pPdsCertDefine = null;
			return;
		}
		/// <summary>
		/// Each string property copies a null-terminated byte string from its pointer. None has a
		/// setter, so these fields change only through native code or by copying from another
		/// native struct.
		/// </summary>
		public string FingerPrint {
			get { return new string(*(sbyte**)m_pPdsCertDefine); }
		}

		public string FilePath {
			get {
				return new string(*(sbyte**)((byte*)m_pPdsCertDefine + 4));
			}
		}

		public string Pkcs12Passwd {
			get {
				return new string(*(sbyte**)((byte*)m_pPdsCertDefine + 8));
			}
		}

		public string X509Data {
			get {
				return new string(*(sbyte**)((byte*)m_pPdsCertDefine + 12));
			}
		}

		/// <summary>
		/// Returns the owned pointer without copying; the block stays with this wrapper and is
		/// freed when it is disposed.
		/// </summary>
		internal PdfDigSigSub.PdsCertDefine* getPtrPdsCertDefine() {
			return m_pPdsCertDefine;
		}
		/// <summary>
		/// Copies newVal's contents into this wrapper's own block rather than adopting the pointer,
		/// so newVal may be an embedded part of a struct owned elsewhere.
		/// </summary>
		internal void setPtrPdsCertDefine(PdfDigSigSub.PdsCertDefine* newVal) {
			PdfDigSigSub.Module.PdsCertDefineop_Assign(m_pPdsCertDefine, newVal);
			return;
		}

		/// <summary>
		/// When disposing is true the block is freed inline; when it is false, FinalizeNative takes
		/// the same steps.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] 
									   bool disposing) {
			PdfDigSigSub.PdsCertDefine* native;
			if (disposing) {
				native = m_pPdsCertDefine;
				if (native != null) {
					PdfDigSigSub.Module.PdsCertDefine_freemembers(native);
					PdfDigSigSub.Module.delete(native);
				}
				m_pPdsCertDefine = null;
			}
			else
				this.FinalizeNative();
			return;
		}
		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Wraps a 24-byte native encryption cert: a certificate definition embedded at offset 0, a
	/// one-byte flag at 16 and a permissions int at 20. Cert is a separate wrapper with its own
	/// native copy of the embedded part; getPtr writes it back to offset 0 and setPtr reloads it.
	/// </summary>
	public unsafe class PdsEncryptionCert : IDisposable {
		public PdsCertDefine Cert;
		private protected PdfDigSigSub.PdsEncryptionCert* m_pPdsEncryptionCert;

		/// <summary>
		/// The whole native block is copied, including the embedded definition, and Cert becomes
		/// its own copy of newVal.Cert, so the two objects share no native memory.
		/// </summary>
		public PdsEncryptionCert(PdsEncryptionCert newVal) {
			PdfDigSigSub.PdsEncryptionCert* raw;
			PdfDigSigSub.PdsEncryptionCert* native;
			bool constructed = false;

			if(m_pPdsEncryptionCert != null) {
				PdfDigSigSub.Module.PdsEncryptionCert_freemembers(m_pPdsEncryptionCert);
				PdfDigSigSub.Module.delete(m_pPdsEncryptionCert);
			}
			m_pPdsEncryptionCert = null;
			raw = (PdfDigSigSub.PdsEncryptionCert*)PdfDigSigSub.Module.@new(24u);
			try {
				if (raw != null) {
					native = PdfDigSigSub.Module.Ctor_PdsEncryptionCert(raw);
					constructed = true;
				}
				else {
					native = null;
					constructed = true;
				}
			} finally {
				if (!constructed)
					PdfDigSigSub.Module.delete(raw);
			}

			m_pPdsEncryptionCert = native;
			PdfDigSigSub.Module.PdsEncryptionCertop_Assign(native, newVal.m_pPdsEncryptionCert);
			Cert = new PdsCertDefine(newVal.Cert);
			return;
		}

		public PdsEncryptionCert()
		{
			PdfDigSigSub.PdsEncryptionCert* raw = (PdfDigSigSub.PdsEncryptionCert*)PdfDigSigSub.Module.@new(24u);
			PdfDigSigSub.PdsEncryptionCert* native;
			bool constructed = false;

			try {
				if (raw != null) {
					native = PdfDigSigSub.Module.Ctor_PdsEncryptionCert(raw);
					constructed = true;
				}
				else {
					native = null;
					constructed = true;
				}
			} finally {
				if (!constructed)
					PdfDigSigSub.Module.delete(raw);
			}

			m_pPdsEncryptionCert = native;
			Cert = new PdsCertDefine();
			// The embedded definition starts at offset 0, so a plain cast reaches it; Cert starts
			// out matching the freshly constructed block.
			Cert.setPtrPdsCertDefine((PdfDigSigSub.PdsCertDefine*) m_pPdsEncryptionCert);
			return;
		}

		void DestroyNative() {
			PdfDigSigSub.PdsEncryptionCert* native = m_pPdsEncryptionCert;
			if (native != null) {
				PdfDigSigSub.Module.PdsEncryptionCert_freemembers(native);
				PdfDigSigSub.Module.delete(native);
			}
			m_pPdsEncryptionCert = null;
			return;
		}
		void FinalizeNative() {
			PdfDigSigSub.PdsEncryptionCert* native = m_pPdsEncryptionCert;
			if (native != null) {
				PdfDigSigSub.Module.PdsEncryptionCert_freemembers(native);
				PdfDigSigSub.Module.delete(native);
			}
			m_pPdsEncryptionCert = null;
			return;
		}
		/// <summary>
		/// Any non-zero byte at offset 16 reads as true; the setter stores a C# bool there, which
		/// is 1 or 0.
		/// </summary>
		public bool UapUse {
			[return: MarshalAs(UnmanagedType.U1)]
			get {
				return *(byte*)((byte*)m_pPdsEncryptionCert + 16) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set {
				*(bool*)((byte*)m_pPdsEncryptionCert + 16) = value;
			}
		}

		/// <summary>
		/// The int at offset 20 is cast to and from the enum without range checks, so any int value
		/// round-trips.
		/// </summary>
		public PdsUserAccessPermissions Uap {
			get {
				return (PdsUserAccessPermissions)(*(int*)((byte*)m_pPdsEncryptionCert + 20));
			}
			set {
				*(int*)((byte*)m_pPdsEncryptionCert + 20) = (int)value;
			}
		}

		/// <summary>
		/// Copies Cert into the embedded definition at offset 0 before returning the pointer;
		/// UapUse and Uap already live in the block.
		/// </summary>
		internal PdfDigSigSub.PdsEncryptionCert* getPtrPdsEncryptionCert() {
			PdfDigSigSub.Module.PdsCertDefineop_Assign((PdfDigSigSub.PdsCertDefine*) m_pPdsEncryptionCert, Cert.getPtrPdsCertDefine());
			return m_pPdsEncryptionCert;
		}
		/// <summary>
		/// Only Cert is loaded from newVal, through the definition at newVal's offset 0.
		/// </summary>
		internal void setPtrPdsEncryptionCert(PdfDigSigSub.PdsEncryptionCert* newVal) {
			Cert.setPtrPdsCertDefine((PdfDigSigSub.PdsCertDefine*) newVal);
			return;
		}

		/// <summary>
		/// Frees this block, then disposes Cert, which frees its own separate copy of the
		/// definition.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] 
									   bool disposing) {

			PdfDigSigSub.PdsEncryptionCert* native;
			if (disposing) {
				native = m_pPdsEncryptionCert;
				if (native != null) {
					PdfDigSigSub.Module.PdsEncryptionCert_freemembers(native);
					PdfDigSigSub.Module.delete(native);
				}
				m_pPdsEncryptionCert = null;
				Cert.Dispose();
			}
			else
				this.FinalizeNative();
			return;
		}
		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Wraps the 72-byte native signing info: name pointer at 0, sign type at 4, MDP type at 8, and
	/// a 24-byte signature field embedded at 12. Appearance type sits at 36, the add-cert flag at
	/// 40, strings at 44, 48 and 52, the timestamp type at 56, and strings at 60, 64 and 68. Field
	/// mirrors the embedded signature field, and its edits reach this block only through
	/// getPtrPdsSignInfo.
	/// </summary>
	public unsafe class PdsSignInfo : IDisposable {
		public PdsSigField Field;
		private protected PdfDigSigSub.PdsSignInfo* m_pPdsSignInfo;

		public PdsSignInfo()
		{
			PdfDigSigSub.PdsSignInfo* raw = (PdfDigSigSub.PdsSignInfo*)PdfDigSigSub.Module.@new(72u);
			PdfDigSigSub.PdsSignInfo* native;
			bool constructed = false;

			try {
				if (raw != null) {
					native = PdfDigSigSub.Module.Ctor_PdsSignInfo(raw);
					constructed = true;
				}
				else {
					native = null;
					constructed = true;
				}
			} finally {
				if (!constructed)
					PdfDigSigSub.Module.delete(raw);
			}

			m_pPdsSignInfo = native;
			// Field gets its own 24-byte block. setPtrPdsSigField fills it from the embedded field
			// at offset 12 and loads its floats into Field.RectF.
			Field = new PdsSigField();
			Field.setPtrPdsSigField((PdfDigSigSub.PdsSigField*)((byte*)m_pPdsSignInfo + 12));
			return;
		}

		void DestroyNative() {
			PdfDigSigSub.PdsSignInfo* native = m_pPdsSignInfo;
			if (native != null) {
				PdfDigSigSub.Module.PdsSignInfo_freemembers(native);
				PdfDigSigSub.Module.delete(native);
			}
			m_pPdsSignInfo = null;
			return;
		}
		void FinalizeNative() {
			PdfDigSigSub.PdsSignInfo* native = m_pPdsSignInfo;
			if (native != null) {
				PdfDigSigSub.Module.PdsSignInfo_freemembers(native);
				PdfDigSigSub.Module.delete(native);
			}
			m_pPdsSignInfo = null;
			return;
		}

		public string Name {
			get {
				return new string(*(sbyte**)m_pPdsSignInfo);
			}
		}

		public PdsSignType SignType {
			get {
				return (PdsSignType)(*(int*)((byte*)m_pPdsSignInfo + 4));
			}
			set {
				*(int*)((byte*)m_pPdsSignInfo + 4) = (int)value;
			}
		}

		public PdsMdpPermissionType MDPType {
			get {
				return (PdsMdpPermissionType)(*(int*)((byte*)m_pPdsSignInfo + 8));
			}
			set {
				*(int*)((byte*)m_pPdsSignInfo + 8) = (int)value;
			}
		}

		/// <summary>
		/// Offset 36 is the first byte after the embedded signature field: 12 + 24 = 36.
		/// </summary>
		public PdsAppearanceType ApType {
			get { return (PdsAppearanceType)(*(int*)((byte*)m_pPdsSignInfo + 36)); }
			set {
				*(int*)((byte*)m_pPdsSignInfo + 36) = (int)value;
			}
		}

		public PdsAddCertFlag AddCert {
			get { return (PdsAddCertFlag)(*(int*)((byte*)m_pPdsSignInfo + 40)); }
			set {
				*(int*)((byte*)m_pPdsSignInfo + 40) = (int)value;
			}
		}
		public string Reason {
			get { return new string(*(sbyte**)((byte*)m_pPdsSignInfo + 44)); }
		}

		public string Location {
			get { return new string(*(sbyte**)((byte*)m_pPdsSignInfo + 48)); }
		}

		public string ContactInfo {
			get { return new string(*(sbyte**)((byte*)m_pPdsSignInfo + 52)); }
		}

		public PdsTimestampType TSType {
			get { return (PdsTimestampType)(*(int*)((byte*)m_pPdsSignInfo + 56)); }
			set {
				*(int*)((byte*)m_pPdsSignInfo + 56) = (int)value;
			}
		}

		public string TimestampUrl {
			get {
				return new string(*(sbyte**)((byte*)m_pPdsSignInfo + 60));
			}
		}

		public string TSUserId {
			get {
				return new string(*(sbyte**)((byte*)m_pPdsSignInfo + 64));
			}
		}

		public string TSPasswd {
			get {
				return new string(*(sbyte**)((byte*)m_pPdsSignInfo + 68));
			}
		}

		/// <summary>
		/// Writes back in two stages: Field.getPtrPdsSigField copies RectF into Field's block, then
		/// the assign copies that block to offset 12. Take the pointer from here, after all managed
		/// edits, before passing it to native code.
		/// </summary>
		internal PdfDigSigSub.PdsSignInfo* getPtrPdsSignInfo() {
			PdfDigSigSub.Module.PdsSigFieldop_Assign((PdfDigSigSub.PdsSigField*)((byte*)m_pPdsSignInfo + 12), Field.getPtrPdsSigField());
			return m_pPdsSignInfo;
		}
		/// <summary>
		/// Reloads only Field, from newVal's embedded field at offset 12; the other properties keep
		/// reading this wrapper's own block.
		/// </summary>
		internal void setPtrPdsSignInfo(PdfDigSigSub.PdsSignInfo* newVal) {
			Field.setPtrPdsSigField((PdfDigSigSub.PdsSigField*)((byte*)newVal + 12));
			return;
		}

		/// <summary>
		/// Frees this block, then disposes Field and its separate copy. A second call finds both
		/// pointers null and frees nothing.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] 
									   bool disposing) {

			PdfDigSigSub.PdsSignInfo* native;
			if (disposing) {
				native = m_pPdsSignInfo;
				if (native != null) {
					PdfDigSigSub.Module.PdsSignInfo_freemembers(native);
					PdfDigSigSub.Module.delete(native);
				}
				m_pPdsSignInfo = null;
				Field.Dispose();
			}
			else
				this.FinalizeNative();
			return;
		}
		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Wraps the 32-byte native cert info: name pointer at 0, a 16-byte certificate definition
	/// embedded at 4, graphic type at 20, file path pointer at 24 and text flags at 28. Cert
	/// mirrors the embedded definition the same way Field does in PdsSignInfo.
	/// </summary>
	public unsafe class PdsCertInfo : IDisposable {
		public PdsCertDefine Cert;
		private protected PdfDigSigSub.PdsCertInfo* m_pPdsCertInfo;

		public PdsCertInfo()
		{
			PdfDigSigSub.PdsCertInfo* raw = (PdfDigSigSub.PdsCertInfo*)PdfDigSigSub.Module.@new(32u);
			PdfDigSigSub.PdsCertInfo* native;
			bool constructed = false;

			try {
				if (raw != null) {
					native = PdfDigSigSub.Module.Ctor_PdsCertInfo(raw);
					constructed = true;
				}
				else {
					native = null;
					constructed = true;
				}
			} finally {
				if (!constructed)
					PdfDigSigSub.Module.delete(raw);
			}

			m_pPdsCertInfo = native;
			Cert = new PdsCertDefine();
			Cert.setPtrPdsCertDefine((PdfDigSigSub.PdsCertDefine*)((byte*)m_pPdsCertInfo + 4));
			return;
		}

		void DestroyNative() {
			PdfDigSigSub.PdsCertInfo* native = m_pPdsCertInfo;
			if (native != null) {
				PdfDigSigSub.Module.PdsCertInfo_freemembers(native);
				PdfDigSigSub.Module.delete(native);
			}
			m_pPdsCertInfo = null;
			return;
		}
		void FinalizeNative() {
			PdfDigSigSub.PdsCertInfo* native = m_pPdsCertInfo;
			if (native != null) {
				PdfDigSigSub.Module.PdsCertInfo_freemembers(native);
				PdfDigSigSub.Module.delete(native);
			}
			m_pPdsCertInfo = null;
			return;
		}
		public string Name {
			get {
				return new string(*(sbyte**)m_pPdsCertInfo);
			}
		}

		/// <summary>
		/// Offset 20 follows the embedded definition: 4 + 16 = 20.
		/// </summary>
		public PdsGraphicType Graphic {
			get {
				return (PdsGraphicType)(*(int*)((byte*)m_pPdsCertInfo + 20));
			}
			set {
				*(int*)((byte*)m_pPdsCertInfo + 20) = (int)value;
			}
		}

		public string FilePath {
			get {
				return new string(*(sbyte**)((byte*)m_pPdsCertInfo + 24));
			}
		}

		public PdsTextFlag Text {
			get {
				return (PdsTextFlag)(*(int*)((byte*)m_pPdsCertInfo + 28));
			}
			set {
				*(int*)((byte*)m_pPdsCertInfo + 28) = (int)value;
			}
		}

		/// <summary>
		/// Copies Cert into the embedded definition at offset 4 before returning the pointer, so
		/// native code sees Cert's current contents.
		/// </summary>
		internal PdfDigSigSub.PdsCertInfo* getPtrPdsCertInfo() {
			PdfDigSigSub.Module.PdsCertDefineop_Assign((PdfDigSigSub.PdsCertDefine*)((byte*)m_pPdsCertInfo + 4), Cert.getPtrPdsCertDefine());
			return m_pPdsCertInfo;
		}
		/// <summary>
		/// Reloads Cert from newVal's definition at offset 4; this wrapper's other fields are left
		/// as they are.
		/// </summary>
		internal void setPtrPdsCertInfo(PdfDigSigSub.PdsCertInfo* newVal) {
			Cert.setPtrPdsCertDefine((PdfDigSigSub.PdsCertDefine*)((byte*)newVal + 4));
			return;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] 
									   bool disposing) {

			PdfDigSigSub.PdsCertInfo* native;
			if (disposing) {
				native = m_pPdsCertInfo;
				if (native != null) {
					PdfDigSigSub.Module.PdsCertInfo_freemembers(native);
					PdfDigSigSub.Module.delete(native);
				}
				m_pPdsCertInfo = null;
				Cert.Dispose();
			}
			else
				this.FinalizeNative();
			return;
		}
		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Wraps the 96-byte native output info: name pointer at 0, five enum ints at 4 through 20, two
	/// inline password buffers at 24 and 56, and a certificate count at 88. The certificate list is
	/// reached only through the native getCerts, allocCerts and freeCerts routines.
	/// </summary>
	public unsafe class PdsOutputInfo : IDisposable {
		private protected PdfDigSigSub.PdsOutputInfo* m_pPdsOutputInfo;

		public PdsOutputInfo() {
			PdfDigSigSub.PdsOutputInfo* raw = (PdfDigSigSub.PdsOutputInfo*)PdfDigSigSub.Module.@new(96u);
			PdfDigSigSub.PdsOutputInfo* native;
			bool constructed = false;

			try {
				if (raw != null) {
					native = PdfDigSigSub.Module.Ctor_PdsOutputInfo(raw);
					constructed = true;
				}
				else {
					native = null;
					constructed = true;
				}
			} finally {
				if (!constructed)
					PdfDigSigSub.Module.delete(raw);
			}

			m_pPdsOutputInfo = native;
			return;
		}

		void DestroyNative() {
			PdfDigSigSub.PdsOutputInfo* native = m_pPdsOutputInfo;
			if (native != null) {
				PdfDigSigSub.Module.PdsOutputInfo_freemembers(native);
				PdfDigSigSub.Module.delete(native);
			}
			m_pPdsOutputInfo = null;
			return;
		}
		void FinalizeNative() {
			PdfDigSigSub.PdsOutputInfo* native = m_pPdsOutputInfo;
			if (native != null) {
				PdfDigSigSub.Module.PdsOutputInfo_freemembers(native);
				PdfDigSigSub.Module.delete(native);
			}
			m_pPdsOutputInfo = null;
			return;
		}
		public string Name {
			get {
				return new string(*(sbyte**)m_pPdsOutputInfo);
			}
		}

		public PdsOutputFlag Flag {
			get {
				return (PdsOutputFlag)(*(int*)((byte*)m_pPdsOutputInfo + 4));
			}
			set {
				*(int*)((byte*)m_pPdsOutputInfo + 4) = (int)value;
			}
		}

		public PdsUserAccessPermissions Uap {
			get {
				return (PdsUserAccessPermissions)(*(int*)((byte*)m_pPdsOutputInfo + 8));
			}
			set {
				*(int*)((byte*)m_pPdsOutputInfo + 8) = (int)value;
			}
		}

		public PdsEncryptionType EncType {
			get {
				return (PdsEncryptionType)(*(int*)((byte*)m_pPdsOutputInfo + 12));
			}
			set {
				*(int*)((byte*)m_pPdsOutputInfo + 12) = (int)value;
			}
		}

		public PdfEncryptLength EncLength {
			get {
				return (PdfEncryptLength)(*(int*)((byte*)m_pPdsOutputInfo + 16));
			}
			set {
				*(int*)((byte*)m_pPdsOutputInfo + 16) = (int)value;
			}
		}

		public PdsRevisionNumber Revision {
			get {
				return (PdsRevisionNumber)(*(int*)((byte*)m_pPdsOutputInfo + 20));
			}
			set {
				*(int*)((byte*)m_pPdsOutputInfo + 20) = (int)value;
			}
		}

		/// <summary>
		/// Unlike the other strings, this one is stored inline: the bytes at offset 24 are read
		/// themselves, up to the first zero byte, not through a pointer. The next buffer starts at
		/// 56, which leaves 32 bytes here.
		/// </summary>
		public string UserPassword {
			get {
				return new string((sbyte*)((byte*)m_pPdsOutputInfo + 24));
			}
		}

		/// <summary>
		/// Inline buffer from offset 56 up to the count at 88, also 32 bytes.
		/// </summary>
		public string OwnerPassword {
			get {
				return new string((sbyte*)((byte*)m_pPdsOutputInfo + 56));
			}
		}

		/// <summary>
		/// Returns the int at offset 88 as the native block holds it.
		/// </summary>
		public int getCertsNum() {
			return *(int*)((byte*)m_pPdsOutputInfo + 88);
		}

		/// <summary>
		/// The returned wrapper owns a fresh allocation and never stores the entry pointer, so
		/// disposing it leaves the entry in place. The whole entry is read, Cert, UapUse and Uap, and
		/// changes reach the output info only through setCerts.
		/// </summary>
		public PdsEncryptionCert getCerts(int idx) {
			PdsEncryptionCert encCert;
			PdfDigSigSub.PdsEncryptionCert* native;
			encCert = new PdsEncryptionCert();
			native = PdfDigSigSub.Module.getCerts(m_pPdsOutputInfo, idx);
			// getPtrPdsEncryptionCert first writes the fresh, empty Cert to offset 0, and the
			// assign then overwrites the whole block with the entry. The returned flag,
			// permissions and definition therefore all come from the entry, and Cert is reloaded
			// from it on the next line.
			PdfDigSigSub.Module.PdsEncryptionCertop_Assign(encCert.getPtrPdsEncryptionCert(), native);
			encCert.Cert.setPtrPdsCertDefine((PdfDigSigSub.PdsCertDefine*) native);
			return encCert;
		}
		/// <summary>
		/// When the native lookup yields null for idx, returns PDS_ERR_INFO_NOT_FOUND and changes
		/// nothing. Otherwise getPtrPdsEncryptionCert writes Cert into encCert's block first, that
		/// block is copied over the entry, and PDS_ERR_NONE is returned; encCert stays with the
		/// caller.
		/// </summary>
		public PdsErrCode setCerts(int idx, PdsEncryptionCert encCert) {
			PdfDigSigSub.PdsEncryptionCert* target;
			PdfDigSigSub.PdsEncryptionCert* source;
			target = PdfDigSigSub.Module.getCerts(m_pPdsOutputInfo, idx);
			if (target == null)
				return PdsErrCode.PDS_ERR_INFO_NOT_FOUND;
			source = encCert.getPtrPdsEncryptionCert();
			PdfDigSigSub.Module.PdsEncryptionCertop_Assign(target, source);
			return PdsErrCode.PDS_ERR_NONE;
		}
		/// <summary>
		/// Passes the count straight to the native allocator.
		/// </summary>
		public void allocCerts(int certsNum) {
			PdfDigSigSub.Module.allocCerts(m_pPdsOutputInfo, certsNum);
			return;
		}
		/// <summary>
		/// Hands the certificate list held by this block to the native release routine.
		/// </summary>
		public void freeCerts() {
			PdfDigSigSub.Module.freeCerts(m_pPdsOutputInfo);
			return;
		}
		/// <summary>
		/// Returns the owned pointer as is, without copying anything into it.
		/// </summary>
		internal PdfDigSigSub.PdsOutputInfo* getPtrPdsOutputInfo() {
			return m_pPdsOutputInfo;
		}
		internal void setPtrPdsOutputInfo(PdfDigSigSub.PdsOutputInfo* newVal) {
			return;
		}

		/// <summary>
		/// When disposing is true the block is freed inline; otherwise FinalizeNative takes the
		/// same steps.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] 
									   bool disposing) {

			PdfDigSigSub.PdsOutputInfo* native;
			if (disposing) {
				native = m_pPdsOutputInfo;
				if (native != null) {
					PdfDigSigSub.Module.PdsOutputInfo_freemembers(native);
					PdfDigSigSub.Module.delete(native);
				}
				m_pPdsOutputInfo = null;
			}
			else
				this.FinalizeNative();
			return;
		}
		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Wraps an 8-byte native names set whose first int is its element count, the only value
	/// exposed here. It is released with PdsNamesSet_free, not a freemembers routine, before the
	/// block is deleted.
	/// </summary>
	public unsafe class PdsNamesSet : IDisposable {
		private protected PdfDigSigSub.PdsNamesSet* m_pPdsNamesSet;

		public PdsNamesSet() {
			PdfDigSigSub.PdsNamesSet* raw = (PdfDigSigSub.PdsNamesSet*)PdfDigSigSub.Module.@new(8u);
			PdfDigSigSub.PdsNamesSet* native;
			bool constructed = false;

			try {
				if (raw != null) {
					native = PdfDigSigSub.Module.Ctor_PdsNamesSet(raw);
					constructed = true;
				}
				else {
					native = null;
					constructed = true;
				}
			} finally {
				if (!constructed)
					PdfDigSigSub.Module.delete(raw);
			}

			m_pPdsNamesSet = native;
			return;
		}

		void DestroyNative() {
			PdfDigSigSub.PdsNamesSet* native = m_pPdsNamesSet;
			if (native != null) {
				PdfDigSigSub.Module.PdsNamesSet_free(native);
				PdfDigSigSub.Module.delete(native);
			}
			m_pPdsNamesSet = null;
			return;
		}
		void FinalizeNative() {
			PdfDigSigSub.PdsNamesSet* native = m_pPdsNamesSet;
			if (native != null) {
				PdfDigSigSub.Module.PdsNamesSet_free(native);
				PdfDigSigSub.Module.delete(native);
			}
			m_pPdsNamesSet = null;
			return;
		}

		/// <summary>
		/// Empty and Size read the same int at offset 0, so Empty is true exactly when Size is 0.
		/// </summary>
		public bool Empty {
			[return: MarshalAs(UnmanagedType.U1)]
			get {
				return *(int*)m_pPdsNamesSet == 0;
			}
		}

		public int Size {
			get {
				return *(int*)m_pPdsNamesSet;
			}
		}
		internal PdfDigSigSub.PdsNamesSet* getPtrPdsNamesSet() {
			return m_pPdsNamesSet;
		}
		internal void setPtrPdsNamesSet(PdfDigSigSub.PdsNamesSet* newVal) {
			return;
		}

		/// <summary>
		/// Same release steps as DestroyNative, taken inline when disposing is true and through
		/// FinalizeNative otherwise.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] 
									   bool disposing) {

			PdfDigSigSub.PdsNamesSet* native;
			if (disposing) {
				native = m_pPdsNamesSet;
				if (native != null) {
					PdfDigSigSub.Module.PdsNamesSet_free(native);
					PdfDigSigSub.Module.delete(native);
				}
				m_pPdsNamesSet = null;
			}
			else
				this.FinalizeNative();
			return;
		}
		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

}
