/*
 * Holds one record for generating and tracking a Tdfc exchange: identifiers (Id, Num, NumDecl,
 * TmpNumDecl), dossier codes, sending options, the dates and times of a return receipt, and an
 * amount. It is a pure data carrier; no member reads or changes another, and no setter validates
 * ranges or formats. Every property is a DataMember with a camel-case contract name, and every
 * setter skips the write when the value is unchanged. Fields that are never set keep their type
 * defaults: 0, false, null or DateTime.MinValue.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    /// <summary>
    /// DataContractSerializer writes members that have no Order in ordinal order of their Name
    /// strings, not in declaration order. This record is emitted as attestationOg, cabCode,
    /// colCode, dads and so on, so any code that reads the XML by position must follow that order.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta"),
    ClassInterface(ClassInterfaceType.None)]
    public class GenEdiTdfc : IGenEdiTdfc
    {

        /// <summary>
        /// Constructeur de GenEdiTdfc
        /// </summary>
		public GenEdiTdfc() { }
		
		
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
		
		private string _Num;
        [DataMember(Name = "num")]
		public string Num
		{
			get { return _Num; }
			set
			{
				if (_Num == value) return;
				this._Num = value;
			}
		}
		
		/// <summary>
		/// Millesime is a plain int with no range check, so 0 or a negative value is stored as
		/// given.
		/// </summary>
		private int _Millesime;
        [DataMember(Name = "millesime")]
		public int Millesime
		{
			get { return _Millesime; }
			set
			{
				if (_Millesime == value) return;
				this._Millesime = value;
			}
		}
		
		/// <summary>
		/// Date and Heure are separate DateTime members, and each holds both a date part and a time
		/// part. Neither setter trims anything, so joining the day from one with the time from the
		/// other is up to callers.
		/// </summary>
		private DateTime _Date;
        [DataMember(Name = "date")]
		public DateTime Date
		{
			get { return _Date; }
			set
			{
				if (_Date == value) return;
				this._Date = value;
			}
		}
		
		private DateTime _Heure;
        [DataMember(Name = "heure")]
		public DateTime Heure
		{
			get { return _Heure; }
			set
			{
				if (_Heure == value) return;
				this._Heure = value;
			}
		}
		
		private string _Fichier;
        [DataMember(Name = "fichier")]
		public string Fichier
		{
			get { return _Fichier; }
			set
			{
				if (_Fichier == value) return;
				this._Fichier = value;
			}
		}
		
		private string _TypeEnvoi;
        [DataMember(Name = "typeEnvoi")]
		public string TypeEnvoi
		{
			get { return _TypeEnvoi; }
			set
			{
				if (_TypeEnvoi == value) return;
				this._TypeEnvoi = value;
			}
		}
		
		private string _TypeDecl;
        [DataMember(Name = "typeDecl")]
		public string TypeDecl
		{
			get { return _TypeDecl; }
			set
			{
				if (_TypeDecl == value) return;
				this._TypeDecl = value;
			}
		}
		
		/// <summary>
		/// Defaults to false and stays false when the stream omits premEnvoi.
		/// </summary>
		private bool _PremEnvoi;
        [DataMember(Name = "premEnvoi")]
		public bool PremEnvoi
		{
			get { return _PremEnvoi; }
			set
			{
				if (_PremEnvoi == value) return;
				this._PremEnvoi = value;
			}
		}
		
		/// <summary>
		/// EmitDefaultValue is left at true, so an unset DateReceptCr is still written out as
		/// DateTime.MinValue rather than left out.
		/// </summary>
		private DateTime _DateReceptCr;
        [DataMember(Name = "dateReceptCr")]
		public DateTime DateReceptCr
		{
			get { return _DateReceptCr; }
			set
			{
				if (_DateReceptCr == value) return;
				this._DateReceptCr = value;
			}
		}
		
		private string _MotifCr;
        [DataMember(Name = "motifCr")]
		public string MotifCr
		{
			get { return _MotifCr; }
			set
			{
				if (_MotifCr == value) return;
				this._MotifCr = value;
			}
		}
		
		private string _NiveauAcc;
        [DataMember(Name = "niveauAcc")]
		public string NiveauAcc
		{
			get { return _NiveauAcc; }
			set
			{
				if (_NiveauAcc == value) return;
				this._NiveauAcc = value;
			}
		}
		
		private DateTime _HeureReceptCr;
        [DataMember(Name = "heureReceptCr")]
		public DateTime HeureReceptCr
		{
			get { return _HeureReceptCr; }
			set
			{
				if (_HeureReceptCr == value) return;
				this._HeureReceptCr = value;
			}
		}
		
		private string _TypeEdi;
        [DataMember(Name = "typeEdi")]
		public string TypeEdi
		{
			get { return _TypeEdi; }
			set
			{
				if (_TypeEdi == value) return;
				this._TypeEdi = value;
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
		
		private string _MotifArs;
        [DataMember(Name = "motifArs")]
		public string MotifArs
		{
			get { return _MotifArs; }
			set
			{
				if (_MotifArs == value) return;
				this._MotifArs = value;
			}
		}
		
		private string _AttestationOg;
        [DataMember(Name = "attestationOg")]
		public string AttestationOg
		{
			get { return _AttestationOg; }
			set
			{
				if (_AttestationOg == value) return;
				this._AttestationOg = value;
			}
		}
		
		/// <summary>
		/// Double == is exact. Because 0.1 + 0.2 does not equal 0.3, the field is rewritten in that
		/// case, and since NaN never equals itself, assigning NaN always writes.
		/// </summary>
		private double _MttTeleregler;
        [DataMember(Name = "mttTeleregler")]
		public double MttTeleregler
		{
			get { return _MttTeleregler; }
			set
			{
				if (_MttTeleregler == value) return;
				this._MttTeleregler = value;
			}
		}
		
		private string _ColCode;
        [DataMember(Name = "colCode")]
		public string ColCode
		{
			get { return _ColCode; }
			set
			{
				if (_ColCode == value) return;
				this._ColCode = value;
			}
		}
		
		private string _IdentDest;
        [DataMember(Name = "identDest")]
		public string IdentDest
		{
			get { return _IdentDest; }
			set
			{
				if (_IdentDest == value) return;
				this._IdentDest = value;
			}
		}
		
		private string _Rof;
        [DataMember(Name = "rof")]
		public string Rof
		{
			get { return _Rof; }
			set
			{
				if (_Rof == value) return;
				this._Rof = value;
			}
		}
		
		private string _NiveauAcs;
        [DataMember(Name = "niveauAcs")]
		public string NiveauAcs
		{
			get { return _NiveauAcs; }
			set
			{
				if (_NiveauAcs == value) return;
				this._NiveauAcs = value;
			}
		}
		
		/// <summary>
		/// Matches the cabCode contract name used in Edi2561, but no code here links instances of
		/// the two classes.
		/// </summary>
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
		
		private DateTime _Periode;
        [DataMember(Name = "periode")]
		public DateTime Periode
		{
			get { return _Periode; }
			set
			{
				if (_Periode == value) return;
				this._Periode = value;
			}
		}
		
		/// <summary>
		/// TmpNumDecl is an int while NumDecl is a string. The class keeps no link between them, so
		/// setting one leaves the other unchanged.
		/// </summary>
		private int _TmpNumDecl;
        [DataMember(Name = "tmpNumDecl")]
		public int TmpNumDecl
		{
			get { return _TmpNumDecl; }
			set
			{
				if (_TmpNumDecl == value) return;
				this._TmpNumDecl = value;
			}
		}
		
		/// <summary>
		/// Dads is an int, not a flag, so any value, including negatives, is stored as given.
		/// </summary>
		private int _Dads;
        [DataMember(Name = "dads")]
		public int Dads
		{
			get { return _Dads; }
			set
			{
				if (_Dads == value) return;
				this._Dads = value;
			}
		}
		
		private string _NumDecl;
        [DataMember(Name = "numDecl")]
		public string NumDecl
		{
			get { return _NumDecl; }
			set
			{
				if (_NumDecl == value) return;
				this._NumDecl = value;
			}
		}
		
    }
}
