/*
 * Carries one record made of three strings and two bool flags as a serializable data contract.
 * Each property maps one-to-one onto a private field through a camelCase DataMember. Setters skip
 * the write when the value is unchanged. The flags are independent of each other and of the
 * strings; no member ties them together.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// The XML namespace is the literal string. The contract name defaults to "BudgetSection". COM
    /// callers see only IBudgetSection because no class interface is generated.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class BudgetSection : IBudgetSection
    {
        #region Attributs
        private string _Id;
        private string _Lib;
        private string _BrCode;
        private bool _Invers;
        private bool _Detail;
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

        [DataMember(Name = "brCode")]
        public string BrCode
        {
            set
            {
                if (_BrCode == value)
                    return;
                _BrCode = value;
            }
            get
            {
                return _BrCode;
            }
        }

        [DataMember(Name = "invers")]
        public bool Invers
        {
            set
            {
                // Bool fields start as false. DataContractSerializer builds objects without
                // running constructors and leaves omitted members at their zeroed field values. A
                // payload without "invers" or "detail" therefore reads as false.
                if (_Invers == value)
                    return;
                _Invers = value;
            }
            get
            {
                return _Invers;
            }
        }

        [DataMember(Name = "detail")]
        public bool Detail
        {
            set
            {
                if (_Detail == value)
                    return;
                _Detail = value;
            }
            get
            {
                return _Detail;
            }
        }
        #endregion
    }
}
