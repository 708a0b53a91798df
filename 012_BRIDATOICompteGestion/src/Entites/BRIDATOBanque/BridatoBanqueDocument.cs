/*
 * Holds a document id and its OrigineDocument origin, read-only after construction; the
 * parameterless constructor gives -1 and Aucun.
 */
namespace BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque
{
	public class BridatoBanqueDocument
	{
		private long id;

		private OrigineDocument org;

		public long Id
		{
			get
			{
				return id;
			}
		}

		public OrigineDocument Org
		{
			get
			{
				return org;
			}
		}

		public BridatoBanqueDocument()
		{
			id = -1L;
			org = OrigineDocument.Aucun;
		}

		public BridatoBanqueDocument(long idDoc, OrigineDocument orgDoc)
		{
			id = idDoc;
			org = orgDoc;
		}
	}
}
