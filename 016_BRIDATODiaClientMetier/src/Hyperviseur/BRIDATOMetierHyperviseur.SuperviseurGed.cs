/*
 * Builds supervisor indicators for the portfolio of addresses held in _Adresses: per-address EDI
 * alert states, counters of pending documents, alarms, tasks and events, and pie-chart breakdowns.
 * RecupererIndicateursGed decides which indicators to build by walking the indicator enum and
 * checking each one's attribute flag, licensed option and threshold activity. The two public
 * supervisor methods pass that list to the portfolio aggregators. Most builders send the keys of
 * _Adresses to a table query in one call and compare the dates against thresholds from
 * ConfigurationSeuils. The three collaborator event builders return null when their count is zero,
 * and that null is added to the list as it is.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Avancement_production;
using BRIDATO.DiaClient.Gestion.Connexion.Enum;
using BRIDATO.DiaClient.Gestion.Dossiers;
using BRIDATO.DiaClient.Gestion.Parametre;
using BRIDATO.DiaClient.Metier.Enum;
using BRIDATO.DiaClient.Metier.Hyperviseur.Attribut;
using BRIDATO.DiaClient.Metier.Hyperviseur.Enum;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Message.Indicateurs;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Representation;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Representation.Camembert;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Seuil;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Seuil.Enum;
using BRIDATO.DiaClient.Metier.Hyperviseur.Superviseur.Enum;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.Hyperviseur
{
  public partial class BRIDATOMetierHyperviseur : BRIDATOMetierDia
  {
    /// <summary>
    /// Produces at most one entry per address in _Adresses. An address with an EDI record gets an
    /// entry only when its level moves away from DelaiOK. An address with no record is marked
    /// NonApplicable when DateMajDossiers knows it, and NonCalculable otherwise.
    /// </summary>
    public List<BRIDATOObjetIndicateurAdresse> ChargerIndicateursAlerteEDI(string nomIndicateur, string[] codesFamilles, BRIDATOEnumSeuil EnumSeuil)
    {
      // The threshold's Critique and Avertissement are nullable day counts. A null side never
      // raises its level.
      BRIDATOObjetSeuilDetails mySeuil = this.ConfigurationSeuils.RecupererSeuilConfiguration(EnumSeuil);
      List<BRIDATOObjetIndicateurAdresse> list = new List<BRIDATOObjetIndicateurAdresse>();
      // Runs one query for every address key, restricted to the given family codes. Addresses
      // missing from the result fall through to the NonApplicable or NonCalculable branches below.
      Dictionary<long, BRIDATOAvancementEDI> dico = new BRIDATOTableAvcproductionadr(this.cnx).RecupererStatutsEDI(((IEnumerable<long>) this._Adresses.Keys).ToArray<long>(), codesFamilles);
      foreach (KeyValuePair<long, BRIDATOEnrAdresse> adresse in this._Adresses)
      {
        // Apart from the EDI record, DateMajDossiers is the only thing that separates
        // NonApplicable from NonCalculable.
        if (dico.ContainsKey(adresse.Key))
        {
          BRIDATOAvancementEDI EDI = dico[adresse.Key];
          // Each address starts at DelaiOK. Only one switch case runs per address, so every
          // comparison below is made against this starting value.
          BRIDATOMetierHyperviseur.NiveauAlerteEDI NiveauAlerte = BRIDATOMetierHyperviseur.NiveauAlerteEDI.DelaiOK;
          List<string> Libelle = new List<string>();
          DateTime? dateRealisation = EDI.DateRealisation;
          // With no completion date, only the deadline matters. Once a completion date exists,
          // only the status code matters.
          if (!dateRealisation.HasValue)
          {
            // A negative value means the planned date has passed. For example, a planned date 36
            // hours ahead gives 1.5.
            double joursRestants = (EDI.DatePrevue - DateTime.Now).TotalDays;
            int? critique = mySeuil.Critique;
            double? seuilCritique = critique.HasValue ? new double?((double) critique.GetValueOrDefault()) : new double?();
            // The non-short-circuit & with HasValue means a null threshold never matches, even
            // though GetValueOrDefault yields 0. Critique is tested first, so it wins over
            // Avertissement. With Critique 1, Avertissement 5 and 3 days left, 3 <= 1 fails, then
            // 3 <= 5 gives SeuilDelai.
            if (joursRestants <= seuilCritique.GetValueOrDefault() & seuilCritique.HasValue)
            {
              NiveauAlerte = BRIDATOMetierHyperviseur.NiveauAlerteEDI.DelaiDepasse;
              Libelle.Add(EDI.CodeEDI + " à réaliser");
            }
            else
            {
              int? avertissement = mySeuil.Avertissement;
              double? seuilAvertissement = avertissement.HasValue ? new double?((double) avertissement.GetValueOrDefault()) : new double?();
              if (joursRestants <= seuilAvertissement.GetValueOrDefault() & seuilAvertissement.HasValue)
              {
                NiveauAlerte = BRIDATOMetierHyperviseur.NiveauAlerteEDI.SeuilDelai;
                Libelle.Add(EDI.CodeEDI + " à réaliser");
              }
            }
          }
          else
          {
            // Only codes 0 to 3 are handled. Any other code keeps DelaiOK, adds no label, and
            // drops the address from the result.
            switch (EDI.Statut)
            {
              case 0:
                if (NiveauAlerte < BRIDATOMetierHyperviseur.NiveauAlerteEDI.EnCours)
                  NiveauAlerte = BRIDATOMetierHyperviseur.NiveauAlerteEDI.EnCours;
                Libelle.Add(EDI.CodeEDI + " en cours de traitement");
                break;
              case 1:
                if (NiveauAlerte < BRIDATOMetierHyperviseur.NiveauAlerteEDI.Accepte)
                  NiveauAlerte = BRIDATOMetierHyperviseur.NiveauAlerteEDI.Accepte;
                Libelle.Add(EDI.CodeEDI + " acceptée");
                break;
              case 2:
                if (NiveauAlerte < BRIDATOMetierHyperviseur.NiveauAlerteEDI.Anomalie)
                  NiveauAlerte = BRIDATOMetierHyperviseur.NiveauAlerteEDI.Anomalie;
                Libelle.Add(EDI.CodeEDI + " acceptée avec anomalie");
                break;
              case 3:
                if (NiveauAlerte < BRIDATOMetierHyperviseur.NiveauAlerteEDI.Rejete)
                  NiveauAlerte = BRIDATOMetierHyperviseur.NiveauAlerteEDI.Rejete;
                Libelle.Add(EDI.CodeEDI + " rejetée");
                break;
            }
          }
          // Entries are created only for non-OK levels, so an on-time EDI record adds nothing for
          // that address.
          if (NiveauAlerte != BRIDATOMetierHyperviseur.NiveauAlerteEDI.DelaiOK)
          {
            BRIDATOObjetIndicateurAdresse indicateurAdresse = new BRIDATOObjetIndicateurAdresse();
            indicateurAdresse.IdAdresse = adresse.Key;
            indicateurAdresse.Libelle = Libelle;
            // Parametres is set only when NumeroInfent is non-empty. Otherwise it keeps the
            // object's default.
            if (!string.IsNullOrEmpty(EDI.NumeroInfent))
              indicateurAdresse.Parametres = new Dictionary<string, string>()
              {
                {
                  "NumeroInfent",
                  EDI.NumeroInfent
                }
              };
            // Accepte, EnCours and Anomalie set only Statut. SeuilDelai and DelaiDepasse set only
            // Etat. Rejete sets both, so it counts as critical and as a refusal.
            switch (NiveauAlerte)
            {
              case BRIDATOMetierHyperviseur.NiveauAlerteEDI.Accepte:
                indicateurAdresse.Statut = BRIDATOEnumIndicateurStatut.Accepte;
                break;
              case BRIDATOMetierHyperviseur.NiveauAlerteEDI.EnCours:
                indicateurAdresse.Statut = BRIDATOEnumIndicateurStatut.EnAttente;
                break;
              case BRIDATOMetierHyperviseur.NiveauAlerteEDI.Anomalie:
                indicateurAdresse.Statut = BRIDATOEnumIndicateurStatut.Anomalie;
                break;
              case BRIDATOMetierHyperviseur.NiveauAlerteEDI.SeuilDelai:
                indicateurAdresse.Etat = BRIDATOEnumIndicateurAlerte.Avertissement;
                break;
              case BRIDATOMetierHyperviseur.NiveauAlerteEDI.DelaiDepasse:
                indicateurAdresse.Etat = BRIDATOEnumIndicateurAlerte.Critique;
                break;
              case BRIDATOMetierHyperviseur.NiveauAlerteEDI.Rejete:
                indicateurAdresse.Etat = BRIDATOEnumIndicateurAlerte.Critique;
                indicateurAdresse.Statut = BRIDATOEnumIndicateurStatut.Refus;
                break;
            }
            list.Add(indicateurAdresse);
          }
        }
        else if (this.DateMajDossiers.ContainsKey(adresse.Key))
          list.Add(new BRIDATOObjetIndicateurAdresse()
          {
            IdAdresse = adresse.Key,
            Statut = BRIDATOEnumIndicateurStatut.NonApplicable,
            Libelle = new List<string>()
            {
              nomIndicateur + " " + BRIDATOChaine.getEnumDescription((System.Enum) BRIDATOEnumIndicateurStatut.NonApplicable).ToLower()
            }
          });
        else
          list.Add(new BRIDATOObjetIndicateurAdresse()
          {
            IdAdresse = adresse.Key,
            Statut = BRIDATOEnumIndicateurStatut.NonCalculable,
            Libelle = new List<string>()
            {
              nomIndicateur + " " + BRIDATOChaine.getEnumDescription((System.Enum) BRIDATOEnumIndicateurStatut.NonCalculable).ToLower()
            }
          });
      }
      return list;
    }

    /// <summary>
    /// Counts the address's dossiers by the boolean key CLE_RN into two labelled buckets, then
    /// passes the counts to CreerCamembertRepartition to draw a single pie chart.
    /// </summary>
    private BRIDATOObjetIndicateur RecupererIndicateurChiffreCleParDossierEnBeneficePerte()
    {
      Dictionary<string, int> dictionary = new BRIDATOTableAvcproductionadr(this.cnx).RecupererResultatDossiersParBooleen(((IEnumerable<long>) this._Adresses.Keys).ToArray<long>(), "CLE_RN", "Dossiers en bénéfice", "Dossiers en perte");
      return new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.Resultat)
      {
        Representation = this.CreerCamembertRepartition(dictionary, true, "Bénéfices / Pertes")
      };
    }

    /// <summary>
    /// Builds only the alert-flagged indicators and hands them to the portfolio aggregator, which
    /// groups addresses by alert level.
    /// </summary>
    public Dictionary<BRIDATOEnumIndicateurAlerte, List<BRIDATOObjetAdresseSuperviseur>> RecupererIndicateursAlertesSuperviseurGed()
    {
      List<BRIDATOObjetIndicateur> indicateursGed = this.RecupererIndicateursGed(BRIDATOEnumTypeFiltrageIndicateurs.Alerte);
      return this.RecupererPortefeuilleIndicateursAlertesSuperviseur(indicateursGed);
    }

    /// <summary>
    /// Same path as the alert version, but keeps the graph-flagged indicators and returns chart
    /// objects for the supervisor.
    /// </summary>
    public List<BRIDATOObjetGraphiqueSuperviseur> RecupererIndicateursGraphiquesSuperviseurGed()
    {
      List<BRIDATOObjetIndicateur> indicateursGed = this.RecupererIndicateursGed(BRIDATOEnumTypeFiltrageIndicateurs.Graphique);
      return this.RecupererPortefeuilleIndicateursGraphiquesSuperviseur(indicateursGed);
    }

    /// <summary>
    /// Walks every BRIDATOEnumIndicateur value in declaration order. An indicator is kept only
    /// when its attribute matches the filter type, its licensed option is available, and, where one
    /// applies, its threshold is active. Values with no case are skipped.
    /// </summary>
    private List<BRIDATOObjetIndicateur> RecupererIndicateursGed(BRIDATOEnumTypeFiltrageIndicateurs typeFiltrageIndicateur)
    {
      List<BRIDATOObjetIndicateur> source = new List<BRIDATOObjetIndicateur>();
      foreach (BRIDATOEnumIndicateur indicateur in (BRIDATOEnumIndicateur[]) System.Enum.GetValues(typeof (BRIDATOEnumIndicateur)))
      {
        BRIDATOAttributIndicateur attributIndicateur = BRIDATOAttributIndicateur.RecupererAttribut(indicateur);
        // && binds tighter than ||, so each filter type is paired only with its own attribute
        // flag. An indicator flagged for several types is built once for each matching call.
        if (typeFiltrageIndicateur == BRIDATOEnumTypeFiltrageIndicateurs.Alerte && attributIndicateur.Alerte || typeFiltrageIndicateur == BRIDATOEnumTypeFiltrageIndicateurs.Graphique && attributIndicateur.Graphique || typeFiltrageIndicateur == BRIDATOEnumTypeFiltrageIndicateurs.Notification && attributIndicateur.Notification)
        {
          switch (indicateur)
          {
            case BRIDATOEnumIndicateur.DocumentsPaniere:
              // Both the licence option and an active threshold are required. The same threshold
              // is read again inside the builder for its day values.
              if (!this.cnxDia.isOptionDisponible(BRIDATOEnumOption.optionPaniere) || !this.ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.PaniereNombreJoursApresDateDepot).Actif)
                continue;
              source.Add(this.RecupererIndicateurDocumentsEnAttentePaniere());
              continue;
            case BRIDATOEnumIndicateur.DocumentsASceller:
              if (!this.cnxDia.isOptionDisponible(BRIDATOEnumOption.optionScellementSignature) || !this.ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.ScellementNombreJoursApresDateEnvoi).Actif)
                continue;
              source.Add(this.RecupererIndicateurDocumentsEnAttenteScellement());
              continue;
            case BRIDATOEnumIndicateur.DocumentsASigner:
              if (!this.cnxDia.isOptionDisponible(BRIDATOEnumOption.optionScellementSignature) || !this.ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.SignatureNombreJoursApresDateEnvoi).Actif)
                continue;
              source.Add(this.RecupererIndicateurDocumentsEnAttenteSignature());
              continue;
            case BRIDATOEnumIndicateur.AlarmesCollaborateur:
              // Alarms, and the four breakdown and movement indicators below, have no option or
              // threshold check, so they are built whenever their attribute flag matches.
              source.Add(this.RecupererIndicateurAlarmes());
              continue;
            case BRIDATOEnumIndicateur.AgendaCollaborateur:
              if (!this.cnxDia.isOptionDisponible(BRIDATOEnumOption.optionPlanning))
                continue;
              source.Add(this.RecupererIndicateurTaches());
              continue;
            case BRIDATOEnumIndicateur.EvenementsAvancement:
              if (!this.cnxDia.isOptionDisponible(BRIDATOEnumOption.optionEvenementPiloter))
                continue;
              // Progress is computed over a yearly period. The second argument is passed as 0.
              source.Add(this.RecupererIndicateurAvancementEvenements(BRIDATOEnumPeriode.Annee, 0L));
              continue;
            case BRIDATOEnumIndicateur.EvenementsNonRegles:
              if (!this.cnxDia.isOptionDisponible(BRIDATOEnumOption.optionEvenementPiloter) || !this.ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.EvenementStatut).Actif)
                continue;
              source.Add(this.RecupererIndicateurEvenementNonRegles());
              continue;
            case BRIDATOEnumIndicateur.EvenementsNonReglesCollaborateur:
              if (!this.cnxDia.isOptionDisponible(BRIDATOEnumOption.optionEvenementPiloter))
                continue;
              source.Add(this.RecupererIndicateurEvenementsCollabNonRegles());
              continue;
            case BRIDATOEnumIndicateur.EvenementsVusCollaborateur:
              if (!this.cnxDia.isOptionDisponible(BRIDATOEnumOption.optionEvenementPiloter))
                continue;
              source.Add(this.RecupererIndicateurEvenementsCollabVu());
              continue;
            case BRIDATOEnumIndicateur.EvenementsReglesCollaborateur:
              if (!this.cnxDia.isOptionDisponible(BRIDATOEnumOption.optionEvenementPiloter))
                continue;
              source.Add(this.RecupererIndicateurEvenementsCollabRegles());
              continue;
            case BRIDATOEnumIndicateur.EvenementsRepartition:
              if (!this.cnxDia.isOptionDisponible(BRIDATOEnumOption.optionEvenementPiloter))
                continue;
              // Passing an empty nullable event state asks for the breakdown without fixing a
              // state.
              source.Add(this.RecupererIndicateurRepartitionEvenements(BRIDATOEnumPeriode.Annee, new BRIDATOEnumTypeEvenementEtat?()));
              continue;
            case BRIDATOEnumIndicateur.RepartitionParFormeJuridique:
              source.Add(this.RecupererIndicateurRepartitionParFormeJuridique());
              continue;
            case BRIDATOEnumIndicateur.RepartitionDepartement:
              source.Add(this.RecupererIndicateurRepartitionDepartement());
              continue;
            case BRIDATOEnumIndicateur.RepartitionActivite:
              source.Add(this.RecupererIndicateurRepartitionActivite());
              continue;
            case BRIDATOEnumIndicateur.MouvementsClients:
              source.Add(this.RecupererIndicateurMouvementsClients(BRIDATOEnumPeriode.Annee));
              continue;
            default:
              continue;
          }
        }
      }
      return source;
    }

    /// <summary>
    /// Makes three queries on the same addresses: the pending count with no date, then the counts
    /// for the critical and warning reference dates. Only key presence in the last two is used to
    /// pick each address's level.
    /// </summary>
    private BRIDATOObjetIndicateur RecupererIndicateurDocumentsEnAttentePaniere()
    {
      BRIDATOObjetSeuilDetails seulTolerance = this.ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.PaniereNombreJoursApresDateDepot);
      BRIDATOTablePaniere_doc tablePaniereDoc = new BRIDATOTablePaniere_doc(this.cnx);
      Dictionary<long, int> nbDocumentsParDossier = tablePaniereDoc.RecupererNombreDocumentsEnAttenteParDossier(((IEnumerable<long>) this._Adresses.Keys).ToArray<long>(), new DateTime?());
      DateTime dateReference1 = DateTime.Now.AddDays(Math.Abs(Convert.ToDouble(seulTolerance.Critique)) * -1.0);
      Dictionary<long, int> dossiersCritiques = tablePaniereDoc.RecupererNombreDocumentsEnAttenteParDossier(((IEnumerable<long>) this._Adresses.Keys).ToArray<long>(), new DateTime?(dateReference1));
      DateTime dateReference2 = DateTime.Now.AddDays(Math.Abs(Convert.ToDouble(seulTolerance.Avertissement)) * -1.0);
      Dictionary<long, int> dossiersEnAvertissement = tablePaniereDoc.RecupererNombreDocumentsEnAttenteParDossier(((IEnumerable<long>) this._Adresses.Keys).ToArray<long>(), new DateTime?(dateReference2));
      BRIDATOObjetIndicateur indicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.DocumentsPaniere);
      indicateur.Representation = (BRIDATOObjetRepresentation) new BRIDATOObjetCompteur()
      {
        Icone = "fa-light fa-boxes-packing"
      };
      indicateur.IndicateursAdresses = new List<BRIDATOObjetIndicateurAdresse>();
      BRIDATOObjetCompteur representation = (BRIDATOObjetCompteur) indicateur.Representation;
      // Only clients with at least one pending document appear, since nbDocumentsParDossier is
      // the unfiltered count.
      foreach (long key in nbDocumentsParDossier.Keys)
      {
        int nbDocuments = nbDocumentsParDossier[key];
        // A count of 1 gives no suffix and any larger count gives "s", so 3 yields "3 documents en
        // attente dans la panière".
        string pluriel = nbDocuments > 1 ? "s" : string.Empty;
        BRIDATOObjetIndicateurAdresse indicateurAdresse = new BRIDATOObjetIndicateurAdresse()
        {
          IdAdresse = key,
          Libelle = new List<string>()
          {
            string.Format("{0} document{1} en attente dans la panière", (object) nbDocuments, (object) pluriel)
          }
        };
        // Critical is tested before warning, so an address in both results is marked Critique. An
        // address in neither is Valide.
        if (dossiersCritiques.ContainsKey(key))
          indicateurAdresse.Etat = BRIDATOEnumIndicateurAlerte.Critique;
        else if (dossiersEnAvertissement.ContainsKey(key))
          indicateurAdresse.Etat = BRIDATOEnumIndicateurAlerte.Avertissement;
        else
          indicateurAdresse.Etat = BRIDATOEnumIndicateurAlerte.Valide;
        // The counter is the total across all addresses. For example, two addresses with 2 and 3
        // documents give 5.
        representation.Valeur += nbDocuments;
        indicateur.IndicateursAdresses.Add(indicateurAdresse);
      }
      // The plural label depends on the total, not on the number of addresses.
      representation.Libelle = "Document" + (representation.Valeur > 1 ? "s" : string.Empty) + " en attente dans les panières";
      return indicateur;
    }

    private BRIDATOObjetIndicateur RecupererIndicateurAlarmes()
    {
      // The count is for the current collaborator's code only and does not depend on _Adresses.
      int nbAlarme = new BRIDATOMetierCollab(this.cnxDia).getNbAlarme(this.cnxDia.collabEnCours.sCode);
      return new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.AlarmesCollaborateur)
      {
        Representation = (BRIDATOObjetRepresentation) new BRIDATOObjetCompteur()
        {
          Valeur = nbAlarme
        }
      };
    }

    private BRIDATOObjetIndicateur RecupererIndicateurTaches()
    {
      DateTime now = DateTime.Now;
      // The window is a rolling 24 hours from now, not the calendar day. A call at 15:00 covers
      // tasks up to 15:00 the next day.
      DateTime dateFin = now.AddDays(1.0);
      int nbTaches = new BRIDATOTablePlanning_collab(this.cnx).RecupererNombreTaches(now, dateFin, new string[] { this.cnxDia.collabEnCours.sCode });
      return new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.AgendaCollaborateur)
      {
        Representation = (BRIDATOObjetRepresentation) new BRIDATOObjetCompteur()
        {
          Valeur = nbTaches
        }
      };
    }

    private BRIDATOObjetIndicateur RecupererIndicateurEvenementsCollabNonRegles()
    {
      BRIDATOMetierEvenement bridatoMetierEvenement = new BRIDATOMetierEvenement(this.cnxDia);
      // Counts events for the current collaborator whose state code is 1. Addresses are not part
      // of the filter.
      int nombreEvenements = bridatoMetierEvenement.RecupererNombreEvenements(new BRIDATOFiltreEvenement()
      {
        Collaborateur = this.cnxDia.collabEnCours.sCode,
        Etats = new int[1] { 1 }
      });
      // A zero count returns null instead of a counter showing 0.
      if (nombreEvenements == 0)
        return (BRIDATOObjetIndicateur) null;
      return new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.EvenementsNonReglesCollaborateur)
      {
        Representation = (BRIDATOObjetRepresentation) new BRIDATOObjetCompteur()
        {
          Valeur = nombreEvenements
        }
      };
    }

    private BRIDATOObjetIndicateur RecupererIndicateurEvenementsCollabVu()
    {
      BRIDATOMetierEvenement bridatoMetierEvenement = new BRIDATOMetierEvenement(this.cnxDia);
      // Same query and null-on-zero rule as the previous builder, filtered on state code 2.
      int nombreEvenements = bridatoMetierEvenement.RecupererNombreEvenements(new BRIDATOFiltreEvenement()
      {
        Collaborateur = this.cnxDia.collabEnCours.sCode,
        Etats = new int[1] { 2 }
      });
      if (nombreEvenements == 0)
        return (BRIDATOObjetIndicateur) null;
      return new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.EvenementsVusCollaborateur)
      {
        Representation = (BRIDATOObjetRepresentation) new BRIDATOObjetCompteur()
        {
          Valeur = nombreEvenements
        }
      };
    }

    private BRIDATOObjetIndicateur RecupererIndicateurEvenementsCollabRegles()
    {
      BRIDATOMetierEvenement bridatoMetierEvenement = new BRIDATOMetierEvenement(this.cnxDia);
      // Same query and null-on-zero rule, filtered on state code 3.
      int nombreEvenements = bridatoMetierEvenement.RecupererNombreEvenements(new BRIDATOFiltreEvenement()
      {
        Collaborateur = this.cnxDia.collabEnCours.sCode,
        Etats = new int[1] { 3 }
      });
      if (nombreEvenements == 0)
        return (BRIDATOObjetIndicateur) null;
      return new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.EvenementsReglesCollaborateur)
      {
        Representation = (BRIDATOObjetRepresentation) new BRIDATOObjetCompteur()
        {
          Valeur = nombreEvenements
        }
      };
    }

    private BRIDATOObjetIndicateur RecupererIndicateurRepartitionReglementMontant()
    {
      // Sums pre-tax invoice amounts per settlement for the portfolio, starting from 31 December
      // of the previous year in SQL format. Each result key is a string array, and only its first
      // element becomes the pie label. Two keys sharing a first element make ToDictionary throw
      // ArgumentException.
      Dictionary<string, decimal> dictFacture = new BRIDATOTableFacture((BRIDATOBddCnx) this.cnxDia).RecupererSommeHorsTaxesFactureParReglement(new BRIDATOFiltreFacture() { Dossiers = ((IEnumerable<long>) _Adresses.Keys).ToArray<long>(), Debut = BRIDATODate.DateTimeVersDateChaine(new DateTime(DateTime.Now.Year - 1, 12, 31), BRIDATODate.Format.SQL) }.ToSqlQuery(this.cnx)).ToDictionary<KeyValuePair<string[], decimal>, string, decimal>((Func<KeyValuePair<string[], decimal>, string>) (T => T.Key[0]), (Func<KeyValuePair<string[], decimal>, decimal>) (T => T.Value));

      BRIDATOObjetIndicateur indicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RepartitionReglementMontant);

      BRIDATOObjetCamembert camembert = new BRIDATOObjetCamembert();
      camembert.Unite = BRIDATOEnumUnite.Numerique;
      camembert.Categories = new List<BRIDATOObjetCamembertCategorie>();
      BRIDATOTableReglement tableReglement = new BRIDATOTableReglement(this.cnx);
      foreach (string tStiersPayant in dictFacture.Keys)
      {
        BRIDATOObjetCamembertCategorie camembertCategorie = new BRIDATOObjetCamembertCategorie();
        camembertCategorie.Libelle = tStiersPayant;
        // The sum is cast to int before being stored back as a decimal. This truncates toward
        // zero, so 1234.99 becomes 1234, and a sum beyond the int range throws OverflowException.
        camembertCategorie.Valeur = (decimal) (int) dictFacture[tStiersPayant];
        camembert.Categories.Add(camembertCategorie);
      }
      indicateur.Representation = (BRIDATOObjetRepresentation) camembert;
      return indicateur;
    }

    private BRIDATOObjetIndicateur RecupererIndicateurRepartitionReglementNombre()
    {
      // Counts the portfolio's dossiers per settlement. The query uses cnxDia as its connection,
      // while the EDI and panière queries use cnx.
      Dictionary<string, int> dictFacture = new BRIDATOTableAdresse((BRIDATOBddCnx) this.cnxDia).RecupererNombreDossierParReglement(((IEnumerable<long>) this._Adresses.Keys).ToArray<long>());
      BRIDATOObjetCamembert camembert = new BRIDATOObjetCamembert()
      {
        Unite = BRIDATOEnumUnite.Numerique,
        Categories = new List<BRIDATOObjetCamembertCategorie>()
      };
      foreach (string tStiersPayant in dictFacture.Keys)
      {
        BRIDATOObjetCamembertCategorie camembertCategorie = new BRIDATOObjetCamembertCategorie();
        camembertCategorie.Libelle = tStiersPayant;
        // The int count widens to decimal without loss, and each settlement becomes one pie slice
        // in dictionary order.
        camembertCategorie.Valeur = (decimal) dictFacture[tStiersPayant];
        camembert.Categories.Add(camembertCategorie);
      }
      return new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RepartitionReglementNombre)
      {
        Representation = (BRIDATOObjetRepresentation) camembert
      };
    }
  }
}
