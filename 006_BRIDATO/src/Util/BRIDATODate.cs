/*
 * Converts between DateTime values and the digit strings described by the Format enum, and also
 * handles Unix timestamps and day counts from 1800-01-01. Parsing goes through
 * DateChaineVersDateTime. Its shorter or reordered formats rebuild a canonical string and call it
 * again with AAAAMMJJ, AAMMJJ or AAAAMMJJHHMMSS. Formatting goes through DateTimeVersDateChaine,
 * which cuts pieces out of one compact digit string. DateValide checks a string by running the
 * parser and turning any exception into false. The class holds no state, so its methods can be
 * called in any order.
 */
using System;
using System.Linq;

namespace BRIDATO.Util
{
    public static class BRIDATODate
    {
        /// <summary>Longueur d'une date AAAAMMJJ.</summary>
        public const int c_iMaxLenAAAAMMJJ = 8;

        /// <summary>
        /// Formats possibles
        /// </summary>
        public enum Format
        {
            /// <summary>AAAA</summary>
            AAAA,
            /// <summary>AAAAMM</summary> 
            AAAAMM,
            /// <summary>AAAAMMJJ</summary> 
            AAAAMMJJ,
            /// <summary>AAMMJJ</summary> 
            AAMMJJ,
            /// <summary>AAAAMMJJHH</summary> 
            AAAAMMJJHH,
            /// <summary>AAAAMMJJHHMM</summary> 
            AAAAMMJJHHMM,
            /// <summary>AAAAMMJJHHMMSS</summary> 
            AAAAMMJJHHMMSS,
            /// <summary>HHMM</summary> 
            HHMM,
            /// <summary>HHMMSS</summary> 
            HHMMSS,
            /// <summary>Format Time Stamp : YYYY-MM-DD HH:MM:SS</summary> 
            TIME_STAMP,
            /// <summary>JJ/MM/AAAA</summary> 
            JJMMAAAA,
            /// <summary>JJ/MM/AA</summary> 
            JJMMAA,
            /// <summary>MM/AAAA</summary>
            MMAAAA,
            /// <summary>ISO 8601</summary>
            ISO,
            /// <summary>AAMM</summary>
            AAMM,
            /// <summary>JJMMAAAAHHMM ou JJMMAAAAHHMMSS, séparateurs ignorés</summary>
            JJMMAAAAHHMMSS,
            /// <summary>AAAAMMJJHHMMSSmmm (millisecondes)</summary>
            AAAAMMJJHHMMSSmmm,

            // Autres noms employés par les appelants, chacun selon son sens
            yyyyMMdd = AAAAMMJJ, YYYYMMDD = AAAAMMJJ, aaaammjj = AAAAMMJJ, aaaaMMjj = AAAAMMJJ, FormatYYYYMMDD = AAAAMMJJ,
            /// <summary>
            /// Every alias has the same numeric value as its target, so the switches below treat it
            /// exactly like the target. For example, SQL or Standard parses and writes eight digits
            /// as AAAAMMJJ does, and dateFr behaves as JJMMAAAA.
            /// </summary>
            DATE_YYYYMMDD = AAAAMMJJ, DATE8 = AAAAMMJJ, Date = AAAAMMJJ, Standard = AAAAMMJJ, dateRepere = AAAAMMJJ,
            SSAAMMJJ = AAAAMMJJ, ssAAMMJJ = AAAAMMJJ, SQL = AAAAMMJJ, PourSQL = AAAAMMJJ, DateSQL = AAAAMMJJ,
            SQLDATE = AAAAMMJJ, DATE_SQL = AAAAMMJJ, DateISO = AAAAMMJJ, ISO8601 = AAAAMMJJ, BRIDATODateAMJ = AAAAMMJJ,
            DateUS = AAAAMMJJ, Rapide = AAAAMMJJ, NUMBER_SHORT = AAAAMMJJ, FormatSortie2 = AAAAMMJJ,
            dateFr = JJMMAAAA, Fran = JJMMAAAA, Jma = JJMMAAAA, DD_MM_YYYY = JJMMAAAA, JJMMSAAAA = JJMMAAAA,
            ddMMyyyy = JJMMAAAA, JJMMAAAA_COMPACT = JJMMAAAA, DATETIMELISIBLE = JJMMAAAA,
            ddMMyy = JJMMAA, DDMMSMMAA = JJMMAA,
            // BRIDATOEnrDocument checks its dates (all written AAAAMMJJ) with DDMMYY.
            DDMMYY = AAAAMMJJ,
            aaaaMM = AAAAMM, YYYYMM = AAAAMM, BRIDATO_ANNEEMOIS = AAAAMM, ECHEANCE = AAAAMM,
            YYYYMMDDHHMM = AAAAMMJJHHMM, yyyyMMdd_HHmm = AAAAMMJJHHMM, dhm = AAAAMMJJHHMM, DateHeure = AAAAMMJJHHMM,
            yyyyMMddHHmmss = AAAAMMJJHHMMSS, YYYYMMDDHHMMSS = AAAAMMJJHHMMSS, BRIDATO_DATEHEURESECMIN = AAAAMMJJHHMMSS,
            BRIDATOTimeStampAMJ = AAAAMMJJHHMMSS, IDSYSTEMINTERNAL = AAAAMMJJHHMMSS, SqlServer = AAAAMMJJHHMMSS,
            /// <summary>
            /// JJMMAAAAHHMM shares its value with JJMMAAAAHHMMSS, whose parser pads missing seconds
            /// with zeros, so both names accept 12 or 14 digits.
            /// </summary>
            JJMMAAAAHHMM = JJMMAAAAHHMMSS, DD_MM_YYYY_HH_MM_SS = JJMMAAAAHHMMSS,
            yyyyMMddHHmmssfff = AAAAMMJJHHMMSSmmm,
            AAAAMMJJ_SEPAR_TIME = TIME_STAMP,
            /// <summary>
            /// Heure goes through the HHMM parsing case, so the time lands on 1970-01-01.
            /// </summary>
            Heure = HHMM
        }

        /// <summary>
        /// Retourne une date à partir de son expression chaîne
        /// </summary>
        /// <param name="sDate">La chaine à convertir</param>
        /// <param name="format">Le format de sortie</param>
        /// <returns>La date</returns>
        public static DateTime? DateChaineVersDateTimeNullable(string sDate, Format format = Format.AAAAMMJJ)
        {
            // Only null and empty give null; any other text, whitespace included, goes to the
            // parser and can throw.
            if (string.IsNullOrEmpty(sDate)) return null;
            return DateChaineVersDateTime(sDate, format);
        }

        public static DateTime UnixTimeStampToDateTime(double unixTimeStamp)
        {
            // The epoch has DateTimeKind.Unspecified, which ToLocalTime treats as UTC. For
            // example, 86400 gives 1970-01-02 00:00 UTC, which is then shifted to the machine's
            // local time zone.
            var dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            dtDateTime = dtDateTime.AddSeconds(unixTimeStamp).ToLocalTime();
            return dtDateTime;
        }

        /// <summary>
        /// Retourne une date à partir de son expression chaîne
        /// </summary>
        /// <param name="sDate">La chaine à convertir</param>
        /// <param name="format">Le format de sortie</param>
        /// <returns>La date</returns>
        public static DateTime DateChaineVersDateTime(this string sDate, Format format = Format.AAAAMMJJ)
        {
            DateTime date;

            switch (format)
            {
                case Format.HHMM:
                    // Puts the time on 1970-01-01 with zero seconds: "1430" becomes
                    // "19700101143000", which is 14:30:00.
                    date = DateChaineVersDateTime("19700101" + sDate + "00", Format.AAAAMMJJHHMMSS);
                    break;

                case Format.AAAA:
                    // "1999" becomes "19990101", and the AAAAMMJJ case then validates it as
                    // January 1st.
                    sDate += "0101";
                    return DateChaineVersDateTime(sDate, Format.AAAAMMJJ);

                case Format.AAMM:
                    // Adds day 01 and reads the year through AAMMJJ, so the century is always
                    // 2000: "9903" gives 2099-03-01.
                    return DateChaineVersDateTime(sDate + "01", Format.AAMMJJ);

                case Format.JJMMAAAAHHMMSS:
                    {
                        // Keeps only the digits, so any separators are allowed, then pads with
                        // zeros to 14 digits to fill missing seconds. "31/12/1999 23:59" gives
                        // "31121999235900", which is reordered to "19991231235900". Fewer than
                        // eight digits leave a zero year, month or day, and the result is a
                        // BRIDATOException.
                        string s = new string(sDate.Where(char.IsDigit).ToArray()).PadRight(14, '0');
                        date = DateChaineVersDateTime(s.Substring(4, 4) + s.Substring(2, 2) + s.Substring(0, 2) + s.Substring(8, 6), Format.AAAAMMJJHHMMSS);
                    }
                    break;

                case Format.AAAAMM:
                    // Adds day 01, so "199912" becomes 1999-12-01.
                    sDate += "01";
                    return DateChaineVersDateTime(sDate, Format.AAAAMMJJ);

                case Format.AAAAMMJJ:
                    try
                    {
                        // Reads fixed positions and ignores anything after the eighth character. A
                        // string that is too short makes Substring throw
                        // ArgumentOutOfRangeException, and so does an impossible date such as
                        // month 13; both are wrapped below. Non-numeric text raises a
                        // FormatException from Convert, which is not caught here.
                        int iAnnee = Convert.ToInt32(sDate.Substring(0, 4));
                        int iMois = Convert.ToInt32(sDate.Substring(4, 2));
                        int iJour = Convert.ToInt32(sDate.Substring(6, 2));
                        date = new DateTime(iAnnee, iMois, iJour);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        throw new BRIDATOException("Format de date AAAAMMJJ incorrect (" + sDate + ")");
                    }
                    break;

                case Format.AAMMJJ:
                    try
                    {
                        // Two-digit years always fall in 2000–2099: "990301" gives 2099-03-01.
                        int iAnnee = 2000 + Convert.ToInt32(sDate.Substring(0, 2));
                        int iMois = Convert.ToInt32(sDate.Substring(2, 2));
                        int iJour = Convert.ToInt32(sDate.Substring(4, 2));
                        date = new DateTime(iAnnee, iMois, iJour);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        throw new BRIDATOException("Format de date AAAAMMJJ incorrect (" + sDate + ")");
                    }
                    break;

                case Format.AAAAMMJJHH:
                    try
                    {
                        // Uses the same fixed positions as AAAAMMJJ, with the hour at positions
                        // 8–9; minutes and seconds are zero.
                        int iAnnee = Convert.ToInt32(sDate.Substring(0, 4));
                        int iMois = Convert.ToInt32(sDate.Substring(4, 2));
                        int iJour = Convert.ToInt32(sDate.Substring(6, 2));
                        int iHeure = Convert.ToInt32(sDate.Substring(8, 2));
                        date = new DateTime(iAnnee, iMois, iJour, iHeure, 0, 0);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        throw new BRIDATOException("Format de date AAAAMMJJHH incorrect (" + sDate + ")");
                    }
                    break;

                case Format.AAAAMMJJHHMM:
                    try
                    {
                        int iAnnee = Convert.ToInt32(sDate.Substring(0, 4));
                        int iMois = Convert.ToInt32(sDate.Substring(4, 2));
                        int iJour = Convert.ToInt32(sDate.Substring(6, 2));
                        int iHeure = Convert.ToInt32(sDate.Substring(8, 2));
                        int iMinute = Convert.ToInt32(sDate.Substring(10, 2));
                        date = new DateTime(iAnnee, iMois, iJour, iHeure, iMinute, 0);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        throw new BRIDATOException("Format de date AAAAMMJJHHMM incorrect (" + sDate + ")");
                    }
                    break;

                case Format.AAAAMMJJHHMMSS:
                    try
                    {
                        // Seconds sit at positions 12–13, so "19991231235958" gives 23:59:58; any
                        // characters after the fourteenth are ignored.
                        int iAnnee = Convert.ToInt32(sDate.Substring(0, 4));
                        int iMois = Convert.ToInt32(sDate.Substring(4, 2));
                        int iJour = Convert.ToInt32(sDate.Substring(6, 2));
                        int iHeure = Convert.ToInt32(sDate.Substring(8, 2));
                        int iMinute = Convert.ToInt32(sDate.Substring(10, 2));
                        int iSeconde = Convert.ToInt32(sDate.Substring(12, 2));
                        date = new DateTime(iAnnee, iMois, iJour, iHeure, iMinute, iSeconde);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        throw new BRIDATOException("Format de date AAAAMMJJHHMMSS incorrect (" + sDate + ")");
                    }
                    break;

                case Format.JJMMAAAA:
                    {
                        // Only slashes are removed, which turns "31/12/1999" into eight digits.
                        // This case has no try/catch, so a short string or an impossible date
                        // reaches the caller as ArgumentOutOfRangeException, not BRIDATOException.
                        sDate = sDate.Replace("/", "");
                        int iAnnee = Convert.ToInt32(sDate.Substring(4, 4));
                        int iMois = Convert.ToInt32(sDate.Substring(2, 2));
                        int iJour = Convert.ToInt32(sDate.Substring(0, 2));
                        date = new DateTime(iAnnee, iMois, iJour, 0, 0, 0);
                    }
                    break;

                case Format.JJMMAA:
                    {
                        // Expects six digits in a row with no separators, and the century is fixed
                        // to 20, so "311299" gives 2099-12-31. As with JJMMAAAA, errors are not
                        // wrapped.
                        int iAnnee = Convert.ToInt32("20" + sDate.Substring(4, 2));
                        int iMois = Convert.ToInt32(sDate.Substring(2, 2));
                        int iJour = Convert.ToInt32(sDate.Substring(0, 2));
                        date = new DateTime(iAnnee, iMois, iJour, 0, 0, 0);
                    }
                    break;

                case Format.MMAAAA:
                    {
                        // Month comes first, then the year, and the day is fixed to 1: "121999"
                        // gives 1999-12-01.
                        int iAnnee = Convert.ToInt32(sDate.Substring(2, 4));
                        int iMois = Convert.ToInt32(sDate.Substring(0, 2));
                        date = new DateTime(iAnnee, iMois, 1, 0, 0, 0);
                    }
                    break;

                // HHMMSS, TIME_STAMP, ISO and AAAAMMJJHHMMSSmmm, along with their aliases, have no
                // parsing case and end here.
                default:
                    throw new BRIDATOException("Format de date inconnue ou non autorisé.");
            }

            return date;
        }

        /// <summary>
        /// Retourne l'expression chaine d'une date
        /// </summary>
        /// <param name="date">La date à convertir</param>
        /// <param name="format">Le format de sortie (facultatif)</param>
        /// <returns>L'expression chaine de la date</returns>
        public static string DateTimeVersDateChaine(this DateTime date, Format format = Format.AAAAMMJJ)
        {
            // The "u" pattern writes the value as it is, without converting to UTC, as "yyyy-MM-dd
            // HH:mm:ssZ". Removing the dashes, colons and the space leaves fifteen characters such
            // as "19991231235958Z", and the cases below cut their digits from fixed positions in
            // it.
            string s = date.ToString("u");

            s = s.Replace("-", "");
            s = s.Replace(":", "");
            s = s.Replace(" ", "");

            switch (format)
            {
                case Format.AAAA:
                    s = s.Substring(0, 4);
                    break;
                case Format.AAAAMM:
                    s = s.Substring(0, 6);
                    break;
                case Format.AAAAMMJJ:
                    s = s.Substring(0, 8);
                    break;
                case Format.AAAAMMJJHH:
                    s = s.Substring(0, 10);
                    break;
                case Format.HHMM:
                    // Hours and minutes sit at positions 8–11 of the compact string, so 23:59:58
                    // gives "2359".
                    s = s.Substring(8, 4);
                    break;
                case Format.HHMMSS:
                    s = s.Substring(8, 6);
                    break;
                case Format.AAAAMMJJHHMM:
                    s = s.Substring(0, 12);
                    break;
                case Format.AAAAMMJJHHMMSS:
                    s = s.Substring(0, 14);
                    break;
                case Format.TIME_STAMP:
                    // Rebuilds "1999-12-31 23:59:58" from the compact string and leaves out the
                    // trailing Z.
                    s = string.Concat(s.Substring(0, 4), "-", s.Substring(4, 2), "-", s.Substring(6, 2), " ", s.Substring(8, 2), ":", s.Substring(10, 2), ":", s.Substring(12, 2));
                    break;
                case Format.JJMMAAAA:
                    // Gives "31/12/1999", which JJMMAAAA parsing accepts back because it removes
                    // the slashes.
                    s = string.Concat(s.Substring(6, 2), "/", s.Substring(4, 2), "/", s.Substring(0, 4));
                    break;
                case Format.ISO:
                    // ISO and the millisecond format format the date directly because the compact
                    // string has no fractional seconds; for example, "1999-12-31T23:59:58.123".
                    s = date.ToString("yyyy-MM-ddTHH:mm:ss.fff");
                    break;
                case Format.AAAAMMJJHHMMSSmmm:
                    s = date.ToString("yyyyMMddHHmmssfff");
                    break;
                default:
                    // AAMMJJ, JJMMAA, MMAAAA, AAMM and JJMMAAAAHHMMSS can be parsed but not
                    // written, and they end here.
                    throw new BRIDATOException("Format de date inconnue.");
            }

            return s;
        }

        /// <summary>
        /// Vérifie si une date exprimée en chaine est valide.
        /// </summary>
        /// <param name="sDate">La date à tester</param>
        /// <param name="format">Format de la chaine</param>
        /// <returns></returns>
        public static bool DateValide(string sDate, Format format = Format.AAAAMMJJ)
        {
            // Null and empty are invalid; every other input either returns early or ends in a
            // parse whose exception becomes false.
            if (string.IsNullOrEmpty(sDate)) return false;

            try
            {
                // Formats with a length check are padded to eight digits and then checked by the
                // shared AAAAMMJJ parse after the switch. Formats not named in the switch, such as
                // AAAAMMJJHH or TIME_STAMP, also reach that parse without a length check, so only
                // their first eight characters are tested.
                switch (format)
                {
                    case Format.AAAA:
                        if (sDate.Length != 4)
                            return false;
                        sDate += "0101";
                        break;

                    case Format.AAAAMM:
                        if (sDate.Length != 6)
                            return false;
                        sDate += "01";
                        break;

                    case Format.AAAAMMJJ:
                        if (sDate.Length != c_iMaxLenAAAAMMJJ)
                            return false;
                        break;

                    case Format.HHMM:
                        // Time-only strings are always reported as invalid, even though HHMM
                        // strings can be parsed.
                        return false;

                    case Format.HHMMSS:
                        return false;

                    case Format.AAAAMMJJHHMMSS:
                        if (sDate.Length != 14)
                            return false;
                        // Only the date part is checked; the hour, minute and second digits are
                        // not validated.
                        sDate = sDate.Substring(0, 8);
                        break;

                    case Format.JJMMAAAA:
                        // Reorders day-month-year into AAAAMMJJ without removing slashes, so the
                        // input must be eight digits in a row: "31121999" becomes "19991231".
                        sDate = sDate.Substring(4, 4) + sDate.Substring(2, 2) + sDate.Substring(0, 2);
                        break;

                    case Format.JJMMAA:
                        DateChaineVersDateTime(sDate, Format.JJMMAA);
                        return true;

                    case Format.MMAAAA:
                    case Format.AAMMJJ:
                    case Format.AAMM:
                    case Format.JJMMAAAAHHMMSS:
                        // These formats rely entirely on the parser, and any exception it throws,
                        // FormatException included, is caught below.
                        DateChaineVersDateTime(sDate, format);
                        return true;
                }

                DateChaineVersDateTime(sDate, Format.AAAAMMJJ);
                return true;
            }
            catch (Exception)
            {
                // Also catches exceptions from Substring when a string is too short for the
                // JJMMAAAA reordering.
                return false;
            }
        }

        /// <summary>
        /// Retourne le jour de la semaine d'une date
        /// </summary>
        /// <param name="date">La date à convertir</param>
        /// <returns>Le jour 1 = Lundi ... 7 = dimanche</returns>
        public static int DateversJour(DateTime date)
        {
            // DayOfWeek numbers Sunday as 0 and Monday to Saturday as 1–6, so only Sunday needs
            // remapping to get 1 = Monday through 7 = Sunday.
            if (date.DayOfWeek == DayOfWeek.Sunday)
                return 7;

            return (int)date.DayOfWeek;
        }

        /// <summary>
        /// Convertis une date en nombre
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static int DateversEntier(DateTime date)
        {
            // Counts days from 1800-01-01, starting at 1: that day gives 1 and 1800-01-02 gives 2.
            // Floor drops the time of day, so 1800-01-01 12:00 (0.5 days) still gives 1. Dates
            // before 1800 give zero or negative numbers.
            return Convert.ToInt32(Math.Floor((date - new DateTime(1800, 1, 1)).TotalDays)) + 1;
        }

        /// <summary>
        /// Convertis un nombre en une date
        /// </summary>
        /// <param name="inbjour"></param>
        /// <returns></returns>
        public static DateTime EntierversDate(double inbjour)
        {
            // Reverses DateversEntier for whole numbers: 1 gives 1800-01-01 at midnight. A
            // fractional part adds a time of day, so 1.5 gives noon; passing a date through both
            // methods returns its midnight.
            return new DateTime(1800, 1, 1).AddDays(inbjour - 1);
        }

    }
}
