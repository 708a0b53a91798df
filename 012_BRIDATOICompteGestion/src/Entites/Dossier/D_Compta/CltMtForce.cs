/*
 * Carries one record as a serializable data contract: a string Id, a double amount, two ints and a
 * string. Each value is a private field behind a camelCase DataMember property. Setters skip
 * writes of an unchanged value, and no member relates one value to another.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// The XML namespace is fixed by the literal, and the contract name is the class name. With
    /// ClassInterfaceType.None, COM reaches it only through ICltMtForce.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CltMtForce : ICltMtForce
    {
        #region Attributs
        private string _Id;
        private double _Montant;
        /// <summary>
        /// Both ints start at 0. An omitted or unset value is indistinguishable from an assigned 0.
        /// </summary>
        private int _BqeDos;
        private int _BqeTier;
        private string _Regl;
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

        [DataMember(Name = "montant")]
        public double Montant
        {
            set
            {
                // NaN never equals NaN, so it is always written. -0.0 equals 0.0, so -0.0 over 0.0
                // is skipped and 0.0 stays.
                if (_Montant == value)
                    return;
                _Montant = value;
            }
            get
            {
                return _Montant;
            }
        }

        [DataMember(Name = "bqeDos")]
        public int BqeDos
        {
            set
            {
                if (_BqeDos == value)
                    return;
                _BqeDos = value;
            }
            get
            {
                return _BqeDos;
            }
        }

        [DataMember(Name = "bqeTier")]
        public int BqeTier
        {
            set
            {
                if (_BqeTier == value)
                    return;
                _BqeTier = value;
            }
            get
            {
                return _BqeTier;
            }
        }

        [DataMember(Name = "regl")]
        public string Regl
        {
            set
            {
                if (_Regl == value)
                    return;
                _Regl = value;
            }
            get
            {
                return _Regl;
            }
        }
        #endregion
    }
}
