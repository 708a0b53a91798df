/**
 * BRIDATOEntiteTemps.cs
 * -----------------
 * Entité métier représentant un temps (table temps Dia).
 * Expose les propriétés de l'enregistrement technique.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.DiaClient.Entite;
using BRIDATO.Util;
using System;

namespace BRIDATO.DiaClient.Metier.Entite
{
    /// <summary>
    /// Wraps a temps record. Scalar properties read and write _temps directly. Address,
    /// collaborator, service and charge-line wrappers are created on first read and cached.
    /// </summary>
    public class BRIDATOEntiteTemps : BRIDATOEntiteDia
    {
        private BRIDATOEnrTemps _temps;
        private BRIDATOEntiteAdresse _adresse;
        private BRIDATOEntiteCollaborateur _collaborateur;
        private BRIDATOEntitePrestation _prestation;
        private BRIDATOEntiteLigneCharge _ligneCharge;

        /// <summary>Constructeur sans paramètres</summary>
        public BRIDATOEntiteTemps()
        {
            // This constructor does not call base(cnxDia), so wrappers built later are given a
            // cnxDia this class never set.
            _temps = new BRIDATOEnrTemps();
        }

        /// <summary>Constructeur avec connexion et enregistrement</summary>
        public BRIDATOEntiteTemps(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrTemps temps)
            : base(cnxDia)
        {
            // The record is held by reference, so setters change the caller's record in place.
            _temps = temps;
        }

        public long Id
        {
            get { return _temps.idId; }
            set
            {
                // Writes only on change; every scalar setter in this class uses the same guard.
                if (value != _temps.idId)
                    _temps.idId = value;
            }
        }

        public BRIDATOEntiteAdresse Adresse
        {
            get
            {
                // Stays null while oAdresse is null. Once the record has an address, the next read
                // builds the wrapper and keeps it.
                if (_adresse == null && _temps.oAdresse != null)
                    _adresse = new BRIDATOEntiteAdresse(cnxDia, _temps.oAdresse);
                return _adresse;
            }
            set { }
        }

        public BRIDATOEntiteCollaborateur Collaborateur
        {
            get
            {
                // Built from oCollab as it stands, null included, on first read, then cached.
                if (_collaborateur == null)
                    _collaborateur = new BRIDATOEntiteCollaborateur(cnxDia, _temps.oCollab);
                return _collaborateur;
            }
            set { }
        }

        public DateTime? Date
        {
            get
            {
                // The date is stored as a yyyyMMdd string, and any parsing exception yields null.
                try { return BRIDATODate.DateChaineVersDateTime(_temps.dDate, BRIDATODate.Format.yyyyMMdd); }
                catch (Exception) { return null; }
            }
            set
            {
                // Every exception in this block is swallowed, including the one value.Value throws
                // for null. An invalid or null date therefore leaves dDate unchanged, with no
                // error.
                try
                {
                    string val = BRIDATODate.DateTimeVersDateChaine(value.Value, BRIDATODate.Format.yyyyMMdd);
                    if (val != _temps.dDate)
                        _temps.dDate = val;
                }
                catch { }
            }
        }

        public string CodeExercice
        {
            get { return _temps.sExoCode; }
            set
            {
                if (value != _temps.sExoCode)
                    _temps.sExoCode = value;
            }
        }

        public BRIDATOEntitePrestation Prestation
        {
            get
            {
                // Built from oPrestation on first read without a null check, then cached. Later
                // replacement of oPrestation on the record is not seen.
                if (_prestation == null)
                    _prestation = new BRIDATOEntitePrestation(cnxDia, _temps.oPrestation);
                return _prestation;
            }
            set { }
        }

        public string Commentaire
        {
            get { return _temps.s; }
            set
            {
                if (value != _temps.s)
                    _temps.s = value;
            }
        }

        public decimal Quantite
        {
            get { return _temps.rQte; }
            set
            {
                if (value != _temps.rQte)
                    _temps.rQte = value;
            }
        }

        public double Duree
        {
            get { return _temps.r; }
            set
            {
                if (value != _temps.r)
                    _temps.r = value;
            }
        }

        /// <summary>
        /// IdMission and CodeMission are separate fields; setting one does not update the other.
        /// </summary>
        public long IdMission
        {
            get { return _temps.idMiss; }
            set
            {
                if (value != _temps.idMiss)
                    _temps.idMiss = value;
            }
        }

        public string CodeMission
        {
            get { return _temps.sMissCode; }
            set
            {
                if (value != _temps.sMissCode)
                    _temps.sMissCode = value;
            }
        }

        /// <summary>
        /// The price fields are stored independently. Nothing here derives one from another, for
        /// example the theoretical price from the unit price and the quantity.
        /// </summary>
        public decimal PrixVenteUnitaire
        {
            get { return _temps.rPvu; }
            set
            {
                if (value != _temps.rPvu)
                    _temps.rPvu = value;
            }
        }

        public decimal PrixVenteTheorique
        {
            get { return _temps.rPv; }
            set
            {
                if (value != _temps.rPv)
                    _temps.rPv = value;
            }
        }

        public decimal PrixRevient
        {
            get { return _temps.rPr; }
            set
            {
                if (value != _temps.rPr)
                    _temps.rPr = value;
            }
        }

        public decimal PrixVenteCollab
        {
            get { return _temps.rPvc; }
            set
            {
                if (value != _temps.rPvc)
                    _temps.rPvc = value;
            }
        }

        public long IdLigneFacture
        {
            get { return _temps.idLfact; }
            set
            {
                if (value != _temps.idLfact)
                    _temps.idLfact = value;
            }
        }

        public decimal MontantFacture
        {
            get { return _temps.rFacture; }
            set
            {
                if (value != _temps.rFacture)
                    _temps.rFacture = value;
            }
        }

        /// <summary>
        /// Start and end times are raw strings, written without format checks or ordering against
        /// each other.
        /// </summary>
        public string HeureDebut
        {
            get { return _temps.hHeureDebut; }
            set
            {
                if (value != _temps.hHeureDebut)
                    _temps.hHeureDebut = value;
            }
        }

        public string HeureFin
        {
            get { return _temps.hHeureFin; }
            set
            {
                if (value != _temps.hHeureFin)
                    _temps.hHeureFin = value;
            }
        }

        public BRIDATOEnumEtat Etat
        {
            get
            {
                // An iEtat with no member in the enum reads as NonFacture.
                if (System.Enum.IsDefined(typeof(BRIDATOEnumEtat), _temps.iEtat))
                    return (BRIDATOEnumEtat)_temps.iEtat;
                return BRIDATOEnumEtat.NonFacture;
            }
            set
            {
                if ((int)value != _temps.iEtat)
                    _temps.iEtat = (int)value;
            }
        }

        public BRIDATOEnumTempsType Type
        {
            get
            {
                // An iType with no matching member reads as Normal.
                if (System.Enum.IsDefined(typeof(BRIDATOEnumTempsType), _temps.iType))
                    return (BRIDATOEnumTempsType)_temps.iType;
                return BRIDATOEnumTempsType.Normal;
            }
            set
            {
                if ((int)value != _temps.iType)
                    _temps.iType = (int)value;
            }
        }

        public long IdAdresseSousTraitant
        {
            get { return _temps.idAdrStraitant; }
            set
            {
                if (value != _temps.idAdrStraitant)
                    _temps.idAdrStraitant = value;
            }
        }

        /// <summary>
        /// Exposed as a raw int with no enum check, unlike Etat and Type, so any stored value is
        /// returned as is.
        /// </summary>
        public int EtatBrouillard
        {
            get { return _temps.iEtatbrou; }
            set
            {
                if (value != _temps.iEtatbrou)
                    _temps.iEtatbrou = value;
            }
        }

        public long IdLienBrouillard
        {
            get { return _temps.idLbrou; }
            set
            {
                if (value != _temps.idLbrou)
                    _temps.idLbrou = value;
            }
        }

        public long IdBrouillard
        {
            get { return _temps.idBrou; }
            set
            {
                if (value != _temps.idBrou)
                    _temps.idBrou = value;
            }
        }

        public bool Force
        {
            get { return _temps.bForce; }
            set
            {
                if (value != _temps.bForce)
                    _temps.bForce = value;
            }
        }

        public BRIDATOEntiteLigneCharge LigneCharge
        {
            get
            {
                // Stays null while oLcharge is null. When a line is linked, its wrapper is built
                // on the next read and cached.
                if (_ligneCharge == null && _temps.oLcharge != null)
                    _ligneCharge = new BRIDATOEntiteLigneCharge(cnxDia, _temps.oLcharge);
                return _ligneCharge;
            }
            set { }
        }

        public bool Valide
        {
            get { return _temps.bValide; }
            set
            {
                if (value != _temps.bValide)
                    _temps.bValide = value;
            }
        }

        public decimal MontantTva
        {
            get { return _temps.rTva; }
            set
            {
                if (value != _temps.rTva)
                    _temps.rTva = value;
            }
        }

        public bool TvaForce
        {
            get { return _temps.bTvaForce; }
            set
            {
                if (value != _temps.bTvaForce)
                    _temps.bTvaForce = value;
            }
        }

        public bool Transfert
        {
            get { return _temps.bTransfert; }
            set
            {
                if (value != _temps.bTransfert)
                    _temps.bTransfert = value;
            }
        }

        public DateTime SynchroNomade
        {
            get { return _temps.timestpPsync; }
            // DateTime equality compares ticks only, so a value that differs from the stored one
            // only in Kind is not written.
            set
            {
                if (value != _temps.timestpPsync)
                    _temps.timestpPsync = value;
            }
        }

        public string Ville
        {
            get { return _temps.sVille; }
            set
            {
                if (value != _temps.sVille)
                    _temps.sVille = value;
            }
        }
    }
}
