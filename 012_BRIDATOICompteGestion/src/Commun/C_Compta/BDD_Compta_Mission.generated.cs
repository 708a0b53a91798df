/*
 * Maps the table declared as MISSION between BRIDATOEnrMission records and Mission entities, which
 * carry a string Id and a label. To save an entity, the code matches it by Id to an existing
 * record or creates a new one, copies the fields across, and passes the record to the inherited
 * save. The saved record then comes back as a new entity. Deletion by entity or Id becomes a SQL
 * condition on the Id column and runs through the condition-based delete. The record class
 * normalises and trims each string on assignment and logs each assignment that differs from the
 * stored value through AjouteHistoriqueModification.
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
    /// Mission
    /// </summary>
    public class BRIDATOTableMission : BRIDATOTable<BRIDATOEnrMission>
    {
        #region Constructeur

        /// <summary>
        /// Mission
        /// </summary>
        public BRIDATOTableMission(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        #endregion

        #region Propriétés

        /// <summary>
        /// Paired with getTypeBRIDATOTable on the record class, so the table and record types each
        /// name the other.
        /// </summary>
        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrMission); }

        /// <summary>
        /// Converts the whole inherited enregistrements collection on each read, so every access
        /// builds new entity objects, with null records appearing as null entries.
        /// </summary>
        public Entites.Commun.C_Compta.Mission[] Entites
        {
            get { return EnrsToEntites(enregistrements); }
        }

        #endregion

        #region Conversions

        private void CopieEntiteToEnr(Entites.Commun.C_Compta.Mission entite, ref BRIDATOEnrMission enr)
        {
            enr.sId = entite.Id;
            enr.sLib = entite.Lib;
        }

        private static void CopieEnrToEntite(BRIDATOEnrMission enr, ref Entites.Commun.C_Compta.Mission entite)
        {
            entite.Id = enr.sId;
            entite.Lib = enr.sLib;
        }

        #region Entité <-> Enregistrement
        /// <summary>
        /// Returns null for a null entity. Otherwise the copy lands on the record instance that
        /// SelectUnEnregistrement finds for the entity's Id, or on an empty one when none is found,
        /// so an unknown Id raises no exception here.
        /// </summary>
        public BRIDATOEnrMission EntiteToEnr(Entites.Commun.C_Compta.Mission entite)
        {
            if (entite == null)
            {
                return null;
            }

            // Recherche l'enregistrement correspondant.
            BRIDATOEnrMission enr = SelectUnEnregistrement(entite.Id);

            // Si non trouvé, création d'un nouvel enregistrement.
            if (enr == null)
            {
                enr = new BRIDATOEnrMission();
            }

            // Copie de l'entité sur l'enregistrement.
            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }

        /// <summary>
        /// Calls recupAll before converting. Null entities are skipped, so the result can be
        /// shorter than the input, and a null sequence throws as soon as foreach enumerates it.
        /// </summary>
        public BRIDATOEnrMission[] EntiteToEnr(IEnumerable<Entites.Commun.C_Compta.Mission> entites)
        {
            recupAll();

            var lstEnrs = new List<BRIDATOEnrMission>();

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
        /// Static, so it needs no table instance; it returns a new entity with Id and Lib copied,
        /// or null for a null record.
        /// </summary>
        public static Entites.Commun.C_Compta.Mission EnrToEntite(BRIDATOEnrMission enr)
        {
            // Nouvelle entité ou null
            if (enr == null)
            {
                return null;
            }

            var entite = new Entites.Commun.C_Compta.Mission();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Unlike the entity-to-record list conversion, this keeps nulls in place: a null record
        /// yields a null entry, so the output has one entity per input item, in the same order.
        /// </summary>
        public static Entites.Commun.C_Compta.Mission[] EnrsToEntites(IEnumerable<BRIDATOEnrMission> enrs)
        {
            var lstEntites = new List<Entites.Commun.C_Compta.Mission>();

            foreach (var enr in enrs)
            {
                var entite = enr != null ? new Entites.Commun.C_Compta.Mission() : null;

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
        /// Throws for a null entity instead of saving nothing. Otherwise it converts the entity to
        /// a record, passes it to the inherited record save and turns whatever that returns into a
        /// new entity, or null if it returns null.
        /// </summary>
        public Entites.Commun.C_Compta.Mission SauvegardeEnregistrement(Entites.Commun.C_Compta.Mission entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }

            var enr = SauvegardeEnregistrement(EntiteToEnr(entite));
            return EnrToEntite(enr);
        }

        /// <summary>
        /// Null entities are dropped during conversion, so they are neither saved nor present in
        /// the returned array.
        /// </summary>
        public Entites.Commun.C_Compta.Mission[] SauvegardeEnregistrements(IEnumerable<Entites.Commun.C_Compta.Mission> entites)
        {
            var enrs = EntiteToEnr(entites);
            var enrSauvegardes = SauvegardeEnregistrements(enrs);
            return EnrsToEntites(enrSauvegardes);
        }
        #endregion
        #endregion

        #region Sélections d'entités

        /// <summary>
        /// Returns null when SelectUnEnregistrement finds no record for the key.
        /// </summary>
        public Entites.Commun.C_Compta.Mission SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire, null));
        }

        #endregion

        #region Suppression enregistrement(s) et entité(s)
        public override bool DeleteEnregistrement(BRIDATOEnrMission enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// For a key that is not a string, the record is first selected through
        /// SelectUnEnregistrement before the inherited delete runs; string keys go straight to the
        /// base delete.
        /// </summary>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if (!(clePrimaire is string))
                this.SelectUnEnregistrement(clePrimaire, null);

            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // Selects the records matching the same condition before delegating the delete to the
            // base class.
            this.SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrMission[] enregistrements)
        {
            // A null or empty array returns true without reaching the base delete.
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }

            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// entite.Id is a string, so this calls the string overload below, which deletes by
        /// condition. A null entity throws NullReferenceException on the Id access.
        /// </summary>
        public bool DeleteEnregistrement(Entites.Commun.C_Compta.Mission entite)
        {
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(string id)
        {
            // Builds a condition such as (column='A') from the column text that ChampPourRequete
            // gives for sId, doubling single quotes so that an Id of A'B becomes 'A''B'. A null Id
            // interpolates as an empty string, giving =''.
            return DeleteEnregistrements($"({BRIDATO.ICompte.Gestion.Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrMission), nameof(BRIDATOEnrMission.sId))}='{id?.Replace("'", "''")}')");
        }

        #endregion
    }

    #endregion

    #region Attributs de Table

    /// <summary>
    /// Mission
    /// </summary>
    [BRIDATOAttributTableBdd("MISSION", false)]
    public class BRIDATOEnrMission : BRIDATOEnr
    {
        #region Propriétés
        /// <summary>
        /// Type BRIDATO de cet enregistrement.
        /// </summary>
        /// <returns>Type BRIDATO</returns>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableMission);
        }
        #endregion

        #region Constructeur
        /// <summary>
        /// Mission
        /// </summary>
        public BRIDATOEnrMission() { }
        #endregion

        #region Champs privés
        [BRIDATOAttributRubriqueBdd("MIS_CODE", true)]
        private string private_sId = "";

        [BRIDATOAttributRubriqueBdd("MIS_LIB", false)]
        private string private_sLib = "";

        #endregion

        #region Champs publics
        /// <summary>
        /// Null becomes an empty string, then the value is compared with the stored one before
        /// being cut to 1 character. Because the comparison uses the uncut value, assigning "AB"
        /// over a stored "A" stores "A" again and still records a modification.
        /// </summary>
        public string sId
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                
                if (!Equals(value, private_sId))
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 1)
                    {
                        value = value.Substring(0, 1);
                    }
                    
                    private_sId = value;
                    AjouteHistoriqueModification(nameof(private_sId));
                }
            }

            get { return private_sId; }
        }

        /// <summary>
        /// Same pattern as sId with a 128-character limit: a 130-character label is stored as its
        /// first 128 characters.
        /// </summary>
        public string sLib
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                
                if (!Equals(value, private_sLib))
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 128)
                    {
                        value = value.Substring(0, 128);
                    }
                    
                    private_sLib = value;
                    AjouteHistoriqueModification(nameof(private_sLib));
                }
            }

            get { return private_sLib; }
        }

        #endregion

        #region Surcharges
        public override string ToString()
        {
            // The Id is the record's text form; it is never null, since the field starts as "" and
            // the setter turns null into "".
            return private_sId.ToString();
        }
        #endregion
    }
    #endregion
}
