/*
 * Holds four values about an account as a data contract: the string code, intitule, the lettrable
 * flag and typeGestion. Each is serialized under the same name as its property, and each setter
 * stores only when the value differs.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier
{
    using System.Runtime.Serialization;
    using System.Runtime.InteropServices;

    [DataContract(Namespace = "BridatoICompte.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class RechercheCompte : IRechercheCompte
    {
        /// <summary>
        /// code is a string, so leading zeros and non-digit characters are kept as they are. The
        /// setter compares contents ordinally, so "0401" and "401" are different values.
        /// </summary>
        private string _code;
        [DataMember(Name = "code")]
        public string code
        {
            get
            {
                return this._code;
            }
            set
            {
                if ((this._code == value))
                {
                    return;
                }
                this._code = value;
            }
        }
        private string _intitule;
        [DataMember(Name = "intitule")]
        public string intitule
        {
            get
            {
                return this._intitule;
            }
            set
            {
                if ((this._intitule == value))
                {
                    return;
                }
                this._intitule = value;
            }
        }
        /// <summary>
        /// lettrable is false when never assigned or when absent from the serialized data.
        /// </summary>
        private bool _lettrable;
        [DataMember(Name = "lettrable")]
        public bool lettrable
        {
            get
            {
                return this._lettrable;
            }
            set
            {
                if ((this._lettrable == value))
                {
                    return;
                }
                this._lettrable = value;
            }
        }
        /// <summary>
        /// typeGestion is kept as free text; no set of allowed values is checked here.
        /// </summary>
        private string _typeGestion;
        [DataMember(Name = "typeGestion")]
        public string typeGestion
        {
            get
            {
                return this._typeGestion;
            }
            set
            {
                if ((this._typeGestion == value))
                {
                    return;
                }
                this._typeGestion = value;
            }
        }
    }
}
