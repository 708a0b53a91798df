/*
 * Exposes a document-management criterion record as typed properties, each reading or writing one
 * field of the record directly. Mode translates the record's integer into the criterion-mode
 * enumeration and filters out non-member values in both directions. The parameterless constructor
 * creates an empty record so the entity can be filled without a connection. The other constructor
 * wraps a record supplied together with a connection.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Dossier.Enum;
using BRIDATO.DiaClient.Metier.Entite;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntiteGedCritere : BRIDATOEntiteDia
    {
        private BRIDATOEnrCritged _critere;

        public BRIDATOEntiteGedCritere()
        {
            if(_critere == null)
            {
                // Gives the detached entity its own empty record, so property writes have
                // somewhere to go before the entity is used elsewhere, for example copied by the
                // document-criterion setter.
                _critere = new BRIDATOEnrCritged();
            }
        }

        public BRIDATOEntiteGedCritere(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrCritged critere)
            : base(cnxDia)
        {
            _critere = critere;
        }

        public string Code
        {
            get
            {
                return _critere.sCode;
            }
            set
            {
                _critere.sCode = value;
            }
        }

        public string Libelle
        {
            get
            {
                return _critere.sLibelle;
            }
            set
            {
                _critere.sLibelle = value;
            }
        }

        public string CodeGenre
        {
            get
            {
                return _critere.sGenreCode;
            }
            set
            {
                _critere.sGenreCode = value;
            }
        }

        public int Ordre
        {
            get
            {
                return _critere.iOrdre;
            }
            set
            {
                _critere.iOrdre = value;
            }
        }

        public BRIDATOEnumCriteGedMode? Mode
        {
            get
            {
                // A stored integer that matches no member yields null instead of a cast value
                // outside the enumeration.
                if(System.Enum.IsDefined(typeof(BRIDATOEnumCriteGedMode), _critere.iMode))
                {
                    return (BRIDATOEnumCriteGedMode)_critere.iMode;
                }

                return null;
            }
            set
            {
                // Null or an undefined value is ignored and the stored integer stays as it was;
                // for example, setting null after a valid mode leaves that mode in place.
                if(value.HasValue && System.Enum.IsDefined(typeof(BRIDATOEnumCriteGedMode), value.Value))
                {
                    _critere.iMode = (int)value.Value;
                }
            }
        }

        public bool InvisibleEnVueCritere
        {
            get
            {
                return _critere.bCachevuecritere;
            }
            set
            {
                _critere.bCachevuecritere = value;
            }
        }

        public bool InvisibleEnVueListeDocuments
        {
            get
            {
                return _critere.bCachelistedoc;
            }
            set
            {
                _critere.bCachelistedoc = value;
            }
        }
    }
}
