/*
 * Wraps a single int Id as a data contract, serialized as "id" under the contract namespace; the
 * setter skips assignment when the value is unchanged, and a fresh instance reads Id 0.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
	#region Implements

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "VersionDCompta", Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class VersionDCompta : IVersionDCompta
	{
		#region Membres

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

		#endregion Membres

		#region Constructeurs et destructeur

		/// <summary>constructeur par défaut </summary>
		public VersionDCompta()
		{
		}

		#endregion Constructeurs et destructeur
	}

	#endregion Implements
}
