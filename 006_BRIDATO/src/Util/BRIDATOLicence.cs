/*
 * Checks a licence key against a client's name and city and, if it passes, holds the entitlements
 * read from it. analyseLicence splits the key into a two-hex-digit checksum, an eight-hex-digit
 * general key and a body. It derives shift values from the uppercased name and city, decodes the
 * body through a rotated alphabet and compares its checksum. A 26-character key carries an option
 * number and a validity date in fixed positions, while a longer one carries compact markup that
 * migredata expands to XML. The getters only return what analyseLicence stored, so they mean
 * something only after it returned without throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml.Serialization;

namespace BRIDATO.Util
{
    /// <summary>
    /// Fields keep their defaults until analyseLicence runs; a key rejected by the checksum throws
    /// before any field is reset, so values from an earlier successful call remain.
    /// </summary>
    [Obfuscation(Exclude = false, ApplyToMembers = true, StripAfterObfuscation = true)]
    sealed class BRIDATOLicence
    {
        // Liste des options débloquées
        internal List<object> options;

        // Contient si la licence utilisé est de type string ou bien web service
        bool bmodeStr;

        string sMsgErreur;

        string sDateValidite;
        bool bIGedIllimite;
        bool bIDepotIllimite;
        bool bIComptaIllimite;
        bool bICompteIllimite;

        DateTime validité;
        int iNbUnitAZCD;
        int iNbUnitAZCDUtilisé;
        int iNbOption;

        /// <summary>
        /// Analyse la licence Encodée
        /// </summary>
        /// <param name="nom">Nom du client</param>
        /// <param name="ville">Ville du client</param>
        /// <param name="licence">licence encodée</param>
        internal void analyseLicence(string nom, string ville, string licence, bool licenceweb = true)
        {
            // Only null or empty keys are rejected here. The key must also have at least 26
            // characters, since the loop below reads 24 characters after the first one is
            // stripped.
            if (string.IsNullOrEmpty(licence)) throw new BRIDATOException("Licence incorrecte");

            // enlève la première et la dernière lettre
            string scle2 = licence.Substring(1, licence.Length - 2);
            // récupère la première et la dernière lettre
            string ssousScle = licence.Substring(0, 1) + licence.Substring(licence.Length - 1, 1);

            // Calcul de Iv The séchelle généré à partir de la ville et du nom du client
            int iCrcNom = calculCRCCleCrypte(nom);
            int iCrcVille = calculCRCCleCrypte(ville);

            string scleCorps = "";
            string scleGenerale = "";

            // Every third character (i = 2, 5, ..., 23) goes to the general key, giving 8 hex
            // digits. The other 16 of the first 24, plus everything after them, form the body.
            for (int i = 0; i < 24; i++)
            {
                if ((i % 3) == 2)
                    scleGenerale += scle2.Substring(i, 1);
                else
                    scleCorps += scle2.Substring(i, 1);
            }
            scleCorps += scle2.Substring(24);

            // Eight hex digits can exceed int.MaxValue; int.Parse with HexNumber then returns the
            // negative two's-complement value rather than failing.
            int iCleGenerale = int.Parse(scleGenerale, NumberStyles.HexNumber);

            // Must be set before decrypte, because construireAlphabet adds the lowercase letters a
            // to j to the alphabet only in string mode.
            bmodeStr = licence.Length == 26 ? false : true;

            // Décodage de la licence
            string scleDecodeBRIDATO = decrypte(scleCorps, iCrcNom, iCrcVille, iCleGenerale);

            // The key's first and last characters, read as two hex digits, must equal CalCulCRC of
            // the decoded body.
            if (int.Parse(ssousScle, NumberStyles.HexNumber) != CalCulCRC(scleDecodeBRIDATO)) throw new BRIDATOException("Licence incorrecte");

            // Reset only once the checksum has passed, so a rejected key throws before touching
            // the previous values.
            iNbUnitAZCD = 0;
            iNbUnitAZCDUtilisé = 0;
            bIGedIllimite = false;
            bIComptaIllimite = false;
            bIDepotIllimite = false;
            bICompteIllimite = false;

            if (bmodeStr)
            {
                // charge les données doc
                BRIDATO.SQL.Util.BRIDATOXml v = new BRIDATO.SQL.Util.BRIDATOXml(migredata(scleDecodeBRIDATO),true);

                // Paths are read in the XML built by migredata under its DOCUMENT root; S/D is the
                // validity date in AAAAMMJJ form.
                string svaleur = v.getvalue("DOCUMENT/S/D", 0);
                if (!Util.BRIDATODate.DateValide(svaleur, Util.BRIDATODate.Format.AAAAMMJJ)) throw new BRIDATOException("Licence incorrecte");
                validité = Util.BRIDATODate.DateChaineVersDateTime(svaleur, Util.BRIDATODate.Format.AAAAMMJJ);

                // A validity date earlier than the current time rejects the key with its own
                // message.
                if ((validité - DateTime.Now).Ticks < 0) throw new BRIDATOException("Licence expirée");

                iNbUnitAZCD = Convert.ToInt32(v.getvalue("DOCUMENT/S/U", 0));
                bIGedIllimite = v.getvalue("DOCUMENT/S/G", 0) == "1" ? true : false;
                bIDepotIllimite = v.getvalue("DOCUMENT/S/O", 0) == "1" ? true : false;
                if (licenceweb) iNbOption = 0; else iNbOption = Convert.ToInt32(v.getvalue("DOCUMENT/S/I", 0));
            }
            else
            {
                // charge les données
                iNbOption = int.Parse(scleDecodeBRIDATO.Substring(0, 8), NumberStyles.HexNumber);

                // In the short form, the first 8 decoded characters are the option number in hex
                // and the next 8 are the validity date.
                string stest = scleDecodeBRIDATO.Substring(8, 8);
                if (Util.BRIDATODate.DateValide(stest, Util.BRIDATODate.Format.AAAAMMJJ))
                {
                    validité = Util.BRIDATODate.DateChaineVersDateTime(stest, Util.BRIDATODate.Format.AAAAMMJJ);

                    if ((validité - DateTime.Now).Ticks < 0) throw new BRIDATOException("Licence expirée");

                    // For a web licence, the leading number becomes the unit count, options drop
                    // to 0 and depot becomes unlimited.
                    if (licenceweb)
                    {
                        iNbUnitAZCD = iNbOption;
                        iNbOption = 0;
                        bIDepotIllimite = true;
                    }
                }
                else throw new BRIDATOException("Licence incorrecte");
            }

        }

        public int getidOption()
        {
            return iNbOption;
        }

        public int getnbUnit()
        {
            return iNbUnitAZCD;
        }

        public int getnbUnitUtilisées()
        {
            return iNbUnitAZCDUtilisé;
        }


        public DateTime getdateValidité()
        {
            return validité;
        }

        public bool isiGedIllimité()
        {
            return bIGedIllimite;
        }

        public bool isiDepotIllimité()
        {
            return bIDepotIllimite;
        }

        public bool isiComptaIllimité()
        {
            return bIComptaIllimite;
        }

        public bool isiCompteIllimité()
        {
            return bICompteIllimite;
        }

        /// <summary>
        /// True for keys longer than 26 characters, whose body is the markup form.
        /// </summary>
        public bool clefAvance()
        {
            return bmodeStr;
        }

        #region Fonctions privée

        private string migredata(string scle)
        {
            string s = scle;
            // Order matters. No rule's output contains the letters a to i, and j, whose output
            // contains i and d, is replaced last so those letters are not expanded again; digits
            // and uppercase letters pass unchanged.
            s = s.Replace("a", "></");
            s = s.Replace("b", "><");
            s = s.Replace("c", "</");
            s = s.Replace("d", "<");
            s = s.Replace("e", ">");

            s = s.Replace("f", "=");
            s = s.Replace("g", " ");
            s = s.Replace("h", "\"\"");
            s = s.Replace("i", "'");
            s = s.Replace("j", "id=\"id0\"");
            s = "<?xml version=\"1.0\"?><DOCUMENT xmlns:SOAP_ENC=\"http://schemas.xmlsoap.org/soap/encoding/\">" + s + "</DOCUMENT>";

            return s;
        }

        private int CalCulCRC(string cle)
        {
            // XOR over the characters, taking those at odd 1-based positions as they are and those
            // at even positions as 255 minus their code; "AB" gives 65 ^ 189 = 252, written FC in
            // the key.
            int lenre = 0;
            int i1 = 1;
            foreach (char c in cle)
            {
                if (IsOdd(i1)) lenre ^= c; else lenre ^= (255 - c);
                i1++;
            }
            return lenre;
        }

        private string decrypte(string scle, int ix, int iy, int iz)
        {
            string scletemporaire = "";
            char[] tsAlphabet = construireAlphabet(ix, iy, iz);

            int iAddX = ix % tsAlphabet.Length;
            int iAddY = iy % tsAlphabet.Length;
            int iAddZ = iz % tsAlphabet.Length;

            for (int i = 0; i < scle.Length; i++)
            {
                // Positions cycle through the shifts: the 1st character uses iAddY, the 2nd iAddZ
                // and the 3rd iAddX. Decoding subtracts the same shift that crypte adds, so the
                // two are inverses over the alphabet.
                switch ((i + 1) % 3)
                {
                    case 0:
                        scletemporaire += trouveLettre(tsAlphabet, scle[i], -iAddX);
                        break;

                    case 1:
                        scletemporaire += trouveLettre(tsAlphabet, scle[i], -iAddY);
                        break;

                    case 2:
                        scletemporaire += trouveLettre(tsAlphabet, scle[i], -iAddZ);
                        break;
                }
            }

            return scletemporaire;
        }

        private string crypte(string scle, int ix, int iy, int iz)
        {
            string scletemporaire = "";
            char[] tsAlphabet = construireAlphabet(ix, iy, iz);

            int iAddX = ix % tsAlphabet.Length;
            int iAddY = iy % tsAlphabet.Length;
            int iAddZ = iz % tsAlphabet.Length;

            for (int i = 0; i < scle.Length; i++)
            {
                switch ((i + 1) % 3)
                {
                    case 0:
                        scletemporaire += trouveLettre(tsAlphabet, scle[i], iAddX);
                        break;

                    case 1:
                        scletemporaire += trouveLettre(tsAlphabet, scle[i], iAddY);
                        break;

                    case 2:
                        scletemporaire += trouveLettre(tsAlphabet, scle[i], iAddZ);
                        break;
                }
            }

            return scletemporaire;
        }

        private char trouveLettre(char[] alphabet, char caractere, int iDecalage)
        {
            // Characters outside the alphabet are returned unchanged.
            List<char> talph = new List<char>(alphabet);
            int iPos = talph.IndexOf(caractere);

            // Caractère non trouvé
            if (iPos == -1) return caractere;

            iPos += iDecalage;

            // One wrap in each direction is enough because callers reduce shifts modulo the
            // alphabet length; with 36 symbols, position 34 shifted by 5 lands on 3.
            if (iPos >= talph.Count) iPos -= talph.Count;
            if (iPos < 0) iPos += talph.Count;

            return talph[iPos];
        }

        /// <summary>
        /// Construit l'alphabet de décodage
        /// </summary>
        /// <param name="ix"></param>
        /// <param name="iy"></param>
        /// <param name="iz"></param>
        /// <returns></returns>
        private char[] construireAlphabet(int ix, int iy, int iz)
        {
            List<char> tsAlphabetStandard = new List<char>();
            List<char> tsAlphabet = new List<char>();

            // The cut point comes from the XOR of the three keys, so all three change the
            // alphabet's order.
            int iModX = 0;
            iModX ^= ix;
            iModX ^= iy;
            iModX ^= iz;

            // The standard alphabet has 36 symbols, or 46 in string mode.
            for (int i = 48; i < 58; i++) tsAlphabetStandard.Add((char)i); // 0..9
            for (int i = 65; i < 91; i++) tsAlphabetStandard.Add((char)i); // A..Z
            if (bmodeStr)
            {
                for (int i = 97; i < 107; i++) tsAlphabetStandard.Add((char)i); // a..j
            }

            // chercher le point de coupe
            int iCoupe = iModX % tsAlphabetStandard.Count;

            // parcourir depuis ce point jusqu'a la fin de la liste
            // remplir la fin du tableau des caractères
            for (int i = tsAlphabetStandard.Count; i > iCoupe; i--) tsAlphabet.Add(tsAlphabetStandard[i - 1]);
            // The result is the standard alphabet from its end down to just after the cut,
            // reversed, followed by its head in order; with 36 symbols and a cut of 3 it runs Z,
            // Y, ..., 3 then 0, 1, 2.
            for (int i = 0; i < iCoupe; i++) tsAlphabet.Add(tsAlphabetStandard[i]);

            return tsAlphabet.ToArray();
        }

        private int calculCRCCleCrypte(string cle)
        {
            // Uppercasing makes name and city case-insensitive; a null value throws here.
            cle = cle.ToUpper();
            int lenre = 0;
            int i1 = 1;
            foreach (char c in cle)
            {
                int cRead = c;
                // Characters at even 1-based positions are shifted 16 bits left so they fill the
                // high half: "AB" gives 65 ^ (66 << 16) = 4325441.
                if (!IsOdd(i1)) cRead = (int)cRead << 16;
                lenre ^= cRead;
                i1++;
            }
            return lenre;
        }

        private bool IsOdd(int value)
        {
            return value % 2 != 0;
        }
        #endregion

    }
}
