/*
 * Maps the FONCTION table to BRIDATOEnrFonction records. The table class names the record type,
 * and the record names its table class back, so each side can find the other. Each column is a
 * private field tagged with its column name and exposed through a property.
 */
using System;

using BRIDATO.SQL;

namespace BRIDATO.iCompta.Gestion
{
  internal class BRIDATOTableFonction : BRIDATOTable<BRIDATOEnrFonction>
  {
    public BRIDATOTableFonction(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
    {
    }

    protected override Type getTypeEnregistrement() => typeof(BRIDATOEnrFonction);
  }

  #region Enregistrement

  [BRIDATOAttributTableBdd("FONCTION", false, false)]
  public class BRIDATOEnrFonction : BRIDATOEnr
  {

    #region Variables privees

    [BRIDATOAttributRubriqueBdd("FONC_CODE", true, null, true, false, 0, 0)]
    private string private_sCode;

    [BRIDATOAttributRubriqueBdd("FONC_LIB", false, null, true, false, 0, 0)]
    private string private_sLib;

    #endregion

    #region Constructeur

    public BRIDATOEnrFonction()
    {
    }

    public override Type getTypeBRIDATOTable() => typeof(BRIDATOTableFonction);

    public override string ToString() => private_sCode.ToString();
    #endregion
    #region proprietes

    #region sCode

    public string sCode
    {
      get
      {
        return private_sCode;
      }
      set
      {
        // Only a real change is recorded. Assigning the value already held leaves the modification
        // history untouched.
        if (value != private_sCode)
        {
          private_sCode = value;
          AjouteHistoriqueModification("private_sCode");
        }
      }
    }

    #endregion

    #region sLib

    public string sLib
    {
      get
      {
        return private_sLib;
      }
      set
      {
        // As with sCode, the private field name, not the property name, is what gets recorded.
        if (value != private_sLib)
        {
          private_sLib = value;
          AjouteHistoriqueModification("private_sLib");
        }
      }
    }

    #endregion

    #endregion
  }

  #endregion
}
