/*
 * Wraps an address's configurable-field model so callers can read its address id and value and get
 * the field definition as an entity. Valeur reads and writes go straight to the model. The field
 * entity is built on the first read of Champ from the model's field and its possible values, then
 * cached for the wrapper's lifetime.
 */
using BRIDATO.DiaClient.Gestion.Dossier.InfoPlus.Modele;
using BRIDATO.DiaClient.Metier.Entite;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntiteChampParametrableAdresse : BRIDATOEntiteDia
    {
        /// <summary>
        /// Set only by the connection constructor; every property reads through this model, so only
        /// wrappers built that way can use them.
        /// </summary>
        private BRIDATOModeleChampParametrableAdresse _champParamAdresse;
        private BRIDATOEntiteChampParametrable _champ;

        public BRIDATOEntiteChampParametrableAdresse()
        {

        }

        public BRIDATOEntiteChampParametrableAdresse(BRIDATOBddDiaClientCnx cnxDia, BRIDATOModeleChampParametrableAdresse champParamAdresse) 
            : base(cnxDia)
        {
            _champParamAdresse = champParamAdresse;
        }

        public long IdAdresse
        {
            get
            {
                return _champParamAdresse.IdAdresse;
            }
        }

        public BRIDATOEntiteChampParametrable Champ
        {
            get
            {
                // When the model has no field, null is returned and nothing is cached, so a later
                // read checks the model again.
                if (_champ == null && _champParamAdresse.Champ != null)
                {
                    _champ = new BRIDATOEntiteChampParametrable(cnxDia, _champParamAdresse.Champ, _champParamAdresse.ValeursPossibles);
                }

                return _champ;
            }
            set
            {

            }
        }

        public object Valeur
        {
            get
            {
                return _champParamAdresse.Valeur;
            }
            set
            {
                _champParamAdresse.Valeur = value;
            }
        }
    }
}
