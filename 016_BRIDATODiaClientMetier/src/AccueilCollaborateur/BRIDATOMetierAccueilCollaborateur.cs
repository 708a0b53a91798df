/*
 * Keeps a collaborator's current portfolio of address records and turns it into display objects. A
 * filter or a saved list replaces the cached address set in _Adresses and clears the exercise
 * cache, which AdresseIdExercices reloads for the new keys on its next read. Conversion then adds
 * favourites and the current exercise period, so a filter must run first or conversion returns an
 * empty list. Threshold settings are built once from defaults plus a JSON override stored in web
 * parameters, and saving writes that JSON back. Production tiles come from security, option and
 * parameter checks.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Connexion;
using BRIDATO.DiaClient.Gestion.Connexion.Enum;
using BRIDATO.DiaClient.Gestion.Parametres;
using BRIDATO.DiaClient.Gestion.Securite;
using BRIDATO.DiaClient.Gestion.Tuiles.Enum;
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Objet;
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Objet.Seuil;
using BRIDATO.DiaClient.Metier.Collaborateur;
using BRIDATO.DiaClient.Metier.UtileDia;
using BRIDATO.DiaClient.Metier.UtileDia.MesFichiers;
using BRIDATO.Util;
using Newtonsoft.Json;

#endregion

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur
{
    public class BRIDATOMetierAccueilCollaborateur : BRIDATOMetierDia
    {
        #region Membres

        /// <summary>
        /// Address records keyed by idId; null until a filter runs, which the conversion treats as
        /// an empty portfolio.
        /// </summary>
        private Dictionary<long, BRIDATOEnrAdresse> _Adresses = null;
        private BRIDATOMetierDossier _metierDossier = null;
        /// <summary>
        /// Current exercise per address id; null means it must be reloaded from the current
        /// _Adresses keys.
        /// </summary>
        private Dictionary<long, BRIDATOEnrExercice> _adresseIdExercices = null;
        /// <summary>
        /// Built once by ConfigurationSeuils and never reset here, so a later save does not change
        /// what this instance returns.
        /// </summary>
        private BRIDATOObjetSeuils _configurationSeuils = null;
        #endregion

        #region Constructeur

        public BRIDATOMetierAccueilCollaborateur(BRIDATOBddDiaClientCnx cnx) : base(cnx) { }
        #endregion


        #region Propriétés
        /// <summary>
        /// Created on first read with this connection and reused by FiltrerPortefeuille and the
        /// exercise lookup.
        /// </summary>
        private BRIDATOMetierDossier MetierDossier
        {
            get
            {
                if (_metierDossier == null)
                    _metierDossier = new BRIDATOMetierDossier(this.cnxDia);

                return _metierDossier;
            }
        }
        /// <summary>
        /// Loaded on first read after each filter that replaces the address set; _Adresses
        /// must be set before the first read.
        /// </summary>
        private Dictionary<long, BRIDATOEnrExercice> AdresseIdExercices
        {
            get
            {
                if (_adresseIdExercices == null)
                    _adresseIdExercices = MetierDossier.RecupererExercicesCourantParDossier(_Adresses.Keys.ToArray()); ;

                return _adresseIdExercices;
            }
        }
        /// <summary>
        /// Starts from the default thresholds, then overlays whatever the HYPERVISEUR/SEUILS memo
        /// parameter holds as JSON; with an empty or missing value the defaults stand alone. The
        /// result is cached for the life of this instance.
        /// </summary>
        public BRIDATOObjetSeuils ConfigurationSeuils
        {
            get
            {
                if (_configurationSeuils == null)
                {
                    var configSeuil = new BRIDATOObjetSeuils();
                    configSeuil.InitialiserSeuilsParDefaut();

                    string mParams = ((BRIDATOCacheParametres)cnxDia.parametresWeb).getParamMemo("HYPERVISEUR", "SEUILS", "", "");
                    if (!string.IsNullOrEmpty(mParams))
                    {
                        //Deserialisation
                        var objetSeuilSurcharges = JsonConvert.DeserializeObject<BRIDATOObjetSeuils>(mParams);
                        configSeuil.AffecterSeuilsSurcharges(objetSeuilSurcharges);

                    }
                    _configurationSeuils = configSeuil;
                }

                return _configurationSeuils;

            }
        }
        #endregion

            #region Publique

            /// <summary>
            /// Returns only the saved lists of the COMPOSANT_FK_COLLAB kind for the current
            /// collaborator; with no current collaborator the null-conditional passes a null code.
            /// </summary>
            public BRIDATOEnrListe[] RecupererMesListes()
        {
            var mTable = new BRIDATOTableListe(cnxDia);
            var mAllowed = new BRIDATOEnumListesComposant[]
            {
                BRIDATOEnumListesComposant.COMPOSANT_FK_COLLAB
            };

            return mTable.RecupererListes(cnxDia.collabEnCours?.sCode, mAllowed);
        }

        /// <summary>
        /// Replaces the cached address set; an empty result empties it, and the caller gets an
        /// empty list.
        /// </summary>
        public List<BRIDATOEnrAdresse> FiltrerPortefeuille(BRIDATODossierFiltre filtre)
        {
            var mEnrAdresses = MetierDossier.getDossiers(filtre).ToList();
            if (mEnrAdresses == null || mEnrAdresses.Any() == false)
            {
                // The exercise cache is left alone here; with no addresses the conversion never
                // reads it.
                this._Adresses = new Dictionary<long, BRIDATOEnrAdresse>();
                return new List<BRIDATOEnrAdresse>();
            }

            // ToDictionary throws on two records with the same idId, which leaves the previous
            // address set in place.
            this._Adresses = mEnrAdresses.ToDictionary(T => T.idId, T => T);
            // Clearing the exercise cache makes the next AdresseIdExercices read reload exercises
            // for the new keys instead of the previous portfolio's.
            this._adresseIdExercices = null;

            return mEnrAdresses;
        }

        /// <summary>
        /// Same rule as FiltrerPortefeuille, but the source is a saved list; the set is emptied
        /// when the list is empty.
        /// </summary>
        public List<BRIDATOEnrAdresse> FiltrerPortefeuilleSurListe(long idListe)
        {
            var metierDossier = new BRIDATOMetierDossier(this.cnxDia);
            var mEnrAdresses = metierDossier.RecupererDossiersDepuisListe(idListe);
            if (mEnrAdresses == null || mEnrAdresses.Any() == false)
            {
                this._Adresses = new Dictionary<long, BRIDATOEnrAdresse>();
                return new List<BRIDATOEnrAdresse>() ;
            }

            // Same duplicate-id exception and cache reset as FiltrerPortefeuille.
            this._Adresses = mEnrAdresses.ToDictionary(T => T.idId, T => T);
            this._adresseIdExercices = null;

            return mEnrAdresses.ToList(); 
        }

        /// <summary>
        /// Builds one display object per cached address, in dictionary order; before any filter it
        /// still fetches favourites and then returns an empty list.
        /// </summary>
        public List<BRIDATOObjetAdresse> ConvertirBRIDATOEnrAdresseEnBRIDATOObjetAdresse()
        {
            var objetsAdresses = new List<BRIDATOObjetAdresse>();
            var mListeFavoris = new BRIDATOTableCollab_favoris_adresses(cnxDia)
                .RecupererDossiersFavorisDuCollaborateur(cnxDia.collabEnCours.sCode)
                .Select(T => T.idAdr);

            if (_Adresses != null)
            {
                foreach (var enrDossier in _Adresses.Values)
                {
                    // Favori tests the id against the collaborator's favourite address ids;
                    // ArretActivite is true for any positive iArretActivite.
                    var o = new BRIDATOObjetAdresse()
                    {
                        IdAdresse = enrDossier.idId,
                        AdresseIdFacturation = enrDossier.idFact,
                        Code = enrDossier.sCode,
                        Siret = enrDossier.sSiret,
                        NumeroTVA = enrDossier.sNumtva,
                        ChorusPro = enrDossier.bChorus,
                        Libelle = enrDossier.getLibelle(),
                        Sorti = enrDossier.isSorti(),
                        DossierProductionCompta = enrDossier.sDosscpta,
                        Adresse1 = enrDossier.sAdr1,
                        Ville = enrDossier.sVille,
                        CodePostal = enrDossier.sPostalCode,
                        Favori = mListeFavoris.Any(T => T == enrDossier.idId),
                        AccesDistant = enrDossier.bAccdistant,
                        RegimeTVA = enrDossier.sTvaReg,
                        ArretActivite = enrDossier.iArretActivite > 0
                    };

                    // The exit date is parsed only for exited records; otherwise DateSortie keeps
                    // its default.
                    if (o.Sorti)
                        o.DateSortie = BRIDATODate.DateChaineVersDateTime(enrDossier.dDateSortie, BRIDATODate.Format.DateISO);

                    if (!String.IsNullOrEmpty(enrDossier.dDateValiditeweb))
                        o.DateValiditeWeb = BRIDATODate.DateChaineVersDateTimeNullable(enrDossier.dDateValiditeweb, BRIDATODate.Format.DateISO);

                    // The first read in the loop loads exercises for every cached key in one call;
                    // later iterations reuse that dictionary.
                    if (this.AdresseIdExercices != null)
                    {
                        // An address with no current exercise gets no Exercice text.
                        var enrExercice = AdresseIdExercices.ContainsKey(enrDossier.idId) ? AdresseIdExercices[enrDossier.idId] : null;
                        if (enrExercice != null)
                        {
                            var dateDeb = BRIDATODate.DateChaineVersDateTime(enrExercice.dDateDeb, BRIDATODate.Format.DateISO);
                            var dateFin = BRIDATODate.DateChaineVersDateTime(enrExercice.dDateFin, BRIDATODate.Format.DateISO);

                            // Shown as start and end in dd/MM/yyyy joined by " - ".
                            o.Exercice = $"{dateDeb:dd/MM/yyyy} - {dateFin:dd/MM/yyyy}";
                        }
                    }

                    objetsAdresses.Add(o);
                }
            }

            return objetsAdresses;
        }

        /// <summary>
        /// Tiles are added in a fixed order: COMPTA, RCA, PPT_BORD, PAIE, CONVENTION,
        /// MA_LETTRE_EMPLOYEUR, SYNTHESE; each security check adds its tile only when isSecurise
        /// returns false for that function.
        /// </summary>
        public List<BRIDATOObjetTuileProduction> RecupererTuilesProduction(BRIDATOEnrAdresse enrAdresse)
        {
            var listOfTuiles = new List<BRIDATOEnumTuileProduction>();

            if (!cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.PROD_COMPTA) && !string.IsNullOrEmpty(enrAdresse.sDosscpta))
            {
                listOfTuiles.Add(BRIDATOEnumTuileProduction.COMPTA);
                // RCA is reachable only when COMPTA was added, and further needs the company's
                // production software to be SOFT_SPCEGID_BRIDATO, the collaborator parameter
                // RCASUITE (false by default) and PROD_RCA not secured.
                if (enrAdresse.oSociete.iProdcpta == (Int32)BRIDATOEnumEditSoft.SOFT_SPCEGID_BRIDATO &&
                    cnxDia.parametres.getParamCollabBool("DIVERS", "RCASUITE", "", false) &&
                    !cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.PROD_RCA)) 
                    listOfTuiles.Add(BRIDATOEnumTuileProduction.RCA);
            }

            // Short-circuit evaluation skips the pay-link lookup when PPT_BORD is secured; the
            // tile needs a non-null link for this address.
            if (!cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.PPT_BORD)
                && new BRIDATOMetierPptBord(this.cnxDia).RecupererLiaisonBRIDATOPaie(enrAdresse.idId) != null)
                listOfTuiles.Add(BRIDATOEnumTuileProduction.PPT_BORD);

            if (!cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.PROD_PAIE) && !string.IsNullOrEmpty(enrAdresse.sDosspaie))
                listOfTuiles.Add(BRIDATOEnumTuileProduction.PAIE);

            // CONVENTION depends on the option alone, with no security check.
            if (this.cnxDia.isOptionDisponible(BRIDATOEnumOption.CONVENTION))
                listOfTuiles.Add(BRIDATOEnumTuileProduction.CONVENTION);

            if (
                this.cnxDia.isOptionDisponible(BRIDATOEnumOption.MA_LETTRE_EMPLOYEUR) &&
                !this.cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteBtn.MA_LETTRE_EMPLOYEUR)
            )
                listOfTuiles.Add(BRIDATOEnumTuileProduction.MA_LETTRE_EMPLOYEUR);

            if (this.cnxDia.isOptionDisponible(BRIDATOEnumOption.DENUMERATION_TUILE))
                listOfTuiles.Add(BRIDATOEnumTuileProduction.SYNTHESE);

            var objetTuilesProduction = new List<BRIDATOObjetTuileProduction>();
            // Each enum value becomes a tile object tied to this connection.
            foreach (var tuileP in listOfTuiles)
                objetTuilesProduction.Add(new BRIDATOObjetTuileProduction(tuileP, this.cnxDia));

            return objetTuilesProduction;

        }

        /// <summary>
        /// Overwrites the HYPERVISEUR/SEUILS memo with the whole object as JSON, the same key
        /// ConfigurationSeuils reads; the cached configuration on this instance is not refreshed.
        /// </summary>
        public void SauvegarderParametrageSeuils(BRIDATOObjetSeuils seuils)
        {
            var objetSeuilJson = JsonConvert.SerializeObject(seuils);
            ((BRIDATOCacheParametres)this.cnxDia.parametresWeb).setParamMemo("HYPERVISEUR", "SEUILS", objetSeuilJson);
        }
        #endregion


    }
}
