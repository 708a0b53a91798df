/*
 * Describes an entry with string Id and Lib plus a Boolean Autres, serialized under
 * lower-camel-case keys and reached from COM only through ICycle. Setters assign only changed
 * values.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class Cycle : ICycle
    {
        #region DataMember
        private String _Id;
        private String _Lib;
        private Boolean _Autres;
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

        [DataMember (Name="lib")]
        public String Lib
        {
            get { return _Lib; }
            set
            {
                if ( _Lib == value ) return;
                _Lib = value;
            }
        }

        /// <summary>
        /// Defaults to false; a payload without autres leaves it false.
        /// </summary>
        [DataMember (Name="autres")]
        public Boolean Autres
        {
            get { return _Autres; }
            set
            {
                if ( _Autres == value ) return;
                _Autres = value;
            }
        }
    }
}
