/*
 * Carries one dated record as a serializable data contract: an int Id, a string Cpt, a DateTime, a
 * double amount, a bool flag and an int. Each property wraps its own private field under a
 * camelCase DataMember. Every setter returns early when the value is unchanged. Val and ValEcr are
 * independent fields, and nothing here keeps them in step.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// The XML namespace is the literal given. The contract name defaults to "CltMtForceEcheance".
    /// COM callers use ICltMtForceEcheance because no class interface is generated.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CltMtForceEcheance : ICltMtForceEcheance
    {
        #region Attributs
        private int _Id;
        private string _Cpt;
        private DateTime _Date;
        private double _Montant;
        private bool _Val;
        private int _ValEcr;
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

        [DataMember(Name = "date")]
        public DateTime Date
        {
            set
            {
                // DateTime == compares ticks and ignores Kind. Assigning the same instant with
                // another Kind is skipped and keeps the stored Kind. An unset Date is
                // DateTime.MinValue.
                if (_Date == value)
                    return;
                _Date = value;
            }
            get
            {
                return _Date;
            }
        }

        [DataMember(Name = "montant")]
        public double Montant
        {
            set
            {
                // NaN is always written because it never equals itself. -0.0 over a stored 0.0 is
                // skipped because they compare equal.
                if (_Montant == value)
                    return;
                _Montant = value;
            }
            get
            {
                return _Montant;
            }
        }

        [DataMember(Name = "val")]
        public bool Val
        {
            set
            {
                if (_Val == value)
                    return;
                _Val = value;
            }
            get
            {
                return _Val;
            }
        }

        [DataMember(Name = "valEcr")]
        public int ValEcr
        {
            set
            {
                if (_ValEcr == value)
                    return;
                _ValEcr = value;
            }
            get
            {
                return _ValEcr;
            }
        }
        #endregion
    }
}
