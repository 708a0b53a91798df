/*
 * Links an account code CptCode to a unit code UnCode with an int UcNumQte, under its own int Id,
 * using the same skip-if-equal setters as the other data contracts.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "UniteCompte", Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class UniteCompte : IUniteCompte
	{

		#region Membres

		private string _CptCode;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="cptCode")]
		public string CptCode
		{
			get { return _CptCode; }
			set
			{
				if (_CptCode == value) return;
				_CptCode = value;
			}
		}

		private string _UnCode;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="unCode")]
		public string UnCode
		{
			get { return _UnCode; }
			set
			{
				if (_UnCode == value) return;
				_UnCode = value;
			}
		}

		private int _UcNumQte;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="ucNumQte")]
		public int UcNumQte
		{
			get { return _UcNumQte; }
			set
			{
				if (_UcNumQte == value) return;
				_UcNumQte = value;
			}
		}

	    /// <summary>
	    /// With no Order set, DataContractSerializer writes members in alphabetical order of their
	    /// names: cptCode, id, ucNumQte, unCode, whatever the declaration order. No constructor is
	    /// declared, so the compiler's default one leaves Id and UcNumQte at 0.
	    /// </summary>
	    private int _Id;
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "id")]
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
	}
}
