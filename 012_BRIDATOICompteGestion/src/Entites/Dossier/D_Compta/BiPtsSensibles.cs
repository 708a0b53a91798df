/*
 * Pairs a string Id with a string Type as a data contract implementing IBiPtsSensibles. Each
 * setter stores a new value only when its contents differ, and serialization uses the lower-case
 * names id and type.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class BiPtsSensibles : IBiPtsSensibles
    {
        #region Membres de IBiPtsSensibles

        private string _Id;

        [DataMember(Name = "id")]
        public string Id
        {
            get => this._Id;
            set
            {
                if (this._Id == value) return;
                 this._Id = value;
            }
        }

        /// <summary>
        /// Type is a plain string; any text, null or empty, is accepted.
        /// </summary>
        private string _Type;

        [DataMember(Name = "type")]
        public string Type
        {
            get => this._Type;
            set
            {
                if (this._Type == value) return;
                 this._Type = value;
            }
        }

        #endregion

    }
}
