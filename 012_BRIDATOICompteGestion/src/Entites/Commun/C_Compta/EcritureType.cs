/*
 * Holds one type entry with a string Id, a Lib text and a MasqueSaisie flag, serialized as id, lib
 * and masqueSaisie. Unlike the integer ids in sibling classes, Id is compared as text here, with
 * case counting.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta"),
    ClassInterface(ClassInterfaceType.None)]
    public class EcritureType : IEcritureType
    {

        /// <summary>
        /// Constructeur de EcritureType
        /// </summary>
		public EcritureType() { }
		
		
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
		
		private bool _MasqueSaisie;
        [DataMember(Name = "masqueSaisie")]
		public bool MasqueSaisie
		{
			get { return _MasqueSaisie; }
			set
			{
				if (_MasqueSaisie == value) return;
				this._MasqueSaisie = value;
			}
		}
		
    }
}
