/*
 * Holds a serializable record with an integer Id, several amounts as doubles, four DateTime values
 * and a Commentaire string. Each setter writes only when the value differs. AssietteIs,
 * NoncomprisIs, IsDu and ComprisIs are stored independently, so setting one never recomputes
 * another. The DateTime guard compares ticks only, and the double guard follows floating-point
 * equality.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;


namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
	[System.Runtime.Serialization.DataContractAttribute (Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class Dividende :
		IDividende
	{
		private int _Id;
		
		/// <summary>
		/// A double, so fractional values such as 2.5 are stored as given, with no rounding.
		/// </summary>
		private double _Nbpart;
		
		private double _Montant;
		
		/// <summary>
		/// DateTime is a struct, so an unset date reads DateTime.MinValue rather than null; callers
		/// have to treat that value as absent themselves.
		/// </summary>
		private System.DateTime _Decision;
		
		private System.DateTime _Paiement;
		
		private double _PrvtSociaux;
		
		private string _Commentaire;
		
		private System.DateTime _Div2561;
		
		private System.DateTime _PaiementIcc;
		
		private double _AssietteIs;
		
		private double _NoncomprisIs;
		
		private double _IsDu;
		
		private double _ComprisIs;
		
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
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "nbpart")]
		public double Nbpart
		{
			get
			{
				return this._Nbpart;
			}
			set
			{
				if ((this._Nbpart == value))
				{
					return;
				}
				
				this._Nbpart = value;
			}
		}
		
		/// <summary>
		/// Equality on doubles is exact. A computed 0.1 + 0.2 is 0.30000000000000004, which does
		/// not equal 0.3, so writing it over 0.3 assigns.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "montant")]
		public double Montant
		{
			get
			{
				return this._Montant;
			}
			set
			{
				if ((this._Montant == value))
				{
					return;
				}
				
				this._Montant = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "decision")]
		public System.DateTime Decision
		{
			get
			{
				return this._Decision;
			}
			set
			{
				// DateTime == compares ticks only and ignores Kind. Assigning a Utc value over a
				// Local value with the same ticks returns early, and the stored Kind stays Local.
				if ((this._Decision == value))
				{
					return;
				}
				
				this._Decision = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "paiement")]
		public System.DateTime Paiement
		{
			get
			{
				return this._Paiement;
			}
			set
			{
				if ((this._Paiement == value))
				{
					return;
				}
				
				this._Paiement = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "prvtSociaux")]
		public double PrvtSociaux
		{
			get
			{
				return this._PrvtSociaux;
			}
			set
			{
				if ((this._PrvtSociaux == value))
				{
					return;
				}
				
				this._PrvtSociaux = value;
			}
		}
		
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
		
		/// <summary>
		/// A DateTime like Decision, so the same tick-only guard and the same MinValue default
		/// apply.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "div2561")]
		public System.DateTime Div2561
		{
			get
			{
				return this._Div2561;
			}
			set
			{
				if ((this._Div2561 == value))
				{
					return;
				}
				
				this._Div2561 = value;
			}
		}
		
		/// <summary>
		/// Paiement and PaiementIcc are separate fields; setting one leaves the other as it was.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "paiementIcc")]
		public System.DateTime PaiementIcc
		{
			get
			{
				return this._PaiementIcc;
			}
			set
			{
				if ((this._PaiementIcc == value))
				{
					return;
				}
				
				this._PaiementIcc = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "assietteIs")]
		public double AssietteIs
		{
			get
			{
				return this._AssietteIs;
			}
			set
			{
				if ((this._AssietteIs == value))
				{
					return;
				}
				
				this._AssietteIs = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "noncomprisIs")]
		public double NoncomprisIs
		{
			get
			{
				return this._NoncomprisIs;
			}
			set
			{
				if ((this._NoncomprisIs == value))
				{
					return;
				}
				
				this._NoncomprisIs = value;
			}
		}
		
		/// <summary>
		/// Stored as given alongside AssietteIs, with no relation between the two enforced here.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "isDu")]
		public double IsDu
		{
			get
			{
				return this._IsDu;
			}
			set
			{
				if ((this._IsDu == value))
				{
					return;
				}
				
				this._IsDu = value;
			}
		}
		
		/// <summary>
		/// Members without Order serialize alphabetically by Name, so "comprisIs" precedes
		/// "decision" and "isDu" precedes "montant" on the wire, whatever the declaration order.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "comprisIs")]
		public double ComprisIs
		{
			get
			{
				return this._ComprisIs;
			}
			set
			{
				if ((this._ComprisIs == value))
				{
					return;
				}
				
				this._ComprisIs = value;
			}
		}
	}
}
