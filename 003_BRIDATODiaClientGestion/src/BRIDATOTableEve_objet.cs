/*
 * Deletes the rows that link events to one object, selected by the link type and the object's key.
 * supprimeobjetsliés logs before and after the select, loads the matching rows into the inherited
 * enregistrements, and passes them to DeleteEnregistrements only when at least one row was found.
 * Both constructors forward the connection to the base table, and the public one always uses a
 * barchive of false.
 */
using System;
using System.Windows;

using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.SQL;
using BRIDATO.Util;
namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableEve_objet : BRIDATOTable<BRIDATOEnrEve_objet>
    {
        #region Méthodes
        public void supprimeobjetsliés(BRIDATOEnumTypeEvenementLie type, long cleprimaire )
        {
            BRIDATO.Log.BRIDATOLog.Log("BRIDATOTableRelEvenement supprimeobjetsliés debut appel de requete");
            // The enum is written as its integer value. For a member whose value is 2 and key 15,
            // the condition is "EVEOBJ_I_TYPE = 2 And EVEOBJ_OBJ_ID = 15".
            SQLSelectEnregistrements("EVEOBJ_I_TYPE = " + ((int)type).ToString() + " And EVEOBJ_OBJ_ID = " + cleprimaire.ToString(), "", "");
            BRIDATO.Log.BRIDATOLog.Log("BRIDATOTableRelEvenement supprimeobjetsliés debut fin de requete");
            // A null or empty result skips DeleteEnregistrements, so a call that finds nothing
            // deletes nothing.
            if( enregistrements != null && enregistrements.Length >0)
            {
                DeleteEnregistrements(enregistrements);
            }
        }
        #endregion
        #region Constructeurs
        public BRIDATOTableEve_objet(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableEve_objet(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        #endregion
        #region Accesseurs
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrEve_objet);
        }
        #endregion
    }
}
