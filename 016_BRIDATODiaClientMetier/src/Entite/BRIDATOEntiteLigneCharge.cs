/**
 * BRIDATOEntiteLigneCharge.cs
 * ----------------------
 * Entité métier représentant une ligne de charge (lcharge) dans Dia.
 * Expose les propriétés de l'enregistrement technique.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Util;
using BRIDATO.DiaClient.Metier.DiaClient.Entite;
using System;

namespace BRIDATO.DiaClient.Metier.Entite
{
    /// <summary>
    /// Wraps one lcharge record as typed properties. Every read and write goes straight to a field
    /// of _ligneCharge, and nothing in this class persists the record.
    /// </summary>
    public class BRIDATOEntiteLigneCharge : BRIDATOEntiteDia
    {
        private BRIDATOEnrLcharge _ligneCharge;
        private BRIDATOEntiteEnteteCharge _enteteCharge;

        /// <summary>Constructeur sans paramètres</summary>
        public BRIDATOEntiteLigneCharge()
        {
            // This constructor does not call base(cnxDia), so a later EnteteCharge read passes
            // along a cnxDia this class never set.
            _ligneCharge = new BRIDATOEnrLcharge();
        }

        /// <summary>Constructeur avec connexion et enregistrement</summary>
        public BRIDATOEntiteLigneCharge(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrLcharge ligne)
            : base(cnxDia)
        {
            // The record is kept by reference, so changes made through this entity are visible to
            // whoever holds the same record, and the reverse. A null record makes every property
            // access throw NullReferenceException.
            _ligneCharge = ligne;
        }

        public long Id
        {
            get { return _ligneCharge.idId; }
            set
            {
                // The field is written only when the value differs, so assigning the current value
                // leaves the record untouched. The other scalar setters in this class follow the
                // same pattern.
                if (value != _ligneCharge.idId)
                    _ligneCharge.idId = value;
            }
        }

        public BRIDATOEntiteEnteteCharge EnteteCharge
        {
            get
            {
                // The header wrapper is built on first read from whatever oEcharge holds, null
                // included, and reused afterwards. If oEcharge is later replaced on the record,
                // the cached wrapper still wraps the earlier object.
                if (_enteteCharge == null)
                    _enteteCharge = new BRIDATOEntiteEnteteCharge(cnxDia, _ligneCharge.oEcharge);
                return _enteteCharge;
            }
            set { }
        }

        public string CodeCollaborateur
        {
            get { return _ligneCharge.sColCode; }
            set
            {
                if (value != _ligneCharge.sColCode)
                    _ligneCharge.sColCode = value;
            }
        }

        public string CodeCollaborateurTermine
        {
            get { return _ligneCharge.sColCodeReal; }
            set
            {
                if (value != _ligneCharge.sColCodeReal)
                    _ligneCharge.sColCodeReal = value;
            }
        }

        public DateTime? DateDebut
        {
            get
            {
                // The record holds the date as a yyyyMMdd string. Any exception while parsing is
                // turned into null, so a null result can mean either no date or an unreadable one.
                try { return BRIDATODate.DateChaineVersDateTime(_ligneCharge.dDateDeb, BRIDATODate.Format.yyyyMMdd); }
                catch (Exception) { return null; }
            }
            set
            {
                // Null clears the stored date; a date the record refuses throws.
                string val = value.HasValue ? BRIDATODate.DateTimeVersDateChaine(value.Value, BRIDATODate.Format.yyyyMMdd) : "";
                if (val != _ligneCharge.dDateDeb)
                    _ligneCharge.dDateDeb = val;
            }
        }

        public DateTime? DateFin
        {
            get
            {
                try { return BRIDATODate.DateChaineVersDateTime(_ligneCharge.dDateFin, BRIDATODate.Format.yyyyMMdd); }
                catch (Exception) { return null; }
            }
            set
            {
                // Same round trip as DateDebut: a date is formatted as yyyyMMdd before the
                // comparison, and null is written as an empty string.
                string val = value.HasValue ? BRIDATODate.DateTimeVersDateChaine(value.Value, BRIDATODate.Format.yyyyMMdd) : "";
                if (val != _ligneCharge.dDateFin)
                    _ligneCharge.dDateFin = val;
            }
        }

        public DateTime? DateTerminee
        {
            get
            {
                // As with the other dates, a parsing failure reads as null rather than throwing.
                try { return BRIDATODate.DateChaineVersDateTime(_ligneCharge.dDateTerminee, BRIDATODate.Format.yyyyMMdd); }
                catch (Exception) { return null; }
            }
            set
            {
                string val = value.HasValue ? BRIDATODate.DateTimeVersDateChaine(value.Value, BRIDATODate.Format.yyyyMMdd) : "";
                if (val != _ligneCharge.dDateTerminee)
                    _ligneCharge.dDateTerminee = val;
            }
        }

        /// <summary>
        /// Quantities are decimal, while the durations below are double, so the change checks in
        /// those setters compare doubles exactly.
        /// </summary>
        public decimal Quantite
        {
            get { return _ligneCharge.rQte; }
            set
            {
                if (value != _ligneCharge.rQte)
                    _ligneCharge.rQte = value;
            }
        }

        public decimal QuantiteRealisee
        {
            get { return _ligneCharge.rQteReal; }
            set
            {
                if (value != _ligneCharge.rQteReal)
                    _ligneCharge.rQteReal = value;
            }
        }

        public double Duree
        {
            get { return _ligneCharge.r; }
            set
            {
                if (value != _ligneCharge.r)
                    _ligneCharge.r = value;
            }
        }

        public double DureePlanifiee
        {
            get { return _ligneCharge.rPlanifiee; }
            set
            {
                if (value != _ligneCharge.rPlanifiee)
                    _ligneCharge.rPlanifiee = value;
            }
        }

        public double DureeRealisee
        {
            get { return _ligneCharge.rReal; }
            set
            {
                if (value != _ligneCharge.rReal)
                    _ligneCharge.rReal = value;
            }
        }

        public string Commentaire
        {
            get { return _ligneCharge.sCommentaire; }
            set
            {
                if (value != _ligneCharge.sCommentaire)
                    _ligneCharge.sCommentaire = value;
            }
        }
    }
}
