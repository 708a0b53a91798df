using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Classe Tables premettant de gérer les enregistrements de la table des banques clients.
    /// </summary>
    [BRIDATOAttributSecuriteDiaClient(BRIDATOSecuriteDiaClient.Adresse, "ADR_ID")]
    internal class BRIDATOTableBanque_clt : BRIDATOTable<BRIDATOEnrBanque_clt>
    {
        /// <summary>
        /// Recupere la banque par défaut du dossier en cours
        /// </summary>
        public Banque getBanqueDefaut(BRIDATOEnrAdresse adresse)
        {
            // Returns null when no default is set (0), the relation is missing, or it has neither
            // IBAN nor RIB.
            if (adresse.idRelBanque != 0)
            {
                BRIDATOTableRelation t = new BRIDATOTableRelation(cnx);
                t.SelectUnEnregistrement(adresse.idRelBanque);
                if (t.premierEnregistrementExist())
                {
                    if (!string.IsNullOrEmpty(t.enregistrements[0].sIban) || !string.IsNullOrEmpty(t.enregistrements[0].sRib))
                    {
                        return new Banque(t.enregistrements[0], adresse.idRelBanque);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Recupere les banques du client
        /// </summary>
        public Banque[] getBanquesClient(BRIDATOEnrAdresse adresse)
        {
            List<Banque> list = new List<Banque>();

            BRIDATOTableRelation table = new BRIDATOTableRelation(cnx);
            BRIDATOFiltreRelation filtre = new BRIDATOFiltreRelation();
            filtre.adrid = adresse.idId;
            filtre.bAvecRib = true;
            table.getBanques(filtre);
            foreach (BRIDATOEnrRelation item in table.enregistrements)
            {
                list.Add(new Banque(item, adresse.idRelBanque));
            }

            // The default bank comes first. OrderBy is stable, so the others keep the query order.
            return (from t in list orderby t.isDefaut descending select t).ToArray();
        }

        #region Constructeurs

        /// <summary>
        /// Construteur standard de la classe.
        /// Ouvre une connexion avec un accès sur les tables non-archivées.
        /// </summary>
        public BRIDATOTableBanque_clt(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

        /// <summary>
        /// Constructeur de la classe. 
        /// <para>Ouvre une connexion avec un accès sur les tables indiqué par le paramètre barchive</para> 
        /// </summary>
        /// <param name="bddcnx">Informations du serveur et de la connexion</param>
        /// <param name="barchive">si vrai connexion sur les archives si faux connexion sur les tables non-archivées</param>
        internal BRIDATOTableBanque_clt(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        #endregion
        #region methodes privées
        /// <summary>
        /// spécifie le type de data objet de l'enregistrement associé à la Table.
        /// </summary>
        /// <exception cref="BRIDATOException">Impossible d'obtenir le type</exception>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrBanque_clt);
        }

        #endregion



    }
}
