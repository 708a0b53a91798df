/*
 * Stores one account record as serializable properties and turns it into smaller objects. Each
 * property is backed by a private field, and its setter skips the write when the new value equals
 * the current one. ToClients and ToFournisseur copy only Id and Lib. ToPoste copies Id, PosteLib
 * and PosteNote and falls back to Lib when the label is empty; ToPosteTva builds on ToPoste and
 * then sets AutoLiquidation from IntraComm. IsLettrable and ToRechercheCompte both read Categ
 * through IsTiers, so Categ and Lettrable have to hold their final values before those calls. The
 * conversion methods only read the account and never write to it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;


namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
	/// <summary>
	/// The data-contract Namespace, not the CLR namespace, qualifies the serialized element names,
	/// so data written under a different value will not match. ClassInterfaceType.None means COM
	/// clients get no generated class interface and can reach the object only through ICompte.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute (Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class Compte :
		ICompte
	{
		/// <summary>
		/// Each field is reached only through its property below. The serializer sees the
		/// properties because they carry DataMember; the fields do not.
		/// </summary>
		private string _Id;
		
		/// <summary>
		/// IsTiers compares this value with "C" and "F", and ToRechercheCompte copies it into
		/// typeGestion before it may be overridden.
		/// </summary>
		private string _Categ;
		
		private string _Lib;
		
		/// <summary>
		/// Held as a string, not a bool. IsLettrable counts only the exact value "O", so "o", "Oui"
		/// or null all count as false.
		/// </summary>
		private string _Lettrable;
		
		private string _JnlCentr;
		
		private string _RegroupEc;
		
		private string _Qte;
		
		private string _Nota;
		
		private bool _Col;
		
		private string _Act;
		
		private string _Cptcol;
		
		private string _DerLet;
		
		private byte _NivRel;
		
		private string _Calcul;
		
		private string _CrCode;
		
		private string _CompteRef;
		
		/// <summary>
		/// ToPosteTva copies this flag into AutoLiquidation, replacing whatever the Poste
		/// conversion set there.
		/// </summary>
		private bool _IntraComm;
		
		private string _TypeTva;
		
		private string _Ca3;
		
		private string _Ca12;
		
		private string _TvaCode;
		
		private string _BsCode;
		
		private string _NoteTiers;
		
		private string _Lib1;
		
		private string _Lib2;
		
		private string _EcrType;
		
		private int _DerEcr;
		
		private bool _HtAuto;
		
		private bool _InterditSaisie;
		
		/// <summary>
		/// ToPoste reads this label, and ToRechercheCompte weighs it against _Lib when choosing the
		/// label it returns.
		/// </summary>
		private string _PosteLib;
		
		private string _PosteNote;
		
		private string _PecCode;
		
		private string _Assimile;
		
		private bool _PtSuspens;
		
		private bool _PtRegle;
		
		private string _Mon;
		
		/// <summary>
		/// A double, so its setter guard follows floating-point equality; the property below shows
		/// how NaN and signed zero behave.
		/// </summary>
		private double _SeuilRel;
		
		private string _NotaNp1;
		
		private string _CalculNp1;
		
		private bool _PtSuspensNp1;
		
		private bool _PtRegleNp1;
		
		private bool _NoteImpgl;
		
		private bool _Perm;
		
		private bool _PermNp1;
		
		private bool _NoteLet;

		private string _Ana;

		/// <summary>
		/// Only Id and Lib are carried over. Categ, Lettrable and every other account field are
		/// left out of the new object.
		/// </summary>
		public Clients ToClients()
		{
			return new Clients {Id = Id, Lib = Lib};
		}

		/// <summary>
		/// Mirrors ToClients: the new object receives Id and Lib and nothing else from the account.
		/// </summary>
		public Fournisseurs ToFournisseur()
		{
			return new Fournisseurs {Id = Id, Lib = Lib};
		}

		/// <summary>
		/// Builds a Poste from Id, PosteLib and PosteNote, and gives it a label even when the
		/// account has no PosteLib of its own.
		/// </summary>
		public Poste ToPoste()
		{
			var poste = new Poste();
			poste.Id = Id;
			poste.PosteLib = PosteLib;
			poste.PosteNote = PosteNote;
			// A null or empty PosteLib falls back to Lib. For example, PosteLib "" with Lib
			// "Banque" yields PosteLib "Banque". PosteNote has no fallback and is copied as is,
			// null included.
			if (string.IsNullOrEmpty(poste.PosteLib))
			{
				poste.PosteLib = Lib;
			}
			return poste;
		}

		/// <summary>
		/// The conversion runs through the Poste from ToPoste, so the Lib fallback for the label
		/// applies here too. AutoLiquidation is assigned only after that call, so IntraComm always
		/// wins over what the Poste conversion produced.
		/// </summary>
		public PosteTva ToPosteTva(Tva t)
		{
			var poste = ToPoste().ToPosteTva(t);
			poste.AutoLiquidation = IntraComm;
			return poste;
		}

		/// <summary>
		/// Builds a search result with the code, a label chosen with motCle, the lettrable flag and
		/// a management type taken from Categ or forced by the Id prefix.
		/// </summary>
		public RechercheCompte ToRechercheCompte(string motCle)
		{
			 var result = new RechercheCompte();
			result.code = Id;
			// string.IndexOf(string) is case-sensitive and culture-sensitive. With PosteLib
			// "Banque Nord", motCle "Nord" picks PosteLib, while "nord" or "Sud" picks Lib. An
			// empty motCle matches at 0 and so picks PosteLib. A null motCle throws
			// ArgumentNullException, but only when PosteLib is non-empty, because the null check
			// short-circuits first.
			if(!string.IsNullOrEmpty(PosteLib) && PosteLib.IndexOf(motCle) > -1)
			{
				result.intitule = PosteLib;
			}
			else
			{
				result.intitule = Lib;
			}
			// Computed from Categ before the override below, so the flag reflects the stored
			// category, not the "T" type.
			result.lettrable = IsLettrable();
			result.typeGestion = Categ;
			// Id must not be null here, or StartsWith throws. Any Id beginning with "5" reports
			// typeGestion "T" whatever Categ holds. For example, Id "512000" with Categ "F" gives
			// typeGestion "T" but lettrable true, because IsTiers still sees "F".
			if(Id.StartsWith("5")) {
				result.typeGestion = "T";
			}
			return result;
		}

		/// <summary>
		/// Ordinal, case-sensitive match: "C" and "F" are true, while "c", "CF", "" and null are
		/// false.
		/// </summary>
		public bool IsTiers()
		{
			return Categ == "C" || Categ == "F";
		}

		/// <summary>
		/// True for every tiers account regardless of Lettrable. Otherwise true only when Lettrable
		/// is exactly "O". For example, Categ "G" with Lettrable "N" gives false, and Categ "C"
		/// with Lettrable null gives true.
		/// </summary>
		public bool IsLettrable()
		{
			return IsTiers() || (!string.IsNullOrEmpty(Lettrable) && Lettrable == "O");
		}
		
		/// <summary>
		/// Every property follows this pattern: the getter returns the field, and the setter
		/// returns early on equality. For strings, == compares text ordinally, so "A" over "A" is
		/// skipped and null over null is skipped. Id is read by every conversion method and must be
		/// non-null before ToRechercheCompte.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "id")]
		public string Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id == value))
				{
					return;
				}
				
				this._Id = value;
			}
		}
		
		/// <summary>
		/// Changing this value flips IsTiers, which in turn changes IsLettrable and the typeGestion
		/// reported by ToRechercheCompte unless Id starts with "5".
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "categ")]
		public string Categ
		{
			get
			{
				return this._Categ;
			}
			set
			{
				if ((this._Categ == value))
				{
					return;
				}
				
				this._Categ = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "lib")]
		public string Lib
		{
			get
			{
				return this._Lib;
			}
			set
			{
				if ((this._Lib == value))
				{
					return;
				}
				
				this._Lib = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "lettrable")]
		public string Lettrable
		{
			get
			{
				return this._Lettrable;
			}
			set
			{
				if ((this._Lettrable == value))
				{
					return;
				}
				
				this._Lettrable = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "jnlCentr")]
		public string JnlCentr
		{
			get
			{
				return this._JnlCentr;
			}
			set
			{
				if ((this._JnlCentr == value))
				{
					return;
				}
				
				this._JnlCentr = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "regroupEc")]
		public string RegroupEc
		{
			get
			{
				return this._RegroupEc;
			}
			set
			{
				if ((this._RegroupEc == value))
				{
					return;
				}
				
				this._RegroupEc = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "qte")]
		public string Qte
		{
			get
			{
				return this._Qte;
			}
			set
			{
				if ((this._Qte == value))
				{
					return;
				}
				
				this._Qte = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "nota")]
		public string Nota
		{
			get
			{
				return this._Nota;
			}
			set
			{
				if ((this._Nota == value))
				{
					return;
				}
				
				this._Nota = value;
			}
		}
		
		/// <summary>
		/// For bool properties the guard only avoids rewriting the same flag. An instance that
		/// never receives "col" keeps the field default, false.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "col")]
		public bool Col
		{
			get
			{
				return this._Col;
			}
			set
			{
				if ((this._Col == value))
				{
					return;
				}
				
				this._Col = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "act")]
		public string Act
		{
			get
			{
				return this._Act;
			}
			set
			{
				if ((this._Act == value))
				{
					return;
				}
				
				this._Act = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "cptcol")]
		public string Cptcol
		{
			get
			{
				return this._Cptcol;
			}
			set
			{
				if ((this._Cptcol == value))
				{
					return;
				}
				
				this._Cptcol = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "derLet")]
		public string DerLet
		{
			get
			{
				return this._DerLet;
			}
			set
			{
				if ((this._DerLet == value))
				{
					return;
				}
				
				this._DerLet = value;
			}
		}
		
		/// <summary>
		/// The byte type limits the value to 0 through 255. Assigning from an int needs an explicit
		/// cast, which in an unchecked context wraps, so (byte)300 stores 44, and in a checked
		/// context throws OverflowException.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "nivRel")]
		public byte NivRel
		{
			get
			{
				return this._NivRel;
			}
			set
			{
				if ((this._NivRel == value))
				{
					return;
				}
				
				this._NivRel = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "calcul")]
		public string Calcul
		{
			get
			{
				return this._Calcul;
			}
			set
			{
				if ((this._Calcul == value))
				{
					return;
				}
				
				this._Calcul = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "crCode")]
		public string CrCode
		{
			get
			{
				return this._CrCode;
			}
			set
			{
				if ((this._CrCode == value))
				{
					return;
				}
				
				this._CrCode = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "compteRef")]
		public string CompteRef
		{
			get
			{
				return this._CompteRef;
			}
			set
			{
				if ((this._CompteRef == value))
				{
					return;
				}
				
				this._CompteRef = value;
			}
		}
		
		/// <summary>
		/// Read only by ToPosteTva, where it becomes AutoLiquidation; the other conversions ignore
		/// it.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "intraComm")]
		public bool IntraComm
		{
			get
			{
				return this._IntraComm;
			}
			set
			{
				if ((this._IntraComm == value))
				{
					return;
				}
				
				this._IntraComm = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "typeTva")]
		public string TypeTva
		{
			get
			{
				return this._TypeTva;
			}
			set
			{
				if ((this._TypeTva == value))
				{
					return;
				}
				
				this._TypeTva = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "ca3")]
		public string Ca3
		{
			get
			{
				return this._Ca3;
			}
			set
			{
				if ((this._Ca3 == value))
				{
					return;
				}
				
				this._Ca3 = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "ca12")]
		public string Ca12
		{
			get
			{
				return this._Ca12;
			}
			set
			{
				if ((this._Ca12 == value))
				{
					return;
				}
				
				this._Ca12 = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "tvaCode")]
		public string TvaCode
		{
			get
			{
				return this._TvaCode;
			}
			set
			{
				if ((this._TvaCode == value))
				{
					return;
				}
				
				this._TvaCode = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "bsCode")]
		public string BsCode
		{
			get
			{
				return this._BsCode;
			}
			set
			{
				if ((this._BsCode == value))
				{
					return;
				}
				
				this._BsCode = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "noteTiers")]
		public string NoteTiers
		{
			get
			{
				return this._NoteTiers;
			}
			set
			{
				if ((this._NoteTiers == value))
				{
					return;
				}
				
				this._NoteTiers = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "lib1")]
		public string Lib1
		{
			get
			{
				return this._Lib1;
			}
			set
			{
				if ((this._Lib1 == value))
				{
					return;
				}
				
				this._Lib1 = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "lib2")]
		public string Lib2
		{
			get
			{
				return this._Lib2;
			}
			set
			{
				if ((this._Lib2 == value))
				{
					return;
				}
				
				this._Lib2 = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "ecrType")]
		public string EcrType
		{
			get
			{
				return this._EcrType;
			}
			set
			{
				if ((this._EcrType == value))
				{
					return;
				}
				
				this._EcrType = value;
			}
		}
		
		/// <summary>
		/// An int with default 0, so an account that never received "derEcr" cannot be told apart
		/// from one holding 0.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "derEcr")]
		public int DerEcr
		{
			get
			{
				return this._DerEcr;
			}
			set
			{
				if ((this._DerEcr == value))
				{
					return;
				}
				
				this._DerEcr = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "htAuto")]
		public bool HtAuto
		{
			get
			{
				return this._HtAuto;
			}
			set
			{
				if ((this._HtAuto == value))
				{
					return;
				}
				
				this._HtAuto = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "interditSaisie")]
		public bool InterditSaisie
		{
			get
			{
				return this._InterditSaisie;
			}
			set
			{
				if ((this._InterditSaisie == value))
				{
					return;
				}
				
				this._InterditSaisie = value;
			}
		}
		
		/// <summary>
		/// Read by ToPoste, with a fallback to Lib, and by ToRechercheCompte, which uses it only if
		/// it contains motCle.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "posteLib")]
		public string PosteLib
		{
			get
			{
				return this._PosteLib;
			}
			set
			{
				if ((this._PosteLib == value))
				{
					return;
				}
				
				this._PosteLib = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "posteNote")]
		public string PosteNote
		{
			get
			{
				return this._PosteNote;
			}
			set
			{
				if ((this._PosteNote == value))
				{
					return;
				}
				
				this._PosteNote = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "pecCode")]
		public string PecCode
		{
			get
			{
				return this._PecCode;
			}
			set
			{
				if ((this._PecCode == value))
				{
					return;
				}
				
				this._PecCode = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "assimile")]
		public string Assimile
		{
			get
			{
				return this._Assimile;
			}
			set
			{
				if ((this._Assimile == value))
				{
					return;
				}
				
				this._Assimile = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "ptSuspens")]
		public bool PtSuspens
		{
			get
			{
				return this._PtSuspens;
			}
			set
			{
				if ((this._PtSuspens == value))
				{
					return;
				}
				
				this._PtSuspens = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "ptRegle")]
		public bool PtRegle
		{
			get
			{
				return this._PtRegle;
			}
			set
			{
				if ((this._PtRegle == value))
				{
					return;
				}
				
				this._PtRegle = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "mon")]
		public string Mon
		{
			get
			{
				return this._Mon;
			}
			set
			{
				if ((this._Mon == value))
				{
					return;
				}
				
				this._Mon = value;
			}
		}
		
		/// <summary>
		/// Serialized as "seuilRel". Because the type is double, the equality guard has two edge
		/// cases, described at the setter.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "seuilRel")]
		public double SeuilRel
		{
			get
			{
				return this._SeuilRel;
			}
			set
			{
				// NaN never equals itself, so assigning NaN always writes, even over NaN. By
				// contrast, -0.0 == 0.0 is true, so writing -0.0 over 0.0 returns early and keeps
				// the positive zero.
				if ((this._SeuilRel == value))
				{
					return;
				}
				
				this._SeuilRel = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "notaNp1")]
		public string NotaNp1
		{
			get
			{
				return this._NotaNp1;
			}
			set
			{
				if ((this._NotaNp1 == value))
				{
					return;
				}
				
				this._NotaNp1 = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "calculNp1")]
		public string CalculNp1
		{
			get
			{
				return this._CalculNp1;
			}
			set
			{
				if ((this._CalculNp1 == value))
				{
					return;
				}
				
				this._CalculNp1 = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "ptSuspensNp1")]
		public bool PtSuspensNp1
		{
			get
			{
				return this._PtSuspensNp1;
			}
			set
			{
				if ((this._PtSuspensNp1 == value))
				{
					return;
				}
				
				this._PtSuspensNp1 = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "ptRegleNp1")]
		public bool PtRegleNp1
		{
			get
			{
				return this._PtRegleNp1;
			}
			set
			{
				if ((this._PtRegleNp1 == value))
				{
					return;
				}
				
				this._PtRegleNp1 = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "noteImpgl")]
		public bool NoteImpgl
		{
			get
			{
				return this._NoteImpgl;
			}
			set
			{
				if ((this._NoteImpgl == value))
				{
					return;
				}
				
				this._NoteImpgl = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "perm")]
		public bool Perm
		{
			get
			{
				return this._Perm;
			}
			set
			{
				if ((this._Perm == value))
				{
					return;
				}
				
				this._Perm = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "permNp1")]
		public bool PermNp1
		{
			get
			{
				return this._PermNp1;
			}
			set
			{
				if ((this._PermNp1 == value))
				{
					return;
				}
				
				this._PermNp1 = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "noteLet")]
		public bool NoteLet
		{
			get
			{
				return this._NoteLet;
			}
			set
			{
				if ((this._NoteLet == value))
				{
					return;
				}
				
				this._NoteLet = value;
			}
		}

		/// <summary>
		/// The serialized key comes from Name, not from the property name. Renaming the property
		/// keeps the key "ana", while editing Name changes what the serializer reads and writes.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name = "ana")]
		public string Ana
		{
			get
			{
				return this._Ana;
			}
			set
			{
				if ((this._Ana == value))
				{
					return;
				}

				this._Ana = value;
			}
		}
	}
}
