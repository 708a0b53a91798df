/*
 * Business layer for employee activities and the reference data around them. Each method builds a
 * fresh table object on the inherited connection `cnx` (or `cnxDia` for the web-user and pay-link
 * lookups), then reads, saves or deletes records through it. Methods that return a
 * `BRIDATOEnrEmploye` attach its `enfants` list by a second query on the same connection.
 * `creationLigneBulletin` copies the current period's payslip line layout onto an activity that
 * overlaps the current month. `supprimeActivite` deletes an activity's dependent rows before the
 * activity, then may delete its employee. `isEmpPaieWebUser` maps an employee's email to a web
 * account and checks one option.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using BRIDATO.SQL;
using BRIDATO.iPaie.Gestion;
using BRIDATOEnrActivite = BRIDATO.iPaie.Gestion.BRIDATOEnrActivite;
using BRIDATOEnrTitre = BRIDATO.iPaie.Gestion.BRIDATOEnrTitre;
using BRIDATOEnrPays = BRIDATO.iPaie.Gestion.BRIDATOEnrPays;
using BRIDATOEnrService = BRIDATO.iPaie.Gestion.BRIDATOEnrService;
using BRIDATOTableActivite = BRIDATO.iPaie.Gestion.BRIDATOTableActivite;
using BRIDATOTablePays = BRIDATO.iPaie.Gestion.BRIDATOTablePays;
using BRIDATOTableService = BRIDATO.iPaie.Gestion.BRIDATOTableService;
using BRIDATOTableTitre = BRIDATO.iPaie.Gestion.BRIDATOTableTitre;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.Util;

using Newtonsoft.Json;

namespace BRIDATO.iPaie.Metier
{
/// <summary>
/// Declares no fields of its own: all state is the connections set up by the base constructor, so
/// no call order is required between methods and each call reads the database afresh.
/// </summary>
public class BRIDATOMetierEmployeActivite:BRIDATOMetierPaie
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="_cnx"> Connexion sur la base BRIDATODiaClient</param>
        public BRIDATOMetierEmployeActivite(BRIDATOBddDiaClientCnx _cnx) : base(_cnx)
        {
        }
        #region Méthodes de service
        // Méthodes de service
        public string calculLibelleFiltre(BRIDATOFiltreActivite filtre){
            // The filter builds its own label and only needs the connection to resolve codes.
            return filtre.calculLibelleFiltre(cnx);
        }
        /// <summary>
        /// Returns the concatenated error messages of the lines that failed to save; an empty
        /// string means every line was saved, or the activity does not overlap the current period,
        /// in which case nothing is written.
        /// </summary>
        public string creationLigneBulletin(BRIDATOEnrActivite activite){
            // `cnx` must really be a `BRIDATOBddiPaieCnx`, otherwise this cast throws
            // `InvalidCastException` before anything is read; `PeriodeEnCours` is used below as a
            // year-month string.
            BRIDATO.iPaie.Gestion.BRIDATOBddiPaieCnx cnxPaie=(BRIDATO.iPaie.Gestion.BRIDATOBddiPaieCnx)cnx;
            string sRetour = "";
            // Dates are stored as strings in `aaaammjj` form and parsed with that format.
            DateTime dDateEntree=BRIDATODate.DateChaineVersDateTime(activite.dDateEntree,BRIDATODate.Format.aaaammjj);
            // Appending "01" to the year-month period gives the first day of the period month.
            DateTime dDateMois=BRIDATODate.DateChaineVersDateTime(cnxPaie.PeriodeEnCours + "01",BRIDATODate.Format.aaaammjj);
            // With no exit date the activity is treated as still running: the exit defaults to the
            // first day of the next month, which always passes the `>= dDateMois` test below.
            DateTime dDateSortie=dDateMois.AddMonths(1);
            if(activite.dDateSortie!=""){
                dDateSortie=BRIDATODate.DateChaineVersDateTime(activite.dDateSortie,BRIDATODate.Format.aaaammjj);
            }
            // First day plus one month minus one day gives the last day of the period month,
            // whatever its length.
            DateTime dDateFinMois=dDateMois.AddMonths(1).AddDays(-1);
            // Overlap test: the activity counts if it starts on or before the month end and ends
            // on or after the month start, so an entry on the last day or an exit on the first day
            // still qualifies.
            if (dDateEntree<=dDateFinMois & dDateSortie>=dDateMois){
                // Lines are read for the activity's establishment only, with `bEmployeSortie` set
                // on the filter.
                BRIDATOFiltreActivite filtreActivite = new BRIDATOFiltreActivite();
                filtreActivite.bEmployeSortie = true;
                filtreActivite.sEtabCode = activite.oEtablissement.sCode;
                BRIDATOTableLignebulletin tab = new BRIDATOTableLignebulletin(cnx);
                // Lines of every activity in the period are grouped by the concatenation of
                // `sCode` and `sType`, so one new line is created per distinct pair, not per
                // existing line.
                foreach (var grp in tab.recupPeriode(cnxPaie.PeriodeEnCours,filtreActivite).GroupBy(T => T.sCode + T.sType))
	            {
                    // Each group is saved inside its own try, so one failing line adds its message
                    // to the result and the loop goes on with the next group.
                    try
                    {
                        // The first line of the group serves as the template: only its layout
                        // fields are copied, never its values.
                        BRIDATOEnrLignebulletin enr = grp.First();
                        BRIDATOEnrLignebulletin newEnr = new BRIDATOEnrLignebulletin();
                        newEnr.oActivite = activite;
                        newEnr.sCode = enr.sCode;
                        newEnr.sType = enr.sType;
                        newEnr.iOrdre = enr.iOrdre;
                        newEnr.iFormat = enr.iFormat;
                        newEnr.sLibelle = enr.sLibelle;
                        // New lines start unmodified and are stamped with the current period.
                        newEnr.bModifie = false;
                        newEnr.sAaaamm = cnxPaie.PeriodeEnCours;
                        // The pay link record is read through the DiaClient connection, and is
                        // fetched again for every group.
                        BRIDATOMetierPaie metier = new BRIDATOMetierPaie(cnxDia);                
                        BRIDATOEnrPp_tbord enrTb = metier.RecupererLiaisonPaie();
                        // Lines with `iFormat` 2 or higher get "0" when the pay link has
                        // `iOrigine` 1; any other format or origin leaves the values empty.
                        if (enr.iFormat >= 2 && enrTb.iOrigine==1)
                        {
                            newEnr.sVal="0";
                            newEnr.sValM1="0";
                        }
                        else
                        {
                            newEnr.sVal="";    
                            newEnr.sValM1="";
                        }
                        tab.SauvegardeEnregistrement(newEnr);
                    }
                    catch (Exception e)
                    {
                        
                        // Messages are separated by a newline, so the result also ends with one.
                        sRetour += e.Message + "\n";
                    }

                }
            }
                return sRetour;
            
            
        }

        #endregion
        #region Méthodes de récupération d'activites
        /// <summary>
        /// When `benfants` is true and at least one activity is found, the children of their
        /// employees are loaded in one pass.
        /// </summary>
        public BRIDATOEnrActivite[] recupActivites(BRIDATOFiltreActivite filtre, bool benfants = false)
        {
            BRIDATOTableActivite tab = new BRIDATOTableActivite(cnx);
            BRIDATOEnrActivite[] listeActivites = tab.recupActivites(filtre);
            if (listeActivites.Length > 0 & benfants)
            {
                // Several activities can share an employee; `affecteEnfants` removes duplicates
                // before querying.
                this.affecteEnfants(listeActivites.Select(T => T.oEmploye).ToArray());
            }
            return listeActivites;
        }
        /// <summary>
        /// Fetches several activities by id in one call, without children.
        /// </summary>
        public BRIDATOEnrActivite[] recupActivites(Int64[] tabActId)
        {
            return new BRIDATOTableActivite(cnx).recupActivites(tabActId);
        }
        /// <summary>
        /// `recupActivite` can return null for an unknown id; children are only loaded when the
        /// activity exists and `benfants` is true.
        /// </summary>
        public BRIDATOEnrActivite recupActivite(Int64 actId,bool benfants=false)
        {
            BRIDATOEnrActivite act = new BRIDATOTableActivite(cnx).recupActivite(actId);
            if (act!=null && benfants)
	        {
                BRIDATOTableEnfant tab = new BRIDATOTableEnfant(cnx);
                act.oEmploye.enfants=tab.recupEnfants(act.oEmploye);
	        }
            return act;

        }
        /// <summary>
        /// Affecte les liste d'enfants à la liste d'employés
        /// </summary>
        private void affecteEnfants(BRIDATOEnrEmploye[] employes){

            BRIDATOTableEnfant tab = new BRIDATOTableEnfant(cnx);
            // `Distinct` uses the default equality of `BRIDATOEnrEmploye`, so each record it
            // treats as distinct gets one children query.
            foreach (BRIDATOEnrEmploye item in employes.Distinct())
            {
                item.enfants = tab.recupEnfants(item);

            }
        }
        /// <summary>
        /// Returns the record given back by the table after saving, not necessarily the instance
        /// passed in.
        /// </summary>
        public BRIDATOEnrActivite sauvegardeActivite(BRIDATOEnrActivite act)
        {
            BRIDATOTableActivite tab = new BRIDATOTableActivite(cnx);
            return tab.SauvegardeEnregistrement(act);
        }

        #endregion
        #region Méthodes de récupération d'éléments généraux
        // Méthodes pour récupérer les éléments généraux

        #region Etablissements
        /// <summary>
        /// Renvoi la liste des établissements autorisés pour récupéré les activités en cours
        /// </summary>
        public BRIDATOEnrEtablissement[] recupEtablissementAutorise()
        {
            // Each lookup region follows one pattern: the parameterless method returns the table's
            // `enregistrements`, and the overload with a code returns `SelectUnEnregistrement` for
            // that code.
            return new BRIDATOTableEtablissement(cnx).enregistrements;
        }
        public BRIDATOEnrEtablissement recupEtablissementAutorise(string sCodeEtablissement)
        {
            return new BRIDATOTableEtablissement(cnx).SelectUnEnregistrement(sCodeEtablissement);
        }
        #endregion
        #region titre
        public BRIDATOEnrTitre[] recupTitre()
        {
            return new BRIDATOTableTitre(cnx).enregistrements;
        }
        public BRIDATOEnrTitre recupTitre(string sCodeTitre)
        {
            return new BRIDATOTableTitre(cnx).SelectUnEnregistrement(sCodeTitre);
        }
        #endregion

        #region Pays
        public BRIDATOEnrPays[] recupPays()
        {
            return new BRIDATOTablePays(cnx).enregistrements;
        }
        public BRIDATOEnrPays recupPays(string sCodePays)
        {
            return new BRIDATOTablePays(cnx).SelectUnEnregistrement(sCodePays);
        }
        #endregion
        #region SituationFam
        public BRIDATOEnrSituationfam[] recupSituationfam()
        {
            return new BRIDATOTableSituationfam(cnx).enregistrements;
        }
        public BRIDATOEnrSituationfam recupSituationfam(string sCodeSituationFam)
        {
            return new BRIDATOTableSituationfam(cnx).SelectUnEnregistrement(sCodeSituationFam);
        }
        #endregion
        #region Employe
        /// <summary>
        /// Children are loaded whenever the employee is found; a null result is returned as is.
        /// </summary>
        public BRIDATOEnrEmploye recupEmploye(Int64 empId,bool avecEnfants=true)
        {
            BRIDATOEnrEmploye employe = new BRIDATOTableEmploye(cnx).recupEmploye(empId);
            if(employe != null){
                BRIDATOTableEnfant tab = new BRIDATOTableEnfant(cnx);
                employe.enfants = tab.recupEnfants(employe);
            }
            return employe;
        }
        public BRIDATOEnrEmploye sauvegardeEmploye(BRIDATOEnrEmploye employe)
        {
            // After saving, the children are re-read from the table and set on the returned
            // record.
            BRIDATOEnrEmploye enr= new BRIDATOTableEmploye(cnx).SauvegardeEnregistrement(employe);
            if(enr != null){
                BRIDATOTableEnfant tab = new BRIDATOTableEnfant(cnx);
                enr.enfants = tab.recupEnfants(enr);
            }
            return enr;
        }
        #endregion
        #region Enfant
        /// <summary>
        /// Children are read and saved one by one by id, without touching their employee.
        /// </summary>
        public BRIDATOEnrEnfant recupEnfant(Int64 enfId){
            return new BRIDATOTableEnfant(cnx).SelectUnEnregistrement(enfId);
        }
        public BRIDATOEnrEnfant sauvegardeEnfant(BRIDATOEnrEnfant enfant){
            return new BRIDATOTableEnfant(cnx).SauvegardeEnregistrement(enfant);
        }
        #endregion
        #region motif_es
        public BRIDATOEnrMotif_es[] recupMotifES(Int32 pitype)
        {
            // All motifs are loaded and then filtered in memory on `iType`, so an unknown type
            // yields an empty array rather than null.
            return new BRIDATOTableMotif_es(cnx).enregistrements.Where(T => T.iType == pitype).ToArray();
        }
        public BRIDATOEnrMotif_es recupMotifES(string sCodeMotif_es)
        {
            return new BRIDATOTableMotif_es(cnx).SelectUnEnregistrement(sCodeMotif_es);
        }
        #endregion

        #region Emploi

        #region nature_emploi
        public BRIDATOEnrNature_emploi[] recupNatureEmploi()
        {
            return new BRIDATOTableNature_emploi(cnx).enregistrements;
        }
        public BRIDATOEnrNature_emploi recupNatureEmploi(string sCodeNatureEmploi)
        {
            return new BRIDATOTableNature_emploi(cnx).SelectUnEnregistrement(sCodeNatureEmploi);
        }

        /// <summary>
        /// Only nature of employment, echelon and service have save methods besides activity,
        /// employee and child; the other lists are read-only here.
        /// </summary>
        public BRIDATOEnrNature_emploi sauvegardeNatureEmploi(BRIDATOEnrNature_emploi natureEmploi)
        {
            return new BRIDATOTableNature_emploi(cnx).SauvegardeEnregistrement(natureEmploi);
        }
        #endregion

        #region contrat
        public BRIDATOEnrContrat[] recupContrat()
        {
            return new BRIDATOTableContrat(cnx).enregistrements;
        }
        public BRIDATOEnrContrat recupContrat(string sCodeContrat)
        {
            return new BRIDATOTableContrat(cnx).SelectUnEnregistrement(sCodeContrat);
        }

        #endregion

        #region type_contrat
        public BRIDATOEnrType_contrat[] recupTypeContrat()
        {
            return new BRIDATOTableType_contrat(cnx).enregistrements;
        }
        public BRIDATOEnrType_contrat recupTypeContrat(string sCodeTypeContrat)
        {
            return new BRIDATOTableType_contrat(cnx).SelectUnEnregistrement(sCodeTypeContrat);
        }
        #endregion

        #region Categorie emploi
        public BRIDATOEnrCateg_emploi[] recupCategEmploi()
        {
            return new BRIDATOTableCateg_emploi(cnx).enregistrements;
        }
        public BRIDATOEnrCateg_emploi recupCategEmploi(string sCodeCategEmploi)
        {
            return new BRIDATOTableCateg_emploi(cnx).SelectUnEnregistrement(sCodeCategEmploi);
        }
        #endregion

        #region Condition emploi
        public BRIDATOEnrCondition_emploi[] recupCondEmploi()
        {
            return new BRIDATOTableCondition_emploi(cnx).enregistrements;
        }
        public BRIDATOEnrCondition_emploi recupCondEmploi(string sCodeCondEmploi)
        {
            return new BRIDATOTableCondition_emploi(cnx).SelectUnEnregistrement(sCodeCondEmploi);
        }
        #endregion

        #region Coefficient
        public BRIDATOEnrCoefficient[] recupCoefficient()
        {
            return new BRIDATOTableCoefficient(cnx).enregistrements;
        }
        public BRIDATOEnrCoefficient recupCoefficient(string sCodeCoefficient)
        {
            return new BRIDATOTableCoefficient(cnx).SelectUnEnregistrement(sCodeCoefficient);
        }
        #endregion

        #region Echelon
        public BRIDATOEnrEchelon[] recupEchelon()
        {
            return new BRIDATOTableEchelon(cnx).enregistrements;
        }
        public BRIDATOEnrEchelon recupEchelon(string sCodeEchelon)
        {
            return new BRIDATOTableEchelon(cnx).SelectUnEnregistrement(sCodeEchelon);
        }
        public BRIDATOEnrEchelon sauvegardeEchelon(BRIDATOEnrEchelon echelon)
        {
            return new BRIDATOTableEchelon(cnx).SauvegardeEnregistrement(echelon);
        }
        #endregion

        #region Service
        public BRIDATOEnrService[] recupService()
        {
            return new BRIDATOTableService(cnx).enregistrements;
        }
        public BRIDATOEnrService recupService(string sCodeService)
        {
            return new BRIDATOTableService(cnx).SelectUnEnregistrement(sCodeService);
        }
        public BRIDATOEnrService sauvegardeService(BRIDATOEnrService service)
        {
            return new BRIDATOTableService(cnx).SauvegardeEnregistrement(service);
        }
        #endregion
        #endregion

        #region Règlement
        /// <summary>
        /// The payment modes are fixed in code, not read from the database: always the three codes
        /// "C", "E", "V" in that order.
        /// </summary>
        public BRIDATOReglement[] recupReglement(){
            List<BRIDATOReglement> regls = new List<BRIDATOReglement>();
            regls.Add(new BRIDATOReglement("C"));
            regls.Add(new BRIDATOReglement("E"));
            regls.Add(new BRIDATOReglement("V"));
            return  regls.ToArray();
        }
        #endregion
        #endregion
        #region Méthodes de supression
        // Méthodes de suppression
        #region Enfant
        public void supprimeEnfant(Int64 enfId)
        {
            // The child is looked up first so the table's delete method receives a full record.
            BRIDATOTableEnfant tab = new BRIDATOTableEnfant(cnx);
            BRIDATOEnrEnfant enfant = tab.SelectUnEnregistrement(enfId);
            tab.supprimeEnfant(enfant);
        }
        #endregion
        #region Employe
        /// <summary>
        /// Deletes the employee and then all of its children, both based on the record looked up by
        /// id.
        /// </summary>
        public void supprimeEmploye(Int64 empId)
        {
            BRIDATOTableEmploye tab = new BRIDATOTableEmploye(cnx);
            BRIDATOTableEnfant tabEnfant = new BRIDATOTableEnfant(cnx);
            BRIDATOEnrEmploye emp = tab.SelectUnEnregistrement(empId);
            tab.supprimeEmployé(emp);
            tabEnfant.supprimeEnfants(emp);
        }
        /// <summary>
        /// This overload deletes only the employee row; the children are left in place.
        /// </summary>
        public void supprimeEmploye(BRIDATOEnrEmploye emp)
        {
            BRIDATOTableEmploye tab = new BRIDATOTableEmploye(cnx);
            tab.supprimeEmployé(emp);
        }
        #endregion

        #endregion
        #region Utilitaires
        /// <summary>
        /// Counts matching activities with the same filter as `recupActivites`, without loading
        /// them.
        /// </summary>
        public Int64 recupiNbActivites(BRIDATOFiltreActivite filtre){
            return new BRIDATOTableActivite(cnx).recupiNbActivites(filtre);
        }
        public bool isValideNumSecu(string sNumSecu)
        {
            // The check is delegated entirely to `BRIDATOChaine.isValideNumSecu`.
            return BRIDATOChaine.isValideNumSecu(sNumSecu);
        }
        #endregion

        /// <summary>
        /// Deletes an activity with all of its dependent rows, in an order where dependents go
        /// first and the activity and possibly its employee go last.
        /// </summary>
        public void supprimeActivite(Int64 idActivite)
        {
            BRIDATOTableActivite tab = new BRIDATOTableActivite(cnx);
            BRIDATOEnrActivite activite = tab.recupActivite(idActivite);

            // An unknown id is rejected with a plain Exception. An activity already taken by
            // payroll raises BRIDATOException instead.
            if (activite == null)
            {
                throw new Exception("Cette activité n'existe pas");
            }
            // A zero `iIdPaie` is the only case where deletion goes ahead; any other value raises
            // the error below and nothing is deleted.
            if (activite.iIdPaie == 0)
            {
                BRIDATOTableEvenements tabEvent = new BRIDATOTableEvenements(cnx);
                BRIDATOFiltreEvenements filtreEvent = new BRIDATOFiltreEvenements { tabActId = new long[] { idActivite } };
                // Events are removed by a filter carrying this one activity id.
                tabEvent.SupprimerEvenements(filtreEvent);
                BRIDATOTableHeures_theorique tabHeureTheo = new BRIDATOTableHeures_theorique(cnx);
                var horaires = tabHeureTheo.recupHorairesTheoriqueActivite(idActivite);
                // Theoretical hours, effective hours and payslip lines are each deleted only when
                // the query finds at least one row.
                if (horaires.Count() > 0)
                {
                    tabHeureTheo.DeleteEnregistrements(horaires);
                }
                BRIDATOTableHeures_effectives tabHeuresEffectives = new BRIDATOTableHeures_effectives(cnx);
                var heures = tabHeuresEffectives.recupHeuresEffectives(idActivite);
                if (heures.Count() > 0)
                {
                    tabHeuresEffectives.DeleteEnregistrements(heures);
                }
                BRIDATOTableLignebulletin tableLigneBulletin = new BRIDATOTableLignebulletin(cnx);
                var LigneBulletin = tableLigneBulletin.recupEnrs(idActivite);
                if (LigneBulletin.Count() > 0)
                {
                    tableLigneBulletin.DeleteEnregistrements(LigneBulletin);
                }
                // The activity itself is deleted only after all its dependent rows are gone.
                tab.DeleteEnregistrement(activite);  
                // The employee is deleted too, but only when no other activity still refers to it
                // and it has no `sCodePaie`; this query runs after the delete so the removed
                // activity is no longer counted.
                if (tab.recupActivites(new BRIDATOFiltreActivite{ empId = activite.oEmploye.idId }).Length==0 && activite.oEmploye.sCodePaie == "")
                {
                    new BRIDATOTableEmploye(cnx).DeleteEnregistrement(activite.oEmploye);
                }
            }
            else
            {
                throw new BRIDATOException("Impossible de supprimer cette entrée car elle a déja était récupéré par votre gestionnaire de paie.");
            }
      
        }

        /// <summary>
        /// Returns true only if every step succeeds: an employee found by pay code, a non-empty
        /// email, a web user for that email, and the `_OPTION_ISALARIE` option in its options;
        /// every other path returns false.
        /// </summary>
        public Boolean isEmpPaieWebUser(String empcodepaie)
        {
            BRIDATO.iPaie.Gestion.BRIDATOTableEmploye tabEmploye =new BRIDATO.iPaie.Gestion.BRIDATOTableEmploye(cnx);
            var emp = tabEmploye.recupEmploye(empcodepaie);
            if (emp != null)
            {
                var email = emp.sEmail;
                if (!string.IsNullOrEmpty(email))
                {
                    // Web users live in the DiaClient database, so this table uses `cnxDia` rather
                    // than `cnx`.
                    BRIDATO.DiaClient.Gestion.BRIDATOTableWebuser_isuite tabWebuser = new BRIDATO.DiaClient.Gestion.BRIDATOTableWebuser_isuite(cnxDia);
                    var web = tabWebuser.RecupererUtilisateur(email);
                    if (web != null)
                    {
                        try
                        {
                            // Options are read for the current address of the DiaClient
                            // connection; an exception here is swallowed and the method falls
                            // through to false.
                            var options = tabWebuser.RecupererOptions(web, cnxDia.adresseEnCours);
                            return options.Contains((int)BRIDATOEnumOptionWeb._OPTION_ISALARIE);
                        }
                        catch { }
                    }
                }
            }
            return false;
        }

    }
}
