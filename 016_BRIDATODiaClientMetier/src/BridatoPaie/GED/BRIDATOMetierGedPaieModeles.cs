/*
 * Stores and finds payroll template documents in the GED, under a "Modèles" classification plan
 * placed below the payroll plan. Each document is tagged with three criteria: the template
 * identifier, a contract id and a payroll model value. Both public methods first call
 * ChargerLesPlansDeClassement, which lets the override below set the plan field. SauverModele
 * searches with the same three criteria as RecupererModele. It overwrites a matching document or,
 * when none is found, adds a new one.
 */
#region Using directives
using BRIDATO.DiaClient.Gestion;
using System.Collections.Generic;
using System.IO;
using System.Linq;
#endregion

namespace BRIDATO.DiaClient.Metier.BridatoPaie.GED;

/// <summary>
/// Classe permettant la gestion des modèles dans le GED Paie
/// </summary>
public sealed class BRIDATOMetierGedPaieModeles : BRIDATOMetierGedPaie
{
    #region Constantes  

    /// <summary>
    /// These keys serve as filter criteria in RecupererModele and as metadata keys in SauverModele,
    /// so a saved template can be found again only while both use the same keys.
    /// </summary>
    private const string CritereContrat = "CONTRAT";
    private const string CritereModele = "MODELE";
    private const string PaieModele = "PAIEMODELE";

    public const string ModeleSoldeToutCompte = "SOLDE_TOUT_COMPTE";
    public const string ModeleCertificatTvl = "CERTIFICAT_TVL";
    public const string ModeleCertificatTvlPrevoyance = "CERTIFICAT_TVL_PREV";
    public const string ModeleCertificatTvlMutuelle = "CERTIFICAT_TVL_MUT";
    public const string ModeleCertificatTvlSansPortabilite = "CERTIFICAT_TVL_SANS_PORT";
    public const string ModeleContratDureeInderTempsPartiel = "CONTRAT_CDI_TEMPS_PARTIEL";
    public const string ModeleContratDureeInderTempsPlein = "CONTRAT_CDI_TEMPS_PLEIN";
    public const string ModeleContratDureeDerTempsPlein = "CONTRAT_CDD_TEMPS_PLEIN";
    public const string ModeleContratDureeDerTempsPartiel = "CONTRAT_CDD_TEMPS_PARTIEL";
    public const string ModeleCourrierReprise = "COURRIER_REPRISE";
    public const string PaieModeleCabinet = "CABINET";
    public const string PaieModeleDossier = "DOSSIER";

    #endregion

    #region PlansClassement
    /// <summary>
    /// This stays null until SurChargerLesPlansDeClassement runs and is reset on release, which is
    /// why the methods load the plans before using it with the null-forgiving operator.
    /// </summary>
    private BRIDATOEnrArboged? pcBRIDATOPaieModeles;
    #endregion

    #region Constructeurs

    /// <summary>
    /// Constructeur
    /// </summary>
    /// <param name="cnxD">Connexion D depuis le client</param>
    public BRIDATOMetierGedPaieModeles(BRIDATOBddDiaClientCnx cnxD) : base(cnxD)
    {

    }

    #endregion

    #region Méthodes

    protected override void SurChargerLesPlansDeClassement()
    {
        base.SurChargerLesPlansDeClassement();
        // The base call must come first because the parent id used here is read from
        // pcBRIDATOPaie.
        pcBRIDATOPaieModeles = TrouverOuCreerPlanClassement(pcBRIDATOPaie!.idId, "Modèles");
    }

    protected override void LibererLesPlansDeClassement()
    {
        // This field is cleared before the base release runs, the reverse of the load order.
        pcBRIDATOPaieModeles = null;
        base.LibererLesPlansDeClassement();
    }

    public BRIDATOEnrDoc_arbo_adr? RecupererModele(long adrId, string IdentifiantModele, string ModelePaie, int idContrat = 0)
    {
        ChargerLesPlansDeClassement();

        // Calcul du filtre de recherche de document dans le GED
        var conditionModele = new BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere(CritereModele, new[] { IdentifiantModele });
        // With the default idContrat of 0, templates not tied to a contract are stored and
        // searched under the value "0".
        var conditionContrat = new BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere(CritereContrat, new[] { idContrat.ToString() });
        var conditionPaieModele = new BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere(PaieModele, new[] { ModelePaie });

        var documents = metierGed.recupereListeDocument(adrId, pcBRIDATOPaieModeles!, ObtenirFiltreParCriteres(conditionModele, conditionContrat, conditionPaieModele), false);
        // When several documents match, only the first one in the list is used, and null is
        // returned when none matches.
        return documents.FirstOrDefault();
    }

    public void SauverModele(long adrId, string identifiantModele, string fichier, string ModelePaie, int idContrat = 0)
    {
        ChargerLesPlansDeClassement();

        var enrDoc =  RecupererModele(adrId, identifiantModele, ModelePaie, idContrat);
        // A template is only added when no document with the same three criteria exists, so saving
        // twice overwrites the file instead of creating a duplicate.
        if (enrDoc != null)
            metierGed.SauvegarderDocument(enrDoc.idId, new FileInfo(fichier), true);
        else
            AjouterDocument(new FileInfo(fichier), new Dictionary<string, string>
            {
                { CritereModele, identifiantModele },
                { CritereContrat, idContrat.ToString() },
                { PaieModele, ModelePaie }
            }, adrId, pcBRIDATOPaieModeles!);
    }

    #endregion
}
