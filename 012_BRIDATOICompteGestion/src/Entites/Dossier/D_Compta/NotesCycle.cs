// Namespaces dans les requêtes d'appel REST et des messages JSON :
// Référence du service : BridatoICompte
// Dossier > D_Compta : BridatoICompte.Entites.Dossier.D_Compta

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
	/// <summary>
	/// Data contract with twelve string members: id, cycleN through cycleN9, and cycleNp1. Each
	/// wire key must match its DataMember Name exactly, case included, so "cycleNp1" has to arrive
	/// with that spelling.
	/// </summary>
	[global::System.Runtime.Serialization.DataContractAttribute(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class NotesCycle : INotesCycle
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

		/// <summary>
		/// The cycle members are independent slots. The class never shifts values between them or
		/// relates CycleN to CycleN1, so moving values from one slot to the next means assigning
		/// each property separately.
		/// </summary>
		private string _CycleN;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "cycleN")]
		public string CycleN
		{
			get => _CycleN;
			set
			{
				// Every string setter compares by content, so reassigning identical text returns
				// early; null stays in any member whose key the payload omits.
				if (_CycleN == value)
					return;

				_CycleN = value;
			}
		}

		private string _CycleN1;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "cycleN1")]
		public string CycleN1
		{
			get => _CycleN1;
			set
			{
				if (_CycleN1 == value)
					return;

				_CycleN1 = value;
			}
		}

		private string _CycleN2;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "cycleN2")]
		public string CycleN2
		{
			get => _CycleN2;
			set
			{
				if (_CycleN2 == value)
					return;

				_CycleN2 = value;
			}
		}

		private string _CycleN3;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "cycleN3")]
		public string CycleN3
		{
			get => _CycleN3;
			set
			{
				if (_CycleN3 == value)
					return;

				_CycleN3 = value;
			}
		}

		private string _CycleN4;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "cycleN4")]
		public string CycleN4
		{
			get => _CycleN4;
			set
			{
				if (_CycleN4 == value)
					return;

				_CycleN4 = value;
			}
		}

		private string _CycleN5;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "cycleN5")]
		public string CycleN5
		{
			get => _CycleN5;
			set
			{
				if (_CycleN5 == value)
					return;

				_CycleN5 = value;
			}
		}

		private string _CycleN6;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "cycleN6")]
		public string CycleN6
		{
			get => _CycleN6;
			set
			{
				if (_CycleN6 == value)
					return;

				_CycleN6 = value;
			}
		}

		private string _CycleN7;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "cycleN7")]
		public string CycleN7
		{
			get => _CycleN7;
			set
			{
				if (_CycleN7 == value)
					return;

				_CycleN7 = value;
			}
		}

		private string _CycleN8;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "cycleN8")]
		public string CycleN8
		{
			get => _CycleN8;
			set
			{
				if (_CycleN8 == value)
					return;

				_CycleN8 = value;
			}
		}

		private string _CycleN9;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "cycleN9")]
		public string CycleN9
		{
			get => _CycleN9;
			set
			{
				if (_CycleN9 == value)
					return;

				_CycleN9 = value;
			}
		}

		/// <summary>
		/// CycleNp1 is declared after CycleN9, but with no Order set, data contract serializers
		/// sort members by Name, not by declaration order.
		/// </summary>
		private string _CycleNp1;

		[global::System.Runtime.Serialization.DataMemberAttribute(Name = "cycleNp1")]
		public string CycleNp1
		{
			get => _CycleNp1;
			set
			{
				if (_CycleNp1 == value)
					return;

				_CycleNp1 = value;
			}
		}

		/// <summary>
		/// Leaves all twelve members null; nothing initializes them, either here or during
		/// deserialization.
		/// </summary>
		public NotesCycle()
		{ }
	}
}
