// Stand-in for the native PDF-signing engine: the module that loads the engine's settings and
// generates certificates.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace PdfDigSigSub {
	/// <summary>
	/// The engine's settings, read from PdfDigSigSub.xml: the names of the sign, certificate and
	/// output settings, and the default certificate-check flags for signing and for verifying.
	/// </summary>
	sealed class Settings {
		internal string[] SignNames, CertNames, OutputNames;
		internal int SignCertFlag, VerifyCertFlag;

		internal static Settings Read(string path) {
			XElement root = XDocument.Load(path).Root;
			return new Settings {
				SignNames = root.Elements("SignName").Select(e => e.Value).ToArray(),
				CertNames = root.Elements("CertName").Select(e => e.Value).ToArray(),
				OutputNames = root.Elements("OutputName").Select(e => e.Value).ToArray(),
				SignCertFlag = (int)root.Element("SignCertFlag"),
				VerifyCertFlag = (int)root.Element("VerifyCertFlag")
			};
		}
	}

	/// <summary>The engine's state: its settings, null until a load succeeds.</summary>
	sealed class Engine {
		internal Settings Settings;
	}

	/// <summary>4 bytes: a handle to the engine's state.</summary>
	public unsafe struct PdsModule {
		const int PDS_ERR_NONE = 0, PDS_ERR_SYS_NO_INITIALIZED = -999, PDS_ERR_SYS = -1000, PDS_ERR_LOAD_OPENERROR = -99, PDS_ERR_LOAD = -100;

		public IntPtr State;

		Engine Engine { get { return (Engine)GCHandle.FromIntPtr(State).Target; } }

		public PdsModule* PdsModule_Create() {
			State = GCHandle.ToIntPtr(GCHandle.Alloc(new Engine()));
			fixed(PdsModule* p = &this) return p;
		}

		public void PdsModule_Destroy() {
			GCHandle.FromIntPtr(State).Free();
			State = IntPtr.Zero;
		}

		/// <summary>
		/// Reads PdfDigSigSub.xml beside the running program.
		/// </summary>
		public int PdsModule_Load() {
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PdfDigSigSub.xml");
			if(!File.Exists(path)) return PDS_ERR_LOAD_OPENERROR;
			try { Engine.Settings = Settings.Read(path); }
			catch(Exception) { return PDS_ERR_LOAD; }
			return PDS_ERR_NONE;
		}

		public int PdsModule_GetSignNames(PdsNamesSet* names) { return Fill(names, s => s.SignNames); }

		public int PdsModule_GetCertNames(PdsNamesSet* names) { return Fill(names, s => s.CertNames); }

		public int PdsModule_GetOutputNames(PdsNamesSet* names) { return Fill(names, s => s.OutputNames); }

		int Fill(PdsNamesSet* names, Func<Settings, string[]> select) {
			Settings settings = Engine.Settings;
			if(settings == null) return PDS_ERR_SYS_NO_INITIALIZED;
			Module.PdsNamesSet_fill(names, select(settings));
			return PDS_ERR_NONE;
		}

		public int PdsModule_GetDefaultCertFlag(bool verify) {
			Settings settings = Engine.Settings;
			if(settings == null) return 0;
			return verify ? settings.VerifyCertFlag : settings.SignCertFlag;
		}

		/// <summary>
		/// Makes a self-signed certificate from info and adds it with its private key to the
		/// current user's "My" store.
		/// </summary>
		public int PdsModule_CertGenerate(PdsCertGenInfo* info) {
			if(Engine.Settings == null) return PDS_ERR_SYS_NO_INITIALIZED;
			X509Certificate2 certificate;
			try { certificate = Generate(info); }
			catch(Exception) { return PDS_ERR_SYS; }
			X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
			store.Open(OpenFlags.ReadWrite);
			try { store.Add(certificate); }
			finally { store.Close(); }
			return PDS_ERR_NONE;
		}

		/// <summary>
		/// Whether the private exponent is shorter in bytes than the modulus, or a prime or CRT
		/// number shorter than half of it.
		/// </summary>
		static bool HasShortNumber(RsaPrivateCrtKeyParameters key) {
			int size = (key.Modulus.BitLength + 7) / 8;
			return (key.Exponent.BitLength + 7) / 8 < size
				|| new[] { key.P, key.Q, key.DP, key.DQ, key.QInv }.Any(n => (n.BitLength + 7) / 8 < (size + 1) / 2);
		}

		static X509Certificate2 Generate(PdsCertGenInfo* info) {
			SecureRandom random = new SecureRandom();
			RsaKeyPairGenerator keys = new RsaKeyPairGenerator();
			keys.Init(new KeyGenerationParameters(random, (int)info->KeyType));
			// Mono's (btls) certificates drop a private key one of whose numbers starts with a zero
			// byte in its slot, so such a key pair is drawn again.
			AsymmetricCipherKeyPair pair;
			do pair = keys.GenerateKeyPair();
			while(HasShortNumber((RsaPrivateCrtKeyParameters)pair.Private));

			// CN is always there, as a name without parts is refused; the other parts only when set.
			List<DerObjectIdentifier> oids = new List<DerObjectIdentifier>();
			List<string> values = new List<string>();
			void Part(DerObjectIdentifier oid, char* value, bool always) {
				if(!always && (value == null || *value == 0)) return;
				oids.Add(oid);
				values.Add(new string(value));
			}
			Part(X509Name.CN, info->CommonName, true);
			Part(X509Name.OU, info->OrganizationUnit, false);
			Part(X509Name.O, info->Organization, false);
			Part(X509Name.L, info->Locality, false);
			Part(X509Name.ST, info->StateOrProvince, false);
			Part(X509Name.C, info->CountryName, false);
			Part(X509Name.E, info->Mail, false);
			X509Name name = new X509Name(oids, values);

			X509V3CertificateGenerator generator = new X509V3CertificateGenerator();
			generator.SetSerialNumber(BigInteger.ValueOf(info->SerialNumber));
			generator.SetIssuerDN(name);
			generator.SetSubjectDN(name);
			DateTime now = DateTime.UtcNow;
			generator.SetNotBefore(now);
			generator.SetNotAfter(now.AddDays(info->LimitDays));
			generator.SetPublicKey(pair.Public);
			Org.BouncyCastle.X509.X509Certificate certificate = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private, random));

			// The certificate and its key reach the framework as a PKCS#12 blob, whose alias is the
			// friendly name (Mono can't set X509Certificate2.FriendlyName).
			Pkcs12Store pkcs12 = new Pkcs12StoreBuilder().Build();
			pkcs12.SetKeyEntry(new string(info->FriendlyName), new AsymmetricKeyEntry(pair.Private), new[] { new X509CertificateEntry(certificate) });
			MemoryStream blob = new MemoryStream();
			pkcs12.Save(blob, new char[0], random);

			// Mono's store keeps only the certificate, and gives it back with the key that Mono's
			// key store holds under the hex SHA-256 hash of the certificate's signed part.
			string container = BitConverter.ToString(DigestUtilities.CalculateDigest("SHA-256", certificate.GetTbsCertificate())).Replace("-", "");
			RSACryptoServiceProvider key = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = container });
			key.ImportParameters(DotNetUtilities.ToRSAParameters((RsaPrivateCrtKeyParameters)pair.Private));
			key.PersistKeyInCsp = true;
			return new X509Certificate2(blob.ToArray(), "", X509KeyStorageFlags.Exportable);
		}
	}
}
