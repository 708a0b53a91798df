/*
 * Reads and deletes per-user rights rows in WUSER_DROIT, each pairing a web user id with a code
 * and an integer type taken from CodeSecuriteTable. Query methods build a WHERE text, run it
 * through the inherited select, then read the records it loaded. Numeric ids are appended as plain
 * text, while the code goes through outilSQL.Quote. The record class mirrors the columns with
 * properties that log only real changes.
 */
using System;
using System.Linq;

using BRIDATO.SQL;

using BRIDATO.iCompta.Gestion.Securite;

namespace BRIDATO.iCompta.Gestion
{
  internal class BRIDATOTableWuser_droit : BRIDATOTable<BRIDATOEnrWuser_droit>
  {
    public BRIDATOTableWuser_droit(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
    {
    }

    protected override Type getTypeEnregistrement() => typeof(BRIDATOEnrWuser_droit);

    /// <summary>
    /// Counts the user's rows without loading them. Any row at all, whatever its type or code,
    /// makes the user limited.
    /// </summary>
    public bool isUserAvecLimitation(long idUser) => (SQLCompte("WUSER_ID=" + idUser.ToString()) > 0);
    /// <summary>
    /// Runs no query of its own and reads whatever the last select loaded, so a select must come
    /// first. Duplicate users are dropped: rows for users 5, 5 and 8 give {5, 8}, and nothing
    /// loaded gives an empty array.
    /// </summary>
    public long[] recupUserIdAvecLimitation() => (premierEnregistrementExist()) ? enregistrements.Select((BRIDATOEnrWuser_droit enr) => enr.idWuser).Distinct().ToArray() : new long[0];

    public string[] getCodesAutorises(long userISuiteID, CodeSecuriteTable codeSecuriteTable)
    {
      // The enum is cast to its number, so Fonctions with user 42 gives WUSERDRT_I_TYPE=1 AND
      // WUSER_ID=42.
      SQLSelectEnregistrements("WUSERDRT_I_TYPE=" + (int)codeSecuriteTable + " AND WUSER_ID=" + userISuiteID.ToString(), "", "");
      return (premierEnregistrementExist()) ? enregistrements.Select((BRIDATOEnrWuser_droit enr) => enr.sCode).ToArray() : new string[0];
    }

    public BRIDATOEnrWuser_droit[] getWuser_droits(CodeSecuriteTable codeSecuriteTable, string sCode, long userISuiteID)
    {
      // Narrows the filter to a single code as well, and returns enregistrements as this select
      // left it rather than building a new array.
      SQLSelectEnregistrements("WUSERDRT_I_TYPE=" + (int)codeSecuriteTable + " AND WUSERDRT_CODE=" + outilSQL.Quote(sCode) + " AND WUSER_ID=" + userISuiteID.ToString(), "", "");
      return enregistrements;
    }

    public BRIDATOEnrWuser_droit[] getWuser_droits(long webUserId)
    {
      SQLSelectEnregistrements("WUSER_DROIT.WUSER_ID=" + webUserId.ToString(), "", "");
      return enregistrements;
    }

    /// <summary>
    /// Deletes every rights row of the user, whatever its type, and passes back the boolean
    /// returned by DeleteEnregistrements.
    /// </summary>
    public bool SupprimerWuser_droits(long webUserId) => DeleteEnregistrements("WUSER_DROIT.WUSER_ID=" + webUserId.ToString());
  }

  #region Enregistrement

  [BRIDATOAttributTableBdd("WUSER_DROIT", false, false)]
  public class BRIDATOEnrWuser_droit : BRIDATOEnr
  {
    #region Variables privees

    [BRIDATOAttributRubriqueBdd("WUSERDRT_ID", true, null, true, false, 0, 0)]
    private long private_idId;

    [BRIDATOAttributRubriqueBdd("WUSER_ID", false, null, true, false, 0, 0)]
    private long private_idWuser;

    [BRIDATOAttributRubriqueBdd("WUSERDRT_CODE", false, null, true, false, 0, 0)]
    private string private_sCode;

    [BRIDATOAttributRubriqueBdd("WUSERDRT_I_TYPE", false, null, true, false, 0, 0)]
    private int private_iType;

    #endregion

    #region Constructeur

    public BRIDATOEnrWuser_droit()
    {
    }

    public override Type getTypeBRIDATOTable() => typeof(BRIDATOTableWuser_droit);

    public override string ToString() => private_idId.ToString();
    #endregion
    #region proprietes

    #region idId

    public long idId
    {
      get
      {
        return private_idId;
      }
      set
      {
        if (value != private_idId)
        {
          private_idId = value;
          AjouteHistoriqueModification("private_idId");
        }
      }
    }

    #endregion

    #region idWuser

    public long idWuser
    {
      get
      {
        return private_idWuser;
      }
      set
      {
        if (value != private_idWuser)
        {
          private_idWuser = value;
          AjouteHistoriqueModification("private_idWuser");
        }
      }
    }

    #endregion

    #region sCode

    public string sCode
    {
      get
      {
        return private_sCode;
      }
      set
      {
        if (value != private_sCode)
        {
          private_sCode = value;
          AjouteHistoriqueModification("private_sCode");
        }
      }
    }

    #endregion

    #region iType

    public int iType
    {
      get
      {
        return private_iType;
      }
      set
      {
        if (value != private_iType)
        {
          private_iType = value;
          AjouteHistoriqueModification("private_iType");
        }
      }
    }

    #endregion

    #endregion
  }

  #endregion
}
