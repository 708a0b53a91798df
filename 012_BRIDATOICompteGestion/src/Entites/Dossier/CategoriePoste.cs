/*
 * Holds one category with an integer id, a label lib and the array of Poste values that can be
 * picked under it. It is a data contract serialized as id, lib and postes. Its ClassInterface
 * setting generates no COM class interface, so COM clients use ICategoriePoste.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier
{
    using System.Runtime.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Classe permettant de contenir les categories selectionnable par poste
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CategoriePoste : ICategoriePoste
    {
        private int _id;
        [DataMember(Name = "id")]
        public int id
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
        /// <summary>
        /// The setter keeps the caller's array itself, not a copy, and its == test compares
        /// references. So assigning a different array with equal contents still replaces the stored
        /// one, and later edits through either reference are seen by both.
        /// </summary>
        private BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Poste[] _postes;
        [DataMember(Name = "postes")]
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Poste[] postes
        {
            get
            {
                return this._postes;
            }
            set
            {
                if ((this._postes == value))
                {
                    return;
                }
                this._postes = value;
            }
        }
    }
}
