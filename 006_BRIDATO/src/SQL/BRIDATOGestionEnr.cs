using System;
using System.Collections;
using System.Linq;

namespace BRIDATO.SQL
{
    // Cette classe est utilisée par les méthodes exécuteSQL pour savoir ce qu'il faut faire avec un objet (essentiellement insert, update ou delete)
    // Elle comporte des attributs pour savoir si ce qu'on a chargé de la bdd a été modifié
    // s'il y a des erreures
    internal class BRIDATOGestionEnr {
        #region variables_membres

        /// <summary>
        /// Decides insert versus update: an object not loaded from the database is always inserted,
        /// even if marked deleted.
        /// </summary>
        public bool bFromBDD; // bool pour savoir si l'objet a été chargé depuis la bdd ou créé en local. Permet de
        // distinguer les insert (creation objet) des update (chargement objet puis modification)

        // Booléen pour récupérer le fait que l'objet a été supprimé. Comme la gestion du delete se fait dans exécuteSQL
        // les classes disposent d'une méthode delete() qui appelle exécuteSQL mais si on veut que le chargeur appelle ensuite un exécuteSQL 
        // sur une liste d'objets à supprimer il faut marquer l'objet comme supprimé
        public bool bSupprime;

        public bool bAnalyseSynchroBddEffectue; // bool pour savoir si on a lancé l'analyse de synchro bdd ou pas pour cet objet

        /// <summary>
        /// Arrays are replaced, never resized in place; each add copies the whole array, so callers
        /// holding a previous reference keep the old contents.
        /// </summary>
        protected string[] private_tabErreurs; // tableau des erreurs remontées lors traitement de l'objet.
        protected BRIDATOAttributRubriqueBdd[]
            private_tabRubriquesModifies; // tableau des attributs des rubriques des enregistremens qui sont modifiés

        protected BRIDATOAttributCleExterneBdd[]
            private_tabClesExternesModifies; // tableau des attributs des clés externes modifiées
        // Comme pour les rubriques, les attributs des clés externes doivent pouvoir être trouvés. On utilise donc le même mécanisme.





        #region gestion_insert_update
        public bool bSQLInsert {
            get {
                if ( bFromBDD ) {
                    return false;
                }
                return true;

            }
        }

        public bool bSQLUpdate {
            get {
                // An unchanged loaded record gives neither insert nor update, so it is skipped.
                if ( bFromBDD && bModifie ) {
                    return true;
                }
                return false;

            }
        }

        public bool bSQLDelete {
            get {
                // Delete needs both flags; a deleted object created locally produces no SQL at
                // all.
                if ( bFromBDD && bSupprime ) {
                    return true;
                }
                return false;
            }
        }

        #endregion

        #region gestion_modifications
        /// <summary>
        /// Both arrays must be non-null; the constructor guarantees this through razModifications.
        /// </summary>
        public bool bModifie {
            get {
                return private_tabRubriquesModifies.Count() > 0 || private_tabClesExternesModifies.Count() > 0;
            }
        }
        #endregion


        #region gestion_erreurs
        // il ne faut pas une gestion des erreurs qui passe de trop par les retours de fonction car on risque de s'y perdre. Donc on implement un tableau d'erreurs
        // qui s'incrémente dès qu'on ajoute une erreur avec ajouteMsgErreur. Une propriété commode bErreur permet de savoir si des erreurs ont été ajoutées.
        public bool bErreur {
            get {
                return private_tabErreurs.Count() > 0;
            }
        }

        public string[] tabErreurs {
            get {
                return private_tabErreurs;
            }
        }

        #endregion

        public BRIDATOAttributRubriqueBdd[] tabRubriquesModifies {
            get {
                return private_tabRubriquesModifies;
            }
        }

        public BRIDATOAttributCleExterneBdd[] tabClesExternesModifies {
            get {
                return private_tabClesExternesModifies;
            }
        }


        #endregion variables

        /// <summary>
        /// Errors start empty and modifications are reset, so a fresh object reports no error and
        /// no change.
        /// </summary>
        public BRIDATOGestionEnr( bool pbFromBDD ) {
            bFromBDD = pbFromBDD;
            private_tabErreurs = new string[0];
            bAnalyseSynchroBddEffectue = false;
            razModifications();
        }

        #region gestion_erreurs

        // methode spéciale pour ajouter un message d'erreur
        public int ajouteMsgErreur( string sMsgErreur ) {
            // on utilise l'objet ArrayList pour le côté changeable et ensuite pour plus de rapidité on le calst en array à la sauvegarde.
            ArrayList tabErreursChd = new ArrayList( private_tabErreurs );
            // Duplicates are not filtered; the returned count includes every message added so far.
            tabErreursChd.Add( sMsgErreur );
            private_tabErreurs = (string[])tabErreursChd.ToArray( typeof( string ) );
            return tabErreursChd.Count;
        }


        #endregion erreurs

        public int ajouteRubriqueModifie( BRIDATOAttributRubriqueBdd maRub ) {
            // on utilise l'objet ArrayList pour le côté changeable et ensuite pour plus de rapidité on le calst en array à la sauvegarde.
            ArrayList tabRubsChd = new ArrayList( private_tabRubriquesModifies );
            // The same column can be added twice; isRubriqueModifiee still only answers yes or no.
            tabRubsChd.Add( maRub );
            private_tabRubriquesModifies = (BRIDATOAttributRubriqueBdd[])tabRubsChd.ToArray( typeof( BRIDATOAttributRubriqueBdd ) );
            return tabRubsChd.Count;
        }

        public int ajouteCleExterneModifie( BRIDATOAttributCleExterneBdd maCleExt ) {
            // on utilise l'objet ArrayList pour le côté changeable et ensuite pour plus de rapidité on le calst en array à la sauvegarde.
            ArrayList tabCleExtChd = new ArrayList( private_tabClesExternesModifies );
            tabCleExtChd.Add( maCleExt );
            private_tabClesExternesModifies = (BRIDATOAttributCleExterneBdd[])tabCleExtChd.ToArray( typeof( BRIDATOAttributCleExterneBdd ) );
            return tabCleExtChd.Count;
        }

        public bool isRubriqueModifiee( string snomrubBDD ) {
            foreach ( BRIDATOAttributRubriqueBdd uneRub in this.tabRubriquesModifies ) {
                // Case-insensitive comparison, so "ID" and "id" match; a null name in either place
                // throws.
                if ( uneRub.sNomRubrique.ToLower() == snomrubBDD.ToLower() ) {
                    return true;
                }
            }
            return false;
        }

        public void razModifications() {
            private_tabRubriquesModifies = new BRIDATOAttributRubriqueBdd[0];
            private_tabClesExternesModifies = new BRIDATOAttributCleExterneBdd[0];
        }


        /// <summary>
        /// Clears errors only; modification tracking is kept.
        /// </summary>
        public void razErreurs() {
            private_tabErreurs = new string[0];
        }


        #region exception_ad_hoc

        /// <summary>
        /// Always throws, even with no errors, in which case the message holds only the heading
        /// line.
        /// </summary>
        public void delencheBRIDATOException() {
            string sMessage = "Enregistrement invalide pour les raisons suivantes :\n";
            foreach ( string s in private_tabErreurs ) {
                sMessage += s + "\n";
            }
            throw new BRIDATO.Util.BRIDATOException( sMessage );
        }

        #endregion




 
    }
}
