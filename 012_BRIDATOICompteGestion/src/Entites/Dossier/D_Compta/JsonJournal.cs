/*
 * Carries only a journal's Id and Lib as a small DataContract type, the shape that
 * Journal.ToJsonJournal fills in; both are plain string properties with no checks and are null
 * until set.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    public class JsonJournal : IJsonJournal
    {
        /// <summary>
        /// Parameterless constructor used by ToJsonJournal's object initializer before Id and Lib
        /// are assigned.
        /// </summary>
        public JsonJournal()
        {
        }

        private string _Id;
        private string _Lib;

        [DataMember(Name = "id")]
        public string Id
        {
            get
            {
                return _Id;
            }

            set
            {
                if (_Id == value)
                {
                    return;
                }

                _Id = value;
            }
        }


        [DataMember(Name = "lib")]
        public string Lib
        {
            get
            {
                return _Lib;
            }

            set
            {
                if (_Lib == value)
                {
                    return;
                }

                _Lib = value;
            }
        }
    }

}
