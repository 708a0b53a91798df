/*
 * Holds one row definition as a plain serializable record: two integers (an identifier and a sort
 * position), several text fields and two double values. It computes nothing; other code fills and
 * reads it, and the data contract serializer carries it under the lowercase names declared on each
 * property. Every setter returns early when the new value equals the stored one, which leaves the
 * same state as an unconditional write because no setter has side effects.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
  /// <summary>
  /// The contract namespace is written out here and differs from the CLR namespace, so moving or
  /// renaming the class keeps serialized payloads compatible, while editing this string makes
  /// existing data unreadable. With ClassInterfaceType.None no class interface is generated, and
  /// COM clients reach the object only through ILigneType.
  /// </summary>
  [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
  [ClassInterface(ClassInterfaceType.None)]
  public class LigneType : ILigneType
  {
    #region Variables locales
    private int _Id;
    private string _Lib;
    private int _Ordre;
    private string _Cpt;
    private string _Col;
    private string _Formule;
    private string _EtCode;
    private string _TvaCode;
    private double _TvaMontant;
    private double _Qte;
    private string _Unite;
    /// <summary>
    /// Montant is kept as text while TvaMontant and Qte are doubles; nothing here parses or checks
    /// it, so any string, null included, is stored as given.
    /// </summary>
    private string _Montant;
    #endregion

      /// <summary>
      /// No member sets Order, so the serializer writes elements in ordinal alphabetical order of
      /// these Name values; renaming one moves it in the output and breaks readers expecting the
      /// old name.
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
              if (_Id == value) return;
              _Id = value;
          }
      }

      [DataMember(Name = "lib")]
      public string Lib
      {
          get
          {
              return _Lib;
          }
          set
          {
              if (_Lib == value) return;
              _Lib = value;
          }
      }

      [DataMember(Name = "ordre")]
      public int Ordre
      {
          get
          {
              return _Ordre;
          }
          set
          {
              if (_Ordre == value) return;
              _Ordre = value;
          }
      }

      [DataMember(Name = "cpt")]
      public string Cpt
      {
          get
          {
              return _Cpt;
          }
          set
          {
              if (_Cpt == value) return;
              _Cpt = value;
          }
      }

      [DataMember(Name = "col")]
      public string Col
      {
          get
          {
              return _Col;
          }
          set
          {
              if (_Col == value) return;
              _Col = value;
          }
      }

      [DataMember(Name = "formule")]
      public string Formule
      {
          get
          {
              return _Formule;
          }
          set
          {
              if (_Formule == value) return;
              _Formule = value;
          }
      }

      [DataMember(Name = "etCode")]
      public string EtCode
      {
          get
          {
              return _EtCode;
          }
          set
          {
              if (_EtCode == value) return;
              _EtCode = value;
          }
      }

      [DataMember(Name = "tvaCode")]
      public string TvaCode
      {
          get
          {
              return _TvaCode;
          }
          set
          {
              if (_TvaCode == value) return;
              _TvaCode = value;
          }
      }

      [DataMember(Name = "tvaMontant")]
      public double TvaMontant
      {
          get
          {
              return _TvaMontant;
          }
          set
          {
              // The comparison is exact: storing -0.0 over 0.0 returns early and keeps +0.0, and
              // NaN never equals itself, so NaN is always written.
              if (_TvaMontant == value) return;
              _TvaMontant = value;
          }
      }

      [DataMember(Name = "qte")]
      public double Qte
      {
          get
          {
              return _Qte;
          }
          set
          {
              if (_Qte == value) return;
              _Qte = value;
          }
      }

      [DataMember(Name = "unite")]
      public string Unite
      {
          get
          {
              return _Unite;
          }
          set
          {
              if (_Unite == value) return;
              _Unite = value;
          }
      }

      [DataMember(Name = "montant")]
      public string Montant
      {
          get
          {
              return _Montant;
          }
          set
          {
              if (_Montant == value) return;
              _Montant = value;
          }
      }
  }
}
