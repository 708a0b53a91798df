/*
 * Maps BridatoBanqueVentile entities to and from BRIDATO_BANQUE_VENTILE records, and looks up
 * records by their BRIDATO_LI_CODE values. SelectEnrsParLiCode turns a list of ints into an IN
 * condition and runs it through SQLSelectEnregistrements. It then hands back the table's
 * enregistrements, which SelectEntitesParLiCode and Entites convert to entities. Saving converts
 * entities to records (new for id 0, otherwise fetched and overwritten), calls the base save and
 * converts the result back. Deletes by id or entity pass a condition string that is first
 * selected, then given to the base delete. The record class logs changed fields by private name
 * through its setters.
 */
using Bridato.UtilsDivers;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;
namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Table access for BRIDATO_BANQUE_VENTILE, adding conversion between records and
    /// BridatoBanqueVentile entities plus lookups by linked line code.
    /// </summary>
    public class BRIDATOTableBridato_banque_ventile : BRIDATOTable<BRIDATOEnrBridato_banque_ventile>
    {
        public BRIDATOTableBridato_banque_ventile(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        /// <summary>
        /// With only a connection, the one-argument constructor above is chosen, since C# prefers
        /// the overload without default parameters; both leave the archive flag false.
        /// </summary>
        public BRIDATOTableBridato_banque_ventile(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrBridato_banque_ventile);
        }

        public BRIDATOEnrBridato_banque_ventile[] SelectEnrsParLiCode(IEnumerable<int> idsLies)
        {
            // Null or empty input returns an empty array without querying. This also keeps
            // Substring(1) below from running on an empty string, where it would throw
            // ArgumentOutOfRangeException.
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrBridato_banque_ventile[0];

            // Each id is prefixed with a comma, then the first comma is dropped: ids 4, 9 and 15
            // build ",4,9,15", which becomes "4,9,15".
            string ids = "";

            foreach (var id in idsLies)
                ids += "," + id;

            // The condition reads "(<column> IN (4,9,15))", using the column text ChampPourRequete
            // gives for iLiCode. idsLies is enumerated twice (Count, then foreach), so a lazy
            // sequence is evaluated twice. The result is whatever the select left in
            // enregistrements.
            SQLSelectEnregistrements($"({typeof(BRIDATOEnrBridato_banque_ventile).ChampPourRequete( nameof(BRIDATOEnrBridato_banque_ventile.iLiCode))} IN ({ids.Substring(1)}))");
            return enregistrements;
        }

        /// <summary>
        /// Converts the matched records; a null or empty id list gives an empty entity array.
        /// </summary>
        public BridatoBanqueVentile[] SelectEntitesParLiCode(IEnumerable<int> idLies)
        {
            return EnrsToEntites(SelectEnrsParLiCode(idLies));
        }

        /// <summary>
        /// Converts the records the base currently holds, keeping null slots so length and order
        /// match.
        /// </summary>
        public BridatoBanqueVentile[] Entites => EnrsToEntites(enregistrements);

        #region Copie

        /// <summary>
        /// Fields pass through the record setters. Lib, Libcplt, Piece, Cpt, Note and LiGed are cut
        /// to 50, 250, 8, 13, 45 and 32 chars, null strings become "", and only values that differ
        /// from the fetched record are logged.
        /// </summary>
        private void CopieEntiteToEnr(BridatoBanqueVentile entite, ref BRIDATOEnrBridato_banque_ventile enr)
        {
            enr.iId = entite.Id;
            enr.iCode = entite.Code;
            enr.iLiCode = entite.LiCode;
            enr.sLib = entite.Lib;
            enr.dDate = entite.Date;
            enr.sLibcplt = entite.Libcplt;
            enr.rReleve = entite.Releve;
            enr.sPiece = entite.Piece;
            enr.sCpt = entite.Cpt;
            enr.sNote = entite.Note;
            enr.rDeb = entite.Deb;
            enr.rCre = entite.Cre;
            enr.sLiGed = entite.LiGed;
        }

        /// <summary>
        /// Copies values as stored, so after a save and reload, a string that was too long comes
        /// back at its truncated length.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrBridato_banque_ventile enr, ref BridatoBanqueVentile entite)
        {
            entite.Id = enr.iId;
            entite.Code = enr.iCode;
            entite.LiCode = enr.iLiCode;
            entite.Lib = enr.sLib;
            entite.Date = enr.dDate;
            entite.Libcplt = enr.sLibcplt;
            entite.Releve = enr.rReleve;
            entite.Piece = enr.sPiece;
            entite.Cpt = enr.sCpt;
            entite.Note = enr.sNote;
            entite.Deb = enr.rDeb;
            entite.Cre = enr.rCre;
            entite.LiGed = enr.sLiGed;
        }
        #endregion

        #region Conversion

        public BRIDATOEnrBridato_banque_ventile EntiteToEnr(BridatoBanqueVentile entite)
        {
            if (entite == null)
                return null;

            // Id 0 gives a new record, and any other id is fetched. A positive id with no row
            // throws with the id in the message. A negative id with no row gets a new record,
            // which the copy below stamps with that negative id; for example, Id -4 yields a fresh
            // record with iId -4.
            var enr = (entite.Id == 0 ? new BRIDATOEnrBridato_banque_ventile() : SelectUnEnregistrement(entite.Id)) ?? (entite.Id > 0 ? throw new Exception($"Impossible de trouver de BridatoBanqueVentile avec l'id : {entite.Id}") : new BRIDATOEnrBridato_banque_ventile());

            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }

        public BRIDATOEnrBridato_banque_ventile[] EntiteToEnr(IEnumerable<BridatoBanqueVentile> entites)
        {
            // recupAll runs once, before the per-entity lookups made in the loop.
            recupAll();

            var enrs = new List<BRIDATOEnrBridato_banque_ventile>();

            // Null entities are skipped, so positions in the result can differ from the input; a
            // null collection throws on enumeration.
            foreach (var entite in entites)
                if (entite != null)
                    enrs.Add(EntiteToEnr(entite));

            return enrs.ToArray();
        }

        public static BridatoBanqueVentile EnrToEntite(BRIDATOEnrBridato_banque_ventile enr)
        {
            if (enr == null)
                return null;

            var entite = new BridatoBanqueVentile();

            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        public static BridatoBanqueVentile[] EnrsToEntites(IEnumerable<BRIDATOEnrBridato_banque_ventile> enrs)
        {
            var entites = new List<BridatoBanqueVentile>();

            // Nulls stay in place here, so the output length equals the input length.
            foreach (var enr in enrs)
                entites.Add(enr == null ? null : EnrToEntite(enr));

            return entites.ToArray();
        }
        #endregion

        #region Sauvegarde

        public BridatoBanqueVentile SauvegardeEnregistrement(BridatoBanqueVentile entite)
        {
            // Null is refused because EntiteToEnr would return null. The caller gets a new entity
            // built from the record the base save returns.
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public BridatoBanqueVentile[] SauvegardeEnregistrements(IEnumerable<BridatoBanqueVentile> entites)
        {
            // Null entries vanish during conversion, so the returned array may be shorter than the
            // input.
            var enrs = EntiteToEnr(entites);

            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }
        #endregion

        #region Select
        public BridatoBanqueVentile SelectUneEntite(object clePrimaire)
        {
            // A null record from SelectUnEnregistrement becomes a null entity.
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }
        #endregion

        #region Suppression

        public override bool DeleteEnregistrement(BRIDATOEnrBridato_banque_ventile enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A non-int key is looked up first and the result discarded. An argument typed as int
            // binds to DeleteEnregistrement(int) instead, so only a boxed int arrives here.
            if (!(clePrimaire is int))
                SelectUnEnregistrement(clePrimaire);

            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // Selects the matching records with the same condition before the base delete.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrBridato_banque_ventile[] enregistrements)
        {
            // Null or empty input returns true without calling the base.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(BridatoBanqueVentile entite)
        {
            // entite.Id is an int, so this goes through the condition-based overload; a null
            // entity throws NullReferenceException.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // Example: id 5 deletes with "(<column>=5)", where the column text comes from
            // ChampPourRequete for iId.
            return DeleteEnregistrements($"({typeof(BRIDATOEnrBridato_banque_ventile).ChampPourRequete( nameof(BRIDATOEnrBridato_banque_ventile.iId))}={id})");
        }

        #endregion
    }

    /// <summary>
    /// Record for table BRIDATO_BANQUE_VENTILE; declared lengths match the truncation in each
    /// setter.
    /// </summary>
    [BRIDATOAttributTableBdd("BRIDATO_BANQUE_VENTILE", false, false)]
    public class BRIDATOEnrBridato_banque_ventile : BRIDATOEnr
    {
        /// <summary>
        /// The id field uses eDefaut, unlike the BRIDATO_BQR_CODE field of
        /// BRIDATOEnrBridato_banque_releve, which uses eDefautAutoIdentifiant.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BRIDATO_BQE_VEN_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 0)]
        int private_iId;
        [BRIDATOAttributRubriqueBdd("BRIDATO_CODE", false, "0", true, false, 1, 0)]
        int private_iCode;
        /// <summary>
        /// This is the value SelectEnrsParLiCode filters on with its IN list.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_CODE", false, "0", true, false, 1, 0)]
        int private_iLiCode;
        [BRIDATOAttributRubriqueBdd("BRIDATO_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 50)]
        string private_sLib = "";
        /// <summary>
        /// The attribute gives 8 as last argument, but the field is a DateTime and its setter cuts
        /// nothing.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BRIDATO_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 8)]
        DateTime private_dDate;
        [BRIDATOAttributRubriqueBdd("BRIDATO_LIBCPLT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 250)]
        string private_sLibcplt = "";
        [BRIDATOAttributRubriqueBdd("BRIDATO_RELEVE", false, "0", true, false, 1, 0)]
        double private_rReleve;
        [BRIDATOAttributRubriqueBdd("BRIDATO_PIECE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 8)]
        string private_sPiece = "";
        [BRIDATOAttributRubriqueBdd("BRIDATO_CPT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 13)]
        string private_sCpt = "";
        [BRIDATOAttributRubriqueBdd("BRIDATO_NOTE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 45)]
        string private_sNote = "";
        [BRIDATOAttributRubriqueBdd("BRIDATO_DEB", false, "0", true, false, 1, 0)]
        double private_rDeb;
        [BRIDATOAttributRubriqueBdd("BRIDATO_CRE", false, "0", true, false, 1, 0)]
        double private_rCre;
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_GED", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 32)]
        string private_sLiGed = "";
        #region Constructeurs
        /// <summary>
        /// Every field keeps its initializer or type default: numbers at 0, strings at "" and dDate
        /// at DateTime.MinValue. Nothing is logged.
        /// </summary>
        public BRIDATOEnrBridato_banque_ventile()
        {
        }
        #endregion
        #region Table
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableBridato_banque_ventile);
        }
        #endregion
        public override string ToString()
        {
            return private_iId.ToString();
        }
        #region Accesseur en lecture et ecriture
        public int iId
        {
            get
            {
                return (private_iId);
            }
            set
            {
                if (value != private_iId)
                {
                    private_iId = value;
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }
        public int iCode
        {
            get
            {
                return (private_iCode);
            }
            set
            {
                if (value != private_iCode)
                {
                    private_iCode = value;
                    AjouteHistoriqueModification("private_iCode");
                }
            }
        }
        public int iLiCode
        {
            get
            {
                return (private_iLiCode);
            }
            set
            {
                if (value != private_iLiCode)
                {
                    private_iLiCode = value;
                    AjouteHistoriqueModification("private_iLiCode");
                }
            }
        }
        public string sLib
        {
            get
            {
                return (private_sLib);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sLib)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 50)
                        value = value.Substring(0, 50);
                    private_sLib = value;
                    AjouteHistoriqueModification("private_sLib");
                }
            }
        }
        public DateTime dDate
        {
            get
            {
                return (private_dDate);
            }
            set
            {
                // DateTime inequality compares ticks only, so a value that differs only in Kind is
                // not stored and logs nothing.
                if (value != private_dDate)
                {
                    private_dDate = value;
                    AjouteHistoriqueModification("private_dDate");
                }
            }
        }
        public string sLibcplt
        {
            get
            {
                return (private_sLibcplt);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sLibcplt)
                {
                    // Keeps the first 250 chars, the widest column of this record.
                    if (!string.IsNullOrEmpty(value) && value.Length > 250)
                        value = value.Substring(0, 250);
                    private_sLibcplt = value;
                    AjouteHistoriqueModification("private_sLibcplt");
                }
            }
        }
        public double rReleve
        {
            get
            {
                return (private_rReleve);
            }
            set
            {
                // The exact double comparison means any bit-level difference, such as 0.1+0.2
                // against 0.3, counts as a change.
                if (value != private_rReleve)
                {
                    private_rReleve = value;
                    AjouteHistoriqueModification("private_rReleve");
                }
            }
        }
        public string sPiece
        {
            get
            {
                return (private_sPiece);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sPiece)
                {
                    // A 10-char piece number keeps only its first 8.
                    if (!string.IsNullOrEmpty(value) && value.Length > 8)
                        value = value.Substring(0, 8);
                    private_sPiece = value;
                    AjouteHistoriqueModification("private_sPiece");
                }
            }
        }
        public string sCpt
        {
            get
            {
                return (private_sCpt);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sCpt)
                {
                    // Account text keeps 13 chars, the same width as the account column of
                    // BRIDATOEnrBridato_banque_param.
                    if (!string.IsNullOrEmpty(value) && value.Length > 13)
                        value = value.Substring(0, 13);
                    private_sCpt = value;
                    AjouteHistoriqueModification("private_sCpt");
                }
            }
        }
        public string sNote
        {
            get
            {
                return (private_sNote);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sNote)
                {
                    // Notes are cut at 45 chars; a 50-char note loses its last 5.
                    if (!string.IsNullOrEmpty(value) && value.Length > 45)
                        value = value.Substring(0, 45);
                    private_sNote = value;
                    AjouteHistoriqueModification("private_sNote");
                }
            }
        }
        public double rDeb
        {
            get
            {
                return (private_rDeb);
            }
            set
            {
                // This is an exact double comparison, so assigning -0.0 over 0.0 is not a change,
                // while any differing amount is logged.
                if (value != private_rDeb)
                {
                    private_rDeb = value;
                    AjouteHistoriqueModification("private_rDeb");
                }
            }
        }
        public double rCre
        {
            get
            {
                return (private_rCre);
            }
            set
            {
                if (value != private_rCre)
                {
                    private_rCre = value;
                    AjouteHistoriqueModification("private_rCre");
                }
            }
        }
        public string sLiGed
        {
            get
            {
                return (private_sLiGed);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sLiGed)
                {
                    // Keeps 32 chars; longer text is cut after the comparison, so an input longer
                    // than the stored text with the same first 32 chars is still logged.
                    if (!string.IsNullOrEmpty(value) && value.Length > 32)
                        value = value.Substring(0, 32);
                    private_sLiGed = value;
                    AjouteHistoriqueModification("private_sLiGed");
                }
            }
        }
        #endregion
    }
}
