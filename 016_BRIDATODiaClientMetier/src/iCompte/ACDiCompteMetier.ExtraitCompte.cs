/*
 * Exports account statements for the current dossier as PDF or CSV. Three of the methods open a
 * COM-backed helper with the D_Compta connection and the system account, run one lambda on it
 * inside a using block, and return the string it produces. ExporterExtraitCompteCSVParDate instead
 * builds the CSV itself from the shared ContexteD_Compta tables: it reloads them with
 * SelectEnrsParCondition, joins them in memory and writes the file. Every method turns any
 * exception into a BRIDATOException that carries a context prefix and only the original message.
 */
using System;
using System.Linq;
using System.Text;
using BRIDATO.ICompte.Gestion.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier.Extension;
using BRIDATO.SQL;
using BRIDATO.Util;
using BRIDATO.Log;
using ACDSECU;

using System.IO;
using BRIDATO.DiaClient.Metier.iCompte.MetierCom;
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    public partial class ACDiCompteMetier : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {
        /// <summary>
        /// Passes every argument through unchanged to the COM function of the same name and returns
        /// its string result.
        /// </summary>
        public string EditerExtraitComptePDF(string RepertoireCDE, string Destination, string CptCode, DateTime DateDebut, DateTime DateFin, bool Lettrage, bool Report)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.SELECT, "EditerExtraitComptePDF()");
                // A new helper is built for each call, and the using block disposes it even when
                // the call throws.
                using (MetierICompteCOM iCompteMetierCOM = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
                {
                    return iCompteMetierCOM.ExecuterFonctioniCompteCOM(
                        ic => ic.EditerExtraitComptePDF(RepertoireCDE, Destination, CptCode, DateDebut, DateFin, Lettrage, Report)                       
                        );
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message survives; the stack trace and inner exception of the original
                // error are not kept.
                throw new BRIDATOException(string.Format("ExtraitComptePDF: {0}", ex.Message));
            }
        }

        /// <summary>
        /// The caller chooses only the destination and account; the period always runs from
        /// EnregDossier.DebEx0 to the end date that GestionDateFin derives from today, and both
        /// trailing flags are passed as true.
        /// </summary>
        public string ExporterExtraitCompteCSV(string Destination, string CptCode)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.SELECT, "ExporterExtraitCompteCSV()");
                using (MetierICompteCOM iCompteMetierCOM = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
                {
                    return iCompteMetierCOM.ExecuterFonctioniCompteCOM(
                        ic => ic.ExporterExtraitCompteCSV(Destination, CptCode, EnregDossier.DebEx0, GestionDateFin(ChoixDateFin.DateDuJour), true, true)
                        );
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(string.Format("Export Extrait Compte CSV: {0}", ex.Message));
            }
        }
        /// <summary>
        /// Writes a nine-column, semicolon-separated file with a running balance, built from lines
        /// dated between DateDebut and DateFin inclusive, and returns the full path of the file.
        /// </summary>
        public string ExporterExtraitCompteCSVParDate(string Destination, string CptCode, DateTime DateDebut, DateTime DateFin, bool Lettrage, bool ReportAN)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                double Solde = 0;
                double SoldeSigne = 0;
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
                string TempsFiltreEcr = "";
                string TempsFiltreJnl = "";
                string TempsFiltreLet = "";
                string TempsFiltreLigEcr = "";
                string NameCptCode = "";
                bool ExerciceClos = false;

                // An end date before the start of the current exercise switches the whole export
                // to the history tables (HLE_ columns, TableHistoLigneEcriture,
                // TableHistoEcriture).
                if (DateFin < EnregDossier.DebEx0)
                {
                    ExerciceClos = true;
                }

                // In photo mode, entries are narrowed to the iCompte value date, but only for the
                // open exercise; closed-exercise data ignores this filter.
                if (EnregDossier.ICompteModePhoto() && ExerciceClos == false)
                {
                    TempsFiltreEcr = string.Format("ECR_DATE_VALEUR_ICOMPTE = '{0}'", EnregDossier.DateValeurIcompte.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                {
                    TempsFiltreEcr = "";
                }

                if (ReportAN == true)
                {
                    TempsFiltreJnl = "";
                }
                else
                {
                    // With ReportAN false, journals of nature 0 are not loaded, so the inner join
                    // to the journal table drops every line posted in them.
                    TempsFiltreJnl = "JNL_NATURE <> 0";
                }

                if (Lettrage == true)
                {
                    TempsFiltreLet = "";
                }
                else if (ExerciceClos == false)
                {
                    // The leading " AND " lets this fragment be appended straight after the
                    // CPT_CODE condition; only unlettered lines (null or empty letter) are kept.
                    TempsFiltreLet = " AND ((LE_LET IS NULL) or (LE_LET = ''))";
                }
                else
                {
                    TempsFiltreLet = " AND ((HLE_LET IS NULL) or (HLE_LET = ''))";
                }

                BRIDATOLog.Log(BRIDATOEnumLogMetier.SELECT, "ExporterExtraitCompteCSVParDate()");
                // Doubles backslashes and single quotes so the code can sit inside a quoted SQL
                // literal; a null code becomes an empty string here only.
                string CptCodeSql = (CptCode ?? "").Replace("\\", "\\\\").Replace("'", "''");
                if (!string.IsNullOrEmpty(TempsFiltreLet))
                {
                    TempsFiltreLigEcr = string.Format("CPT_CODE = '{0}'" + TempsFiltreLet, CptCodeSql);
                }
                else
                {
                    TempsFiltreLigEcr = string.Format("CPT_CODE = '{0}'", CptCodeSql);
                }

                if (!string.IsNullOrEmpty(TempsFiltreEcr))
                {
                    // The entry table is only narrowed when a filter exists; otherwise the
                    // join uses whatever it already holds. The journal table is reloaded below.
                    ContexteD_Compta.TableEcriture.SelectEnrsParCondition(TempsFiltreEcr, "", "");
                }
                // The journal table is always reloaded, either filtered or with an empty condition
                // that selects all rows, so it never keeps a previous caller's selection.
                if (!string.IsNullOrEmpty(TempsFiltreJnl))
                {
                    ContexteD_Compta.TableJournal.SelectEnrsParCondition(TempsFiltreJnl, "", "");
                }
                else
                {
                    ContexteD_Compta.TableJournal.SelectEnrsParCondition("", "", "");
                }


                // Data lines carry a tenth, trailing semicolon that this header does not have.
                sb.AppendLine("Compte;Libellé;Journal;Date;Pièce;Libellé Ecriture;Débit;Crédit;Solde");
                if (!ExerciceClos)
                {
                    ContexteD_Compta.TableLigneEcriture.SelectEnrsParCondition(TempsFiltreLigEcr, "", "");
                    // Inner joins drop any line whose account, entry or journal is missing from
                    // the loaded tables. The date is built from the entry's year and month plus
                    // the line's day, and sorting by date then entry id keeps the running balance
                    // chronological.
                    var comptebalance = from LigneEcr in ContexteD_Compta.TableLigneEcriture.Entites join Compte in ContexteD_Compta.TableCompte.Entites on LigneEcr.CptCode equals Compte.Id
                                        join Ecr in ContexteD_Compta.TableEcriture.Entites on LigneEcr.EcrCode equals Ecr.Id
                                        join Jnl in ContexteD_Compta.TableJournal.Entites on Ecr.JnlCode equals Jnl.Id
                                        let DateEcr = new DateTime(Ecr.Annee, Ecr.Mois, LigneEcr.Jour)
                                        where (DateEcr >= DateDebut && DateEcr <= DateFin)
                                        orderby DateEcr, Ecr.Id ascending
                                        select new { Compte = LigneEcr.CptCode, LibelleCpt = Compte.Lib, JnlCode = Ecr.JnlCode, DateEcr = DateEcr, PieceEcr = LigneEcr.Piece, EcrLibelle = LigneEcr.Lib, Debit = LigneEcr.DebPiv, Credit = LigneEcr.CrePiv };

                    foreach (var b in comptebalance)
                    {
                        Solde += Math.Round(b.Debit - b.Credit, 2);
                        //Pour les comptes fournisseurs et produits : Solde absolu
                        if (b.Compte[0] == 'F' || b.Compte.Substring(0, 2) == "70")
                        {
                            SoldeSigne = Math.Abs(Solde);
                        }
                        else
                        {
                            SoldeSigne = Solde;
                        }
                        // Fields are written unquoted. The date uses French month names, while the
                        // amounts and balance use the current culture's default formatting.
                        string ligne = b.Compte + ";" + b.LibelleCpt + ";" + b.JnlCode + ";" + b.DateEcr.ToString("dd MMMM yyyy", ci) + ";" + b.PieceEcr + ";" + b.EcrLibelle + ";" + b.Debit + ";" + b.Credit + ";" + SoldeSigne.ToString() + ";";
                        sb.AppendLine(ligne);

                    }
                }
                else
                {
                    // Closed-exercise branch: the same filter applies to history lines, which link
                    // to history entries through HeCode instead of EcrCode.
                    ContexteD_Compta.TableHistoLigneEcriture.SelectEnrsParCondition(TempsFiltreLigEcr, "", "");
                    var comptebalance = from LigneEcr in ContexteD_Compta.TableHistoLigneEcriture.Entites
                                        join Compte in ContexteD_Compta.TableCompte.Entites on LigneEcr.CptCode equals Compte.Id
                                        join Ecr in ContexteD_Compta.TableHistoEcriture.Entites on LigneEcr.HeCode equals Ecr.Id
                                        join Jnl in ContexteD_Compta.TableJournal.Entites on Ecr.JnlCode equals Jnl.Id
                                        let DateEcr = new DateTime(Ecr.Annee, Ecr.Mois, LigneEcr.Jour)
                                        where (DateEcr >= DateDebut && DateEcr <= DateFin)
                                        orderby DateEcr, Ecr.Id ascending
                                        select new { Compte = LigneEcr.CptCode, LibelleCpt = Compte.Lib, JnlCode = Ecr.JnlCode, DateEcr = DateEcr, PieceEcr = LigneEcr.Piece, EcrLibelle = LigneEcr.Lib, Debit = LigneEcr.DebPiv, Credit = LigneEcr.CrePiv };
                    foreach (var b in comptebalance)
                    {
                       // The balance, sign rule and line format are identical to the open-exercise
                       // branch; any change must be made in both.
                       Solde += Math.Round(b.Debit - b.Credit, 2);
                      //Pour les comptes fournisseurs et produits : Solde absolu
                        if (b.Compte[0] == 'F' || b.Compte.Substring(0, 2) == "70")
                        {
                            SoldeSigne = Math.Abs(Solde);
                        }
                        else
                        {
                            SoldeSigne = Solde;
                        }
                        string ligne = b.Compte + ";" + b.LibelleCpt + ";" + b.JnlCode + ";" + b.DateEcr.ToString("dd MMMM yyyy", ci) + ";" + b.PieceEcr + ";" + b.EcrLibelle + ";" + b.Debit + ";" + b.Credit + ";" + SoldeSigne.ToString() + ";";
                        sb.AppendLine(ligne);
                    }
                }
                // CptCode is indexed here, so a null or empty code throws, and the catch turns
                // that into a BRIDATOException. Client and supplier codes share one fixed file
                // name each, while other accounts use their own code.
                if (CptCode[0] == 'C')
                    NameCptCode = "Client";
                else if (CptCode[0] == 'F')
                      NameCptCode = "Fournisseur";
                else
                      NameCptCode = CptCode;
                    // The path is joined with a backslash. WriteAllText replaces any existing
                    // file, and Encoding.UTF8 writes a byte-order mark.
                    string RemoteDest = Destination +"\\"+ "ExtraitCompte"+ NameCptCode+".csv";
                File.WriteAllText(RemoteDest, sb.ToString(), Encoding.UTF8);
                return RemoteDest;
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(string.Format("Export Extrait Compte CSV: {0}", ex.Message));
            }

        }

        /// <summary>
        /// Same fixed period and flags as ExporterExtraitCompteCSV, but the account argument is the
        /// pattern "C%" instead of a single code.
        /// </summary>
        public string ExporterExtraitCompteClientCSV(string Destination)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.SELECT, "ExporterExtraitCompteClientCSV()");
                using (MetierICompteCOM iCompteMetierCOM = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
                {
                    return iCompteMetierCOM.ExecuterFonctioniCompteCOM(
                        ic => ic.ExporterExtraitCompteCSV(Destination, "C%", EnregDossier.DebEx0, GestionDateFin(ChoixDateFin.DateDuJour), true, true)
                        );
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(string.Format("ExporterExtraitCompteClientCSV: {0}", ex.Message));
            }
        }
    }
}
