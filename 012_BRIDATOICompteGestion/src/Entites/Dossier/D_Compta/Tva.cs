/*
 * Describes one rate entry identified by Code and Id, with a label Lib, a DateValidite, an
 * optional Taux, and the string members Ca3Ded, Ca12Ded, Ca3Col, Ca12Col, CptDeductible,
 * CptCollectee and ColOgbic03. The rate is held as a double? in Taux but is serialized only as
 * text through TauxStr, which formats and parses it. ToJsonTva projects the entry onto a JsonTva
 * carrying Code, Lib and the rate.
 */
using System;
using System.Globalization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "Tva", Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class Tva : ITva
	{
		/// <summary>
		/// Copies only Code, Lib and the rate, turning a missing rate into 0, so Taux null and Taux
		/// 0 give the same JsonTva. Example: Taux 5.5 gives 5.5, and Taux null gives 0.
		/// </summary>
		public JsonTva ToJsonTva()
		{
			var t = new JsonTva();

		    t.Code = this.Code;
            t.Lib = this.Lib;
            t.Taux = this.Taux.HasValue?this.Taux.Value:0;

		    return t;
		}

		#region Membres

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

		private System.DateTime _DateValidite;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="dateValidite")]
		public System.DateTime DateValidite
		{
			get { return _DateValidite; }
			set
			{
				// DateTime == compares ticks only, not Kind. Assigning the same instant with a
				// different Kind returns early and keeps the earlier Kind.
				if (_DateValidite == value) return;
				_DateValidite = value;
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

		/// <summary>
		/// Taux has no DataMember attribute, so DataContractSerializer skips it and the rate
		/// reaches the serialized form only through TauxStr. The lifted == treats null as equal to
		/// null and as unequal to any number.
		/// </summary>
		private double? _Taux;
		public double? Taux
		{
			get { return _Taux; }
			set
			{
				if (_Taux == value) return;
				_Taux = value;
			}
		}
	    [global::System.Runtime.Serialization.DataMemberAttribute(Name = "tauxStr")]
        public string TauxStr
	    {
			// ToString uses the invariant culture, so 5.5 always comes out as "5.5" whatever the
			// machine culture.
			get { return _Taux != null?_Taux.Value.ToString(CultureInfo.InvariantCulture):""; }
			// An empty or null string clears the rate. Any other text is read with the invariant
			// culture, then with the current culture; text neither can read throws FormatException.
			// The equality guard used by other setters is skipped here.
			set { _Taux = !string.IsNullOrEmpty(value)?ParseTaux(value):(double?)null; }
	    }

		/// <summary>
		/// The invariant attempt uses NumberStyles.Float, which accepts a sign, a decimal point and
		/// an exponent but no group separator, so "5.5" and "1e1" succeed there. "5,5" fails that
		/// attempt and goes to double.Parse with the current culture, which reads it as 5.5 under a
		/// French culture.
		/// </summary>
		private static double ParseTaux(string value)
		{
			double d;
			if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
			return double.Parse(value);
		}

		private string _Ca3Ded;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="ca3Ded")]
		public string Ca3Ded
		{
			get { return _Ca3Ded; }
			set
			{
				if (_Ca3Ded == value) return;
				_Ca3Ded = value;
			}
		}

		private string _Ca12Ded;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="ca12Ded")]
		public string Ca12Ded
		{
			get { return _Ca12Ded; }
			set
			{
				if (_Ca12Ded == value) return;
				_Ca12Ded = value;
			}
		}

		private string _Ca3Col;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="ca3Col")]
		public string Ca3Col
		{
			get { return _Ca3Col; }
			set
			{
				if (_Ca3Col == value) return;
				_Ca3Col = value;
			}
		}

		private string _Ca12Col;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="ca12Col")]
		public string Ca12Col
		{
			get { return _Ca12Col; }
			set
			{
				if (_Ca12Col == value) return;
				_Ca12Col = value;
			}
		}

		private string _CptDeductible;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="cptDeductible")]
		public string CptDeductible
		{
			get { return _CptDeductible; }
			set
			{
				if (_CptDeductible == value) return;
				_CptDeductible = value;
			}
		}

		private string _CptCollectee;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="cptCollectee")]
		public string CptCollectee
		{
			get { return _CptCollectee; }
			set
			{
				if (_CptCollectee == value) return;
				_CptCollectee = value;
			}
		}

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

		private string _ColOgbic03;
		[global::System.Runtime.Serialization.DataMemberAttribute(Name="colOgbic03")]
		public string ColOgbic03
		{
			get { return _ColOgbic03; }
			set
			{
				if (_ColOgbic03 == value) return;
				_ColOgbic03 = value;
			}
		}

		#endregion Membres

		#region Constructeurs et destructeur

		/// <summary>constructeur par défaut </summary>
		public Tva()
		{
		}

		#endregion Constructeurs et destructeur
	}
}
