/*
 * Works out what a DiaClient installation is licensed for, from the LICENCE section of the
 * parameter table. The constructor first counts the evaluation days left from an encrypted install
 * timestamp, which it writes on the first run. It then decodes the 18-character main key into
 * application, distributor, seat count, mobile counts and option bits, and adds the options from
 * each extra "LICENCE_" key. CalculOptionWeb must then be called to fill optionsWeb for the
 * connection's current address, because the int and BRIDATOEnumOptionWeb overloads of
 * isOptionDisponible read only that map. The label methods turn web option codes into display
 * text, and Banque flattens a bank relation record for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Classe de gestion de la licence DiaClient
    /// </summary>
    [Obfuscation(Exclude = false, ApplyToMembers = true, StripAfterObfuscation = true)]
    public sealed class BRIDATOLicenceDia
    {
        /// <summary>
        /// Length of the evaluation period in days, counted from the install timestamp stored in
        /// DATEINSTALL_CRYPTE.
        /// </summary>
        private const int NB_JOUR_EVALUATION = 45;
        private const int NB_JOUR_VERSION_TEMP = 90;

        Distributeur distributeur;
        Application application;
        /// <summary>
        /// Filled first from the bit field of the main key, then extended by the extra keys; it
        /// stays null until a key has been decoded, and isOptionDisponible(Option) then answers
        /// false.
        /// </summary>
        List<Option> options;
        /// <summary>
        /// Stays null until CalculOptionWeb runs; keys are web option codes or custom tile codes
        /// below -2000, and values are enum names or "_OPTION_TUILEPERSO_n".
        /// </summary>
        public Dictionary<int, string> optionsWeb;
        /// <summary>
        /// Set from the third decoded key byte (0 to 255), then replaced by the unit count of a
        /// valid _OPTION_NBPOSTE extra key when there is one.
        /// </summary>
        private int inbconnectionmax;
        /// <summary>
        /// Clamped at 0; a value of 0 with no main key makes the constructor throw.
        /// </summary>
        private int inbjourrestant;
        private int iGamme;
        /// <summary>
        /// Read from two hex digits of the key; any value of 254 or more is stored as 500.
        /// </summary>
        private int inbNomade;
        /// <summary>
        /// Decoded like inbNomade, including the 254-or-more to 500 rule, and returned by
        /// getNbGedExpertNomade.
        /// </summary>
        private int inbDistant;

        public enum Application
        {
            _DIACLIENT_SQL = 5,
            _VISIONNAIR_SQL = 10,
            _GEDEXPERT = 60,
        }

        public enum Distributeur
        {
            _Distrib_AZUR = 1,
            _Distrib_TELNOREN = 2,
        }

        /// <summary>
        /// The power-of-two members match the bits decoded from the main key, and only bits 0 to 14
        /// (up to 16384) are ever read from it; members from 1000000 up can only come from the ids
        /// returned for the extra keys.
        /// </summary>
        public enum Option
        {
            /// <summary>
            /// Active les fonctions propres a la gestion Electronique de Documents
            /// </summary>
            _Option_GED = 1,
            _Option_MESSAGERIE = 2,
            _Option_PLANNING = 4,
            _Option_EVENEMENT = 8,
            _Option_INFOPLUS = 16,
            _Option_GI = 32,
            _Option_GEDWEB = 64,
            _Option_COMPTA_AUX = 128,
            _Option_PUBLIPOSTAGE = 256,
            _Option_CHARGES = 512,
            _Option_FUSION = 1024,
            _Option_PANIERE = 2048,
            _Option_MAILOLOOK = 4096,
            _Option_SYNCHOLOOK = 8192,
            _Option15 = 16384,
            _Option16 = 32768,
            _Option17 = 65536,
            _Option18 = 131072,
            _Option19 = 262144,
            _Option20 = 524288,

            _Option_CTI = 1000000,
            _Option_GED_DELOC = 1000001,
            _OPTION_GED_INTEGRATION_AUTO = 1000002,
            _OPTION_ACDFACT = 1000003,
            /// <summary>
            /// Utilisé pour l'option i-GED illimité (engine) 
            /// Définie dans les paramètres une fois pour toute et non livrée, 
            /// au cas par cas
            /// </summary>
            _OPTION_IGED_ILLIMITE = 1000004,

            _OPTION_IDIACLIENT_MOBILE = 1000005,
            _OPTION_SCANSTATION = 1000006,
            _OPTION_SERVEUR_SIGNEXPERT = 1000007,
            _OPTION_CLIENT_SIGNEXPERT = 1000008,

            _OPTION_ICOMPTE_ILLIMITE = 1000009,
            _OPTION_ICOMPTA_ILLIMITE = 1000010,

            _OPTION_MYREPORT = 1000011,
            _OPTION_TSE = 1000012,
            _OPTION_NBPOSTE = 1000013,

            _OPTION_ABBYYPLUS = 1000015,

            _OPTION_ACDPAIE = 1000016,
            _OPTION_ZALRALIN = 1000017,

            /// <summary>
            /// Added only when the LICENCE_WEB extra key validates; CalculOptionWeb and
            /// RecupererOptionsWebDossier return no web option without it.
            /// </summary>
            _OPTION_IXVINEX = 9999999
        }
        private const Int32 optionMax = 100013;


        /// <summary>
        /// Custom tile codes are strictly below this value, so -2000 itself is not a tile; labels
        /// drop the offset, so -2003 gives Math.Abs(-2003 + 2000) = 3, which yields
        /// "_OPTION_TUILEPERSO_3".
        /// </summary>
        public const int nbNumOptionMaxTuilesPerso = -2000; // on accepte maximum 10 tuiles perso
        public const int nbNumOptionMinTuilesPerso = -2010; // on accepte maximum 10 tuiles perso

        /// <summary>
        /// Kept for the later queries; CalculOptionWeb casts it to IACDConnexionDia, so connections
        /// used for web options must implement that interface.
        /// </summary>
        private BRIDATOBddCnx _cnx;
        public BRIDATOLicenceDia(BRIDATOBddCnx cnx)
        {
            _cnx = cnx;
            BRIDATOTableParametre tableP = new BRIDATOTableParametre(cnx);
            BRIDATOEnrParametre[] param = tableP.getParamlicence();
            // FirstOrDefault returns null for any entry that is missing from the parameter table.
            String sNom = param.Where(T => T.sSection == "LICENCE" && T.sEntree == "NOM_LICENCE").Select(T => T.sValeur).FirstOrDefault();
            String sVille = param.Where(T => T.sSection == "LICENCE" && T.sEntree == "VILLE_LICENCE").Select(T => T.sValeur).FirstOrDefault();

            String cle = param.Where(T => T.sSection == "LICENCE" && T.sEntree == "LICENCE").Select(T => T.sValeur).FirstOrDefault();
            String sInstall = param.Where(T => T.sSection == "LICENCE" && T.sEntree == "DATEINSTALL_CRYPTE").Select(T => T.sValeur).FirstOrDefault();
            // Serves as the install timestamp on the first run, then is overwritten with the
            // parsed stored timestamp.
            DateTime dNow = DateTime.Now;
            // La date d'installation est gardée en date et heure (AAAAMMJJHHMMSS) : en heure seule
            // (Format.Heure = HHMM), elle n'était jamais valide et l'évaluation finissait dès la
            // deuxième connexion.
            if (string.IsNullOrEmpty(sInstall))
            {
                // First run: the full period is granted and the current timestamp is stored
                // encrypted, so later runs count from it; this happens whether or not a key is
                // present.
                inbjourrestant = NB_JOUR_EVALUATION;
                BRIDATO.DiaClient.Gestion.Parametres.BRIDATOParametres para = new BRIDATO.DiaClient.Gestion.Parametres.BRIDATOParametres(cnx);
                para.setParam("LICENCE", "DATEINSTALL_CRYPTE", BRIDATOCryptographie.BRIDATOCrypte(BRIDATODate.DateTimeVersDateChaine(dNow, BRIDATODate.Format.AAAAMMJJHHMMSS), false));
            }
            else
            {
                sInstall = BRIDATOCryptographie.BRIDATODecrypte(sInstall, false);
                // A stored value that does not decrypt to a valid timestamp leaves no evaluation
                // day.
                if (!BRIDATODate.DateValide(sInstall, BRIDATODate.Format.AAAAMMJJHHMMSS))
                {
                    //Essai Violé
                    inbjourrestant = 0;
                }
                else
                {
                    dNow = BRIDATODate.DateChaineVersDateTime(sInstall, BRIDATODate.Format.AAAAMMJJHHMMSS);
                    // Whole elapsed days are truncated: 10.7 days after install gives 45 - 10 =
                    // 35, and 50 days gives -5, which is clamped to 0 below.
                    inbjourrestant = NB_JOUR_EVALUATION - (int)(DateTime.Now - dNow).TotalDays;
                    if (inbjourrestant < 0)
                    {
                        inbjourrestant = 0;
                    }
                }
            }

            // An expired evaluation blocks start-up only when there is no key; once a key exists,
            // only the key checks decide.
            if (inbjourrestant == 0 && String.IsNullOrEmpty(cle))
            {
                throw new BRIDATOLicenceException("Version d'évaluation terminée");
            }

            if (!string.IsNullOrEmpty(cle))
            {

                try
                {
                    CalculeCle(sNom, sVille, cle);

                    // The Length > 7 test keeps Substring(0, 8) in range; the prefix must already
                    // be upper case, and only the rest of the name is upper-cased, so
                    // "LICENCE_web" becomes "LICENCE_WEB".
                    PackSql[] packSqls = param.Where(T => T.sSection == "LICENCE" && T.sEntree.Length > 7 && T.sEntree.Substring(0, 8) == "LICENCE_").Select(T => new PackSql(T.sEntree.ToUpper(), T.sValeur)).ToArray();
                    CalculPaqkSql(sNom, sVille, packSqls);
                }
                catch (Exception ex)
                {
                    // Licence and other BRIDATOException errors pass through unchanged; any other
                    // failure, such as a FormatException from a non-hex key character, becomes a
                    // licence exception.
                    if (ex is BRIDATOException) { throw ex; }
                    throw new BRIDATOLicenceException("Erreur lors du calcul de la licence.\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Decodes a key without touching the database: no evaluation date, no extra keys, and _cnx
        /// stays null.
        /// </summary>
        internal BRIDATOLicenceDia(String nom, String ville, String cle)
        {
            CalculeCle(nom, ville, cle);
        }

        /// <summary>
        /// Key layout: 16 hex characters for 8 data bytes, then one hex digit (irefNom) that
        /// offsets the data, then a checksum digit (icleCode); any failed check throws
        /// BRIDATOLicenceException.
        /// </summary>
        private void CalculeCle(String nom, String ville, String cle)
        {
            if (cle.Length != 18)
            {
                throw new BRIDATOLicenceException("La clé saisie est invalide");
            }

            // The letter O is read as the digit zero, so a typed O still parses as hex.
            cle = cle.ToUpper().Replace("O", "0");
            String scode = cle.Substring(16, 2);
            int icleCode = int.Parse(scode.Substring(1, 1), System.Globalization.NumberStyles.HexNumber);
            int irefNom = int.Parse(scode.Substring(0, 1), System.Globalization.NumberStyles.HexNumber);

            cle = cle.Substring(0, 16);

            if (icleCode > 15 || irefNom > 15 || irefNom < 0 || icleCode < 0)
            {
                throw new BRIDATOLicenceException("La clé saisie est invalide");
            }

            int icompte = 1;
            List<byte> DataLicence = new List<byte>();
            int ikey;
            int ikeytest;
            String sCleHexa;
            int iPos;
            int ilglicence;
            // Steps two characters at a time; each pair is one byte, minus its 1-based position
            // and irefNom, wrapped mod 256: pair "4B" (75) at position 1 with irefNom 2 gives 72,
            // and "01" with irefNom 3 gives -3 + 256 = 253.
            for (iPos = 0; iPos < cle.Length; iPos++, iPos++)
            {
                ilglicence = int.Parse(cle.Substring(iPos, 2), System.Globalization.NumberStyles.HexNumber);
                ilglicence = ilglicence - icompte - irefNom;
                if (ilglicence < 0) { ilglicence += 256; }
                DataLicence.Add((byte)ilglicence);
                icompte++;
            }
            
            // The checksum adds each byte plus its 1-based index minus irefNom, then takes the sum
            // mod 15; since the result is 0 to 14, a checksum digit of F never matches.
            ikeytest = 0;
            for (int i = 0; i < DataLicence.Count; i++)
            {
                ikeytest += (DataLicence[i] + i + 1 - irefNom);
            }
            ikeytest = ikeytest % 15;
            if (icleCode != ikeytest)
            {
                throw new BRIDATOLicenceException("La clé saisie est invalide");
            }

            // The remainder of byte 0 mod 5 does two jobs: a remainder of 2 to 4 turns on the name
            // check, and the remainder is then subtracted to give the application code.
            ikey = (DataLicence[0] % 5);

            if (ikey > 1)
            {
                int isomme = 0;
                icompte = 1;
                // Name and town are each padded to 30 characters and not cut, so longer values add
                // more terms; each character adds its code plus its 1-based position minus
                // irefNom.
                String cleNom = nom.PadRight(30) + ville.PadRight(30);
                for (iPos = 0; iPos < cleNom.Length; iPos++)
                {
                    char caractere = cleNom[iPos];
                    isomme += ((int)caractere + icompte - irefNom);
                    icompte++;
                }

                // The modulus is irefNom * 9, or 95 when irefNom is 0, and the result must equal
                // decoded byte 1.
                if (irefNom > 0)
                {
                    ikeytest = isomme % (irefNom * 9);
                }
                else
                {
                    ikeytest = isomme % 95;
                }

                if (ikeytest != DataLicence[1])
                {
                    throw new BRIDATOLicenceException("La clé saisie est invalide");
                }
            }

            // Example: byte 77 gives 77 % 5 = 2, so the name is checked and ikey = 75; byte 70
            // gives remainder 0, so there is no name check and ikey = 70.
            ikey = DataLicence[0] - ikey;

            switch (ikey)
            {
                case 70:
                    application = Application._GEDEXPERT;
                    distributeur = Distributeur._Distrib_TELNOREN;
                    break;
                case 75:
                    application = Application._DIACLIENT_SQL;
                    distributeur = Distributeur._Distrib_TELNOREN;
                    break;
                // Any other code is cast as it is, even when Application does not define it; byte
                // 10, for example, gives 10 with remainder 0, which is _VISIONNAIR_SQL for
                // _Distrib_AZUR.
                default:
                    application = (Application)ikey;
                    distributeur = Distributeur._Distrib_AZUR;
                    break;
            }

            inbconnectionmax = DataLicence[2];
            sCleHexa = "";

            // Bytes 3 to 7 are rewritten as 10 hex characters, which are then split by position
            // into the fields below.
            for (int i = 3; i < DataLicence.Count; i++)
            {
                sCleHexa += DataLicence[i].ToString("X2");
            }
            // The first character is read as a decimal digit, so a value of A to F there throws
            // FormatException.
            iGamme = Convert.ToInt16(sCleHexa.Substring(0, 1));
            // Characters 1-2 give the mobile count and characters 3-4 the remote count, both read
            // as hex.
            inbNomade = int.Parse(sCleHexa.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
            inbDistant = int.Parse(sCleHexa.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);

            if (inbNomade >= 254) { inbNomade = 500; }
            if (inbDistant >= 254) { inbDistant = 500; }

            String scode1;
            // The option field runs from character 5 up to the first F, or to the end, and is read
            // as decimal, not hex: "0009F" gives "0009", which is 9, so bits 1 and 8 give
            // _Option_GED and _Option_EVENEMENT.
            int iPos1 = sCleHexa.IndexOf("F", 5);
            if (iPos1 == -1) { iPos1 = sCleHexa.Length; }
            scode1 = sCleHexa.Substring(5, iPos1 - 5);
            // An F at character 5 leaves an empty field, which means no option; a five-digit value
            // above 32767 makes Convert.ToInt16 throw OverflowException.
            if (String.IsNullOrEmpty(scode1)) { scode1 = "0"; }
            icleCode = Convert.ToInt16(scode1);
            options = new List<Option>();
            // Only bits 0 to 14 are tested, so _Option16 and higher can never come from the main
            // key.
            for (int i = 0; i < 15; i++)
            {
                int id = (int)Math.Pow(2, i);
                if (Convert.ToInt16(icleCode & id) != 0)
                {
                    options.Add((Option)id);
                }
            }
        }

        /// <summary>
        /// Each extra key is checked on its own by BRIDATOLicence.analyseLicence, and one that
        /// fails is skipped without an error; options is already non-null here because CalculeCle
        /// ran first in the constructor.
        /// </summary>
        private void CalculPaqkSql(String nom, String ville, PackSql[] packSqls)
        {
            bool bLicenceWeb;
            foreach (PackSql pack in packSqls)
            {
                bLicenceWeb = pack.nom == "LICENCE_WEB";
                try
                {
                    BRIDATOLicence licence = new BRIDATOLicence();
                    licence.analyseLicence(nom, ville, pack.cle, bLicenceWeb);
                    if (!bLicenceWeb)
                    {
                        // The seat-count key does not add an option; its unit count replaces the
                        // seat count taken from the main key, and if there are several, the last
                        // valid one wins.
                        if (licence.getidOption() == (int)Option._OPTION_NBPOSTE)
                        {
                            inbconnectionmax = licence.getnbUnit();
                        }
                        else
                        {
                            // The returned id is cast to Option without checking that it is
                            // defined, and the same id can be added more than once.
                            options.Add((Option)licence.getidOption());
                        }
                    }
                    else
                    {
                        options.Add(Option._OPTION_IXVINEX);
                    }
                }
                catch
                {
                    //on n'a pas la licence web valide
                }
            }
        }
        /// <summary>
        /// Rebuilds optionsWeb on each call, and leaves it empty without _OPTION_IXVINEX. In user
        /// mode the web user's own options for the current address are reloaded first, and only
        /// licences of the address that the user also holds are kept; in other modes add-on rights
        /// depend on the desktop options instead.
        /// </summary>
        public void CalculOptionWeb()
        {
            IACDConnexionDia cnx = (IACDConnexionDia)_cnx;

            optionsWeb = new Dictionary<int, string>();
            if (!isOptionDisponible(BRIDATOLicenceDia.Option._OPTION_IXVINEX))
            {
                return;
            }
            if (cnx.Mode == BRIDATOEnumTypeConnexion.Utilisateur)
            {
                // Must run before the loop, which checks webuserEnCours.Options for each tile and
                // each web option.
                cnx.webuserEnCours.Options = new Dictionary<int, string>(new BRIDATOTableWebuser_isuite(_cnx).getOptionsWebUserAdresse(cnx.webuserEnCours, cnx.adresseEnCours));
            }
            var options = new BRIDATOTableLicence_affectation(_cnx).recupereLicencesDossiers(cnx.adresseEnCours.idId).ToList();

            foreach (BRIDATOEnrLicence_affectation option in options)
            {
                if (!Enum.IsDefined(typeof(BRIDATOEnumOptionWeb), option.iOption))
                {
                    // Tuilles PErso
                    if (option.iOption < nbNumOptionMaxTuilesPerso && (cnx.Mode != BRIDATOEnumTypeConnexion.Utilisateur || cnx.webuserEnCours.Options.ContainsKey(option.iOption)))
                    {
                        optionsWeb.Add(option.iOption, "_OPTION_TUILEPERSO_" + Math.Abs(option.iOption + 2000).ToString());
                    }
                }
                else
                {
                    BRIDATOEnumOptionWeb id = (BRIDATOEnumOptionWeb)option.iOption;

                    if (cnx.Mode == BRIDATOEnumTypeConnexion.Utilisateur)
                    {
                        // Holding any accounting edition also grants _OPTION_IBANQ_CE and
                        // _OPTION_IIMMO_CE; the ContainsKey guards stop a second edition from
                        // adding them twice.
                        if (id == BRIDATOEnumOptionWeb._OPTION_COMPTA_CLASSIC || id == BRIDATOEnumOptionWeb._OPTION_COMPTA_EVOLUTION || id == BRIDATOEnumOptionWeb._OPTION_COMPTA_PERFORMANCE || id == BRIDATOEnumOptionWeb._OPTION_COMPTA_MINI
                            || id == BRIDATOEnumOptionWeb._OPTION_COMPTA_CLASSICPLUS ||  id == BRIDATOEnumOptionWeb._OPTION_COMPTA_EVOLUTIONPLUS)
                        {
                            if (cnx.webuserEnCours.Options.ContainsKey((int)id))
                            {
                                if (!optionsWeb.ContainsKey((int)id))
                                {
                                    optionsWeb.Add((int)id, id.ToString());
                                    if (!optionsWeb.ContainsKey((int)BRIDATOEnumOptionWeb._OPTION_IBANQ_CE))
                                    {
                                        optionsWeb.Add((int)BRIDATOEnumOptionWeb._OPTION_IBANQ_CE, BRIDATOEnumOptionWeb._OPTION_IBANQ_CE.ToString());
                                    }
                                    if (!optionsWeb.ContainsKey((int)BRIDATOEnumOptionWeb._OPTION_IIMMO_CE))
                                    {
                                        optionsWeb.Add((int)BRIDATOEnumOptionWeb._OPTION_IIMMO_CE, BRIDATOEnumOptionWeb._OPTION_IIMMO_CE.ToString());
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (cnx.webuserEnCours.Options.ContainsKey((int)id))
                            {
                                if (!optionsWeb.ContainsKey((int)id))
                                {
                                    optionsWeb.Add((int)id, id.ToString());
                                }
                            }
                        }

                        
                    }
                    else
                    {
                        // Outside user mode, _OPTION_IDEPOT needs the desktop _Option_PANIERE and
                        // _OPTION_IGED needs _Option_GED; every other defined code is added as it
                        // is.
                        if (id == BRIDATOEnumOptionWeb._OPTION_IDEPOT)
                        {
                            if (isOptionDisponible(BRIDATOLicenceDia.Option._Option_PANIERE))
                            {
                                optionsWeb.Add((int)id, id.ToString());
                            }
                        }
                        else if (id == BRIDATOEnumOptionWeb._OPTION_IGED)
                        {
                            if (isOptionDisponible(BRIDATOLicenceDia.Option._Option_GED))
                            {
                                optionsWeb.Add((int)id, id.ToString());
                            }
                        }
                        else
                        {
                            optionsWeb.Add((int)id, id.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same rules as the non-user branch of CalculOptionWeb to any address, with no
        /// user filter, and returns a new map without touching optionsWeb.
        /// </summary>
        public Dictionary<int,string> RecupererOptionsWebDossier(BRIDATOEnrAdresse adresse)
        {
            Dictionary<int, string> optionsWebDossier = new Dictionary<int, string>();
            if (!isOptionDisponible(BRIDATOLicenceDia.Option._OPTION_IXVINEX))
            {
                return optionsWebDossier;
            }

            // The licences looked up are those assigned to the address passed in, not to the
            // connection's current address.
            var options = new BRIDATOTableLicence_affectation(_cnx).recupereLicencesDossiers(adresse.idId);

            if (options.Length > 0)
            {
                foreach (BRIDATOEnrLicence_affectation option in options)
                {
                    if (!Enum.IsDefined(typeof(BRIDATOEnumOptionWeb), option.iOption))
                    {
                        // Tuilles PErso
                        if (option.iOption < nbNumOptionMaxTuilesPerso)
                        {
                            optionsWebDossier.Add(option.iOption, "_OPTION_TUILEPERSO_" + Math.Abs(option.iOption + 2000).ToString());
                        }
                    }
                    else
                    {
                        BRIDATOEnumOptionWeb id = (BRIDATOEnumOptionWeb)option.iOption;
                        if (id == BRIDATOEnumOptionWeb._OPTION_IDEPOT)
                        {
                            if (isOptionDisponible(BRIDATOLicenceDia.Option._Option_PANIERE))
                            {
                                optionsWebDossier.Add((int)id, id.ToString());
                            }
                        }
                        else if (id == BRIDATOEnumOptionWeb._OPTION_IGED)
                        {
                            if (isOptionDisponible(BRIDATOLicenceDia.Option._Option_GED))
                            {
                                optionsWebDossier.Add((int)id, id.ToString());
                            }
                        }
                        else
                        {
                            optionsWebDossier.Add((int)id, id.ToString());
                        }
                    }
                }
            }

            return optionsWebDossier;
        }

        /// <summary>
        /// Checks only options from the main key and the extra keys; answers false until a key has
        /// been decoded.
        /// </summary>
        public bool isOptionDisponible(Option option)
        {
            if (options == null) { return false; }
            return options.Contains(option);
        }

        public bool isOptionDisponible(BRIDATOEnumOption option)
        {
            // Maps by numeric value, so a BRIDATOEnumOption member matches only the Option member
            // with the same number.
            return isOptionDisponible((Option)(int)option);
        }

        public bool isOptionDisponible(BRIDATOEnumOptionWeb option)
        {
            // Reads only the map built by CalculOptionWeb, so this answers false until that method
            // has run.
            if (optionsWeb == null) { return false; }
            return optionsWeb.ContainsKey((int)option);
        }

        public bool isOptionDisponible(int option)
        {
            if (optionsWeb == null) { return false; }
            return optionsWeb.ContainsKey(option);
        }

        /// <summary>
        /// Retourn le nombre max de poste en licence
        /// </summary>
        public int getNbConnection()
        {
            return inbconnectionmax;
        }

        /// <summary>
        /// retourn le nombre de nomade en licence
        /// </summary>
        public int getNbNomade()
        {
            return inbNomade;
        }

        /// <summary>
        /// retourn le nombre de GED experts en licence ( nomade)
        /// </summary>
        public int getNbGedExpertNomade()
        {
            return inbDistant;
        }


        /// <summary>
        /// Adds up the option values; with only key bits this gives back the bit mask (GED and
        /// EVENEMENT give 9), but extra-key ids of 1000000 and up are added too, and duplicates are
        /// counted each time.
        /// </summary>
        public int getOptions()
        {
            int iOption = 0;
            foreach (Option option in this.options)
            {
                iOption += (int)option;
            }

            return iOption;
        }

        /// <summary>
        /// A tile code is looked up in the tile table, with "Tuile perso" as the fallback;
        /// accounting, payroll and collection editions share one product label, and any other code
        /// returns its enum name or, if undefined, its number.
        /// </summary>
        public string getLibelle(int option)
        {
            if (!Enum.IsDefined(typeof(BRIDATOEnumOptionWeb), option))
            {
                if (option < nbNumOptionMaxTuilesPerso)
                {
                    BRIDATOEnrWeb_tuiles tuile = new BRIDATOTableWeb_tuiles(_cnx).RecupererTuile(option);
                    if (tuile == null)
                    {
                        return "Tuile perso";
                    }
                    return tuile.sNom;
                }
            }
            else
            {
                switch ((BRIDATOEnumOptionWeb)option)
                {
                    case BRIDATOEnumOptionWeb._OPTION_IADMIN:
                        return "i-Admin";
                    case BRIDATOEnumOptionWeb._OPTION_IDOSSIER:
                        return "i-Dossier";
                    case BRIDATOEnumOptionWeb._OPTION_IACQUISITION:
                        return "i-Acquisition";
                    case BRIDATOEnumOptionWeb._OPTION_IDEPOT:
                        return "i-Dépôt";
                    case BRIDATOEnumOptionWeb._OPTION_IGED:
                        return "i-Ged";
                    case BRIDATOEnumOptionWeb._OPTION_ICOMPTE:
                        return "i-Comptes";
                    case BRIDATOEnumOptionWeb._OPTION_ICOMPTA:
                        return "i-Compta";
                    case BRIDATOEnumOptionWeb._OPTION_COMPTA_MINI:
                    case BRIDATOEnumOptionWeb._OPTION_COMPTA_CLASSIC:
                    case BRIDATOEnumOptionWeb._OPTION_COMPTA_EVOLUTION:
                    case BRIDATOEnumOptionWeb._OPTION_COMPTA_PERFORMANCE:
                    case BRIDATOEnumOptionWeb._OPTION_COMPTA_CLASSICPLUS:
                    case BRIDATOEnumOptionWeb._OPTION_COMPTA_EVOLUTIONPLUS:
                        return "Comptabilité";
                    case BRIDATOEnumOptionWeb._OPTION_MEG:
                        return "MEG";
                    case BRIDATOEnumOptionWeb._OPTION_ACDPAIE:
                        return "PaieExpert";
                    case BRIDATOEnumOptionWeb._OPTION_IPREPAIE_MOINS_DE_10:
                    case BRIDATOEnumOptionWeb._OPTION_IPREPAIE_MOINS_DE_50:
                    case BRIDATOEnumOptionWeb._OPTION_IPREPAIE_PLUS_DE_50:
                        return "i-Paie";
                    case BRIDATOEnumOptionWeb._OPTION_XAMBOX_FREE:
                    case BRIDATOEnumOptionWeb._OPTION_XAMBOX_FULL:
                        return "i-Collecte";
                    case BRIDATOEnumOptionWeb._OPTION_IBANQUE:
                        return "i-Banque";
                    case BRIDATOEnumOptionWeb._OPTION_IBANQ_CE:
                        return "BRIDATO Banque";
                    case BRIDATOEnumOptionWeb._OPTION_IIMMO_CE:
                        return "Immo";
                    case BRIDATOEnumOptionWeb._OPTION_ISALARIE:
                        return "i-Salarié";
                    case BRIDATOEnumOptionWeb._OPTION_ISTATS:
                        return "i-Stats";
                    case BRIDATOEnumOptionWeb._OPTION_DEMATCOLLECT:
                        return "i-Collecte";
                    case BRIDATOEnumOptionWeb._OPTION_WAIBI:
                        return "Waibi";
                    default:
                        break;
                }
            }

            return option.ToString();
        }

        /// <summary>
        /// Needs no database: tile codes get the synthetic name used in optionsWeb, and any other
        /// code returns its enum name or, if undefined, its number.
        /// </summary>
        public static string getLibelleOptionWeb(int option)
        {
            if (!Enum.IsDefined(typeof(BRIDATOEnumOptionWeb), option))
            {
                if (option < nbNumOptionMaxTuilesPerso) { return "_OPTION_TUILEPERSO_" + Math.Abs(option + 2000).ToString(); }
            }

            return ((BRIDATOEnumOptionWeb)option).ToString();
        }

        /// <summary>
        /// Like getLibelle, but gives the edition-level text (salary band, accounting edition,
        /// number of collectors) in place of the shared product name.
        /// </summary>
        public string getLibelleComplet(int option)
        {
            if (!Enum.IsDefined(typeof(BRIDATOEnumOptionWeb), option))
            {
                if (option < nbNumOptionMaxTuilesPerso)
                {
                    BRIDATOEnrWeb_tuiles tuile = new BRIDATOTableWeb_tuiles(_cnx).RecupererTuile(option);
                    if (tuile == null)
                    {
                        return "Tuile perso";
                    }
                    return tuile.sNom;
                }
            }

            BRIDATOEnumOptionWeb option2 = (BRIDATOEnumOptionWeb)option;
            switch (option2)
            {
                case BRIDATOEnumOptionWeb._OPTION_IADMIN:
                    return "i-Admin";
                case BRIDATOEnumOptionWeb._OPTION_IDOSSIER:
                    return "i-Dossier";
                case BRIDATOEnumOptionWeb._OPTION_IACQUISITION:
                    return "i-Acquisition";
                case BRIDATOEnumOptionWeb._OPTION_IDEPOT:
                    return "i-Dépôt";
                case BRIDATOEnumOptionWeb._OPTION_IGED:
                    return "i-Ged";
                case BRIDATOEnumOptionWeb._OPTION_ICOMPTE:
                    return "i-Comptes";
                case BRIDATOEnumOptionWeb._OPTION_ICOMPTA:
                    return "i-Compta";
                case BRIDATOEnumOptionWeb._OPTION_MEG:
                    return "MEG";
                case BRIDATOEnumOptionWeb._OPTION_ACDPAIE:
                    return "BRIDATOPaie";
                case BRIDATOEnumOptionWeb._OPTION_IPREPAIE_MOINS_DE_10:
                    return "<10 salariés";
                case BRIDATOEnumOptionWeb._OPTION_IPREPAIE_MOINS_DE_50:
                    return "<50 salariés";
                case BRIDATOEnumOptionWeb._OPTION_IPREPAIE_PLUS_DE_50:
                    return "Salariés illimités";
                case BRIDATOEnumOptionWeb._OPTION_COMPTA_MINI:
                    return "Mini";
                case BRIDATOEnumOptionWeb._OPTION_COMPTA_CLASSIC:
                    return "Classic";
                case BRIDATOEnumOptionWeb._OPTION_COMPTA_CLASSICPLUS:
                    return "Classic+";
                case BRIDATOEnumOptionWeb._OPTION_COMPTA_EVOLUTION:
                    return "Evolution";
                case BRIDATOEnumOptionWeb._OPTION_COMPTA_EVOLUTIONPLUS:
                    return "Evolution+";
                case BRIDATOEnumOptionWeb._OPTION_COMPTA_PERFORMANCE:
                    return "Performance";
                case BRIDATOEnumOptionWeb._OPTION_XAMBOX_FREE:
                    return "1 collecteur (gratuit)";
                case BRIDATOEnumOptionWeb._OPTION_XAMBOX_FULL:
                    return "Collecteurs illimités";
                case BRIDATOEnumOptionWeb._OPTION_IBANQUE:
                    return "i-Banque";
                case BRIDATOEnumOptionWeb._OPTION_IBANQ_CE:
                    return "BRIDATO Banque";
                case BRIDATOEnumOptionWeb._OPTION_IIMMO_CE:
                    return "Immo";
                case BRIDATOEnumOptionWeb._OPTION_ISALARIE:
                    return "i-Salarié";
                case BRIDATOEnumOptionWeb._OPTION_ISTATS:
                    return "i-Stats";
                case BRIDATOEnumOptionWeb._OPTION_DEMATCOLLECT:
                    return "i-Collecte";
                case BRIDATOEnumOptionWeb._OPTION_WAIBI:
                    return "Waibi";
                default:
                    break;
            }

            return option2.ToString();
        }

        /// <summary>
        /// Classe d'exception spécifique a la gestion de la licence DiaClient
        /// </summary>
        public class BRIDATOLicenceException : BRIDATOException
        {
            /// <summary>
            /// Message d'erreur
            /// </summary>
            /// <param name="psMessage">message d'erreur</param>
            public BRIDATOLicenceException(string psMessage)
                : base("Licence DiaClient invalide : " + psMessage)
            {
                
            }
        }

        /// <summary>
        /// Pairs the upper-cased parameter name of an extra key with its raw key value.
        /// </summary>
        private class PackSql
        {
            public string nom;
            public string cle;
            public PackSql(string nom, string cle)
            {
                this.nom = nom;
                this.cle = cle;
            }
        }

    }
    /// <summary>
    /// Flat view of one bank relation, built by BRIDATOTableBanque_clt for the default bank and for
    /// the client's list of banks.
    /// </summary>
    public class Banque
    {
        public bool isDefaut = false;
        public bool isBanqueClient = false;
        public Int64 Rel_ID = 0;
        public Int64 Rel_ADR_ID = 0;
        public Int64 iADR = 0;
        public String Libelle = "";
        public String Domiciliation = "";
        public String RIB = "";
        public String IBAN = "";
        public String BIC = "";
        public String Ville = "";
        public String Adresse1 = "";
        public String Adresse2 = "";
        public String Adresse3 = "";
        public String CodePostal = "";
        public String RelTypeLibelle = "";
        public String RelTypeCode = "";
        public String RUM = "";
        public String dDateRum = "";
        public String dDateFrst = "";
        public String Pays = "";
        public Banque()
        { }
        internal Banque(BRIDATOEnrRelation relation, Int64 relidBanqueDefaut)
        {
            Libelle = relation.sLibelle;
            Rel_ADR_ID = relation.oAdresseID != null ? relation.oAdresseID.idId : 0;
            // When the relation's address differs from its linked address record, the details come
            // from the client bank record and the bank counts as the client's own; otherwise they
            // come from the linked address record.
            if (relation.idAdr != Rel_ADR_ID)
            {
                if (relation.oBanque_cltID != null)
                {
                    Domiciliation = relation.oBanque_cltID.sDomiciliation;
                    Adresse1 = relation.oBanque_cltID.sAdr1;
                    Adresse2 = relation.oBanque_cltID.sAdr2;
                    Adresse3 = relation.oBanque_cltID.sAdr3;
                    CodePostal = relation.oBanque_cltID.sCp;
                    Ville = relation.oBanque_cltID.sVille;
                }
                isBanqueClient = true;
            }
            else
            {
                if (relation.oAdresseID != null)
                {
                    Domiciliation = relation.oAdresseID.sNom;
                    Adresse1 = relation.oAdresseID.sAdr1;
                    Adresse2 = relation.oAdresseID.sAdr2;
                    Adresse3 = relation.oAdresseID.sAdr3;
                    CodePostal = relation.oAdresseID.sPostalCode;
                    Ville = relation.oAdresseID.sVille;
                }
                isBanqueClient = false;
            }
            RIB = relation.sRib;
            IBAN = relation.sIban;
            BIC = relation.sBic;
            RUM = relation.sRum;
            dDateRum = relation.dDateRum;
            dDateFrst = relation.dDateFrst;
            // The country is taken from the IBAN and not from the address fields.
            Pays = BRIDATOChaine.getPaysFromIban(IBAN);
            Rel_ID = relation.idId;
            Rel_ADR_ID = relation.oAdresseID != null ? relation.oAdresseID.idId : 0;
            iADR = relation.idAdr;
            RelTypeLibelle = relation.oRelation_type != null ? relation.oRelation_type.sLibelle : "";
            RelTypeCode = relation.oRelation_type != null ? relation.oRelation_type.sCode : "";
            // Marks the relation whose id equals the default bank relation id of the address,
            // which the client bank list then sorts first.
            isDefaut = Rel_ID == relidBanqueDefaut;
        }
    }
}
