/*
 * Holds one row of the LIGNE_TYPE table as private fields and exposes them through properties.
 * Each field carries a column attribute giving its column name, its default and a length, and the
 * matching string setter enforces that length. Every setter compares the incoming value with the
 * stored one and, only when it differs, stores it and calls AjouteHistoriqueModification with the
 * backing field's name, so assigning the same value again leaves the change history untouched.
 * String setters turn null into an empty string and cut the text to the column length before
 * storing it. getTypeBRIDATOTable links this record type to BRIDATOTableLigne_type, which in turn
 * uses this class as its record type.
 */
using System;
using BRIDATO.ICompte.Gestion.Extension;
using System.ComponentModel.DataAnnotations;

using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
/// <summary>
/// Gestion des informations d'un enregistrement de la table : ligne_type
/// Cette classe a pour but de regrouper toutes les informations en rapport avec un enregistrement de la table.
/// <para>Elle doit être utilisée aussi pour la transmission de l'enregistrement.</para>
/// </summary>
[BRIDATO.SQL.BRIDATOAttributTableBdd("LIGNE_TYPE", false, false)]
public class BRIDATOEnrLigne_type : BRIDATO.SQL.BRIDATOEnr
{

    public BRIDATOEnrLigne_type()
    {}
    #region Gestion de la table BRIDATO et nom physique de la table

    /// <summary>
    /// Retourne un "new" de la classe BRIDATOTable correspondant à cet enregistrement.
    /// <para>A implémenter dans la sous classe</para>
    /// </summary>
    /// <returns></returns>
    public override Type getTypeBRIDATOTable()
    {
      // The code returns the Type object itself, not an instance of the table class.
      return typeof(BRIDATOTableLigne_type);
    }


    #endregion

#pragma warning disable 0108
    /// <summary>
    /// The text form is just the LT_CODE value, for example "42" when iId is 42, so two records
    /// with the same id print the same way.
    /// </summary>
    public override string ToString()
    {
        return private_iId.ToString();
    }
#pragma warning restore 0108



    #region Gestion des champs

    /// <summary>
    /// LT_CODE is the only column here whose second attribute argument is true, and like LT_ORDRE
    /// and LT_QTE its length argument is 0.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LT_CODE", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 1, 0)]
    private int private_iId = 0;
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LT_LIB", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 1, 30)]
    private string private_sLib = "";
    /// <summary>
    /// LT_ORDRE and LT_QTE declare "0" as their default in the attribute, while every string column
    /// declares AucuneValeur.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LT_ORDRE", false, "0", true, false, 1, 0)]
    private int private_iOrdre = 0;
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LT_CPT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 1, 17)]
    private string private_sCpt = "";
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LT_COL", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 1, 100)]
    private string private_sCol = "";
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LT_FORMULE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 1, 100)]
    private string private_sFormule = "";
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LT_ET_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 1, 16)]
    private string private_sEtCode = "";
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LT_TVA_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 1, 16)]
    private string private_sTvaCode = "";
    /// <summary>
    /// The attribute gives a length of 1, but the rTvaMontant setter does not apply it and accepts
    /// any int.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LT_TVA_MT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 1, 1)]
    private int private_rTvaMontant = 0;
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LT_QTE", false, "0", true, false, 1, 0)]
    private double private_rQte = 0;
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LT_UNITE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 1, 32)]
    private string private_sUnite = "";
    /// <summary>
    /// This field starts as "S", but the setter maps null or empty input to "", so once it has been
    /// cleared it does not go back to "S" on its own.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LT_MONTANT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 1, 1)]
    private string private_sMontant = "S";

    /// <summary>
    /// Identifiant du type de ligne (LT_CODE)
    /// </summary>
    public int iId
    {
        get { return private_iId; }
        set
        {
            // This comparison guards the history call: assigning 42 over a stored 42 records
            // nothing.
            if (value != private_iId)
            {
                private_iId = value;
                // The backing field's name is passed as a string literal, so renaming private_iId
                // without updating this string puts the two out of step.
                AjouteHistoriqueModification("private_iId");
            }
        }
    }
    /// <summary>
    /// Libellé de la ligne (LT_LIB)
    /// </summary>
    public string sLib
    {
        get { return private_sLib; }
        set
        {
            // Null is normalised first, so the stored text is never null and the comparison and
            // length check below work on a real string. Setting null over "" therefore counts as
            // no change.
            if (string.IsNullOrEmpty(value)) value = "";
            if (value != private_sLib)
            {
                // The text is cut to the 30 characters that LT_LIB declares, so a 45-character
                // label is stored as its first 30 characters.
                if (!string.IsNullOrEmpty(value) && value.Length > 30) value = value.Substring(0, 30);
                private_sLib = value;
                AjouteHistoriqueModification("private_sLib");
            }
        }
    }
    /// <summary>
    /// Ordre (LT_ORDRE)
    /// </summary>
    public int iOrdre
    {
        get { return private_iOrdre; }
        set
        {
            if (value != private_iOrdre)
            {
                private_iOrdre = value;
                AjouteHistoriqueModification("private_iOrdre");
            }
        }
    }
    /// <summary>
    /// Compte général (LT_CPT)
    /// </summary>
    public string sCpt
    {
        get { return private_sCpt; }
        set
        {
            if (string.IsNullOrEmpty(value)) value = "";
            if (value != private_sCpt)
            {
                // LT_CPT allows 17 characters, so a 20-character account number keeps only its
                // first 17 characters.
                if (!string.IsNullOrEmpty(value) && value.Length > 17) value = value.Substring(0, 17);
                private_sCpt = value;
                AjouteHistoriqueModification("private_sCpt");
            }
        }
    }
    /// <summary>
    /// Colonne où se trouve la ligne (LT_COL)
    /// </summary>
    public string sCol
    {
        get { return private_sCol; }
        set
        {
            if (string.IsNullOrEmpty(value)) value = "";
            if (value != private_sCol)
            {
                // LT_COL and LT_FORMULE share the same 100-character limit.
                if (!string.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100);
                private_sCol = value;
                AjouteHistoriqueModification("private_sCol");
            }
        }
    }
    /// <summary>
    /// Formule de calcul (LT_FORMULE)
    /// </summary>
    public string sFormule
    {
        get { return private_sFormule; }
        set
        {
            if (string.IsNullOrEmpty(value)) value = "";
            if (value != private_sFormule)
            {
                if (!string.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100);
                private_sFormule = value;
                AjouteHistoriqueModification("private_sFormule");
            }
        }
    }
    /// <summary>
    /// Etat auquel appartient la ligne (LT_ET_CODE)
    /// </summary>
    public string sEtCode
    {
        get { return private_sEtCode; }
        set
        {
            if (string.IsNullOrEmpty(value)) value = "";
            if (value != private_sEtCode)
            {
                // LT_ET_CODE and LT_TVA_CODE are both capped at 16 characters.
                if (!string.IsNullOrEmpty(value) && value.Length > 16) value = value.Substring(0, 16);
                private_sEtCode = value;
                AjouteHistoriqueModification("private_sEtCode");
            }
        }
    }
    /// <summary>
    /// Code de la TVA (LT_TVA_CODE)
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
    /// Montant de la TVA (LT_TVA_MT)
    /// </summary>
    public int rTvaMontant
    {
        get { return private_rTvaMontant; }
        set
        {
            if (value != private_rTvaMontant)
            {
                private_rTvaMontant = value;
                AjouteHistoriqueModification("private_rTvaMontant");
            }
        }
    }
    /// <summary>
    /// Quantité (LT_QTE)
    /// </summary>
    public double rQte
    {
        get { return private_rQte; }
        set
        {
            // Doubles are compared exactly, so assigning 0.1 + 0.2 over a stored 0.3 counts as a
            // change and is logged.
            if (value != private_rQte)
            {
                private_rQte = value;
                AjouteHistoriqueModification("private_rQte");
            }
        }
    }
    /// <summary>
    /// Unité (LT_UNITE)
    /// </summary>
    public string sUnite
    {
        get { return private_sUnite; }
        set
        {
            if (string.IsNullOrEmpty(value)) value = "";
            if (value != private_sUnite)
            {
                // LT_UNITE keeps at most 32 characters.
                if (!string.IsNullOrEmpty(value) && value.Length > 32) value = value.Substring(0, 32);
                private_sUnite = value;
                AjouteHistoriqueModification("private_sUnite");
            }
        }
    }
    /// <summary>
    /// Montant (LT_MONTANT)
    /// </summary>
    public string sMontant
    {
        get { return private_sMontant; }
        set
        {
            if (string.IsNullOrEmpty(value)) value = "";
            if (value != private_sMontant)
            {
                // Only the first character is kept: "SX" becomes "S", and "" stays "".
                if (!string.IsNullOrEmpty(value) && value.Length > 1) value = value.Substring(0, 1);
                private_sMontant = value;
                AjouteHistoriqueModification("private_sMontant");
            }
        }
    }
    #endregion
}
}
