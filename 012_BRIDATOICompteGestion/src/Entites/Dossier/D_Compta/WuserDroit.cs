/*
 * Holds one entry tying an int Id to a 64-bit WuserId, a string Code and an int IType, serialized
 * as a data contract under lower-camel member names.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "WuserDroit", Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class WuserDroit : IWuserDroit
	{
		#region Membres

		/// <summary>
		/// No constructor is declared, so the compiler's default one leaves Id, WuserId and IType
		/// at 0 and Code null.
		/// </summary>
		private int _Id;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="id")]
		public int Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value) return;
				_Id = value;
			}
		}

		/// <summary>
		/// Int64 lets WuserId take values above int.MaxValue (2,147,483,647), which the 32-bit Id
		/// cannot hold.
		/// </summary>
		private Int64 _WuserId;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="wuserId")]
		public Int64 WuserId
		{
			get { return _WuserId; }
			set
			{
				if (_WuserId == value) return;
				_WuserId = value;
			}
		}

		private string _Code;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="code")]
		public string Code
		{
			get { return _Code; }
			set
			{
				if (_Code == value) return;
				_Code = value;
			}
		}

		private int _IType;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="iType")]
		public int IType
		{
			get { return _IType; }
			set
			{
				if (_IType == value) return;
				_IType = value;
			}
		}

		#endregion Membres
	}
}
