/*
 * Holds one record of 32 flat values (22 strings, 3 flags, 6 doubles and one date) that a data
 * contract serializer reads from and writes to the BridatoICompte payload. Each public property
 * wraps a private field and carries a DataMember Name, and that Name is the key used on the wire.
 * Deserialization fills the object by calling these setters. Every setter follows one pattern: it
 * returns early when the incoming value already equals the stored one, and otherwise stores it,
 * with no other work attached. Nothing in the class checks, links or computes values between
 * members.
 */
using System;

// Namespaces dans les requêtes d'appel REST et des messages JSON :
// Référence du service : BridatoICompte
// Dossier > D_Compta : BridatoICompte.Entites.Dossier.D_Compta

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
	/// <summary>
	/// Serialized under the BridatoICompte namespace, not the C# one; the contract namespace and
	/// the member names must match what the remote service expects, so renaming a C# property is
	/// harmless but changing a Name breaks the exchange.
	/// </summary>
	[global::System.Runtime.Serialization.DataContractAttribute(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class Locaux : ILocaux
	{
		/// <summary>
		/// Id is a string here, so an absent or null id stays null after deserialization; Modele
		/// and ParamEditionDa use int ids instead, which default to 0.
		/// </summary>
		private string _Id;

		/// <summary>
		/// The Name is matched exactly, case included: a payload key "Id" would not fill this
		/// member. Members are not marked required, so a missing key raises no error and the
		/// property keeps its default.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "id")]
		public string Id
		{
			get => _Id;
			set
			{
				// String == compares content ordinally, so two distinct instances holding the same
				// text count as equal and the field keeps its current reference. Null equals null,
				// while null against any non-null text counts as a change.
				if (_Id == value)
					return;

				_Id = value;
			}
		}

		private string _Reference;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "reference")]
		public string Reference
		{
			get => _Reference;
			set
			{
				if (_Reference == value)
					return;

				_Reference = value;
			}
		}

		private string _Occupation;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "occupation")]
		public string Occupation
		{
			get => _Occupation;
			set
			{
				if (_Occupation == value)
					return;

				_Occupation = value;
			}
		}

		/// <summary>
		/// Bool members default to false, so a payload without "parking" and one with "parking":
		/// false produce the same object, and the two cases cannot be told apart afterwards.
		/// </summary>
		private bool _Parking;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "parking")]
		public bool Parking
		{
			get => _Parking;
			set
			{
				// Boolean Equals compares values, so sending the same flag again takes the early
				// return and leaves the field exactly as an assignment would have.
				if (_Parking.Equals(value))
					return;

				_Parking = value;
			}
		}

		private bool _Soussol;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "soussol")]
		public bool Soussol
		{
			get => _Soussol;
			set
			{
				if (_Soussol.Equals(value))
					return;

				_Soussol = value;
			}
		}

		private string _Adr1;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "adr1")]
		public string Adr1
		{
			get => _Adr1;
			set
			{
				if (_Adr1 == value)
					return;

				_Adr1 = value;
			}
		}

		private string _Adr2;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "adr2")]
		public string Adr2
		{
			get => _Adr2;
			set
			{
				if (_Adr2 == value)
					return;

				_Adr2 = value;
			}
		}

		private string _DescrLot;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "descrLot")]
		public string DescrLot
		{
			get => _DescrLot;
			set
			{
				if (_DescrLot == value)
					return;

				_DescrLot = value;
			}
		}

		/// <summary>
		/// Siren is kept as a string, so any text, leading zeros included, is stored as given, with
		/// no length or digit check.
		/// </summary>
		private string _Siren;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "siren")]
		public string Siren
		{
			get => _Siren;
			set
			{
				if (_Siren == value)
					return;

				_Siren = value;
			}
		}

		private string _NomDenom;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "nomDenom")]
		public string NomDenom
		{
			get => _NomDenom;
			set
			{
				if (_NomDenom == value)
					return;

				_NomDenom = value;
			}
		}

		private string _PrenomSuite;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "prenomSuite")]
		public string PrenomSuite
		{
			get => _PrenomSuite;
			set
			{
				if (_PrenomSuite == value)
					return;

				_PrenomSuite = value;
			}
		}

		private string _TitreFj;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "titreFj")]
		public string TitreFj
		{
			get => _TitreFj;
			set
			{
				if (_TitreFj == value)
					return;

				_TitreFj = value;
			}
		}

		private bool _TrfEdi;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "trfEdi")]
		public bool TrfEdi
		{
			get => _TrfEdi;
			set
			{
				if (_TrfEdi.Equals(value))
					return;

				_TrfEdi = value;
			}
		}

		private string _ModeOccup;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "modeOccup")]
		public string ModeOccup
		{
			get => _ModeOccup;
			set
			{
				if (_ModeOccup == value)
					return;

				_ModeOccup = value;
			}
		}

		/// <summary>
		/// Doubles default to 0 when the key is absent, so a zero amount and a missing amount look
		/// the same once deserialized.
		/// </summary>
		private double _MontantLoyer;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "montantLoyer")]
		public double MontantLoyer
		{
			get => _MontantLoyer;
			set
			{
				// Double.Equals treats NaN as equal to NaN, unlike ==, so storing NaN over NaN
				// returns early. 0.0 and -0.0 also compare equal, so assigning -0.0 over a stored
				// 0.0 keeps the positive zero.
				if (_MontantLoyer.Equals(value))
					return;

				_MontantLoyer = value;
			}
		}

		/// <summary>
		/// Until it is set, the field holds DateTime.MinValue, and that value is what gets written
		/// for dateFinOccup when nothing was assigned, because members emit their default values.
		/// </summary>
		private DateTime _DateFinOccup;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "dateFinOccup")]
		public DateTime DateFinOccup
		{
			get => _DateFinOccup;
			set
			{
				// DateTime.Equals compares ticks only and ignores Kind. Assigning a Utc value over
				// a Local one with the same ticks therefore returns early, and the stored value
				// keeps Kind Local.
				if (_DateFinOccup.Equals(value))
					return;

				_DateFinOccup = value;
			}
		}

		private string _OcfiRof;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "ocfiRof")]
		public string OcfiRof
		{
			get => _OcfiRof;
			set
			{
				if (_OcfiRof == value)
					return;

				_OcfiRof = value;
			}
		}

		private string _OcfiActivite;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "ocfiActivite")]
		public string OcfiActivite
		{
			get => _OcfiActivite;
			set
			{
				if (_OcfiActivite == value)
					return;

				_OcfiActivite = value;
			}
		}

		private string _OcfiAdrNumvoie;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "ocfiAdrNumvoie")]
		public string OcfiAdrNumvoie
		{
			get => _OcfiAdrNumvoie;
			set
			{
				if (_OcfiAdrNumvoie == value)
					return;

				_OcfiAdrNumvoie = value;
			}
		}

		private string _OcfiAdrCompl;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "ocfiAdrCompl")]
		public string OcfiAdrCompl
		{
			get => _OcfiAdrCompl;
			set
			{
				if (_OcfiAdrCompl == value)
					return;

				_OcfiAdrCompl = value;
			}
		}

		private string _OcfiAdrVille;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "ocfiAdrVille")]
		public string OcfiAdrVille
		{
			get => _OcfiAdrVille;
			set
			{
				if (_OcfiAdrVille == value)
					return;

				_OcfiAdrVille = value;
			}
		}

		/// <summary>
		/// The five surface values are stored independently. No member sums them or checks them
		/// against Parking, so a non-zero SurfParkCouv with Parking false is accepted as is.
		/// </summary>
		private double _SurfPrinc;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "surfPrinc")]
		public double SurfPrinc
		{
			get => _SurfPrinc;
			set
			{
				if (_SurfPrinc.Equals(value))
					return;

				_SurfPrinc = value;
			}
		}

		private double _SurfSecCouv;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "surfSecCouv")]
		public double SurfSecCouv
		{
			get => _SurfSecCouv;
			set
			{
				if (_SurfSecCouv.Equals(value))
					return;

				_SurfSecCouv = value;
			}
		}

		private double _SurfSecNonCouv;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "surfSecNonCouv")]
		public double SurfSecNonCouv
		{
			get => _SurfSecNonCouv;
			set
			{
				if (_SurfSecNonCouv.Equals(value))
					return;

				_SurfSecNonCouv = value;
			}
		}

		private double _SurfParkCouv;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "surfParkCouv")]
		public double SurfParkCouv
		{
			get => _SurfParkCouv;
			set
			{
				if (_SurfParkCouv.Equals(value))
					return;

				_SurfParkCouv = value;
			}
		}

		private double _SurfParkNonCouv;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "surfParkNonCouv")]
		public double SurfParkNonCouv
		{
			get => _SurfParkNonCouv;
			set
			{
				if (_SurfParkNonCouv.Equals(value))
					return;

				_SurfParkNonCouv = value;
			}
		}

		private string _CategDevise;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "categDevise")]
		public string CategDevise
		{
			get => _CategDevise;
			set
			{
				if (_CategDevise == value)
					return;

				_CategDevise = value;
			}
		}

		private string _CadastralDepart;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "cadastralDepart")]
		public string CadastralDepart
		{
			get => _CadastralDepart;
			set
			{
				if (_CadastralDepart == value)
					return;

				_CadastralDepart = value;
			}
		}

		private string _CadastralCommune;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "cadastralCommune")]
		public string CadastralCommune
		{
			get => _CadastralCommune;
			set
			{
				if (_CadastralCommune == value)
					return;

				_CadastralCommune = value;
			}
		}

		private string _CadastralPrefixeSec;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "cadastralPrefixeSec")]
		public string CadastralPrefixeSec
		{
			get => _CadastralPrefixeSec;
			set
			{
				if (_CadastralPrefixeSec == value)
					return;

				_CadastralPrefixeSec = value;
			}
		}

		private string _CadastralSec;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "cadastralSec")]
		public string CadastralSec
		{
			get => _CadastralSec;
			set
			{
				if (_CadastralSec == value)
					return;

				_CadastralSec = value;
			}
		}

		private string _CadastralNumPlan;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "cadastralNumPlan")]
		public string CadastralNumPlan
		{
			get => _CadastralNumPlan;
			set
			{
				if (_CadastralNumPlan == value)
					return;

				_CadastralNumPlan = value;
			}
		}

		/// <summary>
		/// The public parameterless constructor serves code that builds instances directly. Data
		/// contract deserialization creates the object without running any constructor, so anything
		/// placed here would not run for objects read from a payload.
		/// </summary>
		public Locaux()
		{ }
	}
}
