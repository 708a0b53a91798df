/*
 * Holds one record of an Id and four text values (TxtHaut, TxtBas, Lib, TxtMail) that is exchanged
 * through DataContractSerializer. It has no logic beyond storing what callers assign. Each
 * property pairs a private field with a setter that returns early when the new value equals the
 * stored one, so setters behave like plain assignment.
 */
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// The contract namespace string and each DataMember Name below are what appear in serialized
    /// data, so existing data loads only while these strings, not the C# names, stay unchanged.
    /// ClassInterfaceType.None means COM clients reach the object only through ILettre.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Lettre : ILettre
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
        string _TxtHaut;
        [DataMember(Name = "txtHaut")]
        public string TxtHaut
        {
            get { return _TxtHaut; }
            set
            {
                if (_TxtHaut == value) return;
                _TxtHaut = value;
            }
        }
        string _TxtBas;
        [DataMember(Name = "txtBas")]
        public string TxtBas
        {
            get { return _TxtBas; }
            set
            {
                if (_TxtBas == value) return;
                _TxtBas = value;
            }
        }
        string _Lib;
        [DataMember(Name = "lib")]
        public string Lib
        {
            get { return _Lib; }
            set
            {
                if (_Lib == value) return;
                _Lib = value;
            }
        }
        string _TxtMail;
        [DataMember(Name = "txtMail")]
        public string TxtMail
        {
            get { return _TxtMail; }
            set
            {
                if (_TxtMail == value) return;
                _TxtMail = value;
            }
        }
        #endregion PropertyMembers
    }
}
