/*
 * Describes one unit as a data contract: a string Id, a label Lib, an int Dec, and double bounds
 * for quantity (Minqte, Maxqte) and unit price (Minprixuni, Maxprixuni). Each setter skips
 * assignment when the value is unchanged and otherwise stores it unchecked.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "Unite", Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Unite : IUnite
	{
		#region Membres

		/// <summary>
		/// Unlike the int Id of the other D_Compta entities here, this Id is a string, so its
		/// default is null rather than 0.
		/// </summary>
		private string _Id;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="id")]
		public string Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value) return;
				_Id = value;
			}
		}

		private string _Lib;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="lib")]
		public string Lib
		{
			get { return _Lib; }
			set
			{
				if (_Lib == value) return;
				_Lib = value;
			}
		}

		private int _Dec;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="dec")]
		public int Dec
		{
			get { return _Dec; }
			set
			{
				if (_Dec == value) return;
				_Dec = value;
			}
		}

		/// <summary>
		/// Double setters compare with ==. NaN never equals itself, so assigning NaN always stores
		/// it. Because 0.0 == -0.0, assigning -0.0 over 0.0 returns early and keeps 0.0.
		/// </summary>
		private double _Minqte;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="minqte")]
		public double Minqte
		{
			get { return _Minqte; }
			set
			{
				if (_Minqte == value) return;
				_Minqte = value;
			}
		}

		/// <summary>
		/// The setters accept any pair of bounds; no relation between Minqte and Maxqte, or between
		/// the two price bounds, is kept here.
		/// </summary>
		private double _Maxqte;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="maxqte")]
		public double Maxqte
		{
			get { return _Maxqte; }
			set
			{
				if (_Maxqte == value) return;
				_Maxqte = value;
			}
		}

		private double _Minprixuni;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="minprixuni")]
		public double Minprixuni
		{
			get { return _Minprixuni; }
			set
			{
				if (_Minprixuni == value) return;
				_Minprixuni = value;
			}
		}

		private double _Maxprixuni;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="maxprixuni")]
		public double Maxprixuni
		{
			get { return _Maxprixuni; }
			set
			{
				if (_Maxprixuni == value) return;
				_Maxprixuni = value;
			}
		}

		#endregion Membres

		#region Constructeurs et destructeur

		/// <summary>constructeur par défaut </summary>
		public Unite()
		{
		}

		#endregion Constructeurs et destructeur
	}
}
