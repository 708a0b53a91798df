/*
 * Builds dashboard indicators for the portfolio of addresses held in _Adresses. Each indicator
 * method sends the ids of every address in _Adresses to an address or event table and wraps the
 * result in a representation (pie chart, histogram, progress value or counter) inside a
 * BRIDATOObjetIndicateur tagged with an indicator enum. The pie-chart methods turn raw counts into
 * percentages, each with its own denominator and rounding. Most queries go through cnxDia, and the
 * legal-form one goes through cnx. The two public supervisor methods fetch internal-management
 * indicators filtered as alerts or graphs and hand them to the portfolio methods that shape them
 * for the supervisor.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Hyperviseur.Enum;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Representation.Avancement;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Representation.Camembert;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Representation.Histogramme;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Seuil;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Seuil.Enum;
using BRIDATO.DiaClient.Metier.Hyperviseur.Superviseur.Enum;
using BRIDATO.DiaClient.Metier.Objet;
using BRIDATO.IPaie.Gestion;
using BRIDATO.PaieExpert.Gestion;
using BRIDATO.SQL;
using BRIDATO.Util;
using System.Collections.Generic;
using System.Linq;

using Array = System.Array;
using DateTime = System.DateTime;
using Encoding = System.Text.Encoding;
using Exception = System.Exception;
using String = System.String;
using Type = System.Type;

namespace BRIDATO.DiaClient.Metier.Hyperviseur
{
    public partial class BRIDATOMetierHyperviseur : BRIDATOMetierDia
    {
        #region Indicateurs

        #region Distribution

        /// <summary>
        /// Récupère les formes juridiques des adresses présents dans le portefeuille.
        /// Les formes juridiques comprennent la Personne Privée.
        /// </summary>
        /// <returns>Indicateur à représenter sous forme d'un camembert.</returns>
        public BRIDATOObjetIndicateur RecupererIndicateurRepartitionParFormeJuridique()
        {
            // The query returns a count of dossiers per legal-form label for the addresses in
            // _Adresses, and each label becomes one slice.
            Dictionary<string, int> donnees = new BRIDATOTableAdresse(cnx).RecupererRepartitionDossiersParFormeJuridique(_Adresses.Keys.ToArray());
            BRIDATOObjetIndicateur indicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RepartitionParFormeJuridique);
            List<BRIDATOObjetCamembertCategorie> categories = new List<BRIDATOObjetCamembertCategorie>();

            #region Obtention du nombre d'adresses total
            // The sum of all counts is the denominator for every slice. If the dictionary is
            // empty, the loop below never runs and the chart has no categories.
            int total = donnees.Sum(T => T.Value);
            #endregion

            #region Traitement
            foreach (KeyValuePair<string, int> kpv in donnees)
            {
                BRIDATOObjetCamembertCategorie categorie = new BRIDATOObjetCamembertCategorie();
                categorie.Libelle = kpv.Key;
                // This is integer arithmetic, so multiplying before dividing keeps the result in
                // whole percent and drops the remainder. For example, 7 of 30 dossiers gives 700 /
                // 30 = 23, so the slices can add up to less than 100.
                categorie.Valeur = 100 * kpv.Value / total;
                categories.Add(categorie);
            }
            #endregion
            #region Définition de la représentation
            // The unit is Pourcentage because Valeur already holds the computed percentage rather
            // than a count. The legend is turned off.
            indicateur.Representation = new BRIDATOObjetCamembert() { Unite = BRIDATOEnumUnite.Pourcentage, Categories = categories, Libelle = "Proportion de dossiers par forme juridique", Legende = false };
            #endregion
            return indicateur;
        }

        /// <summary>
        /// Récupère le nombre de dossiers par département.
        /// </summary>
        /// <returns>Indicateur à représenter sous forme d'un camembert.</returns>
        private BRIDATOObjetIndicateur RecupererIndicateurRepartitionDepartement()
        {
            Dictionary<string, int> donnees = new BRIDATOTableAdresse(cnxDia).RecupererNombreDossierParDepartement(_Adresses.Keys.ToArray());
            BRIDATOObjetCamembert camembert = new BRIDATOObjetCamembert() { Unite = BRIDATOEnumUnite.Numerique, Categories = new List<BRIDATOObjetCamembertCategorie>(), Libelle = "Nombre de dossiers par département" };
            foreach (string alias in donnees.Keys)
            {
                // Valeur keeps the raw count. Pourcentage is relative to the number of addresses
                // in _Adresses, not to the sum of the returned counts. The decimal cast avoids
                // integer division: 3 dossiers out of 12 addresses gives 3 / 12 * 100 = 25.
                BRIDATOObjetCamembertCategorie categorie = new BRIDATOObjetCamembertCategorie() { Libelle = "Département " + alias, Valeur = donnees[alias], Pourcentage = ((decimal)donnees[alias] / _Adresses.Count()) * 100 };
                camembert.Categories.Add(categorie);
            }
            return new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RepartitionDepartement) { Representation = camembert };
        }

        /// <summary>
        /// Récupère le nombre de dossiers par activités situées sur le même plan (section) que la section du dossier superviseur.
        /// </summary>
        /// <returns>Indicateur à représenter sous forme d'un camembert.</returns>
        private BRIDATOObjetIndicateur RecupererIndicateurRepartitionActivite()
        {
            BRIDATOTableAdresse table = new BRIDATOTableAdresse(cnxDia);
            // A newly constructed section object supplies the SectionNaf value that the query uses
            // to restrict activities to one section.
            BRIDATOObjetSectionNaf nafSuperviseur = new BRIDATOObjetSectionNaf();
            Dictionary<string, int> donnees = table.RecupererNombreDossierParActivite(_Adresses.Keys.ToArray(), nafSuperviseur.SectionNaf);
            BRIDATOObjetCamembert camembert = new BRIDATOObjetCamembert() { Unite = BRIDATOEnumUnite.Numerique, Categories = new List<BRIDATOObjetCamembertCategorie>(), Libelle = "Nombre de dossiers par activité" };
            foreach (string naf in donnees.Keys)
            {
                // As in the department chart, the percentage is taken against the total number of
                // addresses in the portfolio, with a decimal cast to keep fractions. The NAF key
                // is used directly as the label.
                BRIDATOObjetCamembertCategorie categorie = new BRIDATOObjetCamembertCategorie() { Libelle = naf, Valeur = donnees[naf], Pourcentage = ((decimal)donnees[naf] / _Adresses.Count()) * 100 };
                camembert.Categories.Add(categorie);
            }
            return new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RepartitionActivite) { Representation = camembert };
        }
        #endregion

        #region Mouvements clients

        /// <summary>
        /// Récupère les entrées et sorties de dossiers.
        /// </summary>
        /// <param name="periode">Période évaluée.</param>
        /// <returns>Indicateur à représenter sour forme d'un histogramme/barres.</returns>
        private BRIDATOObjetIndicateur RecupererIndicateurMouvementsClients(BRIDATOEnumPeriode periode = BRIDATOEnumPeriode.Annee)
        {
            // The period enum is passed to the query as its integer value. Item1 is shown as the
            // entries bar and Item2 as the exits bar.
            System.Tuple<int, int> donnees = new BRIDATOTableAdresse(cnxDia).RecupererNombreDossierEntreesSortis(_Adresses.Keys.ToArray(), (int)periode);
            BRIDATOObjetIndicateur indicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.MouvementsClients);
            // Each bar carries a single value, and the histogram has one category whose text is
            // the description of the chosen period. Colours are given as hex strings without a
            // leading sign.
            indicateur.Representation = new BRIDATOObjetHistogramme() { Libelle = "Nombre de dossiers entrés / sortis", Barres = new List<BRIDATOObjetHistogrammeBarre>() { new BRIDATOObjetHistogrammeBarre() { Libelle = "Entrés", Valeurs = new double[] { donnees.Item1 }, Couleur = "48c088" }, new BRIDATOObjetHistogrammeBarre() { Libelle = "Sortis", Valeurs = new double[] { donnees.Item2 }, Couleur = "f5434e" } }, Categories = new string[] { BRIDATOChaine.getEnumDescription(periode) }, Legende = true };
            return indicateur;
        }
        #endregion

        #region Evenements
        #region Avancement

        /// <summary>
        /// Récupère l'avancement sur les évènements en cours. Valeur en pourcentage avec libellé.
        /// </summary>
        private BRIDATOObjetIndicateur RecupererIndicateurAvancementEvenements(BRIDATOEnumPeriode periode = BRIDATOEnumPeriode.Annee, long qualificationN1 = 0)
        {
            // The query returns a single decimal that is shown directly as the progress
            // percentage. qualificationN1 defaults to 0 and is passed through unchanged.
            decimal donnees = new BRIDATOTableEvenement(cnxDia).RecupererPourcentageAvancementEvenements(_Adresses.Keys.ToArray(), (int)periode, qualificationN1);
            return new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.EvenementsAvancement) { Representation = new BRIDATOObjetAvancement { Pourcentage = donnees, Libelle = "Évènements traités" } };
        }
        #endregion

        #region Répartition

        /// <summary>
        /// Récupère les évènements en cours par typologie. Rajout d'une possibilité de filtrer par état.
        /// </summary>
        private BRIDATOObjetIndicateur RecupererIndicateurRepartitionEvenements(BRIDATOEnumPeriode periode = BRIDATOEnumPeriode.Annee, BRIDATOEnumTypeEvenementEtat? etat = null)
        {
            Dictionary<string, int> donnees = new BRIDATOTableEvenement(cnxDia).RecupererNombreEvenementParQualificationN1(_Adresses.Keys.ToArray(), (int)periode, etat);
            // The total is used both to decide whether any chart is produced and as the
            // denominator for each slice's percentage.
            int total = donnees.Sum(T => T.Value);

            BRIDATOObjetCamembert camembert = new BRIDATOObjetCamembert() { Libelle = "Répartition des évènements par type"
                                                                  , Unite = BRIDATOEnumUnite.Numerique
                                                                  , Categories = new List<BRIDATOObjetCamembertCategorie>() };

            // With no events at all, no categories are built, which also avoids dividing by zero.
            if (total > 0)
            {
                foreach (string alias in donnees.Keys)
                {
                    // Percentages here are relative to the number of events, so they add up to 100
                    // apart from rounding. For example, 5 of 20 events gives 25.
                    camembert.Categories.Add(new BRIDATOObjetCamembertCategorie() { Libelle = alias, Valeur = donnees[alias], Pourcentage = ((decimal)donnees[alias] / total) * 100 });
                }
            }
            // When the total is zero, Representation is null instead of an empty chart, so callers
            // must handle a missing representation.
            return new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.EvenementsRepartition) { Representation = total > 0 ? camembert : null };
        }
        #endregion Répartition

        #region Non réglés


        /// <summary>
        /// Retourne les évènements non réglés dans leur échéance, à savoir : les évènements dont l'état est soit avertissement soit critique.
        /// </summary>
        private BRIDATOObjetIndicateur RecupererIndicateurEvenementNonRegles()
        {
            //Récupération des constantes d'états.
            BRIDATOObjetSeuilDetails seuilDetailsAvertissement = ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.EvenementStatut);

            // The result maps each address id to a count per event state. The second argument, 5,
            // is passed to the query as it stands.
            Dictionary<long, Dictionary<BRIDATOEnumTypeEvenementEtat, int>> donnees = new BRIDATOTableEvenement(cnxDia).RecupererEvenementNonReglesVusParDossier(_Adresses.Keys.ToArray(), 5);

            // The counter value adds the Avertissement and Critique counts over all addresses. The
            // dictionary indexer requires every inner dictionary to contain both of these states
            // as keys, otherwise reading it throws.
            BRIDATOObjetIndicateur indicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.EvenementsNonRegles)
            {
                IndicateursAdresses = new List<BRIDATOObjetIndicateurAdresse>(),
                Representation = new BRIDATOObjetCompteur()
                {
                    Icone = "fa-light fa-calendar-circle-exclamation",
                    Valeur = donnees.Values.Sum(T => T[BRIDATOEnumTypeEvenementEtat.Avertissement]) + donnees.Values.Sum(T => T[BRIDATOEnumTypeEvenementEtat.Critique])
                }
            };

            // This cast is valid because Representation was just set to a BRIDATOObjetCompteur in
            // the initializer above. The reference is kept so the label can be set after the loop.
            BRIDATOObjetCompteur compteur = (BRIDATOObjetCompteur)indicateur.Representation;

            foreach (long idAdresse in donnees.Keys)
            {
                BRIDATOObjetIndicateurAdresse indicateurAdresse = new BRIDATOObjetIndicateurAdresse() { IdAdresse = idAdresse, Libelle = new List<string>() };

                // The two states to read for each address come from the event-status threshold
                // configuration, converted from its warning and critical values, rather than from
                // the enum constants used for the counter total.
                BRIDATOEnumTypeEvenementEtat etatAvertissement = (BRIDATOEnumTypeEvenementEtat)seuilDetailsAvertissement.Avertissement.Value;
                BRIDATOEnumTypeEvenementEtat etatCritique = (BRIDATOEnumTypeEvenementEtat)seuilDetailsAvertissement.Critique.Value;

                // Both configured states must be present as keys in the inner dictionary for this
                // address.
                int avertissementNb = donnees[idAdresse][etatAvertissement];
                int critiqueNb = donnees[idAdresse][etatCritique];

                //2 couleurs donc il faut évaluer les valeurs de chaque état et déterminer l'état de l'indicateur
                if (avertissementNb > 0)
                {
                    // The warning branch runs first, so when an address has both kinds of event,
                    // the critical branch below overwrites Etat. The result is Critique, with both
                    // labels kept in the list.
                    indicateurAdresse.Etat = BRIDATOEnumIndicateurAlerte.Avertissement;
                    string pluriel = avertissementNb > 1 ? "s" : String.Empty;
                    // The label starts with a space, pluralises "évènement" when the count is
                    // above 1, and appends the lower-cased terminology for EVEETAT_2 in its plural
                    // form when needed. For example, a count of 2 gives " 2 évènements " followed
                    // by that term.
                    indicateurAdresse.Libelle.Add(string.Format(" {0} évènement{1} {2}", avertissementNb, pluriel, cnxDia.RecupererTerminologie("EVEETAT_2", avertissementNb > 1).ToLower()));
                }
                if (critiqueNb > 0)
                {
                    // Critique takes precedence over Avertissement because it is assigned last.
                    indicateurAdresse.Etat = BRIDATOEnumIndicateurAlerte.Critique;
                    string pluriel = critiqueNb > 1 ? "s" : String.Empty;
                    // This uses the same label format as the warning branch, with the EVEETAT_1
                    // terminology.
                    indicateurAdresse.Libelle.Add(string.Format(" {0} évènement{1} {2}", critiqueNb, pluriel, cnxDia.RecupererTerminologie("EVEETAT_1", critiqueNb > 1).ToLower()));
                }
                // Every address returned by the query gets an entry, even when both counts are
                // zero. In that case Etat is never assigned here and Libelle stays empty.
                indicateur.IndicateursAdresses.Add(indicateurAdresse);
            }
            // The counter label is set through the reference kept above and combines both state
            // terms in their plural, lower-cased forms.
            compteur.Libelle = "Évènements " + cnxDia.RecupererTerminologie("EVEETAT_1", true).ToLower() + " ou " + cnxDia.RecupererTerminologie("EVEETAT_2", true).ToLower();

            return indicateur;
        }


        #endregion Non réglés
        #endregion Evenements

        #endregion Indicateurs

        #region Méthodes Utilitaires

        /// <summary>
        /// Converts counts into percentages of their sum, using double division: 1 out of 3 gives
        /// about 33.33. When the sum is zero, including for an empty dictionary, it returns null
        /// instead of a dictionary.
        /// </summary>
        private Dictionary<string, double> TransformerEnPourcentage(Dictionary<string, int> donnees)
        {
            //Calcul du total
            long total = donnees.Sum(T => T.Value);
            if (total == 0)
            {
                return null;
            }
            else
            {
                // Keys are kept as they are, and only the values are replaced by their share of
                // the total times 100.
                return donnees.ToDictionary(T => T.Key, T => (((double)T.Value) / total * 100));
            }
        }
        #endregion

        #region Superviseur

        /// <summary>
        /// Méthode permettant de récupérer tous les indicateurs d'alerte.
        /// </summary>
        public Dictionary<BRIDATOEnumIndicateurAlerte, List<BRIDATOObjetAdresseSuperviseur>> RecupererIndicateursAlertesSuperviseurGestionInterne()
        {
            // Only indicators filtered as alerts are gathered, then grouped by alert level into
            // lists of supervisor addresses.
            List<BRIDATOObjetIndicateur> indicateurs = RecupererIndicateursGestionInterne(BRIDATOEnumTypeFiltrageIndicateurs.Alerte);
            return RecupererPortefeuilleIndicateursAlertesSuperviseur(indicateurs);
        }


        public List<BRIDATOObjetGraphiqueSuperviseur> RecupererIndicateursGraphiquesSuperviseurGestionInterne()
        {
            // This is the same flow as the alert method, but with the graph filter, and the result
            // is a list of supervisor chart objects.
            List<BRIDATOObjetIndicateur> indicateurs = RecupererIndicateursGestionInterne(BRIDATOEnumTypeFiltrageIndicateurs.Graphique);
            return RecupererPortefeuilleIndicateursGraphiquesSuperviseur(indicateurs);
        }
        #endregion
    }
}
