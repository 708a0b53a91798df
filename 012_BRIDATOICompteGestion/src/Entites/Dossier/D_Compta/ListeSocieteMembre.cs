/*
 * Holds one member entry as a flat serializable record: identification text, two parallel groups
 * of text fields where one repeats the other's names with a Siege suffix, many double amounts and
 * rates grouped by suffixes such as 2058cg, 2058sg, 2058ts and 2029b, boolean flags, three
 * DateTime values and integer fields. It performs no calculation and no cross-field check; other
 * code sets the values and the data contract serializer moves them under the lowercase names on
 * each property. Every setter returns early on equality, which changes nothing observable since no
 * setter raises notifications or validates. Fields start at their type defaults: null strings, 0,
 * false and DateTime.MinValue.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
  /// <summary>
  /// The wire namespace is spelled out and differs from the CLR namespace, so moving the class
  /// keeps payloads compatible, while editing this string makes previously written data unreadable.
  /// With ClassInterfaceType.None no class interface is generated for COM; IListeSocieteMembre, the
  /// first listed interface, acts as the default one, so a member added to the class but not to
  /// that interface is invisible to COM callers.
  /// </summary>
  [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
  [ClassInterface(ClassInterfaceType.None)]
  public class ListeSocieteMembre : IListeSocieteMembre
  {
    #region Variables locales
    /// <summary>
    /// Only the properties carry DataMember, so the serializer reaches these fields through the
    /// getters and setters, and a field added without a marked property is never serialized.
    /// Deserialization does not run a constructor, so anything missing from the payload keeps its
    /// type default.
    /// </summary>
    private int _Id;
    private string _DosCode;
    private string _DosSiren;
    private string _DosNic;
    private string _DosRs;
    private string _StaCode;
    private string _NumVoie;
    private string _NatVoie;
    private string _Hameau;
    private string _Cplt;
    private string _CpltSiege;
    private string _Postal;
    private string _Bureau;
    private string _Pays;
    /// <summary>
    /// The Siege group mirrors NumVoie, NatVoie, Hameau, Postal, Bureau, Pays and Cplt field for
    /// field; the two groups are stored independently and nothing copies one into the other.
    /// </summary>
    private string _NumVoieSiege;
    private string _NatVoieSiege;
    private string _HameauSiege;
    private string _PostalSiege;
    private string _BureauSiege;
    private string _PaysSiege;
    /// <summary>
    /// Doubles such as these accept any value: no setter rejects negatives, values above 1 or 100,
    /// infinities or NaN, so any range rule has to live in the callers.
    /// </summary>
    private double _TxDetDir2029b;
    private double _TxDetInd2029b;
    /// <summary>
    /// The 2058cg amounts, like the 2058sg and 2058ts groups below, are independent fields; no
    /// total is derived here, so any sum has to be computed by the code that reads this object.
    /// </summary>
    private double _CreditImpot2058cg;
    private double _RedImpot2058cg;
    private double _AutresCredits2058cg;
    private double _AvoirsFiscaux2058cg;
    private double _CreancesCedees2058cg;
    private double _CreancesUtilisees2058cg;
    /// <summary>
    /// Each Ant-suffixed 2058sg field pairs with an unsuffixed one of the same stem; they are
    /// stored separately and this class never copies or carries one into the other.
    /// </summary>
    private double _ImmoAlloueesAnt2058sg;
    private double _ImmoRecuesAnt2058sg;
    private double _SubCreaDedAnt2058sg;
    private double _SubCreaNonDedAnt2058sg;
    private double _SubCreaRecusAnt2058sg;
    private double _ImmoAllouees2058sg;
    private double _ImmoRecues2058sg;
    private double _SubCreaDed2058sg;
    private double _SubCreaNonDed2058sg;
    private double _SubCreaRecus2058sg;
    private double _Benefice2058ts;
    private double _Deficit2058ts;
    private double _PmValues2058ts;
    /// <summary>
    /// Booleans start false, and because no DataMember sets IsRequired, a payload that omits a flag
    /// leaves it false without raising an error.
    /// </summary>
    private bool _CesseeMembre;
    private double _CreditImpotPv2058cg;
    private double _CreditImpotFam2058cg;
    private double _CreditImpotApp2058cg;
    /// <summary>
    /// A string among the 2058cg doubles, so it is carried as text and never combined with their
    /// amounts.
    /// </summary>
    private string _AutresCreditsNat2058cg;
    private string _FormJuridique;
    private string _Tri;
    private bool _PremEx;
    /// <summary>
    /// Ventil12058cg to Ventil32058cg are separate doubles; nothing checks that they add up to any
    /// other field.
    /// </summary>
    private double _Ventil12058cg;
    private double _Ventil22058cg;
    private double _Ventil32058cg;
    /// <summary>
    /// DueN and the Nm1 to Nm3 series are separate scalar fields rather than an array, so code that
    /// shifts values from one slot to the next must assign each property in turn.
    /// </summary>
    private double _DueN;
    private double _ImputableNm1;
    private double _ImputableNm2;
    private double _ImputableNm3;
    private double _DeduitIsNm1;
    private double _DeduitIsNm2;
    private double _DeduitIsNm3;
    /// <summary>
    /// PmValues082058ts and the two 1652058ts fields below sit beside PmValues2058ts as independent
    /// doubles; none is computed from another.
    /// </summary>
    private double _PmValues082058ts;
    /// <summary>
    /// DebEx and FinEx start at DateTime.MinValue and are not checked against each other, so a
    /// FinEx earlier than DebEx is stored as given.
    /// </summary>
    private DateTime _DebEx;
    private DateTime _FinEx;
    private double _PmValues1652058ts;
    private double _PmValuesAutres1652058ts;
    private double _Ca2058rg;
    /// <summary>
    /// The Np1 flags sit beside CesseeMembre and PremEx as separate booleans; setting one never
    /// changes its counterpart.
    /// </summary>
    private bool _TmpSocInter2029bbis;
    private bool _CesseeMembreNp1;
    private bool _PremExNp1;
    private double _TxDetDir2029bbis;
    private double _TxDetInd2029bbis;
    /// <summary>
    /// Unset, this holds DateTime.MinValue, which this class does not distinguish from an
    /// explicitly stored MinValue.
    /// </summary>
    private DateTime _DateSortie2058ifa;
    /// <summary>
    /// Col12902 to Col52902 are five separate doubles, not a collection, so they cannot be iterated
    /// and each is serialized under its own name.
    /// </summary>
    private double _Col12902;
    private double _Col22902;
    private double _Col32902;
    private double _Col42902;
    private double _Col52902;
    private double _CreditImpotCompetEmploi;
    /// <summary>
    /// Plain ints defaulting to 0; nothing here checks that they refer to any existing record.
    /// </summary>
    private int _Lsm2029binfossoc;
    private int _Lsm2029bbisinfossoc;
    private double _ImpEtr2029bbis;
    /// <summary>
    /// Raz2257 and Raz2258 are stored flags only; this class takes no action when they change.
    /// </summary>
    private bool _Raz2257;
    private bool _Raz2258;
    #endregion

      /// <summary>
      /// No member sets Order, so the data contract serializer writes elements in ordinal
      /// alphabetical order of these Name values rather than in declaration order; renaming a Name
      /// moves that element and breaks readers expecting the old name.
      /// </summary>
      [DataMember(Name = "id")]
      public int Id
      {
          get
          {
              return _Id;
          }
          set
          {
              // The early return only skips a redundant write; with no notification or validation
              // behind it, an unconditional assignment would give the same state.
              if (_Id == value) return;
              _Id = value;
          }
      }

      /// <summary>
      /// EmitDefaultValue is left at its default of true, so every member, including null strings,
      /// zeros, false flags and MinValue dates, is written on each serialization.
      /// </summary>
      [DataMember(Name = "dosCode")]
      public string DosCode
      {
          get
          {
              return _DosCode;
          }
          set
          {
              // String == is ordinal and case-sensitive: setting "abc" over "ABC" stores the new
              // value, and null and "" count as different, so "" over null is stored too.
              if (_DosCode == value) return;
              _DosCode = value;
          }
      }

      /// <summary>
      /// Held as a string, so leading zeros are kept and text of any length or content is accepted.
      /// </summary>
      [DataMember(Name = "dosSiren")]
      public string DosSiren
      {
          get
          {
              return _DosSiren;
          }
          set
          {
              if (_DosSiren == value) return;
              _DosSiren = value;
          }
      }

      [DataMember(Name = "dosNic")]
      public string DosNic
      {
          get
          {
              return _DosNic;
          }
          set
          {
              if (_DosNic == value) return;
              _DosNic = value;
          }
      }

      [DataMember(Name = "dosRs")]
      public string DosRs
      {
          get
          {
              return _DosRs;
          }
          set
          {
              if (_DosRs == value) return;
              _DosRs = value;
          }
      }

      /// <summary>
      /// StaCode and FormJuridique are free text; no list of allowed codes is checked here.
      /// </summary>
      [DataMember(Name = "staCode")]
      public string StaCode
      {
          get
          {
              return _StaCode;
          }
          set
          {
              if (_StaCode == value) return;
              _StaCode = value;
          }
      }

      [DataMember(Name = "numVoie")]
      public string NumVoie
      {
          get
          {
              return _NumVoie;
          }
          set
          {
              if (_NumVoie == value) return;
              _NumVoie = value;
          }
      }

      [DataMember(Name = "natVoie")]
      public string NatVoie
      {
          get
          {
              return _NatVoie;
          }
          set
          {
              if (_NatVoie == value) return;
              _NatVoie = value;
          }
      }

      [DataMember(Name = "hameau")]
      public string Hameau
      {
          get
          {
              return _Hameau;
          }
          set
          {
              if (_Hameau == value) return;
              _Hameau = value;
          }
      }

      [DataMember(Name = "cplt")]
      public string Cplt
      {
          get
          {
              return _Cplt;
          }
          set
          {
              if (_Cplt == value) return;
              _Cplt = value;
          }
      }

      [DataMember(Name = "cpltSiege")]
      public string CpltSiege
      {
          get
          {
              return _CpltSiege;
          }
          set
          {
              if (_CpltSiege == value) return;
              _CpltSiege = value;
          }
      }

      [DataMember(Name = "postal")]
      public string Postal
      {
          get
          {
              return _Postal;
          }
          set
          {
              if (_Postal == value) return;
              _Postal = value;
          }
      }

      [DataMember(Name = "bureau")]
      public string Bureau
      {
          get
          {
              return _Bureau;
          }
          set
          {
              if (_Bureau == value) return;
              _Bureau = value;
          }
      }

      [DataMember(Name = "pays")]
      public string Pays
      {
          get
          {
              return _Pays;
          }
          set
          {
              if (_Pays == value) return;
              _Pays = value;
          }
      }

      [DataMember(Name = "numVoieSiege")]
      public string NumVoieSiege
      {
          get
          {
              return _NumVoieSiege;
          }
          set
          {
              if (_NumVoieSiege == value) return;
              _NumVoieSiege = value;
          }
      }

      [DataMember(Name = "natVoieSiege")]
      public string NatVoieSiege
      {
          get
          {
              return _NatVoieSiege;
          }
          set
          {
              if (_NatVoieSiege == value) return;
              _NatVoieSiege = value;
          }
      }

      [DataMember(Name = "hameauSiege")]
      public string HameauSiege
      {
          get
          {
              return _HameauSiege;
          }
          set
          {
              if (_HameauSiege == value) return;
              _HameauSiege = value;
          }
      }

      [DataMember(Name = "postalSiege")]
      public string PostalSiege
      {
          get
          {
              return _PostalSiege;
          }
          set
          {
              if (_PostalSiege == value) return;
              _PostalSiege = value;
          }
      }

      [DataMember(Name = "bureauSiege")]
      public string BureauSiege
      {
          get
          {
              return _BureauSiege;
          }
          set
          {
              if (_BureauSiege == value) return;
              _BureauSiege = value;
          }
      }

      [DataMember(Name = "paysSiege")]
      public string PaysSiege
      {
          get
          {
              return _PaysSiege;
          }
          set
          {
              if (_PaysSiege == value) return;
              _PaysSiege = value;
          }
      }

      [DataMember(Name = "txDetDir2029b")]
      public double TxDetDir2029b
      {
          get
          {
              return _TxDetDir2029b;
          }
          set
          {
              // Doubles are compared exactly: 0.1 + 0.2 over a stored 0.3 is written because the
              // two differ in the last bit, -0.0 over 0.0 returns early so +0.0 remains, and NaN
              // over NaN is written because NaN never equals itself.
              if (_TxDetDir2029b == value) return;
              _TxDetDir2029b = value;
          }
      }

      [DataMember(Name = "txDetInd2029b")]
      public double TxDetInd2029b
      {
          get
          {
              return _TxDetInd2029b;
          }
          set
          {
              if (_TxDetInd2029b == value) return;
              _TxDetInd2029b = value;
          }
      }

      [DataMember(Name = "creditImpot2058cg")]
      public double CreditImpot2058cg
      {
          get
          {
              return _CreditImpot2058cg;
          }
          set
          {
              if (_CreditImpot2058cg == value) return;
              _CreditImpot2058cg = value;
          }
      }

      [DataMember(Name = "redImpot2058cg")]
      public double RedImpot2058cg
      {
          get
          {
              return _RedImpot2058cg;
          }
          set
          {
              if (_RedImpot2058cg == value) return;
              _RedImpot2058cg = value;
          }
      }

      [DataMember(Name = "autresCredits2058cg")]
      public double AutresCredits2058cg
      {
          get
          {
              return _AutresCredits2058cg;
          }
          set
          {
              if (_AutresCredits2058cg == value) return;
              _AutresCredits2058cg = value;
          }
      }

      [DataMember(Name = "avoirsFiscaux2058cg")]
      public double AvoirsFiscaux2058cg
      {
          get
          {
              return _AvoirsFiscaux2058cg;
          }
          set
          {
              if (_AvoirsFiscaux2058cg == value) return;
              _AvoirsFiscaux2058cg = value;
          }
      }

      [DataMember(Name = "creancesCedees2058cg")]
      public double CreancesCedees2058cg
      {
          get
          {
              return _CreancesCedees2058cg;
          }
          set
          {
              if (_CreancesCedees2058cg == value) return;
              _CreancesCedees2058cg = value;
          }
      }

      [DataMember(Name = "creancesUtilisees2058cg")]
      public double CreancesUtilisees2058cg
      {
          get
          {
              return _CreancesUtilisees2058cg;
          }
          set
          {
              if (_CreancesUtilisees2058cg == value) return;
              _CreancesUtilisees2058cg = value;
          }
      }

      [DataMember(Name = "immoAlloueesAnt2058sg")]
      public double ImmoAlloueesAnt2058sg
      {
          get
          {
              return _ImmoAlloueesAnt2058sg;
          }
          set
          {
              if (_ImmoAlloueesAnt2058sg == value) return;
              _ImmoAlloueesAnt2058sg = value;
          }
      }

      [DataMember(Name = "immoRecuesAnt2058sg")]
      public double ImmoRecuesAnt2058sg
      {
          get
          {
              return _ImmoRecuesAnt2058sg;
          }
          set
          {
              if (_ImmoRecuesAnt2058sg == value) return;
              _ImmoRecuesAnt2058sg = value;
          }
      }

      [DataMember(Name = "subCreaDedAnt2058sg")]
      public double SubCreaDedAnt2058sg
      {
          get
          {
              return _SubCreaDedAnt2058sg;
          }
          set
          {
              if (_SubCreaDedAnt2058sg == value) return;
              _SubCreaDedAnt2058sg = value;
          }
      }

      [DataMember(Name = "subCreaNonDedAnt2058sg")]
      public double SubCreaNonDedAnt2058sg
      {
          get
          {
              return _SubCreaNonDedAnt2058sg;
          }
          set
          {
              if (_SubCreaNonDedAnt2058sg == value) return;
              _SubCreaNonDedAnt2058sg = value;
          }
      }

      [DataMember(Name = "subCreaRecusAnt2058sg")]
      public double SubCreaRecusAnt2058sg
      {
          get
          {
              return _SubCreaRecusAnt2058sg;
          }
          set
          {
              if (_SubCreaRecusAnt2058sg == value) return;
              _SubCreaRecusAnt2058sg = value;
          }
      }

      [DataMember(Name = "immoAllouees2058sg")]
      public double ImmoAllouees2058sg
      {
          get
          {
              return _ImmoAllouees2058sg;
          }
          set
          {
              if (_ImmoAllouees2058sg == value) return;
              _ImmoAllouees2058sg = value;
          }
      }

      [DataMember(Name = "immoRecues2058sg")]
      public double ImmoRecues2058sg
      {
          get
          {
              return _ImmoRecues2058sg;
          }
          set
          {
              if (_ImmoRecues2058sg == value) return;
              _ImmoRecues2058sg = value;
          }
      }

      [DataMember(Name = "subCreaDed2058sg")]
      public double SubCreaDed2058sg
      {
          get
          {
              return _SubCreaDed2058sg;
          }
          set
          {
              if (_SubCreaDed2058sg == value) return;
              _SubCreaDed2058sg = value;
          }
      }

      [DataMember(Name = "subCreaNonDed2058sg")]
      public double SubCreaNonDed2058sg
      {
          get
          {
              return _SubCreaNonDed2058sg;
          }
          set
          {
              if (_SubCreaNonDed2058sg == value) return;
              _SubCreaNonDed2058sg = value;
          }
      }

      [DataMember(Name = "subCreaRecus2058sg")]
      public double SubCreaRecus2058sg
      {
          get
          {
              return _SubCreaRecus2058sg;
          }
          set
          {
              if (_SubCreaRecus2058sg == value) return;
              _SubCreaRecus2058sg = value;
          }
      }

      [DataMember(Name = "benefice2058ts")]
      public double Benefice2058ts
      {
          get
          {
              return _Benefice2058ts;
          }
          set
          {
              if (_Benefice2058ts == value) return;
              _Benefice2058ts = value;
          }
      }

      [DataMember(Name = "deficit2058ts")]
      public double Deficit2058ts
      {
          get
          {
              return _Deficit2058ts;
          }
          set
          {
              if (_Deficit2058ts == value) return;
              _Deficit2058ts = value;
          }
      }

      [DataMember(Name = "pmValues2058ts")]
      public double PmValues2058ts
      {
          get
          {
              return _PmValues2058ts;
          }
          set
          {
              if (_PmValues2058ts == value) return;
              _PmValues2058ts = value;
          }
      }

      [DataMember(Name = "cesseeMembre")]
      public bool CesseeMembre
      {
          get
          {
              return _CesseeMembre;
          }
          set
          {
              if (_CesseeMembre == value) return;
              _CesseeMembre = value;
          }
      }

      [DataMember(Name = "creditImpotPv2058cg")]
      public double CreditImpotPv2058cg
      {
          get
          {
              return _CreditImpotPv2058cg;
          }
          set
          {
              if (_CreditImpotPv2058cg == value) return;
              _CreditImpotPv2058cg = value;
          }
      }

      [DataMember(Name = "creditImpotFam2058cg")]
      public double CreditImpotFam2058cg
      {
          get
          {
              return _CreditImpotFam2058cg;
          }
          set
          {
              if (_CreditImpotFam2058cg == value) return;
              _CreditImpotFam2058cg = value;
          }
      }

      [DataMember(Name = "creditImpotApp2058cg")]
      public double CreditImpotApp2058cg
      {
          get
          {
              return _CreditImpotApp2058cg;
          }
          set
          {
              if (_CreditImpotApp2058cg == value) return;
              _CreditImpotApp2058cg = value;
          }
      }

      [DataMember(Name = "autresCreditsNat2058cg")]
      public string AutresCreditsNat2058cg
      {
          get
          {
              return _AutresCreditsNat2058cg;
          }
          set
          {
              if (_AutresCreditsNat2058cg == value) return;
              _AutresCreditsNat2058cg = value;
          }
      }

      [DataMember(Name = "formJuridique")]
      public string FormJuridique
      {
          get
          {
              return _FormJuridique;
          }
          set
          {
              if (_FormJuridique == value) return;
              _FormJuridique = value;
          }
      }

      [DataMember(Name = "tri")]
      public string Tri
      {
          get
          {
              return _Tri;
          }
          set
          {
              if (_Tri == value) return;
              _Tri = value;
          }
      }

      [DataMember(Name = "premEx")]
      public bool PremEx
      {
          get
          {
              return _PremEx;
          }
          set
          {
              if (_PremEx == value) return;
              _PremEx = value;
          }
      }

      [DataMember(Name = "ventil12058cg")]
      public double Ventil12058cg
      {
          get
          {
              return _Ventil12058cg;
          }
          set
          {
              if (_Ventil12058cg == value) return;
              _Ventil12058cg = value;
          }
      }

      [DataMember(Name = "ventil22058cg")]
      public double Ventil22058cg
      {
          get
          {
              return _Ventil22058cg;
          }
          set
          {
              if (_Ventil22058cg == value) return;
              _Ventil22058cg = value;
          }
      }

      [DataMember(Name = "ventil32058cg")]
      public double Ventil32058cg
      {
          get
          {
              return _Ventil32058cg;
          }
          set
          {
              if (_Ventil32058cg == value) return;
              _Ventil32058cg = value;
          }
      }

      [DataMember(Name = "dueN")]
      public double DueN
      {
          get
          {
              return _DueN;
          }
          set
          {
              if (_DueN == value) return;
              _DueN = value;
          }
      }

      [DataMember(Name = "imputableNm1")]
      public double ImputableNm1
      {
          get
          {
              return _ImputableNm1;
          }
          set
          {
              if (_ImputableNm1 == value) return;
              _ImputableNm1 = value;
          }
      }

      [DataMember(Name = "imputableNm2")]
      public double ImputableNm2
      {
          get
          {
              return _ImputableNm2;
          }
          set
          {
              if (_ImputableNm2 == value) return;
              _ImputableNm2 = value;
          }
      }

      [DataMember(Name = "imputableNm3")]
      public double ImputableNm3
      {
          get
          {
              return _ImputableNm3;
          }
          set
          {
              if (_ImputableNm3 == value) return;
              _ImputableNm3 = value;
          }
      }

      [DataMember(Name = "deduitIsNm1")]
      public double DeduitIsNm1
      {
          get
          {
              return _DeduitIsNm1;
          }
          set
          {
              if (_DeduitIsNm1 == value) return;
              _DeduitIsNm1 = value;
          }
      }

      [DataMember(Name = "deduitIsNm2")]
      public double DeduitIsNm2
      {
          get
          {
              return _DeduitIsNm2;
          }
          set
          {
              if (_DeduitIsNm2 == value) return;
              _DeduitIsNm2 = value;
          }
      }

      [DataMember(Name = "deduitIsNm3")]
      public double DeduitIsNm3
      {
          get
          {
              return _DeduitIsNm3;
          }
          set
          {
              if (_DeduitIsNm3 == value) return;
              _DeduitIsNm3 = value;
          }
      }

      [DataMember(Name = "pmValues082058ts")]
      public double PmValues082058ts
      {
          get
          {
              return _PmValues082058ts;
          }
          set
          {
              if (_PmValues082058ts == value) return;
              _PmValues082058ts = value;
          }
      }

      [DataMember(Name = "debEx")]
      public DateTime DebEx
      {
          get
          {
              return _DebEx;
          }
          set
          {
              // DateTime == compares Ticks only and ignores Kind, so assigning a Utc value with
              // the same ticks as a stored Local value returns early, and the stored Kind, which
              // the serializer writes out, stays Local.
              if (_DebEx == value) return;
              _DebEx = value;
          }
      }

      [DataMember(Name = "finEx")]
      public DateTime FinEx
      {
          get
          {
              return _FinEx;
          }
          set
          {
              // The same Ticks-only comparison applies: a value differing only in Kind is not
              // stored.
              if (_FinEx == value) return;
              _FinEx = value;
          }
      }

      [DataMember(Name = "pmValues1652058ts")]
      public double PmValues1652058ts
      {
          get
          {
              return _PmValues1652058ts;
          }
          set
          {
              if (_PmValues1652058ts == value) return;
              _PmValues1652058ts = value;
          }
      }

      [DataMember(Name = "pmValuesAutres1652058ts")]
      public double PmValuesAutres1652058ts
      {
          get
          {
              return _PmValuesAutres1652058ts;
          }
          set
          {
              if (_PmValuesAutres1652058ts == value) return;
              _PmValuesAutres1652058ts = value;
          }
      }

      [DataMember(Name = "ca2058rg")]
      public double Ca2058rg
      {
          get
          {
              return _Ca2058rg;
          }
          set
          {
              // Ca2058rg is a lone double with its own suffix; like the rest it is stored as
              // given, with no rounding.
              if (_Ca2058rg == value) return;
              _Ca2058rg = value;
          }
      }

      /// <summary>
      /// TmpSocInter2029bbis is a stored flag only; nothing in this class reads it to decide
      /// anything.
      /// </summary>
      [DataMember(Name = "tmpSocInter2029bbis")]
      public bool TmpSocInter2029bbis
      {
          get
          {
              return _TmpSocInter2029bbis;
          }
          set
          {
              if (_TmpSocInter2029bbis == value) return;
              _TmpSocInter2029bbis = value;
          }
      }

      [DataMember(Name = "cesseeMembreNp1")]
      public bool CesseeMembreNp1
      {
          get
          {
              return _CesseeMembreNp1;
          }
          set
          {
              if (_CesseeMembreNp1 == value) return;
              _CesseeMembreNp1 = value;
          }
      }

      [DataMember(Name = "premExNp1")]
      public bool PremExNp1
      {
          get
          {
              return _PremExNp1;
          }
          set
          {
              if (_PremExNp1 == value) return;
              _PremExNp1 = value;
          }
      }

      /// <summary>
      /// The 2029bbis rates are stored apart from the 2029b rates above; setting one pair never
      /// updates the other.
      /// </summary>
      [DataMember(Name = "txDetDir2029bbis")]
      public double TxDetDir2029bbis
      {
          get
          {
              return _TxDetDir2029bbis;
          }
          set
          {
              if (_TxDetDir2029bbis == value) return;
              _TxDetDir2029bbis = value;
          }
      }

      [DataMember(Name = "txDetInd2029bbis")]
      public double TxDetInd2029bbis
      {
          get
          {
              return _TxDetInd2029bbis;
          }
          set
          {
              if (_TxDetInd2029bbis == value) return;
              _TxDetInd2029bbis = value;
          }
      }

      [DataMember(Name = "dateSortie2058ifa")]
      public DateTime DateSortie2058ifa
      {
          get
          {
              return _DateSortie2058ifa;
          }
          set
          {
              // Ticks-only comparison here as well, so a change of Kind alone is dropped.
              if (_DateSortie2058ifa == value) return;
              _DateSortie2058ifa = value;
          }
      }

      /// <summary>
      /// Serialized as col12902 to col52902, which in alphabetical order fall between
      /// cesseeMembreNp1 and cplt.
      /// </summary>
      [DataMember(Name = "col12902")]
      public double Col12902
      {
          get
          {
              return _Col12902;
          }
          set
          {
              if (_Col12902 == value) return;
              _Col12902 = value;
          }
      }

      [DataMember(Name = "col22902")]
      public double Col22902
      {
          get
          {
              return _Col22902;
          }
          set
          {
              if (_Col22902 == value) return;
              _Col22902 = value;
          }
      }

      [DataMember(Name = "col32902")]
      public double Col32902
      {
          get
          {
              return _Col32902;
          }
          set
          {
              if (_Col32902 == value) return;
              _Col32902 = value;
          }
      }

      [DataMember(Name = "col42902")]
      public double Col42902
      {
          get
          {
              return _Col42902;
          }
          set
          {
              if (_Col42902 == value) return;
              _Col42902 = value;
          }
      }

      [DataMember(Name = "col52902")]
      public double Col52902
      {
          get
          {
              return _Col52902;
          }
          set
          {
              if (_Col52902 == value) return;
              _Col52902 = value;
          }
      }

      /// <summary>
      /// CreditImpotCompetEmploi is an ordinary double outside the suffix groups, stored as given.
      /// </summary>
      [DataMember(Name = "creditImpotCompetEmploi")]
      public double CreditImpotCompetEmploi
      {
          get
          {
              return _CreditImpotCompetEmploi;
          }
          set
          {
              if (_CreditImpotCompetEmploi == value) return;
              _CreditImpotCompetEmploi = value;
          }
      }

      [DataMember(Name = "lsm2029binfossoc")]
      public int Lsm2029binfossoc
      {
          get
          {
              return _Lsm2029binfossoc;
          }
          set
          {
              // Any int is accepted, including 0 and negatives; 0 is also what an omitted member
              // deserializes to.
              if (_Lsm2029binfossoc == value) return;
              _Lsm2029binfossoc = value;
          }
      }

      /// <summary>
      /// Lsm2029bbisinfossoc is independent of Lsm2029binfossoc; the two may hold the same or
      /// different values.
      /// </summary>
      [DataMember(Name = "lsm2029bbisinfossoc")]
      public int Lsm2029bbisinfossoc
      {
          get
          {
              return _Lsm2029bbisinfossoc;
          }
          set
          {
              if (_Lsm2029bbisinfossoc == value) return;
              _Lsm2029bbisinfossoc = value;
          }
      }

      [DataMember(Name = "impEtr2029bbis")]
      public double ImpEtr2029bbis
      {
          get
          {
              return _ImpEtr2029bbis;
          }
          set
          {
              if (_ImpEtr2029bbis == value) return;
              _ImpEtr2029bbis = value;
          }
      }

      [DataMember(Name = "raz2257")]
      public bool Raz2257
      {
          get
          {
              return _Raz2257;
          }
          set
          {
              // Although declared last, the raz members are placed by Name order, so raz2257 and
              // raz2258 are written after premExNp1 and before redImpot2058cg.
              if (_Raz2257 == value) return;
              _Raz2257 = value;
          }
      }

      [DataMember(Name = "raz2258")]
      public bool Raz2258
      {
          get
          {
              return _Raz2258;
          }
          set
          {
              // Like every other setter, this one stores the value with no side effect, so the
              // order in which callers set members does not matter.
              if (_Raz2258 == value) return;
              _Raz2258 = value;
          }
      }
  }
}
