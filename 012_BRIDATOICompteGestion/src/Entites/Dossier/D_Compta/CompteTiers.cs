/*
 * Holds a serializable link between a string account code, CptCode, and an integer tiers code,
 * TierCode. It also carries TiersCommun and CptTiersDefaut flags and an integer Id, with guarded
 * setters and no other logic.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;


namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
	[System.Runtime.Serialization.DataContractAttribute (Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class CompteTiers :
		ICompteTiers
	{
		/// <summary>
		/// CptCode compares as text while TierCode compares as a number. So "0100" and "100" are
		/// different CptCode values, whereas TierCode 0100 and 100 are the same int.
		/// </summary>
		private string _CptCode;
		
		private int _TierCode;
		
		private bool _TiersCommun;
		
		private bool _CptTiersDefaut;
		
		private int _Id;
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "cptCode")]
		public string CptCode
		{
			get
			{
				return this._CptCode;
			}
			set
			{
				if ((this._CptCode == value))
				{
					return;
				}
				
				this._CptCode = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "tierCode")]
		public int TierCode
		{
			get
			{
				return this._TierCode;
			}
			set
			{
				if ((this._TierCode == value))
				{
					return;
				}
				
				this._TierCode = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "tiersCommun")]
		public bool TiersCommun
		{
			get
			{
				return this._TiersCommun;
			}
			set
			{
				if ((this._TiersCommun == value))
				{
					return;
				}
				
				this._TiersCommun = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "cptTiersDefaut")]
		public bool CptTiersDefaut
		{
			get
			{
				return this._CptTiersDefaut;
			}
			set
			{
				if ((this._CptTiersDefaut == value))
				{
					return;
				}
				
				this._CptTiersDefaut = value;
			}
		}
		
		/// <summary>
		/// Id is declared last, but the serializer emits members without Order alphabetically by
		/// Name: cptCode, cptTiersDefaut, id, tierCode, tiersCommun.
		/// </summary>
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
	}
}
