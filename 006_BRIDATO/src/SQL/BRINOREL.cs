namespace BRIDATO.SQL
{
    using BRIDATO.Util;
    using System;
    using System.Text;

    /// <summary>
    /// Classe d'accès à une base de données de type iBoard&amp;Office BRIDATO
    /// Attention à bien le Dispose pour fermer la donnée qui n'est pas prise en charge par le GC
    /// </summary>
    internal class BRINOREL : IDisposable
    {
        [NonSerialized]
        public BRIDATOBdd bdd;

        public event SQLRqEnvoi eveSQLRqEnvoi;
        public event SQLRqEnvoye eveSQLRqEnvoye;

        /// <summary>
        /// Constructeur direct pour base mysql
        /// </summary>
        /// <param name="cnxMySQL">BRIDATOCnxMySQL</param>
        public BRINOREL(BRIDATOBddMySQLCnx cnxMySQL)
        {
            bdd = new BRIDATOBddMySQL(cnxMySQL);
            bdd.cnx.Reconnect();
        }

        /// <summary>
        /// Constructeur direct pour base jet
        /// </summary>
        /// <param name="cnxJet">BRIDATOCnxJet</param>
        public BRINOREL(BRIDATOBddJetCnx cnxJet)
        {
            bdd = new BRIDATOBddJet(cnxJet);
            bdd.cnx.Reconnect();
        }

        /// <summary>
        /// Constructeur pour base mysql, jet ...
        /// </summary>
        /// <param name="cnxMySQL">BRIDATOCnxMySQL</param>
        public BRINOREL(BRIDATOBddCnx uneCnx)
        {
            // If the connection is neither MySQL nor Jet, bdd stays null and the Reconnect below
            // throws NullReferenceException.
            if (uneCnx is BRIDATOBddMySQLCnx)
            {
                bdd = new BRIDATOBddMySQL(uneCnx as BRIDATOBddMySQLCnx);
            }
            if (uneCnx is BRIDATOBddJetCnx)
            {
                bdd = new BRIDATOBddJet(uneCnx as BRIDATOBddJetCnx);
            }
            bdd.cnx.Reconnect();
        }

        /// <summary>
        /// Execute une requete avec le backoffice réponse OUI NON
        /// </summary>
        /// <param name="maRequeteSQL">La requette au format SQL</param>
        /// <returns>Réponse OUI NON</returns>
        public bool Exec(string maRequeteSQL)
        {
            // Listeners are told before and after the call. If bdd throws, the "sent" event is not
            // raised.
            if (null != eveSQLRqEnvoi)
                eveSQLRqEnvoi(maRequeteSQL);

            bool retour = bdd.Exec(maRequeteSQL);

            if (null != eveSQLRqEnvoye)
                eveSQLRqEnvoye(maRequeteSQL);

            return retour;
        }

        /// <summary>
        /// Execute une requête avec retour de Blob correspondant un Tableau d'octet.
        /// </summary>
        /// <param name="maRequeteSQL">La requête au format SQL</param>
        /// <param name="buffer">Tableau d'octets</param>
        /// <returns></returns>
        public bool ExecBlob(string maRequeteSQL, byte[] buffer)
        {
            if (null != eveSQLRqEnvoi)
                eveSQLRqEnvoi(maRequeteSQL);

            bool retour = bdd.ExecBlob(maRequeteSQL, buffer);

            if (null != eveSQLRqEnvoye)
                eveSQLRqEnvoye(maRequeteSQL);

            return retour;
        }


        /// <summary>
        /// Execute une requete avec le backoffice réponse OUI NON
        /// </summary>
        /// <param name="maRequeteSQL">La requette au format SQL</param>
        /// <returns>Réponse OUI NON</returns>
        public int ExecClose(string maRequeteSQLSansResultat)
        {
            if (null != eveSQLRqEnvoi)
                eveSQLRqEnvoi(maRequeteSQLSansResultat);

            int retour = bdd.ExecClose(maRequeteSQLSansResultat);

            if (null != eveSQLRqEnvoye)
                eveSQLRqEnvoye(maRequeteSQLSansResultat);

            return retour;
        }

        /// <summary>
        /// Execute une requete avec le retour des données avec le caratères de tabultation entre les colonnes et les retour chariots entre les lignes
        /// </summary>
        /// <param name="maRequeteSQLSansResultat">La requette au format SQL</param>
        /// <returns>Réponse OUI NON</returns>
        public string ExecSelect(string maRequeteSQLSansResultat)
        {
            if (null != eveSQLRqEnvoi)
                eveSQLRqEnvoi(maRequeteSQLSansResultat);

            // Rows are joined with tabs between columns and CRLF between rows. Because this goes
            // through Exec, the before/after events fire twice for the same query.
            StringBuilder retour = new StringBuilder();

            if (Exec(maRequeteSQLSansResultat))
            {
                while (Suivant())
                {
                    // getNbColonnes is called again on each pass, once in the loop test and once
                    // in the separator check.
                    for (int i = 0; i < getNbColonnes(); i++)
                    {
                        retour = retour.Append(Col(i));
                        if (i < getNbColonnes() - 1)
                        {
                            retour = retour.Append("\t");
                        }
                    }
                    retour = retour.Append("\r\n");
                }

            }
            // This removes the final CRLF. For example, two rows of "a\tb" produce "a\tb\r\na\tb".
            // An empty result gives an empty string.
            if (retour.Length >= 2)
            {
                retour = retour.Remove(retour.Length - 2, 2);
            }

            if (null != eveSQLRqEnvoye)
                eveSQLRqEnvoye(maRequeteSQLSansResultat);

            return retour.ToString();
        }

        public delegate void SQLRqEnvoi(string psRequete);

        public delegate void SQLRqEnvoye(string psRequete);

        /// <summary>
        /// Accés à la ligne suivante du resultat d'une requete
        /// </summary>
        /// <returns>Réponse OUI NON</returns>
        public bool Suivant()
        {
            return bdd.Suivant();
        }

        /// <summary>
        /// Permet d'accéder à la valeur d'une colonne
        /// </summary>
        /// <param name="index">L'index de la colonne en résultat</param>
        /// <returns>valeurField</returns>
        public string Col(int iindex)
        {
            return bdd.Col(iindex);
        }

        /// <summary>
        /// Permet de récuperer un champs en intier a partir du résultat a condition
        /// que le champs soit en INT, LONGINT, SMALLINT, TINYINT
        /// </summary>
        /// <param name="index">L'index de la colonne en résultat</param>
        /// <returns>la valeur éventuelle du champs</returns>
        public int ColInt(int iindex)
        {
            return bdd.ColInt(iindex);
        }

        /// <summary>
        /// Permet de récuperer les champs sous forme de decimal sinon null
        /// elle doit être en INT, LONGINT la valeur MAX ou MIN des ces champs n'est pas prise en compte pour l'instant.
        /// </summary>
        /// <param name="iindex">L'index de la colonne en résultat</param>
        /// <returns>la valeur éventuelle du champs</returns>
        public decimal ColDecimal(int iindex)
        {
            return bdd.ColDecimal(iindex);
        }

        /// <summary>
        /// Permet de récuperer les champs sous forme de array de byte[]
        /// elle doit être en BLOB MEDIUM BLOB
        /// </summary>
        /// <param name="iindex">L'index de la colonne en résultat</param>
        /// <returns>la valeur éventuelle du champs</returns>
        public byte[] ColBytes(int iindex, int taille)
        {
            return bdd.ColByte(iindex, taille);
        }

        /// <summary>
        /// Recupere les colonnes en string
        /// </summary>
        /// <param name="iNbColonnesAPrendre">Le nombre de colonnes a prendre en compte</param>
        /// <param name="iIndexDepart">L'index de depart pour la premiere colonne</param>
        /// <returns></returns>
        public string[] ColonnesToString(int iNbColonnesAPrendre, int iIndexDepart = 0)
        {
            string[] retour = new string[iNbColonnesAPrendre];
            // Columns iIndexDepart to iIndexDepart + count - 1 are copied to positions 0 and up in
            // the result.
            for (int i = iIndexDepart; i < iNbColonnesAPrendre + iIndexDepart; i++)
                retour[i - iIndexDepart] = bdd.Col(i).ToString();
            return retour;
        }

        /// <summary>
        /// Retourne le tableau des valeurs d'une ligne sous forme d'objets
        /// </summary>
        /// <param name="iNbColonnesAPrendre">Le nombre de colonnes a prendre en compte</param>
        /// <param name="iIndexDepart">L'index de depart pour la premiere colonne</param>
        /// <returns>Tableau des valeurs d'une ligne sous forme d'objets</returns>
        public object[] Colonnes(int iNbColonnesAPrendre, int iIndexDepart = 0)
        {
            object[] retour = new object[iNbColonnesAPrendre];
            for (int i = iIndexDepart; i < iNbColonnesAPrendre + iIndexDepart; i++)
                retour[i - iIndexDepart] = bdd.Col(i);
            return retour;
        }

        /// <summary>
        /// This delegates to bdd, passing the table, the inclusive range bounds and the step
        /// unchanged.
        /// </summary>
        public long getAZUUID(string sNomTable, int iUIDMin, int iUIDMax, int iPasIncrementation = 1)
        {
            return bdd.getAZUUID(sNomTable, iUIDMin, iUIDMax, iPasIncrementation);
        }

        /// <summary>
        /// Permet d'obtenir le nom d'une colonne
        /// </summary>
        /// <param name="iindex">L'index de la colonne</param>
        /// <returns>son nom</returns>
        public string getNomColonne(int iindex)
        {
            return bdd.getNomColonne(iindex);
        }

        /// <summary>
        /// permet d'obtenir le nombre de colonnes sur une reponse
        /// </summary>
        /// <returns>le nombre de colonnes</returns>
        public int getNbColonnes()
        {
            return bdd.getNbColonnes();
        }

        /// <summary>
        /// Retourne l'index de la colonne dont le nom est passé en parametre
        /// </summary>
        /// <param name="sNomColonne">Nom de la colonne</param>
        /// <returns>Index de la colonne</returns>
        public int getIndexColonne(string sNomColonne)
        {
            // Names are compared case-sensitively and the first match wins. The method returns -1
            // when no column matches.
            for (int iNumCol = 0, iNumMax = bdd.getNbColonnes(); iNumCol < iNumMax; iNumCol++)
                if (bdd.getNomColonne(iNumCol) == sNomColonne)
                    return iNumCol;
            return -1;
        }

        /// <summary>
        /// Identifiant auto-incrémenté du dernier enregistrement inséré
        /// </summary>
        public long getLastInsertId()
        {
            return bdd.getLastInsertId();
        }

        /// <summary>
        /// Ferme la connexion vers la base de donnée
        /// </summary>
        public void Dispose()
        {
            bdd.Dispose();
        }
    }

    /// <summary>
    /// Nom de BRINOREL employé par les autres parties
    /// </summary>
    internal class ACDSQL : BRINOREL
    {
        public ACDSQL(BRIDATOBddCnx uneCnx) : base(uneCnx)
        {
        }
    }
}
