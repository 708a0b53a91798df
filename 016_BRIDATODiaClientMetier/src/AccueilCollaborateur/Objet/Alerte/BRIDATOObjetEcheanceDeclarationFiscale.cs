/*
 * Holds one tax-filing deadline and answers two questions about it: whether its date has passed
 * and whether a reset rule applies. The reset check maps the label to an indicator through
 * IndicateurLibelle, fetches the matching rule from ReglesRAZFactory, and evaluates that rule
 * against today, the deadline date and Dossier.
 */
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.ReglesRemiseAZero;
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum;
using System;

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur.Objet.Alerte
{
    public class BRIDATOObjetEcheanceDeclarationFiscale
    {
        public int ProdAdrId { get; set; }
        public int ProdId { get; set; }
        public DateTime Date { get; set; }
        public string Libelle { get; set; }
        public bool EstRealisee { get; set; }
        public BRIDATOParametresDossier Dossier { get; set; }

        /// <summary>
        /// Compares calendar days only, so a deadline dated today already counts as passed.
        /// </summary>
        public bool EstDepassee => Date.Date <= DateTime.Now.Date;

        public bool EstUneRAZ
        {
            get
            {
                if (Dossier == null)
                    return false;

                IReglesRemiseAZero regleRAZ = ReglesRAZFactory.ObtenirRegleRAZ((BRIDATOEnumIndicateur)IndicateurLibelle(Libelle));
                // When the factory returns no rule, the result is null, which the == true
                // comparison turns into false.
                return regleRAZ?.RAZApplicable(DateTime.Now, Date, Dossier, ProdId.ToString()) == true;
            }
        }

        public int IndicateurLibelle(string Libelle)
        {
            if (Libelle == null)
                return 0;

            // Cases are tested top to bottom and the first case-sensitive substring match wins, so
            // a label containing both "TVA" and "IS" maps to TVA.
            switch (Libelle)
            {
                case var _ when Libelle.Contains("TVA"):
                    return (int)BRIDATOEnumIndicateur.TVA;
                case var _ when Libelle.Contains("TVS"):
                    return (int)BRIDATOEnumIndicateur.TVA;
                case var _ when Libelle.Contains("IS"):
                    return (int)BRIDATOEnumIndicateur.IS;
                case var _ when Libelle.Contains("CET"):
                    return (int)BRIDATOEnumIndicateur.CET;
                case var _ when Libelle.Contains("TS"):
                    return (int)BRIDATOEnumIndicateur.TS;
                case var _ when Libelle.Contains("TGAP"):
                    return (int)BRIDATOEnumIndicateur.TGAP;
                // Unmatched labels give 0, which EstUneRAZ still casts to the enum and passes to
                // the factory.
                default:
                    return 0;
            }
        }

        public BRIDATOObjetEcheanceDeclarationFiscale(int prodAdrId, DateTime date, string libelle, int prodId = 0, BRIDATOParametresDossier dossier = null)
        {
            this.ProdAdrId = prodAdrId;
            this.Date = date;
            this.Libelle = libelle;
            this.ProdId = prodId;  // Initialisation de ProdId
            this.Dossier = dossier;  // Peut être null
        }
    }
}
