/*
 * Message carrying an engine type and a text. Setting typeMoteur also stores the enum's name in
 * typeMoteurStr, so both values travel together when serialized.
 */
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta.Modeles
{
    [DataContract]
    public class JsonMoteur
    {
        [DataMember]
        public TypeMoteur typeMoteur
        {
            get {
                return _typeMoteur;
            }
            set {
                _typeMoteur = value;
                typeMoteurStr = _typeMoteur.ToString();
            }
        }

        /// <summary>
        /// This property is private, yet DataMember still serializes it. Only the typeMoteur setter
        /// writes it.
        /// </summary>
        [DataMember]
        string typeMoteurStr { get; set; }

        [DataMember]
        public string Msg { get; set; } = ""; 
        TypeMoteur _typeMoteur;
    }
}
