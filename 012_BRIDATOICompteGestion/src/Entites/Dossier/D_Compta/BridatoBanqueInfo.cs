/*
 * Carries one bank statement record as a data contract and turns it into a
 * LigneReleveBRIDATOBanque. The conversion copies Id, Code, LiCode, Lib, Date, Libcplt, Deb and
 * Cre field for field. It then resolves LiGed through UtilsBridatoBanque into a document whose Id
 * and Org fill IdDocument and OrgDocument. Every property writes its private backing field only
 * when the new value differs under ==, and nothing else happens on a change.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    using BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque;
    using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;

    using System;
    using System.Runtime.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The contract namespace and each DataMember Name set the serialized names. Renaming a C#
    /// property leaves the wire format as it is, while changing a Name string changes it.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class BridatoBanqueInfo : IBridatoBanqueInfo
    {
        /// <summary>
        /// Builds a new LigneReleveBRIDATOBanque on every call, so later edits to the result do not
        /// reach this object and edits here need another call to show up there. Releve, Piece, Cpt,
        /// Note and LiOpe are not carried over, and LiGed reaches the result only as IdDocument and
        /// OrgDocument.
        /// </summary>
        public BRIDATOBanque.LigneReleveBRIDATOBanque ToLigneReleveBRIDATOBanque()
        {
            BRIDATOBanque.LigneReleveBRIDATOBanque _ligneReleve = new BRIDATOBanque.LigneReleveBRIDATOBanque();
            
            _ligneReleve.Id = this.Id;
            _ligneReleve.Code = this.Code;
            _ligneReleve.LiCode = this.LiCode;
            _ligneReleve.Lib = this.Lib;
            _ligneReleve.Date = this.Date;
            _ligneReleve.Libcplt = this.Libcplt;
            _ligneReleve.Deb = this.Deb;
            _ligneReleve.Cre = this.Cre;

            // The decoded document is read for its Id and Org only; the object itself is not kept
            // on the returned line.
            BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque.BridatoBanqueDocument bridatoBanqueDocument = UtilsBridatoBanque.LiGedToBridatoBanqueDocument(this.LiGed);
            _ligneReleve.IdDocument = bridatoBanqueDocument.Id;
            _ligneReleve.OrgDocument = bridatoBanqueDocument.Org;

            return _ligneReleve;
        }

        private int _Id;
        [DataMember(Name = "id")]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if ((this._Id == value))
                {
                    return;
                }
                this._Id = value;
            }
        }
        private int _Code;
        [DataMember(Name = "code")]
        public int Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                if ((this._Code == value))
                {
                    return;
                }
                this._Code = value;
            }
        }
        private int _LiCode;
        [DataMember(Name = "liCode")]
        public int LiCode
        {
            get
            {
                return this._LiCode;
            }
            set
            {
                if ((this._LiCode == value))
                {
                    return;
                }
                this._LiCode = value;
            }
        }
        /// <summary>
        /// String == compares contents, so assigning an equal but distinct string returns early and
        /// keeps the existing instance.
        /// </summary>
        private string _Lib;
        [DataMember(Name = "lib")]
        public string Lib
        {
            get
            {
                return this._Lib;
            }
            set
            {
                if ((this._Lib == value))
                {
                    return;
                }
                this._Lib = value;
            }
        }
        /// <summary>
        /// DateTime == compares ticks and ignores Kind. Assigning the same instant marked Utc over
        /// a stored Local value returns early, so the stored Kind does not change.
        /// </summary>
        private DateTime _Date;
        [DataMember(Name = "date")]
        public DateTime Date
        {
            get
            {
                return this._Date;
            }
            set
            {
                if ((this._Date == value))
                {
                    return;
                }
                this._Date = value;
            }
        }
        private string _Libcplt;
        [DataMember(Name = "libcplt")]
        public string Libcplt
        {
            get
            {
                return this._Libcplt;
            }
            set
            {
                if ((this._Libcplt == value))
                {
                    return;
                }
                this._Libcplt = value;
            }
        }
        /// <summary>
        /// Not a DataMember of ToLigneReleveBRIDATOBanque's output; it lives only on this record.
        /// </summary>
        private double _Releve;
        [DataMember(Name = "releve")]
        public double Releve
        {
            get
            {
                return this._Releve;
            }
            set
            {
                if ((this._Releve == value))
                {
                    return;
                }
                this._Releve = value;
            }
        }
        /// <summary>
        /// Piece, Cpt and Note travel only in the serialized form of this class; the conversion
        /// above does not copy them.
        /// </summary>
        private string _Piece;
        [DataMember(Name = "piece")]
        public string Piece
        {
            get
            {
                return this._Piece;
            }
            set
            {
                if ((this._Piece == value))
                {
                    return;
                }
                this._Piece = value;
            }
        }
        private string _Cpt;
        [DataMember(Name = "cpt")]
        public string Cpt
        {
            get
            {
                return this._Cpt;
            }
            set
            {
                if ((this._Cpt == value))
                {
                    return;
                }
                this._Cpt = value;
            }
        }
        private string _Note;
        [DataMember(Name = "note")]
        public string Note
        {
            get
            {
                return this._Note;
            }
            set
            {
                if ((this._Note == value))
                {
                    return;
                }
                this._Note = value;
            }
        }
        /// <summary>
        /// Deb and Cre are separate doubles copied as they are. Since 0.0 == -0.0 is true,
        /// assigning -0.0 over 0.0 keeps 0.0, while NaN never equals itself and is always stored.
        /// </summary>
        private double _Deb;
        [DataMember(Name = "deb")]
        public double Deb
        {
            get
            {
                return this._Deb;
            }
            set
            {
                if ((this._Deb == value))
                {
                    return;
                }
                this._Deb = value;
            }
        }
        private double _Cre;
        [DataMember(Name = "cre")]
        public double Cre
        {
            get
            {
                return this._Cre;
            }
            set
            {
                if ((this._Cre == value))
                {
                    return;
                }
                this._Cre = value;
            }
        }
        /// <summary>
        /// Like Releve, LiOpe is serialized as liOpe but not copied by ToLigneReleveBRIDATOBanque.
        /// </summary>
        private string _LiOpe;
        [DataMember(Name = "liOpe")]
        public string LiOpe
        {
            get
            {
                return this._LiOpe;
            }
            set
            {
                if ((this._LiOpe == value))
                {
                    return;
                }
                this._LiOpe = value;
            }
        }
        /// <summary>
        /// Encoded document reference that ToLigneReleveBRIDATOBanque turns into a document id and
        /// origin.
        /// </summary>
        private string _LiGed;
        /// <summary>
        /// The raw string is what gets serialized. Its decoded form is worked out again on each
        /// conversion, so a new value here shows up at the next call.
        /// </summary>
        [DataMember(Name = "liGed")]
        public string LiGed
        {
            get
            {
                return this._LiGed;
            }
            set
            {
                if ((this._LiGed == value))
                {
                    return;
                }
                this._LiGed = value;
            }
        }
    }
}
