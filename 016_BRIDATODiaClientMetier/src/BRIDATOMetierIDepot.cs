using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Paniers iDépôt : documents déposés par les clients en attente de traitement.
    /// </summary>
    public class BRIDATOMetierIDepot : BRIDATOMetierDia
    {
        public BRIDATOMetierIDepot(BRIDATOBddDiaClientCnx cnx) : base(cnx) { }

        public BRIDATOEnrPaniere_doc recupDocument(long pDocId)
        {
            return new BRIDATOTablePaniere_doc(cnx).recupDocument(pDocId);
        }

        public BRIDATOEnrPaniere_doc[] recupDocuments(BRIDATOFiltrePaniere_doc filtre)
        {
            return new BRIDATOTablePaniere_doc(cnx).recupDocuments(filtre);
        }
    }
}
