/*
 * Manages per-address API keys: creating, looking up, refreshing and deleting them. Keys and
 * refresh keys are stored only as hashes, so every lookup by a key the caller supplies first
 * hashes it and matches it through a filter passed to the table class. The plain values exist only
 * in the record returned at creation. A validity period is turned into an expiry stored as a date
 * string, which is empty when the key never expires.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Connexion.Enums;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Linq;

namespace BRIDATO.DiaClient.Metier
{
    public class BRIDATOMetierCleApiDossier : BRIDATOMetierDia
    {
        public BRIDATOMetierCleApiDossier(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        {
        }

        public BRIDATOEnrAdresse_cle_api GenererClefAPI(BRIDATOEnrAdresse enrAdresse, string libelle, BRIDATOEnumValiditeCleApi validiteCleApi, BRIDATOEnumEditeur editeur)
        {
            // Both secrets are 32 random characters; they are hashed before saving, and the plain
            // strings are put back into the record after the save.
            string cle = BRIDATOChaine.genereChaineAlleatoire(32);
            string cleRafraichissement = BRIDATOChaine.genereChaineAlleatoire(32);
            var timestpCreation = DateTime.Now;
            var dateExpiration = CalculerDateFinValidite(timestpCreation, validiteCleApi);
            var enrCleApi = new BRIDATOEnrAdresse_cle_api()
            {
                sCle = BRIDATOCryptographie.GenererHash(cle),
                sLibelle = libelle,
                oAdresse = enrAdresse,
                timestpTimestp = timestpCreation,
                sCleRafraichissement = BRIDATOCryptographie.GenererHash(cleRafraichissement),
                iEditeur = (int)editeur,
                dhDateheureExpiration = dateExpiration.HasValue? BRIDATODate.DateTimeVersDateChaine(dateExpiration.Value) : string.Empty
            };
            // The save happens while the fields still hold hashes; the plain values set afterwards
            // change only the returned object, which is the caller's one chance to read them.
            new BRIDATOTableAdresse_cle_api(cnxDia).SauvegardeEnregistrement(enrCleApi);
            enrCleApi.sCle = cle;
            enrCleApi.sCleRafraichissement = cleRafraichissement;
            return enrCleApi;
        }
        public void SupprimerClefAPI(long idClefApi)
        {
            new BRIDATOTableAdresse_cle_api(cnxDia).SupprimerClefApi(idClefApi);
        }
        public void SupprimerClefAPI(string clefApi)
        {
            BRIDATOFiltreAdrCleApi filtre = new BRIDATOFiltreAdrCleApi()
            {
                ClefApi = BRIDATOCryptographie.GenererHash(clefApi)
            };
            // For a client connection the search is also limited to its current address, so a key
            // that belongs to another address is not found and the call throws.
            if (cnxDia.estUnClient)
                filtre.AdrId = cnxDia.adresseEnCours.idId;

            var enrCLeApi = RecupererClefsApi(filtre).FirstOrDefault();
            if (enrCLeApi == null)
                throw new BRIDATOException("Clef API est invalide");

            new BRIDATOTableAdresse_cle_api(cnxDia).SupprimerClefApi(enrCLeApi);
        }
        public BRIDATOEnrAdresse_cle_api RafraichirClefAPI(string clefRafraichissement)
        {
            BRIDATOFiltreAdrCleApi filtre = new BRIDATOFiltreAdrCleApi()
            {
                ClefApiRafraichissement = BRIDATOCryptographie.GenererHash(clefRafraichissement)
            };
            // The refresh key is matched by its hash alone, with no address filter.
            var enrCleRafraichissement = RecupererClefsApi(filtre).FirstOrDefault();
            if (enrCleRafraichissement == null)
                throw new BRIDATOException("Clef de rafraichissement invalide");

            return new BRIDATOTableAdresse_cle_api(cnxDia).RafraichirClefApi(enrCleRafraichissement);
        }
        public BRIDATOEnrAdresse_cle_api RafraichirClefAPI(BRIDATOEnrAdresse_cle_api enrAdrCleApi)
        {
            return new BRIDATOTableAdresse_cle_api(cnxDia).RafraichirClefApi(enrAdrCleApi);
        }

        public BRIDATOEnrAdresse_cle_api[] RecupererClefsApi(long idDossier)
        {
            return new BRIDATOTableAdresse_cle_api(cnxDia).RecupererClefsApi(idDossier);
        }
        public BRIDATOEnrAdresse_cle_api[] RecupererClefsApi(BRIDATOFiltreAdrCleApi filtre)
        {
            return new BRIDATOTableAdresse_cle_api(cnxDia).RecupererClefsApi(filtre);
        }

        public void ValiderClefApi(string clefApi)
        {
            if (!cnxDia.ValiderClefApiDossier(clefApi))
                throw new BRIDATOException("Erreur d'authentification, veuillez vous reconnecter.");
        }
        public BRIDATOEnrAdresse_cle_api GenererClefApiEditeur(BRIDATOEnumEditeur enumEditeur)
        {
            BRIDATOFiltreAdrCleApi filtre = new BRIDATOFiltreAdrCleApi()
            {
                Editeur = enumEditeur,
                AdrId = cnxDia.adresseEnCours.idId
            };
            // A key is created only when the current address has none for this editor; otherwise
            // null is returned and the existing key is left as it is. New editor keys last one
            // month and use the enum's description as their label.
            if (RecupererClefsApi(filtre).Length == 0)
                return GenererClefAPI(cnxDia.adresseEnCours, BRIDATOChaine.getEnumDescription(enumEditeur), BRIDATOEnumValiditeCleApi.UnMois, enumEditeur);

            return null;
        }
        public DateTime? CalculerDateFinValidite(DateTime dateDebut, BRIDATOEnumValiditeCleApi validiteCleApi) 
        {
            switch (validiteCleApi)
            {
                case BRIDATOEnumValiditeCleApi.UnMois:
                    // AddMonths keeps the day but clamps it to the month's end, so a key created
                    // on the 31st, when the next month has 30 days, expires on the 30th.
                    return dateDebut.AddMonths(1);
                case BRIDATOEnumValiditeCleApi.SixMois:
                    return dateDebut.AddMonths(6);
                case BRIDATOEnumValiditeCleApi.UnAn:
                    return dateDebut.AddMonths(12);
                // Infinie and any unlisted value give null, which GenererClefAPI stores as an
                // empty expiry string.
                case BRIDATOEnumValiditeCleApi.Infinie:
                default:
                    return null;
            }
        }
    }
}
