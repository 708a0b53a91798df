/*
 * Defines plain data carriers for the accounting area: import list entries, premises, missions,
 * settings, CO2 ceilings, classification and reference plans, cycle and reference roots, and
 * third-party recognition zones. Each class exposes its members as COM-visible properties through
 * the interface it implements, and is serialized by data contract under one shared namespace with
 * lowercase member names. Every property stores a private backing field, and its setter returns
 * early when the incoming value equals the stored one. No setter validates anything, raises events
 * or touches other objects, so instances share no state and can be filled in any order.
 */
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{

    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so COM clients reach
    /// these members only through the interface the class implements. The same attribute pair
    /// appears on every class here.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class ListeImport : IListeImport
    {

        private int _Id;
        /// <summary>
        /// Only members marked DataMember take part in the contract; the Name value sets the
        /// serialized key, so a renamed C# property keeps its wire name "id". Json.NET also honours
        /// these attributes when DataContract is present.
        /// </summary>
        [DataMember(Name = "id")]
        public int Id { get { return _Id; } set { if (_Id == value) return; _Id = value; } }

        /// <summary>
        /// Reference fields start as null. Because string == compares content, assigning an equal
        /// but separate string instance keeps the reference already stored.
        /// </summary>
        private string _Lib;
        [DataMember(Name = "lib")]
        public string Lib { get { return _Lib; } set { if (_Lib == value) return; _Lib = value; } }

        private int _CodeIhm;
        [DataMember(Name = "codeIhm")]
        public int CodeIhm { get { return _CodeIhm; } set { if (_CodeIhm == value) return; _CodeIhm = value; } }

        /// <summary>
        /// The nested enum is not a DataMember, so it never appears in serialized output. Its
        /// members take default values from 0 (DiaFact) up to 6 (InterfaceGenerique), and nothing
        /// in this class links them to CodeIhm, which stays a plain int.
        /// </summary>
        public enum EnumListeImport
        {
            DiaFact,
            DiaClient,
            FormatComptabilitéExpert,
            FormatEBP,
            FormatAPI,
            FormatSage,
            InterfaceGenerique
        }
    }
    /// <summary>
    /// Carries the descriptive and cadastral data of one premises record. All text is kept as
    /// strings and all areas as doubles, with no checks on format or range.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class Locaux : ILocaux
    {
        /// <summary>
        /// Invariant and Reference are independent strings; nothing here requires either one to be
        /// set or unique.
        /// </summary>
        private string _Invariant;
        [DataMember(Name = "invariant")]
        public string Invariant { get { return _Invariant; } set { if (_Invariant == value) return; _Invariant = value; } }

        private string _Reference;
        [DataMember(Name = "reference")]
        public string Reference { get { return _Reference; } set { if (_Reference == value) return; _Reference = value; } }

        private string _Cab;
        [DataMember(Name = "cab")]
        public string Cab { get { return _Cab; } set { if (_Cab == value) return; _Cab = value; } }

        private string _Dos;
        [DataMember(Name = "dos")]
        public string Dos { get { return _Dos; } set { if (_Dos == value) return; _Dos = value; } }

        private string _Occupation;
        [DataMember(Name = "occupation")]
        public string Occupation { get { return _Occupation; } set { if (_Occupation == value) return; _Occupation = value; } }

        /// <summary>
        /// Parking and Soussol default to false, and a payload that omits them deserializes with
        /// that default. They therefore cannot tell "no" apart from "not supplied".
        /// </summary>
        private bool _Parking;
        [DataMember(Name = "parking")]
        public bool Parking { get { return _Parking; } set { if (_Parking == value) return; _Parking = value; } }

        private bool _Soussol;
        [DataMember(Name = "soussol")]
        public bool Soussol { get { return _Soussol; } set { if (_Soussol == value) return; _Soussol = value; } }

        private string _Adr1;
        [DataMember(Name = "adr1")]
        public string Adr1 { get { return _Adr1; } set { if (_Adr1 == value) return; _Adr1 = value; } }

        private string _Adr2;
        [DataMember(Name = "adr2")]
        public string Adr2 { get { return _Adr2; } set { if (_Adr2 == value) return; _Adr2 = value; } }

        private string _DescrLot;
        [DataMember(Name = "descrLot")]
        public string DescrLot { get { return _DescrLot; } set { if (_DescrLot == value) return; _DescrLot = value; } }

        private string _Siren;
        [DataMember(Name = "siren")]
        public string Siren { get { return _Siren; } set { if (_Siren == value) return; _Siren = value; } }

        private string _NomDenom;
        [DataMember(Name = "nomDenom")]
        public string NomDenom { get { return _NomDenom; } set { if (_NomDenom == value) return; _NomDenom = value; } }

        private string _PrenomSuite;
        [DataMember(Name = "prenomSuite")]
        public string PrenomSuite { get { return _PrenomSuite; } set { if (_PrenomSuite == value) return; _PrenomSuite = value; } }

        private string _TitreFj;
        [DataMember(Name = "titreFj")]
        public string TitreFj { get { return _TitreFj; } set { if (_TitreFj == value) return; _TitreFj = value; } }

        private string _OcfiRof;
        [DataMember(Name = "ocfiRof")]
        public string OcfiRof { get { return _OcfiRof; } set { if (_OcfiRof == value) return; _OcfiRof = value; } }

        private string _OcfiActivite;
        [DataMember(Name = "ocfiActivite")]
        public string OcfiActivite { get { return _OcfiActivite; } set { if (_OcfiActivite == value) return; _OcfiActivite = value; } }

        private string _OcfiAdrNumvoie;
        [DataMember(Name = "ocfiAdrNumvoie")]
        public string OcfiAdrNumvoie { get { return _OcfiAdrNumvoie; } set { if (_OcfiAdrNumvoie == value) return; _OcfiAdrNumvoie = value; } }

        private string _OcfiAdrCompl;
        [DataMember(Name = "ocfiAdrCompl")]
        public string OcfiAdrCompl { get { return _OcfiAdrCompl; } set { if (_OcfiAdrCompl == value) return; _OcfiAdrCompl = value; } }

        private string _OcfiAdrCp;
        [DataMember(Name = "ocfiAdrCp")]
        public string OcfiAdrCp { get { return _OcfiAdrCp; } set { if (_OcfiAdrCp == value) return; _OcfiAdrCp = value; } }

        private string _OcfiAdrVille;
        [DataMember(Name = "ocfiAdrVille")]
        public string OcfiAdrVille { get { return _OcfiAdrVille; } set { if (_OcfiAdrVille == value) return; _OcfiAdrVille = value; } }

        /// <summary>
        /// The five surface values are stored exactly as given, so negative or NaN areas are
        /// accepted. For doubles the early return never fires for NaN, because NaN == NaN is false,
        /// and it treats -0.0 as equal to 0.0. Setting -0.0 over 0.0 therefore keeps 0.0.
        /// </summary>
        private double _SurfPrinc;
        [DataMember(Name = "surfPrinc")]
        public double SurfPrinc { get { return _SurfPrinc; } set { if (_SurfPrinc == value) return; _SurfPrinc = value; } }

        private double _SurfSecCouv;
        [DataMember(Name = "surfSecCouv")]
        public double SurfSecCouv { get { return _SurfSecCouv; } set { if (_SurfSecCouv == value) return; _SurfSecCouv = value; } }

        private double _SurfSecNonCouv;
        [DataMember(Name = "surfSecNonCouv")]
        public double SurfSecNonCouv { get { return _SurfSecNonCouv; } set { if (_SurfSecNonCouv == value) return; _SurfSecNonCouv = value; } }

        private double _SurfParkCouv;
        [DataMember(Name = "surfParkCouv")]
        public double SurfParkCouv { get { return _SurfParkCouv; } set { if (_SurfParkCouv == value) return; _SurfParkCouv = value; } }

        private double _SurfParkNonCouv;
        [DataMember(Name = "surfParkNonCouv")]
        public double SurfParkNonCouv { get { return _SurfParkNonCouv; } set { if (_SurfParkNonCouv == value) return; _SurfParkNonCouv = value; } }

        private string _CategRevise;
        [DataMember(Name = "categRevise")]
        public string CategRevise { get { return _CategRevise; } set { if (_CategRevise == value) return; _CategRevise = value; } }

        /// <summary>
        /// The cadastral parts are strings rather than numbers, so any leading zeros in the
        /// incoming text survive a round trip unchanged.
        /// </summary>
        private string _CadastralDepart;
        [DataMember(Name = "cadastralDepart")]
        public string CadastralDepart { get { return _CadastralDepart; } set { if (_CadastralDepart == value) return; _CadastralDepart = value; } }

        private string _CadastralCommune;
        [DataMember(Name = "cadastralCommune")]
        public string CadastralCommune { get { return _CadastralCommune; } set { if (_CadastralCommune == value) return; _CadastralCommune = value; } }

        private string _CadastralPrefixeSec;
        [DataMember(Name = "cadastralPrefixeSec")]
        public string CadastralPrefixeSec { get { return _CadastralPrefixeSec; } set { if (_CadastralPrefixeSec == value) return; _CadastralPrefixeSec = value; } }

        private string _CadastralSec;
        [DataMember(Name = "cadastralSec")]
        public string CadastralSec { get { return _CadastralSec; } set { if (_CadastralSec == value) return; _CadastralSec = value; } }

        private string _CadastralNumPlan;
        [DataMember(Name = "cadastralNumPlan")]
        public string CadastralNumPlan { get { return _CadastralNumPlan; } set { if (_CadastralNumPlan == value) return; _CadastralNumPlan = value; } }

        /// <summary>
        /// Id is declared last, but a data contract without an Order value emits members
        /// alphabetically. Its position in the class does not affect its position in the output.
        /// </summary>
        private int _Id;
        [DataMember(Name = "id")]
        public int Id { get { return _Id; } set { if (_Id == value) return; _Id = value; } }


    }
    /// <summary>
    /// Holds a typed value as two strings plus an integer Id. Valeur is not parsed or checked
    /// against Type, so callers must interpret it themselves.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class Talravex : ITalravex
    {
        private string _Type;
        [DataMember(Name = "type")]
        public string Type { get { return _Type; } set { if (_Type == value) return; _Type = value; } }

        private string _Valeur;
        [DataMember(Name = "valeur")]
        public string Valeur { get { return _Valeur; } set { if (_Valeur == value) return; _Valeur = value; } }


        private int _Id;
        [DataMember(Name = "id")]
        public int Id { get { return _Id; } set { if (_Id == value) return; _Id = value; } }


    }
    /// <summary>
    /// Unlike most classes here, Mission keys on a string Id, whose default is null rather than 0.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class Mission : IMission
    {

        /// <summary>
        /// Any code matching a Mission by Id compares text, so "01" and "1" are different keys.
        /// </summary>
        private string _Id;
        [DataMember(Name = "id")]
        public string Id { get { return _Id; } set { if (_Id == value) return; _Id = value; } }


        private string _Lib;
        [DataMember(Name = "lib")]
        public string Lib { get { return _Lib; } set { if (_Lib == value) return; _Lib = value; } }

    }

    /// <summary>
    /// Groups account codes and switches for a settings record. The two account codes are free
    /// text, and the flags default to false when absent from input.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class Parametrage : IParametrage
    {

        private int _Id;
        [DataMember(Name = "id")]
        public int Id { get { return _Id; } set { if (_Id == value) return; _Id = value; } }


        private string _CptEuroDeb;
        [DataMember(Name = "cptEuroDeb")]
        public string CptEuroDeb { get { return _CptEuroDeb; } set { if (_CptEuroDeb == value) return; _CptEuroDeb = value; } }


        private string _CptEuroCre;
        [DataMember(Name = "cptEuroCre")]
        public string CptEuroCre { get { return _CptEuroCre; } set { if (_CptEuroCre == value) return; _CptEuroCre = value; } }


        /// <summary>
        /// VerCycle is an int with no range check; a missing value deserializes as 0.
        /// </summary>
        private int _VerCycle;
        [DataMember(Name = "verCycle")]
        public int VerCycle { get { return _VerCycle; } set { if (_VerCycle == value) return; _VerCycle = value; } }

        private bool _Avancement;
        [DataMember(Name = "avancement")]
        public bool Avancement { get { return _Avancement; } set { if (_Avancement == value) return; _Avancement = value; } }

        private bool _SfDosCodeUnq;
        [DataMember(Name = "sfDosCodeUnq")]
        public bool SfDosCodeUnq { get { return _SfDosCodeUnq; } set { if (_SfDosCodeUnq == value) return; _SfDosCodeUnq = value; } }
    }

    /// <summary>
    /// Pairs a date with a CO2 rate and an amount. No rule ties the three together or keeps dates
    /// in order across instances.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class PlafondCo2 : IPlafondCo2
    {
        private int _Id;
        [DataMember(Name = "id")]
        public int Id { get { return _Id; } set { if (_Id == value) return; _Id = value; } }


        /// <summary>
        /// DateTime == compares ticks only and ignores Kind. Assigning the same instant with a
        /// different Kind therefore returns early and keeps the Kind already stored. An unset Date
        /// holds DateTime.MinValue.
        /// </summary>
        private DateTime _Date;
        [DataMember(Name = "date")]
        public DateTime Date { get { return _Date; } set { if (_Date == value) return; _Date = value; } }


        /// <summary>
        /// TxCo2 and Montant are unconstrained doubles. A value of 0 is indistinguishable from an
        /// absent one after deserialization.
        /// </summary>
        private double _TxCo2;
        [DataMember(Name = "txCo2")]
        public double TxCo2 { get { return _TxCo2; } set { if (_TxCo2 == value) return; _TxCo2 = value; } }


        private double _Montant;
        [DataMember(Name = "montant")]
        public double Montant { get { return _Montant; } set { if (_Montant == value) return; _Montant = value; } }
        

        
    }

    /// <summary>
    /// Links a node, given by ArbogedId and ArbogedCh, to a cycle code. Defaut marks a default
    /// entry, but nothing here stops several instances from all being default.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class PlanClassementCycle : IPlanClassementCycle
    {

        private int _Id;
        [DataMember(Name = "id")]
        public int Id { get { return _Id; } set { if (_Id == value) return; _Id = value; } }


        private int _ArbogedId;
        [DataMember(Name = "arbogedId")]
        public int ArbogedId { get { return _ArbogedId; } set { if (_ArbogedId == value) return; _ArbogedId = value; } }


        private string _ArbogedCh;
        [DataMember(Name = "arbogedCh")]
        public string ArbogedCh { get { return _ArbogedCh; } set { if (_ArbogedCh == value) return; _ArbogedCh = value; } }


        private string _CycCode;
        [DataMember(Name = "cycCode")]
        public string CycCode { get { return _CycCode; } set { if (_CycCode == value) return; _CycCode = value; } }


        private bool _Defaut;
        [DataMember(Name = "defaut")]
        public bool Defaut { get { return _Defaut; } set { if (_Defaut == value) return; _Defaut = value; } }
    }

    /// <summary>
    /// Same shape as Mission and PlanReference: a string Id and a label. Keys are compared as text,
    /// and both members default to null.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class PlanEcheancier : IPlanEcheancier
    {

        private string _Id;
        [DataMember(Name = "id")]
        public string Id { get { return _Id; } set { if (_Id == value) return; _Id = value; } }


        private string _Lib;
        [DataMember(Name = "lib")]
        public string Lib { get { return _Lib; } set { if (_Lib == value) return; _Lib = value; } }

    }

    /// <summary>
    /// A string Id and a label with no further rules; both may be null.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class PlanReference : IPlanReference
    {

        private string _Id;
        [DataMember(Name = "id")]
        public string Id { get { return _Id; } set { if (_Id == value) return; _Id = value; } }


        private string _Lib;
        [DataMember(Name = "lib")]
        public string Lib { get { return _Lib; } set { if (_Lib == value) return; _Lib = value; } }
    }

    /// <summary>
    /// Associates an account root string with a label and a cycle code. The int Id defaults to 0,
    /// and nothing here checks that Racine is a prefix of any account.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class RacineCycle : IRacineCycle
    {

        private int _Id;
        [DataMember(Name = "id")]
        public int Id { get { return _Id; } set { if (_Id == value) return; _Id = value; } }


        private string _Racine;
        [DataMember(Name = "racine")]
        public string Racine { get { return _Racine; } set { if (_Racine == value) return; _Racine = value; } }


        private string _Lib;
        [DataMember(Name = "lib")]
        public string Lib { get { return _Lib; } set { if (_Lib == value) return; _Lib = value; } }


        private string _CycCode;
        [DataMember(Name = "cycCode")]
        public string CycCode { get { return _CycCode; } set { if (_CycCode == value) return; _CycCode = value; } }

    }

    /// <summary>
    /// Mirrors RacineCycle but pairs the root with PrCode instead of CycCode, and names the root
    /// member "rac" on the wire.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class RacineReference : IRacineReference
    {

        private int _Id;
        [DataMember(Name = "id")]
        public int Id { get { return _Id; } set { if (_Id == value) return; _Id = value; } }


        private string _Rac;
        [DataMember(Name = "rac")]
        public string Rac { get { return _Rac; } set { if (_Rac == value) return; _Rac = value; } }


        private string _Lib;
        [DataMember(Name = "lib")]
        public string Lib { get { return _Lib; } set { if (_Lib == value) return; _Lib = value; } }


        private string _PrCode;
        [DataMember(Name = "prCode")]
        public string PrCode { get { return _PrCode; } set { if (_PrCode == value) return; _PrCode = value; } }


    }

    /// <summary>
    /// Describes a recognition zone for a third party, with a type, a rate and four edges. TierCode
    /// is an int, so a missing value reads as 0 rather than as absent.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class RecoTiers : IRecoTiers
    {

        private int _Id;
        [DataMember(Name = "id")]
        public int Id { get { return _Id; } set { if (_Id == value) return; _Id = value; } }


        private string _Type;
        [DataMember(Name = "type")]
        public string Type { get { return _Type; } set { if (_Type == value) return; _Type = value; } }


        private double _Taux;
        [DataMember(Name = "taux")]
        public double Taux { get { return _Taux; } set { if (_Taux == value) return; _Taux = value; } }


        /// <summary>
        /// The four edges are independent doubles. Nothing keeps Left &lt;= Right or Top &lt;=
        /// Bottom, so an inverted or empty zone such as Left = 50, Right = 10 is stored as given.
        /// </summary>
        private double _Left;
        [DataMember(Name = "left")]
        public double Left { get { return _Left; } set { if (_Left == value) return; _Left = value; } }


        private double _Right;
        [DataMember(Name = "right")]
        public double Right { get { return _Right; } set { if (_Right == value) return; _Right = value; } }


        private double _Top;
        [DataMember(Name = "top")]
        public double Top { get { return _Top; } set { if (_Top == value) return; _Top = value; } }


        private double _Bottom;
        [DataMember(Name = "bottom")]
        public double Bottom { get { return _Bottom; } set { if (_Bottom == value) return; _Bottom = value; } }


        /// <summary>
        /// TierCode sits beside Id with no link between them in this class; each is set and
        /// serialized on its own.
        /// </summary>
        private int _TierCode;
        [DataMember(Name = "tierCode")]
        public int TierCode { get { return _TierCode; } set { if (_TierCode == value) return; _TierCode = value; } }
    }
}
