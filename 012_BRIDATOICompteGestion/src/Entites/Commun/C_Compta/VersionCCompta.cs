/*
 * Wraps a single integer Id in a WCF data contract serialized as "id" and reached by COM clients
 * only through IVersionCCompta; an unset Id reads 0 and the setter skips equal values.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    /// <summary>
    /// Version de la comptabilité commune
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class VersionCCompta : IVersionCCompta
    {
        #region Membres

        int _Id;
        #endregion

        #region Propriétés

        /// <summary>
        /// Id
        /// </summary>
        [DataMember(Name = "id")]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id == value)
                    return;
                _Id = value;
            }
        }

        #endregion
    }
}
