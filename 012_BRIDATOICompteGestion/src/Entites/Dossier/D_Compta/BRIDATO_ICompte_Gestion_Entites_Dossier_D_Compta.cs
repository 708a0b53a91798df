/*
 * Holds accounting records of a dossier as data-contract entities: bank statement account
 * identity, ventilated bank lines, analytic amounts, monthly archived totals, archived notes and
 * archived analytic totals. Each class keeps private backing fields behind public properties, and
 * most setters return early when the new value equals the stored one. The DataMember names and the
 * contract namespace form the serialized shape. Two classes convert to other types:
 * BridatoBanqueReleve copies its values into a RibBridatoBanque, and BridatoBanqueVentile builds a
 * LigneVentilationBridatoBanque from caller-supplied category and poste plus a document parsed
 * from its LiGed string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// With DataContract on the class, DataContractSerializer writes only members marked
    /// DataMember, under the given names in this namespace, so renaming a member name or the
    /// namespace changes what serialized data matches. ClassInterfaceType.None means COM clients
    /// reach the object only through IBridatoBanqueReleve, with no generated class interface.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class BridatoBanqueReleve : IBridatoBanqueReleve
    {
        /// <summary>
        /// The backing fields are not marked DataMember, so they are never serialized directly and
        /// only reach the wire through the matching public properties.
        /// </summary>
        private int _Id;
        private int _BridatoCode;
        private string _BqrEtab;
        private string _BqrGuichet;
        private string _BqrCpt;
        private string _BqrRib;
        private string _BqrIban;
        private string _BqrSwift;
        private string _BqrLib;

        /// <summary>
        /// Builds a new RibBridatoBanque by reading each of the nine public properties and
        /// assigning the same-named property on the target. The ints are copied by value and the
        /// strings are immutable, so later changes to either object do not show up in the other.
        /// </summary>
        public RibBridatoBanque ToRibBridatoBanque()
        {
            return new RibBridatoBanque
            {
                Id = Id,
                BridatoCode = BridatoCode,
                BqrEtab = BqrEtab,
                BqrGuichet = BqrGuichet,
                BqrCpt = BqrCpt,
                BqrRib = BqrRib,
                BqrIban = BqrIban,
                BqrSwift = BqrSwift,
                BqrLib = BqrLib
            };
        }

        /// <summary>
        /// The DataMember name is the lower camel form of the property, and the serializer matches
        /// on it, not on the C# property name.
        /// </summary>
        [DataMember(Name = "id")]
        public int Id
        {
            get { return _Id; }
            set
            {
                // The equality check only skips a redundant write; no event or flag depends on it,
                // so removing it would not change behaviour.
                if (_Id == value)
                    return;

                _Id = value;
            }
        }

        [DataMember(Name = "bridatoCode")]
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

        [DataMember(Name = "bqrEtab")]
        public string BqrEtab
        {
            get { return _BqrEtab; }
            set
            {
                // For strings, == compares content ordinally, so assigning an equal but distinct
                // string instance keeps the stored instance; null equals only null.
                if (_BqrEtab == value)
                    return;

                _BqrEtab = value;
            }
        }

        [DataMember(Name = "bqrGuichet")]
        public string BqrGuichet
        {
            get { return _BqrGuichet; }
            set
            {
                if (_BqrGuichet == value)
                    return;

                _BqrGuichet = value;
            }
        }

        [DataMember(Name = "bqrCpt")]
        public string BqrCpt
        {
            get { return _BqrCpt; }
            set
            {
                if (_BqrCpt == value)
                    return;

                _BqrCpt = value;
            }
        }

        [DataMember(Name = "bqrRib")]
        public string BqrRib
        {
            get { return _BqrRib; }
            set
            {
                if (_BqrRib == value)
                    return;

                _BqrRib = value;
            }
        }

        [DataMember(Name = "bqrIban")]
        public string BqrIban
        {
            get { return _BqrIban; }
            set
            {
                if (_BqrIban == value)
                    return;

                _BqrIban = value;
            }
        }

        [DataMember(Name = "bqrSwift")]
        public string BqrSwift
        {
            get { return _BqrSwift; }
            set
            {
                if (_BqrSwift == value)
                    return;

                _BqrSwift = value;
            }
        }

        [DataMember(Name = "bqrLib")]
        public string BqrLib
        {
            get { return _BqrLib; }
            set
            {
                if (_BqrLib == value)
                    return;

                _BqrLib = value;
            }
        }
    }

    /// <summary>
    /// Uses the same contract namespace and COM setup as the statement class; its members describe
    /// one ventilated line with date, amounts and a document reference held as the LiGed string.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class BridatoBanqueVentile : IBridatoBanqueVentile
    {
        private int _Id;
        private int _Code;
        private int _LiCode;
        private string _Lib;
        /// <summary>
        /// An unset Date holds DateTime.MinValue, and that value is serialized like any other.
        /// </summary>
        private DateTime _Date;
        private string _Libcplt;
        /// <summary>
        /// Releve is a double, unlike the int identifiers, so it is compared by exact
        /// floating-point equality in its setter.
        /// </summary>
        private double _Releve;
        private string _Piece;
        private string _Cpt;
        private string _Note;
        private Double _Deb;
        private Double _Cre;
        private string _LiGed;

        /// <summary>
        /// The category and poste come entirely from the arguments and are attached as given. From
        /// this object only Note, Deb and Cre are copied, plus the document Id and Org parsed from
        /// LiGed; Code, LiCode, Lib, Date, Libcplt, Releve, Piece and Cpt are not carried to the
        /// returned line.
        /// </summary>
        public LigneVentilationBridatoBanque ToLigneVentilationBridatoBanque(JsonCategorie Categorie, Poste p)
        {
            LigneVentilationBridatoBanque lv =
                new LigneVentilationBridatoBanque
                {
                    Categ = Categorie,
                    Poste = p,
                    Note = Note,
                    Deb = Deb,
                    Cre = Cre,
                };

            // The attached document is rebuilt from the LiGed string, and only its Id and Org are
            // kept on the line. Whatever LiGedToBridatoBanqueDocument returns for a null or empty
            // LiGed decides what the line receives here.
            BridatoBanqueDocument Doc = UtilsBridatoBanque.LiGedToBridatoBanqueDocument(LiGed);
            // Doc is dereferenced without a null check, so LiGedToBridatoBanqueDocument must
            // return an object for every LiGed value reaching here, or this line throws
            // NullReferenceException.
            lv.IdDocument = Doc.Id;
            lv.OrgDocument = Doc.Org;

            return lv;
        }

        [DataMember(Name = "id")]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id == value)
                    return;

                _Id = value;
            }
        }

        [DataMember(Name = "code")]
        public int Code
        {
            get { return _Code; }
            set
            {
                if (_Code == value)
                    return;

                _Code = value;
            }
        }

        [DataMember(Name = "liCode")]
        public int LiCode
        {
            get { return _LiCode; }
            set
            {
                if (_LiCode == value)
                    return;

                _LiCode = value;
            }
        }

        [DataMember(Name = "lib")]
        public string Lib
        {
            get { return _Lib; }
            set
            {
                if (_Lib == value)
                    return;

                _Lib = value;
            }
        }

        [DataMember(Name = "date")]
        public DateTime Date
        {
            get { return _Date; }
            set
            {
                // DateTime equality compares ticks only and ignores Kind, so assigning the same
                // instant with a different Kind returns early and the stored Kind is kept.
                if (_Date == value)
                    return;

                _Date = value;
            }
        }

        [DataMember(Name = "libcplt")]
        public string Libcplt
        {
            get { return _Libcplt; }
            set
            {
                if (_Libcplt == value)
                    return;

                _Libcplt = value;
            }
        }

        [DataMember(Name = "releve")]
        public double Releve
        {
            get { return _Releve; }
            set
            {
                // Double equality is exact: 0.1 + 0.2 does not equal 0.3, so it counts as a
                // change, while NaN never equals itself, so assigning NaN always writes.
                if (_Releve == value)
                    return;

                _Releve = value;
            }
        }

        [DataMember(Name = "piece")]
        public string Piece
        {
            get { return _Piece; }
            set
            {
                if (_Piece == value)
                    return;

                _Piece = value;
            }
        }

        [DataMember(Name = "cpt")]
        public string Cpt
        {
            get { return _Cpt; }
            set
            {
                if (_Cpt == value)
                    return;

                _Cpt = value;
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
        public Double Deb
        {
            get { return _Deb; }
            set
            {
                // Deb and Cre are stored independently; nothing here forces one of them to zero
                // when the other is set.
                if (_Deb == value)
                    return;

                _Deb = value;
            }
        }

        [DataMember(Name = "cre")]
        public Double Cre
        {
            get { return _Cre; }
            set
            {
                if (_Cre == value)
                    return;

                _Cre = value;
            }
        }

        [DataMember(Name = "liGed")]
        public string LiGed
        {
            get { return _LiGed; }
            set
            {
                // LiGed is kept as raw text; it is only interpreted when
                // ToLigneVentilationBridatoBanque parses it.
                if (_LiGed == value)
                    return;

                _LiGed = value;
            }
        }
    }

    /// <summary>
    /// Holds one analytic entry: three string levels N1 to N3, debit and credit in two parallel
    /// forms, an optional code and a quantity. The optional code is serialized only in string form
    /// through LeCodeStr.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Analytique : IAnalytique
    {
        private int _Id;
        private string _N1;
        private string _N2;
        private string _N3;
        /// <summary>
        /// The Org and Piv debit and credit fields are independent; no code here derives one pair
        /// from the other.
        /// </summary>
        private Double _DebOrg;
        private Double _DebPiv;
        private Double _CreOrg;
        private Double _CrePiv;
        /// <summary>
        /// _LeCode is shared by two properties: LeCode reads and writes it as an int?, LeCodeStr as
        /// text, so a change through either is seen by both.
        /// </summary>
        private int? _LeCode;
        private Double _Qte;

        [DataMember(Name = "id")]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id == value)
                    return;

                _Id = value;
            }
        }

        [DataMember(Name = "n1")]
        public string N1
        {
            get { return _N1; }
            set
            {
                if (_N1 == value)
                    return;

                _N1 = value;
            }
        }

        [DataMember(Name = "n2")]
        public string N2
        {
            get { return _N2; }
            set
            {
                if (_N2 == value)
                    return;

                _N2 = value;
            }
        }

        [DataMember(Name = "n3")]
        public string N3
        {
            get { return _N3; }
            set
            {
                if (_N3 == value)
                    return;

                _N3 = value;
            }
        }

        [DataMember(Name = "debOrg")]
        public Double DebOrg
        {
            get { return _DebOrg; }
            set
            {
                if (_DebOrg == value)
                    return;

                _DebOrg = value;
            }
        }

        [DataMember(Name = "debPiv")]
        public Double DebPiv
        {
            get { return _DebPiv; }
            set
            {
                if (_DebPiv == value)
                    return;

                _DebPiv = value;
            }
        }

        [DataMember(Name = "creOrg")]
        public Double CreOrg
        {
            get { return _CreOrg; }
            set
            {
                if (_CreOrg == value)
                    return;

                _CreOrg = value;
            }
        }

        [DataMember(Name = "crePiv")]
        public Double CrePiv
        {
            get { return _CrePiv; }
            set
            {
                if (_CrePiv == value)
                    return;

                _CrePiv = value;
            }
        }

        /// <summary>
        /// LeCode has no DataMember, so the serializer skips it; the code only reaches serialized
        /// form through LeCodeStr.
        /// </summary>
        public int? LeCode
        {
            get { return _LeCode; }
            set
            {
                // Lifted nullable equality treats two nulls as equal and null as unequal to any
                // number, so switching between null and 0 counts as a change.
                if (_LeCode == value)
                    return;

                _LeCode = value;
            }
        }

        /// <summary>
        /// This is the only serialized view of the code: the getter turns it into text and the
        /// setter parses it back, so a round trip keeps null and integer values.
        /// </summary>
        [DataMember(Name = "leCodeStr")]
        public string LeCodeStr
        {
            get
            {
                // A null code becomes the empty string, not null; 42 becomes "42".
                return (_LeCode == null) ? "" : _LeCode.ToString();
            }
            set
            {
                // Null or empty text clears the code; "42" stores 42. Int32.Parse allows
                // surrounding whitespace, so " 7 " stores 7, but a whitespace-only string is not
                // caught by IsNullOrEmpty and throws FormatException, "abc" throws
                // FormatException, and "3000000000" throws OverflowException. This setter has no
                // equality check, so it always writes.
                _LeCode = String.IsNullOrEmpty(value) ? null : (int?)Int32.Parse(value);
            }
        }

        [DataMember(Name = "qte")]
        public Double Qte
        {
            get { return _Qte; }
            set
            {
                if (_Qte == value)
                    return;

                _Qte = value;
            }
        }

    }

    /// <summary>
    /// Holds one archived total per month and year for an account code, with the month's debit and
    /// credit and the cumulative debit and credit.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Archivage : IArchivage
    {
        private int _Id;
        /// <summary>
        /// Mois is a Byte, so it holds 0 to 255; nothing here restricts it to a calendar month
        /// range.
        /// </summary>
        private Byte _Mois;
        /// <summary>
        /// Annee is an Int16, so years above 32767 cannot be stored.
        /// </summary>
        private Int16 _Annee;
        private Double _Deb;
        private Double _Cre;
        /// <summary>
        /// DebCum and CreCum are set on their own; assigning Deb or Cre does not update them, so
        /// whoever fills the object must keep the cumulative values consistent.
        /// </summary>
        private Double _DebCum;
        private Double _CreCum;
        private string _CptCode;

        [DataMember(Name = "id")]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id == value)
                    return;

                _Id = value;
            }
        }

        [DataMember(Name = "mois")]
        public Byte Mois
        {
            get { return _Mois; }
            set
            {
                if (_Mois == value)
                    return;

                _Mois = value;
            }
        }

        [DataMember(Name = "annee")]
        public Int16 Annee
        {
            get { return _Annee; }
            set
            {
                if (_Annee == value)
                    return;

                _Annee = value;
            }
        }

        [DataMember(Name = "deb")]
        public Double Deb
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
        public Double Cre
        {
            get { return _Cre; }
            set
            {
                if (_Cre == value)
                    return;

                _Cre = value;
            }
        }

        [DataMember(Name = "debCum")]
        public Double DebCum
        {
            get { return _DebCum; }
            set
            {
                if (_DebCum == value)
                    return;

                _DebCum = value;
            }
        }

        [DataMember(Name = "creCum")]
        public Double CreCum
        {
            get { return _CreCum; }
            set
            {
                if (_CreCum == value)
                    return;

                _CreCum = value;
            }
        }

        [DataMember(Name = "cptCode")]
        public string CptCode
        {
            get { return _CptCode; }
            set
            {
                if (_CptCode == value)
                    return;

                _CptCode = value;
            }
        }
    }

    /// <summary>
    /// Holds nine pairs of C and N strings keyed by a string Id, unlike the int Id of the other
    /// classes here. Each pair is a separate property, so adding a tenth needs a new field,
    /// property and DataMember.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ArchivageNotes : IArchivageNotes
    {
        /// <summary>
        /// Id is a string, so null and empty are possible keys, and the setter's equality check
        /// treats them as different values.
        /// </summary>
        private string _Id;
        private string _C1;
        private string _N1;
        private string _C2;
        private string _N2;
        private string _C3;
        private string _N3;
        private string _C4;
        private string _N4;
        private string _C5;
        private string _N5;
        private string _C6;
        private string _N6;
        private string _C7;
        private string _N7;
        private string _C8;
        private string _N8;
        private string _C9;
        private string _N9;

        [DataMember(Name = "id")]
        public string Id
        {
            get { return _Id; }
            set
            {
                if (_Id == value)
                    return;

                _Id = value;
            }
        }

        [DataMember(Name = "c1")]
        public string C1
        {
            get { return _C1; }
            set
            {
                if (_C1 == value)
                    return;

                _C1 = value;
            }
        }

        [DataMember(Name = "n1")]
        public string N1
        {
            get { return _N1; }
            set
            {
                if (_N1 == value)
                    return;

                _N1 = value;
            }
        }

        [DataMember(Name = "c2")]
        public string C2
        {
            get { return _C2; }
            set
            {
                if (_C2 == value)
                    return;

                _C2 = value;
            }
        }

        [DataMember(Name = "n2")]
        public string N2
        {
            get { return _N2; }
            set
            {
                if (_N2 == value)
                    return;

                _N2 = value;
            }
        }

        [DataMember(Name = "c3")]
        public string C3
        {
            get { return _C3; }
            set
            {
                if (_C3 == value)
                    return;

                _C3 = value;
            }
        }

        [DataMember(Name = "n3")]
        public string N3
        {
            get { return _N3; }
            set
            {
                if (_N3 == value)
                    return;

                _N3 = value;
            }
        }

        [DataMember(Name = "c4")]
        public string C4
        {
            get { return _C4; }
            set
            {
                if (_C4 == value)
                    return;

                _C4 = value;
            }
        }

        [DataMember(Name = "n4")]
        public string N4
        {
            get { return _N4; }
            set
            {
                if (_N4 == value)
                    return;

                _N4 = value;
            }
        }

        [DataMember(Name = "c5")]
        public string C5
        {
            get { return _C5; }
            set
            {
                if (_C5 == value)
                    return;

                _C5 = value;
            }
        }

        [DataMember(Name = "n5")]
        public string N5
        {
            get { return _N5; }
            set
            {
                if (_N5 == value)
                    return;

                _N5 = value;
            }
        }

        [DataMember(Name = "c6")]
        public string C6
        {
            get { return _C6; }
            set
            {
                if (_C6 == value)
                    return;

                _C6 = value;
            }
        }

        [DataMember(Name = "n6")]
        public string N6
        {
            get { return _N6; }
            set
            {
                if (_N6 == value)
                    return;

                _N6 = value;
            }
        }

        [DataMember(Name = "c7")]
        public string C7
        {
            get { return _C7; }
            set
            {
                if (_C7 == value)
                    return;

                _C7 = value;
            }
        }

        [DataMember(Name = "n7")]
        public string N7
        {
            get { return _N7; }
            set
            {
                if (_N7 == value)
                    return;

                _N7 = value;
            }
        }

        [DataMember(Name = "c8")]
        public string C8
        {
            get { return _C8; }
            set
            {
                if (_C8 == value)
                    return;

                _C8 = value;
            }
        }

        [DataMember(Name = "n8")]
        public string N8
        {
            get { return _N8; }
            set
            {
                if (_N8 == value)
                    return;

                _N8 = value;
            }
        }

        [DataMember(Name = "c9")]
        public string C9
        {
            get { return _C9; }
            set
            {
                if (_C9 == value)
                    return;

                _C9 = value;
            }
        }

        [DataMember(Name = "n9")]
        public string N9
        {
            get { return _N9; }
            set
            {
                if (_N9 == value)
                    return;

                _N9 = value;
            }
        }
    }

    /// <summary>
    /// Holds archived analytic totals for an account code by month and year, with three analytic
    /// levels and a debit and credit.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Archivage_analytique : IArchivage_analytique
    {
        private int _Id;
        /// <summary>
        /// Mois and Annee are plain ints here, unlike the Byte and Int16 of Archivage, so copying
        /// between the two classes needs casts; in an unchecked context, casting a Mois of 300 to
        /// Byte yields 44.
        /// </summary>
        private int _Mois;
        private int _Annee;
        /// <summary>
        /// The three analytic level strings are independent; nothing here requires a lower level to
        /// be set before a higher one.
        /// </summary>
        private string _AnaN1;
        private string _AnaN2;
        private string _AnaN3;
        private Double _Deb;
        private Double _Cre;
        private string _CptCode;

        [DataMember(Name = "id")]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id == value)
                    return;

                _Id = value;
            }
        }

        [DataMember(Name = "mois")]
        public int Mois
        {
            get { return _Mois; }
            set
            {
                if (_Mois == value)
                    return;

                _Mois = value;
            }
        }

        [DataMember(Name = "annee")]
        public int Annee
        {
            get { return _Annee; }
            set
            {
                if (_Annee == value)
                    return;

                _Annee = value;
            }
        }

        [DataMember(Name = "anaN1")]
        public string AnaN1
        {
            get { return _AnaN1; }
            set
            {
                if (_AnaN1 == value)
                    return;

                _AnaN1 = value;
            }
        }

        [DataMember(Name = "anaN2")]
        public string AnaN2
        {
            get { return _AnaN2; }
            set
            {
                if (_AnaN2 == value)
                    return;

                _AnaN2 = value;
            }
        }

        [DataMember(Name = "anaN3")]
        public string AnaN3
        {
            get { return _AnaN3; }
            set
            {
                if (_AnaN3 == value)
                    return;

                _AnaN3 = value;
            }
        }

        [DataMember(Name = "deb")]
        public Double Deb
        {
            get { return _Deb; }
            set
            {
                // Deb and Cre use exact double equality like the other amounts, so a value
                // differing only by rounding counts as a change and is written.
                if (_Deb == value)
                    return;

                _Deb = value;
            }
        }

        [DataMember(Name = "cre")]
        public Double Cre
        {
            get { return _Cre; }
            set
            {
                if (_Cre == value)
                    return;

                _Cre = value;
            }
        }

        /// <summary>
        /// CptCode is the last member of the contract; like the other strings it can stay null, and
        /// then it is serialized as null.
        /// </summary>
        [DataMember(Name = "cptCode")]
        public string CptCode
        {
            get { return _CptCode; }
            set
            {
                if (_CptCode == value)
                    return;

                _CptCode = value;
            }
        }
    }

}
