/*
 * Stores an Id plus ten string slots, Libabr0 to Libabr9, as a serializable record with no
 * behaviour of its own. The slots are independent fields rather than an array, so code that wants
 * the n-th slot has to pick the property by name. Nothing here checks that slots are filled in
 * order or hold distinct text. DataContractSerializer matches each property by its camel-case
 * DataMember name and does not run constructors, so members absent from the input stay null, or 0
 * for Id.
 */
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// The contract namespace string is shared with the other entities here and stays independent
    /// of the C# namespace. ClassInterfaceType.None exposes the object to COM only through
    /// ILibelleAbrege.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class LibelleAbrege : ILibelleAbrege
    {
        #region PropertyMembers
        int _Id;
        [DataMember(Name = "id")]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id == value) return;
                _Id = value;
            }
        }
        string _Libabr0;
        [DataMember(Name = "libabr0")]
        public string Libabr0
        {
            get { return _Libabr0; }
            set
            {
                // The early return only skips a write that would store the same value. String ==
                // is ordinal and case-sensitive, so setting "abc" over "ABC" does store the new
                // text, while null over null returns early.
                if (_Libabr0 == value) return;
                _Libabr0 = value;
            }
        }
        string _Libabr1;
        [DataMember(Name = "libabr1")]
        public string Libabr1
        {
            get { return _Libabr1; }
            set
            {
                if (_Libabr1 == value) return;
                _Libabr1 = value;
            }
        }
        string _Libabr2;
        [DataMember(Name = "libabr2")]
        public string Libabr2
        {
            get { return _Libabr2; }
            set
            {
                if (_Libabr2 == value) return;
                _Libabr2 = value;
            }
        }
        string _Libabr3;
        [DataMember(Name = "libabr3")]
        public string Libabr3
        {
            get { return _Libabr3; }
            set
            {
                if (_Libabr3 == value) return;
                _Libabr3 = value;
            }
        }
        string _Libabr4;
        [DataMember(Name = "libabr4")]
        public string Libabr4
        {
            get { return _Libabr4; }
            set
            {
                if (_Libabr4 == value) return;
                _Libabr4 = value;
            }
        }
        string _Libabr5;
        [DataMember(Name = "libabr5")]
        public string Libabr5
        {
            get { return _Libabr5; }
            set
            {
                if (_Libabr5 == value) return;
                _Libabr5 = value;
            }
        }
        string _Libabr6;
        [DataMember(Name = "libabr6")]
        public string Libabr6
        {
            get { return _Libabr6; }
            set
            {
                if (_Libabr6 == value) return;
                _Libabr6 = value;
            }
        }
        string _Libabr7;
        [DataMember(Name = "libabr7")]
        public string Libabr7
        {
            get { return _Libabr7; }
            set
            {
                if (_Libabr7 == value) return;
                _Libabr7 = value;
            }
        }
        string _Libabr8;
        [DataMember(Name = "libabr8")]
        public string Libabr8
        {
            get { return _Libabr8; }
            set
            {
                if (_Libabr8 == value) return;
                _Libabr8 = value;
            }
        }
        string _Libabr9;
        [DataMember(Name = "libabr9")]
        public string Libabr9
        {
            get { return _Libabr9; }
            set
            {
                if (_Libabr9 == value) return;
                _Libabr9 = value;
            }
        }
        #endregion PropertyMembers
    }
}
