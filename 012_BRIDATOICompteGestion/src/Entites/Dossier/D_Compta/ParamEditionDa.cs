/*
 * Holds six wire members for the BridatoICompte service: an int id, cycCode, nom and options as
 * text, an int ordre and an inclus flag. As in the sibling entities, each setter stores the value
 * unless it already equals the current one. Keys absent from a payload leave 0, null or false.
 */
using System;

// Namespaces dans les requêtes d'appel REST et des messages JSON :
// Référence du service : BridatoICompte
// Dossier > D_Compta : BridatoICompte.Entites.Dossier.D_Compta

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
	[global::System.Runtime.Serialization.DataContractAttribute(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class ParamEditionDa : IParamEditionDa
	{
		/// <summary>
		/// As an int, a missing "id" deserializes to 0, the same value an explicit zero would give.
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

		private string _CycCode;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "cycCode")]
		public string CycCode
		{
			get => _CycCode;
			set
			{
				if (_CycCode == value)
					return;

				_CycCode = value;
			}
		}

		private string _Nom;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "nom")]
		public string Nom
		{
			get => _Nom;
			set
			{
				if (_Nom == value)
					return;

				_Nom = value;
			}
		}

		/// <summary>
		/// Options is opaque text; this class neither parses nor validates it, so any format is
		/// kept as received.
		/// </summary>
		private string _Options;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "options")]
		public string Options
		{
			get => _Options;
			set
			{
				if (_Options == value)
					return;

				_Options = value;
			}
		}

		/// <summary>
		/// Ordre is only stored. Nothing here sorts instances by it or keeps values unique, so two
		/// entries that both carry 1 are accepted.
		/// </summary>
		private int _Ordre;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "ordre")]
		public int Ordre
		{
			get => _Ordre;
			set
			{
				if (_Ordre.Equals(value))
					return;

				_Ordre = value;
			}
		}

		/// <summary>
		/// Inclus defaults to false, so an entry read without "inclus" is indistinguishable from
		/// one sent with false.
		/// </summary>
		private bool _Inclus;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "inclus")]
		public bool Inclus
		{
			get => _Inclus;
			set
			{
				if (_Inclus.Equals(value))
					return;

				_Inclus = value;
			}
		}

		public ParamEditionDa()
		{ }
	}
}
