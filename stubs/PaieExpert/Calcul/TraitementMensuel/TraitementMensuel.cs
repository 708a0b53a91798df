// Stand-in for the data contracts of BRIDATO.PaieExpert.Calcul.TraitementMensuel of the payroll
// engine (vendor assembly): the monthly processing grid (variable pay elements, amounts) and the
// hours grid of a month: one line per employment contract, one value per column code.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRIDATO.PaieExpert.Calcul.TraitementMensuel
{
    [DataContract]
    public class LigneMensuelle
    {
        [DataMember] public long IdContrat { get; set; }
        /// <summary>Valeur par code de colonne.</summary>
        [DataMember] public Dictionary<string, double> Valeurs { get; set; } = new Dictionary<string, double>();
    }

    [DataContract]
    public class TraitementMensuel
    {
        [DataMember] public DateTime Periode { get; set; }
        [DataMember] public List<LigneMensuelle> Lignes { get; set; } = new List<LigneMensuelle>();
    }

    [DataContract]
    public class InfosHeures
    {
        [DataMember] public DateTime Periode { get; set; }
        [DataMember] public List<LigneMensuelle> Lignes { get; set; } = new List<LigneMensuelle>();
    }

    /// <summary>Colonne du traitement mensuel ; IdEtablissement 0 : tous les établissements.</summary>
    [DataContract]
    public class ColonneTraitementMensuel
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string Libelle { get; set; }
        [DataMember] public int Ordre { get; set; }
        [DataMember] public long IdEtablissement { get; set; }
    }

    /// <summary>Colonne de la saisie des heures ; IdEtablissement 0 : tous les établissements.</summary>
    [DataContract]
    public class ColonneHeure
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string Libelle { get; set; }
        [DataMember] public int Ordre { get; set; }
        [DataMember] public long IdEtablissement { get; set; }
    }
}
