using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier.Entite
{
    /// <summary>
    /// Adds nothing of its own; both constructors rely on BRIDATOEntiteAdresse.
    /// </summary>
    public class BRIDATOEntiteAdresseOGA : BRIDATOEntiteAdresse
    {
        public BRIDATOEntiteAdresseOGA()
        {
        }

        public BRIDATOEntiteAdresseOGA(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrAdresse adresse)
            : base(cnxDia, adresse)
        {
        }
    }
}
