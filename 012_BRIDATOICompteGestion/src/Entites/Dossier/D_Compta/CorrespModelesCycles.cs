/*
 * Holds a serializable record tying a string Id and a NomOrigine string to two integer
 * identifiers, DaaIdModele and DaaIdDocument. It has no logic beyond setters that skip equal
 * values.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;


namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
	[System.Runtime.Serialization.DataContractAttribute (Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class CorrespModelesCycles :
		ICorrespModelesCycles
	{
		/// <summary>
		/// Id here is a string, unlike the two Daa integers. An unset Id reads null, while the
		/// integers read 0.
		/// </summary>
		private string _Id;
		
		private int _DaaIdModele;
		
		private string _NomOrigine;
		
		private int _DaaIdDocument;
		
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
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "daaIdModele")]
		public int DaaIdModele
		{
			get
			{
				return this._DaaIdModele;
			}
			set
			{
				if ((this._DaaIdModele == value))
				{
					return;
				}
				
				this._DaaIdModele = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "nomOrigine")]
		public string NomOrigine
		{
			get
			{
				return this._NomOrigine;
			}
			set
			{
				if ((this._NomOrigine == value))
				{
					return;
				}
				
				this._NomOrigine = value;
			}
		}
		
		/// <summary>
		/// Serialized as "daaIdDocument", and sorted before "daaIdModele" on the wire by the
		/// alphabetical ordering the serializer applies.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "daaIdDocument")]
		public int DaaIdDocument
		{
			get
			{
				return this._DaaIdDocument;
			}
			set
			{
				if ((this._DaaIdDocument == value))
				{
					return;
				}
				
				this._DaaIdDocument = value;
			}
		}
	}
}
