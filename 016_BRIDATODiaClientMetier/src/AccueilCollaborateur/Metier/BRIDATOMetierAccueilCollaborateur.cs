/*
 * Keeps the client portfolio a collaborator has filtered and turns it into display rows. Either
 * filter method, by criteria or by saved list, replaces the shared _Adresses map keyed by address
 * id and drops the cached fiscal years. The conversion then reads that map and, through the lazily
 * created MetierDossier, loads the current fiscal years of all its ids in one call on first use.
 * RecupererMesListes returns the saved lists whose ids FiltrerPortefeuilleSurListe takes.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur.Metier
{
    public class BRIDATOMetierAccueilCollaborateur : BRIDATOMetierDia
    {
        private Dictionary<long, BRIDATOEnrAdresse> _Adresses;
        private BRIDATOMetierDossier _metierDossier;
        private Dictionary<long, BRIDATOEnrExercice> _adresseIdExercices;

        /// <summary>
        /// Created on first read and then reused by every later fiscal-year lookup.
        /// </summary>
        private BRIDATOMetierDossier MetierDossier
        {
            get
            {
                if (_metierDossier == null)
                {
                    _metierDossier = new BRIDATOMetierDossier(cnxDia);
                }
                return _metierDossier;
            }
        }

        /// <summary>
        /// The current fiscal years are loaded once per filtered client set, when first read; a new
        /// filter reloads them.
        /// </summary>
        private Dictionary<long, BRIDATOEnrExercice> AdresseIdExercices
        {
            get
            {
                if (_adresseIdExercices == null)
                {
                    // Queries with the ids in _Adresses at first read, e.g. keys 5 and 8 give one
                    // call for both; a later filter must null the cache to get fresh years.
                    _adresseIdExercices = MetierDossier.RecupererExercicesCourantParDossier(_Adresses.Keys.ToArray());
                }
                return _adresseIdExercices;
            }
        }

        public BRIDATOMetierAccueilCollaborateur(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        {
        }

        public BRIDATOEnrListe[] RecupererMesListes()
        {
            BRIDATOTableListe tableListe = new BRIDATOTableListe(cnxDia);
            BRIDATOEnumListesComposant[] composants = new BRIDATOEnumListesComposant[]
            {
                BRIDATOEnumListesComposant._LST_CP_CONTACT_ADRESSE,
            };

            // Each component's lists for the current collaborator's code are flattened into one
            // array; with no current collaborator the code passed is null.
            return composants.SelectMany(T => tableListe.recupListes(cnxDia.collabEnCours?.sCode, T)).ToArray();
        }

        public List<BRIDATOEnrAdresse> FiltrerPortefeuille(BRIDATODossierFiltre filtre)
        {
            BRIDATOMetierDossier metierDossier = new BRIDATOMetierDossier(cnxDia);
            var dossiers = metierDossier.getDossiers(filtre).ToList();

            // An empty result returns null and empties _Adresses.
            if (dossiers == null || !dossiers.Any())
            {
                _Adresses = new Dictionary<long, BRIDATOEnrAdresse>();
                return null;
            }

            // Two dossiers with the same idId make ToDictionary throw before the assignment, so
            // the previous map stays in place.
            _Adresses = dossiers.ToDictionary(T => T.idId, T => T);
            // Reset so the next conversion reloads fiscal years for the new ids instead of reusing
            // those of the previous filter.
            _adresseIdExercices = null;

            return dossiers;
        }

        public List<BRIDATOEnrAdresse> FiltrerPortefeuilleSurListe(long idListe)
        {
            BRIDATOMetierDossier metierDossier = new BRIDATOMetierDossier(cnxDia);
            BRIDATOEnrAdresse[] dossiers = metierDossier.RecupererDossiersDepuisListe(idListe);

            if (dossiers == null || !dossiers.Any())
            {
                // Same contract as FiltrerPortefeuille: a null return with an empty map, so a
                // later conversion yields an empty list.
                _Adresses = new Dictionary<long, BRIDATOEnrAdresse>();
                return null;
            }

            _Adresses = dossiers.ToDictionary(T => T.idId, T => T);
            _adresseIdExercices = null;

            return dossiers.ToList();
        }

        /// <summary>
        /// Must follow a filter call; otherwise _Adresses is null and the loop throws.
        /// </summary>
        public List<BRIDATOObjetAdresse> ConvertirBRIDATOEnrAdresseEnBRIDATOObjetAdresse()
        {
            List<BRIDATOObjetAdresse> dossiers = new List<BRIDATOObjetAdresse>();

            // Rows come out in dictionary enumeration order, which need not match the order the
            // filter returned.
            foreach (BRIDATOEnrAdresse dossier in _Adresses.Values)
            {
                BRIDATOObjetAdresse nouveauDossier = new BRIDATOObjetAdresse();

                nouveauDossier.IdAdresse = dossier.idId;
                nouveauDossier.Code = dossier.sCode;
                nouveauDossier.Libelle = dossier.getLibelle();
                nouveauDossier.Sorti = dossier.isSorti();

                #region Traitement spécifique

                // Only these three ids get Favori set; every other row keeps its default.
                if (nouveauDossier.IdAdresse == 1 || nouveauDossier.IdAdresse == 320 || nouveauDossier.IdAdresse == 326)
                {
                    nouveauDossier.Favori = true;
                }

                #endregion Traitement spécifique

                #region Exercice

                if (AdresseIdExercices != null)
                {
                    // A dossier with no current fiscal year leaves Exercice unset.
                    BRIDATOEnrExercice exerciceEnCours = AdresseIdExercices.ContainsKey(dossier.idId) ? AdresseIdExercices[dossier.idId] : null;
                    if (exerciceEnCours != null)
                    {
                        DateTime debut = BRIDATODate.DateChaineVersDateTime(exerciceEnCours.dDateDeb, BRIDATODate.Format.YYYYMMDD);
                        DateTime fin = BRIDATODate.DateChaineVersDateTime(exerciceEnCours.dDateFin, BRIDATODate.Format.YYYYMMDD);
                        // Stored dates are YYYYMMDD strings: "20240101" and "20241231" give
                        // "01/01/2024 - 31/12/2024", with '/' printed as the current culture's
                        // date separator.
                        nouveauDossier.Exercice = $"{debut:dd/MM/yyyy} - {fin:dd/MM/yyyy}";
                    }
                }

                #endregion Exercice

                dossiers.Add(nouveauDossier);
            }

            return dossiers;
        }
    }
}
