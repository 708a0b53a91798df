/*
 * Loads firm records, keeps only those the connected user may see, checks a date against a firm's
 * accounting period, and reads firm BLOBs. On first use, BRIDATOTableSociete builds a
 * BRIDATOTableCollab_soc that holds the allowed firm codes for the connection mode.
 * getlistesocieteautorisé and getSociéte filter the full firm list through that object.
 * Intervalle_Date_Autorisé reads a month count from the DIVERS parameters and reports any
 * out-of-range date by throwing rather than by returning false. The other methods select firms by
 * code or by accounting file, and copy or compare stored BLOBs.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using BRIDATO.SQL;

using BRIDATO.Util;

using BRIDATO.DiaClient.Gestion.Parametres;

namespace BRIDATO.DiaClient.Gestion
{
       /// <summary>
       /// Holds the list of firm codes one user may see, either read from the collaborator rows or
       /// built code by code, and answers whether a given firm is in it.
       /// </summary>
       internal class BRIDATOTableCollab_soc : BRIDATOTable<BRIDATOEnrCollab_soc>,IACDSecuriteSociete
        {

       
            /// <summary>
            /// Null until initialiseSecurite or ajoutesociete sets it; an empty list means no
            /// restriction.
            /// </summary>
            public List<string> societe;





            public void initialiseSecurite(BRIDATOEnrCollab collab)
            {
                // Selects every row whose COL_CODE equals the collaborator code in upper case, so
                // one collaborator yields one entry per linked firm.
                SQLSelectEnregistrements("COL_CODE=" + outilSQL.Quote(collab.sCode.ToUpper()), "", "");
                societe = enregistrements.Select(T => T.sSoc).ToList();

            }



            /// <summary>
            /// retourne si la societe est autorise dans le contexte
            /// </summary>
            /// <param name="socCode"></param>
            /// <returns></returns>
            public bool societeautorisée(string socCode)
            {
                // A collaborator with no linked rows is allowed every firm, not none.
                if (societe.Count == 0)
                {
                    return true;
                }
                else
                {
                    // Only the argument is upper-cased here, so entries must already be upper case
                    // to match.
                    return societe.Contains(socCode.ToUpper());
                }
                    
            }

            public void ajoutesociete(string socCode)
            {
                if (societe == null)
                {
                    societe = new List<string>();
                }
                societe.Add(socCode.ToUpper());
                // Rebuilding through Distinct keeps each code once, so adding the same firm from
                // several addresses leaves a single entry.
                societe = societe.Distinct().ToList();

            }


        



        /// <summary>
        /// A call with a single argument binds here rather than to the internal overload, because
        /// C# prefers the candidate that needs no default value filled in.
        /// </summary>
        public BRIDATOTableCollab_soc(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableCollab_soc(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }



    protected override System.Type getTypeEnregistrement() { return typeof(BRIDATOEnrCollab_soc); }


    }



    internal class BRIDATOTableSociete : BRIDATOTable<BRIDATOEnrSociete> , IACDTableFusionnable
    {
        /// <summary>
        /// Carries in error which check rejected the date, so callers can tell a bad stored date
        /// (_Type_1) from a date out of range (_Type_2 to _Type_4).
        /// </summary>
        public class BRIDATOCabinetIntervalleDateNonValideException: BRIDATOException
        {
            public BRIDATOEnumCabinetTypeErreurIntervalleDate error;
            public BRIDATOCabinetIntervalleDateNonValideException(string psMessage, BRIDATOEnumCabinetTypeErreurIntervalleDate error) : base(psMessage)
            {
                this.error = error;
            }
        }


        /// <summary>
        /// Built once per table instance and then reused; it stays null for an administrator, which
        /// disables filtering.
        /// </summary>
        IACDSecuriteSociete socSecurite;

        private void chargeSecuriteUtilisateurEnCours()
        {
            // After a successful build the check skips the work; modes the switch does not handle
            // leave the field null and retry on every call.
            if (socSecurite == null)
            {
                IACDConnexionDia cnxdia = (IACDConnexionDia)cnx;
                BRIDATOTableCollab_soc axSec = new BRIDATOTableCollab_soc(cnx);
                // -- affectation
                switch (cnxdia.Mode)
                {
                    // Administrators leave socSecurite null, so getlistesocieteautorisé returns
                    // every firm.
                    case BRIDATOEnumTypeConnexion.Administrateur:
                        break;
                    case BRIDATOEnumTypeConnexion.Collaborateur:
                        axSec.initialiseSecurite(cnxdia.collabEnCours);
                        socSecurite = axSec;
                        break;
                    case BRIDATOEnumTypeConnexion.Client:
                    case BRIDATOEnumTypeConnexion.Utilisateur:
                        // recherche des societes de l'utilisateur

                        // bouchon ==> lit par les adresses
                        BRIDATOTableAdresse axAdr = new BRIDATOTableAdresse(cnx);

                        // Select is used only for its side effect, and ToArray forces the lambda
                        // to run over every address record.
                        axAdr.enregistrements.Select(T =>
                        {
                            if (T.oSociete != null)
                            {
                                  axSec.ajoutesociete(T.oSociete.sCode);
                            }
                            return T;
                        }).ToArray();
                        // The firm of the current address, when it has one, is added even if no
                        // address points to it.
                        if (cnxdia.adresseEnCours.oSociete != null)
                        {
                            axSec.ajoutesociete(cnxdia.adresseEnCours.oSociete.sCode);
                        }
                  
                      socSecurite = axSec;
                        break;
                }
            }
        }

        /// <summary>
        /// recupere la liste des societes d'une connexion + fitre les societes autorisé
        /// </summary>
        /// <returns></returns>
        public BRIDATOEnrSociete[] getlistesocieteautorisé()
        {
            // Must run before the select so the filter below sees the current user's list.
            chargeSecuriteUtilisateurEnCours();

            // Lit la liste en cache
            base.SQLSelectEnregistrements("", "", "");
            // With no security object, the unfiltered record array from the select is returned as
            // is.
            if (socSecurite == null)
            { return this.enregistrements; }
          
            List<BRIDATOEnrSociete> lstSoc = new List<BRIDATOEnrSociete>();
            foreach (BRIDATOEnrSociete enr in base.enregistrements)
            {
                // Each firm code passes through societeautorisée, so an empty allowed list keeps
                // every firm.
                if (socSecurite.societeautorisée(enr.sCode))
                {
                    lstSoc.Add(enr);
                }
            }
            return lstSoc.ToArray();
        }


        /// <summary>
        /// Returns true or throws BRIDATOCabinetIntervalleDateNonValideException, so callers must
        /// catch rather than test the result. The error field tells which check failed.
        /// </summary>
        public bool Intervalle_Date_Autorisé(BRIDATOEnumCabinetType type, BRIDATOEnrSociete cabinet, DateTime Date, bool bcomptaAux = true)
        {
            string outParam;

            //lecture du parametre INTERVALLE_DATE_ECHEANCE
            BRIDATOParametres axPar = new BRIDATOParametres(cnx);
            // The three due-date types read INTERVALLE_DATE_ECHEANCE, and every other type reads
            // INTERVALLE_DATE.
            switch (type)
            {
                case BRIDATOEnumCabinetType._Type_Facture_echeance:
                case BRIDATOEnumCabinetType._Type_Ecriture_echeance:
                case BRIDATOEnumCabinetType._Type_Bordereau_echeance:
                    outParam = axPar.getParam("DIVERS", "INTERVALLE_DATE_ECHEANCE");
                    break;
                default:
                    outParam = axPar.getParam("DIVERS", "INTERVALLE_DATE");
                    break;
            }

            bool IntervalleDate = false;
            int nbMois = 0;
            try
            {
                // A missing, non-numeric or out-of-short-range value lands in the catch, which
                // sets IntervalleDate and skips both exercise checks below; the compta aux check
                // still runs.
                nbMois = short.Parse(outParam);
            }
            catch
            {
                IntervalleDate = true;
            }

            //controle que la date est supérieure  à date comtpabilisé sur compta aux
            if (!string.IsNullOrEmpty(cabinet.dDateValidcomptaaux) & bcomptaAux)
            {
                try
                {
                    DateTime dtvaliderCompteTiers = BRIDATODate.DateChaineVersDateTime(cabinet.dDateValidcomptaaux, BRIDATODate.Format.yyyyMMdd);

                    TimeSpan ecart = Date - dtvaliderCompteTiers;
                    // A date equal to the validation date also fails, because the difference is
                    // then zero ticks; the date must be strictly later.
                    if (ecart.Ticks <= 0)
                    {
                        throw new BRIDATOCabinetIntervalleDateNonValideException("La gestion interne a été validée pour cette date " + dtvaliderCompteTiers.ToShortDateString() + ", du cabinet : " + cabinet.sNom + ".", BRIDATOEnumCabinetTypeErreurIntervalleDate._Type_4);
                    }
                }
                catch (BRIDATOCabinetIntervalleDateNonValideException)
                {
                    throw;
                }
                catch
                {
                    // Any other failure, such as a stored date that cannot be parsed, is reported
                    // as _Type_1.
                    throw new BRIDATOCabinetIntervalleDateNonValideException("La date de validité de la Compta Aux n'est pas valide.", BRIDATOEnumCabinetTypeErreurIntervalleDate._Type_1);
                }
            }

            //Verifie que la date n'est pas inférieure de nbMois au début de l'exercide
            if (!string.IsNullOrEmpty(cabinet.dDateDebutexo) && !IntervalleDate)
            {
                try
                {
                    DateTime dtDebutExo = BRIDATODate.DateChaineVersDateTime(cabinet.dDateDebutexo, BRIDATODate.Format.yyyyMMdd);
                    // The lower bound moves back nbMois months from the start of the exercise;
                    // with nbMois 3, a start on the first of month M allows dates from the first
                    // of month M-3. A negative value moves the bound forward instead.
                    dtDebutExo = dtDebutExo.AddMonths(-nbMois);
                    TimeSpan ecart = Date - dtDebutExo;
                    // The difference counts ticks, so a date exactly on the bound passes and
                    // anything earlier fails.
                    if (ecart.Ticks < 0)
                    {
                        throw new BRIDATOCabinetIntervalleDateNonValideException("La date saisie est inférieure à l'intervalle autorisé par rapport à la date de début de l'exercice " + dtDebutExo.ToShortDateString() + ", du cabinet : " + cabinet.sNom + ".", BRIDATOEnumCabinetTypeErreurIntervalleDate._Type_2);
                    }
                }
                catch (BRIDATOCabinetIntervalleDateNonValideException)
                {
                    throw;
                }
                catch
                {
                    throw new BRIDATOCabinetIntervalleDateNonValideException("La date minimum n'est pas valide.", BRIDATOEnumCabinetTypeErreurIntervalleDate._Type_1);
                }
            }
            //Verifie que la date n'est pas supérieure de nbMois au fin de l'exercide
            if (!string.IsNullOrEmpty(cabinet.dDateFinexo) && !IntervalleDate)
            {
                try
                {
                    DateTime dtFinExo = BRIDATODate.DateChaineVersDateTime(cabinet.dDateFinexo, BRIDATODate.Format.yyyyMMdd);
                    // With nbMois 0 or less, the exact end date is the bound; with a positive
                    // value, the bound is rounded to a month end.
                    if (nbMois > 0)
                    {
                        // These steps reach the last day of the month nbMois after the end month:
                        // an end on day 15 of month M with nbMois 2 gives day 15 of M+1, then the
                        // first of M+1, then the first of M+3, then the last day of M+2.
                        dtFinExo = dtFinExo.AddMonths(1);
                        dtFinExo = new DateTime(dtFinExo.Year, dtFinExo.Month, 1);
                        dtFinExo = dtFinExo.AddMonths(nbMois);
                        dtFinExo = dtFinExo.AddDays(-1);
                    }
                    TimeSpan ecart = Date - dtFinExo;
                    // The bound is midnight of its day, so a Date on that day with a time of day
                    // after midnight counts as later and fails.
                    if ((ecart).Ticks > 0)
                    {
                        throw new BRIDATOCabinetIntervalleDateNonValideException("La date saisie est supérieure à l'intervalle autorisé par rapport à la date de fin de l'exercice " + dtFinExo.ToShortDateString() + ", du cabinet : " + cabinet.sNom + ".", BRIDATOEnumCabinetTypeErreurIntervalleDate._Type_3);
                    }
                }
                catch (BRIDATOCabinetIntervalleDateNonValideException)
                {
                    throw;
                }
                catch
                {
                    throw new BRIDATOCabinetIntervalleDateNonValideException("La date maximum n'est pas valide.", BRIDATOEnumCabinetTypeErreurIntervalleDate._Type_1);
                }
            }


            // Reached only when every enabled check passed.
            return true;
        }


        /// <summary>
        /// recupère l'enr sicété a parir du code
        /// </summary>
        /// <param name="sSocCode"></param>
        /// <returns></returns>
        public BRIDATOEnrSociete getSociéte(string sSocCode)
        {
            // Matches the exact case of sSocCode and searches only the allowed firms, so a firm
            // the user may not see comes back null, as does an unknown code.
            return this.getlistesocieteautorisé().Where(T => T.sCode == sSocCode).FirstOrDefault();

        }




        /// <summary>
        /// Vrai si le fichier a le même contenu (MD5) que le BLOB de la société.
        /// </summary>
        internal bool ComparerLogoMD5(BRIDATOEnrSociete societe, System.IO.FileInfo fichier, string snomrubrique)
        {
            // A missing file or a missing BLOB both count as different contents.
            if (!fichier.Exists) return false;
            byte[] blob = base.getBlob(societe.sCode, snomrubrique);
            if (blob == null) return false;
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
                return md5.ComputeHash(blob).SequenceEqual(md5.ComputeHash(System.IO.File.ReadAllBytes(fichier.FullName)));
        }

        /// <summary>
        /// lise le BLOB a partir du nom de rubrique et retourne  le résultat dans un fichier
        /// </summary>
        /// <param name="snomrubrique"></param>
        /// <param name="fichierResultat"></param>
        /// <returns></returns>
        public bool getBlob(BRIDATOEnr societe,string snomrubrique, System.IO.FileInfo fichierResultat, bool decryptedezip = false)
        {
            // The cast means societe must be a BRIDATOEnrSociete, otherwise an
            // InvalidCastException is raised.
            if (decryptedezip)
            {
                // The firm code is passed unquoted as the record key: getBlob quotes a string key itself.
                if (base.getBlobToFileDecrypDezip(((BRIDATOEnrSociete)societe).sCode, snomrubrique, fichierResultat))
                {
                    // FileInfo caches Exists, so Refresh is needed before checking that the base
                    // call really wrote the file.
                    fichierResultat.Refresh();
                    return fichierResultat.Exists;
                }
            }
            else
            {
                if (base.getBlobToFile(((BRIDATOEnrSociete)societe).sCode, snomrubrique, fichierResultat))
                    {
                    fichierResultat.Refresh();
                    return fichierResultat.Exists;
                }
            }
            // Reached when the base call reports failure, in either branch.
            return false;
        }


        /// <summary>
        /// Each read fetches the linked "titres" records again and casts them.
        /// </summary>
        public BRIDATOEnrTitre[] titres
        { get { return getArrayTableLie("titres").Cast<BRIDATOEnrTitre>().ToArray(); } }



        public BRIDATOTableSociete(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableSociete(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }



        protected override System.Type getTypeEnregistrement() { return typeof(BRIDATOEnrSociete); }

        /// <summary>
        /// La société dont le dossier comptable porte ce code, ou null.
        /// </summary>
        public BRIDATOEnrSociete RecupererSocieteDossierCompta(string codeDossierCompta)
        {
            // Selects the firms whose SOC_DOSSCPTA equals the code and keeps only the first one
            // found.
            SQLSelectEnregistrements(outilSQL.construitConditionEgal(codeDossierCompta, "SOC_DOSSCPTA"));
            return enregistrements.FirstOrDefault();
        }

        /// <summary>
        /// Les sociétés de codes donnés, toutes sans codes.
        /// </summary>
        public BRIDATOEnrSociete[] RecupererSocietes(string[] codes = null)
        {
            // A null array selects every firm; otherwise the codes are matched against SOC_CODE
            // with an IN condition.
            if (codes == null)
                SQLSelectEnregistrements();
            else
                SQLSelectEnregistrements(outilSQL.construitConditionIn(codes, "SOC_CODE"));
            return enregistrements;
        }

    }


}
