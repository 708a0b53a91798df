/*
 * Server node of the architecture tree, built by copying connection details from a root, service,
 * offshore or iSuite source. It holds element and child lists, an error summary, reachability and
 * activity flags. Every copying constructor forces Type to SERVEUR. Each source supplies a
 * different subset of fields, and anything not copied keeps its default.
 */
using BRIDATO.BaseSysteme.Gestion.Log.Enum;
using BRIDATO.SQL;

using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.DiaClient.Objet.Architecture
{
  [Serializable]
  public class BRIDATOObjetArchitectureServeur : BRIDATOObjetArchitecture
  {
    #region Variables

    /// <summary>
    /// Defaults to true, so a server counts as reachable until something sets otherwise.
    /// </summary>
    private bool _joignable = true;

    #endregion Variables

    #region Propriétés publiques

    /// <summary>
    /// Get-only and created with the instance, so callers add to this list but cannot replace it.
    /// </summary>
    public List<BRIDATOObjetArchitectureServeurElement> Elements { get; } = new List<BRIDATOObjetArchitectureServeurElement>();

    public List<BRIDATOObjetArchitectureBase> Enfants { get; set; } = new List<BRIDATOObjetArchitectureBase>();

    /// <summary>
    /// Declared separately from the base class's summary, since this class derives from the
    /// location type rather than the node base; each server starts with zero counts.
    /// </summary>
    public BRIDATOObjetArchitectureErreurAvertissement ResumeErreur { get; set; } = new BRIDATOObjetArchitectureErreurAvertissement();

    public BRIDATOEnumTypeLocalisation? TypeDelocalisation { get; set; }

    public bool Joignable
    {
      get => _joignable;
      set => _joignable = value;
    }

    public bool Comptabilite { get; set; } = false;

    public bool Paie { get; set; } = false;

    public bool Archive { get; set; } = false;

    #endregion Propriétés publiques

    #region Constructeurs

    public BRIDATOObjetArchitectureServeur()
    {
    }

    public BRIDATOObjetArchitectureServeur(BRIDATOObjetArchitectureRacine racine)
    {
      IP = racine.IP;
      Port = racine.Port;
      Serveur = racine.Serveur;
      NomBase = racine.NomBase;
      TypeBase = racine.TypeBase;
      BridatoSysLogin = racine.BridatoSysLogin;
      BridatoSysPwd = racine.BridatoSysPwd;
      Type = BRIDATOEnumTypeArchitecture.SERVEUR;
    }

    /// <summary>
    /// Copies only address and server name. Port stays 0 and credentials stay null.
    /// </summary>
    public BRIDATOObjetArchitectureServeur(BRIDATOObjetArchitectureService service)
    {
      IP = service.IP;
      Serveur = service.Serveur;
      Type = BRIDATOEnumTypeArchitecture.SERVEUR;
    }

    /// <summary>
    /// Copies credentials and location details but not NomBase or TypeBase, so both stay null.
    /// </summary>
    public BRIDATOObjetArchitectureServeur(BRIDATOObjetArchitectureDelocalisation delocalisation)
    {
      IP = delocalisation.IP;
      Port = delocalisation.Port;
      Serveur = delocalisation.Serveur;
      BridatoSysLogin = delocalisation.BridatoSysLogin;
      BridatoSysPwd = delocalisation.BridatoSysPwd;
      Type = BRIDATOEnumTypeArchitecture.SERVEUR;
      TypeDelocalisation = delocalisation.TypeDelocalisation;
      Joignable = delocalisation.Joignable;
      Archive = delocalisation.Archive;
    }

    public BRIDATOObjetArchitectureServeur(BRIDATOObjetArchitectureISuite iSuite)
    {
      IP = iSuite.IP;
      Serveur = iSuite.Serveur;
      Type = BRIDATOEnumTypeArchitecture.SERVEUR;
    }

    #endregion Constructeurs
  }
}
