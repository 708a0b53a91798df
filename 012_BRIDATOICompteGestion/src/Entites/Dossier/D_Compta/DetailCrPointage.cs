/*
 * Holds a serializable record of five integers, Id, CrCode, LePoint, LeParaPoint and HleParaPoint,
 * with setters that skip equal values and no other logic.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;


namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
	[System.Runtime.Serialization.DataContractAttribute (Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class DetailCrPointage :
		IDetailCrPointage
	{
		private int _Id;
		
		/// <summary>
		/// CrCode is an int here while Compte.CrCode is a string, so moving a value between them
		/// needs a conversion. For example, "007" parses to 7 and comes back as "7".
		/// </summary>
		private int _CrCode;
		
		private int _LePoint;
		
		private int _LeParaPoint;
		
		private int _HleParaPoint;
		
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
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "crCode")]
		public int CrCode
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
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "lePoint")]
		public int LePoint
		{
			get
			{
				return this._LePoint;
			}
			set
			{
				if ((this._LePoint == value))
				{
					return;
				}
				
				this._LePoint = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "leParaPoint")]
		public int LeParaPoint
		{
			get
			{
				return this._LeParaPoint;
			}
			set
			{
				if ((this._LeParaPoint == value))
				{
					return;
				}
				
				this._LeParaPoint = value;
			}
		}
		
		/// <summary>
		/// Like the other four members, this is a non-nullable int, so a value missing from the
		/// data deserializes as 0 and cannot be told apart from a real 0.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "hleParaPoint")]
		public int HleParaPoint
		{
			get
			{
				return this._HleParaPoint;
			}
			set
			{
				if ((this._HleParaPoint == value))
				{
					return;
				}
				
				this._HleParaPoint = value;
			}
		}
	}
}
