/*
 * Holds a serializable record that links a Dos/Cpt string pair to a DosPara/CptPara string pair,
 * with integer Id and Lot, a Rupt flag and a Commentaire string. It has no behaviour beyond
 * storage: each setter writes its field only when the new value differs from the stored one.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;


namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
	/// <summary>
	/// With ClassInterfaceType.None, COM clients see the object only through ICompteReciproque, so
	/// a member that must be reachable from COM has to appear on that interface.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute (Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class CompteReciproque :
		ICompteReciproque
	{
		/// <summary>
		/// Id and Lot are ints, so an unset record reads 0 for both rather than null.
		/// </summary>
		private int _Id;
		
		private int _Lot;
		
		private string _Dos;
		
		/// <summary>
		/// Cpt and CptPara are plain strings compared ordinally in their setters, so "401" and "401
		/// " are different values and the second assignment writes.
		/// </summary>
		private string _Cpt;
		
		private string _DosPara;
		
		private string _CptPara;
		
		private bool _Rupt;
		
		private string _Commentaire;
		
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
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "lot")]
		public int Lot
		{
			get
			{
				return this._Lot;
			}
			set
			{
				if ((this._Lot == value))
				{
					return;
				}
				
				this._Lot = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "dos")]
		public string Dos
		{
			get
			{
				return this._Dos;
			}
			set
			{
				if ((this._Dos == value))
				{
					return;
				}
				
				this._Dos = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "cpt")]
		public string Cpt
		{
			get
			{
				return this._Cpt;
			}
			set
			{
				if ((this._Cpt == value))
				{
					return;
				}
				
				this._Cpt = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "dosPara")]
		public string DosPara
		{
			get
			{
				return this._DosPara;
			}
			set
			{
				if ((this._DosPara == value))
				{
					return;
				}
				
				this._DosPara = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "cptPara")]
		public string CptPara
		{
			get
			{
				return this._CptPara;
			}
			set
			{
				if ((this._CptPara == value))
				{
					return;
				}
				
				this._CptPara = value;
			}
		}
		
		/// <summary>
		/// A bool that defaults to false; the guard skips rewriting the same flag.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "rupt")]
		public bool Rupt
		{
			get
			{
				return this._Rupt;
			}
			set
			{
				if ((this._Rupt == value))
				{
					return;
				}
				
				this._Rupt = value;
			}
		}
		
		/// <summary>
		/// An unset comment is null, not empty. Assigning "" over null writes, because null == ""
		/// is false.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "commentaire")]
		public string Commentaire
		{
			get
			{
				return this._Commentaire;
			}
			set
			{
				if ((this._Commentaire == value))
				{
					return;
				}
				
				this._Commentaire = value;
			}
		}
	}
}
