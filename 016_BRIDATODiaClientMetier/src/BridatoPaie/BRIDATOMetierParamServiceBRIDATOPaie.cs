using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.BaseSysteme.Gestion.Parametres.Modele;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.BridatoPaie
{
    /// <summary>
    /// Modèles des services de calcul BRIDATO Paie (un par environnement), gardés en JSON dans le
    /// paramètre mémo ACDPAIE/SERVICE_CALCUL de la base DiaClient.
    /// </summary>
    public class BRIDATOMetierParamServiceBRIDATOPaie : BRIDATOMetierDia
    {
        private const string EntreeModelesServiceCalcul = "SERVICE_CALCUL";

        public BRIDATOMetierParamServiceBRIDATOPaie(BRIDATOBddDiaClientCnx cnx) : base(cnx) { }

        private List<BRIDATOModeleServiceBRIDATOPaieCalcul> RecupererModeles()
        {
            string sJson = cnx.parametres.getParamMemo(ParametreBridatoPaie.Section, EntreeModelesServiceCalcul);
            return string.IsNullOrEmpty(sJson) ? new List<BRIDATOModeleServiceBRIDATOPaieCalcul>()
                : JsonConvert.DeserializeObject<List<BRIDATOModeleServiceBRIDATOPaieCalcul>>(sJson);
        }

        private void SauvegarderModeles(List<BRIDATOModeleServiceBRIDATOPaieCalcul> modeles)
        {
            cnx.parametres.setParamMemo(ParametreBridatoPaie.Section, EntreeModelesServiceCalcul, JsonConvert.SerializeObject(modeles));
        }

        private static bool EstEnvironnement(BRIDATOModeleServiceBRIDATOPaieCalcul modele, string environnement)
        {
            return string.Equals(modele.Environnement, environnement, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Modèle du service de l'environnement, null s'il n'y en a pas.</summary>
        public BRIDATOModeleServiceBRIDATOPaieCalcul RecupererModeleServiceBRIDATOPaieCalcul(string environnement)
        {
            return RecupererModeles().FirstOrDefault(T => EstEnvironnement(T, environnement));
        }

        /// <summary>
        /// Enregistre le modèle sous son environnement (remplace le précédent) ; un ancien
        /// environnement non vide retire aussi le modèle enregistré sous ce nom.
        /// </summary>
        public void SauvegarderModeleServiceBRIDATOPaieCalcul(BRIDATOModeleServiceBRIDATOPaieCalcul modele, string ancienEnvironnement)
        {
            List<BRIDATOModeleServiceBRIDATOPaieCalcul> modeles = RecupererModeles();
            modeles.RemoveAll(T => EstEnvironnement(T, modele.Environnement) || (!string.IsNullOrEmpty(ancienEnvironnement) && EstEnvironnement(T, ancienEnvironnement)));
            modeles.Add(modele);
            SauvegarderModeles(modeles);
        }

        public void SupprimerModeleServiceBRIDATOPaieCalcul(string environnement)
        {
            List<BRIDATOModeleServiceBRIDATOPaieCalcul> modeles = RecupererModeles();
            if (modeles.RemoveAll(T => EstEnvironnement(T, environnement)) > 0)
                SauvegarderModeles(modeles);
        }

        /// <summary>Indicateur démarré du service de l'environnement (sans effet sans modèle).</summary>
        public void MettreAJourDemarreServiceBRIDATOPaieCalcul(string environnement, bool demarre)
        {
            ModifierModele(environnement, T => T.Demarre = demarre.ToString());
        }

        public void MettreAjourVersionParametrage(string environnement, string version)
        {
            ModifierModele(environnement, T => T.VersionParametrage = version);
        }

        /// <summary>Version du service de paie de la base (paramètre VERSION/ACDSERVICEACDPAIE).</summary>
        public void SauvegarderVersionServiceBRIDATOPaie(string version)
        {
            cnx.parametres.setParam("VERSION", "ACDSERVICEACDPAIE", version);
        }

        private void ModifierModele(string environnement, Action<BRIDATOModeleServiceBRIDATOPaieCalcul> modification)
        {
            List<BRIDATOModeleServiceBRIDATOPaieCalcul> modeles = RecupererModeles();
            BRIDATOModeleServiceBRIDATOPaieCalcul modele = modeles.FirstOrDefault(T => EstEnvironnement(T, environnement));
            if (modele == null) return;
            modification(modele);
            SauvegarderModeles(modeles);
        }
    }
}
