// Stand-in for the legacy vendor assembly Talvodor.PdfRepair (class PdfRepair, PdfError), which
// has no source here. Analysis and repair are done by qpdf (Debian package): `qpdf --check`
// finds the damage, rewriting the file through qpdf rebuilds it. Only the members called.
// SetLicenseKey refuses every key (no licence is made).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Talvodor.Pdf;

namespace Talvodor.PdfRepair
{
    public class PdfError
    {
        public PDFErrorCode ErrorCode { get; internal set; }
        public string Message { get; internal set; }
    }

    public class PdfRepair : IDisposable
    {
        private string fichier;
        private string motDePasse;
        private string fichierRepare;
        private List<PdfError> erreurs = new List<PdfError>();
        private int indexErreur;

        public PDFErrorCode ErrorCode { get; private set; }
        public string ErrorMessage { get; private set; } = "";
        /// <summary>0 : aucune erreur, 1 : avertissements seulement, 2 : erreurs.</summary>
        public int ErrorLevel { get; private set; }
        /// <summary>Retenu ; qpdf ne sait retirer ni les URI ni les pages invalides.</summary>
        public PDFRecoveryOption RecoveryOptions { get; set; }

        public static bool SetLicenseKey(string licenseKey)
        {
            return false;
        }

        public bool Open(string fileName, string password)
        {
            fichier = fileName;
            motDePasse = password;
            var r = OutilExterne.Lance("qpdf", OutilExterne.MotDePasse(password).Concat(new[] { "--show-npages", fileName }).ToArray());
            if (r.CodeSortie == 2)
            {
                Positionne(r.Erreur.Contains("invalid password") ? PDFErrorCode.PC8_IncompatibleSecurityLevel : PDFErrorCode.FU_FileOpenError, DerniereLigne(r.Erreur), 2);
                return false;
            }
            // Ouvert au prix d'une reconstruction : le fichier est endommagé
            if (r.CodeSortie == 3)
                Positionne(PDFErrorCode.FU_FileCorrupt, DerniereLigne(r.Erreur), 1);
            else
                Positionne(PDFErrorCode.PDF_S_SUCCESS, "", 0);
            return true;
        }

        /// <summary>Analyse le fichier ouvert ; faux s'il contient des erreurs.</summary>
        public bool Analyze()
        {
            Verifie(fichier);
            return ErrorLevel < 2;
        }

        public bool AnalyzeAndRepair()
        {
            Analyze();
            fichierRepare = Path.GetTempFileName();
            return Repair(fichier, fichierRepare);
        }

        public bool Repair(string inFile, string outFile)
        {
            return Repair(inFile, outFile, null);
        }

        public bool Repair(string inFile, string outFile, string logFile)
        {
            var r = OutilExterne.Lance("qpdf", OutilExterne.MotDePasse(motDePasse).Concat(new[] { inFile, outFile }).ToArray());
            if (logFile != null)
                File.WriteAllText(logFile, r.Erreur);
            if (r.CodeSortie == 2 || !File.Exists(outFile))
            {
                Positionne(PDFErrorCode.FU_FileCreateError, DerniereLigne(r.Erreur), 2);
                return false;
            }
            // Les erreurs qui restent sont celles du fichier réparé
            Verifie(outFile);
            return true;
        }

        public bool SaveAs(string fileName, string password)
        {
            if (fichierRepare != null)
            {
                File.Copy(fichierRepare, fileName, true);
                return true;
            }
            var r = OutilExterne.Lance("qpdf", OutilExterne.MotDePasse(password).Concat(new[] { fichier, fileName }).ToArray());
            if (r.CodeSortie == 2)
            {
                Positionne(PDFErrorCode.FU_FileCreateError, DerniereLigne(r.Erreur), 2);
                return false;
            }
            return true;
        }

        public PdfError GetFirstError()
        {
            indexErreur = 0;
            return GetNextError();
        }

        public PdfError GetNextError()
        {
            return indexErreur < erreurs.Count ? erreurs[indexErreur++] : null;
        }

        public void Dispose()
        {
            if (fichierRepare != null)
                File.Delete(fichierRepare);
            fichierRepare = null;
        }

        /// <summary>qpdf --check : code 0 sain, 3 avertissements, 2 erreurs ; une erreur par ligne signalée.</summary>
        private void Verifie(string fileName)
        {
            var r = OutilExterne.Lance("qpdf", OutilExterne.MotDePasse(motDePasse).Concat(new[] { "--check", fileName }).ToArray());
            erreurs = (r.Erreur + "\n" + r.Sortie).Split('\n')
                .Where(l => l.StartsWith("WARNING:") || l.StartsWith("ERROR:") || (l.StartsWith("qpdf:") && !l.StartsWith("qpdf: operation succeeded")))
                .Select(l => new PdfError { ErrorCode = PDFErrorCode.FU_FileCorrupt, Message = l.Trim() })
                .ToList();
            indexErreur = 0;
            if (r.CodeSortie == 0)
                Positionne(PDFErrorCode.PDF_S_SUCCESS, "", 0);
            else
                Positionne(PDFErrorCode.FU_FileCorrupt, erreurs.Count > 0 ? erreurs[0].Message : DerniereLigne(r.Erreur), r.CodeSortie == 3 ? 1 : 2);
        }

        private void Positionne(PDFErrorCode code, string message, int niveau)
        {
            ErrorCode = code;
            ErrorMessage = message;
            ErrorLevel = niveau;
        }

        private static string DerniereLigne(string texte)
        {
            return texte.Split('\n').Select(l => l.Trim()).LastOrDefault(l => l.Length > 0) ?? "";
        }
    }
}
