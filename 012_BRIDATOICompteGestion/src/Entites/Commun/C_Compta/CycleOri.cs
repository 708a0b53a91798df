/*
 * Holds a string Code, an Int16 Orcode and an Int32 Id, serialized under lower-camel-case keys and
 * exposed to COM through ICycleOri. Unlike most of these contracts, Id here is an integer.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class CycleOri : ICycleOri
    {
        #region DataMember
        private String _Code;
        /// <summary>
        /// Int16, so only values from -32768 to 32767 can be stored; Id below uses the wider Int32
        /// range.
        /// </summary>
        private Int16 _Orcode;
        private Int32 _Id;
        #endregion DataMember

        [DataMember (Name="code")]
        public String Code
        {
            get { return _Code; }
            set
            {
                if ( _Code == value ) return;
                _Code = value;
            }
        }

        [DataMember (Name="orcode")]
        public Int16 Orcode
        {
            get { return _Orcode; }
            set
            {
                if ( _Orcode == value ) return;
                _Orcode = value;
            }
        }

        [DataMember (Name="id")]
        public Int32 Id
        {
            get { return _Id; }
            set
            {
                if ( _Id == value ) return;
                _Id = value;
            }
        }
    }
}
