/*
 * Holds a serializable record with integer Id and LsmCode, a RegCode string, a Libelle string and
 * a double Valeur. Guarded setters are its only logic.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;


namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
	[System.Runtime.Serialization.DataContractAttribute (Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class DetailSocMembre :
		IDetailSocMembre
	{
		private int _Id;
		
		/// <summary>
		/// LsmCode is an int while RegCode is a string, so their setters use numeric and ordinal
		/// text equality respectively.
		/// </summary>
		private int _LsmCode;
		
		private string _RegCode;
		
		private string _Libelle;
		
		private double _Valeur;
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "id")]
		public int Id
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
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "lsmCode")]
		public int LsmCode
		{
			get
			{
				return this._LsmCode;
			}
			set
			{
				if ((this._LsmCode == value))
				{
					return;
				}
				
				this._LsmCode = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "regCode")]
		public string RegCode
		{
			get
			{
				return this._RegCode;
			}
			set
			{
				if ((this._RegCode == value))
				{
					return;
				}
				
				this._RegCode = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "libelle")]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle == value))
				{
					return;
				}
				
				this._Libelle = value;
			}
		}
		
		/// <summary>
		/// Valeur is a double: assigning NaN always writes because NaN never equals itself, while
		/// -0.0 over 0.0 returns early.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "valeur")]
		public double Valeur
		{
			get
			{
				return this._Valeur;
			}
			set
			{
				if ((this._Valeur == value))
				{
					return;
				}
				
				this._Valeur = value;
			}
		}
	}
}
