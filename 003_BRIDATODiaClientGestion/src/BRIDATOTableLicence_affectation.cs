using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Options web (BRIDATOEnumOptionWeb, tuiles personnalisées) affectées aux dossiers
    /// (LICENCE_AFFECTATION).
    /// </summary>
    internal class BRIDATOTableLicence_affectation : BRIDATOTable<BRIDATOEnrLicence_affectation>
    {
        /// <summary>Modules iSuite, de valeur l'option web qui les ouvre.</summary>
        internal enum ModuleISuite
        {
            iGed = BRIDATOEnumOptionWeb._OPTION_IGED
        }

        public BRIDATOTableLicence_affectation(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableLicence_affectation(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrLicence_affectation);
        }

        /// <summary>Options affectées au dossier.</summary>
        internal BRIDATOEnrLicence_affectation[] recupereLicencesDossiers(long iAdrId)
        {
            SQLSelectEnregistrements("ADR_ID=" + iAdrId.ToString());
            return enregistrements;
        }

        /// <summary>True si l'option du module est affectée au dossier.</summary>
        internal bool isModuleAutorise(BRIDATOEnrAdresse adresse, ModuleISuite module)
        {
            return adresse != null && SQLCompte("ADR_ID=" + adresse.idId.ToString() + " AND LICAFF_I_OPTION=" + ((int)module).ToString()) > 0;
        }

        /// <summary>Affectations des options données, tous dossiers confondus.</summary>
        internal BRIDATOEnrLicence_affectation[] Recuperer(long[] options)
        {
            SQLSelectEnregistrements(outilSQL.construitConditionIn(options, "LICAFF_I_OPTION"));
            return enregistrements;
        }
    }
}
