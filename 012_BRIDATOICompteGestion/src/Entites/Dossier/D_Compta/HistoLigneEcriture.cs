/*
 * Holds one historical entry line: its day and order, document and label, original and pivot
 * amounts on each side, matching flags, reconciliation and VAT dates, quantities with units,
 * account and VAT codes, attachment data and invoice reference. Like the header type, it is a data
 * contract where every property has a lowercase data member name, so DataContractSerializer reads
 * and writes exactly these values. The properties are independent: no amount is derived from
 * another, and debit, credit and pivot values are stored as given, with no balancing or
 * conversion. Unset numbers read 0, flags false, strings null and dates DateTime.MinValue.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// Ligne d'écriture
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class HistoLigneEcriture : IHistoLigneEcriture
    {
        /// <summary>
        /// ID séquence de la ligne d'écriture
        /// </summary>
        private int _Id;
        /// <summary>
        /// Jour
        /// </summary>
        private byte _Jour;
        /// <summary>
        /// N° d'ordre
        /// </summary>
        private short _Ordre;

        /// <summary>
        /// Pièce comptable
        /// </summary>
        private string _Piece;

        /// <summary>
        /// Libellé de l'écriture
        /// </summary>
        private string _Lib;

        /// <summary>
        /// Débit originel
        /// </summary>
        private double _DebOrg;

        /// <summary>
        /// Crédit originel
        /// </summary>
        private double _CreOrg;

        /// <summary>
        /// Débit en pivot
        /// </summary>
        private double _DebPiv;

        /// <summary>
        /// Crédit en pivot
        /// </summary>
        private double _CrePiv;

        /// <summary>
        /// Conversion
        /// </summary>
        private bool _Conv;

        /// <summary>
        /// Lettre
        /// </summary>
        private string _Let;

        /// <summary>
        /// Let 1
        /// </summary>
        private bool _Letp1;

        /// <summary>
        /// Date de rapprochement bancaire
        /// </summary>
        private System.DateTime _Rapp;

        /// <summary>
        /// Compteur hors exercice
        /// </summary>
        private int _HeCode;
        /// <summary>
        /// Quantité
        /// </summary>
        private double _Qte;

        /// <summary>
        /// Unité de la quantité
        /// </summary>
        private string _Unite;

        /// <summary>
        /// Code compte de l'écriture
        /// </summary>
        private string _CptCode;

        /// <summary>
        /// Code TVA
        /// </summary>
        private string _TvaCode;

        /// <summary>
        /// GED Ligne
        /// </summary>
        private string _Ged;
        /// <summary>
        /// RBQ
        /// </summary>
        private int _RbqCode;

        /// <summary>
        /// Code de l'unité de quantité
        /// </summary>
        private string _UnCode;
        /// <summary>
        /// Taux de la TVA
        /// </summary>
        private double _Taux;

        /// <summary>
        /// URL
        /// </summary>
        private string _Url;

        /// <summary>
        /// Note
        /// </summary>
        private string _Note;

        /// <summary>
        /// Frais
        /// </summary>
        private string _Regl;

        /// <summary>
        /// Date TVA
        /// </summary>
        private System.DateTime _DateTva;

        /// <summary>
        /// Lettrage partiel
        /// </summary>
        private bool _LetPartiel;

        /// <summary>
        /// Facture
        /// </summary>
        private string _Facture;
        /// <summary>
        /// Quantité 2 (en sortie)
        /// </summary>
        private double _Qte2;

        /// <summary>
        /// Code de l'unité de quantité
        /// </summary>
        private string _UnCode2;

        /// <summary>
        /// ID séquence de la ligne d'écriture
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "id")]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                // The line's own identifier; no field in this class refers to the header's Id, so
                // this object does not hold the link from a line to its entry.
                if ((this._Id.Equals(value) != true))
                {
                    this._Id = value;
                }
            }
        }

        /// <summary>
        /// Jour
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "jour")]
        public byte Jour
        {
            get
            {
                return this._Jour;
            }
            set
            {
                // Any byte from 0 to 255 is accepted; the setter does not check it against a
                // month, so 31 is stored even for a 30-day month.
                if ((this._Jour.Equals(value) != true))
                {
                    this._Jour = value;
                }
            }
        }

        /// <summary>
        /// N° d'ordre
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "ordre")]
        public short Ordre
        {
            get
            {
                return this._Ordre;
            }
            set
            {
                // A short holds -32768 to 32767; a larger int must be cast before it reaches this
                // setter, and an unchecked cast wraps, so 40000 becomes -25536.
                if ((this._Ordre.Equals(value) != true))
                {
                    this._Ordre = value;
                }
            }
        }

        /// <summary>
        /// Pièce comptable
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "piece")]
        public string Piece
        {
            get
            {
                return this._Piece;
            }
            set
            {
                if ((this._Piece == value) != true)
                {
                    this._Piece = value;
                }
            }
        }

        /// <summary>
        /// Libellé de l'écriture
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "lib")]
        public string Lib
        {
            get
            {
                return this._Lib;
            }
            set
            {
                // The label is stored verbatim, with no length limit or trimming in this setter.
                if ((this._Lib == value) != true)
                {
                    this._Lib = value;
                }
            }
        }

        /// <summary>
        /// Débit originel
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "debOrg")]
        public double DebOrg
        {
            get
            {
                // Amounts are binary doubles, so 0.1 + 0.2 reads back as 0.30000000000000004; this
                // getter applies no rounding.
                return this._DebOrg;
            }
            set
            {
                // double.Equals treats NaN as equal to NaN and 0.0 as equal to -0.0, so assigning
                // -0.0 over 0.0 keeps the positive zero and NaN over NaN is skipped, unlike ==,
                // which calls NaN unequal to itself.
                if ((this._DebOrg.Equals(value) != true))
                {
                    this._DebOrg = value;
                }
            }
        }

        /// <summary>
        /// Crédit originel
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "creOrg")]
        public double CreOrg
        {
            get
            {
                return this._CreOrg;
            }
            set
            {
                // Stored independently of DebOrg; nothing here clears one side when the other is
                // set, so a line can carry both a debit and a credit.
                if ((this._CreOrg.Equals(value) != true))
                {
                    this._CreOrg = value;
                }
            }
        }

        /// <summary>
        /// Débit en pivot
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "debPiv")]
        public double DebPiv
        {
            get
            {
                return this._DebPiv;
            }
            set
            {
                // Pivot amounts are not computed from the original ones: setting DebOrg to 100
                // leaves DebPiv at its last assigned value, which is 0 on a new instance.
                if ((this._DebPiv.Equals(value) != true))
                {
                    this._DebPiv = value;
                }
            }
        }

        /// <summary>
        /// Crédit en pivot
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "crePiv")]
        public double CrePiv
        {
            get
            {
                return this._CrePiv;
            }
            set
            {
                // Same double.Equals rules as DebPiv: -0.0 over 0.0 and NaN over NaN leave the
                // field unchanged.
                if ((this._CrePiv.Equals(value) != true))
                {
                    this._CrePiv = value;
                }
            }
        }

        /// <summary>
        /// Conversion
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "conv")]
        public bool Conv
        {
            get
            {
                return this._Conv;
            }
            set
            {
                // The flag is only stored; setting it does not recompute any pivot or original
                // amount.
                if ((this._Conv.Equals(value) != true))
                {
                    this._Conv = value;
                }
            }
        }

        /// <summary>
        /// Lettre
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "let")]
        public string Let
        {
            get
            {
                return this._Let;
            }
            set
            {
                // String == is ordinal and case-sensitive, so the letters "A" and "a" are
                // different values and either one replaces the other.
                if ((this._Let == value) != true)
                {
                    this._Let = value;
                }
            }
        }

        /// <summary>
        /// Let 1
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "letp1")]
        public bool Letp1
        {
            get
            {
                return this._Letp1;
            }
            set
            {
                // An independent flag with no link to Let or LetPartiel in this class; it starts
                // false.
                if ((this._Letp1.Equals(value) != true))
                {
                    this._Letp1 = value;
                }
            }
        }

        /// <summary>
        /// Date de rapprochement bancaire
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "rapp")]
        public System.DateTime Rapp
        {
            get
            {
                return this._Rapp;
            }
            set
            {
                // A line whose reconciliation date is never set reads DateTime.MinValue, and
                // because Equals compares ticks only, a change of Kind alone is not stored.
                if ((this._Rapp.Equals(value) != true))
                {
                    this._Rapp = value;
                }
            }
        }

        /// <summary>
        /// Compteur hors exercice
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "heCode")]
        public int HeCode
        {
            get
            {
                return this._HeCode;
            }
            set
            {
                // Stored as given; 0 is both the default and a value that can be stored, so an
                // unset counter looks the same as one set to 0.
                if ((this._HeCode.Equals(value) != true))
                {
                    this._HeCode = value;
                }
            }
        }

        /// <summary>
        /// Quantité
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "qte")]
        public double Qte
        {
            get
            {
                return this._Qte;
            }
            set
            {
                // Qte and Qte2 are separate doubles with their own unit codes; this class does no
                // conversion between Unite, UnCode and UnCode2.
                if ((this._Qte.Equals(value) != true))
                {
                    this._Qte = value;
                }
            }
        }

        /// <summary>
        /// Unité de la quantité
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "unite")]
        public string Unite
        {
            get
            {
                return this._Unite;
            }
            set
            {
                // Unite and UnCode are separate strings, so assigning one leaves the other
                // unchanged.
                if ((this._Unite == value) != true)
                {
                    this._Unite = value;
                }
            }
        }

        /// <summary>
        /// Code compte de l'écriture
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "cptCode")]
        public string CptCode
        {
            get
            {
                return this._CptCode;
            }
            set
            {
                // Because the account code is a string, leading zeros such as those in "0401" are
                // kept and compared as text.
                if ((this._CptCode == value) != true)
                {
                    this._CptCode = value;
                }
            }
        }

        /// <summary>
        /// Code TVA
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "tvaCode")]
        public string TvaCode
        {
            get
            {
                return this._TvaCode;
            }
            set
            {
                // The VAT code and Taux are stored separately; setting TvaCode does not look up or
                // update the rate.
                if ((this._TvaCode == value) != true)
                {
                    this._TvaCode = value;
                }
            }
        }

        /// <summary>
        /// GED Ligne
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "ged")]
        public string Ged
        {
            get
            {
                return this._Ged;
            }
            set
            {
                if ((this._Ged == value) != true)
                {
                    this._Ged = value;
                }
            }
        }

        /// <summary>
        /// RBQ
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "rbqCode")]
        public int RbqCode
        {
            get
            {
                return this._RbqCode;
            }
            set
            {
                // Any int is kept, including 0, which is also what an unset instance reads.
                if ((this._RbqCode.Equals(value) != true))
                {
                    this._RbqCode = value;
                }
            }
        }

        /// <summary>
        /// Code de l'unité de quantité
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "unCode")]
        public string UnCode
        {
            get
            {
                return this._UnCode;
            }
            set
            {
                if ((this._UnCode == value) != true)
                {
                    this._UnCode = value;
                }
            }
        }

        /// <summary>
        /// Taux de la TVA
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "taux")]
        public double Taux
        {
            get
            {
                return this._Taux;
            }
            set
            {
                // The rate is whatever number is given; this class does not fix whether 20 or 0.2
                // represents twenty percent.
                if ((this._Taux.Equals(value) != true))
                {
                    this._Taux = value;
                }
            }
        }

        /// <summary>
        /// URL
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "url")]
        public string Url
        {
            get
            {
                return this._Url;
            }
            set
            {
                if ((this._Url == value) != true)
                {
                    this._Url = value;
                }
            }
        }

        /// <summary>
        /// Note
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "note")]
        public string Note
        {
            get
            {
                return this._Note;
            }
            set
            {
                if ((this._Note == value) != true)
                {
                    this._Note = value;
                }
            }
        }

        /// <summary>
        /// Frais
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "regl")]
        public string Regl
        {
            get
            {
                return this._Regl;
            }
            set
            {
                // Stored as an opaque string; nothing in this class parses or validates it.
                if ((this._Regl == value) != true)
                {
                    this._Regl = value;
                }
            }
        }

        /// <summary>
        /// Date TVA
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "dateTva")]
        public System.DateTime DateTva
        {
            get
            {
                return this._DateTva;
            }
            set
            {
                // Independent of Rapp and the header dates; the same tick-only DateTime comparison
                // applies, so only a change in ticks is stored.
                if ((this._DateTva.Equals(value) != true))
                {
                    this._DateTva = value;
                }
            }
        }

        /// <summary>
        /// Lettrage partiel
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "letPartiel")]
        public bool LetPartiel
        {
            get
            {
                return this._LetPartiel;
            }
            set
            {
                // Kept separately from Let: setting a letter does not set or clear this flag, so
                // it can be true while Let is null.
                if ((this._LetPartiel.Equals(value) != true))
                {
                    this._LetPartiel = value;
                }
            }
        }

        /// <summary>
        /// Facture
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "facture")]
        public string Facture
        {
            get
            {
                return this._Facture;
            }
            set
            {
                if ((this._Facture == value) != true)
                {
                    this._Facture = value;
                }
            }
        }

        /// <summary>
        /// Quantité 2 (en sortie)
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "qte2")]
        public double Qte2
        {
            get
            {
                return this._Qte2;
            }
            set
            {
                // Follows the same double.Equals rule as Qte: -0.0 over 0.0 and NaN over NaN leave
                // the field as it is.
                if ((this._Qte2.Equals(value) != true))
                {
                    this._Qte2 = value;
                }
            }
        }

        /// <summary>
        /// Code de l'unité de quantité
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "unCode2")]
        public string UnCode2
        {
            get
            {
                return this._UnCode2;
            }
            set
            {
                // When never set, UnCode2 reads null and is still written out as a null value,
                // because EmitDefaultValue stays true.
                if ((this._UnCode2 == value) != true)
                {
                    this._UnCode2 = value;
                }
            }
        }
    }
}
