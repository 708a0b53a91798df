/*
 * Holds one named interface setup as a data contract: a string Id and Lib, two pairs of account
 * bounds (CptCDeb/CptCFin and CptFDeb/CptFFin), the separator and output flags, two integer codes
 * and a comment. Every property stores exactly what it is given after an equality check, and none
 * refers to another. Values arrive and leave through the DataMember names, so the camel-case
 * strings form the external contract.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta"),
    ClassInterface(ClassInterfaceType.None)]
    public class Interface : IInterface
    {

        /// <summary>
        /// Constructeur de Interface
        /// </summary>
		public Interface() { }
		
		
		/// <summary>
		/// Id is a string here, so lookups on it compare text, with case counting.
		/// </summary>
		private string _Id;
        [DataMember(Name = "id")]
		public string Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value) return;
				this._Id = value;
			}
		}
		
		private string _Lib;
        [DataMember(Name = "lib")]
		public string Lib
		{
			get { return _Lib; }
			set
			{
				if (_Lib == value) return;
				this._Lib = value;
			}
		}
		
		/// <summary>
		/// The bounds are strings, and no code checks that a Deb value comes before its Fin value.
		/// In ordinal text order "9" sorts after "10", so any range test built on these values is a
		/// textual one.
		/// </summary>
		private string _CptCDeb;
        [DataMember(Name = "cptCDeb")]
		public string CptCDeb
		{
			get { return _CptCDeb; }
			set
			{
				if (_CptCDeb == value) return;
				this._CptCDeb = value;
			}
		}
		
		private string _CptCFin;
        [DataMember(Name = "cptCFin")]
		public string CptCFin
		{
			get { return _CptCFin; }
			set
			{
				if (_CptCFin == value) return;
				this._CptCFin = value;
			}
		}
		
		private string _CptFDeb;
        [DataMember(Name = "cptFDeb")]
		public string CptFDeb
		{
			get { return _CptFDeb; }
			set
			{
				if (_CptFDeb == value) return;
				this._CptFDeb = value;
			}
		}
		
		private string _CptFFin;
        [DataMember(Name = "cptFFin")]
		public string CptFFin
		{
			get { return _CptFFin; }
			set
			{
				if (_CptFFin == value) return;
				this._CptFFin = value;
			}
		}
		
		/// <summary>
		/// Radical, FormatWin, RazFichiers, Cent and SupprZero are independent flags. Any
		/// combination is accepted, and each is false until set.
		/// </summary>
		private bool _Radical;
        [DataMember(Name = "radical")]
		public bool Radical
		{
			get { return _Radical; }
			set
			{
				if (_Radical == value) return;
				this._Radical = value;
			}
		}
		
		/// <summary>
		/// TypeSep is a string, not a single char, so it can hold several characters or none.
		/// </summary>
		private string _TypeSep;
        [DataMember(Name = "typeSep")]
		public string TypeSep
		{
			get { return _TypeSep; }
			set
			{
				if (_TypeSep == value) return;
				this._TypeSep = value;
			}
		}
		
		private bool _FormatWin;
        [DataMember(Name = "formatWin")]
		public bool FormatWin
		{
			get { return _FormatWin; }
			set
			{
				if (_FormatWin == value) return;
				this._FormatWin = value;
			}
		}
		
		private bool _RazFichiers;
        [DataMember(Name = "razFichiers")]
		public bool RazFichiers
		{
			get { return _RazFichiers; }
			set
			{
				if (_RazFichiers == value) return;
				this._RazFichiers = value;
			}
		}
		
		private bool _Cent;
        [DataMember(Name = "cent")]
		public bool Cent
		{
			get { return _Cent; }
			set
			{
				if (_Cent == value) return;
				this._Cent = value;
			}
		}
		
		/// <summary>
		/// IbCode and IeCode default to 0, and nothing here checks that they match an existing
		/// record.
		/// </summary>
		private int _IbCode;
        [DataMember(Name = "ibCode")]
		public int IbCode
		{
			get { return _IbCode; }
			set
			{
				if (_IbCode == value) return;
				this._IbCode = value;
			}
		}
		
		private int _IeCode;
        [DataMember(Name = "ieCode")]
		public int IeCode
		{
			get { return _IeCode; }
			set
			{
				if (_IeCode == value) return;
				this._IeCode = value;
			}
		}
		
		private bool _SupprZero;
        [DataMember(Name = "supprZero")]
		public bool SupprZero
		{
			get { return _SupprZero; }
			set
			{
				if (_SupprZero == value) return;
				this._SupprZero = value;
			}
		}
		
		/// <summary>
		/// Commentaire is free text, and the setter puts no limit on its length.
		/// </summary>
		private string _Commentaire;
        [DataMember(Name = "commentaire")]
		public string Commentaire
		{
			get { return _Commentaire; }
			set
			{
				if (_Commentaire == value) return;
				this._Commentaire = value;
			}
		}
		
    }
}
