using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Util;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.Entite
{
    /// <summary>
    /// Comptes de télédéclaration d'un dossier ou d'une société (COMPTE_EXTERNE) : le compte
    /// JeDéclare et le compte Net-Entreprises, null quand il n'est pas défini. Le mot de passe,
    /// enregistré chiffré, est rendu en clair.
    /// </summary>
    public class BRIDATOEntiteCompteTeledeclaration : BRIDATOEntiteDia
    {
        public BRIDATOEntiteCompteJeDeclare CompteJD { get; set; }
        public BRIDATOEntiteCompteNetEntreprise CompteNE { get; set; }

        public BRIDATOEntiteCompteTeledeclaration(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrCompte_externe[] comptes) : base(cnxDia)
        {
            BRIDATOEnrCompte_externe compteJD = comptes.FirstOrDefault(T => T.iType == (int)BRIDATOEnumLiaisonExtType.JeDeclare);
            if (compteJD != null)
            {
                CompteJD = JsonConvert.DeserializeObject<BRIDATOEntiteCompteJeDeclare>(compteJD.sParametre);
                CompteJD.MotDePasse = BRIDATOCryptographie.BRIDATODecrypte(CompteJD.MotDePasse, false);
            }
            BRIDATOEnrCompte_externe compteNE = comptes.FirstOrDefault(T => T.iType == (int)BRIDATOEnumLiaisonExtType.NetEntreprise);
            if (compteNE != null)
            {
                CompteNE = JsonConvert.DeserializeObject<BRIDATOEntiteCompteNetEntreprise>(compteNE.sParametre);
                CompteNE.MotDePasse = BRIDATOCryptographie.BRIDATODecrypte(CompteNE.MotDePasse, false);
            }
        }
    }

    /// <summary>Compte de connexion à JeDéclare.</summary>
    public class BRIDATOEntiteCompteJeDeclare
    {
        public string Identifiant { get; set; }
        public string MotDePasse { get; set; }
    }

    /// <summary>Compte de connexion à Net-Entreprises (SIRET, nom, prénom, mot de passe).</summary>
    public class BRIDATOEntiteCompteNetEntreprise
    {
        public string Siret { get; set; }
        public string Nom { get; set; }
        public string Prenom { get; set; }
        public string MotDePasse { get; set; }
        public BRIDATOEnumRegimeNetEntreprise Regime { get; set; }
        /// <summary>Dépôts sur les serveurs de test de Net-Entreprises.</summary>
        public bool ServeurDeTest { get; set; }
    }
}
