using System;
using System.Globalization;
using System.Linq;

namespace BRIDATO.Util
{
    /// <summary>
    /// Heures exprimées en chaîne (HHMM, HHMMSS, HHMMSSCC comme WinDev, HH:MM, HH:MM:SS) vers
    /// TimeSpan / DateTime et retour. A la lecture les chiffres sont pris deux à deux (heures,
    /// minutes, secondes, centièmes), les séparateurs ":" ignorés.
    /// </summary>
    public class BRIDATOHeure
    {
        /// <summary>
        /// Formats possibles (plusieurs noms pour un même format)
        /// </summary>
        public enum Format
        {
            /// <summary>HHMM</summary>
            HHMM,
            /// <summary>HHMMSS</summary>
            HHMMSS,
            /// <summary>HHMMSSCC : heure WinDev complète</summary>
            HHMMSSCC,
            /// <summary>HH:MM</summary>
            HH_MM,
            /// <summary>HH:MM:SS</summary>
            HH_MM_SS,

            HHmm = HHMM,
            HHmmSS = HHMMSS,
            FormatHHMMSS = HHMMSS,
            HEURE6 = HHMMSS,
            BRIDATOTime = HHMMSS,
            WinHHMMSS = HHMMSSCC,
            COMPLET = HHMMSSCC,
            Heure = HH_MM,
            HEURE_CIVIL = HH_MM,
            ISO = HH_MM_SS
        }

        /// <summary>
        /// Unité d'une durée exprimée en réel
        /// </summary>
        public enum FormatDuree
        {
            /// <summary>Nombre d'heures</summary>
            Heure,
            /// <summary>Nombre de minutes</summary>
            Minute,
            /// <summary>Nombre de secondes</summary>
            Seconde,
            /// <summary>Durée en heures</summary>
            DUREE = Heure
        }

        /// <summary>
        /// Découpe l'heure en heures, minutes, secondes, centièmes ; null si elle n'est pas lisible.
        /// </summary>
        private static int[] Decoupe(string sHeure)
        {
            if (string.IsNullOrWhiteSpace(sHeure)) return null;
            string s = sHeure.Trim();
            string[] parties = s.Contains(":") ? s.Split(':') : Enumerable.Range(0, (s.Length + 1) / 2).Select(i => s.Substring(i * 2, Math.Min(2, s.Length - i * 2))).ToArray();
            if (parties.Length < 2 || parties.Length > 4) return null;
            int[] valeurs = new int[4];
            for (int i = 0; i < parties.Length; i++)
            {
                if (parties[i].Length != 2 || !parties[i].All(char.IsDigit)) return null;
                valeurs[i] = int.Parse(parties[i]);
            }
            return valeurs;
        }

        /// <summary>
        /// Vérifie qu'une heure en chaîne est valide (heures 0-23, minutes et secondes 0-59).
        /// </summary>
        public static bool HeureValide(string sHeure, Format format = Format.HHMMSSCC)
        {
            int[] v = Decoupe(sHeure);
            return v != null && v[0] < 24 && v[1] < 60 && v[2] < 60;
        }

        /// <summary>
        /// Retourne l'heure d'une chaîne, une heure illisible lève une BRIDATOException.
        /// </summary>
        public static TimeSpan HeureToTimeSpan(string sHeure, Format format = Format.HHMMSSCC)
        {
            int[] v = Decoupe(sHeure);
            if (v == null) throw new BRIDATOException("Format d'heure incorrect (" + sHeure + ")");
            return new TimeSpan(0, v[0], v[1], v[2], v[3] * 10);
        }

        /// <summary>
        /// Retourne la durée d'une chaîne (le nombre d'heures peut dépasser 23).
        /// </summary>
        public static TimeSpan DureeToTimeSpan(string sDuree, Format format = Format.HHMMSSCC)
        {
            return HeureToTimeSpan(sDuree, format);
        }

        /// <summary>
        /// Retourne l'expression chaîne de l'heure d'une date.
        /// </summary>
        public static string DateTimeToHeure(DateTime date, Format format = Format.HHMMSSCC)
        {
            switch (format)
            {
                case Format.HHMM: return date.ToString("HHmm", CultureInfo.InvariantCulture);
                case Format.HHMMSS: return date.ToString("HHmmss", CultureInfo.InvariantCulture);
                case Format.HH_MM: return date.ToString("HH:mm", CultureInfo.InvariantCulture);
                case Format.HH_MM_SS: return date.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                default: return date.ToString("HHmmssff", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Durée vers un réel dans l'unité demandée.
        /// </summary>
        public static double TimeSpanToReel(TimeSpan duree, FormatDuree format = FormatDuree.Heure)
        {
            switch (format)
            {
                case FormatDuree.Minute: return duree.TotalMinutes;
                case FormatDuree.Seconde: return duree.TotalSeconds;
                default: return duree.TotalHours;
            }
        }

        /// <summary>
        /// Réel dans l'unité donnée vers une durée.
        /// </summary>
        public static TimeSpan ReelToTimeSpan(double dValeur, FormatDuree format = FormatDuree.Heure)
        {
            switch (format)
            {
                case FormatDuree.Minute: return TimeSpan.FromMinutes(dValeur);
                case FormatDuree.Seconde: return TimeSpan.FromSeconds(dValeur);
                default: return TimeSpan.FromHours(dValeur);
            }
        }
    }
}
