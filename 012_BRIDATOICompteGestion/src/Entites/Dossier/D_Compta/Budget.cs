/*
 * Carries one record of six values as a serializable data contract: an int Id, two strings, two
 * ints and one double. Each property reads and writes its own private field through a DataMember
 * named in camelCase. Every setter skips the write when the new value equals the stored one. No
 * member derives a value from another, and nothing checks the range of Annee or Mois.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// The XML namespace is the literal given here. The contract name defaults to "Budget" because
    /// no Name is set. With ClassInterfaceType.None, COM sees the object only through IBudget.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Budget : IBudget
    {
        #region Attributs
        private int _Id;
        private string _BsCode;
        private int _Annee;
        private int _Mois;
        private double _Mt;
        private string _Cpt;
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

        [DataMember(Name = "bsCode")]
        public string BsCode
        {
            set
            {
                if (_BsCode == value)
                    return;
                _BsCode = value;
            }
            get
            {
                return _BsCode;
            }
        }

        [DataMember(Name = "annee")]
        public int Annee
        {
            set
            {
                if (_Annee == value)
                    return;
                _Annee = value;
            }
            get
            {
                return _Annee;
            }
        }

        [DataMember(Name = "mois")]
        public int Mois
        {
            set
            {
                if (_Mois == value)
                    return;
                _Mois = value;
            }
            get
            {
                return _Mois;
            }
        }

        [DataMember(Name = "mt")]
        public double Mt
        {
            set
            {
                // Double equality has two edge cases. NaN never equals itself, so assigning NaN
                // always writes. 0.0 and -0.0 compare equal, so assigning -0.0 over a stored 0.0
                // is skipped and the field keeps 0.0.
                if (_Mt == value)
                    return;
                _Mt = value;
            }
            get
            {
                return _Mt;
            }
        }

        [DataMember(Name = "cpt")]
        public string Cpt
        {
            set
            {
                if (_Cpt == value)
                    return;
                _Cpt = value;
            }
            get
            {
                return _Cpt;
            }
        }
        #endregion
    }
}
