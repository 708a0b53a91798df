/*
 * Carries a bank statement for one code: the code and its statement lines, exchanged as a data
 * contract.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.BRIDATOBanque")]
    public class ReleveBridatoBanque : IReleveBridatoBanque
    {
        private int _BridatoCode;
        private LigneReleveBRIDATOBanque[] _LignesReleveBridatoBanque;

        /// <summary>
        /// Serialised under the name acdcode, not the property name.
        /// </summary>
        [DataMember(Name = "acdcode")]
        public int BridatoCode
        {
            get { return _BridatoCode; }
            set
            {
                if (_BridatoCode == value)
                    return;
                _BridatoCode = value;
            }
        }

        [DataMember(Name = "lignesReleveBridatoBanque")]
        public LigneReleveBRIDATOBanque[] LignesReleveBridatoBanque
        {
            get { return _LignesReleveBridatoBanque; }
            set
            {
                if (_LignesReleveBridatoBanque == value)
                    return;
                _LignesReleveBridatoBanque = value;
            }
        }

        /// <summary>
        /// Sets the backing fields directly and keeps the given array reference, so later changes
        /// to that array show through LignesReleveBridatoBanque.
        /// </summary>
        public ReleveBridatoBanque(int acdcode, LigneReleveBRIDATOBanque[] lignes)
        {
            this._BridatoCode = acdcode;
            this._LignesReleveBridatoBanque = lignes;
        }
    }
}
