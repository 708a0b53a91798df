/*
 * Carries one record with a string Id, a string Lib and twelve double values, Br01 through Br12,
 * as a serializable data contract. Each value lives in its own field behind its own property, and
 * there is no array or indexer over the twelve. Code that walks them has to name each property in
 * turn. No member sums them, checks them against each other or enforces a count. Every setter
 * returns early when the incoming value equals the stored one, and getters return the field
 * unchanged.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// The XML namespace is this literal string. The contract name is the class name, since no Name
    /// is set. ClassInterfaceType.None means COM callers reach the object only through
    /// IBudgetRepartition.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class BudgetRepartition : IBudgetRepartition
    {
        #region Attributs
        /// <summary>
        /// Id is a string here, so an unset Id is null rather than 0.
        /// </summary>
        private string _Id;
        private string _Lib;
        /// <summary>
        /// The twelve doubles all start at 0.0. A payload that omits some of them leaves those at
        /// 0.0, with no way to tell them apart from an explicit zero.
        /// </summary>
        private double _Br01;
        private double _Br02;
        private double _Br03;
        private double _Br04;
        private double _Br05;
        private double _Br06;
        private double _Br07;
        private double _Br08;
        private double _Br09;
        private double _Br10;
        private double _Br11;
        private double _Br12;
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

        [DataMember(Name = "lib")]
        public string Lib
        {
            set
            {
                if (_Lib == value)
                    return;
                _Lib = value;
            }
            get
            {
                return _Lib;
            }
        }

        /// <summary>
        /// No Order is given on any DataMember, so DataContractSerializer writes members in ordinal
        /// name order. The zero-padded names keep the twelve slots in sequence: "br02" sorts before
        /// "br10" because '0' is less than '1'. All twelve come before "id" and "lib".
        /// </summary>
        [DataMember(Name = "br01")]
        public double Br01
        {
            set
            {
                // NaN never equals itself, so assigning NaN always writes. 0.0 and -0.0 compare
                // equal, so -0.0 assigned over 0.0 is skipped and 0.0 stays. The same holds for
                // every Br setter below.
                if (_Br01 == value)
                    return;
                _Br01 = value;
            }
            get
            {
                return _Br01;
            }
        }

        [DataMember(Name = "br02")]
        public double Br02
        {
            set
            {
                if (_Br02 == value)
                    return;
                _Br02 = value;
            }
            get
            {
                return _Br02;
            }
        }

        [DataMember(Name = "br03")]
        public double Br03
        {
            set
            {
                if (_Br03 == value)
                    return;
                _Br03 = value;
            }
            get
            {
                return _Br03;
            }
        }

        [DataMember(Name = "br04")]
        public double Br04
        {
            set
            {
                if (_Br04 == value)
                    return;
                _Br04 = value;
            }
            get
            {
                return _Br04;
            }
        }

        [DataMember(Name = "br05")]
        public double Br05
        {
            set
            {
                if (_Br05 == value)
                    return;
                _Br05 = value;
            }
            get
            {
                return _Br05;
            }
        }

        [DataMember(Name = "br06")]
        public double Br06
        {
            set
            {
                if (_Br06 == value)
                    return;
                _Br06 = value;
            }
            get
            {
                return _Br06;
            }
        }

        [DataMember(Name = "br07")]
        public double Br07
        {
            set
            {
                if (_Br07 == value)
                    return;
                _Br07 = value;
            }
            get
            {
                return _Br07;
            }
        }

        [DataMember(Name = "br08")]
        public double Br08
        {
            set
            {
                if (_Br08 == value)
                    return;
                _Br08 = value;
            }
            get
            {
                return _Br08;
            }
        }

        [DataMember(Name = "br09")]
        public double Br09
        {
            set
            {
                if (_Br09 == value)
                    return;
                _Br09 = value;
            }
            get
            {
                return _Br09;
            }
        }

        [DataMember(Name = "br10")]
        public double Br10
        {
            set
            {
                if (_Br10 == value)
                    return;
                _Br10 = value;
            }
            get
            {
                return _Br10;
            }
        }

        [DataMember(Name = "br11")]
        public double Br11
        {
            set
            {
                if (_Br11 == value)
                    return;
                _Br11 = value;
            }
            get
            {
                return _Br11;
            }
        }

        [DataMember(Name = "br12")]
        public double Br12
        {
            set
            {
                if (_Br12 == value)
                    return;
                _Br12 = value;
            }
            get
            {
                return _Br12;
            }
        }
        #endregion
    }
}
