/*
 * Maps the table declared as PARAMETRAGE between BRIDATOEnrParametrage records and Parametrage
 * entities, which hold an integer Id, two account strings, a cycle number and two flags. Saving
 * converts each entity to a record: a new one when Id is 0, otherwise the record found for that
 * Id. The record goes to the inherited save, and the result comes back as a new entity. Deletion
 * by entity or Id builds a numeric SQL condition on the Id column and goes through the
 * condition-based delete. The record's setters cap both account strings at 13 characters and log
 * each differing assignment through AjouteHistoriqueModification.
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
    /// Parametrage
    /// </summary>
    public class BRIDATOTableParametrage : BRIDATOTable<BRIDATOEnrParametrage>
    {
        #region Constructeur

        /// <summary>
        /// Parametrage
        /// </summary>
        public BRIDATOTableParametrage(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        #endregion

        #region Propriétés

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrParametrage); }

        /// <summary>
        /// Rebuilds new entities from the inherited enregistrements collection on every read, with
        /// null records kept as null entries.
        /// </summary>
        public Entites.Commun.C_Compta.Parametrage[] Entites
        {
            get { return EnrsToEntites(enregistrements); }
        }

        #endregion

        #region Conversions

        private void CopieEntiteToEnr(Entites.Commun.C_Compta.Parametrage entite, ref BRIDATOEnrParametrage enr)
        {
            enr.iId = entite.Id;
            enr.sCptEuroDeb = entite.CptEuroDeb;
            enr.sCptEuroCre = entite.CptEuroCre;
            enr.iVerCycle = entite.VerCycle;
            enr.bAvancement = entite.Avancement;
            enr.bSfDosCodeUnq = entite.SfDosCodeUnq;
        }

        private static void CopieEnrToEntite(BRIDATOEnrParametrage enr, ref Entites.Commun.C_Compta.Parametrage entite)
        {
            entite.Id = enr.iId;
            entite.CptEuroDeb = enr.sCptEuroDeb;
            entite.CptEuroCre = enr.sCptEuroCre;
            entite.VerCycle = enr.iVerCycle;
            entite.Avancement = enr.bAvancement;
            entite.SfDosCodeUnq = enr.bSfDosCodeUnq;
        }

        #region Entité <-> Enregistrement
        /// <summary>
        /// Id 0 means a new row, and a blank record is created without any query. Any other Id is
        /// looked up. If nothing is found, a positive Id throws, while a negative one falls back to
        /// a blank record that then receives that negative Id. Example: Id 5 with no matching
        /// record raises the exception, and Id 0 never does.
        /// </summary>
        public BRIDATOEnrParametrage EntiteToEnr(Entites.Commun.C_Compta.Parametrage entite)
        {
            if (entite == null)
            {
                return null;
            }

            // Recherche l'enregistrement correspondant.
            BRIDATOEnrParametrage enr = entite.Id == 0 ? new BRIDATOEnrParametrage() : SelectUnEnregistrement(entite.Id);
            
            // Si non trouvé, création d'un nouvel enregistrement.
            if (enr is null)
            {
                // Only reachable for a nonzero Id, since Id 0 always gets a fresh record above.
                if (entite.Id > 0)
                {
                    throw new Exception($"Impossible de trouver de Parametrage avec l'id : {entite.Id}");
                }

                enr = new BRIDATOEnrParametrage();
            }

            // Copie de l'entité sur l'enregistrement.
            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }

        /// <summary>
        /// recupAll runs before the loop. Null entities are left out, so the result may be shorter
        /// than the input, and an exception from a single conversion, such as an unknown positive
        /// Id, stops the whole batch.
        /// </summary>
        public BRIDATOEnrParametrage[] EntiteToEnr(IEnumerable<Entites.Commun.C_Compta.Parametrage> entites)
        {
            recupAll();

            var lstEnrs = new List<BRIDATOEnrParametrage>();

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
        /// Returns a new entity with all six fields copied, or null for a null record.
        /// </summary>
        public static Entites.Commun.C_Compta.Parametrage EnrToEntite(BRIDATOEnrParametrage enr)
        {
            // Nouvelle entité ou null
            if (enr == null)
            {
                return null;
            }

            var entite = new Entites.Commun.C_Compta.Parametrage();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Keeps positions: each null record becomes a null entry, so the array length matches the
        /// input.
        /// </summary>
        public static Entites.Commun.C_Compta.Parametrage[] EnrsToEntites(IEnumerable<BRIDATOEnrParametrage> enrs)
        {
            var lstEntites = new List<Entites.Commun.C_Compta.Parametrage>();

            foreach (var enr in enrs)
            {
                var entite = enr != null ? new Entites.Commun.C_Compta.Parametrage() : null;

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
        /// Throws for a null entity. It also propagates the not-found exception from EntiteToEnr
        /// for a positive Id with no record, before anything is saved.
        /// </summary>
        public Entites.Commun.C_Compta.Parametrage SauvegardeEnregistrement(Entites.Commun.C_Compta.Parametrage entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }

            var enr = SauvegardeEnregistrement(EntiteToEnr(entite));
            return EnrToEntite(enr);
        }

        /// <summary>
        /// The batch conversion drops null entities and runs before the save, so an unknown
        /// positive Id anywhere in the input aborts the call before SauvegardeEnregistrements is
        /// reached.
        /// </summary>
        public Entites.Commun.C_Compta.Parametrage[] SauvegardeEnregistrements(IEnumerable<Entites.Commun.C_Compta.Parametrage> entites)
        {
            var enrs = EntiteToEnr(entites);
            var enrSauvegardes = SauvegardeEnregistrements(enrs);
            return EnrsToEntites(enrSauvegardes);
        }
        #endregion
        #endregion

        #region Sélections d'entités

        /// <summary>
        /// Null when no record matches the key.
        /// </summary>
        public Entites.Commun.C_Compta.Parametrage SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire, null));
        }

        #endregion

        #region Suppression enregistrement(s) et entité(s)
        public override bool DeleteEnregistrement(BRIDATOEnrParametrage enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Keys that are not int are first selected through SelectUnEnregistrement; an int key goes
        /// directly to the inherited delete.
        /// </summary>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if (!(clePrimaire is int))
                this.SelectUnEnregistrement(clePrimaire, null);

            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // The matching records are selected with the same condition before the base delete
            // runs.
            this.SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrParametrage[] enregistrements)
        {
            // Null or empty input counts as success and skips the base call.
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }

            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// entite.Id is an int, so overload resolution picks the int version below rather than the
        /// object override. A null entity throws on the Id access.
        /// </summary>
        public bool DeleteEnregistrement(Entites.Commun.C_Compta.Parametrage entite)
        {
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // The Id is inserted unquoted as a number, so Id 7 gives (column=7), using the column
            // text from ChampPourRequete for iId. The call then takes the condition-based delete
            // path above.
            return DeleteEnregistrements($"({BRIDATO.ICompte.Gestion.Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrParametrage), nameof(BRIDATOEnrParametrage.iId))}={id})");
        }

        #endregion
    }

    #endregion

    #region Attributs de Table

    /// <summary>
    /// Parametrage
    /// </summary>
    [BRIDATOAttributTableBdd("PARAMETRAGE", false)]
    public class BRIDATOEnrParametrage : BRIDATOEnr
    {
        #region Propriétés
        /// <summary>
        /// Type BRIDATO de cet enregistrement.
        /// </summary>
        /// <returns>Type BRIDATO</returns>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableParametrage);
        }
        #endregion

        #region Constructeur
        /// <summary>
        /// Parametrage
        /// </summary>
        public BRIDATOEnrParametrage() { }
        #endregion

        #region Champs privés
        [BRIDATOAttributRubriqueBdd("PAR_CODE", true)]
        private int private_iId;

        [BRIDATOAttributRubriqueBdd("PAR_CPT_EURO_DEB", false)]
        private string private_sCptEuroDeb = "";

        [BRIDATOAttributRubriqueBdd("PAR_CPT_EURO_CRE", false)]
        private string private_sCptEuroCre = "";

        [BRIDATOAttributRubriqueBdd("PAR_VER_CYCLE", false, "1")]
        private int private_iVerCycle;

        [BRIDATOAttributRubriqueBdd("PAR_AVANCEMENT", false, "true")]
        private bool private_bAvancement;

        [BRIDATOAttributRubriqueBdd("PAR_SF_DOS_CODE_UNQ", false, "true")]
        private bool private_bSfDosCodeUnq;

        #endregion

        #region Champs publics
        /// <summary>
        /// Like every non-string setter in this class, it stores the value and records a
        /// modification only when the value differs from the current one, so assigning the same Id
        /// twice logs once.
        /// </summary>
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
        /// Null is normalised to an empty string, and a value longer than 13 characters is kept as
        /// its first 13, so a 15-character account code loses its last two characters. The change
        /// check runs on the uncut value.
        /// </summary>
        public string sCptEuroDeb
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                
                if (!Equals(value, private_sCptEuroDeb))
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 13)
                    {
                        value = value.Substring(0, 13);
                    }
                    
                    private_sCptEuroDeb = value;
                    AjouteHistoriqueModification(nameof(private_sCptEuroDeb));
                }
            }

            get { return private_sCptEuroDeb; }
        }

        /// <summary>
        /// Same 13-character cap, null handling and change check as sCptEuroDeb.
        /// </summary>
        public string sCptEuroCre
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                
                if (!Equals(value, private_sCptEuroCre))
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 13)
                    {
                        value = value.Substring(0, 13);
                    }
                    
                    private_sCptEuroCre = value;
                    AjouteHistoriqueModification(nameof(private_sCptEuroCre));
                }
            }

            get { return private_sCptEuroCre; }
        }

        /// <summary>
        /// Stores and logs only a differing number; no range check is applied to the cycle value.
        /// </summary>
        public int iVerCycle
        {
            set
            {
                if (!Equals(value, private_iVerCycle))
                {
                    private_iVerCycle = value;
                    AjouteHistoriqueModification(nameof(private_iVerCycle));
                }
            }

            get { return private_iVerCycle; }
        }

        /// <summary>
        /// A flag assignment is logged only when it flips the stored value.
        /// </summary>
        public bool bAvancement
        {
            set
            {
                if (!Equals(value, private_bAvancement))
                {
                    private_bAvancement = value;
                    AjouteHistoriqueModification(nameof(private_bAvancement));
                }
            }

            get { return private_bAvancement; }
        }

        public bool bSfDosCodeUnq
        {
            set
            {
                if (!Equals(value, private_bSfDosCodeUnq))
                {
                    private_bSfDosCodeUnq = value;
                    AjouteHistoriqueModification(nameof(private_bSfDosCodeUnq));
                }
            }

            get { return private_bSfDosCodeUnq; }
        }

        #endregion

        #region Surcharges
        public override string ToString()
        {
            // The record's text form is its integer Id, for example "0" for a blank record created
            // by EntiteToEnr before any Id is copied.
            return private_iId.ToString();
        }
        #endregion
    }
    #endregion
}
