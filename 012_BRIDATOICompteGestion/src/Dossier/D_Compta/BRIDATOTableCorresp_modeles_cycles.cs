/*
 * Table class for the records behind CorrespModelesCycles. It copies four values both ways between
 * BRIDATOEnrCorresp_modeles_cycles and the entity: the key sId, two DaaId integers and NomOrigine.
 * A save looks up the stored record by the entity's Id (or starts a new one), copies the entity
 * onto it, saves it through the BRIDATOTable base and rebuilds an entity from the saved record.
 * The collection path calls recupAll first and drops null entities. Deleting by string id builds a
 * quoted SQL condition on sId, and every condition delete selects with that condition before the
 * base deletes.
 */
using System;
using System.Collections.Generic;
using BRIDATO;
using BRIDATO.SQL;
using System.Linq;
using System.Collections;
using System.Data.SqlClient;
using System.ComponentModel.DataAnnotations;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    public class BRIDATOTableCorresp_modeles_cycles : BRIDATOTable<BRIDATOEnrCorresp_modeles_cycles>
    {
        public BRIDATOTableCorresp_modeles_cycles(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        /// <summary>
        /// A call with only a connection binds to the one-parameter constructor. This overload is
        /// reached only when barchive is given.
        /// </summary>
        public BRIDATOTableCorresp_modeles_cycles(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCorresp_modeles_cycles);
        }

        /// <summary>
        /// Converts the records in enregistrements at call time. Null slots stay null.
        /// </summary>
        public ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles[] Entites
        {
            get
            {
                return EnrsToEntites(this.enregistrements);
            }
        }

        #region

        /// <summary>
        /// Copies the key sId along with the other values through the record setters, so only
        /// changed fields are logged.
        /// </summary>
        void CopieEntiteToEnr(ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles entite, ref BRIDATOEnrCorresp_modeles_cycles enr)
        {
            enr.sId = entite.Id;
            enr.iDaaIdModele = entite.DaaIdModele;
            enr.sNomOrigine = entite.NomOrigine;
            enr.iDaaIdDocument = entite.DaaIdDocument;
        }

        /// <summary>
        /// Reverse copy onto the entity, with no tracking on that side.
        /// </summary>
        static void CopieEnrToEntite(BRIDATOEnrCorresp_modeles_cycles enr, ref ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles entite)
        {
            entite.Id = enr.sId;
            entite.DaaIdModele = enr.iDaaIdModele;
            entite.NomOrigine = enr.sNomOrigine;
            entite.DaaIdDocument = enr.iDaaIdDocument;
        }

        /// <summary>
        /// The Id is always looked up, and a null result falls back to a fresh record without
        /// raising an error. The copied entity values, including its Id, then overwrite the found
        /// or new record.
        /// </summary>
        public BRIDATOEnrCorresp_modeles_cycles EntiteToEnr(ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles entite)
        {
            if (entite == null)
            {
                return null;
            }
            //Il faut tester si la pk existe, s'il y a elle est valide
            BRIDATOEnrCorresp_modeles_cycles enr = this.SelectUnEnregistrement(entite.Id);

            //Sinon on créé un nouvel enregistrement
            if (enr == null)
            {
                enr = new BRIDATOEnrCorresp_modeles_cycles();
            }

            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// recupAll runs before the loop. Null entities are skipped, so [a, null] yields one
        /// record.
        /// </summary>
        public BRIDATOEnrCorresp_modeles_cycles[] EntiteToEnr(IEnumerable<ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles> entites)
        {
            //On est obligé de tout recup pour le multilien
            this.recupAll();

            List<BRIDATOEnrCorresp_modeles_cycles> enrsRetour = new List<BRIDATOEnrCorresp_modeles_cycles>();
            foreach (ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles entite in entites)
            {
                if (entite != null)
                {
                    enrsRetour.Add(this.EntiteToEnr(entite));
                }
            }

            return enrsRetour.ToArray();
        }

        /// <summary>
        /// Builds a new entity each call, and returns null for a null record.
        /// </summary>
        public static ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles EnrToEntite(BRIDATOEnrCorresp_modeles_cycles enr)
        {
            if (enr == null)
            {
                return null;
            }

            ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles entite = new ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Keeps position and length, with null records mapped to null.
        /// </summary>
        public static ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles[] EnrsToEntites(IEnumerable<BRIDATOEnrCorresp_modeles_cycles> enrs)
        {
            List<ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles> entites = new List<ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles>();
            foreach (BRIDATOEnrCorresp_modeles_cycles enr in enrs)
            {
                if (enr == null)
                {
                    entites.Add(null);
                }
                else
                {
                    ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles entite = new ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles();
                    CopieEnrToEntite(enr, ref entite);
                    entites.Add(entite);
                }
            }
            return entites.ToArray();
        }
        #endregion Passage Enregistrement en Entité

        #region SauvegardeEnregistrement

        /// <summary>
        /// A null entity throws before lookup. The returned entity is rebuilt from the record the
        /// base save hands back, not the instance passed in.
        /// </summary>
        public ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles SauvegardeEnregistrement(ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Nulls are dropped in EntiteToEnr before the save, so the output follows only the
        /// non-null inputs.
        /// </summary>
        public ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles[] SauvegardeEnregistrements(IEnumerable<ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles> entites)
        {
            BRIDATOEnrCorresp_modeles_cycles[] enrsEditer = EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(enrsEditer));
        }
        #endregion SauvegardeEnregistrement

        #region Select
        /// <summary>
        /// A key with no matching row gives null.
        /// </summary>
        public ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(base.SelectUnEnregistrement(clePrimaire, null));
        }

        #endregion Select

        #region Delete

        public override bool DeleteEnregistrement(BRIDATOEnrCorresp_modeles_cycles enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// A string key goes straight to the base delete. Any other key type first calls
        /// SelectUnEnregistrement, and its result is not used.
        /// </summary>
        public override bool DeleteEnregistrement(Object clePrimaire)
        {
            if (clePrimaire is string) { }
            else
            {
                this.SelectUnEnregistrement(clePrimaire);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Selects with the same condition, then deletes through the base.
        /// </summary>
        public override bool DeleteEnregistrements(string condition)
        {
            this.SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// A null or empty array returns true and never reaches the base.
        /// </summary>
        public override bool DeleteEnregistrements(BRIDATOEnrCorresp_modeles_cycles[] enregistrements)
        {
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Overload resolution picks the DeleteEnregistrement overload matching the Id's type. A
        /// string Id lands on the string overload below, which deletes by a condition on sId.
        /// </summary>
        public bool DeleteEnregistrement(ICompte.Gestion.Entites.Dossier.D_Compta.CorrespModelesCycles entite)
        {
            return this.DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Single quotes are doubled, so "AB'C" gives "(&lt;column for sId&gt;='AB''C')". A null id
        /// becomes "(&lt;column&gt;='')", because string.Format writes nothing for null.
        /// </summary>
        public bool DeleteEnregistrement(string id)
        {
            return this.DeleteEnregistrements(string.Format("({0}='{1}')", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCorresp_modeles_cycles), "sId"), id?.Replace("'", "''")));
        }
        #endregion
    }
}
