/*
 * Links a document to a document-management criterion and holds the value given for that
 * criterion. Id and Valeur pass through to the link record. Critere builds a criterion entity from
 * the nested criterion record on first read and keeps it until a new criterion is set. Three
 * constructors cover a fresh empty link, a link record alone, and a link record with a connection,
 * which is what the criterion entity is built with.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Dossier.Enum;
using BRIDATO.DiaClient.Metier.Entite;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntiteGedCritereDocument : BRIDATOEntiteDia
    {
        private BRIDATOEnrDoc_crit _critereDocument;
        private BRIDATOEntiteGedCritere _critere;

        public BRIDATOEntiteGedCritereDocument()
        {
            // Starts from an empty link record, so Id, Valeur and the Critere setter can be used
            // on a new instance.
            _critereDocument = new BRIDATOEnrDoc_crit();
        }

        public BRIDATOEntiteGedCritereDocument(BRIDATOEnrDoc_crit critereDocument)
        {
            _critereDocument = critereDocument;
        }

        public BRIDATOEntiteGedCritereDocument(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrDoc_crit critereDocument)
            : base(cnxDia)
        {
            _critereDocument = critereDocument;
        }

        public long Id
        {
            get
            {
                return _critereDocument.idId;
            }
            set
            {
                _critereDocument.idId = value;
            }
        }

        public BRIDATOEntiteGedCritere Critere
        {
            get
            {
                // A null link or criterion record gives null, and since nothing is cached the
                // check is repeated on the next read.
                if(_critere == null && _critereDocument != null && _critereDocument.oCritged != null)
                {
                    _critere = new BRIDATOEntiteGedCritere(cnxDia, _critereDocument.oCritged);
                }

                return _critere;
            }
            // Stores a copy of the given criterion's fields, not the wrapper's own record, and
            // resets the cached criterion. A null value, or a criterion with a null Mode,
            // throws.
            set
            {
                _critereDocument.oCritged = new BRIDATOEnrCritged()
                {
                    iMode = (int)value.Mode.Value,
                    sCode = value.Code,
                    sLibelle = value.Libelle,
                    iOrdre = value.Ordre,
                    bCachelistedoc = value.InvisibleEnVueListeDocuments,
                    bCachevuecritere = value.InvisibleEnVueCritere,
                    sGenreCode = value.CodeGenre
                };
                _critere = null;
            }
        }

        public string Valeur
        {
            get
            {
                return _critereDocument.sValeur;
            }
            set
            {
                _critereDocument.sValeur = value;
            }
        }
    }
}
