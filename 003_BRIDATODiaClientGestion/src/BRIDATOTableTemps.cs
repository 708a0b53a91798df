/*
 * Manages the TEMPS time-entry records of the connected collaborator: reading their entries sorted
 * by date, creating or updating one, and deleting one or many. Reads and deletes use the base
 * table's SQL helpers. Saving instead writes the connection details and the entry to an XML file,
 * runs an external utility with the TEMPSADDSET command, parses its XML reply and reloads the
 * saved record by the id it returns. Deletion first checks permissions, ownership, type, state,
 * the cabinet's authorised date window and the collaborator's validation date, then removes the
 * row and subtracts its duration and quantity from any linked charge line. The batch delete
 * catches each entry's failure and turns the failures into one summary message.
 */
using System;
using System.Linq;
using BRIDATO.SQL;
using System.Xml.Linq;
using BRIDATO.Util;
using System.IO;
using System.Diagnostics;
using System.Data;
using BRIDATO.SQL.Util;
using System.Windows.Forms;
using BRIDATO.DiaClient.Gestion.Securite;
using Newtonsoft.Json.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Gestion des enregistrements de la table TEMPS
    /// </summary>
    internal class BRIDATOTableTemps : BRIDATOTable<BRIDATOEnrTemps>
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="bddcnx">Connexion SQL</param>
        public BRIDATOTableTemps(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        { }

        /// <summary>Constructeur</summary>
        /// <param name="bddcnx">Acces base de donnee </param>
        /// <param name="barchive">Si vrai enregistrement de l'archive</param>
        internal BRIDATOTableTemps(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        { }

        /// <summary>
        /// Tells the base table which record class to instantiate for each row it loads.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrTemps);
        }

        /// <summary>Recuperation des adresses dans le cache</summary>
        public BRIDATOEnrAdresse[] adresses { get { return this.getArrayTableLie("adresses").Cast<BRIDATOEnrAdresse>().ToArray(); } }


        /// <summary>Recuperation des collaborateur dans le cache</summary>
        public BRIDATOEnrCollab[] collabs { get { return this.getArrayTableLie("collabs").Cast<BRIDATOEnrCollab>().ToArray(); } }
        /// <summary>Recuperation des prestations dans le cache</summary>
        public BRIDATOEnrPrestation[] prestations { get { return this.getArrayTableLie("prestations").Cast<BRIDATOEnrPrestation>().ToArray(); } }
        /// <summary>Recuperation des lignes de charge dans le cache</summary>
        public BRIDATOEnrLcharge[] lcharges { get { return this.getArrayTableLie("lcharges").Cast<BRIDATOEnrLcharge>().ToArray(); } }

        /// <summary>Lecture des temps pour un collaborateur, toutes période confondues</summary>
        /// <param name="filtre">filtre, laissé à null, pour obtenir tout l'historique 
        /// l'attribut collab est completé automatiquement</param>
        /// <returns>liste des temps</returns>
        public BRIDATOEnrTemps[] recupTempsCollaborateur(BRIDATOFiltreTemps filtre)
        {
            // The read, save and single delete all cast the connection to IACDConnexionDia to
            // reach the current collaborator, and reject any profile that is not a collaborator.
            IACDConnexionDia cnx = (IACDConnexionDia)this.cnx;
            if (!cnx.estUnCollaborateur)
            {
                throw new BRIDATOException("Profil de connexion non autorisé à visualiser ces données.");
            }
            // A null filter becomes an empty filter, so the whole history is read.
            if (filtre == null)
            {
                filtre = new BRIDATOFiltreTemps();
            }
            // The collaborator is always overwritten with the connected one, so a caller cannot
            // use the filter to read another collaborator's entries.
            filtre.collab = cnx.collabEnCours;
            // The base class runs the filter's SQL and fills enregistrements with the matching
            // rows.
            this.SQLSelectEnregistrements(filtre.ToSqlQuery(this.cnx),"","");
            // dDate is a string (it is parsed with the SQL format elsewhere in this class), so
            // this sort compares text.
            return this.enregistrements.OrderBy(T => T.dDate).ToArray();
        }

        /// <summary>
        /// creation d'un temps ou modification si l'id est > 0
        /// </summary>
        /// <param name="temps">les informations de temps à sauvegarder</param>
        /// <returns>le temps créé ou modifié</returns>
        public BRIDATOEnrTemps CreeModifEnregistrement(BRIDATOEnrTemps temps)
        {
            IACDConnexionDia cnx = (IACDConnexionDia)this.cnx;
            if (!cnx.estUnCollaborateur)
            {
                throw new BRIDATOException("Profil de connexion non autorisé à sauvegarder ces données.");
            }
            // Only existing entries (idId > 0) are checked. A validated entry, or one attached to
            // a brouillard (idBrou > 0), can be saved only if that same property was modified in
            // this edit. For example, clearing bValide is allowed, but editing only the memo of a
            // validated line throws.
            if (temps.idId > 0)
            { //modification
                if (temps.bValide && !temps.isPropertyModifiee("bValide"))
                {
                    throw new BRIDATOException("Modification impossible. Cette ligne de temps est validée.");
                }

                if (temps.idBrou > 0 && !temps.isPropertyModifiee("idBrou"))
                {
                    throw new BRIDATOException("Modification impossible. Cette ligne de temps est prise en compte dans un brouillard.");
                }
            }

            // The stored password is decrypted, passing true when the collaborator code is ADMIN
            // in any case, and then re-encrypted with a flag that is true for a Jet connection.
            // The utility receives the result in PASS.
            String sMdpCrypt = BRIDATOCryptographie.BRIDATOCrypte(BRIDATOCryptographie.BRIDATODecrypte(cnx.collabEnCours.sMotpasseCrypte, cnx.collabEnCours.sCode.ToUpper() == "ADMIN"), this.cnx is BRIDATOBddJetCnx);

            //génération du xml pour appel util
            XElement xcnx = new XElement("CONNECTION"
                , new XElement("SERVER", this.cnx.host + ":" + this.cnx.port)
                , new XElement("BASE", this.cnx.database)
                , new XElement("USER", cnx.collabEnCours.sCode)
                , new XElement("PASS", sMdpCrypt)
            );
            // A missing address is sent as 0 and a missing prestation as an empty string. oCollab
            // is read directly, so it must not be null.
            XElement xdoc = new XElement("TEMPS"
                , new XElement("TEMPS_ID", temps.idId)
                , new XElement("ADR_ID", temps.oAdresse != null ? temps.oAdresse.idId : 0)
                , new XElement("COL_CODE", temps.oCollab.sCode)
                , new XElement("EXO_CODE", temps.sExoCode)
                , new XElement("TEMPS_DATE", temps.dDate)
                , new XElement("PREST_CODE", temps.oPrestation != null ? temps.oPrestation.sCode : "")
                , new XElement("TEMPS_MEMO", temps.s)
                , new XElement("TEMPS_M_QUANTITE", temps.rQte)
                , new XElement("TEMPS_DUREE", temps.r)
                , new XElement("MISS_ID", temps.idMiss)
                , new XElement("MISS_CODE", temps.sMissCode)
                , new XElement("TEMPS_M_PVU", temps.rPvu)
                , new XElement("TEMPS_M_PV", temps.rPv)
                , new XElement("TEMPS_I_ETAT", temps.iEtat)
                , new XElement("TEMPS_I_TYPE", temps.iType)
            );

            // The layout is a METIERTEMPS root holding CONNECTION and then TEMPS. The reply is
            // read back at METIERTEMPS/TEMPS_ID and METIERTEMPS/ERROR.
            XDocument xinput = new XDocument();
            XElement xroot = new XElement("METIERTEMPS");
            xroot.Add(xcnx);
            xroot.Add(xdoc);
            xinput.Add(xroot);

            // The input file is written now. The second temporary path is only passed to the
            // utility, which is expected to write its reply there.
            FileInfo fitemp = BRIDATOFile.getFichierTemporaire();
            File.WriteAllText(fitemp.FullName, xinput.ToString());

            FileInfo fiOut = BRIDATOFile.getFichierTemporaire();

            // Runs the utility from the AppDomain's relative search path with a hidden window,
            // passing the command and both quoted paths. The call blocks until the process exits.
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.FileName = Path.Combine(AppDomain.CurrentDomain.RelativeSearchPath, "BRIDATOUtil.exe");
            process.StartInfo.Arguments = "TEMPSADDSET \"" + fitemp.FullName + "\" \"" + fiOut.FullName + "\"";
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.Start();
            process.WaitForExit();
            var err = process.ExitCode;

            // Only the content of the output file decides success here: an empty reply is reported
            // as a generic utility error.
            string sRetourXML = File.ReadAllText(fiOut.FullName);
            if (string.IsNullOrEmpty(sRetourXML))
            {
                throw new BRIDATOException("Erreur lors de l'appel BRIDATOUtil");
            }
            fitemp.Delete();
            fiOut.Delete();
            Int64 idLong = 0;
            String sMesErr = "";
            try
            {
                // Any parse or conversion failure, such as a non-numeric TEMPS_ID, is turned into
                // the same generic utility error.
                BRIDATOXml x = new BRIDATOXml(sRetourXML, true);
                idLong = Convert.ToInt64(x.getvalue("METIERTEMPS/TEMPS_ID", 0));
                sMesErr = x.getvalue("METIERTEMPS/ERROR", 0);
            }
            catch
            {
                throw new BRIDATOException("Erreur lors de l'appel BRIDATOUtil");
            }

            // A non-empty ERROR element is thrown with its own text, so the utility's message
            // reaches the user unchanged.
            if (!string.IsNullOrEmpty(sMesErr))
            {
                throw new BRIDATOException(sMesErr);
            }



            // The returned record is reread from the database by the id the utility returned, so
            // it shows what was stored rather than the object that was passed in.
            return this.SQLSelectUnEnregistrement(idLong);
        }

        /// <summary>
        /// Supprime les temps dont les ID sont indiquées
        /// </summary>
        /// <param name="tempsid"></param>
        public string supprimeTemps(Int64[] tempsid)
        {
            // Each id is deleted on its own and failures do not stop the loop. Refusals are
            // counted per category so that one message can be built at the end.
            string sMessSupOk = "";
            string sMessErrInconnu = "";
            int nErrSupTempsCompta = 0;
            int nErrSupTempsFacture = 0;
            int nErrSupTempsTransfere = 0;
            int nErrSupTempsValide = 0;
            int nOk = 0;
            int nErrInconnu = 0;
            foreach (Int64 tempid in tempsid)
            {
                try
                {
                    // nOk counts every call that returns without throwing. This includes ids that
                    // no longer exist, because the single delete reports those as success.
                    supprimeTemps(tempid);
                    nOk++;
                }
                catch (BRIDATOSuppressionTempsException ex)
                {
                    // Only _ERR_INCONNU keeps its message, prefixed by a tab. The other categories
                    // are only counted and later described by a fixed sentence.
                    switch (ex.error)
                    {
                        case BRIDATOEnumErrSuppressionTemps._ERR_INCONNU:
                            nErrInconnu++;
                            sMessErrInconnu += "\t" + ex.Message + "\r\n";
                            break;

                        case BRIDATOEnumErrSuppressionTemps._ERR_SUP_TEMPS_COMPTAAUX:
                            nErrSupTempsCompta++;
                            break;
                        case BRIDATOEnumErrSuppressionTemps._ERR_SUP_TEMPS_FACTURE:
                            nErrSupTempsFacture++;
                            break;
                        case BRIDATOEnumErrSuppressionTemps._ERR_SUP_TEMPS_TRANSFERE:
                            nErrSupTempsTransfere++;
                            break;
                        case BRIDATOEnumErrSuppressionTemps._ERR_SUP_TEMPS_VALIDE:
                            nErrSupTempsValide++;
                            break;



                    }
                }
                catch (Exception ex)
                {
                    // Any other exception is also counted as unknown and keeps its message, but
                    // without the tab prefix.
                    nErrInconnu++;
                    sMessErrInconnu += ex.Message + "\r\n";
                }
            }


            // Sections are appended in this order: success, auxiliary accounting, transferred,
            // validated, invoiced, unknown. For example, 3 successes and 2 validated lines give
            // "Suppression réussie de 3 ligne(s) de temps " plus a line break, then "Impossible de
            // supprimer 2 ligne(s) de temps validée(s).", then possibly the hint and a line break.
            String sMessSuffixeTemp = "ligne(s) de temps ";
            if (nOk > 0)
            {
                sMessSupOk += "Suppression réussie de " + nOk + " " + sMessSuffixeTemp + "\r\n";
            }
            if (nErrSupTempsCompta > 0)
            {
                sMessSupOk += "Impossible de supprimer " + nErrSupTempsCompta + " " + sMessSuffixeTemp + ", car la comptabilité auxiliaire a été validée ultérieurement.\r\n";
            }
            if (nErrSupTempsTransfere > 0)
            {
                sMessSupOk += "Impossible de supprimer " + nErrSupTempsTransfere + " " + sMessSuffixeTemp + "transférée(s).\r\n";
            }
            if (nErrSupTempsValide > 0)
            {
                sMessSupOk += "Impossible de supprimer " + nErrSupTempsValide + " " + sMessSuffixeTemp + "validée(s).";
                // The hint asking the user to unvalidate first is added only when isSecurise
                // reports FCT_TEMPS_FORCE as secured.
                if (!((IACDConnexionDia)cnx).Securite.isSecurise(BRIDATOEnumSecuriteFct.FCT_TEMPS_FORCE))
                {
                    sMessSupOk += "Veuillez le(s) dévalider avant de le(s) supprimer.";
                }
                sMessSupOk += "\r\n";
            }
            if (nErrSupTempsFacture > 0)
            {
                sMessSupOk += "Impossible de supprimer " + nErrSupTempsFacture + " " + sMessSuffixeTemp + "facturée(s).\r\n";
            }

            // The header is added only when unknown errors exist. An empty id array returns an
            // empty string.
            if (nErrInconnu > 0)
            {
                sMessErrInconnu = "Plusieurs suppressions ont rencontrée des erreurs  : \r\n" + sMessErrInconnu;
            }

            return sMessSupOk + sMessErrInconnu;
        }


        /// <summary>
        /// Supprime une ligne de temps a partir de son id
        /// </summary>
        /// <param name="tempsid">l'id de temps à supprimer</param>
        public bool supprimeTemps(Int64 tempsid)
        {
            IACDConnexionDia cnx = (IACDConnexionDia)this.cnx;
            if (!cnx.estUnCollaborateur)
            {
                throw new BRIDATOException("Profil de connexion non autorisé à supprimer ces données.");
            }

            // A missing record, or one with id 0, is treated as already deleted and reported as
            // success.
            BRIDATOEnrTemps temps = this.SQLSelectUnEnregistrement(tempsid);
            if (temps == null || temps.idId == 0)
            {
                return true;//pas à retrouver la ligne, on simule un retour OK
            }


            // isSuppressionPossible refuses by throwing BRIDATOSuppressionTempsException rather
            // than by returning false. The batch delete relies on that exception to classify each
            // failure.
            if (this.isSuppressionPossible(temps) && this.DeleteEnregistrement(temps))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Before the base delete, the linked charge line's r and rQte are reduced by this entry's
        /// values and saved. For example, a charge line with r 10 and an entry with r 2.5 leaves
        /// 7.5. This method makes no checks itself; supprimeTemps runs isSuppressionPossible first.
        /// </summary>
        public bool DeleteEnregistrement(BRIDATOEnrTemps temps)
        {
            if (temps.oLcharge != null)
            {
                temps.oLcharge.r -= temps.r;
                temps.oLcharge.rQte -= temps.rQte;
                BRIDATOTableLcharge TableLcharge = new BRIDATOTableLcharge(cnx);
                TableLcharge.SauvegardeEnregistrement(temps.oLcharge);
            }
            base.DeleteEnregistrement(temps);
            return true;
        }

        /// <summary>
        /// Deletes each entry in turn through the charge-adjusting delete above, then returns true.
        /// </summary>
        public bool DeleteEnregistrements(BRIDATOEnrTemps[] tempss)
        {
            foreach (BRIDATOEnrTemps temp in tempss) this.DeleteEnregistrement(temp);
            return true;
        }
        /// <summary>
        /// Carries a refusal category in error, which supprimeTemps(Int64[]) uses to choose the
        /// counter and the message sentence.
        /// </summary>
        public class BRIDATOSuppressionTempsException : BRIDATOException
        {
            public BRIDATOEnumErrSuppressionTemps error;
            public BRIDATOSuppressionTempsException(string psMessage, BRIDATOEnumErrSuppressionTemps error) : base(psMessage)
            {
                this.error = error;
            }
        }
        /// <summary>
        /// controle si la supression de la ligne de temps est possible
        /// </summary>
        /// <param name="temps"></param>
        /// <returns></returns>
        /// <exception cref="BRIDATOSuppressionTempsException"></exception>
        private bool isSuppressionPossible(BRIDATOEnrTemps temps)
        {
            // A null or never-saved entry passes without any check.
            if ((temps == null) || (temps.idId == 0))
            {
                return true;
            }
            IACDConnexionDia cnx = (IACDConnexionDia)this.cnx;

            if (temps.oCollab == null)
            {
                throw new BRIDATOSuppressionTempsException("Un collaborateur valide est necessaire", BRIDATOEnumErrSuppressionTemps._ERR_INCONNU);
            }

            // Deletion is refused when the TEMPS table is reported as secured for deletion.
            if (cnx.Securite.isSecuriseTable(BRIDATOEnumSecuriteTable.TEMPS, BRIDATOEnumSecuriteTableType.Suppression))
            {
                throw new BRIDATOSuppressionTempsException("Vous n'avez pas le droit de supprimer une ligne de temps.", BRIDATOEnumErrSuppressionTemps._ERR_INCONNU);
            }

            // Collaborator codes are compared without regard to case. Deleting another
            // collaborator's entry is refused unless the COL_CODE rubric security is Aucune.
            if (cnx.collabEnCours.sCode.ToUpper() != temps.oCollab.sCode.ToUpper() && cnx.Securite.recupSecuriteRubrique(TEMPS.COL_CODE) != BRIDATOEnumSecuriteRubrique.Aucune)
            {
                throw new BRIDATOSuppressionTempsException("Vous ne pouvez pas supprimer de temps pour un autre collaborateur.", BRIDATOEnumErrSuppressionTemps._ERR_INCONNU);
            }

            // The entry's collaborator must also be returned by getCollab with its second argument
            // true; otherwise the same refusal is raised.
            BRIDATOTableCollab TableCollab = new BRIDATOTableCollab(this.cnx);
            if (TableCollab.getCollab(temps.oCollab.sCode, true) == null)
            {
                throw new BRIDATOSuppressionTempsException("Vous ne pouvez pas supprimer de temps pour un autre collaborateur.", BRIDATOEnumErrSuppressionTemps._ERR_INCONNU);
            }

            // iType and iEtat are converted to their enums for the type and state comparisons
            // below.
            BRIDATOEnumTypeTemps typeTemps;
            try
            {
                typeTemps = (BRIDATOEnumTypeTemps)temps.iType;
            }
            catch
            {
                throw new BRIDATOSuppressionTempsException("Type de temps inconnu (" + temps.iType + ").", BRIDATOEnumErrSuppressionTemps._ERR_INCONNU);
            }

            BRIDATOEnumEtatTemps etatTemps;
            try
            {
                etatTemps = (BRIDATOEnumEtatTemps)temps.iEtat;
            }
            catch
            {
                throw new BRIDATOSuppressionTempsException("Etat de temps inconnu (" + temps.iEtat + ").", BRIDATOEnumErrSuppressionTemps._ERR_INCONNU);
            }

            BRIDATOEnrSociete oCabinet = null;
            BRIDATOTableSociete TableCabinet = new BRIDATOTableSociete(this.cnx);

            // A transferred entry is refused at once. Otherwise the checks run in this order:
            // cabinet, date window, invoiced, validated.
            if (!temps.bTransfert)
            {
                // Non-assignable types, including non-assignable disbursements, take the
                // collaborator's cabinet. Every other type needs an address (the dossier) and
                // takes that address's cabinet.
                if (typeTemps == BRIDATOEnumTypeTemps._TYPE_NONAFFECTABLE || typeTemps == BRIDATOEnumTypeTemps._TYPE_DEBOURS_NONAFFECTABLE)
                {
                    oCabinet = temps.oCollab.oSociete;
                }
                else
                {
                    if (temps.oAdresse == null)
                    {
                        throw new BRIDATOSuppressionTempsException("Un dossier est obligatoire.", BRIDATOEnumErrSuppressionTemps._ERR_INCONNU);
                    }
                    oCabinet = temps.oAdresse.oSociete;
                }
                if (oCabinet == null)
                {
                    throw new BRIDATOSuppressionTempsException("Un cabinet est obligatoire.", BRIDATOEnumErrSuppressionTemps._ERR_INCONNU);
                }

                // Only this flag is passed on to the cabinet's date-window check.
                bool bValCompteAux = cnx.Securite.isSecurise(BRIDATOEnumSecuriteFct.FCT_TEMPS_VALIDATION_COMPTA_AUX);
                bool bForce = cnx.Securite.isSecurise(BRIDATOEnumSecuriteFct.FCT_TEMPS_FORCE);

                // dDate is a string in the SQL date format, parsed here for the date comparisons.
                DateTime dDatetemps = BRIDATODate.DateChaineVersDateTime(temps.dDate, BRIDATO.Util.BRIDATODate.Format.SQL);

                try
                {
                    // When the entry's date falls outside the cabinet's allowed window, the window
                    // exception is recast as _ERR_SUP_TEMPS_COMPTAAUX. The batch message describes
                    // that case as auxiliary accounting validated later.
                    TableCabinet.Intervalle_Date_Autorisé(BRIDATOEnumCabinetType._Type_Temps, oCabinet, dDatetemps, bValCompteAux);
                }
                catch (BRIDATOTableSociete.BRIDATOCabinetIntervalleDateNonValideException ex)
                {
                    throw new BRIDATOSuppressionTempsException(ex.Message, BRIDATOEnumErrSuppressionTemps._ERR_SUP_TEMPS_COMPTAAUX);
                }


                // An invoiced state is refused before validation is even considered.
                if (etatTemps != BRIDATOEnumEtatTemps._FACTURE)
                {
                    bool bTestValide = true;
                    // When the collaborator has a validation date, the entry's date must be
                    // strictly later. An entry dated exactly at that date gives zero ticks and is
                    // treated as validated.
                    if (!string.IsNullOrEmpty(temps.oCollab.dDateTempsval))
                    {
                        DateTime dDateval = BRIDATODate.DateChaineVersDateTime(temps.oCollab.dDateTempsval, BRIDATO.Util.BRIDATODate.Format.SQL);
                        bTestValide = (dDatetemps - dDateval).Ticks > 0;
                    }
                    // The bValide flag alone also blocks deletion, whatever the dates are.
                    if (!bTestValide || temps.bValide)
                    {
                        throw new BRIDATOSuppressionTempsException("Impossible de supprimer une ligne de temps validée.", BRIDATOEnumErrSuppressionTemps._ERR_SUP_TEMPS_VALIDE);
                    }

                }
                else
                {
                    throw new BRIDATOSuppressionTempsException("Impossible de supprimer une ligne de temps facturée.", BRIDATOEnumErrSuppressionTemps._ERR_SUP_TEMPS_FACTURE);
                }

            }
            else
            {
                throw new BRIDATOSuppressionTempsException("Impossible de supprimer une ligne de temps transférée.", BRIDATOEnumErrSuppressionTemps._ERR_SUP_TEMPS_TRANSFERE);
            }

            return true;
        }
    }
}
