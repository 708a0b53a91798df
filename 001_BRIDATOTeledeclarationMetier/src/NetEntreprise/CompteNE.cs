using System;
using BRIDATO.DiaClient.Metier.Entite;

namespace BRIDATO.Teledeclaration.Metier.NetEntreprise {

    /// <summary>
    /// Compte Net-Entreprises (SIRET, nom, prénom, mot de passe) et son jeton en cours. Deux
    /// comptes aux mêmes identifiants sont égaux : le cache des retours est partagé par compte.
    /// </summary>
    public class CompteNE {
        public string Siret { get; set; }
        public string Nom { get; set; }
        public string Prenom { get; set; }
        public string Mdp { get; set; }
        public bool RegimeGeneral { get; set; }
        public bool ServeurDeTest { get; set; }
        public JetonNE JetonNE { get; set; }

        public string Identifiant => $"{Siret} {Nom} {Prenom}";

        public CompteNE(BRIDATOEntiteCompteNetEntreprise compte) {
            Siret = compte.Siret;
            Nom = compte.Nom;
            Prenom = compte.Prenom;
            Mdp = compte.MotDePasse;
            RegimeGeneral = compte.Regime != BRIDATOEnumRegimeNetEntreprise.Agricole;
            ServeurDeTest = compte.ServeurDeTest;
        }

        public override bool Equals(object obj) => obj is CompteNE c && Identifiant == c.Identifiant && Mdp == c.Mdp && RegimeGeneral == c.RegimeGeneral && ServeurDeTest == c.ServeurDeTest;

        public override int GetHashCode() => Identifiant.GetHashCode();
    }

    /// <summary>
    /// Jeton d'authentification Net-Entreprises et son heure d'expiration.
    /// </summary>
    public class JetonNE {
        public string Jeton { get; set; }
        public DateTime DateExpiration { get; set; }
    }

    /// <summary>
    /// Fichier DSN à déposer.
    /// </summary>
    public class PieceJointeNE {
        public string Fichier { get; set; }
    }
}
