/**
 * BRIDATOEntitePrestation.cs
 * ----------------------
 * Entité métier représentant une prestation (table prest).
 * Expose les propriétés de l'enregistrement technique.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.DiaClient.Entite;
using System;

namespace BRIDATO.DiaClient.Metier.Entite
{
    /// <summary>
    /// Wraps a prest record. Unlike the other entities, most setters here assign without comparing
    /// first, and only the enum-backed properties check for a change before writing.
    /// </summary>
    public class BRIDATOEntitePrestation : BRIDATOEntiteDia
    {
        private BRIDATOEnrPrestation _prestation;

        /// <summary>Constructeur sans paramètres</summary>
        public BRIDATOEntitePrestation()
        {
            // No connection reaches the base in this constructor, so family wrappers built later
            // get a cnxDia this class never set.
            _prestation = new BRIDATOEnrPrestation();
        }

        /// <summary>Constructeur avec connexion et enregistrement</summary>
        public BRIDATOEntitePrestation(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrPrestation prestation)
            : base(cnxDia)
        {
            // The record is kept by reference, so property writes modify the caller's object.
            _prestation = prestation;
        }

        #region Propriétés identifiants

        public string Code
        {
            get { return _prestation.sCode; }
            // Plain pass-through: the value, null included, is written even when it equals the
            // stored one.
            set { _prestation.sCode = value; }
        }

        public string Libelle
        {
            get { return _prestation.sLibelle; }
            set { _prestation.sLibelle = value; }
        }

        public string LibelleLong
        {
            get { return _prestation.sLibelleLong; }
            set { _prestation.sLibelleLong = value; }
        }

        public string Description
        {
            get { return _prestation.sDesc; }
            set { _prestation.sDesc = value; }
        }

        #endregion

        #region Propriétés de famille

        private BRIDATOEntitePrestationFamille _familleUne;
        public BRIDATOEntitePrestationFamille FamilleUne
        {
            get
            {
                // Returns null while the record has no first family. Once oFam_prest1 is set, the
                // next read builds the wrapper and caches it.
                if (_familleUne == null && _prestation.oFam_prest1 != null)
                    _familleUne = new BRIDATOEntitePrestationFamille(cnxDia, _prestation.oFam_prest1);
                return _familleUne;
            }
            set { }
        }

        private BRIDATOEntitePrestationFamille _familleDeux;
        public BRIDATOEntitePrestationFamille FamilleDeux
        {
            get
            {
                // Same rule as FamilleUne, for oFam_prest2: each wrapper is created independently
                // on its own first non-null read.
                if (_familleDeux == null && _prestation.oFam_prest2 != null)
                    _familleDeux = new BRIDATOEntitePrestationFamille(cnxDia, _prestation.oFam_prest2);
                return _familleDeux;
            }
            set { }
        }

        #endregion

        #region Propriétés techniques

        public BRIDATOEnumPrestationUnite Unite
        {
            get
            {
                // An iUnite with no enum member reads as Forfait.
                if (Enum.IsDefined(typeof(BRIDATOEnumPrestationUnite), _prestation.iUnite))
                    return (BRIDATOEnumPrestationUnite)_prestation.iUnite;
                return BRIDATOEnumPrestationUnite.Forfait;
            }
            set
            {
                // Writes only when the cast integer differs from iUnite.
                if ((int)value != _prestation.iUnite)
                    _prestation.iUnite = (int)value;
            }
        }

        public string CodeTva
        {
            get { return _prestation.sTvaprestCode; }
            set { _prestation.sTvaprestCode = value; }
        }

        public string CodeVentilation
        {
            get { return _prestation.sVentprestCode; }
            set { _prestation.sVentprestCode = value; }
        }

        public string ReferenceCollaborateur
        {
            get { return _prestation.sCollabref; }
            set { _prestation.sCollabref = value; }
        }

        private string ProcedureCalcul
        {
            get { return _prestation.sPrvcalcullibelle; }
            set { _prestation.sPrvcalcullibelle = value; }
        }

        private string ProcedureCalculLibelle
        {
            get { return _prestation.sParamcalcullibelle; }
            set { _prestation.sParamcalcullibelle = value; }
        }

        public bool FraisChancellerie
        {
            get { return _prestation.bChancellerie; }
            set { _prestation.bChancellerie = value; }
        }

        public string CodeNiveauQualificationNecessaire
        {
            get { return _prestation.sQualifCode; }
            set { _prestation.sQualifCode = value; }
        }

        #endregion

        #region Propriétés Budget/Charge/Débours/Facture/Mission/Obligation/Temps/Stra/Frais/FraisKm

        /// <summary>
        /// Each Utilisable* property maps one class flag of the record, and each is read and
        /// written on its own with no cross-checks.
        /// </summary>
        public bool UtilisableBudget
        {
            get { return _prestation.bClassbudget; }
            set { _prestation.bClassbudget = value; }
        }

        public bool UtilisableCharge
        {
            get { return _prestation.bClasscharge; }
            set { _prestation.bClasscharge = value; }
        }

        public bool UtilisableDebours
        {
            get { return _prestation.bClassdebours; }
            set { _prestation.bClassdebours = value; }
        }

        public bool UtilisableFacturation
        {
            get { return _prestation.bClassfact; }
            set { _prestation.bClassfact = value; }
        }

        public bool UtilisableMission
        {
            get { return _prestation.bClassmission; }
            set { _prestation.bClassmission = value; }
        }

        public bool UtilisableObligation
        {
            get { return _prestation.bClassobligation; }
            set { _prestation.bClassobligation = value; }
        }

        public bool UtilisableTemps
        {
            get { return _prestation.bClasstemps; }
            set { _prestation.bClasstemps = value; }
        }

        public bool UtilisableSousTraitance
        {
            get { return _prestation.bClassstraitance; }
            set { _prestation.bClassstraitance = value; }
        }

        public bool UtilisableFrais
        {
            get { return _prestation.bClassfrais; }
            set { _prestation.bClassfrais = value; }
        }

        public bool UtilisableFraisKilometrique
        {
            get { return _prestation.bClassfraiskm; }
            set { _prestation.bClassfraiskm = value; }
        }

        public bool Affectable
        {
            // The getter reads only bClassnonaffectable, inverted, so a record whose two flags
            // agree is reported from that one flag.
            get { return !_prestation.bClassnonaffectable; }
            set
            {
                // Both flags are written together, so after any assignment here they are opposite.
                // For example, true gives bClassnonaffectable = false and bClassaffectable = true.
                _prestation.bClassnonaffectable = !value;
                _prestation.bClassaffectable = value;
            }
        }

        public string CodeFacture
        {
            get { return _prestation.sCodeFacture; }
            set { _prestation.sCodeFacture = value; }
        }

        /// <summary>Quantité par défaut</summary>
        public decimal QuantiteParDefaut
        {
            get { return _prestation.rQteDef; }
            set { _prestation.rQteDef = value; }
        }

        /// <summary>Durée par défaut</summary>
        public double DureeParDefaut
        {
            get { return _prestation.rDef; }
            set { _prestation.rDef = value; }
        }

        /// <summary>Type honoraire par défaut</summary>
        public BRIDATOEnumPrestationTypeHonoraire TypeHonoraireParDefaut
        {
            get
            {
                // An iHonoDef that matches no member reads as Aucun.
                if (Enum.IsDefined(typeof(BRIDATOEnumPrestationTypeHonoraire), _prestation.iHonoDef))
                    return (BRIDATOEnumPrestationTypeHonoraire)_prestation.iHonoDef;
                return BRIDATOEnumPrestationTypeHonoraire.Aucun;
            }
            set
            {
                if ((int)value != _prestation.iHonoDef)
                    _prestation.iHonoDef = (int)value;
            }
        }

        public string CodeTache
        {
            get { return _prestation.sTache; }
            set { _prestation.sTache = value; }
        }

        public string CodeCategorieTache
        {
            get { return _prestation.sCateg; }
            set { _prestation.sCateg = value; }
        }

        #endregion

        #region Propriétés Frais/Ecriture/Paie

        public decimal TauxTvaFrais
        {
            get { return _prestation.rFraisTauxTva; }
            set { _prestation.rFraisTauxTva = value; }
        }

        public string CompteTauxTvaFrais
        {
            get { return _prestation.sCptFraisTva; }
            set { _prestation.sCptFraisTva = value; }
        }

        public string CompteVentilationFrais
        {
            get { return _prestation.sCptFraisVentil; }
            set { _prestation.sCptFraisVentil = value; }
        }

        public string RubriquePaieAssocieeFrais
        {
            get { return _prestation.sRubPaie; }
            set { _prestation.sRubPaie = value; }
        }

        #endregion

        #region Propriétés Texte

        public string Aide
        {
            get { return _prestation.sAide; }
            set { _prestation.sAide = value; }
        }

        public string TexteUn
        {
            get { return _prestation.sTexte1; }
            set { _prestation.sTexte1 = value; }
        }

        #endregion

        #region Propriétés Temps Unitaire

        public BRIDATOEnumPrestationTypeTemps? TypeUniteTemps
        {
            get
            {
                // A null stored unit and an undefined one both read as Aucun, so this nullable
                // getter never returns null.
                if (_prestation.iTypeUniteTps.HasValue && Enum.IsDefined(typeof(BRIDATOEnumPrestationTypeTemps), _prestation.iTypeUniteTps.Value))
                    return (BRIDATOEnumPrestationTypeTemps)_prestation.iTypeUniteTps.Value;
                return BRIDATOEnumPrestationTypeTemps.Aucun;
            }
            set
            {
                // Requires a non-null value, since value.Value is read. Comparing int with int? is
                // lifted, so a null stored unit differs from every value and is always
                // overwritten.
                if ((int)value.Value != _prestation.iTypeUniteTps)
                    _prestation.iTypeUniteTps = (int)value.Value;
            }
        }

        #endregion
    }
}
