/*
 * Holds one line made of three string levels N1, N2 and N3, a double Repartition value, an int
 * Ordre and a string CrCode, serialized by DataContractSerializer with no logic. Nothing here
 * checks that Repartition values of several lines add up to any total or that Ordre values are
 * unique. Any such rule belongs to the code that handles collections of lines.
 */
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class LigneRepartition : ILigneRepartition
    {
        #region PropertyMembers
        int _Id;
        [DataMember(Name = "id")]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id == value) return;
                _Id = value;
            }
        }
        string _N1;
        [DataMember(Name = "n1")]
        public string N1
        {
            get { return _N1; }
            set
            {
                if (_N1 == value) return;
                _N1 = value;
            }
        }
        string _N2;
        [DataMember(Name = "n2")]
        public string N2
        {
            get { return _N2; }
            set
            {
                if (_N2 == value) return;
                _N2 = value;
            }
        }
        string _N3;
        [DataMember(Name = "n3")]
        public string N3
        {
            get { return _N3; }
            set
            {
                if (_N3 == value) return;
                _N3 = value;
            }
        }
        /// <summary>
        /// Repartition is a double, so a value such as 1.0/3 is stored approximately, and sums over
        /// several lines may differ slightly from an exact total. The guard stores NaN every time
        /// and treats -0.0 as 0.0.
        /// </summary>
        double _Repartition;
        [DataMember(Name = "repartition")]
        public double Repartition
        {
            get { return _Repartition; }
            set
            {
                if (_Repartition == value) return;
                _Repartition = value;
            }
        }
        int _Ordre;
        [DataMember(Name = "ordre")]
        public int Ordre
        {
            get { return _Ordre; }
            set
            {
                if (_Ordre == value) return;
                _Ordre = value;
            }
        }
        string _CrCode;
        [DataMember(Name = "crCode")]
        public string CrCode
        {
            get { return _CrCode; }
            set
            {
                if (_CrCode == value) return;
                _CrCode = value;
            }
        }
        #endregion PropertyMembers
    }
}
