using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using BRIDATO.Log;
using BRIDATO.Util;

namespace Bridato.PaieExpert.WindowsService.Config
{
	/// <summary>
	/// Only public read-write properties come from the XML; the private fields and XmlIgnore
	/// members are set after loading or computed on each read.
	/// </summary>
	[global::System.Serializable()]
	public class BRIDATOPaieConfiguration
	{
		private const int SecondesAttenteBoucleDefaut = 120;
		private const long NbOctectsMaxLogDefaut = 5000000;

		[NonSerialized]
		private string repertoireProgramData;
		[NonSerialized]
		private DirectoryInfo repTemporaire;

		/// <summary>
		/// Runs after every load, and any exception here aborts Deserialiser. A config lacking
		/// database access, ServeurService or Environnement, with all four Executer flags false,
		/// with MaxTourBoucle below 1 or with RealTime priority is therefore never returned.
		/// MotDePasse is not checked.
		/// </summary>
		private void Verifier()
		{
			if (string.IsNullOrEmpty(SrvDia) || string.IsNullOrEmpty(BaseDia) || string.IsNullOrEmpty(Utilisateur))
				throw new Exception("Les informations d'accès à la base de gestion ne sont pas renseignées correctement");
			if (string.IsNullOrEmpty(ServeurService))
				throw new Exception("Le serveur du service n'est pas renseigné");
			if(string.IsNullOrEmpty(Environnement))
				throw new Exception("L'environnement n'est pas renseigné");
			if (!ExecuterCalculBulletin && !ExecuterCalculDsn && !ExecuterSimulationBulletin && !ExecuterTeledeclaration)
				throw new Exception("au moins un traitement doit être actif");
			if (MaxTourBoucle <= 0)
				throw new Exception("Le nombre maximum de tour de boucle de ne peut pas être inférieur à 1");
			if (Priorite == ProcessPriorityClass.RealTime)
				throw new Exception(string.Format("Impossible d'utiliser la priorité {0}, cela risque d'entrainer des erreurs sur le système", ProcessPriorityClass.RealTime));
		}

		public string NomService
		{
			get;
			set;
		}
		public string SrvDia
		{
			get;
			set;
		}
		public string BaseDia
		{
			get;
			set;
		}
		public string Utilisateur
		{
			get;
			set;
		}

		public string MotDePasse
		{
			get;
			set;
		}

		[XmlIgnore]
		internal string MotDePasseDecrypte => BRIDATOCryptographie.AZDecrypte55(MotDePasse);

		/// <summary>
		/// Répertoire des données communes à tous les utilisateurs de la machine
		/// </summary>
		[XmlIgnore]
		public string RepertoireProgramData => repertoireProgramData;

		/// <summary>
		/// Repertoire d'installation du contrôleur DSN. Étant donné que dans l'ancienne version, le répertoire SCFP livré avec le service
		/// était faux, on force la valeur précédemment enregistrée à DSN_CTL_P3 quoi qu'il arrive ! Ce n'est pas du bon sens, mais c'est pour le support de la V5.
		/// En V6, on pourrait nettoyer tout ça, mais vu que je ne m'en souviendrai pas et je suis le seul à travailler sur ce projet, je laisse tomber le côté du nettoyage
		/// de ce code qu'il faudra peut-être refaire un jour ahahah !
		/// </summary>
		[XmlIgnore]
		public string RepertoireControleurDsn => Path.Combine(Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]), "DSN_CTL_P3");

		/// <summary>
		/// Répertoire temporaire du service
		/// </summary>
		[XmlIgnore]
		public string RepertoireTemporaire
		{
			get
			{
				// Resolved on first read and kept for the life of this instance, so every caller
				// gets the same folder.
				return (repTemporaire ?? (repTemporaire = BRIDATOFile.getRepertoireTemporaire())).FullName;
			}
		}

		/// <summary>
		/// Si True, tous les fichiers de trace sont actifs à chaque tour de la boucle
		/// </summary>
		public bool Tracer
		{
			get;
			set;
		}

		/// <summary>
		/// Active le traçage des temps de calcul lors des simulations de bulletins(non actif par défaut). Le fichier est BridatoPaie.Simulation.2023-12-01.log
		/// </summary>
		public bool TracerSimulation
		{
			get;
			set;
		}

		/// <summary>
		/// Active le traçage des temps de calcul des boucles(non actif par défaut). Le fichier est BridatoPaie.Boucle.YYYY-mm-dd.log
		/// </summary>
		public bool TracerBoucle
		{
			get;
			set;
		}

		public string ServeurService
		{
			get;
			set;
		}

		[XmlIgnore]
		public TimeSpan DureeEntreDeuxMaj => new TimeSpan(1, 0, 0);

		public bool BloquerMAJ
		{
			get;
			set;
		}

		[XmlIgnore]
		public bool AutoriserParametrageBeta => true;

		public ProcessPriorityClass Priorite
		{
			get;
			set;
		} = ProcessPriorityClass.Normal;
		public BRIDATOEnumLogMetier[] EnumLogMetier
		{
			get;
			set;
		} = { BRIDATOEnumLogMetier.BRIDATOPaieService };
		public BRIDATOEnumLogClasse[] EnumLogClasse
		{
			get;
			set;
		} = { BRIDATOEnumLogClasse.LOG_DEBUG };

		public string Environnement
		{
			get;
			set;
		}

		public EnumLogSysteme ControlesSysteme
		{
			get;
			set;
		}

		public long NbOctectsMaxLog
		{
			get;
			set;
		} = 5000000;

		/// <summary>
		/// Exécute le calcul des bulletins
		/// </summary>
		public bool ExecuterCalculBulletin
		{
			get;
			set;
		} = true;

		/// <summary>
		/// Exécute les simulations des bulletins - Valeur par défaut : true
		/// </summary>
		public bool ExecuterSimulationBulletin
		{
			get;
			set;
		} = true;

		/// <summary>
		/// Exécute le processus de fabrication/validation de la DSN
		/// </summary>
		public bool ExecuterCalculDsn
		{
			get;
			set;
		} = true;

		/// <summary>
		/// Exécute le processus de télétransmission de la DSN
		/// </summary>
		public bool ExecuterTeledeclaration
		{
			get;
			set;
		} = true;

		/// <summary>
		/// Durée (en secondes) d'attente entre le traitement de deux listes de calcul
		/// </summary>
		public int SecondesAttenteBoucle
		{
			get;
			set;
		} = 120;

		/// <summary>
		/// Durée (en secondes) d'attente entre le controle de la ram et du cpu
		/// </summary>
		public int SecondesAttenteControlesSysteme
		{
			get;
			set;
		} = 3600;



		/// <summary>
		/// Nombre maximum de tour de boucle entre la vérification des élements à calculer. Calcul réalisé toutes les 2 minutes. 20 tours équivaut à 40 minutes de blocage max.
		/// </summary>
		public int MaxTourBoucle
		{
			get;
			set;
		} = 20;

		/// <summary>
		/// Désérialise le xml
		/// </summary>
		public static BRIDATOPaieConfiguration Deserialiser(string fichierXML)
		{
			var deserializer = new XmlSerializer(typeof(BRIDATOPaieConfiguration));
			using (var reader = new StreamReader(fichierXML))
			using (var xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
			{
				var conf = deserializer.Deserialize(xmlReader) as BRIDATOPaieConfiguration;
				//On conserve le répertoire du fichier de configuration
				conf.repertoireProgramData = Path.GetDirectoryName(fichierXML);
				conf.Verifier();
				return conf;
			}
		}
	}

	internal class Parametres
	{
		/// <summary>
		/// Identifiant d'un paramètre de ligne de commande
		/// </summary>
		public static class Constantes
		{
			/// <summary>
			/// Prefixe des paramètres
			/// </summary>
			public const char Prefixe = '-';
			/// <summary>
			/// Séparateur entre le nom du paramètre et sa valeur
			/// </summary>
			public const string Separateur = "=";
			/// <summary>
			/// Identifiant du chemin du fichier XML de config
			/// </summary>
			public const string Config = "FILE";
		}

		readonly System.Collections.Generic.Dictionary<string, string> parametres = new System.Collections.Generic.Dictionary<string, string>();

		/// <summary>
		/// Traitement des paramètres en ligne de commande
		/// </summary>
		/// <param name="args"></param>
		public Parametres(System.Collections.Generic.IEnumerable<string> args)
		{
			if (args != null)
			{
				foreach (string item in args)
				{
					string valeur = string.Empty;
					string nom;
					// TrimStart removes every leading '-', so "-file", "--file" and "file" are the
					// same parameter.
					string arg = item.TrimStart(Constantes.Prefixe);

					if (arg.Contains(Constantes.Separateur))
					{
						// Split on the first '=' only, so the value may itself contain '='. The
						// name is upper-cased so it matches Constantes.Config whatever the case,
						// e.g. -file="C:\conf.xml" gives FILE = C:\conf.xml.
						nom = arg.Substring(0, arg.IndexOf(Constantes.Separateur)).ToUpper();
						valeur = arg.Substring(arg.IndexOf(Constantes.Separateur)+1).Trim('"').Trim();
					}
					else
					{
						// A bare switch is stored with an empty value.
						nom = arg.ToUpper();
					}

					// On duplicates the first occurrence wins and later ones are ignored.
					if (!parametres.ContainsKey(nom))
						parametres.Add(nom, valeur);
				}
			}
		}

		public string FichierConfig
		{
			get
			{
				// Empty both when the parameter is absent and when it was given without a value.
				if (!parametres.ContainsKey(Parametres.Constantes.Config))
					return string.Empty;

				return parametres[Parametres.Constantes.Config];
			}
		}
	}

	/// <summary>
	/// Indique les contrôles systèmes à faire
	/// </summary>
	[Flags]
	public enum EnumLogSysteme
	{
		Aucun = 0,
		Ram = 1,
		Cpu = 2,
		RamEtCpu = Ram | Cpu,
		Gc = 4,
		RamEtGc = Ram | Gc,
		CpuEtGc = Cpu | Gc,
		RamCpuEtGc = Ram | Cpu | Gc
	}
}
