using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Table inconnue de la fusion (tag nommant une table non fusionnable), comme
    /// BRIDATOExceptionRubriqueInexistante pour une rubrique.
    /// </summary>
    public class BRIDATOExceptionTableInexistante : BRIDATOException
    {
        public BRIDATOExceptionTableInexistante(string psMessage) : base(psMessage) { }
    }
}
