/*
 * Has the same two-string shape as Fonction but its own class name and COM interface
 * IForunisseurs, and the payload carries id and lib with the same equality-guarded setters.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.Serialization;


namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// Because ClassInterface is None, COM code sees these members only through IForunisseurs, so a
    /// member added here but not to that interface stays invisible to COM.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Fournisseurs : IForunisseurs
    {

        private String _Id; //$
        private String _Lib; //$

        [DataMember(Name = "id")]
        public String Id                                              // cle primaire
        {
            get { return _Id; }
            set
            {
                if (_Id == value) return;

                _Id = value;

            }
        }
        
        [DataMember(Name = "lib")]
        public String Lib
        {
            get { return _Lib; }
            set
            {
                if (_Lib == value) return;

                _Lib = value;

            }
        }
    }
}
