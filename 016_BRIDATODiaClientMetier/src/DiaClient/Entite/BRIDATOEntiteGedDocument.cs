/*
 * Presents a document record as a mostly read-only entity. Each property reads one field of the
 * wrapped record, sometimes converting it: date strings become nullable DateTime values, an
 * integer becomes a signature enum, and collaborator records are wrapped on demand using the
 * connection held by the base entity. Only Id and Nom write back to the record. Every other setter
 * has an empty body, so assignments are silently dropped. All properties dereference the record,
 * so the instance must be built with the two-argument constructor.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Entite;
using BRIDATO.Util;

using System;
using System.Text;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
  public class BRIDATOEntiteGedDocument : BRIDATOEntiteDia
  {
    #region Variables

    private BRIDATOEnrDocument _document;
    /// <summary>
    /// Lazily built wrappers around the record's collaborator sub-records, cached after the first
    /// read.
    /// </summary>
    private BRIDATOEntiteCollaborateur _collaborateur;
    private BRIDATOEntiteCollaborateur _collaborateurModification;

    #endregion Variables

    #region Constructeurs

    public BRIDATOEntiteGedDocument()
    {
    }

    public BRIDATOEntiteGedDocument(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrDocument document) : base(cnxDia)
    {
      _document = document;
    }

    #endregion Constructeurs

    #region Propriétés

    internal long Id
    {
      get => _document.idId;
      set => _document.idId = value;
    }

    public string Nom
    {
      get => _document.sNom;
      set => _document.sNom = value;
    }

    /// <summary>
    /// On the first read where the record has a collaborator, builds the wrapper and caches it.
    /// Later reads return the cached wrapper even if the record's collaborator has since changed.
    /// If the record has none, this returns null and tries again on the next read.
    /// </summary>
    public BRIDATOEntiteCollaborateur Collaborateur
    {
      get
      {
        if (_collaborateur == null && _document.oCollab != null)
        {
          _collaborateur = new BRIDATOEntiteCollaborateur(cnxDia, _document.oCollab);
        }
        return _collaborateur;
      }
      set
      {
        // Interdit
      }
    }

    /// <summary>
    /// Parses the creation string with the day-month-year-hour-minute-second format. Any exception
    /// during parsing, including a missing or malformed value, yields null instead of propagating.
    /// </summary>
    public DateTime? DateCreation
    {
      get
      {
        try
        {
          return BRIDATODate.DateChaineVersDateTime(_document.dhDateCreat, BRIDATODate.Format.DD_MM_YYYY_HH_MM_SS);
        }
        catch (System.Exception)
        {
          return null;
        }
      }
      set
      {
        // Interdit
      }
    }

    public string MotsClefs
    {
      get => _document.sMotsclef;
      set
      {
        // Interdit
      }
    }

    public string Sujet
    {
      get
      {
        return _document.sSujet;
      }
      set
      {
        // Interdit
      }
    }

    public string Commentaire
    {
      get
      {
        return _document.sComment;
      }
      set
      {
        // Interdit
      }
    }

    private long IdDocumentArbogedAdresseModele
    {
      get
      {
        return _document.idDaaModele;
      }
      set
      {
        // Interdit
      }
    }

    public string NumeroChrono
    {
      get
      {
        return _document.sChrono;
      }
      set
      {
        // Interdit
      }
    }

    public long NumeroChronoCompteur
    {
      get
      {
        return _document.idChrono;
      }
      set
      {
        // Interdit
      }
    }

    public string CodeChrono
    {
      get
      {
        return _document.sChronogedCode;
      }
      set
      {
        // Interdit
      }
    }

    public int NiveauArchive
    {
      get
      {
        return _document.iNiveauArchive;
      }
      set
      {
        // Interdit
      }
    }

    public string CodeCollaborateurArchive
    {
      get
      {
        return _document.sColCodeArchive;
      }
      set
      {
        // Interdit
      }
    }

    /// <summary>
    /// Uses the compact year-month-day format, unlike the creation date. A parse failure returns
    /// null.
    /// </summary>
    public DateTime? DateArchive
    {
      get
      {
        try
        {
          return BRIDATODate.DateChaineVersDateTime(_document.dDateArchive, BRIDATODate.Format.YYYYMMDD);
        }
        catch (System.Exception)
        {
          return null;
        }
      }
      set
      {
        // Interdit
      }
    }

    public decimal Chiffre
    {
      get
      {
        return _document.rChiffre1;
      }
      set
      {
        // Interdit
      }
    }

    public BRIDATOEntiteCollaborateur CollaborateurModification
    {
      get
      {
        if (_collaborateurModification == null && _document.oCollabMODIF != null)
        {
          _collaborateurModification = new BRIDATOEntiteCollaborateur(cnxDia, _document.oCollabMODIF);
        }
        return _collaborateurModification;
      }
      set
      {
        // Interdit
      }
    }

    /// <summary>
    /// Joins the modification date and time strings and chooses the parse format from whether a
    /// time is present. If hHeureModif is null or empty, only dDateModif is parsed with the
    /// day-month-year format. Otherwise the time text is appended with no separator and the longer
    /// format with hours, minutes and seconds is used. Any failure returns null.
    /// </summary>
    public DateTime? DateHeureModification
    {
      get
      {
        try
        {
          // A null date string gives an empty builder here, so the failure surfaces in the parse
          // call and is caught below.
          StringBuilder sbDateModification = new StringBuilder(_document.dDateModif);
          BRIDATODate.Format formatDateModification = BRIDATODate.Format.DD_MM_YYYY;

          if (!string.IsNullOrEmpty(_document.hHeureModif))
          {
            sbDateModification.Append(_document.hHeureModif);
            formatDateModification = BRIDATODate.Format.DD_MM_YYYY_HH_MM_SS;
          }

          return BRIDATODate.DateChaineVersDateTime(sbDateModification.ToString(), formatDateModification);
        }
        catch (System.Exception)
        {
          return null;
        }
      }
      set
      {
        // Interdit
      }
    }

    public string Extension
    {
      get
      {
        return _document.sType;
      }
      set
      {
        // Interdit
      }
    }

    public string Origine
    {
      get
      {
        return _document.sOrigine;
      }
      set
      {
        // Interdit
      }
    }

    public long Taille
    {
      get
      {
        return _document.idTaille;
      }
      set
      {
        // Interdit
      }
    }

    public bool Diffusable
    {
      get
      {
        return _document.bDiffusable;
      }
      set
      {
        // Interdit
      }
    }

    public bool ValidationNecessaire
    {
      get
      {
        return _document.bAvalider;
      }
      set
      {
        // Interdit
      }
    }

    /// <summary>
    /// Returns the enum member only when the stored integer matches a defined member. Any other
    /// stored value gives null rather than an undefined enum value produced by the cast.
    /// </summary>
    public BRIDATOEnumTypeSignature? EtatSignature
    {
      get
      {
        if (System.Enum.IsDefined(typeof(BRIDATOEnumTypeSignature), _document.iTypeSignature))
        {
          return (BRIDATOEnumTypeSignature)_document.iTypeSignature;
        }
        return null;
      }
      set
      {
        // Interdit
      }
    }

    public bool Versionnage
    {
      get
      {
        return _document.bVersionning;
      }
      set
      {
        // Interdit
      }
    }

    public string CodeCampagne
    {
      get
      {
        return _document.sCampCode;
      }
      set
      {
        // Interdit
      }
    }

    public long IdSauvegarde
    {
      get
      {
        return _document.idDocback;
      }
      set
      {
        // Interdit
      }
    }

    public string PageInformationsSauvegarde
    {
      get
      {
        return _document.sDockbackInfopage;
      }
      set
      {
        // Interdit
      }
    }

    public int EtatTraitement
    {
      get
      {
        return _document.iTraitement;
      }
      set
      {
        // Interdit
      }
    }

    #endregion Propriétés
  }
}
