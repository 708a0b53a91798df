/*
 * Holds one flat record of two string codes and three int values as a data contract implementing
 * IAutreCompteHt. Each property wraps an underscore-prefixed field, writes only when the value
 * differs, and is serialized under the lower-case name in its DataMember.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AutreCompteHt : IAutreCompteHt
    {
        #region Membres de IAutreCompteHt

        private string _CptCode;

        [DataMember(Name = "cptCode")]
        public string CptCode
        {
            get => this._CptCode;
            set
            {
                if (this._CptCode == value) return;
                 this._CptCode = value;
            }
        }

        private string _CptCodeHt;

        [DataMember(Name = "cptCodeHt")]
        public string CptCodeHt
        {
            get => this._CptCodeHt;
            set
            {
                if (this._CptCodeHt == value) return;
                 this._CptCodeHt = value;
            }
        }

        /// <summary>
        /// Frequence and Ordre are plain ints defaulting to 0; the class neither sorts by Ordre nor
        /// bounds either value.
        /// </summary>
        private int _Frequence;

        [DataMember(Name = "frequence")]
        public int Frequence
        {
            get => this._Frequence;
            set
            {
                if (this._Frequence == value) return;
                 this._Frequence = value;
            }
        }

        private int _Ordre;

        [DataMember(Name = "ordre")]
        public int Ordre
        {
            get => this._Ordre;
            set
            {
                if (this._Ordre == value) return;
                 this._Ordre = value;
            }
        }

        /// <summary>
        /// Unlike the string Id of Avancement and Balance, this Id is an int, so a payload id must
        /// parse as a number to deserialize.
        /// </summary>
        private int _Id;

        [DataMember(Name = "id")]
        public int Id
        {
            get => this._Id;
            set
            {
                if (this._Id == value) return;
                 this._Id = value;
            }
        }

        #endregion

    }
}
