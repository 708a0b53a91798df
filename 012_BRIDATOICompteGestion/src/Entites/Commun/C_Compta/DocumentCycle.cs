/*
 * Holds one document record as a plain data contract: each private field backs one public
 * property, and there are no other methods or behaviour. Each property is serialized under the
 * lower camel-case name in its DataMember attribute. Changing a Name string breaks the other side
 * of the exchange, while renaming the C# property does not. Each setter compares first and returns
 * when the value is already stored. No property is checked against another.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    /// <summary>
    /// The contract namespace is not the CLR namespace above, and it is the contract string that
    /// appears in serialized XML, so both ends must use it exactly. ClassInterfaceType.None gives
    /// COM clients no generated class interface, so they reach the object only through
    /// IDocumentCycle.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta"),
    ClassInterface(ClassInterfaceType.None)]
    public class DocumentCycle : IDocumentCycle
    {

        /// <summary>
        /// Constructeur de DocumentCycle
        /// </summary>
		public DocumentCycle() { }
		
		
		/// <summary>
		/// No member sets IsRequired, so a stream that omits id or daaId leaves 0 here.
		/// </summary>
		private int _Id;
        [DataMember(Name = "id")]
		public int Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value) return;
				this._Id = value;
			}
		}
		
		private string _Chemin;
        [DataMember(Name = "chemin")]
		public string Chemin
		{
			get { return _Chemin; }
			set
			{
				// String == is ordinal and case-sensitive: going from "a" to "A" is a change and
				// the field is overwritten, and null equals only null.
				if (_Chemin == value) return;
				this._Chemin = value;
			}
		}
		
		private string _Nom;
        [DataMember(Name = "nom")]
		public string Nom
		{
			get { return _Nom; }
			set
			{
				if (_Nom == value) return;
				this._Nom = value;
			}
		}
		
		private bool _Copie;
        [DataMember(Name = "copie")]
		public bool Copie
		{
			get { return _Copie; }
			set
			{
				if (_Copie == value) return;
				this._Copie = value;
			}
		}
		
		private string _CycCode;
        [DataMember(Name = "cycCode")]
		public string CycCode
		{
			get { return _CycCode; }
			set
			{
				if (_CycCode == value) return;
				this._CycCode = value;
			}
		}
		
		private int _DaaId;
        [DataMember(Name = "daaId")]
		public int DaaId
		{
			get { return _DaaId; }
			set
			{
				if (_DaaId == value) return;
				this._DaaId = value;
			}
		}
		
		private bool _ModeleGed;
        [DataMember(Name = "modeleGed")]
		public bool ModeleGed
		{
			get { return _ModeleGed; }
			set
			{
				if (_ModeleGed == value) return;
				this._ModeleGed = value;
			}
		}
		
		private string _ArbogedCh;
        [DataMember(Name = "arbogedCh")]
		public string ArbogedCh
		{
			get { return _ArbogedCh; }
			set
			{
				if (_ArbogedCh == value) return;
				this._ArbogedCh = value;
			}
		}
		
		private int _ArbogedId;
        [DataMember(Name = "arbogedId")]
		public int ArbogedId
		{
			get { return _ArbogedId; }
			set
			{
				if (_ArbogedId == value) return;
				this._ArbogedId = value;
			}
		}
		
		private bool _InclusDa;
        [DataMember(Name = "inclusDa")]
		public bool InclusDa
		{
			get { return _InclusDa; }
			set
			{
				if (_InclusDa == value) return;
				this._InclusDa = value;
			}
		}
		
		private bool _FicGed;
        [DataMember(Name = "ficGed")]
		public bool FicGed
		{
			get { return _FicGed; }
			set
			{
				if (_FicGed == value) return;
				this._FicGed = value;
			}
		}
		
    }
}
