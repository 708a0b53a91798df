/*
 * Describes a user for access management, either built empty for callers to fill or copied from a
 * BRIDATOEnrWebuser_isuite record. The copying constructor sets only Id, names, email and role.
 * CorrespondantId and the six boolean flags keep their defaults of 0 and false until they are
 * assigned.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.GestionAcces.Enums;

namespace BRIDATO.DiaClient.Metier.GestionAcces.Modeles
{
    public class Utilisateur
    {
        public long Id { get; set; }
        public long CorrespondantId { get; set; }
        public string Nom { get; set; }
        public string Prenom { get; set; }
        public string Email { get; set; }

        public BRIDATOEnumGestionAccesRoleUtilisateur Role { get; set; }
        /// <summary>
        /// For Collaborateur the label is the fixed string shown, and every other role uses its
        /// enum member name.
        /// </summary>
        public string RoleLibelle => Role == BRIDATOEnumGestionAccesRoleUtilisateur.Collaborateur ? "ZZZ" : Role.ToString();

        public bool EstUtilisateur => Role == BRIDATOEnumGestionAccesRoleUtilisateur.Utilisateur;
        public bool EstCollaborateur => Role == BRIDATOEnumGestionAccesRoleUtilisateur.Collaborateur;
        public bool EstAdministrateur => Role == BRIDATOEnumGestionAccesRoleUtilisateur.Administrateur;

        public bool EstLieCorrespondant { get; set; }
        public bool MonCorrespondant { get; set; }
        public bool Dirigeant { get; set; }
        public bool Habituel { get; set; }
        public bool Corresp3 { get; set; }
        public bool Facturation { get; set; }

        public Utilisateur() { }
        /// <summary>
        /// The role checks run in order, so a record holding both SALARIE and ADMINISTRATEUR
        /// becomes Collaborateur, and a record with neither role becomes Utilisateur.
        /// </summary>
        public Utilisateur(BRIDATOEnrWebuser_isuite webuser)
        {
            Id = webuser.idId;
            Nom = webuser.sNom;
            Prenom = webuser.sPrenom;
            Email = webuser.sEmail;

            // Détermine le rôle
            if (webuser.HasRole(BRIDATOEnrWebuser_adresse.EnumWuserType.SALARIE))
                Role = BRIDATOEnumGestionAccesRoleUtilisateur.Collaborateur;
            else if (webuser.HasRole(BRIDATOEnrWebuser_adresse.EnumWuserType.ADMINISTRATEUR))
                Role = BRIDATOEnumGestionAccesRoleUtilisateur.Administrateur;
            else
                Role = BRIDATOEnumGestionAccesRoleUtilisateur.Utilisateur;
        }
    }
}
