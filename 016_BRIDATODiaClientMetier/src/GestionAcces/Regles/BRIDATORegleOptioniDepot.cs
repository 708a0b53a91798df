using System.Collections.Generic;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Connexion.Enum;
using BRIDATO.DiaClient.Metier.GestionAcces.Enums;
using BRIDATO.DiaClient.Metier.GestionAcces.Interfaces;
using BRIDATO.DiaClient.Metier.GestionAcces.Modeles;
using BRIDATO.DiaClient.Metier.PlateformeAgreee;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.GestionAcces.Regles
{
    /// <inheritdoc />
    /// <summary>
    /// i-Dépôt : Dépenadnt à i-Facture, i-Acquisition ou i-Collecte.
    /// I-Dépot est lié au i-Facture dématérialisée. Si il y est possible d'avoir pas option.
    /// De plus une vérification doit être faite sur le statut des adhésions selon la plateforme agréée pour forcer
    /// l'adhésion à i-dépot.
    /// </summary>
    public sealed class BRIDATORegleOptioniDepot : BRIDATORegleOptionBase, IACDGestionAccesRegleOption
    {
        public BRIDATORegleOptioniDepot(BRIDATOGestionAccesOption option, ICollection<BRIDATOGestionAccesOption> options, ICollection<BRIDATOEnrAdresse_pdp> enrAdressesPdp) : base(option, options, enrAdressesPdp)
        {
        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption.VerifierDependances" />
        /// <summary>
        /// Applique la vérification des dépandances relatives à l'option i-Dépot.
        /// </summary>
        public override void VerifierDependances()
        {
            // Si il existe une demande d'adhésion en cours, l'option i-Dépor devient obligatoire.
            if (AdhesionPaEnCours)
            {
                // Recherche de l'option i-Dépot dans les options.	
                if (Option?.Active != true)
                {
                    // A pending membership with the platform makes i-Dépôt mandatory whatever the
                    // other options are.
                    throw new BRIDATOException($"L'accès {Option?.Nom ?? "i-Dépôt"} est requis si une adhésion à la plateforme agréée est en cours.");
                }
            }

            // Recherche de l'accès i-Facture
            var accesIFacture = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.FactureDematerialisee);

            // Recherche de l'accès i-Acquisition dans les options.	
            var accesIAcquisition = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.Acquisition);

            // Recherche de l'accès i-Collecte dans les options.	
            var accesICollecte = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.Collecte);

            // Absent options count as inactive. Any one active dependant is enough to require
            // i-Dépôt.
            var iFactureActive = accesIFacture != null && accesIFacture.Active;
            var iAcquisitionActive = accesIAcquisition != null && accesIAcquisition.Active;
            var iCollecteActive = accesICollecte != null && accesICollecte.Active;

            // L'accès i-Dépot est potentiellement obligatoire.
            if (iFactureActive || iAcquisitionActive || iCollecteActive)
            {
                // Si i-Dépot n'est pas actif.
                if (Option?.Active != true)
                {
                    // Levée de l'exception
                    throw new BRIDATOException($"Les accès {accesIFacture?.Nom ?? "i-Facture"}, {accesIAcquisition?.Nom ?? "i-Acquisition"} et/ou {accesICollecte?.Nom ?? "i-Collecte"} nécessitent l'activation de l'accès {Option?.Nom}");
                }
            }


        }

        public override void GenererMessages()
        {
            // Messages are added only for an active i-Dépôt.
            if (Option == null || !Option.Active)
            {
                return;
            }

            // Recherche de l'accès i-Facture
            var accesIFacture = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.FactureDematerialisee);

            // Recherche de l'accès i-Acquisition dans les options.	
            var accesIAcquisition = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.Acquisition);

            // Recherche de l'accès i-Collecte dans les options.	
            var accesICollecte = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.Collecte);

            var iFactureActive = accesIFacture != null && accesIFacture.Active;
            var iAcquisitionActive = accesIAcquisition != null && accesIAcquisition.Active;
            var iCollecteActive = accesICollecte != null && accesICollecte.Active;

            // No message when nothing requires i-Dépôt.
            if (!iFactureActive && !iAcquisitionActive && !iCollecteActive && !AdhesionPaEnCours)
            {
                return;
            }

            // The parameters are the i-Dépôt name followed only by the active dependants, then the
            // membership reason. Example: with i-Facture and i-Collecte active and no membership,
            // the list is [i-Dépôt, i-Facture, i-Collecte].
            var accesParametres = new List<string>
            {
                Option.Nom
            };

            if (iFactureActive)
            {
                accesParametres.Add(accesIFacture.Nom);
            }

            if (iAcquisitionActive)
            {
                accesParametres.Add(accesIAcquisition.Nom);
            }


            if (iCollecteActive)
            {
                accesParametres.Add(accesICollecte.Nom);
            }

            if (AdhesionPaEnCours)
            {
                // This literal is passed as a message parameter in place of an option name.
                accesParametres.Add("Activation de la plateforme agréée LVC");
            }

            Option.Messages.Add(BRIDATOEnumGestionAccesMessage.iDepotNonModifiable, accesParametres);
        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption" />
        /// <summary>
        /// Méthode permettant de vérifier si l'accès "i-Dépôt" est modifiable selon i-facture.
        /// </summary>
        public override void CalculerSiModifiable()
        {
            // A null option leaves nothing to lock.
            if (Option == null)
            {
                return;
            }

            // Recherche de l'accès i-Facture dans les options.	
            var accesIFacture = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.FactureDematerialisee);

            // Recherche de l'accès i-Acquisition dans les options.	
            var accesIAcquisition = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.Acquisition);

            // Recherche de l'accès i-Collecte dans les options.	
            var accesICollecte = RecupererAccesDepuisOption(BRIDATOEnumOptionWeb.Collecte);

            // L'accès i-Dépot est potentiellement obligatoire.
            var iFactureActive = accesIFacture != null && accesIFacture.Active;
            var iAcquisitionActive = accesIAcquisition != null && accesIAcquisition.Active;
            var iCollecteActive = accesICollecte != null && accesICollecte.Active;

            // i-Dépôt is locked only while it is active and something requires it. This never sets
            // true, so an earlier value is kept otherwise.
            if (iFactureActive || iAcquisitionActive || iCollecteActive || AdhesionPaEnCours)
            {
                // Si i-Dépot est actif
                if (Option?.Active ?? false)
                {
                    Option.Modifiable = false;
                }
            }
        }
    }
}
