using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace BRIDATO.Teledeclaration.Metier.Outils
{
    /// <summary>
    /// Outils utilisés pour lire / écrire / décoder les fichiers
    /// et pièces jointes du système de télédéclaration.
    /// </summary>
    internal class OutilsFichiers
    {
        /// <summary>
        /// Crée un nom de fichier unique pour le répertoire donné, avec
        /// l'extension "XML".
        /// </summary>
        /// <remarks>Si le nom de fichier est vide, "defaut" est utilisé.</remarks>
        /// <param name="repertoire">Le répertoire dans lequel le fichier sera créé.</param>
        /// <param name="fichier">le fichier pour lequel trouver une chaîne</param>
        internal string NomFichierUnique(string repertoire, string fichier)
        {
            // Suffix counter: the first candidate has no suffix, then "_1", "_2" and so on are
            // tried until a free name is found.
            int i = 1;
            string suffixe = "";
            {
                // Only an exact empty string is replaced; a null name is left as it is.
                if (fichier == "")
                    fichier = "defaut";
            }
            // The existence check and the later file creation are separate steps, so the name is
            // unique only at the moment of the check.
            while (File.Exists(Path.Combine(repertoire, fichier + suffixe + ".xml")))
            {
                suffixe = "_" + i;
                i++;
            }
            // Example: with "a.xml" and "a_1.xml" present, this returns "a_2.xml" in the same
            // directory.
            return Path.Combine(repertoire, fichier + suffixe + ".xml");
        }


        /// <summary>
        /// Convert a Base64 encoded string into plain text.
        /// </summary>
        internal string Base64Decode(string base64EncodedData)
        {
            // Throws FormatException when the input is not valid Base64. The decoded bytes are
            // then read as UTF-8 text.
            byte[] b = Convert.FromBase64String(base64EncodedData);
            return Encoding.UTF8.GetString(b);
        }


        /// <summary>
        /// Writes the decompressed content next to the source file, under the same name without its
        /// last extension. An existing file with that name is overwritten.
        /// </summary>
        internal void DecompressGZIP(FileInfo fileToDecompress)
        {
            using (FileStream originalFileStream = fileToDecompress.OpenRead())
            {
                string currentFileName = fileToDecompress.FullName;
                // Example: "C:\x\data.xml.gz" has the extension ".gz", so the output is
                // "C:\x\data.xml".
                string newFileName = currentFileName.Remove(currentFileName.Length - fileToDecompress.Extension.Length);

                using (FileStream decompressedFileStream = File.Create(newFileName))
                {
                    using (GZipStream decompressionStream = new GZipStream(originalFileStream, CompressionMode.Decompress))
                    {
                        decompressionStream.CopyTo(decompressedFileStream);
                    }
                }
            }
        }


        /// <summary>
        /// Décode et enregistre une pièce jointe passée dans les retours de la DSN.
        /// </summary>
        /// <param name="TypePiece">0=ADS, 1=ACS, 2=ARS</param>
        /// <param name="PieceJointe">Base64 du fichier</param>
        /// <returns>Le nom du fichier XML contenant l'objet "pièce jointe"</returns>
        internal string EnregPieceJointe(int TypePiece, string PieceJointe, string Repertoire)
        {
            // The attachment is decoded twice: the outer Base64 gives a text envelope, and the XML
            // notice inside it is itself Base64.
            string fic = Base64Decode(PieceJointe);

            //Localisation du début du XML contenu dans la pièce jointe.
            int pos, pos2;
            pos = fic.IndexOf("filename=avis.xml");
            //Si le fichier ne contient pas de XML pas de problème, on sort.
            if (pos < 0)
            {
                // An envelope without the avis.xml part is not an error. The caller gets an empty
                // string and no file is written.
                return "";
            }
            else
            {
                //Le document XML commence juste derrière "filename=avis.xml" et finit
                //juste devant un tiret, début du suivant.
                pos2 = fic.IndexOf("-", pos);
                // The start offset skips the 17 characters of the marker and 4 more. The length
                // stops one character before the dash. Example: marker at 100 and dash at 500
                // gives 378 characters read from offset 121.
                fic = Base64Decode(fic.Substring(pos + 21, pos2 - pos - 22));
            }

            // A single fixed temporary name is reused on every call, so two calls running at the
            // same time would share this file.
            string fichier = Path.Combine(Environment.GetEnvironmentVariable("temp"), "JeDeclare.tmp");
            if (File.Exists(fichier))
                File.Delete(fichier);

            // WriteLine adds a line break after the XML, and the text is written with
            // StreamWriter's default UTF-8 encoding.
            StreamWriter swTemp = new StreamWriter(fichier);
            swTemp.WriteLine(fic);
            swTemp.Close();

            // The ADS number is read from the parsed notice and is used only to build the final
            // file name.
            string numAds = "";
            switch (TypePiece)  //Type
            {
                case 0:  //ADS - Avis de dépot Signé
                    numAds = LectureXML.LireAvis<JeDeclare.avisDepotSigne>(fichier).numeroAds;
                    break;
                case 1: //ACS - Avis de Conformité Signé
                    numAds = LectureXML.LireAvis<JeDeclare.avisConformiteSigne>(fichier).numeroAds;
                    break;
                case 2: //ARS - Avis de réception signé
                    numAds = LectureXML.LireAvis<JeDeclare.avisReceptionSigne>(fichier).numeroAds;
                    break;
                // Unknown piece types return an empty string, and the temporary file is left in
                // place.
                default:
                    return "";
            }

            // Resulting name, for example: "#<numeroAds>_ACS.xml" for type 1, with a "_n" suffix
            // if that name already exists.
            string fichierName = NomFichierUnique(Repertoire, "#" + numAds + "_" + (TypePiece == 1 ? "ACS" : (TypePiece == 0 ? "ADS" : "ARS")));
            // The temporary file is copied, not moved, and stays in the temp folder.
            File.Copy(fichier, fichierName);
            return fichierName;
        }


        /// <summary>
        /// Décode, décompresse et enregistre une pièce jointe multiple passée dans les retours de la DSN.
        /// </summary>
        /// <param name="PieceJointe">Base64 du fichier</param>
        /// <param name="Repertoire">Répertoire de destination des fichiers extraits</param>
        /// <param name="fichierPDF">Le nom du fichier PDF extrait, ou une chaîne vide</param>
        /// <returns>Le nom du fichier XML extrait, ou une chaîne vide</returns>
        internal string EnregPieceJointeMultiple(string PieceJointe, string Repertoire,out string fichierPDF)
        {
            // Fixed temporary archive name, deleted and rewritten on every call.
            string fichier = Path.Combine(Environment.GetEnvironmentVariable("temp"), "JeDeclare.gz");
            // Decoding comes before deleting the old temp file, so invalid Base64 throws before
            // anything on disk changes.
            byte[] b = Convert.FromBase64String(PieceJointe);

            if (File.Exists(fichier))
                File.Delete(fichier);

            File.WriteAllBytes(fichier, b);
            // Despite the .gz name, the content is opened as a ZIP archive.
            string fichierXML = DecompresseZipMultiple(fichier, Repertoire,out fichierPDF);
            // Empty results mean nothing matched, so they are returned as empty and never combined
            // into a path.
            if (fichierXML != "")
            {
                fichierXML = Path.Combine(Repertoire, fichierXML);
            }
            if (fichierPDF != "")
            {
                fichierPDF = Path.Combine(Repertoire, fichierPDF);
            }
            return fichierXML;
        }
    



        /// <summary>
        /// Extraire le contenu binaire d'un fichier et le convertit en une
        /// chaîne en base 64.
        /// </summary>
        internal string Fichier_Chaine64(
            string Fichier,out string messErr)
        {
            // A missing file is reported through messErr and an empty result, not by throwing.
            // Read errors on an existing file still throw.
            if (!File.Exists(Fichier))
            {
                messErr = "Le fichier " + Fichier + " est introuvable !";
                return "";
            }

                byte[] fileBytes = System.IO.File.ReadAllBytes(Fichier);
                string sortie =
                          System.Convert.ToBase64String(fileBytes);

                messErr = "";
                return sortie;
        }


        /// <summary>
        /// Extracts every entry of a ZIP archive into the directory and reports the last XML and
        /// the last PDF entry names seen. If several entries share an extension, the last one wins.
        /// </summary>
        internal string DecompresseZipMultiple(string FichierZip,string repertoire,out string fichierPDF)
        {
            fichierPDF = "";

            // An empty directory means no extraction at all: both outputs stay empty.
            if (repertoire == "")
            {
                return "";
            }
            
            string fichierXML = "";
            if (!Directory.Exists(repertoire))
            {
                Directory.CreateDirectory(repertoire);
            }
            // The trailing separator makes the prefix test below reject sibling folders, such as
            // "out2" when the target is "out".
            repertoire = Path.GetFullPath(repertoire);
            if (!repertoire.EndsWith(Path.DirectorySeparatorChar.ToString()))
                repertoire += Path.DirectorySeparatorChar;

            using (ZipArchive archive = ZipFile.OpenRead(FichierZip))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    //Crée le chemin complet du fichier à extraire
                    string destinationFileName = Path.GetFullPath(Path.Combine(repertoire, entry.FullName));
                    //Si le nom de fichier commence bien par le répertoire de destination, il peut être extrait
                    if (destinationFileName.StartsWith(repertoire, StringComparison.Ordinal))
                    {
                        if (entry.Name == "")
                        {
                            Directory.CreateDirectory(destinationFileName);
                            continue;
                        }
                        // Only the last three characters are checked, without the dot. An entry
                        // name shorter than three characters is not matched.
                        if (entry.Name.Length >= 3 && entry.Name.Substring(entry.Name.Length - 3).ToUpper() == "XML")
                        {
                            fichierXML = entry.FullName;
                        }
                        else if (entry.Name.Length >= 3 && entry.Name.Substring(entry.Name.Length - 3).ToUpper() == "PDF")
                        {
                            fichierPDF = entry.FullName;
                        }
                        // ExtractToFile without overwrite throws on an existing file, so the old
                        // copy is removed first.
                        if (File.Exists(destinationFileName))
                        {
                            File.Delete(destinationFileName);
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(destinationFileName));
                        entry.ExtractToFile(destinationFileName);
                    }
                }
            }
            return fichierXML;
        }
    }
}
