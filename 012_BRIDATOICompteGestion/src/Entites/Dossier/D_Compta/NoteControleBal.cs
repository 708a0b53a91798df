/*
 * Carries a string id, a text note and a visa flag for the BridatoICompte service, serialized
 * through the DataMember Names with the same early-return setters as the other D_Compta entities.
 */
using System;

// Namespaces dans les requêtes d'appel REST et des messages JSON :
// Référence du service : BridatoICompte
// Dossier > D_Compta : BridatoICompte.Entites.Dossier.D_Compta

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
	[global::System.Runtime.Serialization.DataContractAttribute(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class NoteControleBal : INoteControleBal
	{
		private string _Id;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "id")]
		public string Id
		{
			get => _Id;
			set
			{
				if (_Id == value)
					return;

				_Id = value;
			}
		}

		private string _Note;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "note")]
		public string Note
		{
			get => _Note;
			set
			{
				if (_Note == value)
					return;

				_Note = value;
			}
		}

		/// <summary>
		/// Visa is a plain bool: assigning it does not touch Note or Id, and a payload without
		/// "visa" leaves it false.
		/// </summary>
		private bool _Visa;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "visa")]
		public bool Visa
		{
			get => _Visa;
			set
			{
				if (_Visa.Equals(value))
					return;

				_Visa = value;
			}
		}

		public NoteControleBal()
		{ }
	}
}
