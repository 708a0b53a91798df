/*
 * Compares the table description stored in the database with a description INI file and brings the
 * schema in line with it. isMajNecessaire and majBDD load both descriptions into the source and
 * destination fields, and isModifie then reads those fields, so isModifie only works after one of
 * them has run. creerBDD builds every table from the file alone. majBDD rebuilds only the tables
 * whose columns, indexes or options differ, and copies the old rows back from a renamed _bck
 * table. Both then run an optional SQL script, write the new version and date into PARAMETRE
 * through patchbase, and store the INI file as the new description.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Security.AccessControl;
using BRIDATO.Util;
using System.Xml.Serialization;
using System.IO;


namespace BRIDATO.SQL
{
    public class BRIDATODescriptionModele
    {
        public static string _ARCHIVE = "ARCHIVE";

        protected BRIDATOBddCnx cnx;
        public delegate void patch();

        /// <summary>
        /// Optional hooks. patchAvantMigration runs in majBDD before the stored description is
        /// read. patchApresMigration runs last, inside the try of both creerBDD and majBDD, so its
        /// exceptions are wrapped like those of any other step.
        /// </summary>
        public patch patchApresMigration;
        public patch patchAvantMigration;

        /// <summary>
        /// Set by isMajNecessaire and majBDD and read by isModifie. source holds the description
        /// stored in the database; destination holds the INI file to apply.
        /// </summary>
        private BRIDATOFichierIni source;
		private BRIDATOFichierIni destination;

        public BRIDATODescriptionModele(BRIDATOBddCnx cnx)
        {
            this.cnx = cnx;
        }

        /// <summary>
        /// Returns true only when the file is ahead of the database: either it has a higher
        /// VERSION_BASE, or it has the same version with a strictly later DATE. Example: database
        /// version 4 and file version 5 give true; both at version 5 with equal dates give false.
        /// </summary>
        public bool isMajNecessaire(string psficiniupdate)
        {
            FileInfo fiini = new FileInfo(psficiniupdate);
			if (!fiini.Exists)
			{
				throw new BRIDATOException("Le fichier " + psficiniupdate + " est inexistant.");
			}

            BRIDATOTableDescription description = new BRIDATOTableDescription(cnx);
            FileInfo ficini = description.getFichierIni();
			if (!ficini.Exists)
			{
				throw new BRIDATOException("Le fichier de description depuis la base est inexistant.");
			}

			source = new BRIDATOFichierIni(ficini.FullName);
			destination = new BRIDATOFichierIni(fiini.FullName);

			// Convert.ToInt16 throws on the empty default, so a missing VERSION_BASE in either
			// file raises a FormatException instead of reading as zero.
			int sourceversion = Convert.ToInt16(source.GetSetting("@INFO_BASE", "VERSION_BASE", ""));
			int destinationversion = Convert.ToInt16( destination.GetSetting("@INFO_BASE", "VERSION_BASE", ""));

			DateTime sourcedate = BRIDATODate.DateChaineVersDateTime(source.GetSetting("@INFO_BASE", "DATE", ""), BRIDATODate.Format.AAAAMMJJ);
			DateTime destinationdate = BRIDATODate.DateChaineVersDateTime(destination.GetSetting("@INFO_BASE", "DATE", ""), BRIDATODate.Format.AAAAMMJJ);

            //On supprime le fichier crée lors de l'appel de getFichierIni()
            ficini.Delete();

			if (sourceversion > destinationversion)
			{
				return false;
			}

			if (sourceversion == destinationversion && sourcedate >= destinationdate)
			{
				return false;
			}

		    return true;
        }

        public void creerBDD(string psficiniupdate, string psficsql = null)
		{
			FileInfo ficsql = null;

			FileInfo fiini = new FileInfo(psficiniupdate);
			if (!fiini.Exists)
			{
				throw new BRIDATOException("Le fichier " + psficiniupdate + " est inexistant.");
			}
			if (!String.IsNullOrEmpty(psficsql))
			{ 
				ficsql = new FileInfo(psficsql);
				if (!ficsql.Exists)
				{
					throw new BRIDATOException("Le fichier " + psficsql + " est inexistant.");
				}
			}


			int destinationversion;
			DateTime destinationdate;
			try
			{
				destination = new BRIDATOFichierIni(fiini.FullName);

				destinationversion = Convert.ToInt16(destination.GetSetting("@INFO_BASE", "VERSION_BASE", ""));
				destinationdate = BRIDATODate.DateChaineVersDateTime(destination.GetSetting("@INFO_BASE", "DATE", ""), BRIDATODate.Format.AAAAMMJJ);
			}
			catch (Exception e)
			{
				throw new BRIDATOException("Une erreur lors de la création de la base " + cnx.database + ".\r\n Impossible de lire la version ou la date de la base dans le fichier " + fiini.FullName + ".\r\n Erreur système : " + e.Message);
			}

			// augmentation du time out
			int vartimeout = Convert.ToInt32(cnx.getVariable("wait_timeout"));
			cnx.setVariable("wait_timeout", "300000");

			try
			{
				//création des tables 
				string[] sections = destination.EnumSection("@TABLE");
				// Sorting makes tables get created in alphabetical order of their names, whatever
				// the order of the sections in the file.
				Array.Sort(sections);
				foreach(string snomtable in sections)
				{
					cnx.genererequeteCreatetable(snomtable, getrubriques(destination, snomtable), getindexs(destination, snomtable), getoptions(destination, snomtable));
				}

				// création des procédures stockées
				if (ficsql != null)
				{
					executePatchSql(ficsql);
				}

				// The date is formatted back to yyyyMMdd, the same form in which the DATE entry is
				// parsed from the file.
				patchbase(destinationversion.ToString(), destinationdate.ToString("yyyyMMdd"));

				// replace the description file by the destination one
				BRIDATOTableDescription tdescription = new BRIDATOTableDescription(cnx);
				// Drops and recreates the DESCRIPTION table holding this INI file, so later calls
				// to isMajNecessaire and majBDD compare against it.
				tdescription.addFichierIni(fiini);

				if (patchApresMigration != null)
				{
					patchApresMigration.Invoke();
				}
			}
			catch (Exception e)
			{
				throw new BRIDATOException("Une erreur est survenue dans la création de la base " + cnx.database + ".\r\n" + e.Message);
			}
			finally
			{
				//retablissement du time out
				cnx.setVariable("wait_timeout", vartimeout.ToString());
			}
		}

        public void majBDD(string psficiniupdate, string psficsql = null)
		{
			FileInfo ficsql = null;

			FileInfo fiini = new FileInfo(psficiniupdate);
			if (!fiini.Exists)
			{
				throw new BRIDATOException("Le fichier " + psficiniupdate + " est inexistant.");
			}
			if (!String.IsNullOrEmpty(psficsql))
			{ 
				ficsql = new FileInfo(psficsql);
				if (!ficsql.Exists)
				{
					throw new BRIDATOException("Le fichier " + psficsql + " est inexistant.");
				}
			}

		    // Runs before the timeout is raised and before the stored description is fetched, so
		    // any change the hook makes precedes the comparison.
		    if (patchAvantMigration != null)
		    {
		        patchAvantMigration.Invoke();
		    }

            BRIDATOTableDescription tdesc = new BRIDATOTableDescription(cnx);
            FileInfo ficini = tdesc.getFichierIni();
            if (!ficini.Exists)
			{
				throw new BRIDATOException("Le fichier de description depuis la base est inexistant.");
			}


			// augmentation du time out
			int vartimeout = Convert.ToInt32(cnx.getVariable("wait_timeout"));
			cnx.setVariable("wait_timeout", "300000");

			try
			{
				source = new BRIDATOFichierIni(ficini.FullName);
				destination = new BRIDATOFichierIni(fiini.FullName);

				int sourceversion = Convert.ToInt16(source.GetSetting("@INFO_BASE", "VERSION_BASE", ""));
				int destinationversion = Convert.ToInt16( destination.GetSetting("@INFO_BASE", "VERSION_BASE", ""));

				DateTime sourcedate = BRIDATODate.DateChaineVersDateTime(source.GetSetting("@INFO_BASE", "DATE", ""), BRIDATODate.Format.AAAAMMJJ);
				DateTime destinationdate = BRIDATODate.DateChaineVersDateTime(destination.GetSetting("@INFO_BASE", "DATE", ""), BRIDATODate.Format.AAAAMMJJ);

			    // Unlike isMajNecessaire, an equal version with an equal date is accepted here.
			    // The loop below then rebuilds only the tables whose definition differs.
			    if (sourceversion > destinationversion)
			    {
			        throw new BRIDATOException("La description de la base " + cnx.database + " est plus récente que la description disponible. Vous tentez de mettre à jour une base de version " + sourceversion + " en version " + destinationversion);
			    }

			    if (sourceversion == destinationversion && sourcedate > destinationdate)
			    {
			        throw new BRIDATOException("La date de la description de la base " + cnx.database + " est plus récente que la description disponible.");
			    }

                // Existing backup tables are removed only when the version number increases.
                if (destinationversion > sourceversion)
                {
                    cnx.supprimetableBck();
                }

				string[] sections = destination.EnumSection("@TABLE");
				Array.Sort(sections);
				foreach(string snomtable in sections)
				{
			        // isModifie compares this table's columns, indexes and options between source
			        // and destination. Unchanged tables keep their data in place.
			        if (isModifie(snomtable))
					{
					    // The storage engine is captured before the rename so that the recreated
					    // table can be switched back to it; an empty result skips setEngine.
					    string engine = cnx.getEngine(snomtable);

						//renommage de la table
						bool bCreateBck = cnx.renameTable(snomtable, snomtable + "_bck");

						//création de la table
						cnx.genererequeteCreatetable(snomtable, getrubriques(destination, snomtable), getindexs(destination, snomtable), getoptions(destination, snomtable));
                        if (!String.IsNullOrEmpty(engine))
					    {
                            cnx.setEngine(snomtable, engine);
                        }

					    // Rows are copied only when the rename produced a backup. The column list
					    // comes from the source description, that is, the columns the old table
					    // was described with.
					    if (bCreateBck)
					    {
					        //récupération des champs de l'ancienne table pour les transférer dans la nouvelle
					        string[] srubsource = getrubriques(source, snomtable).Select(T => T.nom).ToArray();
					        // A table absent from the source description lists no columns, so
					        // nothing is copied into it.
					        if (srubsource.Length > 0)
					        {
							    cnx.copietable(snomtable + "_bck", snomtable, srubsource);
					        }
					    }
					}
				}

				// création des procédures stockées
				if (ficsql != null)
				{
					executePatchSql(ficsql);
				}

				patchbase(destinationversion.ToString(), destinationdate.ToString("yyyyMMdd"));

				// replace the description file by the destination one
				tdesc.addFichierIni(fiini);

                if (patchApresMigration != null)
                {
                    patchApresMigration.Invoke();
                }
			}
			catch (Exception e)
			{
				throw new BRIDATOException("Une erreur est survenue dans la mise à jour de la base " + cnx.database + ".\r\n" + e.Message);
			}
			finally
			{
				//retablissement du time out
				cnx.setVariable("wait_timeout", vartimeout.ToString());

				// clean
				if (ficini != null && ficini.Exists)
				{
					// The temporary file written by getFichierIni is removed whether the update
					// succeeded or failed.
					ficini.Delete();
				}
			}

		}

		/// <summary>
		/// Nom de majBDD employé par les appelants
		/// </summary>
		public void MiseAJourBDD(string psficiniupdate, string psficsql = null)
		{
			majBDD(psficiniupdate, psficsql);
		}

		/// <summary>
		/// Reads only the file's VERSION_BASE and does not touch the database. The value goes
		/// through Convert.ToInt16, so a version such as 40000 throws an OverflowException.
		/// </summary>
		public static int getVersionDescriptionIni(string psficiniupdate)
		{
			FileInfo fiini = new FileInfo(psficiniupdate);
			if (!fiini.Exists)
			{
				throw new BRIDATOException("Le fichier " + psficiniupdate + " est inexistant.");
			}

			BRIDATOFichierIni reader = new BRIDATOFichierIni(fiini.FullName);

			return Convert.ToInt16(reader.GetSetting("@INFO_BASE", "VERSION_BASE", ""));
		}

		/// <summary>
		/// Returns true at the first difference found. It checks the column count and each column's
		/// definition by name, then the indexes the same way, then the options. Matching is by
		/// name, so a renamed column counts as modified even when its definition is unchanged.
		/// ToDictionary throws an ArgumentException if the source lists a name twice.
		/// </summary>
		private bool isModifie(string snomtable)
		{
			rubrique[] sourceRubriques = getrubriques(source, snomtable);
			rubrique[] destinationRubriques = getrubriques(destination, snomtable);

			// Check the count of destination
			if (destinationRubriques.Count() != sourceRubriques.Count())
			{
				return true;
			}

			// Check all rubriques
			Dictionary<string, rubrique> dicSourceRubriques = sourceRubriques.ToDictionary( T => T.nom, T => T );
			foreach (rubrique destinationRubrique in destinationRubriques)
			{
				rubrique correspondingSourceRubrique = null;
				dicSourceRubriques.TryGetValue(destinationRubrique.nom, out correspondingSourceRubrique );

				if (correspondingSourceRubrique == null || correspondingSourceRubrique.definition != destinationRubrique.definition)
				{
					return true;
				}
			}

			// Check indexes
			index[] sourceIndexs = getindexs(source, snomtable);
			index[] destinationIndexs = getindexs(destination, snomtable);

			if (destinationIndexs.Count() != sourceIndexs.Count())
			{
				return true;
			}

			Dictionary<string, index> dicSourceIndexs = sourceIndexs.ToDictionary( T => T.nom, T => T );
			foreach (index destinationIndex in destinationIndexs)
			{
				index correspondingSourceIndex = null;
				dicSourceIndexs.TryGetValue(destinationIndex.nom, out correspondingSourceIndex );

				if (correspondingSourceIndex == null || correspondingSourceIndex.definition != destinationIndex.definition)
				{
					return true;
				}
			}

			// Check options
			option[] sourceOptions = getoptions(source, snomtable);
			option[] destinationOptions = getoptions(destination, snomtable);

			if (destinationOptions.Count() !=sourceOptions.Count())
			{
				return true;
			}

			Dictionary<string, option> dicSourceOptions = sourceOptions.ToDictionary( T => T.nom, T => T );
			foreach (option destinationOption in destinationOptions)
			{
				option correspondingSourceOption = null;
				dicSourceOptions.TryGetValue(destinationOption.nom, out correspondingSourceOption );

				if (correspondingSourceOption == null || correspondingSourceOption.valeur != destinationOption.valeur)
				{
					return true;
				}
			}

			return false;
		}



		/// <summary>
		/// In-memory form of one INI entry: nom is the key and definition is the text stored under
		/// it.
		/// </summary>
		internal class rubrique
		{
			public string nom;
			public string definition;
		}

		internal class index
		{
			public string nom;
			public string definition;
			/// <summary>
			/// These flags are set by getindexs from the first word of the definition; isModifie
			/// compares only nom and definition.
			/// </summary>
			public bool bunique;
			public bool bfulltext;
			public bool bprimary;
			public string[] rubriques;
		}

		internal class option
		{
			public string nom;
			public string valeur;
		}

        
        private rubrique[] getrubriques(BRIDATOFichierIni reader, string snomtable)
		{
			List<rubrique> retour = new List<rubrique>();

			foreach (string entree in reader.EnumSection("@RUBRIQUE_" + snomtable))
			{
				rubrique r = new rubrique();
				r.nom = entree;
				r.definition = reader.GetSetting("@RUBRIQUE_" + snomtable, entree, "");
				retour.Add(r);
			}

			return retour.ToArray();
		}
		private index[] getindexs(BRIDATOFichierIni reader, string snomtable)
		{
			List<index> retour = new List<index>();

			foreach (string entree in reader.EnumSection("@INDEX_" + snomtable))
			{
				index ind = new index();

				string valeur = reader.GetSetting("@INDEX_" + snomtable, entree, "");
				ind.definition = valeur;

				string[] tdecoup = valeur.Split(' ');

				// A first word other than these four leaves every flag false and nom null.
				switch (tdecoup[0])
				{
					case "PRIMARY":
						ind.bprimary = true;
						// The second word is not used here; every primary key gets the name
						// PRIMARY KEY, and the third word still holds its columns, as in "PRIMARY
						// KEY (ID)".
						ind.nom = "PRIMARY KEY";
						break;
					case "UNIQUE":
						ind.bunique = true;
						ind.nom = tdecoup[1];
						break;
					case "FULLTEXT":
						ind.bfulltext = true;
						ind.nom = tdecoup[1];
						break;
					case "INDEX":
						ind.nom = tdecoup[1];
						break;
				}

				// Drops the first and last characters, which are the parentheses, so
				// "(NOM,PRENOM)" becomes "NOM,PRENOM".
				string sparentheses = tdecoup[2].Substring(1, tdecoup[2].Length -2);
				ind.rubriques = sparentheses.Split(',');

				retour.Add(ind);
			}
			
			return retour.ToArray();
		}
		private option[] getoptions(BRIDATOFichierIni reader, string snomtable)
		{
			List<option> retour = new List<option>();

			foreach (string entree in reader.EnumSection("@OPTION_" + snomtable))
			{
				option opt = new option();

			    opt.nom = entree;
				opt.valeur = reader.GetSetting("@OPTION_" + snomtable, entree, "");

                retour.Add(opt);
			}
			
			return retour.ToArray();
		}


		/// <summary>
		/// Writes two PARAMETRE rows in section VERSION: VERSION_BASE and DATE. When the lookup
		/// finds an existing row, that record, with its id, replaces p, so the saved record carries
		/// the existing id. Otherwise the new record built here is saved.
		/// </summary>
		private void patchbase(string sversionbase, string sdatebase)
		{
			BRIDATOTableParametre tparam = new BRIDATOTableParametre(cnx);
			BRIDATOEnrParametre p = new BRIDATOEnrParametre();

			p.sSection = "VERSION";
			p.sEntree = "VERSION_BASE";
			tparam.SQLSelectEnregistrements(new BRIDATOEnrParametre[] { p }, "", "");
		    if (tparam.enregistrements.Length > 0)
		    {
                p = tparam.enregistrements[0];
            }

			p.sVal = sversionbase;
			tparam.SauvegardeEnregistrement(p);

			p = new BRIDATOEnrParametre();
			p.sSection = "VERSION";
			p.sEntree = "DATE";
			tparam.SQLSelectEnregistrements(new BRIDATOEnrParametre[] { p }, "", "");
		    if (tparam.enregistrements.Length > 0)
		    {
                p = tparam.enregistrements[0];
            }

			p.sVal = sdatebase;
			tparam.SauvegardeEnregistrement(p);

            // Mise a jour du cache
		    cnx.getVersionBase(true);
		}


		
		/// <summary>
		/// Picks the reader encoding from the first four bytes of the file by matching the byte
		/// order marks for UTF-7, UTF-8, UTF-16 and UTF-32. A file without a mark is read as code
		/// page 1252.
		/// </summary>
		private static Encoding GetEncoding(string filename)
		{
			byte[] bom = new byte[4];
			using (FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read))
			{
				// If the file is shorter than four bytes, the unread slots stay zero. An empty
				// file therefore matches no mark and falls back to code page 1252.
				file.Read(bom, 0, 4);
			}

			if (bom[0] == 0x2b && bom[1] == 0x2f && bom[2] == 0x76) return Encoding.UTF7;
			if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf) return Encoding.UTF8;
			if (bom[0] == 0xff && bom[1] == 0xfe) return Encoding.Unicode;
			if (bom[0] == 0xfe && bom[1] == 0xff) return Encoding.BigEndianUnicode;
			if (bom[0] == 0x00 && bom[1] == 0x00 && bom[2] == 0xfe && bom[3] == 0xff) return Encoding.UTF32;

			return Encoding.GetEncoding(1252);
		}


		/// <summary>
		/// Runs a script statement by statement. Comment lines are dropped, a DELIMITER line
		/// changes the terminator, and lines accumulate until one ends with the current terminator,
		/// at which point the statement is executed.
		/// </summary>
		private void executePatchSql(FileInfo myfilesql)
		{
			string line = "";
			string requete = "";
			string delimiter = ";";

			using( StreamReader reader = new StreamReader(myfilesql.FullName, GetEncoding(myfilesql.FullName)))
			{
				line = reader.ReadLine();
				while (line != null)
				{
					// A line is dropped as a comment only when it starts with # or -- and has at
					// least three characters, so a bare "--" is kept as statement text.
					if (line.Length < 3 || (line.Substring(0, 1) != "#" && line.Substring(0,2) != "--"))
					{
						if( line.Length > 10 && line.Substring(0, 10).ToUpper() == "DELIMITER " )
						{
							// The word after DELIMITER becomes the terminator: "DELIMITER $$"
							// makes $$ end each statement until the next DELIMITER line.
							delimiter = line.Split(' ')[1];
						}
						else if( line.Length > 0 && line.EndsWith(delimiter, StringComparison.Ordinal) )
						{
							// The active terminator is replaced by a semicolon. With $$ active,
							// "END$$" is sent as "END;". Earlier lines of the same statement were
							// joined with CRLF.
							requete += line.Substring(0, line.Length - delimiter.Length) + ";";
                            try
                            {
                                if (!String.IsNullOrEmpty(line))
                                {
                                    using (BRINOREL reqsql = new BRINOREL(cnx))
                                    {
                                        // A failing statement stops the script, so the caller
                                        // records no new version.
                                        reqsql.ExecClose(requete);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                throw;
                            }
						   	// Reset after each executed statement so the next one starts empty.
						   	requete = "";
						}
						else
						{
						    requete += line + "\r\n";
						}
					}

					line = reader.ReadLine();
				}
			}
		}

	    /// <summary>
	    /// Checks a live database against a description and collects problems instead of stopping.
	    /// It reports missing tables, described columns that the SELECT rejects, and columns
	    /// present in the table but absent from the description. For each table, USE first switches
	    /// the statement object to sBase.
	    /// </summary>
	    public ErreurTable[] verifStructure(BRIDATOFichierIni reader, string sBase)
	    {
	        List<ErreurTable> herreurs = new List<ErreurTable>();

            string[] sections = reader.EnumSection("@TABLE");
            Array.Sort(sections);

            foreach (string snomtable in sections)
            {
                using (BRINOREL reqSql = new BRINOREL(cnx))
                {
                    reqSql.Exec("USE " + sBase);

                    try
                    {
                        // Any failure here is taken to mean the table is missing, and the
                        // remaining checks for that table are skipped.
                        reqSql.ExecClose("SELECT 1 from " + snomtable + " LIMIT 1;");
                    }
                    catch
                    {
                        herreurs.Add(new ErreurTable(snomtable, "La table n'existe pas"));
                        continue;
                    }

                    rubrique[] rrubriques = getrubriques(reader, snomtable);
                    string slistechamps = string.Join(",", rrubriques.Select(T => T.nom).ToArray());
                    string srequete = "SELECT " + slistechamps + " FROM " + snomtable + " LIMIT 1";
                    try
                    {
                        // Selecting the described columns by name makes the server report any that
                        // do not exist; its message is recorded as it is.
                        reqSql.Exec(srequete);
                    }
                    catch (Exception e)
                    {
                        herreurs.Add(new ErreurTable(snomtable, e.Message));
                    }

                    srequete = "SELECT * FROM " + snomtable + " LIMIT 1";
                    reqSql.Exec(srequete);
                    List<string> hlisterubriques = rrubriques.Select(T => T.nom).ToList();
                    // Reverse check: each column returned by SELECT * must appear in the
                    // description. List.Contains compares the names case-sensitively.
                    for (int ich = 0; ich < reqSql.getNbColonnes(); ich++)
                    {
                        if (!hlisterubriques.Contains(reqSql.getNomColonne(ich)))
                        {
                            herreurs.Add(new ErreurTable(snomtable, "Le champ " + reqSql.getNomColonne(ich) + " ne fait pas parti de la version actuelle de la définition livrée par BRIDATO"));
                        }
                    }
                }
            }

	        return herreurs.ToArray();
	    }

	    /// <summary>
	    /// One problem found by verifStructure: the table name and a message.
	    /// </summary>
	    public class ErreurTable
	    {
	        public string table;
	        public string erreur;

	        public ErreurTable(string table, string erreur)
	        {
	            this.table = table;
	            this.erreur = erreur;
	        }
	    }

        /// <summary>
        /// Typed table over PARAMETRE records; only patchbase uses it.
        /// </summary>
        private class BRIDATOTableParametre : BRIDATOTable<BRIDATOEnrParametre>
        {
            public BRIDATOTableParametre(BRIDATOBddCnx bddcnx)
                : base(bddcnx, false)
            {
            }
            internal BRIDATOTableParametre(BRIDATOBddCnx bddcnx, bool barchive = false)
                : base(bddcnx, barchive)
            {
            }
            protected override Type getTypeEnregistrement()
            {
                return typeof(BRIDATOEnrParametre);
            }
        }

        /// <summary>
        /// A row of the PARAMETRE table. Each string setter turns null into an empty string, cuts
        /// the value to the column width, and calls AjouteHistoriqueModification only when the
        /// value actually changes.
        /// </summary>
        [BRIDATOAttributTableBdd("PARAMETRE", false)]
        private class BRIDATOEnrParametre : BRIDATOEnr
        {
            [BRIDATOAttributRubriqueBdd("PAR_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
            private long private_idId;
            [BRIDATOAttributRubriqueBdd("PAR_SECTION")]
            private string private_sSection = "";
            [BRIDATOAttributRubriqueBdd("PAR_ENTREE")]
            private string private_sEntree = "";
            [BRIDATOAttributRubriqueBdd("PAR_VAL")]
            private string private_sVal = "";

            public long idId
            {
                get { return private_idId; }
                set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
            }

            public string sSection
            {
                get { return private_sSection; }
                set
                {
                    if (string.IsNullOrEmpty(value)) { value = ""; }
                    if (value != private_sSection)
                    {
                        if (!string.IsNullOrEmpty(value) && value.Length > 100)
                        {
                            // Example: a 120-character section keeps its first 100 characters.
                            // sVal below keeps up to 255.
                            value = value.Substring(0, 100);
                        }
                        private_sSection = value; AjouteHistoriqueModification("private_sSection");
                    }
                }
            }

            public string sEntree
            {
                get { return private_sEntree; }
                set
                {
                    if (string.IsNullOrEmpty(value)) { value = ""; }
                    if (value != private_sEntree)
                    {
                        if (!string.IsNullOrEmpty(value) && value.Length > 100)
                        {
                            value = value.Substring(0, 100);
                        }
                        private_sEntree = value; AjouteHistoriqueModification("private_sEntree");
                    }
                }
            }

            public string sVal
            {
                get { return private_sVal; }
                set
                {
                    if (string.IsNullOrEmpty(value)) { value = ""; }
                    if (value != private_sVal)
                    {
                        if (!string.IsNullOrEmpty(value) && value.Length > 255)
                        {
                            value = value.Substring(0, 255);
                        }
                        private_sVal = value; AjouteHistoriqueModification("private_sVal");
                    }
                }
            }

            public BRIDATOEnrParametre() { }

            public override Type getTypeBRIDATOTable()
            {
                return typeof (BRIDATOTableParametre);
            }

            public override string ToString()
            {
                return private_idId.ToString();
            }
        }
	}

    #region Class BRIDATOEnrDescription
    /// <summary>
    /// Only the id is mapped as a field; DESC_BLOB is read and written separately through
    /// getBlobToFile and addBlob.
    /// </summary>
    [BRIDATOAttributTableBdd("DESCRIPTION", false)]
	public class BRIDATOEnrDescription : BRIDATOEnr
	{
        [BRIDATOAttributRubriqueBdd("DESC_ID", true, null, true, false, 0, 0)]
        public long idId;

		public BRIDATOEnrDescription() { }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableDescription);
        }
    }
	#endregion


	#region Class BRIDATOTableDescription

	class BRIDATOTableDescription : BRIDATOTable<BRIDATOEnrDescription>
	{
		public BRIDATOTableDescription(BRIDATOBddCnx bddcnx)
			: base(bddcnx, false)
		{
			_bLogRequeteSiNomade = false;
		}

		protected override Type getTypeEnregistrement()
		{
			return typeof (BRIDATOEnrDescription);
		}

		/// <summary>
		/// Writes the DESC_BLOB of the first DESCRIPTION record to a new temporary file and returns
		/// that file; the caller deletes it. Any failure, including an absent record, ends in the
		/// same BRIDATOException.
		/// </summary>
		public FileInfo getFichierIni()
		{
			try
			{
				if (premierEnregistrementExist())
				{
					FileInfo ficini = BRIDATOFile.getFichierTemporaire();
					getBlobToFile(enregistrements[0].idId, "DESC_BLOB", ficini);
                    return ficini;
				}
			}
			catch (Exception)
			{
			}

            throw new BRIDATOException("Aucune description disponible sur la connexion courante.");
		}


		/// <summary>
		/// Replaces the stored description. It drops and recreates DESCRIPTION, ignoring errors
		/// from both steps, then stores the file under id 1. On a Jet connection the file is
		/// inserted as quoted text into a Memo column; otherwise it goes into a longblob column
		/// through addBlob.
		/// </summary>
		public void addFichierIni(FileInfo ficini)
		{
			try
			{
				string requete;
				if (cnx is BRIDATOBddJetCnx)
				{
					requete = "DROP TABLE DESCRIPTION;";
					try
					{
						ExecuteCommandSQL(requete);
					}
					catch(Exception)
					{	}

					requete = "CREATE TABLE DESCRIPTION (DESC_ID int , DESC_BLOB Memo);";
					try
					{
						ExecuteCommandSQL(requete);
					}
					catch(Exception)
					{	}

				    try
				    {
				        string sdescrip = File.ReadAllText(ficini.FullName);
                        requete = "INSERT INTO [DESCRIPTION] VALUES ( " + 1 + "," + outilSQL.Quote(sdescrip) + ")";
				        ExecuteCommandSQL(requete);
				    }
				    catch (Exception e)
				    {
				        throw new BRIDATOException("Erreur lors de la mise à jour de la description de base.\r\n" + e.Message + "\r\n" + requete);
				    }
				}
				else
				{
					requete = "DROP TABLE IF EXISTS DESCRIPTION;";
					try
					{
						ExecuteCommandSQL(requete);
					}
					catch(Exception)
					{	}

					requete = "CREATE TABLE DESCRIPTION (DESC_ID int auto_increment  PRIMARY KEY, DESC_BLOB longblob);";
					try
					{
						ExecuteCommandSQL(requete);
					}
					catch(Exception)
					{	}

					try
					{
						addBlob(1, "DESC_BLOB", ficini);
					}
					catch (Exception)
					{	}
				}
			}
			catch(Exception)
			{
				throw new BRIDATOException("Erreur lors de la sauvegarde de la description sur la connexion courante.");
			}
        }
    }
    #endregion
}
