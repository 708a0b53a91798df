using System;
using BRIDATO.ICompte.Gestion.Extension;
using System.ComponentModel.DataAnnotations;

using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
/// <summary>
/// Gestion des informations d'un enregistrement de la table : ligne_tva_encaissement
/// Cette classe a pour but de regrouper toutes les informations en rapport avec un enregistrement de la table.
/// <para>Elle doit être utilisée aussi pour la transmission de l'enregistrement.</para>
/// </summary>
[BRIDATO.SQL.BRIDATOAttributTableBdd("LIGNE_TVA_ENCAISSEMENT", false, false)]
public class BRIDATOEnrLigne_tva_encaissement : BRIDATO.SQL.BRIDATOEnr
{

    /// <summary>
    /// Record for one LIGNE_TVA_ENCAISSEMENT row. Setters log a change only when the value differs.
    /// </summary>
    public BRIDATOEnrLigne_tva_encaissement()
    {}
    #region Gestion de la table BRIDATO et nom physique de la table

    /// <summary>
    /// Retourne un "new" de la classe BRIDATOTable correspondant à cet enregistrement.
    /// <para>A implémenter dans la sous classe</para>
    /// </summary>
    /// <returns></returns>
    public override Type getTypeBRIDATOTable()
    {
      return typeof(BRIDATOTableLigne_tva_encaissement);
    }


    #endregion

#pragma warning disable 0108
    public override string ToString()
    {
        // The text form is the LTE_CODE identifier alone.
        return private_iId.ToString();
    }
#pragma warning restore 0108



    #region Gestion des champs

    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LTE_CODE", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 1, 0)]
    private int private_iId = 0;
    /// <summary>
    /// LTE_OP holds at most 2 characters, and the setter truncates longer input, so "ABC" is stored
    /// as "AB".
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LTE_OP", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 1, 2)]
    private string private_sOp = "";
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LTE_MT", false, "0", true, false, 1, 0)]
    private double private_rMt = 0;
    /// <summary>
    /// LE_CODE is the column that the table class filters on in SelectEnrsParLeCode and
    /// DeleteParLeCode.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LE_CODE", false, "0", true, false, 1, 0)]
    private int private_iLeCode = 0;
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("TVA_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 1, 16)]
    private string private_sTvaCode = "";
    /// <summary>
    /// This DateTime field has no initializer, so a new record holds DateTime.MinValue until it is
    /// set.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LTE_DATE_TAUX", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 1, 8)]
    private DateTime private_dDateTaux;

    /// <summary>
    /// Identifiant de la ligne de la TVA encaisssement (LTE_CODE)
    /// </summary>
    public int iId
    {
        get { return private_iId; }
        set
        {
            if (value != private_iId)
            {
                private_iId = value;
                AjouteHistoriqueModification("private_iId");
            }
        }
    }
    /// <summary>
    /// Opération (LTE_OP)
    /// </summary>
    public string sOp
    {
        get { return private_sOp; }
        set
        {
            // Null becomes "" before the comparison, so null and "" are treated as the same value.
            if (string.IsNullOrEmpty(value)) value = "";
            if (value != private_sOp)
            {
                if (!string.IsNullOrEmpty(value) && value.Length > 2) value = value.Substring(0, 2);
                private_sOp = value;
                AjouteHistoriqueModification("private_sOp");
            }
        }
    }
    /// <summary>
    /// Montant (LTE_MT)
    /// </summary>
    public double rMt
    {
        get { return private_rMt; }
        set
        {
            if (value != private_rMt)
            {
                private_rMt = value;
                AjouteHistoriqueModification("private_rMt");
            }
        }
    }
    /// <summary>
    /// Code de la ligne (LE_CODE)
    /// </summary>
    public int iLeCode
    {
        get { return private_iLeCode; }
        set
        {
            if (value != private_iLeCode)
            {
                private_iLeCode = value;
                AjouteHistoriqueModification("private_iLeCode");
            }
        }
    }
    /// <summary>
    /// Code du TVA (TVA_CODE)
    /// </summary>
    public string sTvaCode
    {
        get { return private_sTvaCode; }
        set
        {
            if (string.IsNullOrEmpty(value)) value = "";
            if (value != private_sTvaCode)
            {
                if (!string.IsNullOrEmpty(value) && value.Length > 16) value = value.Substring(0, 16);
                private_sTvaCode = value;
                AjouteHistoriqueModification("private_sTvaCode");
            }
        }
    }
    /// <summary>
    /// Date du calcul du taux de TVA (LTE_DATE_TAUX)
    /// </summary>
    public DateTime dDateTaux
    {
        get { return private_dDateTaux; }
        set
        {
            // DateTime equality compares ticks, so a value that differs only in its time part
            // still logs a change.
            if (value != private_dDateTaux)
            {
                private_dDateTaux = value;
                AjouteHistoriqueModification("private_dDateTaux");
            }
        }
    }
    #endregion
}
}
