/*
 * Reads and writes third-party records (TIERS) and their bank accounts (BANQUE) in the accounting
 * database through _wscompta, and builds SQL text by string concatenation. Text values pass
 * through SqlEscape and integer keys through SqlEntier before they are put into the statements.
 * Every read joins each tier to its default bank row and, when ChampTiersBapBaeAutomatiqueExiste
 * allows, adds the TIER_BAP_BAE_AUTO column. After each write, when _icompte is set, the changed
 * tier or bank is reread and pushed to _icompte, so the database write always runs before that
 * synchronisation. The class also holds static validation patterns and constants.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.Compta;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;

using BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Sql;
using BRIDATO.DiaClient.Metier.SuiviFactures.Modeles;
using BRIDATO.DiaClient.Metier.SuiviFactures.Modeles.Donnees;
using BRIDATO.SQL;
using TALRAVEX;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

namespace BRIDATO.DiaClient.Metier.Comptabilite
{
    public partial class BRIDATOMetierComptabilite : BRIDATOMetier
    {
        /// <summary>
        /// Builds the WHERE clause for the deleted-entries query. The year condition is always
        /// present, so the clause is never empty and the optional filters can always be joined with
        /// AND. Example: year 2024, journal " VT ", no dates gives " WHERE ES.ECR_ANNEE IN (2024,
        /// 2025) AND ES.JNL_CODE = 'VT'" once escaped.
        /// </summary>
        private string GetWhereReqEcrituresSupprimees(
            FiltreRecupEcrSupprimees filtre,
            int anneeExerciceCourant)
        {
            List<string> conditions = new List<string>
            {
                $@"ES.ECR_ANNEE IN ({anneeExerciceCourant}, {anneeExerciceCourant + 1})"
            };

            // A blank or whitespace-only journal code adds no filter. Otherwise the code is
            // trimmed before it is escaped.
            if (!string.IsNullOrWhiteSpace(filtre.CodeJournal))
            {
                conditions.Add(
                    $@"ES.JNL_CODE = '{SqlUtils.EchappeSql(filtre.CodeJournal.Trim())}'");
            }

            // The start and end dates are both inclusive bounds on ES_DATE_SUPPR, and each one
            // applies alone when the other is missing.
            if (filtre.DateDebutSuppressionEcriture.HasValue)
            {
                conditions.Add(
                    $"ES.ES_DATE_SUPPR >= {FormaterDateSqlEcritureSupprimee(filtre.DateDebutSuppressionEcriture.Value)}");
            }

            if (filtre.DateFinSuppressionEcriture.HasValue)
            {
                conditions.Add(
                    $"ES.ES_DATE_SUPPR <= {FormaterDateSqlEcritureSupprimee(filtre.DateFinSuppressionEcriture.Value)}");
            }

            return " WHERE " + string.Join(" AND ", conditions);
        }

        /// <summary>
        /// Returns ", T.TIER_BAP_BAE_AUTO" by default, or ", TIER_BAP_BAE_AUTO" when called with an
        /// empty prefix. It returns an empty string when the field check fails, so the callers'
        /// column lists stay valid either way.
        /// </summary>
        private string ColonneConditionnelleBAPBAEAutomatique(string prefixe = "T.")
        {
            if (!ChampTiersBapBaeAutomatiqueExiste())
            {
                return string.Empty;
            }

            return ", " + prefixe + "TIER_BAP_BAE_AUTO";
        }

        /// <summary>
        /// Replaces facture.Tier with the tier read from the database, with its bank list.
        /// facture.Tier must already be non-null, because its Siren is read to build the filter
        /// before the tier is replaced.
        /// </summary>
        public void RecupererInfoFacture(Facture facture)
        {
            // Takes the first tax-line account code that starts with "F" or "C". When there is
            // none, the null becomes an empty string in the filter below.
            string NumeroCompte = facture.Taxe.Select(c => c.CodeCompte).FirstOrDefault(c => c.StartsWith("F") || c.StartsWith("C"));
            DonneesFacture donneesFacture = new DonneesFacture();
            StringBuilder requeteTiers = new StringBuilder();
            requeteTiers.AppendLine("SELECT T.TIER_CODE, T.CPT_CODE, B.BQE_IBAN, T.TIER_RS, B.BQE_LIB, T.TIER_PRENOM, T.TIER_SIREN, T.TIER_NIC,");
            requeteTiers.AppendLine("T.TIER_NUM_VOIE, T.TIER_NAT_VOIE, T.TIER_POSTAL, T.TIER_BUREAU, T.TIER_TEL,");
            requeteTiers.AppendLine("T.TIER_ADR_EMAIL, T.TIER_APE, T.TIER_CPLT, T.TIER_HAMEAU, T.TIER_FAX,");
            requeteTiers.AppendLine("T.TIER_REGL, T.TIER_PAYS, T.TIER_TITRE, T.BQE_CODE");
            requeteTiers.AppendLine(ColonneConditionnelleBAPBAEAutomatique("T."));
            requeteTiers.AppendLine("FROM TIERS AS T LEFT JOIN BANQUE AS B ON T.BQE_CODE = B.BQE_CODE");
            // This statement quotes strings with double quotes, so embedded double quotes are
            // doubled. When a Siren is known, the filter also accepts a SIREN match and appends
            // LIMIT 1. Example: account "F001" and Siren "123456789" give WHERE T.CPT_CODE =
            // "F001" OR T.TIER_SIREN LIKE "123456789" LIMIT 1.
            requeteTiers.AppendLine(" WHERE T.CPT_CODE = \"" + (NumeroCompte ?? "").Replace("\"", "\"\"") + "\"" + (!string.IsNullOrEmpty(facture.Tier.Siren) ? " OR T.TIER_SIREN LIKE \"" + facture.Tier.Siren.Replace("\"", "\"\"") + "\" LIMIT 1" : ""));
            _wscompta.Select(_wscompta.NomBaseCompta(), "TIERS", requeteTiers.ToString(), donneesFacture);
            // The tier is built from the DonneesFacture that Select filled. Its Id is then used to
            // load every bank row that belongs to it.
            BRIDATOEntiteTier tier = new BRIDATOEntiteTier(donneesFacture);
            tier.Banques = RecupererInfoBanque(tier.Id);
            facture.Tier = tier;
        }

        /// <summary>
        /// Lists every tier with no filter. This list does not select CPT_CODE or the conditional
        /// column, and it does not load the banks.
        /// </summary>
        public List<BRIDATOEntiteTier> entiteTiers()
        {
            List<BRIDATOEntiteTier> tiers = new List<BRIDATOEntiteTier>();
            StringBuilder requeteTiers = new StringBuilder();
            requeteTiers.AppendLine("SELECT T.TIER_CODE, B.BQE_IBAN, T.TIER_RS, B.BQE_LIB, T.TIER_PRENOM, T.TIER_SIREN, T.TIER_NIC,T.TIER_NUM_VOIE, T.TIER_NAT_VOIE, T.TIER_POSTAL, T.TIER_BUREAU,T.TIER_TEL ,T.TIER_ADR_EMAIL, T.TIER_APE, T.TIER_CPLT, T.TIER_HAMEAU, T.TIER_FAX, T.TIER_REGL, T.TIER_PAYS, T.TIER_TITRE, T.BQE_CODE");
            requeteTiers.AppendLine("FROM TIERS AS T LEFT JOIN BANQUE AS B ON T.BQE_CODE = B.BQE_CODE");
            _wscompta.Selects<BRIDATOEntiteTier>(_wscompta.NomBaseCompta(), "TIERS", requeteTiers.ToString(), tiers);
            return tiers;
        }

        /// <summary>
        /// Looks up one tier by its numeric TIER_CODE. A code that is not an integer becomes NULL,
        /// and the condition "= NULL" matches no row in SQL.
        /// </summary>
        public BRIDATOEntiteTier RecupererInfoTier(string codeTier)
        {
            DonneesFacture donneesFacture = new DonneesFacture();
            StringBuilder requeteTiers = new StringBuilder();
            requeteTiers.AppendLine("SELECT T.TIER_CODE, T.CPT_CODE, B.BQE_IBAN, T.TIER_RS, B.BQE_LIB, T.TIER_PRENOM, T.TIER_SIREN, T.TIER_NIC,T.TIER_NUM_VOIE, T.TIER_NAT_VOIE, T.TIER_POSTAL, T.TIER_BUREAU,T.TIER_TEL ,T.TIER_ADR_EMAIL, T.TIER_APE, T.TIER_CPLT, T.TIER_HAMEAU, T.TIER_FAX, T.TIER_REGL, T.TIER_PAYS, T.TIER_TITRE, T.BQE_CODE");
            requeteTiers.AppendLine(ColonneConditionnelleBAPBAEAutomatique("T."));
            requeteTiers.AppendLine("FROM TIERS AS T LEFT JOIN BANQUE AS B ON T.BQE_CODE = B.BQE_CODE");
            requeteTiers.AppendFormat(" WHERE T.TIER_CODE = {0}", SqlEntier(codeTier));
            _wscompta.Select(_wscompta.NomBaseCompta(), "TIERS", requeteTiers.ToString(), donneesFacture);
            BRIDATOEntiteTier tier = new BRIDATOEntiteTier(donneesFacture);
            tier.Banques = RecupererInfoBanque(tier.Id);
            return tier;
        }

        /// <summary>
        /// Same column set as RecupererInfoTier, but the match is an exact, quoted TIER_SIREN
        /// comparison.
        /// </summary>
        public BRIDATOEntiteTier RecupererInfoTierParSiren(string SirenTiers)
        {
            DonneesFacture donneesFacture = new DonneesFacture();
            StringBuilder requeteTiers = new StringBuilder();
            requeteTiers.AppendLine("SELECT T.TIER_CODE, T.CPT_CODE, B.BQE_IBAN, T.TIER_RS, B.BQE_LIB, T.TIER_PRENOM, T.TIER_SIREN, T.TIER_NIC,T.TIER_NUM_VOIE, T.TIER_NAT_VOIE, T.TIER_POSTAL, T.TIER_BUREAU,T.TIER_TEL ,T.TIER_ADR_EMAIL, T.TIER_APE, T.TIER_CPLT, T.TIER_HAMEAU, T.TIER_FAX, T.TIER_REGL, T.TIER_PAYS, T.TIER_TITRE, T.BQE_CODE");
            requeteTiers.AppendLine(ColonneConditionnelleBAPBAEAutomatique("T."));
            requeteTiers.AppendLine("FROM TIERS AS T LEFT JOIN BANQUE AS B ON T.BQE_CODE = B.BQE_CODE");
            requeteTiers.AppendLine(" WHERE T.TIER_SIREN = '" + SqlEscape(SirenTiers) + "'");
            _wscompta.Select(_wscompta.NomBaseCompta(), "TIERS", requeteTiers.ToString(), donneesFacture);
            BRIDATOEntiteTier tier = new BRIDATOEntiteTier(donneesFacture);
            tier.Banques = RecupererInfoBanque(tier.Id);
            return tier;
        }

        /// <summary>
        /// Same lookup, keyed on the intra-community VAT column TIER_CEE.
        /// </summary>
        public BRIDATOEntiteTier RecupererInfoTierParTVAIntra(string CEETiers)
        {
            DonneesFacture donneesFacture = new DonneesFacture();
            StringBuilder requeteTiers = new StringBuilder();
            requeteTiers.AppendLine("SELECT T.TIER_CODE, T.CPT_CODE, B.BQE_IBAN, T.TIER_RS, B.BQE_LIB, T.TIER_PRENOM, T.TIER_SIREN, T.TIER_NIC,T.TIER_NUM_VOIE, T.TIER_NAT_VOIE, T.TIER_POSTAL, T.TIER_BUREAU,T.TIER_TEL ,T.TIER_ADR_EMAIL, T.TIER_APE, T.TIER_CPLT, T.TIER_HAMEAU, T.TIER_FAX, T.TIER_REGL, T.TIER_PAYS, T.TIER_TITRE, T.BQE_CODE");
            requeteTiers.AppendLine(ColonneConditionnelleBAPBAEAutomatique("T."));
            requeteTiers.AppendLine("FROM TIERS AS T LEFT JOIN BANQUE AS B ON T.BQE_CODE = B.BQE_CODE");
            requeteTiers.AppendFormat(" WHERE T.TIER_CEE = '{0}'", SqlEscape(CEETiers));
            _wscompta.Select(_wscompta.NomBaseCompta(), "TIERS", requeteTiers.ToString(), donneesFacture);
            BRIDATOEntiteTier tier = new BRIDATOEntiteTier(donneesFacture);
            tier.Banques = RecupererInfoBanque(tier.Id);
            return tier;
        }

        /// <summary>
        /// Despite the parameter name, this lookup filters on the account code CPT_CODE, not on
        /// TIER_CODE.
        /// </summary>
        public BRIDATOEntiteTier RecupererInfoTierCreer(string codeTier)
        {
            DonneesFacture donneesFacture = new DonneesFacture();
            StringBuilder requeteTiers = new StringBuilder();
            requeteTiers.AppendLine("SELECT T.TIER_CODE, T.CPT_CODE, B.BQE_IBAN, T.TIER_RS, B.BQE_LIB, T.TIER_PRENOM, T.TIER_SIREN, T.TIER_NIC,T.TIER_NUM_VOIE, T.TIER_NAT_VOIE, T.TIER_POSTAL, T.TIER_BUREAU,T.TIER_TEL ,T.TIER_ADR_EMAIL, T.TIER_APE, T.TIER_CPLT, T.TIER_HAMEAU, T.TIER_FAX, T.TIER_REGL, T.TIER_PAYS, T.TIER_TITRE, T.BQE_CODE");
            requeteTiers.AppendLine(ColonneConditionnelleBAPBAEAutomatique("T."));
            requeteTiers.AppendLine("FROM TIERS AS T LEFT JOIN BANQUE AS B ON T.BQE_CODE = B.BQE_CODE");
            requeteTiers.AppendFormat(" WHERE T.CPT_CODE = '{0}'", SqlEscape(codeTier));
            _wscompta.Select(_wscompta.NomBaseCompta(), "TIERS", requeteTiers.ToString(), donneesFacture);
            BRIDATOEntiteTier tier = new BRIDATOEntiteTier(donneesFacture);
            tier.Banques = RecupererInfoBanque(tier.Id);
            return tier;
        }

        /// <summary>
        /// Rereads one tier by TIER_CODE into a Tiers object and sends it to _icompte. The method
        /// does not check _icompte for null, so its callers test it first.
        /// </summary>
        public Tiers SynchroTiers(string TiersId)
        {
            Tiers tiers = new Tiers();
            StringBuilder requeteTiers = new StringBuilder();
            requeteTiers.AppendLine("SELECT T.TIER_CODE, B.BQE_IBAN, T.TIER_RS, B.BQE_LIB, T.TIER_PRENOM, T.TIER_SIREN, T.TIER_NIC,T.TIER_NUM_VOIE, T.TIER_NAT_VOIE, T.TIER_POSTAL, T.TIER_BUREAU,T.TIER_TEL ,T.TIER_ADR_EMAIL, T.TIER_APE, T.TIER_CPLT, T.TIER_HAMEAU, T.TIER_FAX, T.TIER_REGL, T.TIER_PAYS, T.TIER_TITRE, T.BQE_CODE, T.CPT_CODE");
            requeteTiers.AppendLine(ColonneConditionnelleBAPBAEAutomatique("T."));
            requeteTiers.AppendLine("FROM TIERS AS T LEFT JOIN BANQUE AS B ON T.BQE_CODE = B.BQE_CODE");
            requeteTiers.AppendFormat(" WHERE T.TIER_CODE = {0}", SqlEntier(TiersId));
            _wscompta.Select(_wscompta.NomBaseCompta(), "TIERS", requeteTiers.ToString(), tiers);
            // Account codes starting with "F" go to supplier synchronisation. Every other code,
            // including those starting with "C", goes to client synchronisation.
            if(tiers.CPT_CODE.StartsWith("F"))
            {
                _icompte.synchronisationTiersFournisseurICompte(tiers);
            }
            else
            {
                _icompte.synchronisationTiersClientICompte(tiers);
            }
            return tiers;
        }

        /// <summary>
        /// Same as SynchroTiers, but the tier is found by account code. The INSERT in MajTier does
        /// not supply TIER_CODE, so the account code is the key the caller has for a tier it has
        /// just created.
        /// </summary>
        public Tiers SynchroApresCreationTiers(string TiersCode)
        {
            Tiers tiers = new Tiers();
            StringBuilder requeteTiers = new StringBuilder();
            requeteTiers.AppendLine("SELECT T.TIER_CODE, B.BQE_IBAN, T.TIER_RS, B.BQE_LIB, T.TIER_PRENOM, T.TIER_SIREN, T.TIER_NIC,T.TIER_NUM_VOIE, T.TIER_NAT_VOIE, T.TIER_POSTAL, T.TIER_BUREAU,T.TIER_TEL ,T.TIER_ADR_EMAIL, T.TIER_APE, T.TIER_CPLT, T.TIER_HAMEAU, T.TIER_FAX, T.TIER_REGL, T.TIER_PAYS, T.TIER_TITRE, T.BQE_CODE, T.CPT_CODE");
            requeteTiers.AppendLine(ColonneConditionnelleBAPBAEAutomatique("T."));
            requeteTiers.AppendLine("FROM TIERS AS T LEFT JOIN BANQUE AS B ON T.BQE_CODE = B.BQE_CODE");
            requeteTiers.AppendFormat(" WHERE T.CPT_CODE = '{0}'", SqlEscape(TiersCode));
            _wscompta.Select(_wscompta.NomBaseCompta(), "TIERS", requeteTiers.ToString(), tiers);
            if (tiers.CPT_CODE.StartsWith("F"))
            {
                _icompte.synchronisationTiersFournisseurICompte(tiers);
            }
            else
            {
                _icompte.synchronisationTiersClientICompte(tiers);
            }
            return tiers;
        }

        /// <summary>
        /// Reads a single bank by BQE_CODE and passes it to _icompte together with the tier code it
        /// belongs to.
        /// </summary>
        public void SynchroBanque(string BanqueCode, int codeTier)
        {
            BanqueTier banque = new BanqueTier();
            StringBuilder requeteBanque = new StringBuilder();
            requeteBanque.AppendLine("SELECT B.BQE_CODE, B.BQE_LIB, B.BQE_ETRANGERE,B.BQE_NUM_VOIE,B.BQE_NAT_VOIE,B.BQE_HAMEAU,B.BQE_CPLT,B.BQE_POSTAL,");
            requeteBanque.AppendLine("B.BQE_BUREAU,B.BQE_DOM,B.BQE_ETAB, B.BQE_GUICHET,B.BQE_CPT,B.BQE_IBAN,B.BQE_SWIFT,B.BQE_REGL ");
            requeteBanque.AppendLine("FROM BANQUE AS B");
            requeteBanque.AppendLine("WHERE B.BQE_CODE = "+ SqlEntier(BanqueCode));
            _wscompta.Select(_wscompta.NomBaseCompta(), "BANQUE", requeteBanque.ToString(), banque);
            _icompte.SynchroniserBanqueTiersICompte(banque, codeTier);
        }

        /// <summary>
        /// Returns all bank rows whose TIER_CODE matches. A non-numeric code becomes NULL, so no
        /// row matches.
        /// </summary>
        public List<BanqueTier> RecupererInfoBanque(string codeTier)
        {
            List<BanqueTier> banque = new List<BanqueTier>();
            StringBuilder requeteBanque = new StringBuilder();
            requeteBanque.AppendLine("SELECT B.BQE_CODE, B.BQE_LIB, B.BQE_ETRANGERE,B.BQE_NUM_VOIE,B.BQE_NAT_VOIE,B.BQE_HAMEAU,B.BQE_CPLT,B.BQE_POSTAL,");
            requeteBanque.AppendLine("B.BQE_BUREAU,B.BQE_DOM,B.BQE_ETAB, B.BQE_GUICHET,B.BQE_CPT,B.BQE_IBAN,B.BQE_SWIFT,B.BQE_REGL ");
            requeteBanque.AppendLine("FROM BANQUE AS B");
            requeteBanque.AppendLine("WHERE B.TIER_CODE = " + SqlEntier(codeTier));
            _wscompta.Selects<BanqueTier>(_wscompta.NomBaseCompta(), "BANQUE", requeteBanque.ToString(), banque);
            return banque;
        }

        /// <summary>
        /// Inserts the tier when its Id is "0" and updates it otherwise, then synchronises it when
        /// _icompte is set.
        /// </summary>
        public void MajTier(BRIDATOEntiteTier tier)
        {
            // Siret must hold at least 14 characters, or Substring throws. Example:
            // "12345678900012" gives SIREN "123456789" and NIC "00012".
            string siret = tier.Siret;
            string siren = siret.Substring(0, 9);
            string nic = siret.Substring(9, 5);
            StringBuilder requeteMAJTier = new StringBuilder();
            if (tier.Id == "0")
            {
                requeteMAJTier.AppendLine("INSERT INTO TIERS");
                requeteMAJTier.AppendLine("(TIER_RS, TIER_PRENOM, TIER_NUM_VOIE, TIER_NAT_VOIE, TIER_HAMEAU,");
                requeteMAJTier.AppendLine("TIER_TEL, TIER_CPLT, TIER_POSTAL, TIER_BUREAU, TIER_FAX, TIER_SIREN, TIER_NIC,");
                requeteMAJTier.AppendLine("TIER_APE, TIER_ADR_EMAIL, TIER_PAYS, TIER_REGL, TIER_TITRE, CPT_CODE");
                // Passes an empty prefix because the INSERT column list uses no alias. The
                // matching value is added further down under the same check, so the columns and
                // values stay the same in number.
                requeteMAJTier.AppendLine(ColonneConditionnelleBAPBAEAutomatique(string.Empty));
                requeteMAJTier.AppendLine(")");
                requeteMAJTier.AppendLine("VALUES (");
                requeteMAJTier.AppendLine("'" + SqlEscape(tier.RaisonSociale) + "',");
                requeteMAJTier.AppendLine("'" + SqlEscape(tier.Prenom) + "',");
                requeteMAJTier.AppendLine("'" + SqlEscape(tier.NumeroVoie) + "',");
                requeteMAJTier.AppendLine("'" + SqlEscape(tier.NatureVoie) + "',");
                requeteMAJTier.AppendLine("'" + SqlEscape(tier.Hameau) + "',");
               
                requeteMAJTier.AppendLine("'" + SqlEscape(tier.Telephone) + "',");                
                requeteMAJTier.AppendLine("'" + SqlEscape(tier.Complement) + "',");
                requeteMAJTier.AppendLine("'" + SqlEscape(tier.Postal) + "',");
                requeteMAJTier.AppendLine("'" + SqlEscape(tier.Bureau) + "',");
                
                requeteMAJTier.AppendLine("'" + SqlEscape(tier.Fax) + "',");
                requeteMAJTier.AppendLine("'" + SqlEscape(siren) + "',");
                requeteMAJTier.AppendLine("'" + SqlEscape(nic) + "',");
                requeteMAJTier.AppendLine("'" + SqlEscape(tier.APE) + "',");
                requeteMAJTier.AppendLine("'" + SqlEscape(tier.Mail) + "',");

                requeteMAJTier.AppendLine("'" + SqlEscape(tier.Pays) + "',");
                requeteMAJTier.AppendLine("'" + SqlEscape(tier.Reglement) + "',");
                requeteMAJTier.AppendLine("'" + SqlEscape(tier.Titre) + "',");                
                requeteMAJTier.AppendLine("'" + SqlEscape(tier.CodeCompte) + "'");
                
                if (ChampTiersBapBaeAutomatiqueExiste())
                {
                    requeteMAJTier.AppendLine(", " + (tier.BapBaeAutomatique ? "1" : "0"));
                }
                
                requeteMAJTier.AppendLine(")");
                
                // The INSERT omits TIER_CODE and BQE_CODE. The created tier is therefore reread by
                // account code, and the method returns so that the UPDATE below does not run.
                _wscompta.Insert(_wscompta.NomBaseCompta(), "TIERS", requeteMAJTier.ToString(), "");
                if (_icompte != null)
                {
                    SynchroApresCreationTiers(tier.CodeCompte);
                }
                return;
            }
            requeteMAJTier.AppendLine("UPDATE TIERS AS T");
            // The UPDATE leaves BQE_CODE untouched, so the default bank changes only through
            // BanqueDefaut.
            requeteMAJTier.AppendLine("SET T.CPT_CODE = '" + SqlEscape(tier.CodeCompte) + "', T.TIER_RS = '" + SqlEscape(tier.RaisonSociale) + "', T.TIER_PRENOM = '" + SqlEscape(tier.Prenom) + "', T.TIER_NUM_VOIE = '" + SqlEscape(tier.NumeroVoie) + "', T.TIER_NAT_VOIE = '" + SqlEscape(tier.NatureVoie) + "', T.TIER_HAMEAU = '" + SqlEscape(tier.Hameau) + "',");
            requeteMAJTier.AppendLine("T.TIER_TEL = '" + SqlEscape(tier.Telephone) + "', T.TIER_CPLT = '" + SqlEscape(tier.Complement) + "', T.TIER_POSTAL = '" + SqlEscape(tier.Postal) + "', T.TIER_BUREAU = '" + SqlEscape(tier.Bureau) + "', T.TIER_FAX = '" + SqlEscape(tier.Fax) + "',");
            requeteMAJTier.AppendLine("T.TIER_SIREN = '" + SqlEscape(siren) + "', T.TIER_NIC = '" + SqlEscape(nic) + "', T.TIER_APE = '" + SqlEscape(tier.APE) + "', T.TIER_ADR_EMAIL = '" + SqlEscape(tier.Mail) + "', T.TIER_PAYS = '" + SqlEscape(tier.Pays) + "', T.TIER_REGL= '" + SqlEscape(tier.Reglement) + "', T.TIER_TITRE = '" + SqlEscape(tier.Titre) + "'");
            if (ChampTiersBapBaeAutomatiqueExiste())
            {
                // Continues the SET list. With the column present this appends ",
                // T.TIER_BAP_BAE_AUTO = 1" or "= 0".
                requeteMAJTier.AppendLine(ColonneConditionnelleBAPBAEAutomatique("T.") + " = " + (tier.BapBaeAutomatique ? "1" : "0"));
            }
            requeteMAJTier.AppendFormat(" WHERE T.TIER_CODE = {0}", SqlEntier(tier.Id));
            _wscompta.Update(_wscompta.NomBaseCompta(), "TIERS", requeteMAJTier.ToString());
            if (_icompte != null)
            {
                // Synchronises by Id because an existing tier's TIER_CODE is known, unlike in the
                // insert branch.
                SynchroTiers(tier.Id);
            }
        }

        /// <summary>
        /// Updates only the row that matches both the tier and the bank code, so a bank code
        /// belonging to another tier changes nothing. The boolean BQE_ETRANGERE is written as 1 or
        /// 0.
        /// </summary>
        public void MajBanque(BanqueTier banque, string codeTier)
        {
            StringBuilder requeteMAJBanque = new StringBuilder();
            requeteMAJBanque.AppendLine("UPDATE BANQUE");
            requeteMAJBanque.AppendLine("SET");
            requeteMAJBanque.AppendLine("BQE_LIB = '" + SqlEscape(banque.BQE_LIB) + "',");
            requeteMAJBanque.AppendLine("BQE_ETRANGERE = " + (banque.BQE_ETRANGERE ? "1" : "0") + ",");
            requeteMAJBanque.AppendLine("BQE_NUM_VOIE = '" + SqlEscape(banque.BQE_NUM_VOIE) + "',");
            requeteMAJBanque.AppendLine("BQE_NAT_VOIE = '" + SqlEscape(banque.BQE_NAT_VOIE) + "',");
            requeteMAJBanque.AppendLine("BQE_HAMEAU = '" + SqlEscape(banque.BQE_HAMEAU) + "',");            
            requeteMAJBanque.AppendLine("BQE_CPLT = '" + SqlEscape(banque.BQE_CPLT) + "',");
            requeteMAJBanque.AppendLine("BQE_POSTAL = '" + SqlEscape(banque.BQE_POSTAL) + "',");
            requeteMAJBanque.AppendLine("BQE_BUREAU = '" + SqlEscape(banque.BQE_BUREAU) + "',");            
            requeteMAJBanque.AppendLine("BQE_DOM = '" + SqlEscape(banque.BQE_DOM) + "',");
            requeteMAJBanque.AppendLine("BQE_ETAB = '" + SqlEscape(banque.BQE_ETAB) + "',");
            requeteMAJBanque.AppendLine("BQE_GUICHET = '" + SqlEscape(banque.BQE_GUICHET) + "',");
            requeteMAJBanque.AppendLine("BQE_CPT = '" + SqlEscape(banque.BQE_CPT) + "',");
            requeteMAJBanque.AppendLine("BQE_IBAN = '" + SqlEscape(banque.BQE_IBAN) + "',");
            requeteMAJBanque.AppendLine("BQE_SWIFT = '" + SqlEscape(banque.BQE_SWIFT) + "',");
            requeteMAJBanque.AppendLine("BQE_REGL = '" + SqlEscape(banque.BQE_REGL) + "'");
            requeteMAJBanque.AppendLine("WHERE TIER_CODE = " + SqlEntier(codeTier) + " AND BQE_CODE = " + SqlEntier(banque.BQE_CODE.ToString()));
            _wscompta.Update(_wscompta.NomBaseCompta(), "BANQUE", requeteMAJBanque.ToString());
            if (_icompte != null)
            {
                // Convert.ToInt32 throws on a non-numeric codeTier. This happens after the UPDATE
                // has already run.
                SynchroBanque(banque.BQE_CODE.ToString(), Convert.ToInt32(codeTier));
            }
        }

        /// <summary>
        /// Inserts a new bank for the tier without a BQE_CODE.
        /// </summary>
        public void CreerBanque(BanqueTier banque, string codeTier)
        {
            StringBuilder requeteCreerBanque = new StringBuilder();
            requeteCreerBanque.AppendLine("INSERT INTO BANQUE (TIER_CODE, BQE_LIB, BQE_ETRANGERE, BQE_NUM_VOIE, BQE_NAT_VOIE, BQE_HAMEAU, BQE_CPLT, BQE_POSTAL, BQE_BUREAU, BQE_DOM, BQE_ETAB, BQE_GUICHET, BQE_CPT, BQE_IBAN, BQE_SWIFT, BQE_REGL)");
            requeteCreerBanque.AppendLine("VALUES (" + SqlEntier(codeTier) + ", '" + SqlEscape(banque.BQE_LIB) + "', " + (banque.BQE_ETRANGERE ? "1" : "0") + ", '" + SqlEscape(banque.BQE_NUM_VOIE) + "', '" + SqlEscape(banque.BQE_NAT_VOIE) + "', '" + SqlEscape(banque.BQE_HAMEAU) + "', '" + SqlEscape(banque.BQE_CPLT) + "', '" + SqlEscape(banque.BQE_POSTAL) + "', '" + SqlEscape(banque.BQE_BUREAU) + "', '" + SqlEscape(banque.BQE_DOM) + "', '" + SqlEscape(banque.BQE_ETAB) + "', '" + SqlEscape(banque.BQE_GUICHET) + "', '" + SqlEscape(banque.BQE_CPT) + "', '" + SqlEscape(banque.BQE_IBAN) + "', '" + SqlEscape(banque.BQE_SWIFT) + "', '" + SqlEscape(banque.BQE_REGL) + "')");
            _wscompta.Insert(_wscompta.NomBaseCompta(), "BANQUE", requeteCreerBanque.ToString(), "");
            if (_icompte != null)
            {
                // The object passed on is the caller's own banque, not a reread row, so its
                // BQE_CODE is whatever the caller set.
                _icompte.SynchroniserBanqueTiersICompte(banque, Convert.ToInt32(codeTier));
            }
        }

        /// <summary>
        /// Accepts only whole strings of one or more ASCII letters, digits, spaces, underscores or
        /// dots. An empty string fails.
        /// </summary>
        private static readonly Regex regexCaracteresAutorises = new Regex(
            "^[A-Za-z0-9 _\\.]+$",
            RegexOptions.Compiled | RegexOptions.CultureInvariant);

        /// <summary>
        /// Character-by-character whitelist that includes a few accented lowercase letters and some
        /// punctuation. Lookups are case-sensitive, so uppercase accented letters are not in the
        /// set.
        /// </summary>
        private static readonly HashSet<char> caracteresAutorisesLigneFec = new HashSet<char>(
        "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789 àâùéèç()êûî?!.,'_-/ %ë+="
        );
        /// <summary>
        /// Account-number roots compared ordinally: the one-digit roots 6 and 7, the two-digit
        /// roots 20 to 27, and the four-digit roots 4886 and 4887.
        /// </summary>
        private static readonly HashSet<string> RacinesHT = new HashSet<string>(StringComparer.Ordinal)
        {
            "6", "7",

            "20", "21", "22", "23", "24", "25", "26", "27",

            "4886", "4887"
        };

        /// <summary>
        /// Eleven single-letter payment-mode codes. The default string comparer is case-sensitive,
        /// so "r" is not valid.
        /// </summary>
        private static readonly HashSet<string> modesReglementValides = new HashSet<string>
        {
            "R",
            "B",
            "C",
            "E",
            "L",
            "O",
            "P",
            "T",
            "V",
            "N",
            "X"
        };
        /// <summary>
        /// Deletes the bank only when it belongs to the given tier. Synchronisation then needs only
        /// the bank code, and a non-numeric bqeCode throws in Convert.ToInt32 after the DELETE.
        /// </summary>
        public void SupprimerBanque(string bqeCode, string codeTier)
        {
            StringBuilder requeteSupprimerBanque = new StringBuilder();
            requeteSupprimerBanque.AppendLine("DELETE FROM BANQUE");
            requeteSupprimerBanque.AppendLine("WHERE TIER_CODE = " + SqlEntier(codeTier) + " AND BQE_CODE = " + SqlEntier(bqeCode));
            _wscompta.Delete(_wscompta.NomBaseCompta(), "TIERS", requeteSupprimerBanque.ToString());
            if (_icompte != null)
            {
                _icompte.SynchroDeleteBanque(Convert.ToInt32(bqeCode));
            }
        }

        /// <summary>
        /// Makes the given bank the tier's default by setting TIERS.BQE_CODE. A non-numeric bqeCode
        /// writes NULL instead. The tier is then reread and synchronised.
        /// </summary>
        public void BanqueDefaut(string bqeCode, string codeTier)
        {
            StringBuilder requeteBanqueDefaut = new StringBuilder();
            requeteBanqueDefaut.AppendLine("UPDATE TIERS AS T");
            requeteBanqueDefaut.AppendLine("SET T.BQE_CODE = " + SqlEntier(bqeCode));
            requeteBanqueDefaut.AppendLine("WHERE T.TIER_CODE = " + SqlEntier(codeTier));
            _wscompta.Update(_wscompta.NomBaseCompta(), "TIERS", requeteBanqueDefaut.ToString());
            if (_icompte != null)
            {
                SynchroTiers(codeTier);
            }
        }

        /// <summary>
        /// A null value becomes an empty string, and single quotes are doubled: "O'Brien" becomes
        /// "O''Brien". Double quotes are left as they are.
        /// </summary>
        private string SqlEscape(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Returns the invariant form of a parsed int, or the literal NULL. NumberStyles.Integer
        /// allows surrounding spaces and a sign, so " 42 " gives "42". Text, null and values beyond
        /// the Int32 range give NULL.
        /// </summary>
        private static string SqlEntier(string value)
        {
            int nombre;
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out nombre)
                ? nombre.ToString(CultureInfo.InvariantCulture)
                : "NULL";
        }

        /// <summary>
        /// Matches when the first character is a digit from 1 to 8 and the second is not a digit.
        /// Example: "6A100" matches and "60100" does not.
        /// </summary>
        private static readonly string controleCompte2emeCaractere = @"^[1-8][^0-9]";
        
        /// <summary>
        /// Holds one outstanding-balance line while it is processed. It keeps the sort date apart
        /// from the displayed date, along with the signed amount in Impact.
        /// </summary>
        private class OperationEncoursIntermediaire
        {
            public DateTime DateTri { get; set; }
            public DateTime DateAffichage { get; set; }
            public string LibelleAffichage { get; set; }
            public int CodeLigne { get; set; }
            public Encours Ligne { get; set; }
            public decimal Impact { get; set; }
        }

        /// <summary>
        /// Same instant as DateTime.FromOADate(0), the OLE Automation base date.
        /// </summary>
        private static readonly DateTime dateMinAccess = new DateTime(1899, 12, 30);
        /// <summary>
        /// Two uppercase letters followed by 6 to 15 uppercase letters or digits, so 8 to 17
        /// characters in all. Lowercase input fails because the pattern does not ignore case.
        /// </summary>
        private static readonly Regex regexIntracom = new Regex(
        @"^[A-Z]{2}[A-Z0-9]{6,15}$",
        RegexOptions.Compiled);
        private static readonly Regex regexEmail = new Regex(
            @"^[^@\s]+@[^@\s]+\.[^@\s]{2,}$",
            RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Static readonly, so this threshold is built once per type and shared by all instances.
        /// </summary>
        private static readonly DateTime DateObligatoireNouveauPlanComptable = new DateTime(2025, 1, 1);
    }
}
