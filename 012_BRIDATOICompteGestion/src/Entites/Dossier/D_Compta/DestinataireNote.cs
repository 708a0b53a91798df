/*
 * Holds a serializable record keyed by a string Id with eleven parallel string slots: N, Nm1
 * through Nm9, and Np1. No member reads another, so each slot is stored, compared and serialized
 * independently under its own lowercase name.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;


namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
	[System.Runtime.Serialization.DataContractAttribute (Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class DestinataireNote :
		IDestinataireNote
	{
		private string _Id;
		
		/// <summary>
		/// The slots are separate fields rather than an array. Code that walks them must name each
		/// property in turn, and adding a slot means a new field, property and DataMember name.
		/// </summary>
		private string _N;
		
		private string _Nm1;
		
		private string _Nm2;
		
		private string _Nm3;
		
		private string _Nm4;
		
		private string _Nm5;
		
		private string _Nm6;
		
		private string _Nm7;
		
		private string _Nm8;
		
		private string _Nm9;
		
		private string _Np1;
		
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
		/// With members sorted alphabetically by Name, the serialized order is id, n, nm1 through
		/// nm9, then np1.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "n")]
		public string N
		{
			get
			{
				return this._N;
			}
			set
			{
				if ((this._N == value))
				{
					return;
				}
				
				this._N = value;
			}
		}
		
		/// <summary>
		/// Each slot is a string, so an unset slot is null. Because null == "" is false, the setter
		/// writes when "" replaces null.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "nm1")]
		public string Nm1
		{
			get
			{
				return this._Nm1;
			}
			set
			{
				if ((this._Nm1 == value))
				{
					return;
				}
				
				this._Nm1 = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "nm2")]
		public string Nm2
		{
			get
			{
				return this._Nm2;
			}
			set
			{
				if ((this._Nm2 == value))
				{
					return;
				}
				
				this._Nm2 = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "nm3")]
		public string Nm3
		{
			get
			{
				return this._Nm3;
			}
			set
			{
				if ((this._Nm3 == value))
				{
					return;
				}
				
				this._Nm3 = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "nm4")]
		public string Nm4
		{
			get
			{
				return this._Nm4;
			}
			set
			{
				if ((this._Nm4 == value))
				{
					return;
				}
				
				this._Nm4 = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "nm5")]
		public string Nm5
		{
			get
			{
				return this._Nm5;
			}
			set
			{
				if ((this._Nm5 == value))
				{
					return;
				}
				
				this._Nm5 = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "nm6")]
		public string Nm6
		{
			get
			{
				return this._Nm6;
			}
			set
			{
				if ((this._Nm6 == value))
				{
					return;
				}
				
				this._Nm6 = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "nm7")]
		public string Nm7
		{
			get
			{
				return this._Nm7;
			}
			set
			{
				if ((this._Nm7 == value))
				{
					return;
				}
				
				this._Nm7 = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "nm8")]
		public string Nm8
		{
			get
			{
				return this._Nm8;
			}
			set
			{
				if ((this._Nm8 == value))
				{
					return;
				}
				
				this._Nm8 = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute (Name = "nm9")]
		public string Nm9
		{
			get
			{
				return this._Nm9;
			}
			set
			{
				if ((this._Nm9 == value))
				{
					return;
				}
				
				this._Nm9 = value;
			}
		}
		
		/// <summary>
		/// Np1 sorts after every Nm slot on the wire, since "np1" compares after "nm9".
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute (Name = "np1")]
		public string Np1
		{
			get
			{
				return this._Np1;
			}
			set
			{
				if ((this._Np1 == value))
				{
					return;
				}
				
				this._Np1 = value;
			}
		}
	}
}
