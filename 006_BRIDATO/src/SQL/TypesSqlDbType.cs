namespace BRIDATO.SQL
{
    /// <summary>
    /// Types SQL nommés par les attributs de rubriques de l'iPaie ((int)TypesSqlDbType.X en 6e argument,
    /// celui de la version de la base) : des petites valeurs, toutes sous la version des bases.
    /// </summary>
    public enum TypesSqlDbType
    {
        BIT, CHAR, INT, NVARCHAR, SMALLINT, STRING, VARCHAR
    }
}
