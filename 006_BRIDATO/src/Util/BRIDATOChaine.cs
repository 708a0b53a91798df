/*
 * Static helpers for strings: formatting and escaping, random codes, checksum validation of social
 * security numbers, RIB, IBAN, SIREN and SIRET, plus checks on passwords, IPv4 text, URLs and
 * e-mail addresses, and enum description lookup. The methods are mostly independent. The only
 * shared state is one Random generator, guarded by a lock. SIREN and SIRET checks go through the
 * nested Luhn class, getQueryFromUrl calls isValideWebUrl, and getEnumDescriptions calls
 * getEnumDescription for each value. Most validators turn exceptions into false, but isValideRib
 * and isValideIban can still throw on malformed input.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Reflection;
using System.Net.Mail;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Net;
using BRIDATO.Util;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.Xml.Serialization;
using static BRIDATO.Util.BRIDATOChaine;

namespace BRIDATO.Util
{
	public static class BRIDATOChaine
	{
		/// <summary>
		/// One generator is shared by every call of genereChaineAlleatoire. Random instance methods
		/// are not thread-safe, so randLock serializes all access to it.
		/// </summary>
		private static readonly Random _random = new Random();
		private static readonly object randLock = new object();

		/// <summary>
		/// Null returns null. Strings of length 0 or 1 are upper-cased whole. Longer strings get
		/// only their first character upper-cased with the current culture, so "bonjour" gives
		/// "Bonjour".
		/// </summary>
		public static string FirstLetterToUpper(string str)
		{
			if (str == null)
				return null;

	
			if (str.Length > 1)
				return char.ToUpper(str[0]) + str.Substring(1);

			return str.ToUpper();
		}

		/// <summary>
		/// Removes every run of non-digit characters, so "01 23-45" gives "012345". Null input
		/// makes Regex throw ArgumentNullException.
		/// </summary>
		public static string getChiffresChaine(string chaine)
		{
			return Regex.Replace(chaine, "[^0-9]+", string.Empty);
		}
		/// <summary>
		/// The backslash is replaced first so the backslashes added by the later replacements are
		/// not doubled again. A single quote becomes two single quotes. Null input throws.
		/// </summary>
		public static string valideCharacteres(string psMot) {
            return psMot.Replace("\\", "\\\\").Replace("'", "''").Replace("\"", "\\\"").Replace("\0", "\\0").Replace("&", "\\z").Replace("\x0013", "\\r").Replace("\x0010", "\\n").Replace("\b", "\\b").Replace("\t", "\\t");
		}
		/// <summary>
		/// Returns the first iLongueur characters, and Droite returns the last ones:
		/// "ABCDE".Gauche(2) is "AB" and "ABCDE".Droite(2) is "DE". A length that is negative or
		/// longer than the string throws ArgumentOutOfRangeException.
		/// </summary>
		public static string Gauche(this string psChaine, int iLongueur)
		{
			return psChaine.Substring(0, iLongueur);
		}
		public static string Droite(this string psChaine, int iLongueur)
		{
			return psChaine.Substring(psChaine.Length - iLongueur, iLongueur);
		}

		/// <summary>
		/// Builds the string one character at a time. Each position is drawn under randLock so
		/// concurrent callers never use the shared generator at the same moment.
		/// </summary>
		public static string genereChaineAlleatoire(int taille)
		{
			string chaine = "";

			// Une boucle j allant de 0 à taille-1
			for (int j = 0; j < taille; j++)
			{
                int i;
                lock (randLock)
                {
                    // Next(1, 3) returns 1 or 2, so a letter and a digit are equally likely. The
                    // upper bounds of Next are exclusive, giving codes 97 to 122 and 48 to 57.
                    if (_random.Next(1, 3) == 1)
                        i = _random.Next(97, 123);
                    else
                        i = _random.Next(48, 58);
                }
				chaine += Convert.ToChar(i).ToString(); 
			}

			// Upper-casing leaves only capital letters and digits in the result. A taille of zero
			// or less returns "".
			return  chaine.ToUpper();
			 
		}

        /// <summary>
        /// Replaces "%0" with valeurs[0], "%1" with valeurs[1] and so on, so
        /// ChaineConstruit("%0-%1", "A", "B") gives "A-B". Placeholders with no matching value stay
        /// in the text.
        /// </summary>
        public static string ChaineConstruit(string sChaineFormat, params string[] valeurs)
        {
            // Une boucle j allant de 0 à taille-1
            for (int j = 0; j < valeurs.Length; j++)
                sChaineFormat = sChaineFormat.Replace("%" + j, valeurs[j]);

            return sChaineFormat;

        }

        /// <summary>
        /// Accepts only 15 characters: a 13-character body and a 2-digit key. The key must equal 97
        /// minus the body modulo 97. Any exception, including one from null input, returns false.
        /// </summary>
        public static bool isValideNumSecu(string sNumSecu)
        {
            try
            {
                if (sNumSecu.Length != 15)
                    return false;

                // "2A" and "2B" are replaced by "19" and "18" so the body can convert to a number.
                // A body that still is not numeric throws into the catch.
                decimal iChaineNumerique = Convert.ToDecimal(sNumSecu.Substring(0, 13).Replace("2A", "19").Replace("2B", "18"));
                // Dividing by 97, truncating, and subtracting 97 times the quotient gives the
                // remainder. For body 1234567890123 the remainder is 86, so the expected key is 11
                // and "123456789012311" passes.
                decimal cleProposee = iChaineNumerique / 97;
                cleProposee = Math.Truncate(cleProposee);
                decimal cleEffective = iChaineNumerique - (cleProposee * (decimal)97);
                decimal cleCalculee = Math.Truncate(97 - cleEffective);
                string cleCalculeeChaine = cleCalculee.ToString();

                // Keys below 10 are padded to two digits: a remainder of 90 gives key 7, which is
                // compared as "07".
                if (cleCalculee < 10)
                    cleCalculeeChaine = "0" + cleCalculeeChaine;

                if (cleCalculeeChaine == sNumSecu.Substring(13, 2))
                    return true;

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Spaces and hyphens are removed, then the text must be 5 bank digits, 5 branch digits, 11
        /// account characters and 2 key digits. Null input throws.
        /// </summary>
        public static bool isValideRib(string rib)
        {

            rib = rib.Replace(" ","").Replace("-","");

            // Pattern
            var pattern = new Regex(@"^(?<B>\d{5})(?<G>\d{5})(?<C>\w{11})(?<K>\d{2})$", RegexOptions.Compiled);

            // Match the RIB as a whole
            var match = pattern.Match(rib);

            // The RIB  is not a valid french RIB
            if (!match.Success)
                return false;

            // Comptes part
            var sCompte = match.Groups["C"].Value;
            var sGuichet = match.Groups["G"].Value;
            var sKey = match.Groups["K"].Value;
            var banqueCode = match.Groups["B"].Value;

            // Compte conversion
            var builder = new StringBuilder();

            // Account letters become digits through RibLetterToDigit. \w also accepts characters
            // outside A-Z, such as '_'. Such a character makes RibLetterToDigit throw, and the
            // exception leaves this method.
            foreach (var letter in sCompte.ToUpper())
            {
                if (char.IsDigit(letter))
                {
                    builder.Append(letter);
                }
                else
                {
                    builder.Append(RibLetterToDigit(letter));
                }
            }

            // New compte
            sCompte = builder.ToString();

            // compte code
            string compteCode = sCompte.Substring(0, 6);

            // compte serial suffix
            sCompte = sCompte.Substring(6, 5);

            // The 11-digit account is split into 6 and 5 digits so each part fits an int. The key
            // is 97 minus (89·bank + 15·branch + 76·first part + 3·second part) mod 97. Example:
            // bank 00001 with all other digits zero gives 89, so the key is 8 and "08" matches.
            var code = int.Parse(banqueCode);
            var codeGuichet = int.Parse(sGuichet);
            var compteCodeInt = int.Parse(compteCode);
            var compteSerial = int.Parse(sCompte);

            // Calculate the key
            var ribKey = 97 - ((89 * code + 15 * codeGuichet + 76 * compteCodeInt + 3 * compteSerial) % 97);

            // False if the key is invalid
            return int.Parse(sKey) == ribKey;
        }

        public static char RibLetterToDigit(char letter)
        {
            if (letter >= 'A' && letter <= 'I')
                return (char)((letter - 'A') + '1');
            else if (letter >= 'J' && letter <= 'R')
                return (char)((letter - 'J') + '1');
            else if (letter >= 'S' && letter <= 'Z')
                return (char)((letter - 'S') + '2');
            else
                throw new ArgumentOutOfRangeException("Le caractère à convertir doit être une lettre majuscule dans la plage A-Z");
        }

		/// <summary>
		/// Only the first character is checked by the regex; null input makes Regex.IsMatch throw.
		/// Fewer than 4 characters after removing spaces makes Substring throw.
		/// </summary>
		public static bool isValideIban(string sIban)
		{
			//Contrôle du premier caractère
			if (Regex.IsMatch(sIban, "^[A-Z0-9]") )
			{
				// Spaces are removed only after the first-character check, so a leading space
				// gives false.
				sIban = sIban.Replace(" ", string.Empty);

				//Déplacer les 4 premiers caractères à la fin de la chaine
				string cInitialeString = sIban.Substring(4, sIban.Length - 4) + sIban.Substring(0, 4);

				//Remplacer les lettres par leurs équivalents numériques
				//A = 10, B = 11, C = 12......Z = 35
				int intNumericEquiv = 55;
				StringBuilder convertedValue = new StringBuilder();

				foreach (char c in cInitialeString)
				{
					int result;

					// Each letter becomes its code minus 55, so 'A' gives 10 and 'Z' gives 35.
					// These are appended as two digits.
					if (Char.IsLetter(c))
					{
						result = c - intNumericEquiv;
					}
					else
					{
						// Any character that is neither a letter nor a digit, such as '-', makes
						// int.Parse throw. The exception is not caught here.
						result = int.Parse(c.ToString());
					}

					convertedValue.Append(result);

				}


				//recuperer la valeur convertie
				string strNumericString = convertedValue.ToString();

				// The remainder is taken one digit at a time so the number never has to fit an
				// integer type. reste stays below 97, so reste·10 + 9 is at most 969. The digits
				// "123" give 1, then 12, then 26.
				int reste = int.Parse(strNumericString.Substring(0, 1));

				for (int i = 1; i < strNumericString.Length; i++)
				{
					int chiffreSuivant = int.Parse(strNumericString.Substring(i, 1));

					reste *= 10;

					reste += chiffreSuivant;

					reste %= 97;

				}       
				
				// The rearranged text passes only when the whole number modulo 97 is 1.
				return reste == 1;
			}
			else
			{
				return false;
			}
        }

        /// <summary>
        /// Requires more than 7 characters and at least one letter and one digit. Any shorter input
        /// returns false; null input throws.
        /// </summary>
        public static bool Securite_MDP(string pspass)
        {
            bool bMaj = false;
            bool bCh = false;
            if (pspass.Length > 7)
            {
                foreach (char c in pspass.ToCharArray())
                {
                    // After upper-casing, the bounds 64 and 91 select 'A' to 'Z', so letters of
                    // either case set bMaj. The bounds 47 and 58 select '0' to '9'.
                    if ((char)64 < char.ToUpper(c) && char.ToUpper(c) < (char)91)
                        bMaj = true;
                    else if ((char)47 < c && c < (char)58)
                        bCh = true;
                }
            }
            return bMaj && bCh;
        }

        /// <summary>
        /// Matching is case-sensitive. Any code other than "V", "C" or "E", including null, returns
        /// "".
        /// </summary>
        public static string getlibelleReglement(string code) {
			switch (code) {
			case "V":
				return "Virement";
			case "C":
				return "Chèque";
			case "E":
				return "Espèce";
			default:
				return "";

			}
        }

        /// <summary>
        /// Each character of accents is replaced by the character at the same index in
        /// accentsTrans, so both strings must keep the same length and order. Backslash, slash and
        /// double quote map to '-'. Null input throws.
        /// </summary>
        public static string SansAccent(string chaine)
        {
            String accents =              "ÀÁÂÃÄÅàáâãäåÒÓÔÕÖØòóôõöøÈÉÊËèéêëÌÍÎÏìíîïÙÚÛÜùúûüÿÑñÇç\\/\"";
            char[] accentsTrans = "AAAAAAaaaaaaOOOOOOooooooEEEEeeeeIIIIiiiiUUUUuuuuyNnCc---".ToCharArray();

            char[] accentsArray = accents.ToCharArray();
            for (int i = 0; i < accents.Length; i++)
            {
                chaine = chaine.Replace(accentsArray[i].ToString(), accentsTrans[i].ToString());
            }
            return chaine;
        }

		/// <summary>
		/// The text must split on '.' into exactly four parts, each an integer from 0 to 255.
		/// </summary>
		public static bool IsIPv4(string value)
		{
			String[] octets = value.Split('.');
			if (octets.Length != 4)
				return false;

			foreach (String octet in octets)
			{
				int q;
				if (!Int32.TryParse(octet, out q) || !q.ToString().Length.Equals(octet.Length) || q < 0 || q > 255)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Resolves both the given host and the local machine name through DNS. Returns true if any
		/// host address is loopback or equals a local address. Any exception, such as a failed
		/// lookup, gives false.
		/// </summary>
		public static Boolean IsLocalIpAddress(string host)
		{
			try
			{ // get host IP addresses
				IPAddress[] hostIPs = Dns.GetHostAddresses(host);
				// get local IP addresses
				IPAddress[] localIPs = Dns.GetHostAddresses(Dns.GetHostName());

				// test if any host IP equals to any local IP or to localhost
				foreach (IPAddress hostIP in hostIPs)
				{
					// is localhost
					if (IPAddress.IsLoopback(hostIP)) return true;
					// is local address
					foreach (IPAddress localIP in localIPs)
					{
						if (hostIP.Equals(localIP)) return true;
					}
				}
			}
			catch
			{
			}
			return false;
		}

        /// <summary>
        /// Finds the enum field named by the value and returns its first DescriptionAttribute text,
        /// or the name when there is none. A value with no field of its own, such as a combination
        /// of flags, makes GetField return null and the call throw.
        /// </summary>
        public static string getEnumDescription(Enum myEnum)
        {
            DescriptionAttribute[] attrib = (DescriptionAttribute[])myEnum.GetType().GetField(myEnum.ToString())
                                                                     .GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attrib != null && attrib.Length > 0)
                return attrib[0].Description;

            return myEnum.ToString();

        }

        /// <summary>
        /// Tests every value of the enum type against myValeur with BRIDATOBitMask.IsSet. Each
        /// matching value adds its description followed by "\r\n". With no match the result is "".
        /// </summary>
        public static string getEnumDescriptions(Type myEnum, int myValeur)
        {
            string sDescription = "";
            foreach (Enum valeurEnum in Enum.GetValues(myEnum))
            {
                if(BRIDATOBitMask.IsSet<int>(myValeur, Convert.ToInt32(valeurEnum)))
                    sDescription += getEnumDescription(valeurEnum) + "\r\n";
            }
            return sDescription;

        }

        /// <summary>
        /// T must be an enum, otherwise ArgumentException is thrown. The description must match
        /// exactly.
        /// </summary>
        public static T GetEnumValueFromDescription<T>(string description)
        {
            Type type = typeof(T);
            if (!type.IsEnum)
            {
                throw new ArgumentException();
            }

            // SingleOrDefault throws InvalidOperationException if two fields carry the same
            // description. With no match, default(T) is returned, the enum's zero value.
            var field = (from f in type.GetFields() from a in f.GetCustomAttributes(typeof(DescriptionAttribute), false) where ((DescriptionAttribute)a).Description == description select new { Field = f, Att = a }).SingleOrDefault();
            if (field != null)
            {
                object rawValue = field.Field.GetRawConstantValue();
                return (T)rawValue;
            }
            else
            {
                return default(T);
            }
        }

        public static decimal convertToDecimal(string sChaine)
        {
            decimal value;

            // The text is tried first with '.' and then with ',' as the separator, so one of the
            // two attempts matches the current culture's decimal separator. Example: in French
            // culture "1.5" fails and "1,5" gives 1.5. Text that fails both attempts throws
            // BRIDATOException.
            if (!decimal.TryParse(sChaine.Replace(",", "."), out value) && !decimal.TryParse(sChaine.Replace(".", ","), out value))
            {
                throw new BRIDATOException("Format de la chaine est invalide.");
            }
            else
            {
                return value;
            }
        }
        /// <summary>
        /// Uses the same two parse attempts as convertToDecimal: in an English culture "1,5"
        /// succeeds on the first attempt as 1.5. Text that fails both attempts throws
        /// BRIDATOException.
        /// </summary>
        public static double convertToDouble(string sChaine)
        {
            double value;

            if (!double.TryParse(sChaine.Replace(",", "."), out value) && !double.TryParse(sChaine.Replace(".", ","), out value))
            {
                throw new BRIDATOException("Format de la chaine est invalide.");
            }
            else
            {
                return value;
            }
        }
        /// <summary>
        /// Null or empty text counts as valid. Otherwise the text must be an absolute URI with the
        /// http or https scheme.
        /// </summary>
        public static bool isValideWebUrl(string urlWeb)
        {
            if (string.IsNullOrEmpty(urlWeb))
                return true;

            Uri uriResult;
            bool bRes = Uri.TryCreate(urlWeb, UriKind.Absolute, out uriResult);
            return (bRes && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps));
        }
        /// <summary>
        /// Returns query pairs with keys and values upper-cased, so "?a=1&amp;b=x" gives {A: "1",
        /// B: "X"}. Any failure returns null, including a null or non-http URL, a pair without '=',
        /// or a repeated key.
        /// </summary>
        public static Dictionary<string, string> getQueryFromUrl(Uri url)
        {
            try
            {
                if (isValideWebUrl(url.AbsoluteUri))
                    return url.Query.Replace("?", "").Split('&').ToDictionary(x => x.Split('=')[0].ToUpper(), x => x.Split('=')[1].ToUpper());

                return null;
            }
            catch
            {
                return null;
            }
        }

        //Siren -> nombre de 9 chiffres
        //Siret -> nombre de 14 chiffres avec un premier nombre de 9 chiffres appelé siren suivi de 5 chiffres.
        public static bool isSirenValide(string siren)
        {
            // Any exception from Luhn, such as null, a length other than 9, non-numeric text or a
            // value not above zero, is turned into false.
            try
            {
                return Luhn.Check(siren, Luhn.LuhnCheckType.Siren);
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Same as isSirenValide but with a required length of 14.
        /// </summary>
        public static bool isSiretValide(string siret)
        {
            try
            {
                return Luhn.Check(siret, Luhn.LuhnCheckType.Siret);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Only the first two characters, upper-cased, are looked up. Null, short or unknown
        /// prefixes return "".
        /// </summary>
        public static string getPaysFromIban(string iban)
        {
            if (string.IsNullOrEmpty(iban) || iban.Length < 2)
                return "";

            switch (iban.ToUpper().Substring(0,2))
            {
                case "AL":
                    return "Albanie";
                case "SA":
                    return "Arabie Saoudite";
                case "DE":
                    return "Allemagne";
                case "AD":
                    return "Andorre";
                case "AT":
                    return "Autriche";
                case "AZ":
                    return "Azerbaidjan";
                case "BE":
                    return "Belgique";
                case "BA":
                    return "Bosnie Herzegovine";
                case "BG":
                    return "Bulgarie";
                case "CY":
                    return "Chypre";
                case "HR":
                    return "Croatie";
                case "DK":
                    return "Danemark";
                case "AE":
                    return "Emirats Arabes Unis";
                case "ES":
                    return "Espagne";
                case "EE":
                    return "Estonie";
                case "FI":
                    return "Finlande";
                case "FR":
                // "GP" falls through to the same result as "FR".
                case "GP":
                    return "France";
                case "GE":
                    return "Georgie";
                case "GI":
                    return "Gibraltar";
                case "GR":
                    return "Grece";
                case "GL":
                    return "Groenland";
                case "GG":
                    return "Guernesey";
                case "HU":
                    return "Hongrie";
                case "BV":
                    return "Ile Bouvet";
                case "FO":
                    return "Iles feroe";
                case "IM":
                    return "Ile de Man";
                case "MU":
                    return "Ile Maurice";
                case "SJ":
                    return "Iles Svalbard et Jan Mayen";
                case "IE":
                    return "Irlande";
                case "IS":
                    return "Islande";
                case "IL":
                    return "Israel";
                case "IT":
                    return "Italie";
                case "JE":
                    return "Jersey";
                case "KZ":
                    return "Kazakhstan";
                case "KW":
                    return "Koweit";
                case "LV":
                    return "Lettonie";
                case "LB":
                    return "Liban";
                case "LI":
                    return "Liechtenstein";
                case "LT":
                    return "Lituanie";
                case "LU":
                    return "Luxembourg";
                case "MK":
                    return "Macedoine";
                case "MT":
                    return "Malte";
                case "MA":
                    return "Maroc";
                case "MR":
                    return "Mauritanie";
                case "YT":
                    return "Mayotte";
                case "MC":
                    return "Monaco";
                case "ME":
                    return "Montenegro";
                case "NO":
                    return "Norvege";
                case "NC":
                    return "Nouvelle caledonie";
                case "NL":
                    return "Pays-Bas";
                case "PL":
                    return "Pologne";
                case "PF":
                    return "Polynesie francaise";
                case "PT":
                    return "Portugal";
                case "DO":
                    return "Republique Dominicaine";
                case "CZ":
                    return "Republique Tchèque";
                case "RO":
                    return "Roumanie";
                case "BH":
                    return "Royame de Bahrein";
                case "GB":
                    return "Royaume-Uni";
                case "SM":
                    return "Saint Marin";
                case "PM":
                    return "Saint Pierre et Miquelon";
                case "RS":
                    return "Serbie";
                case "SK":
                    return "Slovaquie";
                case "SI":
                    return "Slovenie";
                case "SE":
                    return "Suede";
                case "CH":
                    return "Suisse";
                case "TF":
                    return "Terres australes et antarctiques";
                case "TN":
                    return "Tunisie";
                case "TR":
                    return "Turquie";
                case "VA":
                    return "Vatican";
                case "WF":
                    return "Wallis et Futuna";
                default:
                    return "";
            }
           
        }

        public static bool isValidEmail(string email)
        {
            try
            {
                MailAddress addr = new MailAddress(email);
                return addr.Address == email.Trim();
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Luhn mod-10 checks. Every public overload ends in the private Check(string, int), where
        /// -1 means any length.
        /// </summary>
        static class Luhn
        {
            // summary
            // Checks a (long) number by the Luhn Formula (Mod 10)
            // Reference: https://en.wikipedia.org/wiki/Luhn_algorithm
            // /summary
            // param name="number"The number which to check./param
            // example
            // This example shows how to implement this procedure.
            //
            // Luhn.Check(12345676);
            // /example
            // exception cref="ArgumentNullException"Exception generated on null or empty number./exception
            // exception cref="ArgumentException"Exception generated if number has an invalid length./exception
            // exception cref="InvalidOperationException"Exception generated if a conversion to integer failed./exception
            // exception cref="ArgumentOutOfRangeException"Exception generated if number is out of bounds./exception
            // returns bool true on a valid check, false otherwise /returns
            public static bool Check(long number)
            {
                // Both overloads check the digits with no length requirement.
                return Check(number.ToString(), -1);
            }

            public static bool Check(string number)
            {
                return Check(number, -1);
            }

            /// <summary>
            /// Throws on null or empty text, on a length other than a non-negative length, on text
            /// that does not parse as a long, and on values of zero or less. Only text that passes
            /// these checks is summed.
            /// </summary>
            private static bool Check(string number, int length)
            {
                // Some checking
                if (string.IsNullOrEmpty(number))
                {
                    throw new ArgumentNullException();
                }

                if (length > -1 && number.Length != length)
                {
                    throw new ArgumentException();
                }

                var n = 0L;

                if (!long.TryParse(number, out n))
                {
                    throw new ArgumentException();
                }

                if (n <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                var numberLength = number.Length;
                var digit = 0;
                var sum = 0;
                // doubleDigit starts at 1, so the rightmost digit is kept and every second digit
                // leftwards is doubled, minus 9 when the result is 10 or more. For "59": 9 + (10 −
                // 9) = 10, a multiple of 10, so it passes.
                var doubleDigit = 1;

                for (var i = numberLength; i > 0; i--)
                {
                    digit = int.Parse(number[i - 1].ToString());
                    digit = (doubleDigit % 2 == 0) ? digit *= 2 : digit;
                    digit = (digit >= 10) ? digit -= 9 : digit;
                    sum += digit;
                    doubleDigit++;
                }

                return sum % 10 == 0;
            }

            // summary
            // Checks a (long) number by the Luhn Formula (Mod 10) with a special
            // purpose flag./summary
            // param name="number"The number which to check./param
            // param name="checkType"A flag to check types of special numbers (siren etc./param
            public static bool Check(long number, LuhnCheckType checkType)
            {
                return Check(number.ToString(), checkType);
            }

            /// <summary>
            /// CreditCard requires 16 digits, Siren 9 and Siret 14. None and any other value skip
            /// the length check.
            /// </summary>
            public static bool Check(string number, LuhnCheckType checkType)
            {
                switch (checkType)
                {
                    case LuhnCheckType.CreditCard:
                        return Check(number, 16);

                    case LuhnCheckType.Siren:
                        return Check(number, 9);

                    case LuhnCheckType.Siret:
                        return Check(number, 14);

                    default:

                        return Check(number, -1);
                }
            }

            internal enum LuhnCheckType
            {
                None,
                CreditCard,
                Siren,
                Siret
            }
        }

    }


}
