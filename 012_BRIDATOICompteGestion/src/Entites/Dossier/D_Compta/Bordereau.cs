/*
 * Carries one record as plain data for serialization. Each of the seven private fields sits behind
 * a property whose DataMember name is the camelCase form of the property name. Serializers that
 * honour DataContract therefore read and write through these getters and setters. Every setter
 * compares the incoming value with the field and returns early when they are equal. Nothing else
 * happens on set, so there is no change notification and no call order to respect.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// The Namespace argument fixes the XML namespace to this literal string, not to the CLR
    /// namespace. No Name is given, so the contract name is the class name, and renaming the class
    /// changes the serialized element name. ClassInterfaceType.None stops COM from generating a
    /// class interface, so COM callers reach the object only through IBordereau.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Bordereau : IBordereau
    {
        #region Attributs
        private int _Id;
        private string _Type;
        private DateTime _Date;
        private string _Piece;
        private string _Mon;
        private string _JnlCode;
        private bool _Select;
        #endregion

        #region Propriétés
        [DataMember(Name = "id")]
        public int Id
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

        [DataMember(Name = "type")]
        public string Type
        {
            set
            {
                if (_Type == value)
                    return;
                _Type = value;
            }
            get
            {
                return _Type;
            }
        }

        [DataMember(Name = "date")]
        public DateTime Date
        {
            set
            {
                // DateTime equality compares ticks only. Assigning the same instant with a
                // different Kind is skipped, and the stored Kind stays. An unassigned Date reads
                // as DateTime.MinValue.
                if (_Date == value)
                    return;
                _Date = value;
            }
            get
            {
                return _Date;
            }
        }

        [DataMember(Name = "piece")]
        public string Piece
        {
            set
            {
                if (_Piece == value)
                    return;
                _Piece = value;
            }
            get
            {
                return _Piece;
            }
        }

        [DataMember(Name = "mon")]
        public string Mon
        {
            set
            {
                if (_Mon == value)
                    return;
                _Mon = value;
            }
            get
            {
                return _Mon;
            }
        }

        [DataMember(Name = "jnlCode")]
        public string JnlCode
        {
            set
            {
                if (_JnlCode == value)
                    return;
                _JnlCode = value;
            }
            get
            {
                return _JnlCode;
            }
        }

        [DataMember(Name = "select")]
        public bool Select
        {
            set
            {
                if (_Select == value)
                    return;
                _Select = value;
            }
            get
            {
                return _Select;
            }
        }
        #endregion
    }
}
