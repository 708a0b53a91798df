/*
 * Pairs a single-character id with a label lib as a data contract serialized under id and lib,
 * with no COM class interface generated, so COM clients use IModeReglement.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier
{
    using System.Runtime.Serialization;
    using System.Runtime.InteropServices;

    [DataContract(Namespace = "BridatoICompte.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ModeReglement : IModeReglement
    {
        /// <summary>
        /// Being a char, id holds '\0' when never set. The setter compares code points, so 'a' and
        /// 'A' count as different values.
        /// </summary>
        private char _id;
        [DataMember(Name = "id")]
        public char id
        {
            get
            {
                return this._id;
            }
            set
            {
                if ((this._id == value))
                {
                    return;
                }
                this._id = value;
            }
        }
        private string _lib;
        [DataMember(Name = "lib")]
        public string lib
        {
            get
            {
                return this._lib;
            }
            set
            {
                if ((this._lib == value))
                {
                    return;
                }
                this._lib = value;
            }
        }
    }
}
