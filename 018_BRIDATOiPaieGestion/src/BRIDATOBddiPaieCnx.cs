using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Gestion de la chaine de connexion à la base de données
    /// </summary>
    public class BRIDATOBddiPaieCnx : BRIDATOBddMySQLCnx
    {
        /// <summary>
        /// Origin codes share their values with BRIDATOEnumProduit (1 and 2).
        /// </summary>
        public const int _ORIGINE_DIAPAIE = 1;
        public const int _ORIGINE_SALAIREEXPERT = 2;

        private long _UserIdISuite;
        public long UserIdISuite { get { return _UserIdISuite; } }
        private string _periodeEnCours;
        public string PeriodeEnCours { get { return _periodeEnCours; } }
        /// <summary>
        /// AAAAMM is the current pay period as year and month, for example "202403". A userId of 0
        /// disables all per-user security conditions.
        /// </summary>
        public BRIDATOBddiPaieCnx(string AAAAMM, long userId = 0)
        {
            _periodeEnCours = AAAAMM;
            _UserIdISuite = userId;
        }

        /// <summary>
        /// The temporary security table must be created right after a successful connect. The
        /// activity join in BRIDATOAttributSecuriteActivite reads it, and queries on
        /// activity-secured tables depend on it.
        /// </summary>
        public override bool Connect(string psUser, string psPass, string psServeur, string psBase, bool log = true)
        {            
            bool b = base.Connect(psUser, psPass, psServeur, psBase, log);
            if (b)
            {
                BRIDATOTableActivite tableact = new BRIDATOTableActivite(this);
                tableact.creationTableTemporaireSecurite();
              
            }
            return b;
        }

        /// <summary>
        /// Methode qui demarre la mise a jour de la base si necessaire
        /// </summary>
        public void appliqueMaj(string psficini, string psficsql)
        {
            BRIDATODescriptionModele majIniLib = new BRIDATODescriptionModele(this);
            if (majIniLib.isMajNecessaire(psficini))
                majIniLib.MiseAJourBDD(psficini, psficsql);
        }
    }
}
