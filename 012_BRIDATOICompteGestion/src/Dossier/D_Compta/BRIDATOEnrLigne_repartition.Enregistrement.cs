using System;
using BRIDATO.ICompte.Gestion.Extension;
using System.ComponentModel.DataAnnotations;

using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
/// <summary>
/// Gestion des informations d'un enregistrement de la table : ligne_repartition
/// Cette classe a pour but de regrouper toutes les informations en rapport avec un enregistrement de la table.
/// <para>Elle doit être utilisée aussi pour la transmission de l'enregistrement.</para>
/// </summary>
[BRIDATO.SQL.BRIDATOAttributTableBdd("LIGNE_REPARTITION", false, false)]
public class BRIDATOEnrLigne_repartition : BRIDATO.SQL.BRIDATOEnr
{

    /// <summary>
    /// Record for one LIGNE_REPARTITION row. Every property setter logs a change through
    /// AjouteHistoriqueModification only when the value actually differs.
    /// </summary>
    public BRIDATOEnrLigne_repartition()
    {}
    #region Gestion de la table BRIDATO et nom physique de la table

    /// <summary>
    /// Retourne un "new" de la classe BRIDATOTable correspondant à cet enregistrement.
    /// <para>A implémenter dans la sous classe</para>
    /// </summary>
    /// <returns></returns>
    public override Type getTypeBRIDATOTable()
    {
      // Links this record type to its table class. BRIDATOTableLigne_repartition must exist for
      // this to compile.
      return typeof(BRIDATOTableLigne_repartition);
    }


    #endregion

#pragma warning disable 0108
    public override string ToString()
    {
        // The text form is the identifier alone, so two records with the same LR_CODE print the
        // same.
        return private_iId.ToString();
    }
#pragma warning restore 0108



    #region Gestion des champs

    /// <summary>
    /// LR_CODE is the key column. The three string columns after it are capped at 20 characters,
    /// and their setters truncate to that same length.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LR_CODE", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 1, 0)]
    private int private_iId = 0;
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LR_N1", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 1, 20)]
    private string private_sN1 = "";
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LR_N2", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 1, 20)]
    private string private_sN2 = "";
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LR_N3", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 1, 20)]
    private string private_sN3 = "";
    /// <summary>
    /// LR_REPARTITION and LR_ORDRE carry "0" as their default. The other columns carry
    /// AucuneValeur.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LR_REPARTITION", false, "0", true, false, 1, 0)]
    private double private_rRepartition = 0;
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LR_ORDRE", false, "0", true, false, 1, 0)]
    private int private_iOrdre = 0;
    [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CR_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 1, 16)]
    private string private_sCrCode = "";

    /// <summary>
    /// Identifiant de la ligne (LR_CODE)
    /// </summary>
    public int iId
    {
        get { return private_iId; }
        // The change is logged under the private field name, not the property name, so the history
        // keys are the "private_..." names.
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
    /// Numero de colonne (N1)
    /// </summary>
    public string sN1
    {
        get { return private_sN1; }
        set
        {
            // Null is stored as "", so setting null on an empty field logs no change.
            if (string.IsNullOrEmpty(value)) value = "";
            if (value != private_sN1)
            {
                // The comparison with the stored value runs before truncation. For example, a
                // 25-character value whose first 20 characters equal the stored text still logs a
                // change, even though the stored text stays the same.
                if (!string.IsNullOrEmpty(value) && value.Length > 20) value = value.Substring(0, 20);
                private_sN1 = value;
                AjouteHistoriqueModification("private_sN1");
            }
        }
    }
    /// <summary>
    /// Numero de colonne 2 (N2)
    /// </summary>
    public string sN2
    {
        get { return private_sN2; }
        set
        {
            if (string.IsNullOrEmpty(value)) value = "";
            if (value != private_sN2)
            {
                if (!string.IsNullOrEmpty(value) && value.Length > 20) value = value.Substring(0, 20);
                private_sN2 = value;
                AjouteHistoriqueModification("private_sN2");
            }
        }
    }
    /// <summary>
    /// Numéro de colonne 3 (N3)
    /// </summary>
    public string sN3
    {
        get { return private_sN3; }
        set
        {
            if (string.IsNullOrEmpty(value)) value = "";
            if (value != private_sN3)
            {
                if (!string.IsNullOrEmpty(value) && value.Length > 20) value = value.Substring(0, 20);
                private_sN3 = value;
                AjouteHistoriqueModification("private_sN3");
            }
        }
    }
    /// <summary>
    /// Répartition (LR_REPARTITION)
    /// </summary>
    public double rRepartition
    {
        get { return private_rRepartition; }
        set
        {
            // This is an exact double comparison. A value that differs only by rounding still
            // counts as a change.
            if (value != private_rRepartition)
            {
                private_rRepartition = value;
                AjouteHistoriqueModification("private_rRepartition");
            }
        }
    }
    /// <summary>
    /// Ordre (LR_ORDRE)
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
    /// Code (CR_CODE)
    /// </summary>
    public string sCrCode
    {
        get { return private_sCrCode; }
        set
        {
            if (string.IsNullOrEmpty(value)) value = "";
            if (value != private_sCrCode)
            {
                // CR_CODE is capped at 16 characters, matching the length in its attribute.
                if (!string.IsNullOrEmpty(value) && value.Length > 16) value = value.Substring(0, 16);
                private_sCrCode = value;
                AjouteHistoriqueModification("private_sCrCode");
            }
        }
    }
    #endregion
}
}
