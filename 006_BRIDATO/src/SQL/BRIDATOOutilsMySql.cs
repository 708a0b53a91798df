/*
 * Administers a MySQL server over an admin connection: it checks, creates and drops bases, backs a
 * base up by piping the mysqldump executable (through gzip when asked) into a file, and restores
 * one by feeding a plain or gzip-decompressed dump into the mysql executable. The constructor
 * opens the connection and keeps the password, which the dump and restore runs pass on the command
 * line; all other methods reuse that connection until Dispose disconnects it. Restoration first
 * makes sure the target base exists through CreationBase. Partial restoration filters a gzip dump
 * into a temporary plain file and then sends it through the same restore path. The three
 * executables must sit beside the running assembly.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Diagnostics;
using System.Text;
using BRIDATO.Log;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using BRIDATO.Util;

namespace BRIDATO.SQL
{
  /// <summary>
  /// Outils d'administration d'un serveur MySQL.
  /// </summary>
  internal class BRIDATOOutilsMySql : BRIDATOOutilBDD
  {
    /// <summary>
    /// Only an admin account is accepted. "admin" and "root" in any case both connect as root.
    /// Other names need at least six characters and must start with the fixed prefix compared
    /// below, ignoring case. Any other name throws before a connection is tried: "Admin" becomes
    /// "root", and "abc" throws.
    /// </summary>
    public BRIDATOOutilsMySql(string user, string pass, string serveur) : base()
    {
      //Information d'identification
      if (user.ToLower() == "admin" || user.ToLower() == "root")
        user = "root";
      else if (user.Length >= 6)
      {
        if (user.ToLower().Substring(0, 6) != "acdsys")
          throw new BRIDATOException("Connexion impossible avec l'utilisateur " + user + ". Une connexion ADMIN est necessaire.");
      }
      else
        throw new BRIDATOException("Connexion impossible avec l'utilisateur " + user + ". Une connexion ADMIN est necessaire.");

      _cnx = new BRIDATOBddMySQLCnx();
      // Connects with the server's mysql system database as the default one; the statements below
      // name their base explicitly.
      _cnx.Connect(user, pass, serveur, "mysql", true);
      if (_cnx.isConnecte())
      {
        // The password is kept only after a successful connection because mysqldump and mysql run
        // as separate processes and receive it as a command-line argument.
        _pass = pass;
        return;
      }
      else
      {
        // On failure the connection's last error message becomes the exception text.
        throw new BRIDATOException(_cnx.err_DernierMsgErreur);
      }
    }

    public override bool Sauvegarde(BRIDATOOutilsMySqlFiltreSauvegarde filtre)
    {
      // Unpacks the filter; the target path is built from repertoire, fichierDestination and mode
      // in SauvegardeGzipDump.
      return SauvegardeGzipDump(filtre.nomBase, filtre.repertoire, filtre.fichierDestination, filtre.mode);
    }

    public override bool Restauration(BRIDATOOutilsMySqlFiltreRestauration filtre)
    {
      return RestaurationGzip_Dump(filtre.nomBase, filtre.fichier, filtre.mode);
    }

    /// <summary>
    /// Echappe une valeur à insérer dans une chaîne SQL
    /// </summary>
    private static string EchapperChaine(string valeur)
    {
      // Null passes through. Backslashes and single quotes are both doubled, so O'Brien becomes
      // O''Brien and a\b becomes a\\b, keeping the value inside a '...' literal.
      if (valeur == null)
        return null;
      return valeur.Replace("\\", "\\\\").Replace("'", "''");
    }

    /// <summary>
    /// Protège un nom de base pour une requête SQL
    /// </summary>
    private static string EchapperNom(string nom)
    {
      // Wraps the name in backticks and doubles any backtick inside it, so ab`c becomes `ab``c`;
      // null gives the empty identifier ``.
      return "`" + (nom ?? "").Replace("`", "``") + "`";
    }

    /// <summary>
    /// Met une valeur entre guillemets pour la ligne de commande d'un processus
    /// </summary>
    private static string ArgumentLigneCommande(string valeur)
    {
      // Quotes a value by Windows command-line parsing rules. Backslashes are counted and held
      // back, then written as they are before an ordinary character. Before a quote they are
      // doubled plus one, so the quote stays literal. At the end they are doubled so they cannot
      // escape the closing quote. Example: a\"b gives "a\\\"b", and C:\dir\ gives "C:\dir\\".
      StringBuilder sb = new StringBuilder("\"");
      int barres = 0;
      foreach (char c in valeur ?? "")
      {
        if (c == '\\')
        {
          barres++;
          continue;
        }
        sb.Append('\\', c == '"' ? barres * 2 + 1 : barres);
        barres = 0;
        sb.Append(c);
      }
      sb.Append('\\', barres * 2);
      sb.Append('"');
      return sb.ToString();
    }

    /// <summary>
    /// Informe si une base de donnée existe
    /// </summary>
    /// <param name="sNombase"></param>
    /// <returns></returns>
    public override bool IsBaseExiste(string sNombase)
    {
      try
      {
        using (BRIDATOBddMySQL xReq = new BRIDATOBddMySQL(_cnx))
        {
          // LIKE treats _ and % in the name as wildcards, and only the first returned row is
          // examined.
          if (xReq.Exec("show DATABASES LIKE '" + EchapperChaine(sNombase) + "'"))
          {
            if (xReq.Suivant())
            {
              // The test needs the server's name to equal the requested name lowercased, so asking
              // for Compta gives true only if the server lists compta.
              if (xReq.Col(0) == sNombase.ToLower())
              {
                xReq.dataReader.Close();
                return true;
              }
              else
              {
                xReq.dataReader.Close();
                return false;
              }
            }
            else
            {
              xReq.dataReader.Close();
              return false;
            }
          }
          else
            return false;
        }
      }
      catch (Exception ex)
      {
        // Any failure, the query included, is rethrown as a MySQL exception carrying the original
        // message.
        string sErreur = ("Erreur lors de la détection de l'existance d'une base : " + ex.Message);
        throw new BRIDATOBddMySQLCnx.BRIDATOMySQLException(sErreur);
      }
    }

    public override bool SuppressionBase(string sNombase)
    {
      try
      {
        using (BRIDATOBddMySQL xReq = new BRIDATOBddMySQL(_cnx))
        {
          // IF EXISTS lets dropping a missing base succeed; the result is whatever Exec reports.
          if (xReq.Exec("DROP DATABASE IF EXISTS " + EchapperNom(sNombase)))
          {
              return true;
          }
          return false;
        }
      }
      catch (Exception ex)
      {
        string sErreur = ("Erreur lors de la suppression de la base " + sNombase + " : " + ex.Message);
        throw new BRIDATOBddMySQLCnx.BRIDATOMySQLException(sErreur);
      }
    }
    /// <summary>
    /// Création d'une base une base de donnée
    /// </summary>
    /// <param name="sNombase"></param>
    /// <returns></returns>
    internal bool CreationBase(string sNombase)
    {
      try
      {
        using (BRIDATOBddMySQL xReq = new BRIDATOBddMySQL(_cnx))
        {
          // IF NOT EXISTS leaves an existing base and its tables untouched, so a restore loads the
          // dump into it as it stands.
          if (xReq.Exec("CREATE DATABASE IF NOT EXISTS " + EchapperNom(sNombase)))
          {
            return true;
          }
          return false;
        }

      }
      catch (Exception ex)
      {
        string sErreur = ("Erreur lors de la création de la base " + sNombase + " : " + ex.Message);
        throw new BRIDATOBddMySQLCnx.BRIDATOMySQLException(sErreur);
      }
    }


    /// <summary>
    /// Sauvegarde d'une base MySQL par MysqlDump
    /// </summary>
    /// <param name="nomBase">Nom de la base à sauvegarder</param>
    /// <param name="repertoire">Répertoire où sera sauvegardée la base</param>
    /// <param name="fichierDestination">Nom de la base ou fichier de destination (si aucun nom alors c'est le nom de la base)</param>
    /// <param name="mode">Mode de sauvegarde (GZIP ou DUMP)</param>
    /// <returns></returns>
    private bool SauvegardeGzipDump(string nomBase, DirectoryInfo repertoire, string fichierDestination = "", BRIDATOEnumMode mode = BRIDATOEnumMode._GZIP)
    {
      try
      {//Vérification que la base existe
        // Nothing is run when the base is missing or one of the executables is absent.
        if (!IsBaseExiste(nomBase))
        {
          string sErreur = ("Erreur lors de la sauvegarde : La base " + nomBase + " n'existe pas sur le serveur : " + _cnx.host);
          throw new BRIDATOBddMySQLCnx.BRIDATOMySQLException(sErreur);
        }

        //Vérifie la présence des executables
        ExisteExe_Prerequis();

        // Without a file name the base name is used. Base compta and folder C:\Sav give
        // C:\Sav\compta.gz with _GZIP, or C:\Sav\compta.sql with _DUMP.
        if (string.IsNullOrEmpty(fichierDestination))
          fichierDestination = nomBase;

        string sErreurSauvegarde = "";
        string sFichierDestination = "";
        // Executables are looked up beside the running assembly, as ExisteExe_Prerequis did. Host,
        // port, user, password and base name are each quoted with ArgumentLigneCommande so spaces
        // or quotes in them reach mysqldump as single arguments.
        string sRep = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";

        // Préparation des arguments de mysqldump
        string sArguments = string.Join(" ",
          ArgumentLigneCommande("--host=" + _cnx.host),
          ArgumentLigneCommande("--port=" + _cnx.port),
          ArgumentLigneCommande("--user=" + _cnx.user),
          ArgumentLigneCommande("--password=" + _pass),
          "--skip-opt --add-drop-table --add-locks --create-options -K -e -q",
          "--default_character_set=latin1 --max_allowed_packet=2000M",
          "--routines=true",
          ArgumentLigneCommande(nomBase));

        // Only _GZIP and _DUMP set a path. With any other mode the path stays empty, the dump goes
        // to Stream.Null and the empty-path check after the run throws.
        if (mode == BRIDATOEnumMode._GZIP)
        {
          sFichierDestination = repertoire + "\\" + fichierDestination + ".gz";
        }

        if (mode == BRIDATOEnumMode._DUMP)
        {
          sFichierDestination = repertoire + "\\" + fichierDestination + ".sql";
        }

        // This handler is shared by mysqldump and gzip. Every stderr line is logged. Lines not
        // starting with WARNING, in any case, are appended to the error text that fails the backup
        // after the run. The final null line is only logged.
        DataReceivedEventHandler traiterErreur = delegate (object sender, DataReceivedEventArgs e)
        {
          if (e.Data != null && !e.Data.ToUpper().StartsWith("WARNING"))
            sErreurSauvegarde += e.Data;

          BRIDATO.Log.BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.SQL, BRIDATO.Log.BRIDATOEnumLogClasse.General, "Sauvegarde : " + e.Data);
        };

        //Execution de mysqldump
        Process proc = new Process
        {
          StartInfo = { UseShellExecute = false, RedirectStandardError = true, RedirectStandardInput = true, RedirectStandardOutput = true, CreateNoWindow = true, FileName = sRep + "mysqldump.exe", Arguments = sArguments, WindowStyle = ProcessWindowStyle.Normal }
        };

        proc.ErrorDataReceived += traiterErreur;
        proc.Start();
        // stderr is read asynchronously so mysqldump cannot block on a full error pipe while its
        // stdout is being copied.
        proc.BeginErrorReadLine();

        // The target file is created, or overwritten, before the dump is read, and it is closed at
        // the end of this block, before the checks below.
        using (Stream fluxDestination = sFichierDestination.Length > 0 ? (Stream)File.Create(sFichierDestination) : Stream.Null)
        {
          if (mode == BRIDATOEnumMode._GZIP)
          {
            Process procGzip = new Process
            {
              StartInfo = { UseShellExecute = false, RedirectStandardError = true, RedirectStandardInput = true, RedirectStandardOutput = true, CreateNoWindow = true, FileName = sRep + "gzip.exe", Arguments = "-f", WindowStyle = ProcessWindowStyle.Normal }
            };

            procGzip.ErrorDataReceived += traiterErreur;
            procGzip.Start();
            procGzip.BeginErrorReadLine();
            // The dump is pumped into gzip on a separate task while this thread drains gzip's
            // output; doing both on one thread could stall once a pipe buffer fills. Closing
            // gzip's stdin in finally sends end-of-input; without it gzip would not finish and the
            // copy below would not return.
            Task compression = Task.Run(() =>
            {
              try
              {
                proc.StandardOutput.BaseStream.CopyTo(procGzip.StandardInput.BaseStream);
              }
              finally
              {
                procGzip.StandardInput.Close();
              }
            });
            procGzip.StandardOutput.BaseStream.CopyTo(fluxDestination);
            // A failure while feeding gzip surfaces here as an AggregateException and reaches the
            // outer catch.
            compression.Wait();
            procGzip.WaitForExit();
          }
          else
          {
            proc.StandardOutput.BaseStream.CopyTo(fluxDestination);
          }
        }

        // The exit code is not read; success is judged from the collected stderr text. WaitForExit
        // without a timeout also waits for the asynchronous stderr reading to end, so that text is
        // complete when tested.
        proc.WaitForExit();

        if (sErreurSauvegarde != "")
        {
          string sErreur = "Erreur lors de la sauvegarde : " + sErreurSauvegarde;
          throw new BRIDATOBddMySQLCnx.BRIDATOMySQLException(sErreur);
        }

        if (sFichierDestination.Length == 0)
        {
          string sErreur = ("Erreur lors de la sauvegarde : Fichier " + sFichierDestination + " anormalement vide.");
          throw new BRIDATOBddMySQLCnx.BRIDATOMySQLException(sErreur);
        }

        return true;
      }
      catch (Exception ex)
      {
        // Every exception from the try, including the ones built above, is rewrapped here with the
        // same prefix added again.
        string sErreurSauvegarde = "Erreur lors de la sauvegarde : " + ex.Message;
        throw new BRIDATOBddMySQLCnx.BRIDATOMySQLException(sErreurSauvegarde);
      }
    }

    /// <summary>
    /// Restaure une base MySQL d'un fichier de sauvegarade (gzip ou dump)
    /// </summary>
    /// <param name="sNombase">Nom de la base residance</param>
    /// <param name="fichier">Fichier content la sauvegarde</param>
    /// <param name="mode">type de sauvegarde</param>
    /// <returns>Vrai si okay</returns>
    private bool RestaurationGzip_Dump(string sNombase, FileInfo fichier, BRIDATOEnumMode mode)
    {
      try
      {
        // Executables are checked and the base is created if missing before any process starts;
        // tables of an existing base that the dump does not touch stay as they are.
        ExisteExe_Prerequis();

        // On assure la présence de la base (sinon création)
        CreationBase(sNombase);

        string sRep = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
        string cheminTemporaire = BRIDATOFile.getFichierTemporaire().FullName;
        string sErreurRestauraion = "";

        // Préparation des arguments de mysql
        string sArguments = string.Join(" ",
          ArgumentLigneCommande("--host=" + _cnx.host),
          ArgumentLigneCommande("--port=" + _cnx.port),
          ArgumentLigneCommande("--user=" + _cnx.user),
          ArgumentLigneCommande("--password=" + _pass),
          "--default_character_set=latin1",
          ArgumentLigneCommande("--database=" + sNombase));

        // Unlike the backup handler, this one counts every non-null stderr line as an error,
        // warnings included. It is shared with gzip when gzip is used.
        DataReceivedEventHandler traiterErreur = delegate (object sender, DataReceivedEventArgs e)
        {
          if (e.Data != null)
            sErreurRestauraion += e.Data;

          BRIDATO.Log.BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.SQL, BRIDATO.Log.BRIDATOEnumLogClasse.General, "Restauration  : " + e.Data);
        };

        //Execution de mysql
        Process proc = new Process
        {
          StartInfo = { UseShellExecute = false, RedirectStandardError = true, RedirectStandardInput = true, RedirectStandardOutput = true, CreateNoWindow = true, FileName = sRep + "mysql.exe", Arguments = sArguments, WindowStyle = ProcessWindowStyle.Normal }
        };

        proc.ErrorDataReceived += traiterErreur;
        proc.Start();
        // mysql's stdout has no handler. Reading it asynchronously only discards it, so mysql
        // cannot block on a full output pipe.
        proc.BeginOutputReadLine();
        proc.BeginErrorReadLine();

        // Disposing this stream at the end of the block closes mysql's input, which lets mysql
        // finish and WaitForExit below return.
        using (Stream fluxEntree = proc.StandardInput.BaseStream)
        {
          if (mode == BRIDATOEnumMode._GZIP)
          {
            // gzip -c -d writes the decompressed file to its stdout, which is copied straight into
            // mysql's stdin; the source file stays as it is.
            Process procGzip = new Process
            {
              StartInfo = { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true, CreateNoWindow = true, FileName = sRep + "gzip.exe", Arguments = "-c -d " + ArgumentLigneCommande(fichier.FullName), WindowStyle = ProcessWindowStyle.Normal }
            };

            procGzip.ErrorDataReceived += traiterErreur;
            procGzip.Start();
            procGzip.BeginErrorReadLine();
            procGzip.StandardOutput.BaseStream.CopyTo(fluxEntree);
            procGzip.WaitForExit();
          }

          // With _DUMP the file is sent unchanged. With any other mode nothing is sent and mysql
          // gets empty input.
          if (mode == BRIDATOEnumMode._DUMP)
          {
            using (FileStream fluxFichier = fichier.OpenRead())
            {
              fluxFichier.CopyTo(fluxEntree);
            }
          }
        }

        // As with the backup, the exit code is not read. WaitForExit also waits for the
        // asynchronous readers, so the error text is complete before it is tested.
        proc.WaitForExit();

        // Suppression du fichier Temporaire
        FileInfo fichTemporaire = new FileInfo(cheminTemporaire);
        fichTemporaire.Delete();

        if (sErreurRestauraion != "")
        {
          string sErreur = String.Format("Erreur lors de la restauration : {0}", sErreurRestauraion);
          throw new BRIDATOBddMySQLCnx.BRIDATOMySQLException(sErreur);
        }
        return true;
      }
      catch (Exception ex)
      {
        string sErreurRestauraion = ("Erreur lors de la restauration : " + ex.Message);
        throw new BRIDATOBddMySQLCnx.BRIDATOMySQLException(sErreurRestauraion);
      }
    }

    private bool ExisteExe_Prerequis()
    {
      // All three executables are required whatever the mode. The first missing one throws, so the
      // method never returns false.
      string sRep = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\";

      if (!File.Exists(sRep + "mysql.exe"))
      {
        throw new BRIDATOBddMySQLCnx.BRIDATOMySQLException("Le fichier mysql.exe n'existe pas dans : " + sRep);
      }

      if (!File.Exists(sRep + "gzip.exe"))
      {
        throw new BRIDATOBddMySQLCnx.BRIDATOMySQLException("Le fichier gzip.exe n'existe pas dans : " + sRep);
      }

      if (!File.Exists(sRep + "mysqldump.exe"))
      {
        throw new BRIDATOBddMySQLCnx.BRIDATOMySQLException("Le fichier mysqldump.exe n'existe pas dans : " + sRep);
      }

      return true;
    }

    /// <summary>
    /// Retourne les informations de sauvegarde d'un fichier (type et date)
    /// </summary>
    /// <param name="fichierSauvegarde"></param>
    /// <returns>les informations de la sauvegarde</returns>
    public static BRIDATOInfoSauvegarde GetInfoSauvegarde(FileInfo fichierSauvegarde)
    {
      // Reads only the header of a gzip backup. Lines are scanned until a table-structure marker
      // or the end-of-info marker, so the dump body is not read in full. Fields whose line is
      // absent stay null. A file that is not gzip fails while being read and is reported through
      // the catch below.
      string erreurInfos = "";
      bool bAncienFormat = false;
      BRIDATOInfoSauvegarde info = new BRIDATOInfoSauvegarde();

      try
      {
        string sLigne = "";
        GZipStream fluxZip = new GZipStream(fichierSauvegarde.OpenRead(), CompressionMode.Decompress);
        StreamReader lecteur = new StreamReader(fluxZip, Encoding.Default);
        while ((sLigne = lecteur.ReadLine()) != null)
        {
          if (sLigne.Contains("-- Table structure for"))
            break;
          if (sLigne.Contains("-- FIN INFO"))
            break;
          if (sLigne.Contains("-- SAUVEGARDE BRIDATO --"))
            bAncienFormat = true;
          // Each value is the text between the first and second '=', so "-- TYPE=X" gives X and
          // anything after a further '=' is dropped. LISTETABLE is also split on commas: A,B gives
          // {A, B}.
          if (sLigne.Contains("-- VERSION="))
            info.version = sLigne.Split('=')[1];
          if (sLigne.Contains("-- TYPE="))
            info.typeBase = sLigne.Split('=')[1];
          if (sLigne.Contains("-- DATE="))
            info.datetSauvegarde = sLigne.Split('=')[1];
          if (sLigne.Contains("-- LISTETABLE="))
            info.listeTables = sLigne.Split('=')[1].Split(',');
        }
        lecteur.Close();
        fluxZip.Close();

        // A file carrying the "-- SAUVEGARDE BRIDATO --" marker is refused even when its other
        // header fields were read.
        if (bAncienFormat)
          erreurInfos = "Le fichier de sauvegarde " + fichierSauvegarde.FullName + " n'est pas dans la bonne version.Veuillez le sauvegarder à nouveau";

      }
      catch (Exception ex)
      {
        throw new BRIDATOBddMySQLCnx.BRIDATOMySQLException("Erreur sur la récupération des informations sur le fichier de sauvegarde :" + fichierSauvegarde.FullName + "\n" + ex.Message);
      }

      // This check sits outside the try, so the version message is thrown as it is and not
      // rewrapped by the catch.
      if (erreurInfos != "")
        throw new BRIDATOBddMySQLCnx.BRIDATOMySQLException(erreurInfos);

      return info;
    }

    /// <summary>
    /// Restauration Partielle d'une base MySQL
    /// </summary>
    /// <param name="sFichGZ"></param>
    /// <returns></returns>
    public bool RestaurationPartielle(FileInfo sFichGZ, string[] listeTable_a_Restaurer, string sbase)
    {
      // Writes a plain SQL file holding the header of a gzip dump and only the requested tables,
      // then restores it into sbase through the _DUMP path. The temporary file is deleted only
      // after a successful restore.
      string sURLPartielle = BRIDATOFile.getFichierTemporaire().FullName;
      string sNomtableCourante = "";
      bool bRestaurationtable = false;
      bool bTablesTrouvees = false;
      string sLigne;


      // Création d'un fichier Temporaire
      FileInfo fichTemp = new FileInfo(sURLPartielle);
      StreamWriter SWTemp = new StreamWriter(fichTemp.OpenWrite(), Encoding.Default);

      //Lecture du GZ
      GZipStream fluxZip = new GZipStream(sFichGZ.OpenRead(), CompressionMode.Decompress);
      StreamReader lecteur = new StreamReader(fluxZip, Encoding.Default);


      while ((sLigne = lecteur.ReadLine()) != null)
      {
        // Before the first DROP TABLE IF EXISTS line, header lines are copied, but lines shorter
        // than 20 characters are left out. Once a table block has started, bRestaurationtable
        // stays true and only requested tables are kept.
        if (!bRestaurationtable && sLigne.Length >= 20)
          if (sLigne.Substring(0, 20).ToUpper() != "DROP TABLE IF EXISTS")
            SWTemp.WriteLine(sLigne);

        if (sLigne.Length >= 20)
          if (sLigne.Substring(0, 20).ToUpper() == "DROP TABLE IF EXISTS")
          {
            bRestaurationtable = true;
            // The table name is the text between the first and last backtick. In DROP TABLE IF
            // EXISTS `CLIENT`; the backticks sit at 21 and 28, so the length is 28-1-21 = 6,
            // giving CLIENT.
            sNomtableCourante = sLigne.Substring(sLigne.IndexOf('`', 0) + 1, sLigne.LastIndexOf('`', sLigne.Length - 1) - 1 - sLigne.IndexOf('`', 0));
            // Names must match exactly, case included.
            if (listeTable_a_Restaurer.Where(t => t.Equals(sNomtableCourante)).ToArray().Length != 0)
            {
              bTablesTrouvees = true;
              SWTemp.WriteLine(sLigne);
              // The block is copied up to and including UNLOCK TABLES;. If the file ends first,
              // sLigne is null and an empty line is written instead. The outer loop then resumes
              // after the copied line.
              while ((sLigne = lecteur.ReadLine()) != null && sLigne != "UNLOCK TABLES;")
              {
                SWTemp.WriteLine(sLigne);
              }
              SWTemp.WriteLine(sLigne); //Dernière ligne le "UNLOCK TABLES;"
            }
          }
      }

      lecteur.Close();
      fluxZip.Close();

      SWTemp.Close();

      // Nothing is restored when no requested table was found, and the temporary file stays on
      // disk.
      if (!bTablesTrouvees)
      {
        throw new BRIDATOBddMySQLCnx.BRIDATOMySQLException("Restauration partielle: Aucune tables demandées trouvées. restauration non effectuée.");
      }

      // Restauration de la base partielle à partir de l'Url Temporaire
      try
      {
        // The filtered file is plain SQL, so it goes through the _DUMP mode. On failure the
        // temporary file is kept and the message is rethrown.
        RestaurationGzip_Dump(sbase, fichTemp, BRIDATOEnumMode._DUMP);

        //En cas de succès, on supprime le fichier temporaire
        fichTemp.Delete();
      }
      catch (Exception ex)
      {
        throw new BRIDATOBddMySQLCnx.BRIDATOMySQLException(ex.Message);
      }

      return true;
    }

    /// <summary>
    /// Vérifie la structure d'une base
    /// </summary>
    /// <param name="oFicIni">Fichier INI de description</param>
    /// <param name="sBase">Nom de la base</param>
    /// <returns></returns>
    public BRIDATODescriptionModele.ErreurTable[] verifStructure(BRIDATOFichierIni oFicIni, string sBase)
    {
      // The check is handed to BRIDATODescriptionModele, using this object's connection.
      BRIDATODescriptionModele xStructureBase = new BRIDATODescriptionModele(_cnx);
      return xStructureBase.verifStructure(oFicIni, sBase);
    }

    /// <summary>
    /// Disconnects when the object is collected without Dispose having run.
    /// </summary>
    ~BRIDATOOutilsMySql()
    {
      Dispose();
    }

    public override void Dispose()
    {
      // Clearing _cnx makes repeated calls do nothing, such as Dispose followed by the finalizer.
      if (_cnx != null)
      {
        _cnx.Deconnect();
        _cnx = null;
      }
    }

    /// <summary>
    /// Informations d'un fichier de sauvegarde
    /// </summary>
    public class BRIDATOInfoSauvegarde
    {
      /// <summary>
      /// Filled from the header lines read by GetInfoSauvegarde; each field stays null when its
      /// line is absent.
      /// </summary>
      public string version;
      public string typeBase;
      public string datetSauvegarde;
      public string[] listeTables;
    }
    /// <summary>
    /// Connexion
    /// </summary>
    BRIDATOBddMySQLCnx _cnx;
    /// <summary>
    /// Mot de passe
    /// </summary>
    string _pass;
  }
}
