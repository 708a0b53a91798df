using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;
using static BRIDATO.ICompte.Gestion.Extension.BridatoEntityExtension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Table access for accounting journals; deleting a journal also deletes its batches, entries
    /// and entry history, keyed by journal code.
    /// </summary>
    public class BRIDATOTableJournal : BRIDATOTable<BRIDATOEnrJournal>
    {
        public BRIDATOTableJournal(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        /// <param name="bddcnx">objet connexion base de donnée doit déja etre ouvert</param>
        /// <param name="barchive"> défini si on utilise la bd hors represenattion ou en respresentation par defaut false </param>
        public BRIDATOTableJournal(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrJournal);
        }

        /// <summary>
        /// Loads matching rows into the table's records and returns their number; empty arguments
        /// apply no filter, order or limit.
        /// </summary>
        public int SelectEnrsParCondition(string psCondition = "", string psOrderBy = "", string psLimit = "")
        {
            return SQLSelectEnregistrements(psCondition, psOrderBy, psLimit);
        }

        private BRIDATOTableBordereau _TableBordereauLiee;

        private BRIDATOTableBordereau TableBordereauLiee
        {
            get
            {
                // The linked table is rebuilt when the connection changes, so deletions of linked
                // rows always use this table's current connection.
                if (_TableBordereauLiee == null || _TableBordereauLiee.getCnx() != cnx)
                    _TableBordereauLiee = new BRIDATOTableBordereau(cnx);
                return _TableBordereauLiee;
            }
        }

        private BRIDATOTableEcriture _TableEcritureLiee;

        private BRIDATOTableEcriture TableEcritureLiee
        {
            get
            {
                if (_TableEcritureLiee == null || _TableEcritureLiee.getCnx() != cnx)
                    _TableEcritureLiee = new BRIDATOTableEcriture(cnx);
                return _TableEcritureLiee;
            }
        }

        private BRIDATOTableHisto_ecriture _TableHistoEcritureLiee;

        private BRIDATOTableHisto_ecriture TableHistoEcritureLiee
        {
            get
            {
                if (_TableHistoEcritureLiee == null || _TableHistoEcritureLiee.getCnx() != cnx)
                    _TableHistoEcritureLiee = new BRIDATOTableHisto_ecriture(cnx);
                return _TableHistoEcritureLiee;
            }
        }

        /// <summary>
        /// Retourne tous les enregistrement sous la forme d'une entité de type <see cref="Journal"></see>
        /// </summary>
        public Journal[] Entites { get { return EnrsToEntites(enregistrements); } }

        /// <summary>
        /// Every stored field is overwritten from the entity, including fields the caller may not
        /// have set.
        /// </summary>
        private void CopieEntiteToEnr(Journal entite, ref BRIDATOEnrJournal enr)
        {

            enr.sId = entite.Id;
            enr.sLib = entite.Lib;
            enr.iNature = entite.Nature;
            enr.sType = entite.Type;
            enr.rTva = entite.Tva;
            enr.sCptTva = entite.CptTva;
            enr.sContrAuto = entite.ContrAuto;
            enr.sMon = entite.Mon;
            enr.iDerMois = entite.DerMois;
            enr.iDerAnnee = entite.DerAnnee;
            enr.sDerPiece = entite.DerPiece;
            enr.sRi0 = entite.Ri0;
            enr.sRi1 = entite.Ri1;
            enr.sRi2 = entite.Ri2;
            enr.sRi3 = entite.Ri3;
            enr.sRi4 = entite.Ri4;
            enr.sCf0 = entite.Cf0;
            enr.sCf1 = entite.Cf1;
            enr.sCf2 = entite.Cf2;
            enr.sCf3 = entite.Cf3;
            enr.sCf4 = entite.Cf4;
            enr.sCf5 = entite.Cf5;
            enr.sCf6 = entite.Cf6;
            enr.sCf7 = entite.Cf7;
            enr.sCf8 = entite.Cf8;
            enr.sCf9 = entite.Cf9;
            enr.sQte = entite.Qte;
            enr.sRechCpt = entite.RechCpt;
            enr.sGestionTva = entite.GestionTva;
            enr.sRazLib = entite.RazLib;
            enr.sRazNumCpt = entite.RazNumCpt;
            enr.sDupInt = entite.DupInt;
            enr.sEch = entite.Ech;
            enr.sLibContr = entite.LibContr;
            enr.iArbogedId = entite.ArbogedId;
            enr.sArbogedCh = entite.ArbogedCh;
            enr.sParSaisie = entite.ParSaisie;
            enr.dDateBloq = entite.DateBloq;
            enr.bIcompta = entite.Icompta;
            enr.bExt = entite.Ext;
            enr.sMasqPiece = entite.MasqPiece;
            enr.sMsqDate = entite.MsqDate;
            enr.bRuptJour = entite.RuptJour;
        }

        private static void CopieEnrToEntite(BRIDATOEnrJournal enr, ref Journal entite)
        {
            entite.Id = enr.sId;
            entite.Lib = enr.sLib;
            entite.Nature = enr.iNature;
            entite.Type = enr.sType;
            entite.Tva = enr.rTva;
            entite.CptTva = enr.sCptTva;
            entite.ContrAuto = enr.sContrAuto;
            entite.Mon = enr.sMon;
            entite.DerMois = enr.iDerMois;
            entite.DerAnnee = enr.iDerAnnee;
            entite.DerPiece = enr.sDerPiece;
            entite.Ri0 = enr.sRi0;
            entite.Ri1 = enr.sRi1;
            entite.Ri2 = enr.sRi2;
            entite.Ri3 = enr.sRi3;
            entite.Ri4 = enr.sRi4;
            entite.Cf0 = enr.sCf0;
            entite.Cf1 = enr.sCf1;
            entite.Cf2 = enr.sCf2;
            entite.Cf3 = enr.sCf3;
            entite.Cf4 = enr.sCf4;
            entite.Cf5 = enr.sCf5;
            entite.Cf6 = enr.sCf6;
            entite.Cf7 = enr.sCf7;
            entite.Cf8 = enr.sCf8;
            entite.Cf9 = enr.sCf9;
            entite.Qte = enr.sQte;
            entite.RechCpt = enr.sRechCpt;
            entite.GestionTva = enr.sGestionTva;
            entite.RazLib = enr.sRazLib;
            entite.RazNumCpt = enr.sRazNumCpt;
            entite.DupInt = enr.sDupInt;
            entite.Ech = enr.sEch;
            entite.LibContr = enr.sLibContr;
            entite.ArbogedId = enr.iArbogedId;
            entite.ArbogedCh = enr.sArbogedCh;
            entite.ParSaisie = enr.sParSaisie;
            entite.DateBloq = enr.dDateBloq;
            entite.Icompta = enr.bIcompta;
            entite.Ext = enr.bExt;
            entite.MasqPiece = enr.sMasqPiece;
            entite.MsqDate = enr.sMsqDate;
            entite.RuptJour = enr.bRuptJour;
        }

        /// <summary>
        /// Créer un enregistrement de la table depuis une entité de type <see cref="Journal"></see>
        /// </summary>
        /// <param name="entite">une entité de type <see cref="Journal"></see> </param>
        /// <returns>Un enregistrement de type <see cref="BRIDATOEnrJournal"></see></returns>
        public BRIDATOEnrJournal EntiteToEnr(Journal entite)
        {
            if (entite == null) return null;

            // The key is the journal code, supplied by the caller: an unknown code yields a new
            // record, so saving inserts rather than fails.
            BRIDATOEnrJournal enr = SelectUnEnregistrement(entite.Id);

            if (enr == null) enr = new BRIDATOEnrJournal();

            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }

        /// <summary>
        /// Créer un tableau d'enregistrements de la table depuis un tableau d'entités de type <see cref="Journal"></see>
        /// </summary>
        /// <param name="entites">Un tableau d'entités de type <see cref="Journal"></see> </param>
        /// <returns>Un tableau d'enregistrements de type <see cref="BRIDATOEnrJournal"></see></returns>
        public BRIDATOEnrJournal[] EntiteToEnr(IEnumerable<Journal> entites)
        {
            // All journals are loaded first, presumably so the per-entity lookups can be served
            // from the loaded set rather than one query each.
            recupAll();

            List<BRIDATOEnrJournal> enrs = new List<BRIDATOEnrJournal>();

            foreach (var entite in entites)
            {
                // Null entities are skipped, so the result may be shorter than the input.
                if (entite != null) enrs.Add(EntiteToEnr(entite));
            }

            return enrs.ToArray();
        }

        /// <summary>
        /// Créer une entité de type <see cref="Journal"></see> depuis un enregistrement de la table
        /// </summary>
        /// <param name="enr">Un enregistrement de type <see cref="BRIDATOEnrJournal"></see></param>
        /// <returns>Une entité de type <see cref="Journal"></see> </returns>
        public static Journal EnrToEntite(BRIDATOEnrJournal enr)
        {
            if (enr == null) return null;

            Journal entite = new Journal();

            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        /// <summary>
        /// Créer un tableau d'entités de type <see cref="Journal"></see> depuis un tableau d'enregistrements de la table
        /// </summary>
        /// <param name="enrs">Un tableau d'enregistrements de type <see cref="BRIDATOEnrJournal"></see></param>
        /// <returns>Un tableau d'entités de type <see cref="Journal"></see> </returns>
        public static Journal[] EnrsToEntites(IEnumerable<BRIDATOEnrJournal> enrs)
        {
            List<Journal> entites = new List<Journal>();

            // Null records stay as null entries, keeping length and order of the input.
            foreach (var enr in enrs)
            {
                entites.Add((enr == null) ? null : new Journal() { Id = enr.sId, Lib = enr.sLib, Nature = enr.iNature, Type = enr.sType, Tva = enr.rTva, CptTva = enr.sCptTva, ContrAuto = enr.sContrAuto, Mon = enr.sMon, DerMois = enr.iDerMois, DerAnnee = enr.iDerAnnee, DerPiece = enr.sDerPiece, Ri0 = enr.sRi0, Ri1 = enr.sRi1, Ri2 = enr.sRi2, Ri3 = enr.sRi3, Ri4 = enr.sRi4, Cf0 = enr.sCf0, Cf1 = enr.sCf1, Cf2 = enr.sCf2, Cf3 = enr.sCf3, Cf4 = enr.sCf4, Cf5 = enr.sCf5, Cf6 = enr.sCf6, Cf7 = enr.sCf7, Cf8 = enr.sCf8, Cf9 = enr.sCf9, Qte = enr.sQte, RechCpt = enr.sRechCpt, GestionTva = enr.sGestionTva, RazLib = enr.sRazLib, RazNumCpt = enr.sRazNumCpt, DupInt = enr.sDupInt, Ech = enr.sEch, LibContr = enr.sLibContr, ArbogedId = enr.iArbogedId, ArbogedCh = enr.sArbogedCh, ParSaisie = enr.sParSaisie, DateBloq = enr.dDateBloq, Icompta = enr.bIcompta, Ext = enr.bExt, MasqPiece = enr.sMasqPiece, MsqDate = enr.sMsqDate, RuptJour = enr.bRuptJour });
            }

            return entites.ToArray();
        }

        /// <summary>
        /// Créer ou modifier un enregistrement dans la table depuis une entité de type <see cref="Journal"></see>
        /// </summary>
        /// <param name="entite">Une entité de type <see cref="Journal"></see></param>
        /// <returns>L'entité correspondant à l'enregistrement après sauvegarde dans la table</returns>
        public Journal SauvegardeEnregistrement(Journal entite)
        {
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            // The result is read back from the saved record, not from the entity passed in.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Créer ou modifier un tableau d'enregistrements dans la table depuis un tableau d'entités de type <see cref="Journal"></see>
        /// </summary>
        /// <param name="entites">Un tableau d'entités de type <see cref="Journal"></see></param>
        /// <returns>Un tableau d'entités correspondant aux enregistrements après sauvegarde dans la table</returns>
        public Journal[] SauvegardeEnregistrements(IEnumerable<Journal> entites)
        {
            BRIDATOEnrJournal[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        /// <summary>
        /// Retourne l'entité de type <see cref="Journal"></see>  correspondant à la clé primaire passée en paramètre
        /// </summary>
        /// <param name="clePrimaire">la valeur de la clé primaire de l'enregistrement sélectionné</param>
        /// <returns>L'entité sélectionnée</returns>
        public Journal SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// Batches, entries and history are deleted before the journal row, so no linked row is
        /// left pointing at a deleted journal if the journal deletion succeeds.
        /// </summary>
        private void SupprimerEnregistrementsLies(string id)
        {

            TableBordereauLiee.DeleteParJnlCode(id);
            TableEcritureLiee.DeleteParJnlCode(id);
            TableHistoEcritureLiee.DeleteParJnlCode(id);

        }

        /// <summary>
        /// Same cascade for several journal codes in one call per linked table.
        /// </summary>
        private void SupprimerEnregistrementsLies(IEnumerable<string> ids)
        {

            TableBordereauLiee.DeleteParJnlCode(ids);
            TableEcritureLiee.DeleteParJnlCode(ids);
            TableHistoEcritureLiee.DeleteParJnlCode(ids);

        }

        /// <summary>
        /// Supprimer un enregistrement de la table
        /// </summary>
        /// <param name="enregistrement">L'enregistrement à supprimer</param>
        public override bool DeleteEnregistrement(BRIDATOEnrJournal enregistrement)
        {
            // Throws if the record is null, since its code is read before any deletion.
            SupprimerEnregistrementsLies(enregistrement.sId);
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Supprimer l'enregistrement possédant la valeur de clé primaire passée en paramètre
        /// </summary>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A string key is the journal code itself; any other key type is resolved through a
            // lookup to find the code.
            if (clePrimaire is String)
                SupprimerEnregistrementsLies((string)clePrimaire);
            else
            {
                BRIDATOEnrJournal enr = SelectUnEnregistrement(clePrimaire);

                // If no journal matches, linked rows are left alone and only the base deletion is
                // attempted.
                if (enr != null) SupprimerEnregistrementsLies(enr.sId);
            }

            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // Selection loads the matching journals into the records, whose codes drive the
            // cascade.
            if (SQLSelectEnregistrements(condition) > 0)
            {
                SupprimerEnregistrementsLies(enregistrements.Select(e => e.sId));
            }

            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrJournal[] enregistrements)
        {
            // A null or empty array returns true without touching any table.
            if (enregistrements == null || enregistrements.Count() == 0) return true;

            SupprimerEnregistrementsLies(enregistrements.Select(e => e.sId));

            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Supprimer l'enregistrement correspondant à l'entité passée en paramètre
        /// </summary>
        /// <param name="entite">L'entité correspondant à l'enregistrement à supprimer</param>
        public bool DeleteEnregistrement(Journal entite)
        {
            // Throws if the entity is null.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(string id)
        {
            // Single quotes are doubled so a code such as A'B gives the literal 'A''B'; a null id
            // gives an empty literal ''.
            return DeleteEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrJournal).ChampPourRequete(nameof(BRIDATOEnrJournal.sId)), id?.Replace("'", "''")));
        }
    }
}
