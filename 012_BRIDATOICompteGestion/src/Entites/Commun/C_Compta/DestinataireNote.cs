/*
 * Holds three strings, Id, Lib and Model, in a serializable data contract exposed to COM only
 * through IDestinataireNote. All start as null, and each setter stores a value only when it
 * differs by string equality.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class DestinataireNote : IDestinataireNote
    {
        #region DataMember
        private String _Id;
        private String _Lib;
        private String _Model;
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
        /// Serialized under the key model; the text is stored without any check.
        /// </summary>
        [DataMember (Name="model")]
        public String Model
        {
            get { return _Model; }
            set
            {
                if ( _Model == value ) return;
                _Model = value;
            }
        }
    }
}
