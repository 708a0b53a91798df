namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Droits sur les tables (DROITFCT_I_TYPE = 5) : le nom du membre est la valeur de DROITFCT_CODE.
    /// Temps est un autre nom de TEMPS (déclaré après lui, ToString rend "TEMPS").
    /// </summary>
    public enum BRIDATOEnumSecuriteTable
    {
        PLANNING,
        TEMPS,
        Temps = TEMPS
    }

    /// <summary>
    /// Action sécurisée sur une table, valeur de PFCD_I_TYPE.
    /// </summary>
    public enum BRIDATOEnumSecuriteTableType
    {
        Ajout = 1,
        Suppression = 2,
        Modification = 3,
        Creer = Ajout,
        Modifier = Modification
    }

    /// <summary>
    /// Niveau de sécurité d'une rubrique, valeur de DTRUB_I_SEC (0 : aucune, 1 : consultation).
    /// </summary>
    public enum BRIDATOEnumSecuriteRubrique
    {
        Aucune = 0,
        Lecture = 1
    }
}
