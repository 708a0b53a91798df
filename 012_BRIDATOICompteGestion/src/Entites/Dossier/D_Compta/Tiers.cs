/*
 * Holds one third-party record as a data contract with 27 properties: int Id and BqeCode plus 25
 * string members covering the address, contact, registration and settlement fields. Each property
 * wraps a private field. Each setter returns early when the new value equals the stored one and
 * otherwise overwrites the field, with no validation or notification. DataContractSerializer
 * writes only the members tagged with DataMember, under the lower-camel names given in those
 * attributes and inside the namespace set on the class.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
	/// <summary>
	/// Name and Namespace fix the contract identity used in serialized data, so renaming the C#
	/// class leaves the output unchanged. ClassInterfaceType.None stops COM from generating a class
	/// interface, so COM clients go through ITiers instead.
	/// </summary>
	[global::System.Runtime.Serialization.DataContractAttribute(Name = "Tiers", Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class Tiers : ITiers
	{
		/// <summary>
		/// Nested enum with Client = 0 and Fournisseur = 1 by declaration order. Inside this class
		/// the bare name Type resolves to this enum, so System.Type has to be written in full here.
		/// </summary>
		public enum Type
		{
			Client, Fournisseur
		}

		#region Membres

		/// <summary>
		/// Ints default to 0 and strings to null, so a Tiers built with the empty constructor
		/// serializes id as 0 and each string member as null until it is set.
		/// </summary>
		private int _Id;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="id")]
		public int Id
		{
			get { return _Id; }
			set
			{
				// The == check compares values, so reassigning the current Id returns without
				// touching the field.
				if (_Id == value) return;
				_Id = value;
			}
		}

		private string _Rs;
		/// <summary>
		/// The serialized element name comes from the DataMember Name, not from the property.
		/// Renaming Rs in C# keeps "rs" in the data, but changing the Name string stops existing
		/// data from mapping onto this member.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="rs")]
		public string Rs
		{
			get { return _Rs; }
			set
			{
				// For strings, == compares content rather than reference. Assigning an equal
				// string held in a different instance therefore returns early and keeps the
				// instance already stored.
				if (_Rs == value) return;
				_Rs = value;
			}
		}

		private string _NumVoie;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="numVoie")]
		public string NumVoie
		{
			get { return _NumVoie; }
			set
			{
				if (_NumVoie == value) return;
				_NumVoie = value;
			}
		}

		private string _NatVoie;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="natVoie")]
		public string NatVoie
		{
			get { return _NatVoie; }
			set
			{
				if (_NatVoie == value) return;
				_NatVoie = value;
			}
		}

		private string _Hameau;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="hameau")]
		public string Hameau
		{
			get { return _Hameau; }
			set
			{
				if (_Hameau == value) return;
				_Hameau = value;
			}
		}

		private string _Cplt;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="cplt")]
		public string Cplt
		{
			get { return _Cplt; }
			set
			{
				if (_Cplt == value) return;
				_Cplt = value;
			}
		}

		private string _Postal;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="postal")]
		public string Postal
		{
			get { return _Postal; }
			set
			{
				if (_Postal == value) return;
				_Postal = value;
			}
		}

		private string _Bureau;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="bureau")]
		public string Bureau
		{
			get { return _Bureau; }
			set
			{
				if (_Bureau == value) return;
				_Bureau = value;
			}
		}

		private string _Tel;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="tel")]
		public string Tel
		{
			get { return _Tel; }
			set
			{
				if (_Tel == value) return;
				_Tel = value;
			}
		}

		private string _Fax;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="fax")]
		public string Fax
		{
			get { return _Fax; }
			set
			{
				if (_Fax == value) return;
				_Fax = value;
			}
		}

		private string _Insee;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="insee")]
		public string Insee
		{
			get { return _Insee; }
			set
			{
				if (_Insee == value) return;
				_Insee = value;
			}
		}

		private string _Siren;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="siren")]
		public string Siren
		{
			get { return _Siren; }
			set
			{
				if (_Siren == value) return;
				_Siren = value;
			}
		}

		private string _Nic;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="nic")]
		public string Nic
		{
			get { return _Nic; }
			set
			{
				if (_Nic == value) return;
				_Nic = value;
			}
		}

		private string _Ape;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="ape")]
		public string Ape
		{
			get { return _Ape; }
			set
			{
				if (_Ape == value) return;
				_Ape = value;
			}
		}

		private string _Cee;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="cee")]
		public string Cee
		{
			get { return _Cee; }
			set
			{
				if (_Cee == value) return;
				_Cee = value;
			}
		}

		private string _Frp;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="frp")]
		public string Frp
		{
			get { return _Frp; }
			set
			{
				if (_Frp == value) return;
				_Frp = value;
			}
		}

		private string _Cdi;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="cdi")]
		public string Cdi
		{
			get { return _Cdi; }
			set
			{
				if (_Cdi == value) return;
				_Cdi = value;
			}
		}

		private string _Ref;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="ref")]
		public string Ref
		{
			get { return _Ref; }
			set
			{
				if (_Ref == value) return;
				_Ref = value;
			}
		}

		private string _Regl;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="regl")]
		public string Regl
		{
			get { return _Regl; }
			set
			{
				if (_Regl == value) return;
				_Regl = value;
			}
		}

		/// <summary>
		/// Apart from Id, this is the only int member. Because 0 is both its default and a storable
		/// value, an unset code cannot be told from an explicit 0.
		/// </summary>
		private int _BqeCode;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="bqeCode")]
		public int BqeCode
		{
			get { return _BqeCode; }
			set
			{
				if (_BqeCode == value) return;
				_BqeCode = value;
			}
		}

		/// <summary>
		/// Held as a string, so any leading zeros in the code survive a round trip; UniteCompte
		/// uses the same member and wire name.
		/// </summary>
		private string _CptCode;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="cptCode")]
		public string CptCode
		{
			get { return _CptCode; }
			set
			{
				if (_CptCode == value) return;
				_CptCode = value;
			}
		}

		private string _Profession;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="profession")]
		public string Profession
		{
			get { return _Profession; }
			set
			{
				if (_Profession == value) return;
				_Profession = value;
			}
		}

		private string _Prenom;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="prenom")]
		public string Prenom
		{
			get { return _Prenom; }
			set
			{
				if (_Prenom == value) return;
				_Prenom = value;
			}
		}

		/// <summary>
		/// The setter stores any text as given; no format check is made.
		/// </summary>
		private string _AdrEmail;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="adrEmail")]
		public string AdrEmail
		{
			get { return _AdrEmail; }
			set
			{
				if (_AdrEmail == value) return;
				_AdrEmail = value;
			}
		}

		private string _Pays;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="pays")]
		public string Pays
		{
			get { return _Pays; }
			set
			{
				if (_Pays == value) return;
				_Pays = value;
			}
		}

		private string _ZoneOcr;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="zoneOcr")]
		public string ZoneOcr
		{
			get { return _ZoneOcr; }
			set
			{
				if (_ZoneOcr == value) return;
				_ZoneOcr = value;
			}
		}

		private string _Titre;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="titre")]
		public string Titre
		{
			get { return _Titre; }
			set
			{
				if (_Titre == value) return;
				_Titre = value;
			}
		}

		#endregion Membres

		#region Constructeurs et destructeur

		/// <summary>constructeur par défaut </summary>
		public Tiers()
		{
		}

		#endregion Constructeurs et destructeur
	}
}
