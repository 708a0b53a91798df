/*
 * Pairs a string Id with a string Lib as a data contract, each property a guarded pass-through to
 * its field, both null until set.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    [System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class BridatoBanqueLib : IBridatoBanqueLib
    {
        #region Membres

        string _Id;
        string _Lib;

        #endregion

        /// <summary>
        /// The wire names come from Name, and Id is a string that compares by content in the guard.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "id")]
        public string Id
        {
            get { return _Id; }
            set
            {
                if (_Id == value)
                    return;

                _Id = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "lib")]
        public string Lib
        {
            get { return _Lib; }
            set
            {
                if (_Lib == value)
                    return;

                _Lib = value;
            }
        }
    }
}
