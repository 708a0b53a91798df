/*
 * Builds dashboard alerts for accounting supervision, keyed by dossier id. RecupererSuiviProdEDI
 * lays out a four-month grid of EDI progress for each dossier. It fills the grid from progress
 * records whose production ids belong to the EDI families, then reduces each module and month to
 * one indicator state. RecupererRevision gathers four revision indicator sources keyed by the same
 * ids and joins their alerts per dossier. Both entry points return empty dictionaries for a null
 * or empty dossier map, before any table is queried.
 */
#region Initialisation des using

using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Attribut;
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum;
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Objet.Alerte;
using BRIDATO.DiaClient.Metier.Avancement.Enum;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Avancement_production;
using BRIDATO.DiaClient.Gestion.Avancement_production.Objets;

#endregion

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur
{
    public partial class BRIDATOMetierSuperviseurComptabilite : BRIDATOMetierDia
    {
        #region Methodes

        #region Status production (EDI)
        /// <summary>
        /// Returns, per dossier, one alert per EDI module with one column per month, together with
        /// the month-by-month grid of progress records. The optional date replaces DateTime.Now as
        /// the anchor of the window.
        /// </summary>
        public (Dictionary<long, List<BRIDATOObjetAlerte>>, Dictionary<long, EDIAvancementParDossierViewModel[]>) RecupererSuiviProdEDI(
            Dictionary<long, (DateTime dateDebut, DateTime dateFin)> listeDossiers, DateTime? date = null)
        {
            #region Variables
            DateTime dateNow = date ?? DateTime.Now;
            var listeAlertes = new Dictionary<long, List<BRIDATOObjetAlerte>>();
            // The window is the month before the anchor and the two months after the anchor's own
            // month. For example, an anchor in mid-March gives February, March, April and May.
            // AddMonths clamps the day, for example the 31st becomes the 30th or the 28th, which
            // does no harm because only the year and month are read afterwards.
            var periode = Enumerable.Range(0, 4).Select(month => dateNow.AddMonths(month - 1)).OrderBy(date => date).ToList();
            // Maps (year, month) to its slot 0–3 in periode, so March in the example maps to 1.
            // Keying on the year as well keeps a December–January window correct.
            var periodeIndex = periode.Select((date, index) => new { date, index }).ToDictionary(x => (x.date.Year, x.date.Month), x => x.index);
            // Each dossier gets four empty view models, one per window month, so every month has a
            // slot even when it has no record. A null dossier map yields an empty grid.
            var indexSuiviProdEDI = listeDossiers?.Keys.ToDictionary(x => x, x => periode.Select(month => new EDIAvancementParDossierViewModel()
            {
                CompteId = x,
                Periode = month
            }).ToArray()) ?? new Dictionary<long, EDIAvancementParDossierViewModel[]>();
            var niveauAlerteSuiviProd = new Dictionary<BRIDATOSuiviEDI, Dictionary<string, NiveauAlerte>>
            {
                {BRIDATOSuiviEDI.TVA, new Dictionary<string, NiveauAlerte>()},
                {BRIDATOSuiviEDI.Paiement, new Dictionary<string, NiveauAlerte>()},
                {BRIDATOSuiviEDI.Part, new Dictionary<string, NiveauAlerte>()},
                {BRIDATOSuiviEDI.TDFC, new Dictionary<string, NiveauAlerte>()}
            };
            #endregion

            if (listeDossiers == null || !listeDossiers.Any())
                return (listeAlertes, indexSuiviProdEDI);

            #region Traitements
            // Maps each production id to its (code, label) for the EDI family codes. These ids
            // filter the query below and later give each record its family code.
            var indexProdIdCode = TableAvcproduction.RecupererAVCProdId(_arrayCodeFamilleSuiviProdEDI);

            var filtreProdId = indexProdIdCode.Keys.Select(prodId => (long)prodId).ToArray();
            
            // With no matching production id there is nothing to query, so each dossier gets an
            // empty alert list and the empty grid is still returned.
            if (filtreProdId.Count() == 0)
                return (indexSuiviProdEDI.ToDictionary(x => x.Key, x => new List<BRIDATOObjetAlerte>()), indexSuiviProdEDI);
            
            // Records outside the window or for dossiers that were not requested are dropped here,
            // so the dictionary indexers below always find their key.
            var listeAvancement = TableAvcProductionAdr.RecupererAvancementEDI(listeDossiers.Keys.ToArray(), filtreProdId).Where(x => x != null && periodeIndex.ContainsKey((x.DatePrevue.Year, x.DatePrevue.Month)) && indexSuiviProdEDI.ContainsKey(x.CodeDossier)).ToList();

            foreach (var avc in listeAvancement)
            {
                // The slot lookup cannot fail because the query filter kept only months of the
                // window. Records whose production id has no code stay out of the grid.
                var periodeIndexCompte = periodeIndex[(avc.DatePrevue.Year, avc.DatePrevue.Month)];
                if (indexProdIdCode.TryGetValue(avc.ProdId, out var valeur))
                {
                    var (code, libelle) = valeur;
                    indexSuiviProdEDI[avc.CodeDossier][periodeIndexCompte].Avancements.Add(new EDIAvancementViewModel(code, libelle, avc));
                }
            }

            foreach (var index in indexSuiviProdEDI)
            {
                // Month names in the current culture, one per window slot. Four consecutive months
                // never share a name, so these are exactly the four columns, in window order.
                var periodesTriee = index.Value.Select(x => x.Periode.ToString("MMMM", CultureInfo.CurrentCulture)).Distinct().ToList();
                // Every module starts with one default NiveauAlerte per month, so a module and
                // month with no usable record still shows as a column with its default state.
                var modulesAlerte = new Dictionary<BRIDATOSuiviEDI, Dictionary<string, NiveauAlerte>>
                {
                    {BRIDATOSuiviEDI.TVA, periodesTriee.ToDictionary(x => x, x => new NiveauAlerte())},
                    {BRIDATOSuiviEDI.Paiement, periodesTriee.ToDictionary(x => x, x => new NiveauAlerte())},
                    {BRIDATOSuiviEDI.Part, periodesTriee.ToDictionary(x => x, x => new NiveauAlerte())},
                    {BRIDATOSuiviEDI.TDFC, periodesTriee.ToDictionary(x => x, x => new NiveauAlerte())},
                };

                listeAlertes[index.Key] = new List<BRIDATOObjetAlerte>();
                // A dossier with no record skips the loop and keeps all default states.
                if (listeAvancement.Any(x => x.CodeDossier == index.Key))
                {
                    foreach (var avancementParDossier in index.Value)
                    {
                        foreach (var avancement in avancementParDossier.Avancements)
                        {
                            var periodeAvancement = avancement.avc.DatePrevue.ToString("MMMM", CultureInfo.CurrentCulture);
                            // Families whose code, once '-' becomes '_', is not a
                            // BRIDATOCodeFamilleEnum name are skipped, so they leave that
                            // module's month at its default NiveauAlerte.
                            if(!System.Enum.TryParse(indexProdIdCode[avancement.avc.ProdId].Item1.Replace('-', '_'), out BRIDATOCodeFamilleEnum codeFamille))
                                continue;
                            
                            // The module is chosen from the normalised family code. A module
                            // outside the four set up above is ignored.
                            var suiviEDI = RecupererEnumSuiviEDI(indexProdIdCode[avancement.avc.ProdId].Item1.Replace('-', '_'));
                            if (!modulesAlerte.ContainsKey(suiviEDI))
                                continue;
                            var indicateurCode = RecupererCodeIndicteur(codeFamille);
                            
                            // Adds the month if a record's month name is missing from the columns,
                            // so the assignments below do not throw.
                            if(!modulesAlerte[suiviEDI].ContainsKey(periodeAvancement))
                                modulesAlerte[suiviEDI].Add(periodeAvancement, new NiveauAlerte());
                                    
                            // A realised record with Statut 1 is Valide, 0 or 2 is Avertissement,
                            // and 3 or any other value is Critique. An unrealised record is Aucun.
                            // Several records for the same module and month overwrite each other,
                            // so the last one in grid order decides the state.
                            if (avancement.avc.DateRealisation != null)
                            {
                                switch (avancement.avc.Statut)
                                {
                                    case 0:
                                        modulesAlerte[suiviEDI][periodeAvancement].Etat =
                                            BRIDATOEnumIndicateurEtat.Avertissement;
                                        break;
                                    case 1:
                                        modulesAlerte[suiviEDI][periodeAvancement].Etat = BRIDATOEnumIndicateurEtat.Valide;
                                        break;
                                    case 2:
                                        modulesAlerte[suiviEDI][periodeAvancement].Etat =
                                            BRIDATOEnumIndicateurEtat.Avertissement;
                                        break;
                                    case 3:
                                        modulesAlerte[suiviEDI][periodeAvancement].Etat = BRIDATOEnumIndicateurEtat.Critique;
                                        break;
                                    default:
                                        modulesAlerte[suiviEDI][periodeAvancement].Etat = BRIDATOEnumIndicateurEtat.Critique;
                                        break;
                                }
                            }
                            else
                            {
                                modulesAlerte[suiviEDI][periodeAvancement].Etat = BRIDATOEnumIndicateurEtat.Aucun;
                            }
                        }
                    }
                }
                // Replaces the empty list with one alert per module, titled with the module name.
                // Column names and sub-indicator states are both read from the same month
                // dictionary, so each state lines up with its month.
                listeAlertes[index.Key] = modulesAlerte.Select(x => new BRIDATOObjetAlerte()
                {
                    Titre = x.Key.ToString(),
                    Production = BRIDATOEnumProductionModule.Comptabilite,
                    TypeResume = BRIDATOEnumTypeResume.IndicateurSimple,
                    Indicateurs = new List<BRIDATOObjetIndicateur>()
                    {
                        new BRIDATOObjetIndicateur()
                        {
                            NomsColonnes = (x.Value.Select(periode => periode.Key).ToList()),
                            SousIndicateurs = x.Value.Select(niveauAlerte => new BRIDATOObjetSousIndicateur()
                            {
                                Etat = niveauAlerte.Value.Etat,
                                Description = "",
                                Total = null
                            }).ToList()
                        }
                    }
                }).ToList();
            }
            #endregion

            return (listeAlertes, indexSuiviProdEDI);
        }
        #endregion

        #region RecupererRevision
        /// <summary>
        /// Joins the revision indicator sources into one alert list per dossier, in source order:
        /// suspense points, pending accounts, revision guide, then revision. The second value is
        /// the account details from the pending-accounts source.
        /// </summary>
        public (Dictionary<long, List<BRIDATOObjetAlerte>>, Dictionary<long, BRIDATOCompteDetails>) RecupererRevision(
    Dictionary<long, (DateTime dateDebut, DateTime dateFin)> listeDossiers)
        {
            var listeAlertes = new Dictionary<long, List<BRIDATOObjetAlerte>>();

            if (listeDossiers == null || !listeDossiers.Any())
                return (listeAlertes, new Dictionary<long, BRIDATOCompteDetails>());

            var filtreAdrId = listeDossiers.Keys.ToArray();
            // Called on its own because its result also carries account details, which are
            // returned as the second value.
            var alerteNombreCompteEnAttente = RecupererNombreCompteEnAttente(filtreAdrId);

            // The last entry calls the overload that takes the id array; it does not call this
            // method again.
            var modulesAlerte = new[]
            {
        RecupererNombreCompteSuspens(filtreAdrId),
        alerteNombreCompteEnAttente.Item1,
        RecupererNombreGuideRevision(filtreAdrId),
        RecupererRevision(filtreAdrId)
    };

            foreach (var module in modulesAlerte)
            {
                // A source that returns null is skipped instead of breaking the merge.
                if (module == null) continue;

                foreach (var alerte in module)
                {
                    // Creates the list the first time a dossier id appears, and later sources
                    // append to it, so a dossier's alerts keep source order. A dossier absent from
                    // every source gets no entry.
                    if (!listeAlertes.TryGetValue(alerte.Key, out var lstAlerte))
                    {
                        listeAlertes[alerte.Key] = new List<BRIDATOObjetAlerte>();
                    }

                    listeAlertes[alerte.Key].AddRange(alerte.Value);
                }
            }

            return (listeAlertes, alerteNombreCompteEnAttente.Item2);
        }

        #region Points à traiter
        /// <summary>
        /// For every requested address id, builds one alert with a single sub-indicator that holds
        /// that address's count of suspense accounts.
        /// </summary>
        private Dictionary<long, List<BRIDATOObjetAlerte>> RecupererNombreCompteSuspens(long[] adresseId)
        {
            var attribut = BRIDATOAttributIndicateur.RecupererAttribut(BRIDATOEnumIndicateur.PointsEnSuspens);
            var productionId = TableAvcproduction.RecupererAVCProdId(BRIDATOUtilsEnum.ObtenirNom(BRIDATOCodeProduitEnum.NB_COMPTE_SUSP));
            // The counts are keyed by address id, and ids missing from the result are handled
            // below.
            var nbCompteSus = TableAvcProductionAdr.RecupererNombreCompteSuspens(adresseId, productionId);

            // The ids come from the keys of the caller's dictionary, so ToDictionary never meets a
            // duplicate key.
            return adresseId.Select(x =>
            {
                // A missing id leaves valeurIndicateur at its default, so it is not above zero and
                // is reported as Valide.
                nbCompteSus.TryGetValue(x, out var valeurIndicateur);
                return new KeyValuePair<long, List<BRIDATOObjetAlerte>>(x, new List<BRIDATOObjetAlerte>(){
                    new()
                    {
                        Titre = attribut.Titre,
                        Icone = "" ,
                        Production = attribut.Production,
                        TypeResume = BRIDATOEnumTypeResume.IndicateurSimple,
                        Indicateurs = new List<BRIDATOObjetIndicateur>()
                        {
                            new()
                            {
                                NomsColonnes = new List<string>() { attribut.ToString() },
                                SousIndicateurs = new List<BRIDATOObjetSousIndicateur>()
                                {
                                    new()
                                    {
                                        // Any positive count is Critique and anything else is
                                        // Valide. For example, 3 suspense accounts gives Critique,
                                        // with Nombre and Total both set to 3.
                                        Identifiant = BRIDATOEnumIdentifiantSousIndicateur.PointsSuspens,
                                        Nombre = valeurIndicateur,
                                        Description = "",
                                        Etat = valeurIndicateur > 0 ? BRIDATOEnumIndicateurEtat.Critique : BRIDATOEnumIndicateurEtat.Valide,
                                        Module = BRIDATOEnumProductionModule.Revision,
                                        Total = valeurIndicateur
                                    }
                                }
                            }
                        }
                    }
                });
            }).ToDictionary(x => x.Key, x => x.Value);
        }
        #endregion

        #endregion

        #endregion
    }
}
