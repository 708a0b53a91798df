/*
 * Maps the table declared as PLAFOND_CO2 between BRIDATOEnrPlafond_co2 records and PlafondCo2
 * entities, each holding an integer Id, a date, a CO2 rate and an amount. The table class follows
 * the same cycle as the other table classes shown. An entity becomes a record through an Id lookup
 * or a new record, goes through the inherited save, and the record comes back as a new entity.
 * Deletion is expressed as a numeric SQL condition on the Id column. The record's setters store a
 * value and call AjouteHistoriqueModification only when it differs from the stored one.
 */
using System;
using System.Linq;
using System.Collections.Generic;


using BRIDATO.ICompte.Gestion;
using BRIDATO.ICompte.Gestion.Entites;
using BRIDATO.ICompte.Gestion.Extension;

using BRIDATO.SQL;

using Newtonsoft.Json;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    #region BRIDATOTable

    /// <summary>
    /// PlafondCo2
    /// </summary>
    public class BRIDATOTablePlafond_co2 : BRIDATOTable<BRIDATOEnrPlafond_co2>
    {
        #region Constructeur

        /// <summary>
        /// PlafondCo2
        /// </summary>
        public BRIDATOTablePlafond_co2(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        #endregion

        #region Propriétés

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrPlafond_co2); }

        /// <summary>
        /// Each read builds new entities from the inherited enregistrements collection.
        /// </summary>
        public Entites.Commun.C_Compta.PlafondCo2[] Entites
        {
            get { return EnrsToEntites(enregistrements); }
        }

        #endregion

        #region Conversions

        private void CopieEntiteToEnr(Entites.Commun.C_Compta.PlafondCo2 entite, ref BRIDATOEnrPlafond_co2 enr)
        {
            enr.iId = entite.Id;
            enr.dDate = entite.Date;
            enr.rTxCo2 = entite.TxCo2;
            enr.rMontant = entite.Montant;
        }

        private static void CopieEnrToEntite(BRIDATOEnrPlafond_co2 enr, ref Entites.Commun.C_Compta.PlafondCo2 entite)
        {
            entite.Id = enr.iId;
            entite.Date = enr.dDate;
            entite.TxCo2 = enr.rTxCo2;
            entite.Montant = enr.rMontant;
        }

        #region Entité <-> Enregistrement
        /// <summary>
        /// Id 0 yields a blank record without a query. A nonzero Id is looked up, and a missing
        /// record throws for a positive Id but becomes a blank record for a negative one. For Id 3
        /// with no row, the exception message names 3.
        /// </summary>
        public BRIDATOEnrPlafond_co2 EntiteToEnr(Entites.Commun.C_Compta.PlafondCo2 entite)
        {
            if (entite == null)
            {
                return null;
            }

            // Recherche l'enregistrement correspondant.
            BRIDATOEnrPlafond_co2 enr = entite.Id == 0 ? new BRIDATOEnrPlafond_co2() : SelectUnEnregistrement(entite.Id);
            
            // Si non trouvé, création d'un nouvel enregistrement.
            if (enr is null)
            {
                if (entite.Id > 0)
                {
                    throw new Exception($"Impossible de trouver de PlafondCo2 avec l'id : {entite.Id}");
                }

                enr = new BRIDATOEnrPlafond_co2();
            }

            // Copie de l'entité sur l'enregistrement.
            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }

        /// <summary>
        /// After recupAll, only the non-null entities are converted, and an exception from any
        /// single conversion ends the whole call.
        /// </summary>
        public BRIDATOEnrPlafond_co2[] EntiteToEnr(IEnumerable<Entites.Commun.C_Compta.PlafondCo2> entites)
        {
            recupAll();

            var lstEnrs = new List<BRIDATOEnrPlafond_co2>();

            foreach (var entite in entites)
            {
                if (entite != null)
                {
                    lstEnrs.Add(EntiteToEnr(entite));
                }
            }

            return lstEnrs.ToArray();
        }
        #endregion

        #region Enregistrement <-> Entité

        /// <summary>
        /// Copies the four fields into a new entity; a null record gives null.
        /// </summary>
        public static Entites.Commun.C_Compta.PlafondCo2 EnrToEntite(BRIDATOEnrPlafond_co2 enr)
        {
            // Nouvelle entité ou null
            if (enr == null)
            {
                return null;
            }

            var entite = new Entites.Commun.C_Compta.PlafondCo2();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Null records stay as null entries, keeping one output per input in the same order.
        /// </summary>
        public static Entites.Commun.C_Compta.PlafondCo2[] EnrsToEntites(IEnumerable<BRIDATOEnrPlafond_co2> enrs)
        {
            var lstEntites = new List<Entites.Commun.C_Compta.PlafondCo2>();

            foreach (var enr in enrs)
            {
                var entite = enr != null ? new Entites.Commun.C_Compta.PlafondCo2() : null;

                if (enr != null)
                {
                    CopieEnrToEntite(enr, ref entite);
                }

                lstEntites.Add(entite);
            }

            return lstEntites.ToArray();
        }
        #endregion

        #region SauvegardeEnregistrement
        /// <summary>
        /// A null entity throws here, and an unknown positive Id throws inside EntiteToEnr before
        /// any save.
        /// </summary>
        public Entites.Commun.C_Compta.PlafondCo2 SauvegardeEnregistrement(Entites.Commun.C_Compta.PlafondCo2 entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }

            var enr = SauvegardeEnregistrement(EntiteToEnr(entite));
            return EnrToEntite(enr);
        }

        /// <summary>
        /// Null entities are neither saved nor returned, and a failing conversion stops the call
        /// before any record is saved.
        /// </summary>
        public Entites.Commun.C_Compta.PlafondCo2[] SauvegardeEnregistrements(IEnumerable<Entites.Commun.C_Compta.PlafondCo2> entites)
        {
            var enrs = EntiteToEnr(entites);
            var enrSauvegardes = SauvegardeEnregistrements(enrs);
            return EnrsToEntites(enrSauvegardes);
        }
        #endregion
        #endregion

        #region Sélections d'entités

        /// <summary>
        /// Null when no record has this key.
        /// </summary>
        public Entites.Commun.C_Compta.PlafondCo2 SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire, null));
        }

        #endregion

        #region Suppression enregistrement(s) et entité(s)
        public override bool DeleteEnregistrement(BRIDATOEnrPlafond_co2 enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Only keys that are not int are selected before the inherited delete; an int key is
        /// passed straight through.
        /// </summary>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if (!(clePrimaire is int))
                this.SelectUnEnregistrement(clePrimaire, null);
            
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // Runs the same condition as a select first, then the base delete.
            this.SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrPlafond_co2[] enregistrements)
        {
            // Nothing to delete: null or empty input returns true.
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }

            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Resolves to the int overload because Id is an int. A null entity throws on the Id
        /// access.
        /// </summary>
        public bool DeleteEnregistrement(Entites.Commun.C_Compta.PlafondCo2 entite)
        {
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // Id 12 gives (column=12), with the column text coming from ChampPourRequete for iId,
            // and the call goes through the condition-based delete.
            return DeleteEnregistrements($"({BRIDATO.ICompte.Gestion.Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrPlafond_co2), nameof(BRIDATOEnrPlafond_co2.iId))}={id})");
        }

        #endregion
    }

    #endregion

    #region Attributs de Table

    /// <summary>
    /// PlafondCo2
    /// </summary>
    [BRIDATOAttributTableBdd("PLAFOND_CO2", false)]
    public class BRIDATOEnrPlafond_co2 : BRIDATOEnr
    {
        #region Propriétés
        /// <summary>
        /// Type BRIDATO de cet enregistrement.
        /// </summary>
        /// <returns>Type BRIDATO</returns>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTablePlafond_co2);
        }
        #endregion

        #region Constructeur
        /// <summary>
        /// PlafondCo2
        /// </summary>
        public BRIDATOEnrPlafond_co2() { }
        #endregion

        #region Champs privés
        [BRIDATOAttributRubriqueBdd("PLC_CODE", false)]
        private int private_iId;

        [BRIDATOAttributRubriqueBdd("PLC_DATE", false)]
        private DateTime private_dDate;

        [BRIDATOAttributRubriqueBdd("PLC_TX_CO2", false, "0")]
        private double private_rTxCo2;

        [BRIDATOAttributRubriqueBdd("PLC_MONTANT", false, "0")]
        private double private_rMontant;

        #endregion

        #region Champs publics
        public int iId
        {
            set
            {
                if (!Equals(value, private_iId))
                {
                    private_iId = value;
                    AjouteHistoriqueModification(nameof(private_iId));
                }
            }

            get { return private_iId; }
        }

        /// <summary>
        /// DateTime equality compares ticks only, so assigning the same instant with a different
        /// Kind counts as no change and keeps the stored Kind.
        /// </summary>
        public DateTime dDate
        {
            set
            {
                if (!Equals(value, private_dDate))
                {
                    private_dDate = value;
                    AjouteHistoriqueModification(nameof(private_dDate));
                }
            }

            get { return private_dDate; }
        }

        /// <summary>
        /// The boxed comparison goes through Double.Equals, which treats NaN as equal to NaN, so
        /// assigning NaN again over a stored NaN records no second modification.
        /// </summary>
        public double rTxCo2
        {
            set
            {
                if (!Equals(value, private_rTxCo2))
                {
                    private_rTxCo2 = value;
                    AjouteHistoriqueModification(nameof(private_rTxCo2));
                }
            }

            get { return private_rTxCo2; }
        }

        /// <summary>
        /// Same change rule as rTxCo2; no rounding or range check is applied to the amount.
        /// </summary>
        public double rMontant
        {
            set
            {
                if (!Equals(value, private_rMontant))
                {
                    private_rMontant = value;
                    AjouteHistoriqueModification(nameof(private_rMontant));
                }
            }

            get { return private_rMontant; }
        }

        #endregion
    }
    #endregion
}
