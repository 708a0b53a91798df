/*
 * Holds one usufruitier record as a data contract: int Id, CodeNupro and AssCode, name and
 * identity strings, a Deb group and a Fin group of address members, a double Nbpart, a DateTime
 * Datn, a bool Morale, and the strings Nomjf and Depn. Each property wraps a private field, and
 * each setter returns early when the value is unchanged and otherwise stores it without checks.
 * The six Deb members mirror the six Fin members name for name, so a member added to one group has
 * no counterpart in the other unless it is added there too.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
	#region Implements
    /// <summary>
    /// The Implements region wraps only this class. The DataContract Name and Namespace fix the
    /// serialized identity, and ClassInterfaceType.None leaves COM clients to use IUsufruitier.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "Usufruitier", Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Usufruitier : IUsufruitier
	{
		#region Membres

		private int _Id;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="id")]
		public int Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value) return;
				_Id = value;
			}
		}

		/// <summary>
		/// CodeNupro and AssCode are ints that default to 0, so an unset code and an explicit 0
		/// cannot be told apart.
		/// </summary>
		private int _CodeNupro;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="codeNupro")]
		public int CodeNupro
		{
			get { return _CodeNupro; }
			set
			{
				if (_CodeNupro == value) return;
				_CodeNupro = value;
			}
		}

		private int _AssCode;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="assCode")]
		public int AssCode
		{
			get { return _AssCode; }
			set
			{
				if (_AssCode == value) return;
				_AssCode = value;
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

		/// <summary>
		/// String setters compare content, not reference, so an equal string held in another
		/// instance returns early and the existing instance stays stored.
		/// </summary>
		private string _Nom;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="nom")]
		public string Nom
		{
			get { return _Nom; }
			set
			{
				if (_Nom == value) return;
				_Nom = value;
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

		private string _Siret;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="siret")]
		public string Siret
		{
			get { return _Siret; }
			set
			{
				if (_Siret == value) return;
				_Siret = value;
			}
		}

		private string _ComnCode;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="comnCode")]
		public string ComnCode
		{
			get { return _ComnCode; }
			set
			{
				if (_ComnCode == value) return;
				_ComnCode = value;
			}
		}

		private string _Comn;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="comn")]
		public string Comn
		{
			get { return _Comn; }
			set
			{
				if (_Comn == value) return;
				_Comn = value;
			}
		}

		private string _Paysn;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="paysn")]
		public string Paysn
		{
			get { return _Paysn; }
			set
			{
				if (_Paysn == value) return;
				_Paysn = value;
			}
		}

		/// <summary>
		/// NumDeb is the only int in the Deb group. AdresseDeb, CpltDeb, CpDeb, VilleDeb and
		/// PaysDeb are strings, so a CpDeb with leading zeros keeps them.
		/// </summary>
		private int _NumDeb;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="numDeb")]
		public int NumDeb
		{
			get { return _NumDeb; }
			set
			{
				if (_NumDeb == value) return;
				_NumDeb = value;
			}
		}

		private string _AdresseDeb;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="adresseDeb")]
		public string AdresseDeb
		{
			get { return _AdresseDeb; }
			set
			{
				if (_AdresseDeb == value) return;
				_AdresseDeb = value;
			}
		}

		private string _CpltDeb;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="cpltDeb")]
		public string CpltDeb
		{
			get { return _CpltDeb; }
			set
			{
				if (_CpltDeb == value) return;
				_CpltDeb = value;
			}
		}

		private string _CpDeb;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="cpDeb")]
		public string CpDeb
		{
			get { return _CpDeb; }
			set
			{
				if (_CpDeb == value) return;
				_CpDeb = value;
			}
		}

		private string _VilleDeb;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="villeDeb")]
		public string VilleDeb
		{
			get { return _VilleDeb; }
			set
			{
				if (_VilleDeb == value) return;
				_VilleDeb = value;
			}
		}

		private string _PaysDeb;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="paysDeb")]
		public string PaysDeb
		{
			get { return _PaysDeb; }
			set
			{
				if (_PaysDeb == value) return;
				_PaysDeb = value;
			}
		}

		/// <summary>
		/// Mirrors NumDeb for the Fin group: an int that defaults to 0, beside five string members
		/// that default to null.
		/// </summary>
		private int _NumFin;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="numFin")]
		public int NumFin
		{
			get { return _NumFin; }
			set
			{
				if (_NumFin == value) return;
				_NumFin = value;
			}
		}

		private string _AdresseFin;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="adresseFin")]
		public string AdresseFin
		{
			get { return _AdresseFin; }
			set
			{
				if (_AdresseFin == value) return;
				_AdresseFin = value;
			}
		}

		private string _CpltFin;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="cpltFin")]
		public string CpltFin
		{
			get { return _CpltFin; }
			set
			{
				if (_CpltFin == value) return;
				_CpltFin = value;
			}
		}

		private string _CpFin;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="cpFin")]
		public string CpFin
		{
			get { return _CpFin; }
			set
			{
				if (_CpFin == value) return;
				_CpFin = value;
			}
		}

		private string _VilleFin;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="villeFin")]
		public string VilleFin
		{
			get { return _VilleFin; }
			set
			{
				if (_VilleFin == value) return;
				_VilleFin = value;
			}
		}

		private string _PaysFin;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="paysFin")]
		public string PaysFin
		{
			get { return _PaysFin; }
			set
			{
				if (_PaysFin == value) return;
				_PaysFin = value;
			}
		}

		/// <summary>
		/// Compared with ==. NaN never equals itself, so assigning NaN always stores it, while -0.0
		/// assigned over 0.0 returns early and keeps 0.0.
		/// </summary>
		private double _Nbpart;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="nbpart")]
		public double Nbpart
		{
			get { return _Nbpart; }
			set
			{
				if (_Nbpart == value) return;
				_Nbpart = value;
			}
		}

		/// <summary>
		/// DateTime equality ignores Kind. Setting Datn to the same ticks with Utc instead of Local
		/// returns early, and the stored Kind stays Local. An unset Datn reads DateTime.MinValue.
		/// </summary>
		private System.DateTime _Datn;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="datn")]
		public System.DateTime Datn
		{
			get { return _Datn; }
			set
			{
				if (_Datn == value) return;
				_Datn = value;
			}
		}

		/// <summary>
		/// bool defaults to false, so a record built with the empty constructor serializes morale
		/// as false until it is set.
		/// </summary>
		private bool _Morale;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="morale")]
		public bool Morale
		{
			get { return _Morale; }
			set
			{
				if (_Morale == value) return;
				_Morale = value;
			}
		}

		private string _Nomjf;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="nomjf")]
		public string Nomjf
		{
			get { return _Nomjf; }
			set
			{
				if (_Nomjf == value) return;
				_Nomjf = value;
			}
		}

		private string _Depn;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="depn")]
		public string Depn
		{
			get { return _Depn; }
			set
			{
				if (_Depn == value) return;
				_Depn = value;
			}
		}

		#endregion Membres

		#region Constructeurs et destructeur

		/// <summary>constructeur par défaut </summary>
		public Usufruitier()
		{
		}

		#endregion Constructeurs et destructeur
	}
	#endregion Implements
}
