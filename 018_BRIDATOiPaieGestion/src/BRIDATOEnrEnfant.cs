/*
 * Holds one child row linked to an employee: an id, the employee id, a name, a first name, a birth
 * date kept as a yyyyMMdd string, and two flags. Every setter compares the incoming value with the
 * stored field. Only on a real change does it store the value and pass the field's name to
 * AjouteHistoriqueModification, so assigning an equal value leaves no trace. String setters first
 * turn null into "", cut names to 100 characters and reject birth dates that fail validation.
 * getTypeBRIDATOTable ties the record to BRIDATOTableEnfant.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Enregistrement de la table Enfant.
    /// </summary>
    [BRIDATOAttributTableBdd("ENFANT", false, false)]
    public class BRIDATOEnrEnfant : BRIDATOEnr
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public BRIDATOEnrEnfant()
		{
        }

        /// <summary>
        /// Renvoi le type de la table liée à l'enregistrement.
        /// </summary>
		/// <returns>Type</returns>
        public override Type getTypeBRIDATOTable()
        {
            // Links this record class to the table class that loads and saves it.
            // BRIDATOTableEnfant names this record type in return, so the two must be changed
            // together.
            return typeof(BRIDATOTableEnfant);
        }

        /// <summary>
        /// Donne la valeur convertie en string.
        /// </summary>
		/// <returns>String.</returns>
        public override string ToString()
        {
            // The record is shown by its numeric id only, so a record whose id is still 0 displays
            // as "0".
            return this.private_idId.ToString();
        }

        #region Proprietes du bd.
        /// <summary>
        /// Id
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ENF_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.auto_increment, true, false, 4)]
        private long private_idId = 0;

        public long idId
        {
            set
            {
                // The history entry is written only when the id really changes; setting the same
                // id twice records nothing.
                if (value != private_idId)
                {
                    private_idId = value;
                    // nameof gives the private field's name, "private_idId", not the property's
                    // name, so the history is keyed by field names.
                    this.AjouteHistoriqueModification(nameof(private_idId));
                }
            }
            get { return private_idId; }
        }


        /// <summary>
        /// Employé
        /// </summary>
        [BRIDATOAttributRubriqueBdd("EMP_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.auto_increment, true, false, 1)]
        private long private_idEmp = 0;

        public long idEmp
        {
            set
            {
                if (value != private_idEmp)
                {
                    private_idEmp = value;
                    // Same pattern as the id: a change of employee is logged under
                    // "private_idEmp".
                    this.AjouteHistoriqueModification(nameof(private_idEmp));
                }
            }
            get { return private_idEmp; }
        }


        /// <summary>
        /// Nom
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ENF_NOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.auto_increment, true, false, 4)]
        private string private_sNom = "";

        public string sNom
        {
            set
            {
                // Null becomes "" before the comparison, so assigning null to an empty name is not
                // seen as a change.
                if (String.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sNom)
                {
                    // Names longer than 100 characters are cut: a 120-character value is stored as
                    // its first 100 characters.
                    if (!String.IsNullOrEmpty(value))
                        if (value.Length > 100)
                            value = value.Substring(0, 100);

                    private_sNom = value;
                    this.AjouteHistoriqueModification(nameof(private_sNom));
                }
            }
            get { return private_sNom; }
        }

        /// <summary>
        /// Prenom
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ENF_PRENOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.auto_increment, true, false, 1)]
        private string private_sPrenom = "";

        public string sPrenom
        {
            set
            {
                // The first name follows the same null and 100-character rules as the name.
                if (String.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sPrenom)
                {
                    if (!String.IsNullOrEmpty(value))
                        if (value.Length > 100)
                            value = value.Substring(0, 100);

                    private_sPrenom = value;
                    this.AjouteHistoriqueModification(nameof(private_sPrenom));
                }
            }
            get { return private_sPrenom; }
        }

        /// <summary>
        /// Date de naissance
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ENF_DATE_NAISSANCE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.auto_increment, true, false, 1)]
        private string private_dDateNaissance = "";

        public string dDateNaissance
        {
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";

                if (value != private_dDateNaissance)
                {
                    // Only a non-empty value is checked with BRIDATODate.DateValide in yyyyMMdd
                    // form. An invalid one throws BRIDATOEnrExceptionDateInvalide before the field
                    // is touched, so the previous date and the history stay as they were.
                    // Assigning "" clears the date without any validation.
                    if (!String.IsNullOrEmpty(value))
                        if (!BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATODate.Format.yyyyMMdd))
                            throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de naissance) ");

                    private_dDateNaissance = value;
                    this.AjouteHistoriqueModification(nameof(private_dDateNaissance));
                }
            }
            get { return private_dDateNaissance; }
        }


        



        /// <summary>
        /// a charge ?
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ENF_B_A_CHARGE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.auto_increment, true, false, 1)]
        private bool private_bACharge = false;

        public bool bACharge
        {
            set
            {
                // Boolean flags have no normalisation; only a flip from false to true or back is
                // logged.
                if (value != private_bACharge)
                {
                    private_bACharge = value;
                    this.AjouteHistoriqueModification(nameof(private_bACharge));
                }
            }
            get { return private_bACharge; }
        }

        /// <summary>
        /// Modifié ?
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ENF_B_MODIFIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.auto_increment, true, false, 5)]
        private bool private_bModifie = false;

        public bool bModifie
        {
            set
            {
                // The same change-only logging applies to this flag, under "private_bModifie".
                if (value != private_bModifie)
                {
                    private_bModifie = value;
                    this.AjouteHistoriqueModification(nameof(private_bModifie));
                }
            }
            get { return private_bModifie; }
        }




        #endregion

        #region Proprietes hors table liée. -------------------------------------------------------



        #endregion
    }
}
