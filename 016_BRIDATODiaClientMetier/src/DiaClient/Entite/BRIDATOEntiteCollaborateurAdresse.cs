/*
 * Adds a numeric level to a collaborator entity and derives the level's label from the
 * connection's terminology.
 */
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntiteCollaborateurAdresse : BRIDATOEntiteCollaborateur
    {
        public BRIDATOEntiteCollaborateurAdresse(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrCollab collab, int niveau) : base(cnxDia, collab)
        {
            this.Niveau = niveau;
        }

        public int Niveau { get; set; }

        public string Libelle
        {
            // The key is built from the level, e.g. Niveau 2 gives "COLLAB_N2", and is looked up
            // again on every read.
            get { return cnxDia.RecupererTerminologie("COLLAB_N" + Niveau.ToString(), false); }
            set { ; }
        }
    }
}
