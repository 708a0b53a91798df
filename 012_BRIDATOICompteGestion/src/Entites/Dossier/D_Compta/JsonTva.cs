/*
 * Holds a Code, Lib and Taux triple as a DataContract type with plain compare-then-assign
 * properties; the strings start as null and Taux as 0.0.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    public class JsonTva : IJsonTva
    {
        public JsonTva()
        {
        }

        private string _Code;
        private string _Lib;
        /// <summary>
        /// Taux is a double, so the setter's == treats NaN as unequal to itself and treats 0.0 as
        /// equal to -0.0.
        /// </summary>
        private double _Taux;

        [DataMember(Name = "code")]
        public string Code
        {
            get
            {
                return _Code;
            }

            set
            {
                if (_Code == value)
                {
                    return;
                }

                _Code = value;
            }
        }


        [DataMember(Name = "lib")]
        public string Lib
        {
            get
            {
                return _Lib;
            }

            set
            {
                if (_Lib == value)
                {
                    return;
                }

                _Lib = value;
            }
        }


        /// <summary>
        /// Stored and serialized exactly as given; no range check keeps it non-negative or bounded.
        /// </summary>
        [DataMember(Name = "taux")]
        public double Taux
        {
            get
            {
                return _Taux;
            }

            set
            {
                if (_Taux == value)
                {
                    return;
                }

                _Taux = value;
            }
        }
    }

}
