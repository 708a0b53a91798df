namespace BRIDATO.Sign.Enum
{
    /// <summary>
    /// Position du tampon visuel sur la page
    /// </summary>
    public enum BRIDATOEnumRelativePosition
    {
        HAUT_GAUCHE,
        HAUT_DROITE,
        BAS_GAUCHE,
        BAS_DROITE,
        HAUT_CENTRE,
        BAS_CENTRE,
        MILLIEU_DROITE,
        MILLIEU_GAUCHE,
        MILLIEU_CENTRE
    }
}
