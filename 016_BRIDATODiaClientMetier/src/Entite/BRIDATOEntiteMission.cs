/**
 * BRIDATOEntiteMission.cs
 * ------------------
 * Entité métier représentant une mission (table miss Dia).
 * Expose les propriétés de l'enregistrement technique.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Util;
using System;

namespace BRIDATO.DiaClient.Metier.Entite
{
    /// <summary>
    /// Exposes one miss record as typed properties. Values go straight to and from _mission,
    /// integer codes are checked against their enums on read, and the Adresse wrapper is created on
    /// first use.
    /// </summary>
    public class BRIDATOEntiteMission : BRIDATOEntiteDia
    {
        private BRIDATOEnrMission _mission;
        private BRIDATOEntiteAdresse _adresse;

        /// <summary>Constructeur sans paramètres</summary>
        public BRIDATOEntiteMission()
        {
            // This constructor does not call base(cnxDia), so the Adresse wrapper built later
            // receives a cnxDia this class never set.
            _mission = new BRIDATOEnrMission();
        }

        /// <summary>Constructeur avec connexion et enregistrement</summary>
        public BRIDATOEntiteMission(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrMission mission)
            : base(cnxDia)
        {
            // The record is held by reference, not copied, so every setter changes the caller's
            // record directly.
            _mission = mission;
        }

        /// <summary>Identifiant Dia de la mission</summary>
        public long Id
        {
            get { return _mission.idId; }
            set
            {
                // Assignment happens only when the value differs; the other scalar setters here
                // follow the same pattern.
                if (value != _mission.idId)
                    _mission.idId = value;
            }
        }

        /// <summary>Code mission</summary>
        public string Code
        {
            get { return _mission.sCode; }
            set
            {
                if (value != _mission.sCode)
                    _mission.sCode = value;
            }
        }

        /// <summary>Libellé de la mission</summary>
        public string Libelle
        {
            get { return _mission.sLibelle; }
            set
            {
                if (value != _mission.sLibelle)
                    _mission.sLibelle = value;
            }
        }

        /// <summary>Adresse/client associé à la mission</summary>
        public BRIDATOEntiteAdresse Adresse
        {
            get
            {
                // Built on first read from oMission.oAdresse as it stands, null included, then
                // cached. Replacing oAdresse on the record afterwards does not refresh this
                // wrapper.
                if (_adresse == null)
                    _adresse = new BRIDATOEntiteAdresse(cnxDia, _mission.oAdresse);
                return _adresse;
            }
            set { }
        }

        /// <summary>Code collaborateur responsable de la mission</summary>
        public string CodeCollaborateur
        {
            get { return _mission.sColCode; }
            set
            {
                if (value != _mission.sColCode)
                    _mission.sColCode = value;
            }
        }

        /// <summary>Code exercice</summary>
        public string CodeExercice
        {
            get { return _mission.sExoCode; }
            set
            {
                if (value != _mission.sExoCode)
                    _mission.sExoCode = value;
            }
        }

        /// <summary>État de la mission</summary>
        public BRIDATOEnumMissionEtat Etat
        {
            get
            {
                // An iEtat that matches no member of the enum reads as Active. The setter casts
                // any enum value to int and stores it unchecked.
                if (System.Enum.IsDefined(typeof(BRIDATOEnumMissionEtat), _mission.iEtat))
                    return (BRIDATOEnumMissionEtat)_mission.iEtat;
                return BRIDATOEnumMissionEtat.Active;
            }
            set
            {
                if ((int)value != _mission.iEtat)
                    _mission.iEtat = (int)value;
            }
        }

        /// <summary>Type de mission</summary>
        public BRIDATOEnumMissionType Type
        {
            get
            {
                // An iType with no matching member reads as Provisoire instead of throwing.
                if (System.Enum.IsDefined(typeof(BRIDATOEnumMissionType), _mission.iType))
                    return (BRIDATOEnumMissionType)_mission.iType;
                return BRIDATOEnumMissionType.Provisoire;
            }
            set
            {
                if ((int)value != _mission.iType)
                    _mission.iType = (int)value;
            }
        }

        /// <summary>Date de début de la mission</summary>
        public DateTime? DateDebut
        {
            get
            {
                // The date is stored as a yyyyMMdd string. Any parsing exception is caught, and
                // null is returned instead.
                try { return BRIDATODate.DateChaineVersDateTime(_mission.dDateDeb, BRIDATODate.Format.yyyyMMdd); }
                catch (Exception) { return null; }
            }
            set
            {
                // The assigned value must be non-null: value.Value is read first, so assigning
                // null throws InvalidOperationException before the record is touched.
                string val = BRIDATODate.DateTimeVersDateChaine(value.Value, BRIDATODate.Format.yyyyMMdd);
                if (val != _mission.dDateDeb)
                    _mission.dDateDeb = val;
            }
        }

        /// <summary>Date de fin prévue</summary>
        public DateTime? DateFin
        {
            get
            {
                try { return BRIDATODate.DateChaineVersDateTime(_mission.dDateFin, BRIDATODate.Format.yyyyMMdd); }
                catch (Exception) { return null; }
            }
            set
            {
                // Same precondition as DateDebut: null throws before the comparison.
                string val = BRIDATODate.DateTimeVersDateChaine(value.Value, BRIDATODate.Format.yyyyMMdd);
                if (val != _mission.dDateFin)
                    _mission.dDateFin = val;
            }
        }

        /// <summary>Date de clôture effective</summary>
        public DateTime? DateTerminee
        {
            get
            {
                try { return BRIDATODate.DateChaineVersDateTime(_mission.dDateTermine, BRIDATODate.Format.yyyyMMdd); }
                catch (Exception) { return null; }
            }
            set
            {
                // Reads and writes dDateTermine. A null value throws at value.Value, so the stored
                // closing date cannot be cleared through this setter.
                string val = BRIDATODate.DateTimeVersDateChaine(value.Value, BRIDATODate.Format.yyyyMMdd);
                if (val != _mission.dDateTermine)
                    _mission.dDateTermine = val;
            }
        }

        /// <summary>Code prestation de facturation</summary>
        public string CodePrestation
        {
            get { return _mission.sPrestCodeFacture; }
            set
            {
                if (value != _mission.sPrestCodeFacture)
                    _mission.sPrestCodeFacture = value;
            }
        }

        /// <summary>Commentaire de la mission</summary>
        public string Commentaire
        {
            get { return _mission.s; }
            set
            {
                if (value != _mission.s)
                    _mission.s = value;
            }
        }

        /// <summary>Ordre d'affichage dans les listes</summary>
        public int OrdreAffichage
        {
            get { return _mission.iOrdre; }
            set
            {
                if (value != _mission.iOrdre)
                    _mission.iOrdre = value;
            }
        }
    }
}
