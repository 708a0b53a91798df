using System;
using System.Reflection;

namespace BRIDATO.SQL
{
    /// <summary>
    /// Mapping attribute placed on a record class. It names the table, its alias and columns, and
    /// the joined child tables, and can switch the table name to its archive counterpart.
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Class)]
    public class BRIDATOAttributTableBdd : Attribute
    {
        public Type typeEnr;
        internal string _sNomTable;
        public string sNomAlias;
        public BRIDATOAttributRubriqueBdd rubriqueClePrimaire;
        public BRIDATOAttributRubriqueBdd[] tabRubrique;
        int _iVersionBase;
        int? _positionClePrimaire;
        public BRIDATOAttributCleExterneBdd conditionJointure;
        public BRIDATOAttributTableBdd[] tabTables;

        public FieldInfo gestionEnrProperty;
        public System.Collections.Generic.Dictionary<string, BRIDATOEnr> enregistrements;

        /// <summary>
        /// The archive suffix is added only when archive mode was requested and the constructor
        /// declared that an archive table exists. Otherwise the base name is returned unchanged.
        /// </summary>
        public string sNomTable
        {
            get {
                if (isModeArchive())
                    return _sNomTable + "_" + BRIDATO.SQL.BRIDATODescriptionModele._ARCHIVE;
                else
                    return _sNomTable;
            }
        }

        public int iVersionBase
        {
            get { return _iVersionBase; }
            set
            {
                _iVersionBase = value;
                // The version is pushed to every joined table, so tabTables must be set before
                // this setter runs. If it is null, there are no joined tables to update.
                if (tabTables != null)
                foreach (BRIDATOAttributTableBdd ttable in tabTables)
                {
                    ttable.iVersionBase = value;
                }
            }
        }

        public int positionClePrimaire
        {
            get
            {
                // The position is cached on first read, so later changes to tabRubrique or
                // rubriqueClePrimaire are not seen. If the key is not in tabRubrique, the cached
                // value is -1.
                if (!_positionClePrimaire.HasValue)
                {
                    System.Collections.Generic.List<BRIDATOAttributRubriqueBdd> lstRubriqueBdd = new System.Collections.Generic.List<BRIDATOAttributRubriqueBdd>(tabRubrique);
                    _positionClePrimaire = lstRubriqueBdd.IndexOf(rubriqueClePrimaire);
                }
                return _positionClePrimaire.Value;
            }
        }

        public bool bRecupValeursTablesLies;

        /// <summary>
        /// Clé primaire numérotée par le serveur (auto-incrément) : aucun identifiant n'est alors
        /// demandé à AZUUID pour un nouvel enregistrement.
        /// </summary>
        public bool bAutoIncrement;

        /// <summary>
        /// A utiliser sur les tables ou l'on recupere toutes les valeurs des tables liées, attention cela peut entrainer un recouvrement d'enregistrements
        /// </summary>
        /// <param name="psNomTable">psNomTable</param>
        public BRIDATOAttributTableBdd(string psNomTable, bool bArchiveExist = false)
        {
            // _sNomTable always keeps the base name, because sNomTable derives the archive name
            // from it.
            _sNomTable = psNomTable;
            bRecupValeursTablesLies = true;
            bArchiveDispo = bArchiveExist;
        }

        /// <summary>
        /// Forme à trois arguments des appelants : bHistorique indique qu'une table d'archive existe ;
        /// bVirtuelle n'est jamais posé par eux.
        /// </summary>
        public BRIDATOAttributTableBdd(string tableName, bool bVirtuelle, bool bHistorique) : this(tableName, bHistorique)
        {
        }

        /// <summary>
        /// Permet de calculer le leftoffset pour l'enregistrement tenant compte aussi des jointures
        /// </summary>
        /// <returns></returns>
        internal int getDecalage()
        {
            // The offset counts this table's columns plus, recursively, all columns of the joined
            // tables. For example, 5 own columns with joins of 3 and 2 columns gives 10.
            int itab = tabRubrique.Length;
            if (tabTables != null)
                foreach (BRIDATOAttributTableBdd table in tabTables)
                {
                    itab += table.getDecalage();
                }
            return itab;
        }

        /// <summary>
        /// Affichage en console
        /// </summary>
        /// <returns>ToString</returns>
        public override string ToString()
        {
            return (sNomTable + " as " + sNomAlias);
        }

        /// <summary>
        /// permet de connaitre la version minimum des données.
        /// </summary>
        /// <returns>iVersionMinimum</returns>
        public int getversionRubriqueMdin()
        {
            // With no columns the result stays int.MaxValue.
            int iRetour = int.MaxValue;
            foreach (BRIDATOAttributRubriqueBdd tabRubriq in tabRubrique)
            {
                if (tabRubriq.iVersionBase < iRetour)
                    iRetour = tabRubriq.iVersionBase;
            }
            return iRetour;
        }

        bool bArchiveDispo;
        bool bModeArchive;

        public bool isModeArchive()
        {
            // Both flags must be set. setModeArchive alone has no effect on a table built without
            // bArchiveExist.
            return (bModeArchive && bArchiveDispo);
        }

        /// <summary>
        /// Archive mode can only be switched on, never off.
        /// </summary>
        public void setModeArchive()
        {
            bModeArchive = true;
        }

        /// <summary>
        /// This runs in two passes. The base name in upper or lower case is first turned into the
        /// current name, which may be the archive one. The current name is then turned into the
        /// alias. For example, with table T, archive mode and alias A, "T.x" becomes
        /// "T_&lt;archive&gt;.x" and then "A.x". A mixed-case table name is not matched.
        /// </summary>
        public string replaceTable(string req)
        {
            return req.Replace(_sNomTable.ToUpper() + ".", sNomTable + ".").Replace(_sNomTable.ToLower() + ".", sNomTable + ".").Replace(sNomTable.ToUpper() + ".", sNomAlias + ".").Replace(sNomTable.ToLower() + ".", sNomAlias + ".");
        }
    }
}
