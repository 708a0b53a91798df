/*
 * Pairs two strings, Id and EcCode, in a serializable data contract exposed to COM only through
 * ICorrespEic. Both start as null, and each setter stores a new value only when it differs from
 * the current one by string equality.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class CorrespEic : ICorrespEic
    {
        #region DataMember
        private String _Id;
        private String _EcCode;
        #endregion DataMember

        [DataMember (Name="id")]
        public String Id
        {
            get { return _Id; }
            set
            {
                if ( _Id == value ) return;
                _Id = value;
            }
        }

        [DataMember (Name="ecCode")]
        public String EcCode
        {
            get { return _EcCode; }
            set
            {
                if ( _EcCode == value ) return;
                _EcCode = value;
            }
        }
    }
}
