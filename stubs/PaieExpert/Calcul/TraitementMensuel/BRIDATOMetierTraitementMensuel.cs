// Stand-in for BRIDATO.PaieExpert.Calcul.TraitementMensuel.BRIDATOMetierTraitementMensuel of the
// payroll engine (vendor assembly): monthly processing and hours of the current file, per
// establishments or per contract, and their columns. Saving the monthly processing puts the
// month's payslips of the saved contracts to calculate.
using System;
using System.Linq;
using BRIDATO.DiaClient.Metier;
using BRIDATO.PaieExpert.Calcul.Dossier.Bulletin;
using BRIDATO.PaieExpert.Metier;

namespace BRIDATO.PaieExpert.Calcul.TraitementMensuel
{
    public class BRIDATOMetierTraitementMensuel
    {
        private readonly BRIDATOBddDiaClientCnx cnxDia;

        public BRIDATOMetierTraitementMensuel(BRIDATOBddDiaClientCnx cnxDia)
        {
            this.cnxDia = cnxDia;
        }

        private T AvecBase<T>(Func<BRIDATO.SQL.BRIDATOBddMySQLCnx, T> f)
        {
            using (var cnx = new BRIDATOMetierBddPaie(cnxDia).ConnecterBasePaie())
                return f(cnx);
        }

        private TraitementMensuel LireTM(long[] contrats, DateTime periode)
            => AvecBase(cnx => new TraitementMensuel { Periode = periode, Lignes = GrilleMensuelle.Lire(cnx, GrilleMensuelle.TypeTraitementMensuel, contrats, MoteurBulletin.Periode(periode)) });

        private InfosHeures LireHeures(long[] contrats, DateTime periode)
            => AvecBase(cnx => new InfosHeures { Periode = periode, Lignes = GrilleMensuelle.Lire(cnx, GrilleMensuelle.TypeHeures, contrats, MoteurBulletin.Periode(periode)) });

        private long[] Contrats(int[] idsEtab) => AvecBase(cnx => GrilleMensuelle.ContratsEtablissements(cnx, idsEtab));

        private void EcrireTM(TraitementMensuel tm, long[] contrats, DateTime periode)
        {
            AvecBase(cnx =>
            {
                var enregistres = GrilleMensuelle.Ecrire(cnx, GrilleMensuelle.TypeTraitementMensuel, tm.Lignes, contrats, MoteurBulletin.Periode(periode));
                GrilleMensuelle.DemanderCalculBulletins(cnx, enregistres, MoteurBulletin.Periode(periode));
                return enregistres;
            });
            new BRIDATOMetierPaieSuperviseur(cnxDia).DemanderCalculBulletins(cnxDia.adresseEnCours);
        }

        private void EcrireHeures(InfosHeures infos, long[] contrats, DateTime periode)
            => AvecBase(cnx => GrilleMensuelle.Ecrire(cnx, GrilleMensuelle.TypeHeures, infos.Lignes, contrats, MoteurBulletin.Periode(periode)));

        public TraitementMensuel RecupererTraitementMensuelEtablissement(int[] idsEtab, DateTime periode) => LireTM(Contrats(idsEtab), periode);

        public TraitementMensuel SauvegarderTraitementMensuelEtablissement(TraitementMensuel tm, int[] idsEtab, DateTime periode)
        {
            var contrats = Contrats(idsEtab);
            EcrireTM(tm, contrats, periode);
            return LireTM(contrats, periode);
        }

        public TraitementMensuel RecupererTraitementMensuelContrat(int idCtt, DateTime periode) => LireTM(new long[] { idCtt }, periode);

        public TraitementMensuel SauvegarderTraitementMensuelContrat(TraitementMensuel tm, int idCtt, DateTime periode)
        {
            EcrireTM(tm, new long[] { idCtt }, periode);
            return LireTM(new long[] { idCtt }, periode);
        }

        public ColonneTraitementMensuel[] RecupererColonneTraitementMensuel(int[] idsEtab, DateTime periode)
            => AvecBase(cnx => GrilleMensuelle.Colonnes(cnx, GrilleMensuelle.TypeTraitementMensuel, idsEtab)
                .Select(c => new ColonneTraitementMensuel { Code = c.Code, Libelle = c.Libelle, Ordre = c.Ordre, IdEtablissement = c.IdEtablissement }).ToArray());

        public void SauvegarderColonneTraitementMensuel(ColonneTraitementMensuel[] ctms)
            => AvecBase(cnx => { foreach (var c in ctms) GrilleMensuelle.EcrireColonne(cnx, GrilleMensuelle.TypeTraitementMensuel, c.Code, c.Libelle, c.Ordre, c.IdEtablissement); return ctms; });

        public InfosHeures RecupererInfosHeuresEtablissement(int[] idsEtab, DateTime periode) => LireHeures(Contrats(idsEtab), periode);

        public InfosHeures SauvegarderInfosHeuresEtablissement(InfosHeures infos, int[] idsEtab, DateTime periode)
        {
            var contrats = Contrats(idsEtab);
            EcrireHeures(infos, contrats, periode);
            return LireHeures(contrats, periode);
        }

        public InfosHeures RecupererInfosHeuresContrat(int idCtt, DateTime periode) => LireHeures(new long[] { idCtt }, periode);

        public InfosHeures SauvegarderInfosHeuresContrat(InfosHeures infos, int idCtt, DateTime periode)
        {
            EcrireHeures(infos, new long[] { idCtt }, periode);
            return LireHeures(new long[] { idCtt }, periode);
        }

        public ColonneHeure[] RecupererColonneHeures(int[] idsEtab, DateTime periode)
            => AvecBase(cnx => GrilleMensuelle.Colonnes(cnx, GrilleMensuelle.TypeHeures, idsEtab)
                .Select(c => new ColonneHeure { Code = c.Code, Libelle = c.Libelle, Ordre = c.Ordre, IdEtablissement = c.IdEtablissement }).ToArray());

        public void SauvegarderColonneHeures(ColonneHeure[] colHrs)
            => AvecBase(cnx => { foreach (var c in colHrs) GrilleMensuelle.EcrireColonne(cnx, GrilleMensuelle.TypeHeures, c.Code, c.Libelle, c.Ordre, c.IdEtablissement); return colHrs; });
    }
}
