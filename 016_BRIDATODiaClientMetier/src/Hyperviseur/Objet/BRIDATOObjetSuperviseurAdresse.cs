/*
 * Address records for the dashboards: a shared base with identifier, code, label, extra info,
 * Exercice text and two flags, and a supervisor subclass that adds one entry per indicator for
 * that address. The same base is also extended by the hypervisor address type.
 */
using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Objet
{
    [Serializable]
    public class BRIDATOObjetAdresse
    {
        #region Propriétés

        public long IdAdresse { get; set; }

        public string Code { get; set; }

        public string Libelle { get; set; }

        public string InfosPlus { get; set; }

        public string Exercice { get; set; }

        public bool Sorti { get; set; }

        public bool Favori { get; set; }
        #endregion
    }

    [Serializable]
    public class BRIDATOObjetAdresseSuperviseur : BRIDATOObjetAdresse
    {
        #region Propriétés
        public List<BRIDATOObjetAdresseSuperviseurIndicateur> Indicateurs { get; set; }
        #endregion
    }

    [Serializable]
    public class BRIDATOObjetAdresseSuperviseurIndicateur
    {
        #region Propriétés
        public BRIDATO.DiaClient.Metier.Hyperviseur.Superviseur.Enum.BRIDATOEnumIndicateur Indicateur { get; set; }

        /// <summary>
        /// A list, so one indicator label can span several strings.
        /// </summary>
        public List<string> Libelle { get; set; }

        public BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule Module { get; set; }

        public BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurAlerte Etat { get; set; }

        public BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurStatut Statut { get; set; }
        #endregion
    }
}
