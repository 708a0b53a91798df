/*
 * Represents one ventilation line of a bank entry and turns it into a BridatoBanqueVentile. It is
 * a data contract serialised under short lowercase names. The header fields of the new object come
 * from a BridatoBanqueInfo. The account, note, debit, credit and document link come from this
 * line. Categ is serialised but not read by the conversion.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.BRIDATOBanque")]
    public class LigneVentilationBridatoBanque : ILigneVentilationBridatoBanque
    {
        private JsonCategorie _categ;
        private Poste _Poste;
        private string _Note;
        private double _Deb;
        private double _Cre;
        private long _IdDocument;
        private OrigineDocument _OrgDocument;

        [DataMember(Name = "categ")]
        public JsonCategorie Categ
        {
            get { return _categ; }
            // Each setter skips the assignment when the value is equal. For JsonCategorie and
            // Poste this uses ==, which compares references unless those types overload the
            // operator.
            set
            {
                if (_categ == value)
                    return;
                _categ = value;
            }
        }

        [DataMember(Name = "Poste")] 
        public Poste Poste
        {
            get { return _Poste; }
            set
            {
                if (_Poste == value)
                    return;
                _Poste = value;
            }
        }

        [DataMember(Name = "note")] 
        public string Note
        {
            get { return _Note; }
            set
            {
                if (_Note == value)
                    return;
                _Note = value;
            }
        }

        [DataMember(Name = "deb")] 
        public double Deb
        {
            get { return _Deb; }
            set
            {
                if (_Deb == value)
                    return;
                _Deb = value;
            }
        }

        [DataMember(Name = "cre")] 
        public double Cre
        {
            get { return _Cre; }
            set
            {
                if (_Cre == value)
                    return;
                _Cre = value;
            }
        }

        [DataMember(Name = "idDocument")] 
        public long IdDocument
        {
            get { return _IdDocument; }
            set
            {
                if (_IdDocument == value)
                    return;
                _IdDocument = value;
            }
        }

        [DataMember(Name = "orgDocument")] 
        public OrigineDocument OrgDocument
        {
            get { return _OrgDocument; }
            set
            {
                if (_OrgDocument == value)
                    return;
                _OrgDocument = value;
            }
        }

        public BridatoBanqueVentile ToBridatoBanqueVentile(BridatoBanqueInfo info)
        {
            return new BridatoBanqueVentile
            {
                Code = info.Code,
                LiCode = info.LiCode,
                Lib = info.Lib,
                Date = info.Date,
                Piece = info.Piece,
                Cpt = Poste != null ? Poste.Id: string.Empty,
                Note = this.Note,
                Deb = this.Deb,
                Cre = this.Cre,
                LiGed = UtilsBridatoBanque.BridatoBanqueDocumentToLiGed(new BridatoBanqueDocument(this.IdDocument, this.OrgDocument)),
            };
        }

    }
}
