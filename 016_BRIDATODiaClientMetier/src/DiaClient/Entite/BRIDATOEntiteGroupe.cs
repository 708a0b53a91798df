/*
 * Wraps a group record and exposes its code, its contact and address fields and a memo as string
 * properties read from _groupe.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Entite;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntiteGroupe : BRIDATOEntiteDia
    {
        private BRIDATOEnrGroupe _groupe;

        public BRIDATOEntiteGroupe() : base()
        {
        }

        /// <summary>
        /// Keeps the supplied record and passes the connection to the base entity, and every
        /// property getter then reads from that record.
        /// </summary>
        public BRIDATOEntiteGroupe(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrGroupe groupe) : base(cnxDia)
        {
            this._groupe = groupe;
        }


        #region "Propriété"

        /// <summary>
        /// Code reads and writes sCode on the wrapped record.
        /// </summary>
        public string Code
        {
            get { return _groupe.sCode; }
            set { _groupe.sCode = value; }
        }

        public string Titre
        {
            get { return _groupe.sTitre; }
            set { }
        }

        public string Nom
        {
            get { return _groupe.sNom; }
            set { }
        }

        public string Prenom
        {
            get { return _groupe.sPrenom; }
            set { }
        }

        public string Fonction
        {
            // Returns the record's sFoncCode field as it is stored.
            get { return _groupe.sFoncCode; }
            set { }
        }

        public string Adresse1
        {
            get { return _groupe.sAdr1; }
            set { }
        }

        public string Adresse2
        {
            get { return _groupe.sAdr2; }
            set { }
        }

        public string CodePostal
        {
            get { return _groupe.sCpostal; }
            set { }
        }

        public string Ville
        {
            get { return _groupe.sVille; }
            set { }
        }

        public string Telephone1
        {
            get { return _groupe.sTel1; }
            set { }
        }

        public string Telephone2
        {
            get { return _groupe.sTel2; }
            set { }
        }

        public string Gsm
        {
            get { return _groupe.sGsm; }
            set { }
        }

        public string Fax
        {
            get { return _groupe.sFax; }
            set { }
        }

        public string Email
        {
            get { return _groupe.sEmail; }
            set { }
        }

        public string Adjoint
        {
            get { return _groupe.sAdjoint; }
            set { }
        }

        public string Memo
        {
            get { return _groupe.s; }
            set { }
        }

        #endregion
    }
}
