/*
 * Loads, creates and saves EXERCICE records for one file, identified by ADR_ID, and derives
 * exercise codes from a configurable mask. Every lookup replaces the table's shared
 * enregistrements array, and the finders return its first element or null, so a result must be
 * used before the next query runs. creeExercicefromDateFin chains several lookups, builds a record
 * and hands it to SauvegardeEnregistrement. That method validates the dates, fills in the start
 * date, closed flag, code and current flag, then delegates to the base save. MasK reads the
 * MASQUE_CODEEXO parameter once per instance and checks its layout, and getExoCode formats an end
 * date with it, falling back to the four-digit year.
 */
namespace BRIDATO.DiaClient.Gestion
{
    using System;
    using BRIDATO.DiaClient.Gestion.Attribut;
    using BRIDATO.SQL;
    using BRIDATO.Util;

    [BRIDATOAttributSecuriteDiaClient(BRIDATOSecuriteDiaClient.Adresse, "ADR_ID")]
    internal class BRIDATOTableExercice : BRIDATOTable<BRIDATOEnrExercice>
    {
        /// <summary>
        /// A call with only a connection binds here rather than to the internal overload, since C#
        /// prefers the candidate that needs no default argument. Both paths pass false for archive.
        /// </summary>
        public BRIDATOTableExercice(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        internal BRIDATOTableExercice(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrExercice);
        }

        /// <summary>
        /// Returns the file's exercises ordered by EXO_CODE, only the unclosed ones
        /// (EXO_B_CLOTURE=0) when asked. The array returned is the table's own enregistrements
        /// field, which the next query replaces.
        /// </summary>
        public BRIDATOEnrExercice[] getListeExercices(long piAdrId, bool pbNonClosUniquement = false)
        {
            string sPureRestric = $"ADR_ID={piAdrId.ToString()}";
            if (pbNonClosUniquement)
                sPureRestric += " AND EXO_B_CLOTURE=0";

            SQLSelectEnregistrementsAvecSecurite(sPureRestric, "EXO_CODE");

            return enregistrements;
        }

        /// <summary>
        /// Takes the first row flagged EXO_B_COURANT=1 for the file, in EXO_CODE order, or null
        /// when there is none. SauvegardeEnregistrement and creeExercicefromDateFin both rely on
        /// that null to decide whether a record becomes current.
        /// </summary>
        public BRIDATOEnrExercice getExercicecourant(long piAdrId)
        {
            string restric = $"ADR_ID={piAdrId.ToString()} AND EXO_B_COURANT=1";

            SQLSelectEnregistrementsAvecSecurite(restric, "EXO_CODE");

            return premierEnregistrementExist() ? enregistrements[0] : null;
        }

        /// <summary>
        /// Récupère le code exercice correspondant à la date passée en paramètre
        /// </summary>
        /// <param name="date">date à partir de laquelle le code exercice est calculé</param>
        /// <returns></returns>
        private string getCodeExoFromDate(DateTime date)
        {
            // The cast needs the table's connection to implement IACDConnexionDia, or it throws
            // InvalidCastException. Each new MasK rereads the mask parameter.
            MasK oMasK = new MasK((IACDConnexionDia)this.cnx);
            return oMasK.getExoCode(date);
        }

        private string getCodeExoPrecedent(BRIDATOEnrAdresse dossier, DateTime date)
        {
            // Récupération des dossiers selon la date
            // Résultat des dossiers triés par date de fin d exercice cloturé 
            SQLSelectEnregistrements($"ADR_ID={dossier.idId.ToString()} AND EXO_DATE_FIN < {BRIDATODate.DateTimeVersDateChaine(date, BRIDATODate.Format.AAAAMMJJ)}", "EXO_DATE_FIN Desc", "LIMIT 1");
            return this.premierEnregistrementExist() ? enregistrements[0].sCode : "";
        }

        /// <summary>
        /// Refuses to create anything when an exercise of the file already covers datefin. The
        /// message carries that exercise's code.
        /// </summary>
        public BRIDATOEnrExercice creeExercicefromDateFin(BRIDATOEnrAdresse dossier, DateTime datefin, DateTime? datedebut = null)
        {
            BRIDATOEnrExercice enrExo = getExcerciceSelonDate(dossier.idId, datefin);
            if (enrExo != null)
                throw new BRIDATOException("Un exercice existe déja sur cette periode. Code = " + enrExo.sCode);

            // Without a start, the start is one year back plus one day. For example, an end on 31
            // March gives a start on 1 April of the previous year.
            if (datedebut == null)
                datedebut = datefin.AddDays(1).AddYears(-1);

            BRIDATOEnrExercice enr = new BRIDATOEnrExercice();

            enr.idAdr = dossier.idId;
            MasK oMasK = new MasK((IACDConnexionDia)this.cnx);
            enr.sCode = oMasK.getExoCode(datefin);
            enr.dDateDeb = BRIDATODate.DateTimeVersDateChaine(datedebut.Value, BRIDATODate.Format.AAAAMMJJ);
            enr.dDateFin = BRIDATODate.DateTimeVersDateChaine(datefin, BRIDATODate.Format.AAAAMMJJ);
            // The previous code is searched from the start date, so it names the latest exercise
            // ending before this one begins.
            enr.sCodePrecedent = getCodeExoPrecedent(dossier, datedebut.Value);
            // The new exercise becomes current only when the file has no current exercise yet.
            enr.bCourant = getExercicecourant(dossier.idId) == null;
            // The save reruns every check, so its duplicate-code test can still throw after the
            // overlap test above has passed.
            this.SauvegardeEnregistrement(enr);

            return enr;
        }

        public BRIDATOEnrExercice getExcerciceSelonDate(long piAdrId, DateTime date)
        {
            // Both bounds are inclusive, so an exercise ending on the date itself matches.
            // Comparing quoted AAAAMMJJ strings orders them like the dates because year, month and
            // day have fixed widths, most significant first.
            this.SQLSelectEnregistrements($"ADR_ID={piAdrId.ToString()} and exo_date_fin >=  {this.outilSQL.Quote(BRIDATODate.DateTimeVersDateChaine(date, BRIDATODate.Format.AAAAMMJJ))} and exo_date_deb <= {this.outilSQL.Quote(BRIDATODate.DateTimeVersDateChaine(date, BRIDATODate.Format.AAAAMMJJ))}");

            return this.premierEnregistrementExist() ? enregistrements[0] : null;
        }

        public BRIDATOEnrExercice getExcercice(long piAdrId, string ExoCode)
        {
            // The code is upper-cased before the comparison, and a null ExoCode throws
            // NullReferenceException at ToUpper.
            this.SQLSelectEnregistrements($"ADR_ID={piAdrId.ToString()} and EXO_CODE =  {this.outilSQL.Quote(ExoCode.ToUpper())}");

            return this.premierEnregistrementExist() ? enregistrements[0] : null;
        }


        /// <summary>
        /// Checks run in this order, and each failure throws BRIDATOException: file present, end
        /// date valid, start date valid and not after the end, closure date valid. The closed flag,
        /// a missing code and the current flag are then derived before the base save.
        /// </summary>
        public override BRIDATOEnrExercice SauvegardeEnregistrement(BRIDATOEnrExercice enregistrement)
        {
            // An idAdr of 0 fails without querying; otherwise getDossier must return the file.
            if (enregistrement.idAdr == 0 || new BRIDATOTableAdresse(this.cnx).getDossier(enregistrement.idAdr, true) == null)
                throw new BRIDATOException("Dossier inexistant ou inaccessible!");
       
            if (string.IsNullOrWhiteSpace(enregistrement.dDateFin) || (!BRIDATODate.DateValide(enregistrement.dDateFin, BRIDATODate.Format.AAAAMMJJ)))
                throw new BRIDATOException($"La date de fin est invalide. ({enregistrement.dDateFin})");

            // The conversion runs only after the validation above, so it always receives a valid
            // AAAAMMJJ string.
            var datefin = BRIDATODate.DateChaineVersDateTime(enregistrement.dDateFin, BRIDATODate.Format.AAAAMMJJ);

            if (string.IsNullOrWhiteSpace(enregistrement.dDateDeb))
                enregistrement.dDateDeb = BRIDATODate.DateTimeVersDateChaine(datefin.AddDays(1).AddYears(-1), BRIDATODate.Format.AAAAMMJJ);
            else
            {
                if (!BRIDATODate.DateValide(enregistrement.dDateDeb, BRIDATODate.Format.AAAAMMJJ))
                    throw new BRIDATOException($"La date de début est invalide. ({enregistrement.dDateDeb})");

                // Equal start and end dates pass; only a start after the end is rejected.
                if (BRIDATODate.DateChaineVersDateTime(enregistrement.dDateDeb, BRIDATODate.Format.AAAAMMJJ) > datefin)
                    throw new BRIDATOException("La date de fin ne peut pas être inférieure à la date de début");
            }

            if (!string.IsNullOrWhiteSpace(enregistrement.dDateCloture) && !(BRIDATODate.DateValide(enregistrement.dDateCloture, BRIDATODate.Format.AAAAMMJJ)))
                throw new BRIDATOException($"La date de clôture est invalide. ({enregistrement.dDateCloture})");

            // The closed flag always follows the closure date, whatever value the caller set on
            // it.
            enregistrement.bCloture = !(string.IsNullOrWhiteSpace(enregistrement.dDateCloture));

            // A blank code is generated from the end date through the mask before the duplicate
            // test, so generated codes are checked too.
            if (string.IsNullOrWhiteSpace(enregistrement.sCode))
            {
                MasK oMasK = new MasK((IACDConnexionDia)this.cnx);
                enregistrement.sCode = oMasK.getExoCode(datefin);
            }

            // The duplicate test runs for records not loaded from the database, or whose code is
            // reported as changed. Testing a loaded, unchanged record would find its own row and
            // throw.
            if (!enregistrement.gestionEnr.bFromBDD || enregistrement.isPropertyModifiee("sCode"))
            {
                if (getExcercice(enregistrement.idAdr, enregistrement.sCode) != null)
                    throw new BRIDATOException("Le code exercice " + enregistrement.sCode + " est existant pour le dossier");
            }

            if (enregistrement.bCourant)
            {
                // The reset runs as its own statement before the base save and covers every row of
                // the file, including this record's stored copy. The record keeps its flag for the
                // base save that follows.
                using (ACDSQL sql = new ACDSQL(cnx))
                    sql.ExecClose($"UPDATE EXERCICE SET EXO_B_COURANT = 0 WHERE ADR_ID={enregistrement.idAdr.ToString()}");
            }
            else
            {
                //on vérifie qu'il existe au moins un enregistrement courant pour le dossier
                //sinon on rend courant l'enregistrement en cours
                var exoCourant = this.getExercicecourant(enregistrement.idAdr);
                // For example, the first exercise saved for a file finds no current one and
                // becomes current even if bCourant was false.
                enregistrement.bCourant = exoCourant == null;
            }


            return base.SauvegardeEnregistrement(enregistrement);
        }

        public override BRIDATOEnrExercice[] SauvegardeEnregistrements(BRIDATOEnrExercice[] enregistrements)
        {
            // The loop walks the parameter, which shadows the enregistrements field, so the
            // lookups inside each save that replace the field do not disturb the iteration. A
            // failure stops the loop, and the records before it have already reached the base
            // save.
            foreach (var enreg in enregistrements)
                this.SauvegardeEnregistrement(enreg);
            // Once every record has passed the per-record save, the same array goes to the base
            // bulk save.
            return base.SauvegardeEnregistrements(enregistrements);
        }

        #region classe interne
        /// <summary>
        /// Positions are 1-based, with 0 meaning the token is absent. The fields keep what the
        /// constructor found, so getExoCode can choose a layout from the accepted mask's length and
        /// these positions alone.
        /// </summary>
        public class MasK
        {
            private bool AAAA;
            private int positionAAAA;
            private int positionMM;
            private int positionJJ;
            private string _MSK_AAAA = "AAAA";
            private string _MSK_AA = "AA";
            private string _MSK_MM = "MM";
            private string _MSK_JJ = "JJ";
            /// <summary>
            /// Holds the accepted mask. It stays empty when the parameter is blank or the layout is
            /// rejected, and getExoCode then returns the four-digit year.
            /// </summary>
            private string sMask = "";
            private string separator = "";

            /// <summary>
            /// Initialise les setting pour calcul du code exercice
            /// </summary>
            public MasK(IACDConnexionDia cnxDia)
            {
                // This local mask shadows the field, and the field receives it only after the
                // layout checks below.
                string sMask = cnxDia.parametres.getParam("MASQUE", "MASQUE_CODEEXO").ToUpper();
                if (!string.IsNullOrWhiteSpace(sMask))
                {
                    // AAAA is searched first, so the AA search only runs when no four-letter year
                    // is present. Without either token the constructor returns early, leaving the
                    // mask and the separator empty.
                    positionAAAA = sMask.IndexOf(this._MSK_AAAA) + 1;

                    if (positionAAAA == 0) positionAAAA = sMask.IndexOf(this._MSK_AA) + 1;
                    if (positionAAAA == 0) return;
                    positionMM = sMask.IndexOf(this._MSK_MM) + 1;
                    positionJJ = sMask.IndexOf(this._MSK_JJ) + 1;
                    AAAA = true;
                    var bReturn = true;
                    // Each length has its own layout test. A false bReturn blanks the accepted
                    // mask further down.
                    switch (sMask.Length)
                    {
                        case 2: AAAA = false; break;
                        // Six characters hold the year plus one two-letter field. For AAAAMM the
                        // MM search restarts at index 4, after the year, and finds MM at position
                        // 5. A mask not starting with the year must start with MM or JJ.
                        case 6:
                            if (positionAAAA == 1)
                            {
                                if (positionMM > 0)
                                {
                                    positionMM = sMask.IndexOf(this._MSK_MM, positionAAAA - 1 + this._MSK_AAAA.Length) + 1;
                                    bReturn = (positionMM > 0);
                                    break;
                                }
                                positionJJ = sMask.IndexOf(this._MSK_JJ, positionAAAA - 1 + this._MSK_AAAA.Length) + 1;
                                bReturn = (positionJJ > 0);
                                break;
                            }
                            if (positionMM == 1)
                            {
                                bReturn = (sMask.Substring(0, this._MSK_MM.Length) == this._MSK_MM);
                                break;
                            }
                            bReturn = (sMask.Substring(0, this._MSK_JJ.Length) == this._MSK_JJ);
                            break;
                        // Seven characters leave room for a one-character separator, so the search
                        // starts one index further: AAAA-MM finds MM at position 6.
                        case 7:
                            if (positionAAAA == 1)
                            {
                                if (positionMM > 0)
                                {
                                    positionMM = sMask.IndexOf(this._MSK_MM, positionAAAA + this._MSK_AAAA.Length) + 1;
                                    bReturn = (positionMM > 0);
                                    break;
                                }
                                positionJJ = sMask.IndexOf(this._MSK_JJ, positionAAAA + this._MSK_AAAA.Length) + 1;
                                bReturn = (positionJJ > 0);
                                break;
                            }
                            if (positionMM == 1)
                            {
                                bReturn = (sMask.Substring(0, this._MSK_MM.Length) == this._MSK_MM);
                                break;
                            }
                            bReturn = (sMask.Substring(0, this._MSK_JJ.Length) == this._MSK_JJ);
                            break;
                        // Eight characters hold year, month and day with no separator, and the
                        // three positions must add up to a fixed total for each year position.
                        // AAAAMMJJ gives 1+5+7=13, MMAAAAJJ gives 3+1+7=11 and MMJJAAAA gives
                        // 5+1+3=9.
                        case 8:
                            if (positionAAAA == 1)
                            {
                                positionMM = sMask.IndexOf(this._MSK_MM) + 1;
                                positionJJ = sMask.IndexOf(this._MSK_JJ, positionAAAA + this._MSK_JJ.Length) + 1;
                                bReturn = positionAAAA + positionMM + positionJJ == 13;
                            }
                            if (positionAAAA == 3)
                            {
                                positionMM = sMask.IndexOf(this._MSK_MM) + 1;
                                positionJJ = sMask.IndexOf(this._MSK_JJ) + 1;
                                bReturn = positionAAAA + positionMM + positionJJ == 11;
                            }
                            if (positionAAAA == 5)
                            {
                                positionMM = sMask.IndexOf(this._MSK_MM) + 1;
                                positionJJ = sMask.IndexOf(this._MSK_JJ) + 1;
                                bReturn = positionAAAA + positionMM + positionJJ == 9;
                            }
                            break;
                        // Ten characters are the same layouts with two separators. AAAA-MM-JJ
                        // gives 1+6+9=16, MM-AAAA-JJ gives 4+1+9=14 and MM-JJ-AAAA gives 7+1+4=12.
                        case 10:
                            if (positionAAAA == 1)
                            {
                                positionMM = sMask.IndexOf(this._MSK_MM) + 1;
                                positionJJ = sMask.IndexOf(this._MSK_JJ) + 1;
                                bReturn = positionAAAA + positionMM + positionJJ == 16;
                            }
                            if (positionAAAA == 4)
                            {
                                positionMM = sMask.IndexOf(this._MSK_MM) + 1;
                                positionJJ = sMask.IndexOf(this._MSK_JJ) + 1;
                                bReturn = positionAAAA + positionMM + positionJJ == 14;
                            }
                            if (positionAAAA == 7)
                            {
                                positionMM = sMask.IndexOf(this._MSK_MM) + 1;
                                positionJJ = sMask.IndexOf(this._MSK_JJ) + 1;
                                bReturn = positionAAAA + positionMM + positionJJ == 12;
                            }
                            break;
                        // Any four-character mask containing AA is accepted as it is, and
                        // getExoCode writes the four-digit year for it.
                        case 4:
                            break;
                        // Any other length is rejected.
                        default: bReturn = false; break;
                    }
                    this.sMask = sMask;
                    if (!bReturn) this.sMask = "";
                    // The separator is the text between the first token and the next one. For
                    // AAAA-MM-JJ, MM is at position 6, so the substring from index 4 of length
                    // 6-4-1=1 is "-". For eight-character masks this span is empty.
                    if (this.sMask.Length >= 7)
                    {
                        int positionAA;
                        positionAA = sMask.IndexOf(this._MSK_AA) + 1;
                        positionMM = sMask.IndexOf(this._MSK_MM) + 1;
                        positionJJ = sMask.IndexOf(this._MSK_JJ) + 1;
                        if (positionAA == 1)
                        {
                            if ((positionMM < positionJJ))
                            {
                                if (positionMM == 0) { this.separator = sMask.Substring(this._MSK_AAAA.Length, positionJJ - this._MSK_AAAA.Length - 1); }
                                else { this.separator = sMask.Substring(this._MSK_AAAA.Length, positionMM - this._MSK_AAAA.Length - 1); }
                            }
                            else
                            {
                                if (positionJJ == 0) { this.separator = sMask.Substring(this._MSK_AAAA.Length, positionMM - this._MSK_AAAA.Length - 1); }
                                else { this.separator = sMask.Substring(this._MSK_AAAA.Length, positionJJ - this._MSK_AAAA.Length - 1); }
                            }
                        }
                        else
                        {
                            // A mask starting with MM takes the text after it, up to JJ when JJ
                            // comes before the year, or else up to the year. Otherwise the mask
                            // starts with JJ and reads up to MM or the year the same way.
                            if (positionMM == 1)
                            {
                                if (positionJJ < positionAA && positionJJ > 0)
                                {
                                    this.separator = sMask.Substring(this._MSK_MM.Length, positionJJ - this._MSK_MM.Length - 1);
                                }
                                else { this.separator = sMask.Substring(this._MSK_MM.Length, positionAA - this._MSK_MM.Length - 1); }
                            }
                            else
                            {

                                if (positionMM < positionAA && positionMM > 0) { this.separator = sMask.Substring(this._MSK_JJ.Length, positionMM - this._MSK_JJ.Length - 1); }
                                else { this.separator = sMask.Substring(this._MSK_JJ.Length, positionAA - this._MSK_JJ.Length - 1); }

                            }
                        }
                    }
                }
                // A blank parameter, or a blank separator on any mask whose accepted length is not
                // six, falls back to "/". For example, AAAA MM with a space yields the year, "/",
                // then the month. The early return above skips this line.
                if (string.IsNullOrWhiteSpace(sMask) || (string.IsNullOrWhiteSpace(separator) & this.sMask.Length != 6))
                    this.separator = "/";

            }
            /// <summary>
            /// Calcul le code exercice selon les settings
            /// </summary>
            public string getExoCode(DateTime DateFin)
            {
                string result = "";
                // The layout is chosen from the accepted mask's length and the positions saved by
                // the constructor.
                int length = this.sMask.Length;
                switch (length)
                {
                    case 2:
                        {
                            /* Case AA */
                            result = DateFin.Year.ToString().Substring(2, 2);
                            break;
                        }
                    case 4:
                        {
                            /* Case AAAA */
                            result = DateFin.Year.ToString();
                            break;
                        }
                    // Six-character masks give the four-digit year and a two-digit month or day
                    // with no separator. With AAAAMM, an end in March gives the year followed by
                    // 03.
                    case 6:
                        {
                            /* Case AAMM/AAJJ/MMAA/JJAA */
                            if (this.positionAAAA == 1)
                            {
                                // D2 pads the month and the day to two digits, so the 5th becomes
                                // 05.
                                if (this.positionMM > 0) { result = DateFin.Year.ToString() + DateFin.Month.ToString("D2"); }
                                else { result = DateFin.Year.ToString() + DateFin.Day.ToString("D2"); }
                            }
                            else
                            {
                                if (this.positionMM == 1) { result = DateFin.Month.ToString("D2") + DateFin.Year.ToString(); }
                                else { result = DateFin.Day.ToString("D2") + DateFin.Year.ToString(); }
                            }
                            break;
                        }
                    case 7:
                        {
                            /* Case AA-MM/AA-JJ/AA/MM/AA/JJ/MM-AA/JJ-AA */
                            if (this.positionAAAA == 1)
                            {
                                if (this.positionMM > 0) { result = DateFin.Year.ToString() + separator + DateFin.Month.ToString("D2"); }
                                else { result = DateFin.Year.ToString() + this.separator + DateFin.Day.ToString("D2"); }
                            }
                            else
                            {
                                if (this.positionMM == 1) { result = DateFin.Month.ToString("D2") + this.separator + DateFin.Year.ToString(); }
                                else { result = DateFin.Day.ToString("D2") + this.separator + DateFin.Year.ToString(); }
                            }
                            break;
                        }
                    // positionMM tells the two year-first orders apart: AAAAMMJJ has MM at 5 and
                    // AAAAJJMM has it at 7.
                    case 8:
                        {

                            /* Case AAMMJJ/AAJJMM/MMJJAA/JJMMAA */
                            if (this.positionAAAA == 1)
                            {
                                if (this.positionMM == 5) { result = DateFin.Year.ToString() + DateFin.Month.ToString("D2") + DateFin.Day.ToString("D2"); }
                                else { result = DateFin.Year.ToString() + DateFin.Day.ToString("D2") + DateFin.Month.ToString("D2"); }
                            }
                            if (this.positionAAAA == 3)
                            {
                                if (this.positionMM == 1) { result = DateFin.Month.ToString("D2") + DateFin.Year.ToString() + DateFin.Day.ToString("D2"); }
                                else { result = DateFin.Day.ToString("D2") + DateFin.Year.ToString() + DateFin.Month.ToString("D2"); }
                            }
                            if (this.positionAAAA == 5)
                            {
                                if (this.positionMM == 1) { result = DateFin.Month.ToString("D2") + DateFin.Day.ToString("D2") + DateFin.Year.ToString(); }
                                else { result = DateFin.Day.ToString("D2") + DateFin.Month.ToString("D2") + DateFin.Year.ToString(); }
                            }
                            break;
                        }
                    // With the year first, MM at position 6 means AAAA-MM-JJ. A year at position 4
                    // or 7 sits in the middle or at the end.
                    case 10:
                        {
                            /* Case AA-MM-JJ/AA-JJ-MM/MM-JJ-AA/JJ-MM-AA */
                            if (this.positionAAAA == 1)
                            {
                                if (this.positionMM == 6) { result = DateFin.Year.ToString() + separator + DateFin.Month.ToString("D2") + this.separator + DateFin.Day.ToString("D2"); }
                                else { result = DateFin.Year.ToString() + this.separator + DateFin.Day.ToString("D2") + this.separator + DateFin.Month.ToString("D2"); }
                            }
                            if (this.positionAAAA == 4)
                            {
                                if (this.positionMM == 1) { result = DateFin.Month.ToString("D2") + this.separator + DateFin.Year.ToString() + this.separator + DateFin.Day.ToString("D2"); }
                                else { result = DateFin.Day.ToString("D2") + this.separator + DateFin.Year.ToString() + this.separator + DateFin.Month.ToString("D2"); }
                            }
                            if (this.positionAAAA == 7)
                            {
                                if (this.positionMM == 1) { result = DateFin.Month.ToString("D2") + this.separator + DateFin.Day.ToString("D2") + this.separator + DateFin.Year.ToString(); }
                                else { result = DateFin.Day.ToString("D2") + this.separator + DateFin.Month.ToString("D2") + this.separator + DateFin.Year.ToString(); }
                            }
                            break;
                        }
                }
                // An empty mask, or a position combination with no branch, leaves result empty, so
                // the code falls back to the four-digit year.
                if (string.IsNullOrWhiteSpace(result)) result = DateFin.Year.ToString();
                return result;
            }
        }
        #endregion
    }
}
