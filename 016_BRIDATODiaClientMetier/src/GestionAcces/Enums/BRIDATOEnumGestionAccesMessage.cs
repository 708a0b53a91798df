/*
 * Values are implicit, 0 to 15, so appending new members at the end is the only way to keep
 * existing numbers unchanged.
 */
namespace BRIDATO.DiaClient.Metier.GestionAcces.Enums;

/// <summary>
/// Identifiants stables des messages metier utilises par la gestion des acces.
/// </summary>
public enum BRIDATOEnumGestionAccesMessage
{
    /// <summary>
    /// First member and value 0, so an uninitialised message reads as unknown.
    /// </summary>
    Inconnu,
    iDepotNonModifiable,
    iDossierObligatoire,
    ComptabiliteRequiseImmobilisationsEtBridatoBanque,
    ComptabiliteImmobilisationsInclus,
    iSalarieNecessiteAccesPaie,
    iSalarieNecessiteAccesPaieMono,
    QontoNecessiteDirigeant,
    MegInformationsAccesAutorises,
    MegAccesViaPortailMegNonActif,
    BridatoPaieInclutiSalarie,
    BridatoPaieNonModifiable,
    iPaieNonModifiable,
    iAcquisitionDossierComptabiliteObligatoire,
    iFactureInscriptionPaActive,
    TsFacturePremiumDisponibleProchainement
}
