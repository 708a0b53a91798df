using System;
using System.Linq;
using BRIDATO.DiaClient.Metier;
using BRIDATO.iPaie.Gestion;
using BRIDATO.iPaie.Metier;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BRIDATODiaClientMetierTests
{
    /// <summary>
    /// iPaie (BRIDATO.iPaie.Metier) : planning des heures d'une semaine d'un salarié, sur une base
    /// DiaClient (003 Schema/DiaClient.sql) dont le dossier pointe sur sa base ipaie_CODE (018
    /// Schema/iPaie.sql), toutes deux créées pour l'essai puis supprimées.
    /// </summary>
    [TestClass]
    public class BRIDATOMetierPlanningPaieTest
    {
        [TestMethod]
        public void Planning_HeuresDeLaSemaineDepuisHorairesAbsenceEtSaisie()
        {
            string suffixe = Guid.NewGuid().ToString("N").Substring(0, 6);
            string sBaseDia = "zz016_dia_" + suffixe, sCodePaie = "HL" + suffixe, sBasePaie = "ipaie_" + sCodePaie.ToLower();
            // Compte système administrateur (acdsys...), seul admis par les outils MySQL de 006 qui ouvrent la base iPaie du dossier
            string sCompte = "acdsys" + suffixe;
            BaseDiaClientTemporaire.ExecuteServeur($"CREATE USER '{sCompte}'@'127.0.0.1' IDENTIFIED BY '{sCompte}'; GRANT ALL PRIVILEGES ON *.* TO '{sCompte}'@'127.0.0.1'");
            var baseDia = new BaseDiaClientTemporaire(sBaseDia, nomExact: true);
            baseDia.Execute("INSERT INTO SOCIETE (SOC_CODE, SOC_NOM) VALUES ('CAB', 'Cabinet');"
                + "INSERT INTO ADRESSE (ADR_CODE, ADR_NOM, SOC_CODE, ADR_DOSSPAIE) VALUES ('DUPONT', 'Dupont SARL', 'CAB', '" + sCodePaie + "');"
                + "INSERT INTO PP_TBORD (ADR_ID, PPT_AAAAMM_IPAIE) SELECT ADR_ID, '202403' FROM ADRESSE");
            var basePaie = new BaseDiaClientTemporaire(sBasePaie, "iPaie.sql", true);
            try
            {
                var cnx = baseDia.ConnexionDossier(1, sCompte, sCompte);

                // Salarié de l'établissement E1 entré le 01/01/2024, sans horaires propres (semaine par défaut 9h-12h / 14h-18h du lundi au vendredi)
                basePaie.Execute("INSERT INTO TITRE VALUES ('M', 'Monsieur'); INSERT INTO ETABLISSEMENT (ETAB_CODE, ETAB_LIBELLE) VALUES ('E1', 'Siege');"
                    + "INSERT INTO EMPLOYE (EMP_ID, TITRE_CODE, EMP_NOM, EMP_PRENOM) VALUES (1, 'M', 'Martin', 'Paul');"
                    + "INSERT INTO ACTIVITE (ACT_ID, EMP_ID, ETAB_CODE, ACT_DATE_ENTREE) VALUES (1, 1, 'E1', '20240101');"
                    + "INSERT INTO MOTIF_ABS (MOTIFABS_CODE, MOTIFABS_LIBELLE, MOTIFABS_B_DECOMPTE) VALUES ('ABS', 'Absence', 1)");
                var metier = new BRIDATO.iPaie.Metier.BRIDATOMetierPlanning(cnx);
                // Mardi 5 mars : absence décomptée de 14h à 17h30 ; mercredi 6 : 5 heures saisies
                metier.sauvegardeEvenement(new BRIDATOEnrEvenements
                {
                    oActivite = new BRIDATOMetierEmployeActivite(cnx).recupActivite(1), oMotif_abs = metier.recupMotifAbs("ABS"),
                    dDateDeb = "20240305", hHeureDeb = "1400", dDateFin = "20240305", hHeureFin = "1730", plage = BRIDATOEnumEvenementsPlage._SAISIE_LIBRE, iEtat = (int)BRIDATOEnumEvenementsEtat._CREE
                });
                metier.sauvegardeHeureEffective(1, "20240306", 5);

                var planning = metier.recupPlanningHeure(new DateTime(2024, 3, 4), new long[] { 1 }, 7).Single();

                // Lundi 7, mardi 7 - 3,5, mercredi saisie 5, jeudi et vendredi 7, week-end 0
                Assert.AreEqual("04:7|05:3.5|06:5|07:7|08:7|09:0|10:0", string.Join("|", planning.jours.Select(j => j.dateJour.ToString("dd") + ":" + j.heurescalculee.ToString(System.Globalization.CultureInfo.InvariantCulture))));
                Assert.IsTrue(planning.jours.All(j => j.bpresent));
                Assert.AreEqual("ABS", planning.jours[1].evenements.Single().oMotif_abs.sCode);
                Assert.AreEqual(5, planning.jours[2].heureseffectives.rHeures);
            }
            finally
            {
                baseDia.Supprime();
                basePaie.Supprime();
                BaseDiaClientTemporaire.ExecuteServeur($"DROP USER IF EXISTS '{sCompte}'@'127.0.0.1'");
            }
        }
    }
}
