#pragma warning disable 1591

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
	/// <summary>
	/// The contract namespace and each DataMember name form the serialised shape. Renaming either
	/// one makes previously stored or exchanged data no longer bind to these members.
	/// </summary>
	[System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class ParamFeuilleSaisie : IParamFeuilleSaisie
	{
		private int _Id;
		private int _Ordre;
		private string _CptCode;
		private string _Titre;
		/// <summary>
		/// Setters compare before assigning and skip equal values; nothing else is triggered either
		/// way, so the guard only avoids a redundant write.
		/// </summary>
		private bool _Type;

		#region Propriétés

		/// <summary>
		/// Id de l'entité
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="id")]
		public int Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value)
					return;
				_Id = value;
			}
		}
		
		/// <summary>
		/// Ordre de la fonction
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="ordre")]
		public int Ordre
		{
			get { return _Ordre; }
			set
			{
				if (_Ordre == value)
					return;
				_Ordre = value;
			}
		}
		
		/// <summary>
		/// Code du compte
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="cptCode")]
		public string CptCode
		{
			get { return _CptCode; }
			set
			{
				if (_CptCode == value)
					return;
				_CptCode = value;
			}
		}
		
		/// <summary>
		/// Libellé de la fonction
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="titre")]
		public string Titre
		{
			get { return _Titre; }
			set
			{
				if (_Titre == value)
					return;
				_Titre = value;
			}
		}
		
		/// <summary>
		/// true --> charge / false --> produit
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="type")]
		public bool Type
		{
			get { return _Type; }
			set
			{
				if (_Type == value)
					return;
				_Type = value;
			}
		}
		
		#endregion Propriétés
		
	} // class ParamFeuilleSaisie

	[System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class ParamImport : IParamImport
	{
		private int _Id;
		private string _Cle;
		private string _Valeur;
		/// <summary>
		/// DateTime equality compares ticks only and ignores Kind. Setting a value with the same
		/// ticks but a different Kind is skipped, so the stored Kind stays whatever was set first.
		/// </summary>
		private System.DateTime _DateImport;
		/// <summary>
		/// LimCodeIhm is stored as given with no range check.
		/// </summary>
		private int _LimCodeIhm;

		#region Propriétés

		/// <summary>
		/// Id de l'entité
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="id")]
		public int Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value)
					return;
				_Id = value;
			}
		}
		
		/// <summary>
		/// clé de la table ou de l'écran
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="cle")]
		public string Cle
		{
			get { return _Cle; }
			set
			{
				if (_Cle == value)
					return;
				_Cle = value;
			}
		}
		
		/// <summary>
		/// valeur du champ ou de l'écran
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="valeur")]
		public string Valeur
		{
			get { return _Valeur; }
			set
			{
				if (_Valeur == value)
					return;
				_Valeur = value;
			}
		}
		
		/// <summary>
		/// Date d'import
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="dateImport")]
		public System.DateTime DateImport
		{
			get { return _DateImport; }
			set
			{
				if (_DateImport == value)
					return;
				_DateImport = value;
			}
		}
		
		/// <summary>
		/// code de limitation de l'IHM (QT) pour l'affichage de l'IHM en hauteur et largeur
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="limCodeIhm")]
		public int LimCodeIhm
		{
			get { return _LimCodeIhm; }
			set
			{
				if (_LimCodeIhm == value)
					return;
				_LimCodeIhm = value;
			}
		}
		
		#endregion Propriétés
		
	} // class ParamImport

	[System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class Poste : IPoste
	{
		/// <summary>
		/// Poste uses a string id, unlike the int ids of most other records here; ToPosteTva copies
		/// it as is.
		/// </summary>
		private string _Id;
		private string _PosteLib;
		private string _PosteNote;

		#region Propriétés

		/// <summary>
		/// Id du poste
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="id")]
		public string Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value)
					return;
				_Id = value;
			}
		}
		
		/// <summary>
		/// Libellé du poste
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="posteLib")]
		public string PosteLib
		{
			get { return _PosteLib; }
			set
			{
				if (_PosteLib == value)
					return;
				_PosteLib = value;
			}
		}
		
		/// <summary>
		/// Note du poste
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="posteNote")]
		public string PosteNote
		{
			get { return _PosteNote; }
			set
			{
				if (_PosteNote == value)
					return;
				_PosteNote = value;
			}
		}
		
		#endregion Propriétés

		#region Méthodes
		
		/// <summary>
		/// Builds a PosteTva carrying this post's id, label and note. A null tva gives a null Tva
		/// rather than an exception. AutoLiquidation is not set here, so the result always starts
		/// with it false.
		/// </summary>
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.PosteTva ToPosteTva(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Tva tva)
		{
			// Tva is converted through ToJsonTva so the post holds the serialisable JsonTva shape,
			// not the Tva entity itself.
			return new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.PosteTva()
			{
				Id = Id,
				PosteLib = PosteLib,
				PosteNote = PosteNote,
				Tva = tva != null ? tva.ToJsonTva() : null
			};
		}

		#endregion Méthodes

	} // class Poste

	[System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class PosteTva : IPosteTva
	{
		private string _Id;
		private string _PosteLib;
		private string _PosteNote;
		/// <summary>
		/// The Tva setter compares with ==, which for a class is reference equality unless JsonTva
		/// overloads it, so assigning a different but equal instance still replaces the stored one.
		/// </summary>
		private BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.JsonTva _Tva;
		/// <summary>
		/// Unlike the other fields, AutoLiquidation has no equality guard in its setter; for a bool
		/// the outcome is the same.
		/// </summary>
		private bool _AutoLiquidation;

		#region Propriétés

		/// <summary>
		/// Id du poste
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="id")]
		public string Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value)
					return;
				_Id = value;
			}
		}
		
		/// <summary>
		/// Libellé du poste
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="posteLib")]
		public string PosteLib
		{
			get { return _PosteLib; }
			set
			{
				if (_PosteLib == value)
					return;
				_PosteLib = value;
			}
		}
		
		/// <summary>
		/// Note du poste
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="posteNote")]
		public string PosteNote
		{
			get { return _PosteNote; }
			set
			{
				if (_PosteNote == value)
					return;
				_PosteNote = value;
			}
		}
		
		/// <summary>
		/// Tva
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="tva")]
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.JsonTva Tva
		{
			get { return _Tva; }
			set
			{
				if (_Tva == value)
					return;
				_Tva = value;
			}
		}
		
		/// <summary>
		/// Autoliquidation
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="autoLiquidation")]
		public bool AutoLiquidation
		{
			get { return _AutoLiquidation; }
			// Assigned unconditionally; the result equals what a guarded setter would leave.
			set { _AutoLiquidation = value; }
		}
		
		#endregion Propriétés
		
	} // class PosteTva

	[System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class RcmCerfa : IRcmCerfa
	{
		private string _Id;
		/// <summary>
		/// Valeur is a double, and double equality treats NaN as unequal to itself, so assigning
		/// NaN always writes even when NaN is already stored.
		/// </summary>
		private double _Valeur;
		private string _Texte;

		#region Propriétés

		/// <summary>
		/// Id de l'entité
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="id")]
		public string Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value)
					return;
				_Id = value;
			}
		}
		
		/// <summary>
		/// Valeur du champ
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="valeur")]
		public double Valeur
		{
			get { return _Valeur; }
			set
			{
				// A NaN already held here never matches, so the guard does not skip it; any other
				// equal value is skipped.
				if (_Valeur == value)
					return;
				_Valeur = value;
			}
		}
		
		/// <summary>
		/// Libellé sur case
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="texte")]
		public string Texte
		{
			get { return _Texte; }
			set
			{
				if (_Texte == value)
					return;
				_Texte = value;
			}
		}
		
		#endregion Propriétés
		
	} // class RcmCerfa

	[System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class RecoTiers : IRecoTiers
	{
		private int _Id;
		private string _Type;
		/// <summary>
		/// Taux, Left, Right, Top and Bottom are doubles with the same NaN rule as other double
		/// setters: NaN is always written.
		/// </summary>
		private double _Taux;
		/// <summary>
		/// Left, Right, Top and Bottom are stored as given; nothing here checks that Left is below
		/// Right or Top below Bottom.
		/// </summary>
		private double _Left;
		private double _Right;
		private double _Top;
		private double _Bottom;
		private int _TierCode;

		#region Propriétés

		/// <summary>
		/// Id récotier
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="id")]
		public int Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value)
					return;
				_Id = value;
			}
		}
		
		/// <summary>
		/// Type de tiers
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="type")]
		public string Type
		{
			get { return _Type; }
			set
			{
				if (_Type == value)
					return;
				_Type = value;
			}
		}
		
		/// <summary>
		/// Pourcentage de TVA
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="taux")]
		public double Taux
		{
			get { return _Taux; }
			set
			{
				if (_Taux == value)
					return;
				_Taux = value;
			}
		}
		
		/// <summary>
		/// Position gauche du champ de la pièce
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="left")]
		public double Left
		{
			get { return _Left; }
			set
			{
				if (_Left == value)
					return;
				_Left = value;
			}
		}
		
		/// <summary>
		/// Position droite du champ de la pièce
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="right")]
		public double Right
		{
			get { return _Right; }
			set
			{
				if (_Right == value)
					return;
				_Right = value;
			}
		}
		
		/// <summary>
		/// Position haut du champ de la pièce
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="top")]
		public double Top
		{
			get { return _Top; }
			set
			{
				if (_Top == value)
					return;
				_Top = value;
			}
		}
		
		/// <summary>
		/// Position bas du champ de la pièce
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="bottom")]
		public double Bottom
		{
			get { return _Bottom; }
			set
			{
				if (_Bottom == value)
					return;
				_Bottom = value;
			}
		}
		
		/// <summary>
		/// Code du tiers associé
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="tierCode")]
		public int TierCode
		{
			get { return _TierCode; }
			set
			{
				if (_TierCode == value)
					return;
				_TierCode = value;
			}
		}
		
		#endregion Propriétés
		
	} // class RecoTiers

	[System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class Regroupement : IRegroupement
	{
		/// <summary>
		/// Regroupement also keys on a string id.
		/// </summary>
		private string _Id;
		private string _Libelle;

		#region Propriétés

		/// <summary>
		/// Id du regroupement
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="id")]
		public string Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value)
					return;
				_Id = value;
			}
		}
		
		/// <summary>
		/// Libellé de la rubrique
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="libelle")]
		public string Libelle
		{
			get { return _Libelle; }
			set
			{
				if (_Libelle == value)
					return;
				_Libelle = value;
			}
		}
		
		#endregion Propriétés
		
	} // class Regroupement

	[System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class RegulTva : IRegulTva
	{
		private int _Id;
		private string _Operation;
		private string _Lib;
		/// <summary>
		/// Montant and Ttc are independent values; nothing here derives one from the other or from
		/// a rate, so callers keep them consistent.
		/// </summary>
		private double _Montant;
		private bool _ReportEx;
		private string _TvaCode;
		private int _CtCode;
		private string _Type;
		private double _Ttc;
		/// <summary>
		/// DateTaux follows the DateTime rule: same ticks with a different Kind leave the stored
		/// value untouched.
		/// </summary>
		private System.DateTime _DateTaux;

		#region Propriétés

		/// <summary>
		/// Id de la régularisation
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="id")]
		public int Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value)
					return;
				_Id = value;
			}
		}
		
		/// <summary>
		/// Opération d'origine (par exemple l'identifiant de la facture d'achat à l'origine de la régul)
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="operation")]
		public string Operation
		{
			get { return _Operation; }
			set
			{
				if (_Operation == value)
					return;
				_Operation = value;
			}
		}
		
		/// <summary>
		/// Libellé de la régul
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="lib")]
		public string Lib
		{
			get { return _Lib; }
			set
			{
				if (_Lib == value)
					return;
				_Lib = value;
			}
		}
		
		/// <summary>
		/// Montant de la régul
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="montant")]
		public double Montant
		{
			get { return _Montant; }
			set
			{
				if (_Montant == value)
					return;
				_Montant = value;
			}
		}
		
		/// <summary>
		/// Report sur exercice
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="reportEx")]
		public bool ReportEx
		{
			get { return _ReportEx; }
			set
			{
				if (_ReportEx == value)
					return;
				_ReportEx = value;
			}
		}
		
		/// <summary>
		/// Code de la TVA
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="tvaCode")]
		public string TvaCode
		{
			get { return _TvaCode; }
			set
			{
				if (_TvaCode == value)
					return;
				_TvaCode = value;
			}
		}
		
		/// <summary>
		/// Code du compte de contrepartie
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="ctCode")]
		public int CtCode
		{
			get { return _CtCode; }
			set
			{
				if (_CtCode == value)
					return;
				_CtCode = value;
			}
		}
		
		/// <summary>
		/// Type de la régul
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="type")]
		public string Type
		{
			get { return _Type; }
			set
			{
				if (_Type == value)
					return;
				_Type = value;
			}
		}
		
		/// <summary>
		/// Montant TTC
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="ttc")]
		public double Ttc
		{
			get { return _Ttc; }
			set
			{
				if (_Ttc == value)
					return;
				_Ttc = value;
			}
		}
		
		/// <summary>
		/// Date de calcul
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="dateTaux")]
		public System.DateTime DateTaux
		{
			get { return _DateTaux; }
			set
			{
				if (_DateTaux == value)
					return;
				_DateTaux = value;
			}
		}
		
		#endregion Propriétés
		
	} // class RegulTva

	[System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class ReleveBq : IReleveBq
	{
		private int _Id;
		private string _JnlCptCode;
		/// <summary>
		/// Date follows the DateTime rule: same ticks with a different Kind are skipped.
		/// </summary>
		private System.DateTime _Date;
		/// <summary>
		/// Solde is a double, so amounts hold binary floating-point values; comparisons in the
		/// setter are exact, not rounded.
		/// </summary>
		private double _Solde;
		private bool _Encours;
		private int _DaaId;
		private bool _DocInclusDa;

		#region Propriétés

		/// <summary>
		/// Id du relevé bancaire
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="id")]
		public int Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value)
					return;
				_Id = value;
			}
		}
		
		/// <summary>
		/// Code de la banque
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="jnlCptCode")]
		public string JnlCptCode
		{
			get { return _JnlCptCode; }
			set
			{
				if (_JnlCptCode == value)
					return;
				_JnlCptCode = value;
			}
		}
		
		/// <summary>
		/// Date du relevé
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="date")]
		public System.DateTime Date
		{
			get { return _Date; }
			set
			{
				if (_Date == value)
					return;
				_Date = value;
			}
		}
		
		/// <summary>
		/// Solde bancaire
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="solde")]
		public double Solde
		{
			get { return _Solde; }
			set
			{
				if (_Solde == value)
					return;
				_Solde = value;
			}
		}
		
		/// <summary>
		/// Encours
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="encours")]
		public bool Encours
		{
			get { return _Encours; }
			set
			{
				if (_Encours == value)
					return;
				_Encours = value;
			}
		}
		
		/// <summary>
		/// Id du lettrage
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="daaId")]
		public int DaaId
		{
			get { return _DaaId; }
			set
			{
				if (_DaaId == value)
					return;
				_DaaId = value;
			}
		}
		
		/// <summary>
		/// Document inclus dans le rapprochement automatique
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="docInclusDa")]
		public bool DocInclusDa
		{
			get { return _DocInclusDa; }
			set
			{
				if (_DocInclusDa == value)
					return;
				_DocInclusDa = value;
			}
		}
		
		#endregion Propriétés
		
	} // class ReleveBq

	[System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class Rof : IRof
	{
		private string _Id;
		private string _Valeur;

		#region Propriétés

		/// <summary>
		/// Id du champ
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="id")]
		public string Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value)
					return;
				_Id = value;
			}
		}
		
		/// <summary>
		/// Valeur du champ
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="valeur")]
		public string Valeur
		{
			get { return _Valeur; }
			set
			{
				if (_Valeur == value)
					return;
				_Valeur = value;
			}
		}
		
		#endregion Propriétés
		
	} // class Rof

	[System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class SaisieHt : ISaisieHt
	{
		private int _Id;
		/// <summary>
		/// The amount fields are separate doubles; none is computed from the others in this record,
		/// so MtCalc is not refreshed when MtSaisie or Taux change.
		/// </summary>
		private double _MtCalc;
		private double _MtSaisie;
		private int _LctCode;
		private string _TvaCode;
		private double _MtAnterieur;
		private double _MtCompta;
		private double _MtRegul;
		/// <summary>
		/// DateTaux follows the DateTime rule described for DateImport.
		/// </summary>
		private System.DateTime _DateTaux;
		private double _Taux;
		/// <summary>
		/// RefRepart stays null until assigned; nothing here fills it.
		/// </summary>
		private string _RefRepart;

		#region Propriétés

		/// <summary>
		/// Id de la saisie
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="id")]
		public int Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value)
					return;
				_Id = value;
			}
		}
		
		/// <summary>
		/// Montant calculé
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="mtCalc")]
		public double MtCalc
		{
			get { return _MtCalc; }
			set
			{
				if (_MtCalc == value)
					return;
				_MtCalc = value;
			}
		}
		
		/// <summary>
		/// Montant saisi par l'utilisateur
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="mtSaisie")]
		public double MtSaisie
		{
			get { return _MtSaisie; }
			set
			{
				if (_MtSaisie == value)
					return;
				_MtSaisie = value;
			}
		}
		
		/// <summary>
		/// Code de la ligne
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="lctCode")]
		public int LctCode
		{
			get { return _LctCode; }
			set
			{
				if (_LctCode == value)
					return;
				_LctCode = value;
			}
		}
		
		/// <summary>
		/// Code TVA
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="tvaCode")]
		public string TvaCode
		{
			get { return _TvaCode; }
			set
			{
				if (_TvaCode == value)
					return;
				_TvaCode = value;
			}
		}
		
		/// <summary>
		/// Montant antérieur
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="mtAnterieur")]
		public double MtAnterieur
		{
			get { return _MtAnterieur; }
			set
			{
				if (_MtAnterieur == value)
					return;
				_MtAnterieur = value;
			}
		}
		
		/// <summary>
		/// Montant compta
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="mtCompta")]
		public double MtCompta
		{
			get { return _MtCompta; }
			set
			{
				if (_MtCompta == value)
					return;
				_MtCompta = value;
			}
		}
		
		/// <summary>
		/// Montant régul
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="mtRegul")]
		public double MtRegul
		{
			get { return _MtRegul; }
			set
			{
				if (_MtRegul == value)
					return;
				_MtRegul = value;
			}
		}
		
		/// <summary>
		/// Date de calcul
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="dateTaux")]
		public System.DateTime DateTaux
		{
			get { return _DateTaux; }
			set
			{
				if (_DateTaux == value)
					return;
				_DateTaux = value;
			}
		}
		
		/// <summary>
		/// Taux de TVA
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="taux")]
		public double Taux
		{
			get { return _Taux; }
			set
			{
				if (_Taux == value)
					return;
				_Taux = value;
			}
		}
		
		/// <summary>
		/// Référence de répartition.
		/// Se remplit lorsqu'une OD de régularisation est affectée
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="refRepart")]
		public string RefRepart
		{
			get { return _RefRepart; }
			set
			{
				if (_RefRepart == value)
					return;
				_RefRepart = value;
			}
		}
		
		#endregion Propriétés
		
	} // class SaisieHt

	[System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class SauveInfos : ISauveInfos
	{
		private int _Id;
		/// <summary>
		/// Champs and Infos are stored as opaque strings; no format between them is enforced here.
		/// </summary>
		private string _Champs;
		private string _Infos;

		#region Propriétés

		/// <summary>
		/// Id
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="id")]
		public int Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value)
					return;
				_Id = value;
			}
		}
		
		/// <summary>
		/// Champs que l'on sauvegarde
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="champs")]
		public string Champs
		{
			get { return _Champs; }
			set
			{
				if (_Champs == value)
					return;
				_Champs = value;
			}
		}
		
		/// <summary>
		/// Infos que l'on sauvegarde
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="infos")]
		public string Infos
		{
			get { return _Infos; }
			set
			{
				if (_Infos == value)
					return;
				_Infos = value;
			}
		}
		
		#endregion Propriétés
		
	} // class SauveInfos

	[System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class SectionAna : ISectionAna
	{
		private int _Id;
		/// <summary>
		/// N1, N2 and N3 are independent strings; nothing here requires N2 to be empty when N1 is,
		/// or enforces any length.
		/// </summary>
		private string _N1;
		private string _N2;
		private string _N3;
		private string _Lib;

		#region Propriétés

		/// <summary>
		/// Id de l'entité
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="id")]
		public int Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value)
					return;
				_Id = value;
			}
		}
		
		/// <summary>
		/// 1er niveau
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="n1")]
		public string N1
		{
			get { return _N1; }
			set
			{
				if (_N1 == value)
					return;
				_N1 = value;
			}
		}
		
		/// <summary>
		/// 2eme niveau
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="n2")]
		public string N2
		{
			get { return _N2; }
			set
			{
				if (_N2 == value)
					return;
				_N2 = value;
			}
		}
		
		/// <summary>
		/// 3eme niveau
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="n3")]
		public string N3
		{
			get { return _N3; }
			set
			{
				if (_N3 == value)
					return;
				_N3 = value;
			}
		}
		
		/// <summary>
		/// Libellé détaillé du code
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="lib")]
		public string Lib
		{
			get { return _Lib; }
			set
			{
				if (_Lib == value)
					return;
				_Lib = value;
			}
		}
		
		#endregion Propriétés
		
	} // class SectionAna

	[System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class SectionAnaRev : ISectionAnaRev
	{
		private int _Id;
		/// <summary>
		/// Same three level fields as SectionAna, with collaborator and supervisor codes instead of
		/// a label.
		/// </summary>
		private string _N1;
		private string _N2;
		private string _N3;
		private string _Coll;
		private string _Superv;

		#region Propriétés

		/// <summary>
		/// Id de l'entité
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="id")]
		public int Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value)
					return;
				_Id = value;
			}
		}
		
		/// <summary>
		/// 1er niveau
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="n1")]
		public string N1
		{
			get { return _N1; }
			set
			{
				if (_N1 == value)
					return;
				_N1 = value;
			}
		}
		
		/// <summary>
		/// 2eme niveau
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="n2")]
		public string N2
		{
			get { return _N2; }
			set
			{
				if (_N2 == value)
					return;
				_N2 = value;
			}
		}
		
		/// <summary>
		/// 3eme niveau
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="n3")]
		public string N3
		{
			get { return _N3; }
			set
			{
				if (_N3 == value)
					return;
				_N3 = value;
			}
		}
		
		/// <summary>
		/// Code collaborateur
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="coll")]
		public string Coll
		{
			get { return _Coll; }
			set
			{
				if (_Coll == value)
					return;
				_Coll = value;
			}
		}
		
		/// <summary>
		/// Superviseur de l'analytique
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="superv")]
		public string Superv
		{
			get { return _Superv; }
			set
			{
				if (_Superv == value)
					return;
				_Superv = value;
			}
		}
		
		#endregion Propriétés
		
	} // class SectionAnaRev

	[System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class Semaphore : ISemaphore
	{
		private string _Id;
		/// <summary>
		/// Val is a plain string; the setter does no locking, so any mutual exclusion relies on how
		/// callers store and read it.
		/// </summary>
		private string _Val;

		#region Propriétés

		/// <summary>
		/// Id du sémaphore
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="id")]
		public string Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value)
					return;
				_Id = value;
			}
		}
		
		/// <summary>
		/// Valeur du sémaphore
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="val")]
		public string Val
		{
			get { return _Val; }
			set
			{
				if (_Val == value)
					return;
				_Val = value;
			}
		}
		
		#endregion Propriétés
		
	} // class Semaphore

	[System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class SynchroEnreg : ISynchroEnreg
	{
		private int _Id;
		private string _FoncCode;
		private string _Base;
		/// <summary>
		/// Requete is held as text and executed elsewhere; this record does not check or escape it.
		/// </summary>
		private string _Requete;
		private string _Commentaire;

		#region Propriétés

		/// <summary>
		/// id synchro
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="id")]
		public int Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value)
					return;
				_Id = value;
			}
		}
		
		/// <summary>
		/// foncCode de l'écran
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="foncCode")]
		public string FoncCode
		{
			get { return _FoncCode; }
			set
			{
				if (_FoncCode == value)
					return;
				_FoncCode = value;
			}
		}
		
		/// <summary>
		/// Base de données
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="base")]
		public string Base
		{
			get { return _Base; }
			set
			{
				if (_Base == value)
					return;
				_Base = value;
			}
		}
		
		/// <summary>
		/// Requête à exécuter
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="requete")]
		public string Requete
		{
			get { return _Requete; }
			set
			{
				if (_Requete == value)
					return;
				_Requete = value;
			}
		}
		
		/// <summary>
		/// Zone pour commentaire
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="commentaire")]
		public string Commentaire
		{
			get { return _Commentaire; }
			set
			{
				if (_Commentaire == value)
					return;
				_Commentaire = value;
			}
		}
		
		#endregion Propriétés
		
	} // class SynchroEnreg

	[System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class Tache : ITache
	{
		private int _Id;
		/// <summary>
		/// DateCreation follows the DateTime rule: same ticks with a different Kind are skipped.
		/// </summary>
		private System.DateTime _DateCreation;
		private string _Sujet;
		private string _Note;
		private bool _Termine;
		/// <summary>
		/// Avancement is stored as given; nothing clamps it to 0..100 or ties it to Termine, so
		/// Termine true with Avancement 40 is accepted.
		/// </summary>
		private int _Avancement;
		private string _Categorie;
		private int _EcrCode;
		/// <summary>
		/// BridatoCode is copied into the banking shape only; the deposit shape carries EcrCode
		/// instead.
		/// </summary>
		private int _BridatoCode;

		#region Propriétés

		/// <summary>
		/// Id de la tâche
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="id")]
		public int Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value)
					return;
				_Id = value;
			}
		}
		
		/// <summary>
		/// Date de création de la tâche
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="dateCreation")]
		public System.DateTime DateCreation
		{
			get { return _DateCreation; }
			set
			{
				if (_DateCreation == value)
					return;
				_DateCreation = value;
			}
		}
		
		/// <summary>
		/// Sujet de la tâche
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="sujet")]
		public string Sujet
		{
			get { return _Sujet; }
			set
			{
				if (_Sujet == value)
					return;
				_Sujet = value;
			}
		}
		
		/// <summary>
		/// Note de la tâche
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="note")]
		public string Note
		{
			get { return _Note; }
			set
			{
				if (_Note == value)
					return;
				_Note = value;
			}
		}
		
		/// <summary>
		/// True si la tâche est terminée
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="termine")]
		public bool Termine
		{
			get { return _Termine; }
			set
			{
				if (_Termine == value)
					return;
				_Termine = value;
			}
		}
		
		/// <summary>
		/// Avancement de la tâche (en %)
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="avancement")]
		public int Avancement
		{
			get { return _Avancement; }
			set
			{
				if (_Avancement == value)
					return;
				_Avancement = value;
			}
		}
		
		/// <summary>
		/// Catégorie de la tâche
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="categorie")]
		public string Categorie
		{
			get { return _Categorie; }
			set
			{
				if (_Categorie == value)
					return;
				_Categorie = value;
			}
		}
		
		/// <summary>
		/// Code de l'entité sur laquelle porte la tâche
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="ecrCode")]
		public int EcrCode
		{
			get { return _EcrCode; }
			set
			{
				if (_EcrCode == value)
					return;
				_EcrCode = value;
			}
		}
		
		/// <summary>
		/// Code du collaborateur affecté à la tâche
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name="bridatoCode")]
		public int BridatoCode
		{
			get { return _BridatoCode; }
			set
			{
				if (_BridatoCode == value)
					return;
				_BridatoCode = value;
			}
		}
		
		#endregion Propriétés
		
		#region Méthodes
		
		/// <summary>
		/// Projects the task onto the banking module's shape. Categorie and EcrCode are not carried
		/// over, so a round trip through TacheBridatoBanque loses them.
		/// </summary>
		public BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque.TacheBridatoBanque ToTacheBridatoBanque()
		{
			return new BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque.TacheBridatoBanque()
			{
				Id = Id,
				DateCreation = DateCreation,
				Sujet = Sujet,
				Note = Note,
				Termine = Termine,
				Avancement = Avancement,
				BridatoCode = BridatoCode
			};
		}

		/// <summary>
		/// Projects the task onto the document-deposit shape, keyed by EcrCode. Termine,
		/// Avancement, Categorie and BridatoCode are not carried over.
		/// </summary>
		public BRIDATO.ICompte.Gestion.Entites.IDepot.TacheEcriture ToTacheEcriture()
		{
			return new BRIDATO.ICompte.Gestion.Entites.IDepot.TacheEcriture()
			{
				Id = Id,
				DateCreation = DateCreation,
				Sujet = Sujet,
				Note = Note,
				EcrCode = EcrCode
			};
		}

		#endregion Méthodes

	} // class Tache

} // namespace

#pragma warning restore 1591
