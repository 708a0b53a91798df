/*
 * Presents a configurable field paired with its value, taken as a tuple whose first item is the
 * field's structure record and whose second is the value. Nom reads and writes the name on that
 * record, while Libelle, Aide and Valeur only read from the tuple.
 */
using System;

using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Entite;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntiteInfoPlus : BRIDATOEntiteDia
    {
        /// <summary>
        /// Item1 carries name, label and help text; Item2 is the value as given, with no conversion
        /// applied here.
        /// </summary>
        private Tuple<BRIDATOEnrStructbase_chpparam, object> _infoPlus;

        public BRIDATOEntiteInfoPlus()
        {

        }

        public BRIDATOEntiteInfoPlus(BRIDATOBddDiaClientCnx cnxDia, Tuple<BRIDATOEnrStructbase_chpparam, object> infoPlus) 
            : base(cnxDia)
        {
            _infoPlus = infoPlus;
        }

        public string Nom
        {
            get
            {
                return _infoPlus.Item1.sNom;
            }
            set
            {
                _infoPlus.Item1.sNom = value;
            }
        }

        public string Libelle
        {
            get
            {
                return _infoPlus.Item1.sLibelle;
            }
            set
            {

            }
        }

        public string Aide
        {
            get
            {
                return _infoPlus.Item1.sAide;
            }
            set
            {

            }
        }

        public object Valeur
        {
            get
            {
                return _infoPlus.Item2;
            }
            set
            {

            }
        }
    }
}
