/*
 * Wraps a PDF processing engine behind calls that return plain strings, booleans, integers or
 * arrays. Each public method clears the two error fields, turns its path arguments into FileInfo
 * objects, passes them to the PribeVia engine and converts the outcome into a plain value.
 * Exceptions raised inside the try blocks are caught rather than rethrown. They come back as an
 * empty string, false, 0, null or an empty array, with a short French message in errmsg and the
 * exception text in errmsgComplet. Callers must read the error fields right after each call,
 * because the next call wipes them. Two methods delete their input file once the engine reports
 * success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.TalvoDor;
using BRIDATO.TalvoDor.Enum;
using BRIDATO.Log;
using System.IO;

namespace ProxyWdl
{
    public class ProxyPDF : ProxyBase
    {
        
        /// <summary>
        /// Engine instance created once in the constructor and reused by every instance call;
        /// isDcoumentsigne goes through a static member of the engine type instead.
        /// </summary>
        private PribeVia talvoDor;

        /// <summary>
        /// Short French error message of the most recent call; reset at the start of each public
        /// method, so it describes only the last operation.
        /// </summary>
        public string errmsg = "";
        /// <summary>
        /// Underlying exception message of the most recent failure, left empty when the failure is
        /// detected without an exception (no matching profile, nothing to concatenate, signed
        /// file).
        /// </summary>
        public string errmsgComplet = "";

        
        public ProxyPDF()
        {
            this.talvoDor = new PribeVia();
        }

        /// <summary>
        /// Returns the engine's parameter set for an optimisation profile, for use with
        /// traiteDocument or traiteDocumentSansSupression. A null result means either no matching
        /// profile (only errmsg set) or an exception (both fields set).
        /// </summary>
        public PribeViaParam recupereParamProfil(BRIDATOEnumProfileOptimize profil)
        {
            raz();
            try
            {
                PribeViaParam param = this.talvoDor.getParamOptimize(profil);
                if (param != null)
                {
                    return param;
                }
                else
                {
                    errmsg = "Aucun profil d'optimisation ne correspond à la valeur " + profil.ToString();
                    return null;
                }
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de la recuperation des parametre du profil " + profil.ToString() ;
                errmsgComplet = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Processes pathFile into pathfileOut with the given parameters and returns the output's
        /// full path. On success the input file is deleted, so the two paths must not name the same
        /// file, or the result would be removed. When the engine returns false, both error fields
        /// stay empty and an empty string is returned.
        /// </summary>
        public string traiteDocument(PribeViaParam param, string pathFile, string pathfileOut, string passwordFile="")
        {
            raz();
            try
            {
                FileInfo fileIn = new FileInfo(pathFile);
                FileInfo fileOut = new FileInfo(pathfileOut);
                if (this.talvoDor.traiteDocument(param, fileIn, fileOut, passwordFile))
                {
                    if (fileIn.Exists)
                    {
                        fileIn.Delete();
                    }
                    return fileOut.FullName;
                }
            }
            catch (PribeVia.PDFisSigned)
            {
                errmsg = "Le traitement du document n'est pas disponible car le fichier est signé";
                errmsgComplet = "";
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors du traitement du document";
                errmsgComplet = e.Message;
            }
            return "";
        }

        /// <summary>
        /// Same processing as traiteDocument, but the input file is kept. A signed-file exception
        /// is reported through the general catch, with its exception text rather than a dedicated
        /// message.
        /// </summary>
        public string traiteDocumentSansSupression(PribeViaParam param, string pathFile, string pathfileOut, string passwordFile = "")
        {
            raz();
            try
            {
                FileInfo fileIn = new FileInfo(pathFile);
                FileInfo fileOut = new FileInfo(pathfileOut);
                if (this.talvoDor.traiteDocument(param, fileIn, fileOut, passwordFile))
                {
                    return fileOut.FullName;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors du traitement du document";
                errmsgComplet = e.Message;
                return "";
            }
        }

        /// <summary>
        /// Runs the engine's analysis/repair pass. It returns the output path on success, or an
        /// empty string when the engine returns false (no message set) or throws.
        /// </summary>
        public string analyseRepareDocument(string pathFile, string pathFileOut, string passwordFile="")
        {
            raz();
            try
            {
                FileInfo fileIn = new FileInfo(pathFile);
                FileInfo fileOut = new FileInfo(pathFileOut);
                if (this.talvoDor.AnalyseRepareDocument(fileIn, fileOut, passwordFile))
                {
                    return fileOut.FullName;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de l'analyse/reparation du document";
                errmsgComplet = e.Message;
                return "";
            }
        }

        /// <summary>
        /// Builds a one-line summary "[type] : code : message" from the engine's analysis info. If
        /// the engine returns null, the member access throws and the catch returns an empty string.
        /// </summary>
        public string infoAnalyse(string pathFile, string passwordFile="")
        {
            raz();
            try
            {
                FileInfo fileIn = new FileInfo(pathFile);
                BRIDATO.TalvoDor.PribeVia.PDFinfoAnalyse info= this.talvoDor.getinfoAnalyse(fileIn, passwordFile);
                return "[" + info.type.ToString() + "] : " + info.codeInfo + " : " + info.msgInfo;
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de la récuperation des informations d'analyse du document";
                errmsgComplet = e.Message;
                return "";
            }
        }

        /// <summary>
        /// Decoupe un document pdf en selectionnant une ou plusieurs pages.
        /// </summary>
        /// <param name="pathFile">Fichier d'entrée</param>
        /// <param name="pathOut">Fichier de sortie.</param>
        /// <param name="pagedebut">Numero de la premiere page du morceau (la première page du document est à 1)</param>
        /// <param name="pagefin">Numero de la dernière page du morceau (la première page du document est à 1)</param>
        /// <param name="password">Mot de passe du document</param>
        public bool decoupeDocument(string pathFile, string pathOut, int pagedebut, int pagefin, string password="")
        {
            raz();
            try
            {
                FileInfo fileIn = new FileInfo(pathFile);
                FileInfo fileOut = new FileInfo(pathOut);

                // Any value this call returns is ignored, so true means only that no exception was
                // raised.
                talvoDor.decoupeDocument(fileIn, fileOut, pagedebut, pagefin, password);
                return true;
            }
            catch (Exception e)
            {
                this.errmsg = "Erreur lors du decoupage du document";
                errmsgComplet= e.Message;
                return false;
            }
        }

        /// <summary>
        /// Concatenates the files that exist into pathFileOut, passing them in array order; paths
        /// that don't exist are skipped without notice. For example, with three paths of which one
        /// is missing, the other two are merged and true is returned. When none exists or the array
        /// is empty, it returns false with only errmsg set; a null array throws inside the try and
        /// also yields false.
        /// </summary>
        public bool concateneDocuments(string[] pathFilesIn, string pathFileOut)
        {
            raz();
            try
            {
                List<FileInfo> listFileIn = new List<FileInfo>();
                FileInfo fileOut = new FileInfo(pathFileOut);
                foreach (string str in pathFilesIn)
                {
                    FileInfo fileIn = new FileInfo(str);
                    if (fileIn.Exists)
                    {
                        listFileIn.Add(fileIn);
                    }
                }
                if (listFileIn.Count == 0)
                {
                    errmsg = "Erreur lors de la concatenation des documents : aucun document à concatener.";
                    return false;
                }
                else
                {
                    this.talvoDor.concatDocuments(listFileIn.ToArray(), fileOut);
                    return true;
                }
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors du decoupage du document";
                errmsgComplet = e.Message;
                return false;
            }


        }

        /// <summary>
        /// Splits a document into one file per page, with no password, and returns the full paths
        /// of the produced files. An error yields an empty array, the same as a document that
        /// produces no files.
        /// </summary>
        public string[] decoupeDocumentenunepage(string pathFile)
        {
            raz();
            try
            {
                FileInfo fileIn = new FileInfo(pathFile);
                List<FileInfo> fichiers =this.talvoDor.decoupeDocumentUnePage(fileIn, "").ToList();
                if (fichiers != null)
                {
                    return fichiers.Select<FileInfo,string>(T => T.FullName).ToArray(); 
                }
                return new string[0];
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors du decoupage du document";
                errmsgComplet = e.Message;
                return new string[0];
            }
        }

        /// <summary>
        /// Returns false both for an unsigned file and on error, so errmsg must be checked to tell
        /// them apart. No password is passed.
        /// </summary>
        public bool isDcoumentsigne(string pathFile)
        {
            raz();
            try
            {
                return PribeVia.alreadySigned(new FileInfo(pathFile), "");

            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de la verification de signature du document";
                errmsgComplet = e.Message;
                return false;
            }
        }
        /// <summary>
        /// Asks the engine's listImages to write into pathFileOut and returns that file's full
        /// path, or an empty string when the engine returns false or throws.
        /// </summary>
        public string listeDocuments(string pathFile, string pathFileOut)
        {
            raz();
            try
            {
                FileInfo fileIn = new FileInfo(pathFile);
                FileInfo fileOut = new FileInfo(pathFileOut);
                if (this.talvoDor.listImages(fileIn, fileOut))
                {
                    return fileOut.FullName;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de la récuperation des informations image d'un document";
                errmsgComplet = e.Message;
                return "";
            }
        }

        /// <summary>
        /// Returns the engine's signature type as its integer enum value, or 0 on error; only
        /// errmsg tells an error apart from a real value.
        /// </summary>
        public int recupereTypeSignature(string pathFile, string passwordFile="")
        {
            raz();
            try
            {
                FileInfo fileIn = new FileInfo(pathFile);
                return (int)this.talvoDor.getTypeSign(fileIn, passwordFile);
            }
            catch (Exception e)
            {   
                errmsg = "Erreur lors de l'analyse/reparation du document";
                errmsgComplet = e.Message;
                return 0;
            }
        }


        /// <summary>
        /// Clears both error fields; every public method calls it first, so a message from an
        /// earlier call is not reported again.
        /// </summary>
        private void raz()
        {
            errmsg="";
            errmsgComplet="";
        }

        /// <summary>
        /// Returns the page count, opening the file with no password. Any exception is swallowed
        /// without setting a message, so 0 with empty error fields can also mean failure.
        /// </summary>
        public int getNbPage(string pathFile)
        {
            raz();
            try
            {
                return this.talvoDor.getNbPages(new FileInfo(pathFile), "");
            }            
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// Runs the engine's full repair into pathFileOut, with the same return convention as
        /// analyseRepareDocument.
        /// </summary>
        public string ReparationComplete(string pathFile, string pathFileOut, string passwordFile = "")
        {
            raz();
            try
            {
                FileInfo fileIn = new FileInfo(pathFile);
                FileInfo fileOut = new FileInfo(pathFileOut);
                if (this.talvoDor.ReparationComplete(fileIn, fileOut, passwordFile))
                {
                    return fileOut.FullName;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de la réparation complète du document";
                errmsgComplet = e.Message;
                return "";
            }
        }

        /// <summary>
        /// Returns true when the engine's isFactureX check passes. It returns false both when the
        /// check fails and on error, so errmsg has to be checked.
        /// </summary>
        public bool isFactureX(string pathFile, string passwordFile = "")
        {
            raz();
            try
            {
                FileInfo fileIn = new FileInfo(pathFile);
                return this.talvoDor.isFactureX(fileIn, passwordFile);
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de la verification du type facturex.";
                errmsgComplet = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Combines the document at pathFile with the XML at pathFileXml into pathFileOut and
        /// returns its full path. It returns an empty string if the engine returns false or throws;
        /// the input file is kept.
        /// </summary>
        public string genereFactureX(string pathFile,string pathFileXml,string pathFileOut, string passwordFile = "")
        {
            raz();
            try
            {
                FileInfo fileIn = new FileInfo(pathFile);
                FileInfo fileXmlIn= new FileInfo(pathFileXml);
                FileInfo fileOut = new FileInfo(pathFileOut);
                if (this.talvoDor.genereFactureX(fileIn,fileXmlIn,fileOut, passwordFile))
                {
                    return fileOut.FullName;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de la génération de la factureX.";
                errmsgComplet = e.Message;
                return "";
            }
        }

       /// <summary>
       /// Removes the signature/sealing into pathfileOut. Like traiteDocument it deletes the input
       /// after success, so the two paths must differ.
       /// </summary>
       public string SupprimerSignatureScellement(string pathFile, string pathfileOut, string passwordFile = "")
       {
           // Logged before raz and outside the try, so the entry is written even when the removal
           // then fails.
           BRIDATOLog.Log(BRIDATOEnumLogMetier.LOG_SYSTEME, BRIDATOEnumLogClasse.INFOS, "Suppression Signature Scellement du document " + pathFile);
            raz();
            try
            {
                FileInfo fileIn = new FileInfo(pathFile);
                FileInfo fileOut = new FileInfo(pathfileOut);
                if (this.talvoDor.SupprimerSignature(fileIn, fileOut, passwordFile))
                {
                    if (fileIn.Exists)
                    {
                        fileIn.Delete();
                    }
                    return fileOut.FullName;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                errmsg = "Erreur lors de la suppression de la signature/scellement du document";
                errmsgComplet = e.Message;
                return "";
            }
       }

    }
}
