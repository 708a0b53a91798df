/*
 * Carries a string Id, a DateTime and a string of text as a serializable data contract. Each
 * property wraps one private field under a camelCase DataMember. Setters skip writes when the
 * value is unchanged.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// No Name is given, so the serialized contract name is "CommentaireRapp", taken from the class
    /// name. The XML namespace is this literal. COM callers see ICommentaireRapp only.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CommentaireRapp : ICommentaireRapp
    {
        #region Attributs
        private string _Id;
        private DateTime _DateRev;
        private string _Commentaire;
        #endregion

        #region Propriétés
        [DataMember(Name = "id")]
        public string Id
        {
            set
            {
                if (_Id == value)
                    return;
                _Id = value;
            }
            get
            {
                return _Id;
            }
        }

        [DataMember(Name = "dateRev")]
        public DateTime DateRev
        {
            set
            {
                // DateTime == ignores Kind, so the same ticks with another Kind are skipped. An
                // unset DateRev reads as DateTime.MinValue.
                if (_DateRev == value)
                    return;
                _DateRev = value;
            }
            get
            {
                return _DateRev;
            }
        }

        [DataMember(Name = "commentaire")]
        public string Commentaire
        {
            set
            {
                if (_Commentaire == value)
                    return;
                _Commentaire = value;
            }
            get
            {
                return _Commentaire;
            }
        }
        #endregion
    }
}
