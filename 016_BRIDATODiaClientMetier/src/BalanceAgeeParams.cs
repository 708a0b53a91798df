/*
 * Holds the options of an aged balance edition: account ranges for clients and suppliers, a
 * grouping range, four delay brackets and settlement and balance options. Normaliser trims the
 * ranges and clears those left half filled. Valider throws ArgumentException on inconsistent
 * settings. Titre and SuffixFichier derive the edition title and the export file suffix from which
 * ranges are filled.
 */
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params;
using static BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums.BRIDATOEnumEditionBalanceAgee;

/// <summary>
/// Paramètres de la balance âgée (clients ou fournisseurs).
/// </summary>
public sealed class BalanceAgeeParams : EditionPeriodeParams
{
    /// <summary>
    /// Client ou Fournisseur.
    /// </summary>
    public EditionComptesType TypeComptes { get; set; }

    /// <summary>
    /// A range counts only when both its start and its end are non-blank.
    /// </summary>
    public string CompteDebutClients { get; set; }
    public string CompteFinClients { get; set; }
    public string CompteDebutFournisseurs { get; set; }
    public string CompteFinFournisseurs { get; set; }

    /// <summary>
    /// Only the Regroupement choice keeps and requires RegroupementDebut and RegroupementFin.
    /// </summary>
    public BalanceAgeeChoixEdition ChoixEdition { get; set; }

    public string RegroupementDebut { get; set; }
    public string RegroupementFin { get; set; }

    public BalanceAgeeTypeEdition TypeEdition { get; set; }

    /// <summary>
    /// Délais/tranches (C1..C4).
    /// </summary>
    public int DelaiC1 { get; set; } = 30;
    /// <summary>
    /// Defaults give brackets of 30, 60, 90 and 120; Valider requires them non-negative and
    /// non-decreasing.
    /// </summary>
    public int DelaiC2 { get; set; } = 60;
    public int DelaiC3 { get; set; } = 90;
    public int DelaiC4 { get; set; } = 120;

    public bool GestionEcheance { get; set; }
    public bool TousReglements { get; set; }
    public bool InclureLettrageNP1 { get; set; }

    public bool SoldeProgressif { get; set; }
    public bool VentilationReglements { get; set; }
    public BalanceAgeeTypeVentilation TypeVentilation { get; set; }

    public bool GestionSoldeMini { get; set; }
    /// <summary>
    /// SoldeMini must be zero or more for Valider to pass.
    /// </summary>
    public decimal SoldeMini { get; set; }

    /// <summary>
    /// Titre de l'édition selon la catégorie et le choix d'édition.
    /// </summary>
    public string Titre()
    {
        // For example, a client range alone gives "Balance âgée des clients", while both ranges or
        // none give "Balance âgée des clients et fournisseurs".
        var cat = CategorieFiltre();
        var titre = "Balance âgée";
        if (cat == "Client") titre += " des clients";
        else if (cat == "Fournisseur") titre += " des fournisseurs";
        else titre += " des clients et fournisseurs";

        if (ChoixEdition == BalanceAgeeChoixEdition.Regroupement)
            titre += " par code regroupement";

        return titre;
    }

    /// <summary>
    /// Determine la categorie a partir des fourchettes de comptes renseignees.
    /// Retourne "Client", "Fournisseur" ou "" (mix ou aucune fourchette).
    /// </summary>
    public string CategorieFiltre()
    {
        var hasClient = !string.IsNullOrWhiteSpace(CompteDebutClients) && !string.IsNullOrWhiteSpace(CompteFinClients);
        var hasFourn = !string.IsNullOrWhiteSpace(CompteDebutFournisseurs) && !string.IsNullOrWhiteSpace(CompteFinFournisseurs);
        // Both ranges filled gives "" just as no range does.
        if (hasClient && !hasFourn) return "Client";
        if (!hasClient && hasFourn) return "Fournisseur";
        return "";
    }

    /// <summary>
    /// Suffixe pour le nom de fichier d'export (ex : BalanceAgeeClientsDetaillee).
    /// </summary>
    public string SuffixFichier()
    {
        var cat = CategorieFiltre();
        // Any TypeEdition other than Centralisee yields "Detaillee". A supplier range alone with
        // Centralisee gives BalanceAgeeFournisseursCentralisee, and both ranges give
        // BalanceAgeeDetaillee.
        var type = TypeEdition == BalanceAgeeTypeEdition.Centralisee ? "Centralisee" : "Detaillee";
        var pref = "BalanceAgee";
        if (cat == "Client") pref += "Clients";
        else if (cat == "Fournisseur") pref += "Fournisseurs";
        pref += type;
        return pref;
    }

    public override void Normaliser()
    {
        base.Normaliser();

        // Each range is trimmed first and then cleared in full if one end is blank, so later code
        // sees either both ends or neither.
        CompteDebutClients = TrimOrNull(CompteDebutClients);
        CompteFinClients = TrimOrNull(CompteFinClients);
        CompteDebutFournisseurs = TrimOrNull(CompteDebutFournisseurs);
        CompteFinFournisseurs = TrimOrNull(CompteFinFournisseurs);

        if (string.IsNullOrWhiteSpace(CompteDebutClients) || string.IsNullOrWhiteSpace(CompteFinClients))
        {
            CompteDebutClients = null;
            CompteFinClients = null;
        }
        if (string.IsNullOrWhiteSpace(CompteDebutFournisseurs) || string.IsNullOrWhiteSpace(CompteFinFournisseurs))
        {
            CompteDebutFournisseurs = null;
            CompteFinFournisseurs = null;
        }

        // Outside the Regroupement choice the grouping bounds are discarded, and the method
        // returns before trimming them.
        if (ChoixEdition != BalanceAgeeChoixEdition.Regroupement)
        {
            RegroupementDebut = null;
            RegroupementFin = null;
            return;
        }

        RegroupementDebut = TrimOrNull(RegroupementDebut);
        RegroupementFin = TrimOrNull(RegroupementFin);
    }

    public override void Valider()
    {
        base.Valider();

        // TypeComptes is checked on its own. TypeComptes Client with only a supplier range still
        // passes.
        if (TypeComptes != EditionComptesType.Client && TypeComptes != EditionComptesType.Fournisseur)
            throw new System.ArgumentException("Balance âgée : TypeComptes doit être Client ou Fournisseur.");

        var hasClient = !string.IsNullOrWhiteSpace(CompteDebutClients) && !string.IsNullOrWhiteSpace(CompteFinClients);
        var hasFourn  = !string.IsNullOrWhiteSpace(CompteDebutFournisseurs) && !string.IsNullOrWhiteSpace(CompteFinFournisseurs);
        if (!hasClient && !hasFourn)
            throw new System.ArgumentException("Balance âgée : renseigner une fourchette Clients ou Fournisseurs.");

        // The comparison is on text, ordinal and case-insensitive, not numeric. A start of "9" and
        // an end of "10" fails because "10" sorts before "9".
        if (hasClient && string.Compare(CompteFinClients, CompteDebutClients, System.StringComparison.OrdinalIgnoreCase) < 0)
            throw new System.ArgumentException("CompteFinClients doit être >= CompteDebutClients.");
        if (hasFourn && string.Compare(CompteFinFournisseurs, CompteDebutFournisseurs, System.StringComparison.OrdinalIgnoreCase) < 0)
            throw new System.ArgumentException("CompteFinFournisseurs doit être >= CompteDebutFournisseurs.");

        if (ChoixEdition == BalanceAgeeChoixEdition.Regroupement)
        {
            if (string.IsNullOrWhiteSpace(RegroupementDebut) || string.IsNullOrWhiteSpace(RegroupementFin))
                throw new System.ArgumentException("RegroupementDebut/Fin obligatoires si ChoixEdition=Regroupement.");

            if (string.Compare(RegroupementFin, RegroupementDebut, System.StringComparison.OrdinalIgnoreCase) < 0)
                throw new System.ArgumentException("RegroupementFin doit être >= RegroupementDebut.");
        }

        // Equal delays are allowed, so 30, 30, 60, 90 passes, while 30, 60, 45, 120 fails the
        // order check.
        if (DelaiC1 < 0 || DelaiC2 < 0 || DelaiC3 < 0 || DelaiC4 < 0)
            throw new System.ArgumentException("DelaiC1..DelaiC4 doivent être >= 0.");

        if (DelaiC1 > DelaiC2 || DelaiC2 > DelaiC3 || DelaiC3 > DelaiC4)
            throw new System.ArgumentException("DelaiC1..DelaiC4 doivent être croissants.");

        if (SoldeMini < 0)
            throw new System.ArgumentException("SoldeMini doit être >= 0.");
    }
}
