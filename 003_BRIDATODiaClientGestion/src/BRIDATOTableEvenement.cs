/*
 * Validates and completes an event before saving it, and reads events back by id or by filter.
 * CreeModifEnregistrement checks the required fields, then fills each blank field from the
 * address, the current exercise, the address's correspondents, the connected collaborator and the
 * clock. It then hands the record to SauvegardeEnregistrement, and the linked-table properties
 * expose related records by link name.
 */
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableEvenement : BRIDATOTable<BRIDATOEnrEvenement>
    {
        #region EXCEPTIONS
        /// <summary>
        /// Raised by CreeModifEnregistrement when a required field is missing, before anything is
        /// read or saved.
        /// </summary>
        public class BRIDATOExceptionCreaModif : BRIDATOException
        {
            public BRIDATOExceptionCreaModif(string psMessage) : base(psMessage)
            {
            }
        }
        #endregion

        #region DEF
        /// <summary>
        /// Cleared to an empty string at the start of each CreeModifEnregistrement call.
        /// </summary>
        public string err_MsgErreur;
        #endregion

        #region CONSTRUCTOR
        public BRIDATOTableEvenement(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        internal BRIDATOTableEvenement(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }
        #endregion

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrEvenement);
        }

        #region TABLEAUX LIES
        public BRIDATOEnrAdresse[] adresses
        {
            get
            {
                return getArrayTableLie("adresses").Cast<BRIDATOEnrAdresse>().ToArray();
            }
        }

        public BRIDATOEnrCorresp[] corresps
        {
            get
            {
                return getArrayTableLie("corresps").Cast<BRIDATOEnrCorresp>().ToArray();
            }
        }

        public BRIDATOEnrCollab[] collabs
        {
            get
            {
                return getArrayTableLie("collabs").Cast<BRIDATOEnrCollab>().ToArray();
            }
        }

        public BRIDATOEnrCollab[] collabsTERMINE
        {
            get
            {
                return getArrayTableLie("collabsTERMINE").Cast<BRIDATOEnrCollab>().ToArray();
            }
        }

        public BRIDATOEnrCollab[] collabsVU
        {
            get
            {
                return getArrayTableLie("collabsVU").Cast<BRIDATOEnrCollab>().ToArray();
            }
        }
        #endregion

        #region PUBLIC
        /// <summary>
        /// Pour créer/modifier un BRIDATOEnrEvenement avec ses liens
        /// </summary>
        /// <param name="evenement"></param>
        /// <returns>BRIDATOEnrEvenement touché</returns>
        public BRIDATOEnrEvenement CreeModifEnregistrement(BRIDATOEnrEvenement evenement)
        {
            err_MsgErreur = "";
            // The connection must implement IACDConnexionDia, or this cast throws; it supplies the
            // current collaborator, used for the creator code and the default collaborator.
            IACDConnexionDia cnxDia = (IACDConnexionDia)this.cnx;

            // Checks run in this order and stop at the first failure: the idQualifeveN1
            // qualification, then the address, then the category, where 0 means unset.
            if (evenement.idQualifeveN1 == 0)
            {
                throw new BRIDATOExceptionCreaModif("Au moins une qualification est obligatoire.");
            }

            if (evenement.oAdresse == null)
            {
                throw new BRIDATOExceptionCreaModif("Un dossier est obligatoire.");
            }

            if (evenement.iCategorie == 0)
            {
                throw new BRIDATOExceptionCreaModif("Un catégorie est obligatoire.");
            }

            //Si evenement.sEveprio est vide alors on prend l'adresse.sEveprio
            if (string.IsNullOrEmpty(evenement.sEveprio) && !string.IsNullOrEmpty(evenement.oAdresse.sEveprio))
            {
                evenement.sEveprio = evenement.oAdresse.sEveprio;
            }

            //Exercice
            if (string.IsNullOrEmpty(evenement.sExoCode))
            {
                // Runs only when no exercise code is set: the current exercise of the event's
                // address is looked up, and if there is none the code stays empty.
                BRIDATOTableExercice tabEx = new BRIDATOTableExercice(cnx);
                BRIDATOEnrExercice exca = tabEx.getExercicecourant(evenement.oAdresse.idId);
                if (exca != null)
                {
                    evenement.sExoCode = exca.sCode;
                }
            }

            #region Repondre à
            // Runs when any one of the three reply fields is blank, and then overwrites all three,
            // including any already filled.
            if (string.IsNullOrEmpty(evenement.sTelReponse) || string.IsNullOrEmpty(evenement.sGsmReponse) || string.IsNullOrEmpty(evenement.sEmailReponse))
            {
                //Attention DIAADR n'a pas tous les champs remplis => Telaacrepond, Gsmaacrepond, Emailaacrepond
                //      il faut donc aller le chercher avec l'adresse
                BRIDATOAdrCorresp acCorresps = null;

                // When the address has no correspondent links, it is reloaded with correspondents
                // and replaces evenement.oAdresse; First throws if no folder matches the id.
                if (evenement.oAdresse.adr_corresp == null)
                {
                    BRIDATOTableAdr_cor tabAdrCorresp = new BRIDATOTableAdr_cor(cnx);
                    BRIDATODossierFiltre filtre = new BRIDATODossierFiltre();
                    filtre.adrId = evenement.oAdresse.idId;
                    filtre.bAvecCorresp = true;
                    evenement.oAdresse = tabAdrCorresp.getDossiers(filtre, true).First();
                }

                // The first Responsable correspondent is preferred, then the first Regulier one;
                // with neither, the address's own first phone, second phone and email are used.
                acCorresps = evenement.oAdresse.getCorresps(BRIDATOEnumTypeCorrespondant.Responsable).FirstOrDefault();

                if (acCorresps == null)
                {
                    acCorresps = evenement.oAdresse.getCorresps(BRIDATOEnumTypeCorrespondant.Regulier).FirstOrDefault();
                }

                if (acCorresps == null)
                {
                    evenement.sTelReponse = evenement.oAdresse.sTel1;
                    evenement.sGsmReponse = evenement.oAdresse.sTel2;
                    evenement.sEmailReponse = evenement.oAdresse.sEmail;
                }
                else
                {
                    evenement.sTelReponse = acCorresps.oCorresp.sTel1;
                    evenement.sGsmReponse = acCorresps.oCorresp.sGsm;
                    evenement.sEmailReponse = acCorresps.oCorresp.sEmail;
                }
            }
            #endregion

            

            #region Colcreat
            if (string.IsNullOrEmpty(evenement.sColCreat))
            {
                evenement.sColCreat = cnxDia.collabEnCours.sCode;
            }
            #endregion

            #region Date/Heure
            // One timestamp feeds all defaults, so date, time and creation stamp agree. Date and
            // time are replaced together if either is blank, and the creation stamp only when it
            // is blank, using the DateSQL, Heure and SqlServer formats.
            if (string.IsNullOrEmpty(evenement.dDate) || string.IsNullOrEmpty(evenement.hHeure) || string.IsNullOrEmpty(evenement.dhDateheureCreation))
            {
                DateTime now = DateTime.Now;
                if (string.IsNullOrEmpty(evenement.dDate) || string.IsNullOrEmpty(evenement.hHeure))
                {
                    evenement.dDate = BRIDATODate.DateTimeVersDateChaine(now, BRIDATODate.Format.DateSQL);
                    evenement.hHeure = BRIDATODate.DateTimeVersDateChaine(now, BRIDATODate.Format.Heure);
                }
                if (string.IsNullOrEmpty(evenement.dhDateheureCreation))
                {
                    evenement.dhDateheureCreation = BRIDATODate.DateTimeVersDateChaine(now, BRIDATODate.Format.SqlServer);
                }
            }
            #endregion

            #region Etat
            // An unset state (0) defaults to 1.
            if (evenement.iEtat == 0)
            {
                evenement.iEtat = 1;
            }
            #endregion

            #region Mise a jour automatique SENS, COLCODE
            //Par défaut, on met le EVE_SENS à 1 => Entrant
            if (evenement.oCollab == null || string.IsNullOrEmpty(evenement.oCollab.sCode))
            {
                // A missing collaborator, or one without a code, is replaced by the connection's
                // current collaborator.
                evenement.oCollab = cnxDia.collabEnCours;
            }

            if (evenement.iSens == 0)
            {
                evenement.iSens = 1;
            }
            #endregion

            // All defaults above are written into the object passed in, so the caller's instance
            // is changed before the save; the method returns what SauvegardeEnregistrement
            // returns.
            BRIDATOEnrEvenement savedEvenement = SauvegardeEnregistrement(evenement);

            return savedEvenement;
        }

        public BRIDATOEnrEvenement getEvenement(long eveid)
        {
            return SQLSelectUnEnregistrement(eveid, false);
        }

        public int RecupererNombreEvenements(BRIDATOFiltreEvenement filtre)
        {
            // Counting and listing use the same condition from BRIDATOFiltreEvenement, so both see
            // the same rows.
            return SQLCompte(filtre.ToSqlQuery(cnx));
        }

        public BRIDATOEnrEvenement[] getEvenements(BRIDATOFiltreEvenement filtre)
        {
            SQLSelectEnregistrements(filtre.ToSqlQuery(cnx));

            return enregistrements;
        }
        #endregion
    }
}
