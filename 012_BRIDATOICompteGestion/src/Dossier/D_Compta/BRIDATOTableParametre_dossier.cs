/*
 * Maps accounting-file settings between stored records and ParametreDossier objects, and routes
 * saves, lookups and deletes through the generic table base. Two private copy methods move every
 * field one-to-one, one in each direction. The public conversion methods wrap them with null
 * handling. For entities, they also decide whether to start a new record or to fill one looked up
 * by id. Saves run in a chain: entity to record, then the base save, then record back to a new
 * entity. Deletes by entity or int id become a where-clause delete, which first runs a select with
 * the same condition.
 */
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Table access for the accounting file's settings records, with conversion between stored
    /// records (BRIDATOEnrParametre_dossier) and business objects (ParametreDossier). Loading,
    /// saving and deleting go through the generic BRIDATOTable base.
    /// </summary>
    public class BRIDATOTableParametre_dossier : BRIDATOTable<BRIDATOEnrParametre_dossier>
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="bddcnx">Connexion à la bdd</param>
        public BRIDATOTableParametre_dossier(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        { }

        /// <summary>
        /// A call with only the connection binds to the one-argument constructor above, because C#
        /// prefers an overload that needs no default arguments; both constructors pass barchive
        /// false in that case.
        /// </summary>
        public BRIDATOTableParametre_dossier(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        { }

        /// <summary>
        /// Reports the record type this table handles, matching the generic argument given to
        /// BRIDATOTable.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrParametre_dossier);
        }

        /// <summary>
        /// Rebuilt on every read from the inherited enregistrements collection. Each read returns a
        /// new array of new ParametreDossier objects, so edits to them never touch the records
        /// until passed back through a save. A null record yields a null entry at the same
        /// position.
        /// </summary>
        public ParametreDossier[] Entites
        {
            get { return EnrsToEntites(this.enregistrements); }
        }

        #region "méthodes d'échange avec le monde extérieur"

        #region "private"

        /// <summary>
        /// Copies every entity field onto the record, including the id, and only reads from the
        /// entity. The date fields run DebEx0 and FinEx0 first, then DebEx1 to DebEx9 and FinEx1 to
        /// FinEx9, while MonEx starts at 1. A field added to ParametreDossier or the record must be
        /// added here and in CopieEnrToEntite, or it is silently neither saved nor loaded.
        /// </summary>
        private void CopieEntiteToEnr(ParametreDossier entite, ref BRIDATOEnrParametre_dossier enr)
        {
            enr.iId = entite.Id;
            enr.dDebEx0 = entite.DebEx0;
            enr.dFinEx0 = entite.FinEx0;
            enr.dDebEx1 = entite.DebEx1;
            enr.dDebEx2 = entite.DebEx2;
            enr.dDebEx3 = entite.DebEx3;
            enr.dDebEx4 = entite.DebEx4;
            enr.dDebEx5 = entite.DebEx5;
            enr.dDebEx6 = entite.DebEx6;
            enr.dDebEx7 = entite.DebEx7;
            enr.dDebEx8 = entite.DebEx8;
            enr.dDebEx9 = entite.DebEx9;
            enr.dFinEx1 = entite.FinEx1;
            enr.dFinEx2 = entite.FinEx2;
            enr.dFinEx3 = entite.FinEx3;
            enr.dFinEx4 = entite.FinEx4;
            enr.dFinEx5 = entite.FinEx5;
            enr.dFinEx6 = entite.FinEx6;
            enr.dFinEx7 = entite.FinEx7;
            enr.dFinEx8 = entite.FinEx8;
            enr.dFinEx9 = entite.FinEx9;
            enr.sMonEx1 = entite.MonEx1;
            enr.sMonEx2 = entite.MonEx2;
            enr.sMonEx3 = entite.MonEx3;
            enr.sMonEx4 = entite.MonEx4;
            enr.sMonEx5 = entite.MonEx5;
            enr.sMonEx6 = entite.MonEx6;
            enr.sMonEx7 = entite.MonEx7;
            enr.sMonEx8 = entite.MonEx8;
            enr.sMonEx9 = entite.MonEx9;
            enr.dEdDef = entite.EdDef;
            enr.iLongCpt = entite.LongCpt;
            enr.iArchHisto = entite.ArchHisto;
            enr.bQte = entite.Qte;
            enr.sDupInt = entite.DupInt;
            enr.sRazLib = entite.RazLib;
            enr.sRazNumCpt = entite.RazNumCpt;
            enr.iNbEnregN = entite.NbEnregN;
            enr.dRevDate = entite.RevDate;
            enr.sCptEcartDeb = entite.CptEcartDeb;
            enr.sCptEcartCre = entite.CptEcartCre;
            enr.sRevJnl = entite.RevJnl;
            enr.iVerCycle = entite.VerCycle;
            enr.sEch = entite.Ech;
            enr.bRechCpt = entite.RechCpt;
            enr.iInfoTrans = entite.InfoTrans;
            enr.iNivAna = entite.NivAna;
            enr.bAna6 = entite.Ana6;
            enr.bAna7 = entite.Ana7;
            enr.bGestionTva = entite.GestionTva;
            enr.sCerfaTva = entite.CerfaTva;
            enr.sCerfaTvaTm = entite.CerfaTvaTm;
            enr.bAnnexeTva = entite.AnnexeTva;
            enr.rEcartTva = entite.EcartTva;
            enr.sNumOrgEdi = entite.NumOrgEdi;
            enr.sMisCode = entite.MisCode;
            enr.sContrJnl = entite.ContrJnl;
            enr.sContrDate = entite.ContrDate;
            enr.sIdCdi = entite.IdCdi;
            enr.sIdConseil = entite.IdConseil;
            enr.sIdOga = entite.IdOga;
            enr.iIdOgaAnnee = entite.IdOgaAnnee;
            enr.sNumadh = entite.Numadh;
            enr.sIdRdi = entite.IdRdi;
            enr.dDerRan = entite.DerRan;
            enr.sVisaDiffCab = entite.VisaDiffCab;
            enr.bRetirerCts = entite.RetirerCts;
            enr.bSaisieEnc = entite.SaisieEnc;
            enr.bCadrerSurExo = entite.CadrerSurExo;
            enr.sRappBq = entite.RappBq;
            enr.sNumOrigLiasse = entite.NumOrigLiasse;
            enr.sPosDebCre = entite.PosDebCre;
            enr.bAutoVentil = entite.AutoVentil;
            enr.iChoixSaisie = entite.ChoixSaisie;
            enr.bChoixTableauDeBord = entite.ChoixTableauDeBord;
            enr.bRelAdr = entite.RelAdr;
            enr.iSaisieWeb = entite.SaisieWeb;
            enr.bGestionMultiHt = entite.GestionMultiHt;
            enr.bAnaNonHierarchique = entite.AnaNonHierarchique;
            enr.bAna12345 = entite.Ana12345;
            enr.bRegroupWeb = entite.RegroupWeb;
            enr.bRelDossier = entite.RelDossier;
            enr.iModePublicationIcompte = entite.ModePublicationIcompte;
            enr.dDateValeurIcompte = entite.DateValeurIcompte;
            enr.sJnxBloq = entite.JnxBloq;
            enr.bAssocieDia = entite.AssocieDia;
            enr.rSeuilLet = entite.SeuilLet;
            enr.sFpTexte = entite.FpTexte;
            enr.bMultiDevise = entite.MultiDevise;
            enr.sAffTabBord = entite.AffTabBord;
            enr.sActFamilleOga = entite.ActFamilleOga;
            enr.sActLibreOga = entite.ActLibreOga;
            enr.sOriAff = entite.OriAff;
            enr.bMultiDeviseDiv = entite.MultiDeviseDiv;
            enr.bGroupeTva = entite.GroupeTva;
            enr.sDosPaie = entite.DosPaie;
            enr.sCabdos = entite.Cabdos;
            enr.sAnaLibN1 = entite.AnaLibN1;
            enr.sAnaLibN2 = entite.AnaLibN2;
            enr.sAnaLibN3 = entite.AnaLibN3;
            enr.sCltLib = entite.CltLib;
            enr.sMasqueRum = entite.MasqueRum;
            enr.iTaillePied = entite.TaillePied;
            enr.bRanDupNotes = entite.RanDupNotes;
            enr.bEnvoiEmailCli = entite.EnvoiEmailCli;
            enr.bMailBridatoBanque = entite.MailBridatoBanque;
            enr.bDaFmSdpbg = entite.DaFmSdpbg;
            enr.bDaFmDcf = entite.DaFmDcf;
            enr.bDaFmCg = entite.DaFmCg;
            enr.bDaFmArch = entite.DaFmArch;
            enr.bDaNcNc = entite.DaNcNc;
            enr.sTrfJnl = entite.TrfJnl;
            enr.bInitEcrSimu = entite.InitEcrSimu;
            enr.sFourLib = entite.FourLib;
            enr.bPasexprimEuro = entite.PasexprimEuro;
            enr.bBridatoBanqueLet = entite.BridatoBanqueLet;
            enr.bUrlPiece = entite.UrlPiece;
            enr.bDesactiveOcr = entite.DesactiveOcr;
            enr.bCptValidation = entite.CptValidation;
            enr.sAffDateEdition = entite.AffDateEdition;
            enr.iHistoWeb = entite.HistoWeb;
            enr.sSituTva = entite.SituTva;
            enr.rCoefDeduc = entite.CoefDeduc;
            enr.sImportMeg = entite.ImportMeg;
            enr.bRanSuppLienDa = entite.RanSuppLienDa;
            enr.bIcompta = entite.Icompta;
            enr.dDateBlocEnt = entite.DateBlocEnt;
            enr.bAdherScons = entite.AdherScons;
            enr.sSaisie = entite.Saisie;
            enr.bLetPartiel = entite.LetPartiel;
        }

        /// <summary>
        /// Mirror of CopieEntiteToEnr, field for field in the same order. It is static because it
        /// needs no table state, which lets the static EnrToEntite and EnrsToEntites use it without
        /// an instance.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrParametre_dossier enr, ref ParametreDossier entite)
        {
            entite.Id = enr.iId;
            entite.DebEx0 = enr.dDebEx0;
            entite.FinEx0 = enr.dFinEx0;
            entite.DebEx1 = enr.dDebEx1;
            entite.DebEx2 = enr.dDebEx2;
            entite.DebEx3 = enr.dDebEx3;
            entite.DebEx4 = enr.dDebEx4;
            entite.DebEx5 = enr.dDebEx5;
            entite.DebEx6 = enr.dDebEx6;
            entite.DebEx7 = enr.dDebEx7;
            entite.DebEx8 = enr.dDebEx8;
            entite.DebEx9 = enr.dDebEx9;
            entite.FinEx1 = enr.dFinEx1;
            entite.FinEx2 = enr.dFinEx2;
            entite.FinEx3 = enr.dFinEx3;
            entite.FinEx4 = enr.dFinEx4;
            entite.FinEx5 = enr.dFinEx5;
            entite.FinEx6 = enr.dFinEx6;
            entite.FinEx7 = enr.dFinEx7;
            entite.FinEx8 = enr.dFinEx8;
            entite.FinEx9 = enr.dFinEx9;
            entite.MonEx1 = enr.sMonEx1;
            entite.MonEx2 = enr.sMonEx2;
            entite.MonEx3 = enr.sMonEx3;
            entite.MonEx4 = enr.sMonEx4;
            entite.MonEx5 = enr.sMonEx5;
            entite.MonEx6 = enr.sMonEx6;
            entite.MonEx7 = enr.sMonEx7;
            entite.MonEx8 = enr.sMonEx8;
            entite.MonEx9 = enr.sMonEx9;
            entite.EdDef = enr.dEdDef;
            entite.LongCpt = enr.iLongCpt;
            entite.ArchHisto = enr.iArchHisto;
            entite.Qte = enr.bQte;
            entite.DupInt = enr.sDupInt;
            entite.RazLib = enr.sRazLib;
            entite.RazNumCpt = enr.sRazNumCpt;
            entite.NbEnregN = enr.iNbEnregN;
            entite.RevDate = enr.dRevDate;
            entite.CptEcartDeb = enr.sCptEcartDeb;
            entite.CptEcartCre = enr.sCptEcartCre;
            entite.RevJnl = enr.sRevJnl;
            entite.VerCycle = enr.iVerCycle;
            entite.Ech = enr.sEch;
            entite.RechCpt = enr.bRechCpt;
            entite.InfoTrans = enr.iInfoTrans;
            entite.NivAna = enr.iNivAna;
            entite.Ana6 = enr.bAna6;
            entite.Ana7 = enr.bAna7;
            entite.GestionTva = enr.bGestionTva;
            entite.CerfaTva = enr.sCerfaTva;
            entite.CerfaTvaTm = enr.sCerfaTvaTm;
            entite.AnnexeTva = enr.bAnnexeTva;
            entite.EcartTva = enr.rEcartTva;
            entite.NumOrgEdi = enr.sNumOrgEdi;
            entite.MisCode = enr.sMisCode;
            entite.ContrJnl = enr.sContrJnl;
            entite.ContrDate = enr.sContrDate;
            entite.IdCdi = enr.sIdCdi;
            entite.IdConseil = enr.sIdConseil;
            entite.IdOga = enr.sIdOga;
            entite.IdOgaAnnee = enr.iIdOgaAnnee;
            entite.Numadh = enr.sNumadh;
            entite.IdRdi = enr.sIdRdi;
            entite.DerRan = enr.dDerRan;
            entite.VisaDiffCab = enr.sVisaDiffCab;
            entite.RetirerCts = enr.bRetirerCts;
            entite.SaisieEnc = enr.bSaisieEnc;
            entite.CadrerSurExo = enr.bCadrerSurExo;
            entite.RappBq = enr.sRappBq;
            entite.NumOrigLiasse = enr.sNumOrigLiasse;
            entite.PosDebCre = enr.sPosDebCre;
            entite.AutoVentil = enr.bAutoVentil;
            entite.ChoixSaisie = enr.iChoixSaisie;
            entite.ChoixTableauDeBord = enr.bChoixTableauDeBord;
            entite.RelAdr = enr.bRelAdr;
            entite.SaisieWeb = enr.iSaisieWeb;
            entite.GestionMultiHt = enr.bGestionMultiHt;
            entite.AnaNonHierarchique = enr.bAnaNonHierarchique;
            entite.Ana12345 = enr.bAna12345;
            entite.RegroupWeb = enr.bRegroupWeb;
            entite.RelDossier = enr.bRelDossier;
            entite.ModePublicationIcompte = enr.iModePublicationIcompte;
            entite.DateValeurIcompte = enr.dDateValeurIcompte;
            entite.JnxBloq = enr.sJnxBloq;
            entite.AssocieDia = enr.bAssocieDia;
            entite.SeuilLet = enr.rSeuilLet;
            entite.FpTexte = enr.sFpTexte;
            entite.MultiDevise = enr.bMultiDevise;
            entite.AffTabBord = enr.sAffTabBord;
            entite.ActFamilleOga = enr.sActFamilleOga;
            entite.ActLibreOga = enr.sActLibreOga;
            entite.OriAff = enr.sOriAff;
            entite.MultiDeviseDiv = enr.bMultiDeviseDiv;
            entite.GroupeTva = enr.bGroupeTva;
            entite.DosPaie = enr.sDosPaie;
            entite.Cabdos = enr.sCabdos;
            entite.AnaLibN1 = enr.sAnaLibN1;
            entite.AnaLibN2 = enr.sAnaLibN2;
            entite.AnaLibN3 = enr.sAnaLibN3;
            entite.CltLib = enr.sCltLib;
            entite.MasqueRum = enr.sMasqueRum;
            entite.TaillePied = enr.iTaillePied;
            entite.RanDupNotes = enr.bRanDupNotes;
            entite.EnvoiEmailCli = enr.bEnvoiEmailCli;
            entite.MailBridatoBanque = enr.bMailBridatoBanque;
            entite.DaFmSdpbg = enr.bDaFmSdpbg;
            entite.DaFmDcf = enr.bDaFmDcf;
            entite.DaFmCg = enr.bDaFmCg;
            entite.DaFmArch = enr.bDaFmArch;
            entite.DaNcNc = enr.bDaNcNc;
            entite.TrfJnl = enr.sTrfJnl;
            entite.InitEcrSimu = enr.bInitEcrSimu;
            entite.FourLib = enr.sFourLib;
            entite.PasexprimEuro = enr.bPasexprimEuro;
            entite.BridatoBanqueLet = enr.bBridatoBanqueLet;
            entite.UrlPiece = enr.bUrlPiece;
            entite.DesactiveOcr = enr.bDesactiveOcr;
            entite.CptValidation = enr.bCptValidation;
            entite.AffDateEdition = enr.sAffDateEdition;
            entite.HistoWeb = enr.iHistoWeb;
            entite.SituTva = enr.sSituTva;
            entite.CoefDeduc = enr.rCoefDeduc;
            entite.ImportMeg = enr.sImportMeg;
            entite.RanSuppLienDa = enr.bRanSuppLienDa;
            entite.Icompta = enr.bIcompta;
            entite.DateBlocEnt = enr.dDateBlocEnt;
            entite.AdherScons = enr.bAdherScons;
            entite.Saisie = enr.sSaisie;
            entite.LetPartiel = enr.bLetPartiel;
        }

        #endregion "private"

        /// <summary>
        /// Transforme une entité en enregistrement,
        /// l'ID de l'entité captant son homologue de l'enregistrement
        /// </summary>
        /// <param name="entite"></param>
        public BRIDATOEnrParametre_dossier EntiteToEnr(ParametreDossier entite)
        {
            // A null entity yields a null record rather than an exception;
            // SauvegardeEnregistrement checks for null itself before calling here.
            if (entite == null)
            {
                return null;
            }

            // Id 0 marks a new entity and gets a fresh record. Any other id, including a negative
            // one, is looked up so the copy below overwrites the stored values instead of creating
            // a duplicate.
            BRIDATOEnrParametre_dossier enr = (entite.Id == 0) ? new BRIDATOEnrParametre_dossier() : SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                // Only a positive id with no matching record is an error. A negative id whose
                // lookup fails falls through to a fresh record. For example, Id -1 with nothing
                // found gives a new record whose iId is then set to -1 by the copy.
                if (entite.Id > 0)
                {
                    throw new Exception(string.Format("Impossible de trouver de ParametreDossier avec l'id : {0}",
                                                      entite.Id));
                }
                enr = new BRIDATOEnrParametre_dossier();
            }

            // Runs after the record is chosen, so the entity's id, 0 or otherwise, is written onto
            // the record as well.
            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }

        public BRIDATOEnrParametre_dossier[] EntiteToEnr(IEnumerable<ParametreDossier> entites)
        {
            // Called once before the loop. Each non-zero id in the loop then goes through
            // SelectUnEnregistrement inside EntiteToEnr.
            recupAll();
            List<BRIDATOEnrParametre_dossier> enrs = new List<BRIDATOEnrParametre_dossier>();

            // Iterating a null sequence throws a NullReferenceException. Null items are skipped,
            // so the result can be shorter than the input: three entities with one null give two
            // records, and positions no longer line up.
            foreach (ParametreDossier entite in entites)
            {
                if (entite == null)
                {
                    continue;
                }

                // Any positive id without a stored record makes EntiteToEnr throw. That aborts the
                // whole batch, and nothing collected so far is returned.
                enrs.Add(EntiteToEnr(entite));
            }

            return enrs.ToArray();
        }

        /// <summary>
        /// Transforme un enregistrement en entité
        /// </summary>
        /// <param name="enr"></param>
        /// <returns></returns>
        public static ParametreDossier EnrToEntite(BRIDATOEnrParametre_dossier enr)
        {
            // Null in, null out. EnrsToEntites relies on this to keep nulls in place.
            if (enr == null)
            {
                return null;
            }
            // Always a new object, so entities returned here share nothing with earlier ones built
            // from the same record.
            ParametreDossier entite = new ParametreDossier();
            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        /// <summary>
        /// Transforme une liste d'enregistrements en liste d'entités
        /// </summary>
        /// <param name="enrs"></param>
        /// <returns></returns>
        public static ParametreDossier[] EnrsToEntites(IEnumerable<BRIDATOEnrParametre_dossier> enrs)
        {
            // Unlike the batch EntiteToEnr, null records are kept as null entries. The output
            // therefore has the same length and order as the input.
            List<ParametreDossier> entites = new List<ParametreDossier>();
            foreach (BRIDATOEnrParametre_dossier enr in enrs)
            {
                entites.Add((enr == null) ? null : EnrToEntite(enr));
            }
            return entites.ToArray();
        }

        /// <summary>
        /// Sauvegarde une entité en base. S'il y a des enregistrements en archives connectées,
        /// on recherche dans ces archives pour voir si l'enregistrement est à mettre à jour.
        /// Si l'enregistrement n'existe pas, il est créé et placé dans la première archive connectée
        /// </summary>
        /// <param name="entite"></param>
        /// <returns></returns>
        public ParametreDossier SauvegardeEnregistrement(ParametreDossier entite)
        {
            // Checked here because EntiteToEnr would turn a null entity into a null record, which
            // would then reach the base save.
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");

            // Converts, saves through the base overload that takes a record, and converts the
            // saved record back. The entity passed in is only read, so callers should use the
            // returned entity to see the state after the save.
            return EnrToEntite(this.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Sauvegarde une liste d'entités en base. S'il y a des enregistrements en archives connectées,
        /// on recherche dans ces archives pour voir si les enregistrements sont à mettre à jour.
        /// Si un enregistrement n'existe pas, il est créé et placé dans la première archive connectée
        /// </summary>
        /// <param name="entites"></param>
        public ParametreDossier[] SauvegardeEnregistrements(IEnumerable<ParametreDossier> entites)
        {
            // Null entities are dropped at this step. The returned array therefore matches the
            // non-null inputs only, and a positive id with no stored record throws before anything
            // is saved.
            BRIDATOEnrParametre_dossier[] enregsASauver = EntiteToEnr(entites);
            // Result entities come from the records returned by the base save, converted back one
            // by one with nulls kept in place.
            return EnrsToEntites(this.SauvegardeEnregistrements(enregsASauver));
        }

        /// <summary>
        /// Returns null when SelectUnEnregistrement finds nothing, since EnrToEntite passes null
        /// through.
        /// </summary>
        public ParametreDossier SelectUneEntite(Object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// Delete un enregistrement avec sa clé primaire ou unique
        /// et l'enleve des archives s'il est trouvé dans les archives
        /// </summary>
        /// <param name="enregistrement"></param>
        public override bool DeleteEnregistrement(BRIDATOEnrParametre_dossier enregistrement)
        {
            // Passes straight to the base implementation with no extra handling.
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(Object clePrimaire)
        {
            // Keys that are not int are first run through SelectUnEnregistrement before the base
            // delete. Int keys go straight to the base delete. The lookup's return value is not
            // used here.
            if (!(clePrimaire is int))
                SelectUnEnregistrement(clePrimaire);

            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Efface l'ensemble des enregistrements répondant a la condition
        /// </summary>
        /// <param name="condition">clause where</param>
        public override bool DeleteEnregistrements(string condition)
        {
            // Runs a select with the same where clause before the base delete. Its result is not
            // used in this method, so only the order of the two calls matters here.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// Efface l'ensemble des enregistrements passés en paramètre
        /// </summary>
        /// <param name="enregistrements">tableau des enregistrements à effacer</param>
        public override bool DeleteEnregistrements(BRIDATOEnrParametre_dossier[] enregistrements)
        {
            // A null or empty array returns true without calling the base, so "nothing to delete"
            // counts as success.
            if ((enregistrements == null) || (enregistrements.Count() == 0))
                return true;

            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(ParametreDossier entite)
        {
            // A null entity throws a NullReferenceException when its Id is read. Otherwise the
            // delete is done by id, through a where clause and not by record.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // Builds a clause of the form "(column=id)". The column text comes from
            // ChampPourRequete on the iId member, so id 42 gives the iId column compared with 42.
            // The clause then goes through the condition-based DeleteEnregistrements override, so
            // its select runs before the base delete.
            return DeleteEnregistrements(
                $"({typeof(BRIDATOEnrParametre_dossier).ChampPourRequete(nameof(BRIDATOEnrParametre_dossier.iId))}={id})"
                );
        }

        #endregion "méthodes d'échange avec le monde extérieur"
    }
}
