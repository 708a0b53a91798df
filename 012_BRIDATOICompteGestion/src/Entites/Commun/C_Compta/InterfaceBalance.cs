/*
 * Stores a layout made only of numbers and short strings, used by other code. For each of the four
 * sets N, Nm1, Nm2 and Np1 there are Deb, Cre and Dc members, each with a Pos and an Lg, and Dc
 * also has a string Val. CptPos/CptLg and IntPos/IntLg follow the same Pos/Lg pattern, and Entete,
 * DateImport, CarIgnore and SepTxt complete the record. No setter validates anything: the values
 * are not checked against one another, for sign, or for overlap. Each setter only skips the write
 * when the stored value is equal.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    /// <summary>
    /// Members are serialized in ordinal order of their contract names, so the XML starts with
    /// carIgnore, cptLg, cptPos, creNLg rather than following the Pos/Lg pairing in the source.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta"),
    ClassInterface(ClassInterfaceType.None)]
    public class InterfaceBalance : IInterfaceBalance
    {

        /// <summary>
        /// Constructeur de InterfaceBalance
        /// </summary>
		public InterfaceBalance() { }
		
		
		/// <summary>
		/// Stays 0 until set or read from the stream.
		/// </summary>
		private int _Id;
        [DataMember(Name = "id")]
		public int Id
		{
			get { return _Id; }
			set
			{
				if (_Id == value) return;
				this._Id = value;
			}
		}
		
		/// <summary>
		/// A negative or zero value is stored as given. For example, setting CptLg to -3 keeps -3,
		/// and nothing clamps it to a valid width.
		/// </summary>
		private int _CptPos;
        [DataMember(Name = "cptPos")]
		public int CptPos
		{
			get { return _CptPos; }
			set
			{
				if (_CptPos == value) return;
				this._CptPos = value;
			}
		}
		
		private int _CptLg;
        [DataMember(Name = "cptLg")]
		public int CptLg
		{
			get { return _CptLg; }
			set
			{
				if (_CptLg == value) return;
				this._CptLg = value;
			}
		}
		
		/// <summary>
		/// IntPos/IntLg are independent of CptPos/CptLg, so the class accepts two spans that
		/// overlap.
		/// </summary>
		private int _IntPos;
        [DataMember(Name = "intPos")]
		public int IntPos
		{
			get { return _IntPos; }
			set
			{
				if (_IntPos == value) return;
				this._IntPos = value;
			}
		}
		
		private int _IntLg;
        [DataMember(Name = "intLg")]
		public int IntLg
		{
			get { return _IntLg; }
			set
			{
				if (_IntLg == value) return;
				this._IntLg = value;
			}
		}
		
		/// <summary>
		/// Start of the N set: debN, creN and dcN each have a Pos and an Lg.
		/// </summary>
		private int _DebNPos;
        [DataMember(Name = "debNPos")]
		public int DebNPos
		{
			get { return _DebNPos; }
			set
			{
				if (_DebNPos == value) return;
				this._DebNPos = value;
			}
		}
		
		private int _DebNLg;
        [DataMember(Name = "debNLg")]
		public int DebNLg
		{
			get { return _DebNLg; }
			set
			{
				if (_DebNLg == value) return;
				this._DebNLg = value;
			}
		}
		
		private int _CreNPos;
        [DataMember(Name = "creNPos")]
		public int CreNPos
		{
			get { return _CreNPos; }
			set
			{
				if (_CreNPos == value) return;
				this._CreNPos = value;
			}
		}
		
		private int _CreNLg;
        [DataMember(Name = "creNLg")]
		public int CreNLg
		{
			get { return _CreNLg; }
			set
			{
				if (_CreNLg == value) return;
				this._CreNLg = value;
			}
		}
		
		private int _DcNPos;
        [DataMember(Name = "dcNPos")]
		public int DcNPos
		{
			get { return _DcNPos; }
			set
			{
				if (_DcNPos == value) return;
				this._DcNPos = value;
			}
		}
		
		private int _DcNLg;
        [DataMember(Name = "dcNLg")]
		public int DcNLg
		{
			get { return _DcNLg; }
			set
			{
				if (_DcNLg == value) return;
				this._DcNLg = value;
			}
		}
		
		/// <summary>
		/// DcNVal is the only string in the N set and is compared ordinally, so "D" and "d" count
		/// as different values and the second one overwrites the first.
		/// </summary>
		private string _DcNVal;
        [DataMember(Name = "dcNVal")]
		public string DcNVal
		{
			get { return _DcNVal; }
			set
			{
				if (_DcNVal == value) return;
				this._DcNVal = value;
			}
		}
		
		/// <summary>
		/// The Nm1 set mirrors the N set member for member, with its own storage. Changing an N
		/// value leaves these unchanged, and they start at 0 and null.
		/// </summary>
		private int _DebNm1Pos;
        [DataMember(Name = "debNm1Pos")]
		public int DebNm1Pos
		{
			get { return _DebNm1Pos; }
			set
			{
				if (_DebNm1Pos == value) return;
				this._DebNm1Pos = value;
			}
		}
		
		private int _DebNm1Lg;
        [DataMember(Name = "debNm1Lg")]
		public int DebNm1Lg
		{
			get { return _DebNm1Lg; }
			set
			{
				if (_DebNm1Lg == value) return;
				this._DebNm1Lg = value;
			}
		}
		
		private int _CreNm1Pos;
        [DataMember(Name = "creNm1Pos")]
		public int CreNm1Pos
		{
			get { return _CreNm1Pos; }
			set
			{
				if (_CreNm1Pos == value) return;
				this._CreNm1Pos = value;
			}
		}
		
		private int _CreNm1Lg;
        [DataMember(Name = "creNm1Lg")]
		public int CreNm1Lg
		{
			get { return _CreNm1Lg; }
			set
			{
				if (_CreNm1Lg == value) return;
				this._CreNm1Lg = value;
			}
		}
		
		private int _DcNm1Pos;
        [DataMember(Name = "dcNm1Pos")]
		public int DcNm1Pos
		{
			get { return _DcNm1Pos; }
			set
			{
				if (_DcNm1Pos == value) return;
				this._DcNm1Pos = value;
			}
		}
		
		private int _DcNm1Lg;
        [DataMember(Name = "dcNm1Lg")]
		public int DcNm1Lg
		{
			get { return _DcNm1Lg; }
			set
			{
				if (_DcNm1Lg == value) return;
				this._DcNm1Lg = value;
			}
		}
		
		/// <summary>
		/// Like DcNVal, this is a separate string with no link to the N set's value.
		/// </summary>
		private string _DcNm1Val;
        [DataMember(Name = "dcNm1Val")]
		public string DcNm1Val
		{
			get { return _DcNm1Val; }
			set
			{
				if (_DcNm1Val == value) return;
				this._DcNm1Val = value;
			}
		}
		
		/// <summary>
		/// The Nm2 set repeats the same seven members. Each set is read and written on its own, so
		/// a layout can fill one set and leave the others at 0.
		/// </summary>
		private int _DebNm2Pos;
        [DataMember(Name = "debNm2Pos")]
		public int DebNm2Pos
		{
			get { return _DebNm2Pos; }
			set
			{
				if (_DebNm2Pos == value) return;
				this._DebNm2Pos = value;
			}
		}
		
		private int _DebNm2Lg;
        [DataMember(Name = "debNm2Lg")]
		public int DebNm2Lg
		{
			get { return _DebNm2Lg; }
			set
			{
				if (_DebNm2Lg == value) return;
				this._DebNm2Lg = value;
			}
		}
		
		private int _CreNm2Pos;
        [DataMember(Name = "creNm2Pos")]
		public int CreNm2Pos
		{
			get { return _CreNm2Pos; }
			set
			{
				if (_CreNm2Pos == value) return;
				this._CreNm2Pos = value;
			}
		}
		
		private int _CreNm2Lg;
        [DataMember(Name = "creNm2Lg")]
		public int CreNm2Lg
		{
			get { return _CreNm2Lg; }
			set
			{
				if (_CreNm2Lg == value) return;
				this._CreNm2Lg = value;
			}
		}
		
		private int _DcNm2Pos;
        [DataMember(Name = "dcNm2Pos")]
		public int DcNm2Pos
		{
			get { return _DcNm2Pos; }
			set
			{
				if (_DcNm2Pos == value) return;
				this._DcNm2Pos = value;
			}
		}
		
		private int _DcNm2Lg;
        [DataMember(Name = "dcNm2Lg")]
		public int DcNm2Lg
		{
			get { return _DcNm2Lg; }
			set
			{
				if (_DcNm2Lg == value) return;
				this._DcNm2Lg = value;
			}
		}
		
		private string _DcNm2Val;
        [DataMember(Name = "dcNm2Val")]
		public string DcNm2Val
		{
			get { return _DcNm2Val; }
			set
			{
				if (_DcNm2Val == value) return;
				this._DcNm2Val = value;
			}
		}
		
		/// <summary>
		/// The Np1 set follows the same pattern, and its Pos and Lg values are also accepted
		/// without range checks.
		/// </summary>
		private int _DebNp1Pos;
        [DataMember(Name = "debNp1Pos")]
		public int DebNp1Pos
		{
			get { return _DebNp1Pos; }
			set
			{
				if (_DebNp1Pos == value) return;
				this._DebNp1Pos = value;
			}
		}
		
		private int _DebNp1Lg;
        [DataMember(Name = "debNp1Lg")]
		public int DebNp1Lg
		{
			get { return _DebNp1Lg; }
			set
			{
				if (_DebNp1Lg == value) return;
				this._DebNp1Lg = value;
			}
		}
		
		private int _CreNp1Pos;
        [DataMember(Name = "creNp1Pos")]
		public int CreNp1Pos
		{
			get { return _CreNp1Pos; }
			set
			{
				if (_CreNp1Pos == value) return;
				this._CreNp1Pos = value;
			}
		}
		
		private int _CreNp1Lg;
        [DataMember(Name = "creNp1Lg")]
		public int CreNp1Lg
		{
			get { return _CreNp1Lg; }
			set
			{
				if (_CreNp1Lg == value) return;
				this._CreNp1Lg = value;
			}
		}
		
		private int _DcNp1Pos;
        [DataMember(Name = "dcNp1Pos")]
		public int DcNp1Pos
		{
			get { return _DcNp1Pos; }
			set
			{
				if (_DcNp1Pos == value) return;
				this._DcNp1Pos = value;
			}
		}
		
		private int _DcNp1Lg;
        [DataMember(Name = "dcNp1Lg")]
		public int DcNp1Lg
		{
			get { return _DcNp1Lg; }
			set
			{
				if (_DcNp1Lg == value) return;
				this._DcNp1Lg = value;
			}
		}
		
		/// <summary>
		/// Last of the set-specific strings, which defaults to null when the stream omits dcNp1Val.
		/// </summary>
		private string _DcNp1Val;
        [DataMember(Name = "dcNp1Val")]
		public string DcNp1Val
		{
			get { return _DcNp1Val; }
			set
			{
				if (_DcNp1Val == value) return;
				this._DcNp1Val = value;
			}
		}
		
		/// <summary>
		/// Entete is an int, so the setter keeps any count or code given, including negatives.
		/// </summary>
		private int _Entete;
        [DataMember(Name = "entete")]
		public int Entete
		{
			get { return _Entete; }
			set
			{
				if (_Entete == value) return;
				this._Entete = value;
			}
		}
		
		/// <summary>
		/// DateTime == ignores Kind, so reassigning the same ticks with a different Kind keeps the
		/// old Kind. An unset value stays at DateTime.MinValue and is still serialized.
		/// </summary>
		private DateTime _DateImport;
        [DataMember(Name = "dateImport")]
		public DateTime DateImport
		{
			get { return _DateImport; }
			set
			{
				if (_DateImport == value) return;
				this._DateImport = value;
			}
		}
		
		/// <summary>
		/// CarIgnore and SepTxt are strings rather than chars, so each can hold several characters,
		/// and nothing limits their length.
		/// </summary>
		private string _CarIgnore;
        [DataMember(Name = "carIgnore")]
		public string CarIgnore
		{
			get { return _CarIgnore; }
			set
			{
				if (_CarIgnore == value) return;
				this._CarIgnore = value;
			}
		}
		
		private string _SepTxt;
        [DataMember(Name = "sepTxt")]
		public string SepTxt
		{
			get { return _SepTxt; }
			set
			{
				if (_SepTxt == value) return;
				this._SepTxt = value;
			}
		}
		
    }
}
