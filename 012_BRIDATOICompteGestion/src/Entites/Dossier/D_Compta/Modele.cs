/*
 * Describes one entry with four wire members: an integer id, a text lib and two flags, der and
 * defaut. A data contract serializer exchanges it with the BridatoICompte service, using the same
 * early-return setters as Locaux, and keys absent from a payload leave 0, null or false.
 */
using System;

// Namespaces dans les requêtes d'appel REST et des messages JSON :
// Référence du service : BridatoICompte
// Dossier > D_Compta : BridatoICompte.Entites.Dossier.D_Compta

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
	[global::System.Runtime.Serialization.DataContractAttribute(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class Modele : IModele
	{
		/// <summary>
		/// This id is a value type, so a missing "id" yields 0, which cannot be told apart from an
		/// explicit 0.
		/// </summary>
		private int _Id;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "id")]
		public int Id
		{
			get => _Id;
			set
			{
				if (_Id.Equals(value))
					return;

				_Id = value;
			}
		}

		private string _Lib;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "lib")]
		public string Lib
		{
			get => _Lib;
			set
			{
				if (_Lib == value)
					return;

				_Lib = value;
			}
		}

		private bool _Der;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "der")]
		public bool Der
		{
			get => _Der;
			set
			{
				if (_Der.Equals(value))
					return;

				_Der = value;
			}
		}

		/// <summary>
		/// No rule in this class limits how many Modele objects have Defaut set to true; each
		/// instance stores its own flag independently.
		/// </summary>
		private bool _Defaut;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "defaut")]
		public bool Defaut
		{
			get => _Defaut;
			set
			{
				if (_Defaut.Equals(value))
					return;

				_Defaut = value;
			}
		}

		public Modele()
		{ }
	}
}
