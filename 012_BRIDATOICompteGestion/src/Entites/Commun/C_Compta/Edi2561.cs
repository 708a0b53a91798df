/*
 * Holds one record made of DosCode and CabCode, three DateTime values and four text fields, all
 * carried through the data contract under the names given in the DataMember attributes. Each
 * property follows the same shape: a backing field, a getter that returns it, and a setter that
 * returns before writing when the incoming value equals the stored one.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta"),
    ClassInterface(ClassInterfaceType.None)]
    public class Edi2561 : IEdi2561
    {

        /// <summary>
        /// Constructeur de Edi2561
        /// </summary>
		public Edi2561() { }
		
		
		/// <summary>
		/// Stays 0 after construction and after reading a stream that lacks id.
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
		
		private string _DosCode;
        [DataMember(Name = "dosCode")]
		public string DosCode
		{
			get { return _DosCode; }
			set
			{
				if (_DosCode == value) return;
				this._DosCode = value;
			}
		}
		
		private string _CabCode;
        [DataMember(Name = "cabCode")]
		public string CabCode
		{
			get { return _CabCode; }
			set
			{
				if (_CabCode == value) return;
				this._CabCode = value;
			}
		}
		
		/// <summary>
		/// DateTime == compares Ticks only and ignores Kind. For example, setting a Utc value over
		/// a Local value with the same clock time counts as equal, so the stored Kind stays Local.
		/// </summary>
		private DateTime _Val;
        [DataMember(Name = "val")]
		public DateTime Val
		{
			get { return _Val; }
			set
			{
				if (_Val == value) return;
				this._Val = value;
			}
		}
		
		private DateTime _Gen;
        [DataMember(Name = "gen")]
		public DateTime Gen
		{
			get { return _Gen; }
			set
			{
				if (_Gen == value) return;
				this._Gen = value;
			}
		}
		
		private string _Mem;
        [DataMember(Name = "mem")]
		public string Mem
		{
			get { return _Mem; }
			set
			{
				if (_Mem == value) return;
				this._Mem = value;
			}
		}
		
		private string _Rect;
        [DataMember(Name = "rect")]
		public string Rect
		{
			get { return _Rect; }
			set
			{
				if (_Rect == value) return;
				this._Rect = value;
			}
		}
		
		private string _Nomi;
        [DataMember(Name = "nomi")]
		public string Nomi
		{
			get { return _Nomi; }
			set
			{
				if (_Nomi == value) return;
				this._Nomi = value;
			}
		}
		
		/// <summary>
		/// The full DateTime is kept, time of day included. Two values on the same day at different
		/// times differ, so the setter stores the new one.
		/// </summary>
		private DateTime _Edi261Periode;
        [DataMember(Name = "edi261Periode")]
		public DateTime Edi261Periode
		{
			get { return _Edi261Periode; }
			set
			{
				if (_Edi261Periode == value) return;
				this._Edi261Periode = value;
			}
		}
		
		/// <summary>
		/// Quater is free text with no length or format check.
		/// </summary>
		private string _Quater;
        [DataMember(Name = "quater")]
		public string Quater
		{
			get { return _Quater; }
			set
			{
				if (_Quater == value) return;
				this._Quater = value;
			}
		}
		
    }
}
