using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Record for the EVE_OBJET table. Each row links one event (EVE_ID) to one object, which is
    /// given by a type number and an id.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("EVE_OBJET", false)]
    public class BRIDATOEnrEve_objet : BRIDATO.SQL.BRIDATOEnr
    {
        // Attention : Ne pas modifier ce code manuellement car il est généré automatiquement .
        #region attributs de classe

 
 

        /**
         * Evenement objet ( id  ) (EVEOBJ_ID)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVEOBJ_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 8, 0)]
        private long private_idId;


        /**
         * Evenement objet ( liaison entre évènement et objet  ) (EVE_ID)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 8, 0)]
        private long private_idEve;


        /**
         * Evenement objet ( type de l'objet  ) (EVEOBJ_I_TYPE)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVEOBJ_I_TYPE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 40, 0)]
        private int private_iType;


        /**
         *  Evenement objet ( Id de l'objet  ou de code de l'objet ) (EVEOBJ_OBJ_ID)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVEOBJ_OBJ_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 40, 0)]
        private long private_idObj;
 
        #endregion
 
        #region constructeurs

        /**
         * constructeur
         */
        public BRIDATOEnrEve_objet()
        {
        }
 
        #endregion

        #region setter/getter

        /**
         * @return la TABLE associée à l'enregistrement
         */
        override public System.Type getTypeBRIDATOTable()
        {
            // Ties this link record to its table class.
            return typeof(BRIDATO.DiaClient.Gestion.BRIDATOTableEve_objet);
        }


        /**
        * @return toutes les rubriques clef de l'enregistrement , à surcharger pour les classes héritées
        */
        override public string ToString()
        {
            // Only the EVEOBJ_ID key is returned. It is "0" before an id is assigned.
            return private_idId.ToString();
        }
 
        /**
         * Evenement objet ( id  ) (EVEOBJ_ID)
         */
        public long idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                if (value != this.private_idId )
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }


        /**
         * Evenement objet ( liaison entre évènement et objet  ) (EVE_ID)
         */
        public long idEve
        {
            get
            {
                return private_idEve;
            }
            set
            {
                // The event id is a plain long with no link object. Nothing here checks that the
                // event exists.
                if (value != this.private_idEve )
                {
                    private_idEve = value;
                    AjouteHistoriqueModification("private_idEve");
                }
            }
        }


        /**
         * Evenement objet ( type de l'objet  ) (EVEOBJ_I_TYPE)
         */
        public int iType
        {
            get
            {
                return private_iType;
            }
            set
            {
                // The object type is stored as given. It decides how idObj should be read, and no
                // range is enforced here.
                if (value != this.private_iType )
                {
                    private_iType = value;
                    AjouteHistoriqueModification("private_iType");
                }
            }
        }


        /**
         *  Evenement objet ( Id de l'objet  ou de code de l'objet ) (EVEOBJ_OBJ_ID)
         */
        public long idObj
        {
            get
            {
                return private_idObj;
            }
            set
            {
                // Per the field comment, this holds an object id or code. It is stored as a long
                // and recorded only when it changes.
                if (value != this.private_idObj )
                {
                    private_idObj = value;
                    AjouteHistoriqueModification("private_idObj");
                }
            }
        }
        #endregion
	}
}
