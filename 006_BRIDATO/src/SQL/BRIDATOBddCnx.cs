using BRIDATO.Util;
using System;
using System.Text;
using System.Linq;

using static BRIDATO.SQL.BRIDATOBddCnx;

namespace BRIDATO.SQL
{
    /// <summary>
    ///	Classe technique qui gère la connexion SQL.
    ///	Elle stocke les tableaux de rubriques et de types en cours dans la base.
    /// </summary>
    public abstract class BRIDATOBddCnx : IDisposable
    {
        public string err_DernierMsgErreur;
        /// <summary>
        /// Correspond au point de départ des identifiants serveur (Le minimum est à zero)
        /// </summary>
        protected int protected_iIdServeurMin;

        /// <summary>
        /// correspond au point de départ des identifiants serveur (le max est à max UINT16/4)
        /// </summary>
        protected int protected_iIdServeurMax;
        /// <summary>
        /// l'adresse vers le serveur La connexion du serveur si type bdd est à true
        /// </summary>
        protected string protected_host;
        /// <summary>
        /// le port de connexion à la BDD.
        /// </summary>
        protected int protected_port;
        /// <summary>
        /// le nom de la clef pour l'arborescence windows
        /// </summary>
        protected string protected_nomserveur;
        /// <summary>
        /// la base de données
        /// </summary>
        protected string protected_database;
        /// <summary>
        /// le nom d'utilisateur pour se connecter
        /// </summary>
        protected string protected_user;
       
        /// <summary>
        /// Permet de savoir si le protocole de synchro est bien intégré au moins une fois à la base (définit l'état de synchronisation de la table avec les autres tables des autres PC connectés à la BDD).
        /// </summary>
        private BRIDATOSync _sync;       

        internal class TableLock{ 
            public string snomTable;
            public string snomAlias;
            public bool write;
        }
        /// <summary>
        /// Permet de recuperer une varibale global de mysql
        /// Attention - Nom variable case sensitive
        /// </summary>
        /// <param name="nomvariable"></param>
        /// <returns></returns>
        public abstract string getVariable(string nomvariable);

        /// <summary>
        /// Permet de ecrire une varibale global de mysql
        /// Attention - Nom variable case sensitive
        /// Attention - valeur à gérer
        /// </summary>
        /// <param name="nomvariable"></param>
        /// <returns></returns>
        public abstract void setVariable(string nomvariable, string valeur);
        internal abstract void supprimetableBck();
        internal abstract void locktable(TableLock[] locks);
        internal abstract void unlocktable(TableLock[] unlocks);
        internal abstract string getEngine(string psnomtable);
        internal abstract bool setEngine(string psnomtable, string engine);
        internal abstract bool renameTable(string tablesource, string tabledestination);
        internal abstract bool genererequeteCreatetable(string snomtable, BRIDATODescriptionModele.rubrique[] tabrubrique, BRIDATODescriptionModele.index[] tabindex = null, BRIDATODescriptionModele.option[] taboption = null);
        internal abstract bool tableexiste(string nomtable);
        internal abstract bool creetabledepuismodele(string tablesource, string tabledestination);
        internal abstract bool copietable(string tablesource, string tabledestination, string[] tabrubrique);
        internal abstract string getSizeRubrique(string sRubrique);
        internal abstract string getNow();

        /// <summary>
        /// Permet de valider les caractères d'un mot suivant le moteur SQL.
        /// </summary>
        /// <param name="psMot">Le mot à valider.</param>
        /// <returns></returns>
        public abstract string valideCharacteres(string psMot);

        /// <summary>
        /// Permet de savoir si l'id unique doit être gérée en AZU ou avec un chiffre qui s'incrément automatiquement.
        /// </summary>
        /// <param name="shemaAUtiliser"></param>Le schema de la table.
        /// <param name="champClePrimaire"></param>le champs pour recup la clef primaire
        /// <returns></returns>
        public virtual bool isAzUUID(BRIDATOAttributTableBdd shemaAUtiliser,object champClePrimaire)
        {
            return true;
        }

        /// <summary>
        /// Indique si la BDD gère ou non les logs de requetes
        /// </summary>
        /// <returns></returns>
        public virtual bool logRequetes()
        {
            return false;
        }

        /// <summary>
        /// Permet de savoir si exécuté coté serveur ou coté local.
        /// </summary>
        /// <returns></returns>
        public virtual long getRepId()
        {
            return 0;
        }

        /// <summary>
        /// gets version de la base suivi dans des rubriques de type int.
        /// </summary>
        /// <param name="pbrefresh"></param>
        /// <returns></returns>
        public virtual int getVersionBase(bool pbrefresh = false)
        {
            return 0;
        }

        /// <summary>
        /// Nom de getVersionBase employé par les appelants
        /// </summary>
        public int RecupererVersionBase(bool pbrefresh = false)
        {
            return getVersionBase(pbrefresh);
        }

        /// <summary>
        /// vrai si le moteur sql peut executer des requetes INSERT avec multi values (ajouter plusieurs enregistrement en 1 requetes)
        /// </summary>
        /// <returns></returns>
        public virtual bool isMultiInsert() 
        {
            return true;
        }

        /// <summary>
        /// Id de session web stocké de maniere unique pour le drill
        /// </summary>
        /// <returns></returns>
        public virtual string getIdentifiantSessionWeb()
        {
            return "";
        }

        /// <summary>
        /// Idetifiant unique de la base courante 
        /// </summary>
        /// <returns></returns>
        public virtual string getIdentifiantBase() 
        {
            return "";
        }
        /// <summary>
        /// Accesseur 
        /// </summary>
        public int iIdServeurMin { get => protected_iIdServeurMin; }
        /// <summary>
        /// Accesseur 
        /// </summary>
        public int iIdServeurMax { get => protected_iIdServeurMax; }
       /// <summary>
        /// Accesseur 
        /// </summary>
        public string host { get => protected_host; }
        /// <summary>
        /// Accesseur 
        /// </summary>
        public int port { get => protected_port; }
        /// <summary>
        /// Accesseur 
        /// </summary>
        public string nomserveur { get => protected_nomserveur; }
        /// <summary>
        /// Accesseur 
        /// </summary>
        public string database { get => protected_database; }
        /// <summary>
        /// Accesseur 
        /// </summary>
        public string user { get => protected_user; }
                        
        /// <summary>
        /// Retourne DateTime.Now en fonction du moteur SQL
        /// </summary>
        /// <returns>Toujours une valeur</returns>
        public virtual DateTime getDateHeureServer()
        {
            return DateTime.Now;
        }

        public virtual void Reconnect()
        {

        }

        /// <summary>
        /// Constructeur de la classe ACDBDD.
        /// </summary>
        protected BRIDATOBddCnx()
        {

        }

        /// <summary>
        /// Permet de contruire la requéte insert d'un enregistrement donné.
        /// </summary>
        /// <param name="enregistrement">L'enregistrment.</param>
        /// <param name="shemaAUtiliser">Le schema de la table.</param>
        /// <returns></returns>
        internal virtual string construitRequeteInsert(BRIDATOEnr enregistrement, BRIDATOAttributTableBdd shemaAUtiliser)
        {
            // The column list and the value list are built in the same pass so that each value
            // stays at the same position as its column; any column skipped here must also be
            // skipped in the values.
            string requete = "INSERT INTO " + shemaAUtiliser.sNomTable + " (";
            string strListeRubriques = "";
            string strListeValeurs = "";
            foreach (BRIDATOAttributRubriqueBdd rub in shemaAUtiliser.tabRubrique)
            {
                // A schema version of 0 means every column is written; otherwise only columns
                // whose version is not above the schema version, so a newer model can still insert
                // into an older base.
                if (shemaAUtiliser.iVersionBase==0 || rub.iVersionBase<=shemaAUtiliser.iVersionBase)
                {
                    object valeurprop = rub.property.GetValue(enregistrement);
                    //Si la rubrique contient une valeur par defaut et n'a pas été modifié, alors on lui met sa valeur par défaut 
                    if (rub.haveDefaultValue && !enregistrement.gestionEnr.isRubriqueModifiee(rub.sNomRubrique))
                    {
                        valeurprop=rub.ValeurSQL;
                        // ACDSQLConst markers such as NOW or Null are kept as they are so that
                        // getValeurPourRq can turn them into SQL; DateTime fields are not
                        // converted here either.
                        if (!(rub.ValeurSQL is BRIDATOAttributRubriqueBdd.ACDSQLConst) && rub.property.FieldType != typeof(DateTime) && rub.property.FieldType != typeof(DateTime?))
                        {
                            valeurprop = Convert.ChangeType(valeurprop, Nullable.GetUnderlyingType(rub.property.FieldType) ?? rub.property.FieldType);
                        }
                    }

                    if (valeurprop != null)
                    {
                        /// Suivant le type de la base gérant les clefs primaire en AZU ou chiffre auto-incrémenté, change la valeur de la clef primaire.
                        /// ce que choisit l'utilisateur est un choix idéal mais il se peut qu'on soit obligé de changer s'il y a une valeur par défaut avec sysdate ou now
                        if (rub == shemaAUtiliser.rubriqueClePrimaire)
                        {
                            // When isAzUUID says so, the primary key supplied by the caller is
                            // replaced with a generated id. The new id is also written back into
                            // the record so that the caller sees the key that was inserted.
                            if (isAzUUID(shemaAUtiliser, valeurprop))//getAzUUID
                            {
                                valeurprop = getAzUUID(shemaAUtiliser.sNomTable, 1);
                                valeurprop = Convert.ChangeType(valeurprop, shemaAUtiliser.rubriqueClePrimaire.property.FieldType);
                                rub.property.SetValue(enregistrement, valeurprop);
                            }
                        }
                    }
                    else
                        valeurprop = "";

                    strListeRubriques += rub.sNomRubrique + ",";
                    strListeValeurs += getValeurPourRq(valeurprop) + ",";
                }
            }

            // Each joined table adds its foreign-key column to the insert, and getvalueClefExt
            // supplies the value; that call throws if a strict join has no value.
            foreach (BRIDATOAttributTableBdd shem in shemaAUtiliser.tabTables)
            {
                BRIDATOAttributCleExterneBdd maCleExt = shem.conditionJointure;
                //je ne sais pas comment enlever le nom de la table "TableName". 
                //Je pense qu'il faudrait un param dans l'attribut"BRIDATOUniteDonneesPersistanceTable" pour savoir si on le marque ou non.
                if (shemaAUtiliser.iVersionBase==0 || maCleExt.iVersionBase<=shemaAUtiliser.iVersionBase)
                {
                    string snomRub;
                    // A local column name given as "table.column" is cut down to just the column,
                    // because an INSERT column list takes bare names.
                    if (maCleExt.sNomRubriqueLocal.IndexOf(".") > 0)
                        snomRub = maCleExt.sNomRubriqueLocal.Substring(maCleExt.sNomRubriqueLocal.IndexOf(".") + 1);
                    else snomRub = maCleExt.sNomRubriqueLocal;

                    strListeRubriques += snomRub + ",";
                    strListeValeurs += getvalueClefExt(maCleExt) + ",";
                }
            }

            // This removes the trailing comma. If no column passes the version filter the string
            // is empty and Substring throws.
            requete += strListeRubriques.Substring(0, strListeRubriques.Length - 1); // pour eviter la virgule
            requete += ") VALUES (";
            requete += strListeValeurs.Substring(0, strListeValeurs.Length - 1); // pour eviter la virgule
            requete += ")";
            return requete;
        }

        /// <summary>
        /// Permet de contruire la requéte insert de plusieurs enregistrements donnés.
        /// </summary>
        /// <param name="enregistrement">L'enregistrment.</param>
        /// <param name="shemaAUtiliser">Le schema de la table.</param>
        /// <returns></returns>
        internal virtual string construitRequeteInsert(BRIDATOEnr[] enregistrements, BRIDATOAttributTableBdd shemaAUtiliser)
        {
            // This is the multi-row form of insert; it is used when isMultiInsert allows it. The
            // column list is built once, and each record then adds one parenthesised tuple.
            BRIDATOChaineSQL cSQL = new BRIDATOChaineSQL(this);
            StringBuilder requete = new StringBuilder("INSERT INTO " + shemaAUtiliser.sNomTable + " (");
            string strListeRubriques = "";
            string strListeValeurs = "";
            //liste des colonnes
            foreach (BRIDATOAttributRubriqueBdd rub in shemaAUtiliser.tabRubrique)
            {
                // The column list here and the value loop below use the same version filter, so
                // each tuple holds one value per listed column.
                if (shemaAUtiliser.iVersionBase==0 || rub.iVersionBase<=shemaAUtiliser.iVersionBase)
                {
                    strListeRubriques += rub.sNomRubrique + ",";
                }
            }

            foreach (BRIDATOAttributTableBdd shem in shemaAUtiliser.tabTables)
            {
                BRIDATOAttributCleExterneBdd maCleExt = shem.conditionJointure;
                //je ne sais pas comment enlever le nom de la table "TableName". 
                //Je pense qu'il faudrait un param dans l'attribut"BRIDATOUniteDonneesPersistanceTable" pour savoir si on le marque ou non.
                if (shemaAUtiliser.iVersionBase==0 || maCleExt.iVersionBase<=shemaAUtiliser.iVersionBase)
                {
                    string snomRub;
                    if (maCleExt.sNomRubriqueLocal.IndexOf(".") > 0)
                        snomRub = maCleExt.sNomRubriqueLocal.Substring(maCleExt.sNomRubriqueLocal.IndexOf(".") + 1);
                    else snomRub = maCleExt.sNomRubriqueLocal;

                    strListeRubriques += snomRub + ",";
                }
            }
            requete.Append(strListeRubriques.Substring(0, strListeRubriques.Length - 1) + ") VALUES ");

            //Liste des valeurs
            foreach (BRIDATOEnr enr in enregistrements)
            {
                strListeValeurs = "";
                foreach (BRIDATOAttributRubriqueBdd rub in shemaAUtiliser.tabRubrique)
                {
                    if (shemaAUtiliser.iVersionBase!=0 && rub.iVersionBase>shemaAUtiliser.iVersionBase) continue;
                    object valeurprop = rub.property.GetValue(enr);
                    //Si la rubrique contient une valeur par defaut et n'a pas été modifié, alors on lui met sa valeur par défaut 
                    if (rub.haveDefaultValue && !enr.gestionEnr.isRubriqueModifiee(rub.sNomRubrique))
                    {
                        valeurprop = rub.ValeurSQL;
                        // As in the single-row insert, constants and DateTime fields are not
                        // converted here.
                        if (!(rub.ValeurSQL is BRIDATOAttributRubriqueBdd.ACDSQLConst) && rub.property.FieldType != typeof(DateTime) && rub.property.FieldType != typeof(DateTime?))
                            valeurprop = Convert.ChangeType(valeurprop, Nullable.GetUnderlyingType(rub.property.FieldType) ?? rub.property.FieldType);
                    }

                    if (valeurprop != null)
                    {
                        /// Suivant le type de la base gérant les clefs primaire en AZU ou chiffre auto-incrémenté, change la valeur de la clef primaire.
                        /// ce que choisit l'utilisateur est un choix idéal mais il se peut qu'on soit obligé de changer s'il y a une valeur par défaut avec sysdate ou now
                        if (rub == shemaAUtiliser.rubriqueClePrimaire)
                        {
                            if (isAzUUID(shemaAUtiliser, valeurprop))//getAzUUID
                            {
                                valeurprop = getAzUUID(shemaAUtiliser.sNomTable, 1);
                                valeurprop = Convert.ChangeType(valeurprop, shemaAUtiliser.rubriqueClePrimaire.property.FieldType);
                                rub.property.SetValue(enr, valeurprop);
                            }
                        }
                        strListeValeurs += getValeurPourRq(valeurprop) + ",";
                    }
                    else strListeValeurs += cSQL.Quote("") + ",";
                }
                foreach (BRIDATOAttributTableBdd shem in shemaAUtiliser.tabTables)
                {
                    // The join value is read from the linked record's primary key and stored on
                    // the shared foreign-key attribute. The attribute is overwritten for every
                    // record, so it only holds the value for the record currently being built.
                    BRIDATOAttributCleExterneBdd maCleExt = shem.conditionJointure;               
                    if (shemaAUtiliser.iVersionBase!=0 && maCleExt.iVersionBase>shemaAUtiliser.iVersionBase) continue;
                    object sValeur = null;
                    BRIDATOEnr enrLie = (BRIDATOEnr)shem.conditionJointure.property.GetValue(enr);
                    if (enrLie != null)
                    {
                        sValeur = shem.rubriqueClePrimaire.property.GetValue(enrLie);
                    }

                    if (sValeur == null)
                        sValeur = "";

                    maCleExt.sValeurJointure = sValeur.ToString();
                    strListeValeurs += getvalueClefExt(maCleExt) + ",";
                }

                requete.Append("(" + strListeValeurs.Substring(0, strListeValeurs.Length - 1) + "),");
            }
            // This drops the comma after the last tuple. An empty record array leaves a statement
            // ending in "VALUES".
            return requete.ToString(0, requete.Length-1); // pour eviter la derniere virgule
        }

        /// <summary>
        /// Permet de contruire la requéte update de certaines donnés suivant une condition.
        /// </summary>
        /// <param name="champs">Les champs à mettre à jour</param>
        /// <param name="valeur">La valeur des champs à mettre à jour.</param>
        /// <param name="condition">La condition</param>
        /// <param name="shemaAUtiliser">Le schema de la table.</param>
        /// <returns></returns>
        internal virtual string construitRequeteUpdate(string champs, string valeur, string condition, BRIDATOAttributTableBdd shemaAUtiliser, IACDAttributSecurite[] securites = null)
        {
            BRIDATOChaineSQL cSQL = new BRIDATOChaineSQL(this);
            // The table gets an alias so that security joins and conditions can refer to it;
            // transformeNomTableEnAlias then rewrites table names in the condition into aliases.
            string requete = "UPDATE " + shemaAUtiliser.sNomTable + " AS " + shemaAUtiliser.sNomAlias;
            string sConditionSecurite = "";
            if (securites != null && securites.Length > 0) {
                foreach (IACDAttributSecurite secu in securites)
                {
                    requete += secu.getJointureSecurite(this, shemaAUtiliser) + " ";
                    // Security WHERE parts are joined with AND, and empty ones are skipped.
                    // getWhereSecurite is called again when a part is appended, so it is expected
                    // to return the same text each time.
                    if (sConditionSecurite.Trim() == "")
                        sConditionSecurite = secu.getWhereSecurite(this, shemaAUtiliser);
                    else if (secu.getWhereSecurite(this, shemaAUtiliser).Trim() != "")
                        sConditionSecurite += " AND " + secu.getWhereSecurite(this, shemaAUtiliser);
                }
            }
            requete += " SET " + champs + " = " + valeur;
            string sCondition = condition;
            // With no condition the WHERE becomes "1", which is always true, so a security
            // condition can still be appended with AND.
            if (string.IsNullOrEmpty(sCondition))
                sCondition = "1";
            if (!string.IsNullOrEmpty(sConditionSecurite))
                sCondition += " AND " + sConditionSecurite;

            requete += " WHERE " + transformeNomTableEnAlias(shemaAUtiliser, sCondition);
            return requete;
        }

        /// <summary>
        /// Permet de contruire la requéte update d'un enregistrement donné.
        /// </summary>
        /// <param name="enregistrement">L'enregistrement</param>
        /// <param name="shemaAUtiliser">Le schema de la table.</param>
        /// <returns></returns>
        internal virtual string construitRequeteUpdate(BRIDATOEnr enregistrement, BRIDATOAttributTableBdd shemaAUtiliser)
        {
            BRIDATOChaineSQL cSQL = new BRIDATOChaineSQL(this);
            string requete = "UPDATE " + shemaAUtiliser.sNomTable + " SET ";
            string strListeString = "";
            // Only columns flagged as modified are written. If neither columns nor foreign keys
            // were modified, strListeString is empty and Substring throws.
            foreach (BRIDATOAttributRubriqueBdd rub in enregistrement.gestionEnr.tabRubriquesModifies)
            {
                if (shemaAUtiliser.iVersionBase==0 || rub.iVersionBase<=shemaAUtiliser.iVersionBase)
                {
                    object valeurprop = rub.property.GetValue(enregistrement);
                    string strValRub;
                    if (valeurprop != null)
                    {
                        strValRub = getValeurPourRq(valeurprop);
                    }
                    else if (rub.haveDefaultValue)
                    {
                        strValRub = getValeurPourRq(rub.ValeurSQL);
                    }
                    else strValRub = cSQL.Quote("");
                    strListeString += rub.sNomRubrique + "=" + strValRub + ",";
                }
            }

            foreach (BRIDATOAttributCleExterneBdd maCleExt in enregistrement.gestionEnr.tabClesExternesModifies)
            {
                if (shemaAUtiliser.iVersionBase==0 || maCleExt.iVersionBase<=shemaAUtiliser.iVersionBase)
                {
                    strListeString += maCleExt.sNomRubriqueLocal + "=" + getvalueClefExt(maCleExt) + ",";
                }
            }

            requete += strListeString.Substring(0, strListeString.Length - 1); // pour eviter la derniere virgule
            requete += " WHERE " + shemaAUtiliser.sNomTable + "." + shemaAUtiliser.rubriqueClePrimaire.sNomRubrique + "=";
            // String keys are quoted and other key types are written as they are; a null key value
            // throws on ToString.
            if (shemaAUtiliser.rubriqueClePrimaire.property.FieldType == typeof(string))
            {
                requete += cSQL.Quote(shemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement).ToString());
            }
            else
            {
                requete += shemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement).ToString();
            }
            return requete;
        }

        /// <summary>
        /// Permet de construire la requéte DISTINCT dans la base donnée
        /// </summary>
        /// <param name="shemaAUtiliser">Le schema de la table.</param>
        /// <param name="listeRubriques">Les rubriques à selectionner.</param>
        /// <param name="psCondition">La condition</param>
        /// <param name="psOrderBy">l'ordre de tri</param>
        /// <param name="pbAvecJointures">Avec jointure.</param>
        /// <returns></returns>
        internal virtual string construitRequeteDistinct(BRIDATOAttributTableBdd shemaAUtiliser,string[] listeRubriques,string psCondition = "", string psOrderBy = "", bool pbAvecJointures = false)
        {
            string requete = "SELECT DISTINCT " + calculSelect(shemaAUtiliser, listeRubriques);
            if (pbAvecJointures)
            {
                requete += construitFromEtJointure(shemaAUtiliser);
            }
            else
            {
                requete += " FROM " + shemaAUtiliser.sNomTable;
            }
            // psOrderBy is accepted but never used in this query. Passing a null condition counts
            // as non-empty and produces "WHERE " followed by the transformed null.
            if (psCondition != "")
            {
                requete += " WHERE " + transformeNomTableEnAlias(shemaAUtiliser, psCondition);
            }
            return requete;
        }

        /// <summary>
        /// Permet de contruire la requéte delete d'un enregistrement donné.
        /// </summary>
        /// <param name="enregistrement">L'enregistrement à supprimer.</param>
        /// <param name="shemaAUtiliser">Le schema de la table.</param>
        /// <returns></returns>
        internal virtual string construitRequeteDelete(BRIDATOEnr enregistrement, BRIDATOAttributTableBdd shemaAUtiliser)
        {
            BRIDATOChaineSQL cSQL = new BRIDATOChaineSQL(this);
            string requete = "DELETE FROM " + shemaAUtiliser.sNomTable + " WHERE ";
            string sNomRubriqueCle = shemaAUtiliser.rubriqueClePrimaire.sNomRubrique;

            object recupvaleur = shemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement);

            // Deletes by primary key only, so the record must already hold its key.
            if (shemaAUtiliser.rubriqueClePrimaire.property.FieldType == typeof(string))
            {
                requete += sNomRubriqueCle + "=" + cSQL.Quote(recupvaleur.ToString());
            }
            else
            {
                requete += sNomRubriqueCle + "=" + recupvaleur.ToString();
            }
            return requete;
        }

        /// <summary>
        /// Permet de contruire la requéte delete de plusieurs enregistrements donnés.
        /// </summary>
        /// <param name="enregistrements">Les enregistrementss à supprimer.</param>
        /// <param name="shemaAUtiliser">Le schema de la table.</param>
        /// <returns></returns>
        internal virtual string construitRequeteDelete(BRIDATOEnr[] enregistrements, BRIDATOAttributTableBdd shemaAUtiliser)
        {
            BRIDATOChaineSQL cSQL = new BRIDATOChaineSQL(this);
            string requete = "DELETE FROM " + shemaAUtiliser.sNomTable + " WHERE ";
            string sNomRubriqueCle = shemaAUtiliser.rubriqueClePrimaire.sNomRubrique;
            // An empty array gives "IN ()", which is not valid SQL.
            requete += sNomRubriqueCle + " in (";
            for (int i = 0; i < enregistrements.Count();i++)
            {
                BRIDATOEnr enregistrement = enregistrements[i];
                object recupvaleur = shemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement);
                if (shemaAUtiliser.rubriqueClePrimaire.property.FieldType == typeof(string))
                {
                    requete += cSQL.Quote(recupvaleur.ToString());
                }
                else
                {
                    requete += recupvaleur.ToString();
                }
                if (i < enregistrements.Count() - 1)
                {
                    requete += ",";
                }
            }
            requete += ")";
            return requete;
        }

        /// <summary>
        /// Permet de contruire la requéte delete de certains enregistrements suivant une condition.
        /// </summary>
        /// <param name="condition">La condition.</param>
        /// <param name="shemaAUtiliser">Le schema de la table.</param>
        /// <returns></returns>
        internal virtual string construitRequeteDelete(string condition, BRIDATOAttributTableBdd shemaAUtiliser, IACDAttributSecurite[] securites = null)
        {
            BRIDATOChaineSQL cSQL = new BRIDATOChaineSQL(this);
            // The alias after DELETE restricts deletion to the main table, even when security
            // joins bring in other tables.
            string requete = "DELETE " + shemaAUtiliser.sNomAlias + " FROM " + shemaAUtiliser.sNomTable + " AS " + shemaAUtiliser.sNomAlias;
            string sConditionSecurite = "";
            if (securites != null && securites.Length > 0) {
                foreach (IACDAttributSecurite secu in securites)
                {
                    requete += secu.getJointureSecurite(this, shemaAUtiliser) + " ";
                    if (sConditionSecurite.Trim() == "")
                        sConditionSecurite = secu.getWhereSecurite(this, shemaAUtiliser);
                    else if (secu.getWhereSecurite(this, shemaAUtiliser).Trim() != "")
                        sConditionSecurite += " AND " + secu.getWhereSecurite(this, shemaAUtiliser);
                }
            }
            // As in construitRequeteUpdate, an empty condition becomes "1", which is always
            // true, so a security condition can still be appended with AND.
            string scondition = condition;
            if (string.IsNullOrEmpty(scondition))
                scondition = "1";
            if (!string.IsNullOrEmpty(sConditionSecurite))
            {
                scondition += " AND " + sConditionSecurite;
            }
            requete += " WHERE " + transformeNomTableEnAlias(shemaAUtiliser, scondition);
            return requete;
        }

        /// <summary>
        /// Permet de construire la requéte de selection suivant une condition.
        /// </summary>
        /// <param name="shemaAUtiliser">Le schema de la table.</param>
        /// <param name="psCondition">La condition à appliquer aux enregistrements à sélectionner.</param>
        /// <param name="psOrderBy">Le tri des données à récupérer.</param>
        /// <returns></returns>
        internal virtual string construitRequeteSelect(BRIDATOAttributTableBdd shemaAUtiliser, string psCondition = "", string psOrderBy = "", IACDAttributSecurite[] securites = null, string psLimit = "")
        {
            // The leading "SELECT 0" lets every column be added as ",col", including the columns
            // of joined tables. Readers of the result must skip column 0.
            string requete = "SELECT 0";
            requete += listeRubriquesTable(shemaAUtiliser);
            requete += construitFromEtJointure(shemaAUtiliser);
            string sConditionSecurite = "";
            if (securites != null && securites.Length > 0) {
                foreach (IACDAttributSecurite secu in securites)
                {
                    requete += " " + secu.getJointureSecurite(this, shemaAUtiliser)+ " ";
                    if (sConditionSecurite.Trim() == "")
                        sConditionSecurite = secu.getWhereSecurite(this, shemaAUtiliser);
                    else if (secu.getWhereSecurite(this, shemaAUtiliser).Trim() != "")
                        sConditionSecurite += " AND " + secu.getWhereSecurite(this, shemaAUtiliser);
                }
            }
            if (psCondition != "" || sConditionSecurite.Trim()!="")
            {
                // The AND is put in front of the security part only when both parts exist, so a
                // security-only filter does not start with AND.
                if (psCondition != "" && sConditionSecurite.Trim() != "")
                    sConditionSecurite = " AND " + sConditionSecurite;
                requete += " WHERE " + transformeNomTableEnAlias(shemaAUtiliser, psCondition+ sConditionSecurite);
            }
            if (psOrderBy != "")
            {
                requete += " ORDER BY " + transformeNomTableEnAlias(shemaAUtiliser, psOrderBy);
            } else if (shemaAUtiliser.rubriqueClePrimaire != null) {
                if (shemaAUtiliser.rubriqueClePrimaire.bAvecAliasDeTable)
                    requete += " ORDER BY " + shemaAUtiliser.sNomAlias + "." + shemaAUtiliser.rubriqueClePrimaire.sNomRubrique;
                else
                    requete += " ORDER BY " + shemaAUtiliser.rubriqueClePrimaire.sNomRubrique;
            }
            if (psLimit != "")
            {
                requete += " "+psLimit;
            }
            return requete;
        }

        /// <summary>
        /// Permet de construire la requéte d'opération sur plusieurs valeurs de rubrique.
        /// </summary>
        /// <param name="shemaAUtiliser">Le schema de la table.</param>
        /// <param name="psRubrique">La rubrique.</param>
        /// <param name="psCondition">La condition.</param>
        /// <param name="psOperateur">l'opérateur.</param>
        /// <returns></returns>
        internal virtual string ConstruitRequeteOperation(BRIDATOAttributTableBdd shemaAUtiliser, string psRubrique, string psCondition, string psOperateur)
        {
            // psRubrique is used without alias rewriting here, unlike the grouped overload.
            return "SELECT " + psOperateur + "(" + psRubrique + ") " + construitFromEtJointure(shemaAUtiliser) + calculWhere(shemaAUtiliser, psCondition);
        }

        //-----------------------------------------------------------------------------------------------------
        // ConstruitRequeteOperation
        //-----------------------------------------------------------------------------------------------------
        // <descr>   : Méthode de lecture des enregistrements d’une table suivant une condition en effectuant
        //             une opération sur une rubrique suivant les rubriques avec lesquelles on groupe
        // <in>     psRubrique            : Nom rubrique à "compter"
        // <in>      psRubriquesRegroupement : Nom rubriques vers lequel on regroupe
        // <in>      psCondition           : Condition o’ l’on veut mettre en place pour lire la base de donnees
        // <in>      psOperateur           : Type d’opération Pour information tte opération en respectant la syntaxe
        //                                   du moteur SQL est disponible (AVG, COUNT, MAX, MIN...)
        // <out>     aucun
        // <return>  Chaine de la requete
        //-----------------------------------------------------------------------------------------------------
        ///
        /// <summary>
        /// Permet de construire la requéte de type opération pour une rubrique suivant des critères et tout en les regroupant par rapport à d'autres rubriques.
        /// </summary>
        /// <param name="shemaAUtiliser">Le schema de la table..</param>
        /// <param name="psRubrique">Le nom de la rubrique à "réaliser l'opération"</param>
        /// <param name="rubriquesRegroupement">Le nom des rubriques vers lesquelles on regroupe psRubrique.</param>
        /// <param name="psCondition">La condition.</param>
        /// <param name="psOperateur">L'opération à effectuer.</param>
        /// <returns></returns>
        internal virtual string ConstruitRequeteOperation(BRIDATOAttributTableBdd shemaAUtiliser, string psRubrique, string[] rubriquesRegroupement, string psCondition, string psOperateur)
        {
            // The grouping columns are put in SELECT, GROUP BY and ORDER BY in the same order. The
            // aggregate is placed after them, so it is the last column of the result.
            return "SELECT " + calculSelect(shemaAUtiliser, rubriquesRegroupement) + ", " + psOperateur + "(" + transformeNomTableEnAlias(shemaAUtiliser, psRubrique) + ") " + construitFromEtJointure(shemaAUtiliser) + calculWhere(shemaAUtiliser, psCondition) + calculGroupBy(shemaAUtiliser, rubriquesRegroupement) + calculOrderBy(shemaAUtiliser, rubriquesRegroupement);
        }


        /// <summary>
        /// Permet de construire la requéte select d’une fonction type count aggregate.
        /// </summary>
        /// <param name="snomfonction">le nom de la fonction à executer.</param>
        /// <param name="parametre">les parametres à passer à la fonction</param>
        /// <returns></returns>
        internal virtual string construitRequeteFonction(string snomfonction, object[] parametre)
        {
            string requete = "SELECT " + snomfonction + " (";
            foreach (object param in parametre ?? new object[0])
            {
                requete += getValeurPourRq(param) + ",";
            }
            // Substring removes the trailing comma. With no parameters (an empty or null array)
            // there is none, which gives "SELECT f ();".
            return (requete.EndsWith(",") ? requete.Substring(0, requete.Length - 1) : requete) + ");";
        }

        /// <summary>
        /// Construit une requete d'execution d'un procédure.
        /// </summary>
        /// <param name="snomfonction"></param>
        /// <param name="parametre"></param>
        /// <returns></returns>
        internal virtual string construitRequeteProcedure(string snomfonction, object[] parametre)
        {
            string requete = "CALL " + snomfonction + " (";
            foreach (object param in parametre ?? new object[0])
            {
                requete += getValeurPourRq(param) + ",";
            }
            // This has the same trailing-comma handling as construitRequeteFonction, including the
            // case with no parameters.
            return (requete.EndsWith(",") ? requete.Substring(0, requete.Length - 1) : requete) + ");";
        }

        #region fonctions de calcul internes

        /// <summary>
        /// Permet de calculer le select avec tout les rubriques données.
        /// </summary>
        /// <param name="shemaAUtiliser">Le schema de la table.</param>
        /// <param name="rubriquesRegroupement">Les rubriques données</param>
        /// <returns>le select.</returns>
        private string calculSelect(BRIDATOAttributTableBdd shemaAUtiliser, string[] rubriquesRegroupement)
        {
            string listeSelect="";
            foreach (string rub in rubriquesRegroupement)
            {
                if (listeSelect == "")
                    listeSelect = " " + rub;
                else listeSelect += ", " + rub;
            }
            return transformeNomTableEnAlias(shemaAUtiliser,listeSelect);
        }

        /// <summary>
        /// Permet d'effectuer le tri par rapport à la liste des rubriques données
        /// </summary>
        /// <param name="shemaAUtiliser">Le schema de la table.</param>
        /// <param name="rubriquesRegroupement">La liste des rubriques</param>
        /// <returns>le order by</returns>
        private string calculOrderBy(BRIDATOAttributTableBdd shemaAUtiliser,string[] rubriquesRegroupement)
        {
            string listeOrderBy = "";
            foreach (string rub in rubriquesRegroupement)
            {
                if (listeOrderBy=="")
                    listeOrderBy=" ORDER BY "+rub;
                else listeOrderBy += ", "+rub;
            }
            return transformeNomTableEnAlias(shemaAUtiliser,listeOrderBy);
        }

        /// <summary>
        /// Permet de calculer le Group By par rapport à une liste des rubriques données.
        /// </summary>
        /// <param name="shemaAUtiliser">Le schema de la table.</param>
        /// <param name="rubriquesRegroupement">La liste des rubriques.</param>
        /// <returns>le group by</returns>
        private string calculGroupBy(BRIDATOAttributTableBdd shemaAUtiliser,string[] rubriquesRegroupement)
        {
            string listeGroupBy="";
            foreach (string rub in rubriquesRegroupement)
            {
                if (listeGroupBy == "")
                    listeGroupBy = " GROUP BY " + rub;
                else listeGroupBy += ", " + rub;
            }
            return transformeNomTableEnAlias(shemaAUtiliser, listeGroupBy);
        }

        /// <summary>
        /// Permet de calculer le Where à faire dans une requete
        /// </summary>
        /// <param name="shemaAUtiliser">Le schema de la table.</param>
        /// <param name="psCondition">La condition donnée par l'utilisateur.</param>
        /// <returns>la requete</returns>
        private string calculWhere(BRIDATOAttributTableBdd shemaAUtiliser, string psCondition)
        {
            string requete;
            if (psCondition != "")
            {
                requete = " WHERE " + psCondition;
            }
            else
                requete = "";
            requete = transformeNomTableEnAlias(shemaAUtiliser, requete);
            return requete;
        }

        /// <summary>
        /// Permet de lister les rubriques concernées dans les tables d'une BDD.
        /// </summary>
        /// <param name="shemaAUtiliser">Le schema de la table.</param>
        /// <returns>La liste des rubriques.</returns>
        private static string listeRubriquesTable(BRIDATOAttributTableBdd shemaAUtiliser)
        {
            string listeRubriques = "";
            foreach (BRIDATOAttributRubriqueBdd rub in shemaAUtiliser.tabRubrique)
            {
                if (shemaAUtiliser.iVersionBase==0 || rub.iVersionBase<=shemaAUtiliser.iVersionBase)
                {
                    if (rub.bAvecAliasDeTable)
                        listeRubriques += "," + shemaAUtiliser.sNomAlias + "." + rub.sNomRubrique;
                    else
                        listeRubriques += "," + string.Format(rub.sNomRubrique, shemaAUtiliser.sNomAlias);
                }
                else
                    listeRubriques += ",''";
            }
            //si le schema contient des jointures on ajoute les rubriques de ce schéma
            if (shemaAUtiliser.tabTables != null)
            {
                foreach (BRIDATOAttributTableBdd shem in shemaAUtiliser.tabTables)
                {
                    listeRubriques += listeRubriquesTable(shem);
                }
            }
            return listeRubriques;
        }

        /// <summary>
        /// Permet de construire la condition d'un filtre dans une base de donnée.
        /// </summary>
        /// <param name="shemaAUtiliser">Le schema de la table.</param>
        /// <param name="enr">L'enregistrement pour créer le lien entre la table et les parents (jointure)</param>
        /// <returns>La condition du filtre</returns>
        internal virtual string construitConditionFiltre(BRIDATOAttributTableBdd shemaAUtiliser, BRIDATOEnr enr)
        {
            BRIDATOChaineSQL cSQL = new BRIDATOChaineSQL(this);
            string strCondition = "";
            foreach (BRIDATOAttributRubriqueBdd rub in shemaAUtiliser.tabRubrique)
            {
                // Only modified columns take part in the filter. A value containing % becomes a
                // LIKE, so "AB%" gives "alias.col like 'AB%'". A null modified value throws on
                // ToString.
                if (enr.gestionEnr.isRubriqueModifiee(rub.sNomRubrique))
                {
                    if (shemaAUtiliser.iVersionBase==0 || rub.iVersionBase<=shemaAUtiliser.iVersionBase)
                    {
                        if (rub.bAvecAliasDeTable)
                        {
                            if (rub.property.GetValue(enr).ToString().IndexOf('%') >= 0)
                                strCondition = cSQL.ajouteCondition(strCondition, shemaAUtiliser.sNomAlias + "." + rub.sNomRubrique + " like " + getValeurPourRq(rub.property.GetValue(enr)), "AND");
                            else
                                strCondition = cSQL.ajouteCondition(strCondition, shemaAUtiliser.sNomAlias + "." + rub.sNomRubrique + " = " + getValeurPourRq(rub.property.GetValue(enr)), "AND");

                        }
                        else
                        {
                            if (rub.property.GetValue(enr).ToString().IndexOf('%') >= 0)
                                strCondition = cSQL.ajouteCondition(strCondition, string.Format(rub.sNomRubrique, shemaAUtiliser.sNomAlias) + " like " + getValeurPourRq(rub.property.GetValue(enr)), "AND");
                            else
                                strCondition = cSQL.ajouteCondition(strCondition, string.Format(rub.sNomRubrique, shemaAUtiliser.sNomAlias) + " = " + getValeurPourRq(rub.property.GetValue(enr)), "AND");

                        }
                    }
                }
            }
            //si on a des jointures alors on ajout à la strCondition les conditions de joiture (avec les rubriques de filtre)
            if (shemaAUtiliser.tabTables != null)
            {
                foreach (BRIDATOAttributTableBdd shem in shemaAUtiliser.tabTables)
                {
                    // This recurses into linked records that are set, so the filter also covers
                    // values on joined tables.
                    BRIDATOEnr enrLie = (BRIDATOEnr)shem.conditionJointure.property.GetValue(enr);
                    if (enrLie != null)
                    {
                        strCondition = cSQL.ajouteCondition(strCondition, construitConditionFiltre(shem, enrLie), "AND");
                    }
                }
            }
            return strCondition;
        }

        /// <summary>
        ///	Permet de lister les jointures des tables à une base de données donnée.
        /// </summary>
        /// <param name="shemaAUtiliser">Le schema de la base de donnée.</param>
        /// <param name="pinbjointure">Le nombre de jointures</param>
        /// <returns>La liste des jointures des tables</returns>
        private static string listeJointuresTable(BRIDATOAttributTableBdd shemaAUtiliser,ref int pinbjointure)
        {
            string listeJointures=" ";
            //si le schema contient des jointures on ajoute les rubriques de ce schéma
            if (shemaAUtiliser.tabTables != null)
            {
                foreach (BRIDATOAttributTableBdd shem in shemaAUtiliser.tabTables)
                {
                    pinbjointure++;
                    // Every join ends with ")". construitFromEtJointure opens the matching "(" at
                    // the start, which nests the joins, for example "((A JOIN B ON ..) JOIN C ON
                    // ..)".
                    listeJointures += shem.conditionJointure.getTypeJointure() + shem.sNomTable + " as " + shem.sNomAlias + " ON " + shem.conditionJointure.sConditionJointure + ") ";
                    listeJointures += listeJointuresTable(shem, ref pinbjointure);
                }
            }
            return listeJointures;
        }

        /// <summary>
        /// Permet de construire la clause FROM et JOIN d'une requête SQL
        /// </summary>
        /// <param name="shemaAUtiliser">Schema de la table.</param>
        /// <returns>La clause FROM et les jointures entre les tables</returns>
        private static string construitFromEtJointure(BRIDATOAttributTableBdd shemaAUtiliser)
        {
            int inbjointure = 0;
            string requete = "";
            String sListeJointure = listeJointuresTable(shemaAUtiliser, ref inbjointure);
            //enlève la parenthese en trop et le dernier espace
            if (sListeJointure.Length > 1) sListeJointure = sListeJointure.Substring(0, sListeJointure.Length - 3);
            requete = " FROM ";
            for (int inb = 1; inb < inbjointure; inb++)
            {
                requete += "(";
            }
            requete += shemaAUtiliser.sNomTable + " as " + shemaAUtiliser.sNomAlias + sListeJointure;
            return requete;
        }

        /// <summary>
        /// Permet de tranformer le nom d'une table en alias.
        /// </summary>
        /// <param name="shemaAUtiliser">Le schema de la base de donnée.</param>
        /// <param name="psTexte">Le texte à tranformer.</param>
        /// <returns>Le nom d'alias pour eviter les conflit de colonne.</returns>
        internal static string transformeNomTableEnAlias(BRIDATOAttributTableBdd shemaAUtiliser, string psTexte)
        {
            string cond = psTexte;
            // Each table in the tree rewrites its own name, depth first, so names of nested joined
            // tables are also replaced by their aliases.
            cond = shemaAUtiliser.replaceTable(cond);
            
            foreach (BRIDATOAttributTableBdd shem in shemaAUtiliser.tabTables)
            {
                cond = transformeNomTableEnAlias(shem, cond);
            }
            return cond;
        }
        #endregion fonctions de calcul internes

        #region fonctions utilitaires

        /// <summary>
        /// Permet de récupérer la valeur d'un objet pour la formater en SQL.
        /// </summary>
        /// <param name="oValeur">La valeur de l'enregistrement.</param>
        /// <returns>La valeur formatée.</returns>
        public string getValeurPourRq(object oValeur)
        {
            // Null becomes an empty string, not SQL null; only ACDSQLConst.Null produces "null".
            if (oValeur == null)
                return "";
            string sRes = "";
            if (oValeur is BRIDATOAttributRubriqueBdd.ACDSQLConst)
            {
                switch ((BRIDATOAttributRubriqueBdd.ACDSQLConst)oValeur)
                {
                    case BRIDATOAttributRubriqueBdd.ACDSQLConst.NOW:
                        sRes = getNow();
                        break;
                    case BRIDATOAttributRubriqueBdd.ACDSQLConst.Null:
                        sRes = "null";
                        break;
                    default:
                        throw new BRIDATOException("Constante BRINOREL non définit.");
                }
            }
            else if (oValeur is double || oValeur is decimal || oValeur is float)
            {
                // A double, decimal or float is forced to use a dot as decimal separator so that
                // French-culture strings are valid SQL, for example 1,5 becomes 1.5.
                sRes = oValeur.ToString().Replace(",", ".");
            }
            else if (oValeur is bool)
            {
                if ((bool)oValeur == true)
                    sRes = "1";
                else
                    sRes = "0";
            }
            else if (oValeur is int || oValeur is Int64)
            {
                sRes = oValeur.ToString();
            }
            else if (oValeur is DateTime)
            {
                BRIDATOChaineSQL csql = new BRIDATOChaineSQL(this);
                // Dates are written as quoted 'yyyy-MM-dd HH:mm:ss' and lose their fractional
                // seconds.
                sRes = csql.Quote(((DateTime)oValeur).ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else
            {
                BRIDATOChaineSQL csql = new BRIDATOChaineSQL(this);
                sRes = csql.Quote(oValeur.ToString());
            }
            return sRes;
        }

        /// <summary>
        /// Permet de récupérer la valeur des enregistrements par rapport à des clefs externes ou primaire 
        /// suivant le type d'enregistrement (sérialisé ou enregistrement)
        /// </summary>
        /// <param name="maCleExt"> la valeur de la clef externe.</param>
        /// <returns>la valeur qui sera utilisée dans la requête.</returns>
        private string getvalueClefExt(BRIDATOAttributCleExterneBdd maCleExt)
        {
            //il sera toujours vide si tableLie = null donc on peut pas faire f(tableLie==null && sValeurJointure="") 
            if (maCleExt.iTypeJointure == BRIDATOAttributCleExterneBdd.TYPE_JOINTURE_INNER && maCleExt.sValeurJointure == "")
                throw new BRIDATOException("La rubrique " + maCleExt.sNomRubriqueLocal + " est obligatoire. (jointure stricte)");
            //On regarde si il n'y a pas de valeur de jointure en entre sur un objet.
            string valeur = maCleExt.sValeurJointure;

            ///////////////////////
            //On regarde si le type de la clef primaire du tableLié est un entier.
            //Pour gérer la véritable clef externe qui a les mêmes nom que la clef primaire du tblLié et de ce fait évite le buggage engendré par la détection automatique de la cleExterne.

            //On contrôle si la valeur de jointure est un entier pour savoir si c'est bien une jointure sur une clef primaire et pas le buggage de la cleExterne
            //(attention, il fait des recherches à travers le systeme de type donc c'est peut être lourd) 
            

            string sType = maCleExt.tableLie.rubriqueClePrimaire.property.FieldType.Name;
            // Foreign keys pointing at integer keys are written unquoted, with an empty value
            // written as 0. Every other type is quoted.
            if (sType == "Int64" || sType == "Int32" || sType == "Int")
            {
                //on utilise directement le transtypage de base de csharp pour éviter le calcul de BRINOREL
                if (string.IsNullOrEmpty(valeur))
                    return "0";
                else
                    return valeur.ToString();
            }
            else
            {
                BRIDATOChaineSQL cSQL = new BRIDATOChaineSQL(this);
                return cSQL.Quote(valeur);
            }
        }
        #endregion fonctions utilitaires

            
        /// <summary>
        /// retourne un id unique suivant la base de données.
        /// </summary>
        /// <param name="sNomTable"></param>
        /// <returns></returns>
        public long getAzUUID(string sNomTable, int iPasIncrementation = 1)
        {
            // Ids are allocated inside this connection's server range
            // iIdServeurMin..iIdServeurMax. iPasIncrementation sets the step.
            using (BRINOREL maRequeteSelect = new BRINOREL(this))
                return maRequeteSelect.getAZUUID(sNomTable, iIdServeurMin, iIdServeurMax, iPasIncrementation);
        }
        /// <summary>
        /// Getter setter
        /// </summary>
        internal BRIDATOSync getObjectSynchro()
        {
            // The sync object is created lazily on first use and reused after that.
            if (_sync==null)
                _sync = new BRIDATOSync(this);
            return _sync;
        }
        #region IDisposable Members
        public abstract void Dispose();
        #endregion IDisposable Members

        /// <summary>
        /// obejt contenant les evenements loguer sur les requetes
        /// </summary>
        public BRIDATOLogRequete evenementsSQL = new BRIDATOLogRequete();

    }
}
