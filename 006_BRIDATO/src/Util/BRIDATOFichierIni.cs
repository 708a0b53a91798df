using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace BRIDATO.Util
{
    /// <summary>
    /// Reads an INI file ([SECTION] then KEY=VALUE lines, ";" comments) like the Windows profile
    /// functions: section and key names are case-insensitive, values are trimmed. A file without
    /// byte-order mark is read as code page 1252.
    /// </summary>
    public class BRIDATOFichierIni
    {
        private readonly Dictionary<string, List<KeyValuePair<string, string>>> sections =
            new Dictionary<string, List<KeyValuePair<string, string>>>(StringComparer.OrdinalIgnoreCase);

        public BRIDATOFichierIni(string psFichier)
        {
            List<KeyValuePair<string, string>> section = null;
            BRIDATOMemoryStream flux = new BRIDATOMemoryStream(File.ReadAllText(psFichier, Encoding.GetEncoding(1252)));
            string sLigne;
            while ((sLigne = flux.ReadLine()) != null)
            {
                sLigne = sLigne.Trim();
                if (sLigne.Length == 0 || sLigne[0] == ';')
                {
                    continue;
                }
                if (sLigne[0] == '[' && sLigne.EndsWith("]"))
                {
                    string sNom = sLigne.Substring(1, sLigne.Length - 2).Trim();
                    if (!sections.TryGetValue(sNom, out section))
                    {
                        section = new List<KeyValuePair<string, string>>();
                        sections.Add(sNom, section);
                    }
                    continue;
                }
                if (section == null)
                {
                    continue;
                }
                int iEgal = sLigne.IndexOf('=');
                string sCle = (iEgal < 0 ? sLigne : sLigne.Substring(0, iEgal)).Trim();
                string sValeur = iEgal < 0 ? "" : sLigne.Substring(iEgal + 1).Trim();
                if (sValeur.Length > 1 && sValeur[0] == '"' && sValeur[sValeur.Length - 1] == '"')
                {
                    sValeur = sValeur.Substring(1, sValeur.Length - 2);
                }
                if (!section.Any(T => String.Equals(T.Key, sCle, StringComparison.OrdinalIgnoreCase)))
                {
                    section.Add(new KeyValuePair<string, string>(sCle, sValeur));
                }
            }
        }

        /// <summary>
        /// Value of the key in the section, psDefaut when either is missing.
        /// </summary>
        public string GetSetting(string psSection, string psCle, string psDefaut)
        {
            List<KeyValuePair<string, string>> section;
            if (sections.TryGetValue(psSection, out section))
            {
                foreach (KeyValuePair<string, string> kv in section)
                {
                    if (String.Equals(kv.Key, psCle, StringComparison.OrdinalIgnoreCase))
                    {
                        return kv.Value;
                    }
                }
            }
            return psDefaut;
        }

        /// <summary>
        /// Key names of the section in file order, empty when the section is missing.
        /// </summary>
        public string[] EnumSection(string psSection)
        {
            List<KeyValuePair<string, string>> section;
            if (!sections.TryGetValue(psSection, out section))
            {
                return new string[0];
            }
            return section.Select(T => T.Key).ToArray();
        }

        /// <summary>
        /// A text held in memory, read line by line (CR, LF or CRLF ends a line); ReadLine gives
        /// null at the end.
        /// </summary>
        public class BRIDATOMemoryStream : MemoryStream
        {
            private readonly StreamReader lecteur;

            public BRIDATOMemoryStream(string psTexte) : base(Encoding.UTF8.GetBytes(psTexte ?? ""))
            {
                lecteur = new StreamReader(this, Encoding.UTF8);
            }

            public string ReadLine()
            {
                return lecteur.ReadLine();
            }
        }
    }
}
