using BRIDATO.ICompte.Gestion.Entites;

namespace BRIDATO.ICompte.Gestion.Factories
{
    public static class RegroupementsFactory
    {
        /// <summary>
        /// Retourne un regroupement dont l'intitule est 'Autres'
        /// </summary>
        /// <param name="code">Caractère d'indice où sera stocké la valeur</param>
        public static CalculRacine Autres(string code = "")
        {
            // A blank or whitespace code falls back to "Z"; the callers pass the letter that
            // follows their last grouping.
            return new CalculRacine(string.IsNullOrWhiteSpace(code) ? "Z" : code, "Autres", "");
        }

        /// <summary>
        /// Créer les regroupements de compte pour le calcul du chiffre d'affaire
        /// 
        /// La sommation est effectuée en toute fin du calcul, car les montants en litiges ne sont pas comptabilisés.
        /// </summary>
        public static CalculRacine[] CreerTableauRepartitionCA()
        {
            // Codes are range lists separated by ";", and "a:b" denotes a range of account roots;
            // letters must stay unique within each table.
            return new CalculRacine[]
            {
                new CalculRacine("A", "Ventes de produits finis",   "701;702;703;7091:7093"),
                new CalculRacine("B", "Prestations de services",    "704;705;706"),
                new CalculRacine("C", "Vente de marchandises",      "707"),
                new CalculRacine("D", "Produits activités annexes", "708"),
                // Les litiges de CA de janvier font partie de CA de décembre (ou elle est reprise immédiatement) ; afin de ne pas avoir de double sommation, nous ne les comptons pas à part
                Autres("E")
            };
        }

        /// <summary>
        /// Créer les regroupements de compte pour le calcul des charges BIC / IBS
        /// </summary>
        public static CalculRacine[] CreerTableauRepartitionChargeBIC()
        {
            // The BIC, AGR, ASS and AES tables share letters A to K for the same headings, so
            // results can be matched by letter across regimes.
            return new CalculRacine[]
            {
                new CalculRacine("A", "Achats & Var. Stock March.",    "6037;607;6087;6097"),
                new CalculRacine("B", "Achats & Var. Stock App.",      "601:602;6031:6032;6081:6082;6088;6091:6092"),
                new CalculRacine("C", "Charges externes",              "604:606;6084:6086;6094:6096;6098;611:619;621:629"),
                new CalculRacine("D", "Impôts & Taxes",                "631:633;634:639"),
                new CalculRacine("E", "Salaires",                      "641:644"),
                new CalculRacine("F", "Charges sociales",              "645:649"),
                new CalculRacine("G", "Amortissements & Provisions",   "681:6811;6812;6815:6817"),
                new CalculRacine("H", "Autres charges",                "651:658;689"),
                new CalculRacine("I", "Charges financières",           "661:668;686"),
                new CalculRacine("J", "Charges exceptionnelles",       "671:673;675;678;6871:6876"),
                Autres("K")
            };
        }
        /// <summary>
        /// Créer les regroupements de compte pour le calcul des charges AGR
        /// </summary>
        public static CalculRacine[] CreerTableauRepartitionChargeAGR()
        {
            return new CalculRacine[]
            {
                new CalculRacine("A", "Achats & Var. Stock March.",    "60:602;6031:6032;6037:6038;607;608:6082;6087;609:6092;6097" ),
                new CalculRacine("B", "Achats & Var. Stock App.",      "604;6084;6094"),
                new CalculRacine("C", "Charges externes",              "605:606;6095:6096;6085:6086;6098;611:619;621:629"),
                new CalculRacine("D", "Impôts & Taxes",                "631:633;634:639"),
                new CalculRacine("E", "Salaires",                      "641:6411;6414:644;6412:6413"),
                new CalculRacine("F", "Charges sociales",              "645:649"),
                new CalculRacine("G", "Amortissements & Provisions",   "681:6811;6812;6815:6819" ),
                new CalculRacine("H", "Autres charges",                "65" ),
                new CalculRacine("I", "Charges financières",           "66:666;667;668:669;686:6869"),
                new CalculRacine("J", "Charges exceptionnelles",       "671:673;675;678;6871:6876"),
                Autres("K")
            };
        }

        /// <summary>
        /// Créer les regroupements de compte pour le calcul des charges ASS
        /// </summary>
        public static CalculRacine[] CreerTableauRepartitionChargeASS()
        {
            // This table has no letter B; code reading it must not assume every letter is present.
            return new CalculRacine[]
            {
                new CalculRacine("A", "Achats & Var. Stock March.",    "601:602;6031:6032;6037;607;6081:6082;6087;6088;6091:6092;6097" ),
                new CalculRacine("C", "Charges externes",              "604:606;6084:6086;6094:6096;6098;611:619;621:629"),
                new CalculRacine("D", "Impôts & Taxes",                "631:639"),
                new CalculRacine("E", "Salaires",                      "641:644"),
                new CalculRacine("F", "Charges sociales",              "645:649"),
                new CalculRacine("G", "Amortissements & Provisions",   "681:6812;6815:6819" ),
                new CalculRacine("H", "Autres charges",                "651:656;658"),
                new CalculRacine("I", "Charges financières",           "66;686"),
                new CalculRacine("J", "Charges exceptionnelles",       "67;687"),
                Autres("K")
            };
        }

        /// <summary>
        /// Créer les regroupements de compte pour le calcul des charges AES
        /// </summary>
        public static CalculRacine[] CreerTableauRepartitionChargeAES()
        {
            return new CalculRacine[]
            {
                new CalculRacine("A", "Achats & Var. Stock March.",    "601;6031;6037;607;6091;6097"),
                new CalculRacine("B", "Achats & Var. Stock App.",      "602;6032;6092"),
                new CalculRacine("C", "Charges externes",              "61;62;606;6096"),
                new CalculRacine("D", "Impôts & Taxes",                "631:633;635;637"),
                new CalculRacine("E", "Salaires",                      "641:643;648"),
                new CalculRacine("F", "Charges sociales",              "645:647;649"),
                new CalculRacine("G", "Amortissements & Provisions",   "6811:6812;6815:6817"),
                new CalculRacine("H", "Autres charges",                "651;654:655;657:658"),
                new CalculRacine("I", "Charges financières",           "661:668;686"),
                new CalculRacine("J", "Charges exceptionnelles",       "678;6871;6872;6874;6876;671;672;675"),
                Autres("K")
            };
        }

        /// <summary>
        /// Créer les regroupements de cpt (tresorerie N ET N-1)
        /// </summary>
        public static CalculRacine[] CreerTableauRepartitionTresorerie()
        {
            // Placements include 59, so they are reported net of the accounts in that range.
            return new CalculRacine[]
            {
                new CalculRacine("A", "Placements",       "50:508;59"),
                new CalculRacine("B", "Banques",          "512;514"),
                new CalculRacine("C", "Caisses",          "53"),
                Autres("D")
            };
        }
    }

}
