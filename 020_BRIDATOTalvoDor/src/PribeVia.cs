using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using Talvodor.PdfRepair;
using BRIDATO.Util;
using Talvodor.Pdf;
using Talvodor.PdfOptimize;
using BRIDATO.Log;
using BRIDATO.TalvoDor.Enum;
using Talvodor.PdfSecure;
using TalvoDor;
using TalvoDor.Toolbox;
using TalvoDor.DocumentAssembly;
using TalvoDor.PdfA.Conversion;
using TalvoDor.Pdf;
using TalvoDor.Sign;
using TalvoDor.Toolbox.Pdf;
using TalvoDor.PdfA.Validation;
using TalvoDor.Optimization.Profiles;
using TalvoDor.Image2Pdf;
using TalvoDor.Image;
using TalvoDor.Toolbox.Geometry.Real;
using TalvoDor.Geometry.Units;
using TalvoDor.Image2Pdf.Profiles;
using Document = TalvoDor.Pdf.Document;
using Conformance = TalvoDor.Pdf.Conformance;

namespace BRIDATO.TalvoDor {
	public class PribeVia {
		#region "Déclaration des Properties"

		public class PDFinfoAnalyse {
			public string type { get; set; }
			public string codeInfo { get; set; }
			public string msgInfo { get; set; }
		}

		public class PDFinfoErreurAnalyse {
			public string codeInfo { get; set; }
			public string msgInfo { get; set; }
			public string NoPage { get; set; }
		}
		#endregion
		#region "Classe d'Exception"

		public class PDFisSigned : BRIDATOException {
			public PDFisSigned(string message) : base(message) { }
		}

		public class PDFisSecure : BRIDATOException {
			public PDFisSecure(string message) : base(message) { }
		}
		#endregion

		/// <summary>
		///     Initialise les API talvodor
		///     Important : doit être appelé avant l'utilisation des autres méthodes.
		/// </summary>
		public PribeVia() {
			PdfRepair.SetLicenseKey(BRIDATO.Util.BRIDATOCryptographie.BRIDATODecrypte(BRIDATOCrypt.LicenseTalvoDor));
			Optimizer.SetLicenseKey(BRIDATO.Util.BRIDATOCryptographie.BRIDATODecrypte(BRIDATOCrypt.LicenseTalvoDor));
			Secure.SetLicenseKey(BRIDATO.Util.BRIDATOCryptographie.BRIDATODecrypte(BRIDATOCrypt.LicenseTalvoDor));

			string license = BRIDATO.Util.BRIDATOCryptographie.BRIDATODecrypte(BRIDATOCrypt.LicenseTalvoDor);
			global::TalvoDor.Sdk.Initialize(license);
			global::TalvoDor.Toolbox.Sdk.Initialize(license);
		}

		#region "Gestion des PDFs Factur-X"

		/// <summary>
		///     Verifie si un fichier pdf contient un xml factur-x.
		/// </summary>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		public bool isFactureX( FileInfo inFile, string password = "" ) {
			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

			if( !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
				return false;

			try {
				using( FileStream fileInStream = inFile.OpenRead() ) {
					using( global::TalvoDor.Toolbox.Pdf.Document inPDF = global::TalvoDor.Toolbox.Pdf.Document.Open( fileInStream, password ) ) {
						return inPDF.AllEmbeddedFiles.Any( x => x.Name.Equals( "factur-x.xml", StringComparison.InvariantCultureIgnoreCase ) );
					}
				}
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de la vérification factur-x : " + ex.Message );
			}
		}

		/// <summary>
		///     Verifie si un fichier pdf contient un xml factur-x.
		/// </summary>
		/// <param name="inStream">Document pdf d'entree.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		public bool isFactureX( Stream inStream, string password = "" ) {
			try {
				using( global::TalvoDor.Toolbox.Pdf.Document inPDF = global::TalvoDor.Toolbox.Pdf.Document.Open( inStream, password ) ) {
					return inPDF.AllEmbeddedFiles.Any( x => x.Name.Equals( "factur-x.xml", StringComparison.InvariantCultureIgnoreCase ) );
				}
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de la vérification factur-x : " + ex.Message );
			}
		}

		/// <summary>
		///     Convertire un fichier pdf en fichier factur-x.
		/// </summary>
		/// <remarks>
		///     Le fichier pdf d'entrée doit être de type pdf/a.
		/// </remarks>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="xmlFile">Le xml factur x à insérer.</param>
		/// <param name="outFile">Document pdf de sortie.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		public bool genereFactureX( FileInfo inFile, FileInfo xmlFile, FileInfo outFile, string password = "" ) {
			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas." );
			if( xmlFile == null || !xmlFile.Exists )
				throw new BRIDATOException( "Le fichier " + xmlFile.FullName + " n'existe pas." );
			if( !xmlFile.Extension.Equals( ".xml", StringComparison.InvariantCultureIgnoreCase ) )
				throw new BRIDATOException( "Le fichier " + xmlFile.FullName + " doit etre de type xml." );
			try {
				using( FileStream fileInStream = inFile.OpenRead() ) {
					using( FileStream xmlFileStream = xmlFile.OpenRead() ) {
						using( Document inPDF = Document.Open( fileInStream, password ) ) {
							var eventsSeverity = EventSeverity.Information;
							var eventsMessage = string.Empty;

							//Valide le fichier pdf
							var validator = new Validator();
							var aoptions = new AnalysisOptions {
								Conformance = new Conformance( 3, Conformance.PdfALevel.U ),
							};

							var aresult = validator.Analyze( inPDF, aoptions );

							var converter = new global::TalvoDor.PdfA.Conversion.Converter();
							converter.AddInvoiceXml( InvoiceType.FacturX, xmlFileStream );

							converter.ConversionEvent += delegate( object omsg, ConverterConversionEventEventArgs e ) {
								EventSeverity newSeverity = e.Severity;
								string newMessage = e.Message;
								if( newSeverity > eventsSeverity ) {
									eventsSeverity = newSeverity;
									eventsMessage = newMessage;
								}
							};
							Document outPdf = null;
							try {
								using( FileStream outFileStream = outFile.Create() ) {
									outPdf = converter.Convert( aresult, inPDF, outFileStream );
								}
								switch( eventsSeverity ) {
									case EventSeverity.Information:
										BRIDATOLog.Log( "Document factur-x créé avec succès." );
										break;
									case EventSeverity.Warning:
										BRIDATOLog.Log( "Des avertissements ont eu lieu pendant la création du document factur-x." );
										break;
									case EventSeverity.Error:
										throw new BRIDATOException( "Echec de la création du document factur-x : " + eventsMessage );
								}
							} finally {
								outPdf?.Dispose();
							}
							return true;
						}
					}
				}
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de la génération d'un pdf factur-x : " + ex.Message );
			}
		}

		/// <summary>
		///     Recupérer le xml Factur-X du pdf.
		/// </summary>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		/// <returns>Un tableau d'octets correspondant au contenu du fichier xml factur x. Ou null si le fichier n'est pas un fichier Factur-X.</returns>
		public byte[] RecupererFactureX( FileInfo inFile, string password = "" ) {
			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

			if( !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );

			try {
				using( FileStream fileInStream = inFile.OpenRead() ) {
					using( global::TalvoDor.Toolbox.Pdf.Document inPDF = global::TalvoDor.Toolbox.Pdf.Document.Open( fileInStream, password ) ) {
						global::TalvoDor.Toolbox.Pdf.FileReference file = inPDF.AllEmbeddedFiles.Where( x => x.Name.Equals( "factur-x.xml", StringComparison.InvariantCultureIgnoreCase ) ).FirstOrDefault();
						if( file?.Data == null )
							return null;

						using( MemoryStream memoryStream = new MemoryStream() ) {
							file.Data.CopyTo( memoryStream );
							return memoryStream.ToArray();
						}
					}
				}
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de la récupération du xml factur-x : " + ex.Message );
			}
		}

		/// <summary>
		///     Recupérer le xml Factur-X du pdf.
		/// </summary>
		/// <param name="inStream">Steam contenant le Document pdf d'entree.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		/// <returns>Une chaine de caractère correspondant au contenu du fichier xml factur x. Ou null si le fichier n'est pas un fichier Factur-X.</returns>
		public string RecupererFactureX( Stream inStream, string password = "" ) {
			try {
				using( global::TalvoDor.Toolbox.Pdf.Document inPDF = global::TalvoDor.Toolbox.Pdf.Document.Open( inStream, password ) ) {
					global::TalvoDor.Toolbox.Pdf.FileReference file = inPDF.AllEmbeddedFiles.Where( x => x.Name.Equals( "factur-x.xml", StringComparison.InvariantCultureIgnoreCase ) ).FirstOrDefault();
					if( file?.Data == null )
						return null;
					using( StreamReader reader = new StreamReader( file.Data, true ) ) {
						return reader.ReadToEnd();
					}
				}
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de la récupération du xml factur-x : " + ex.Message );
			}
		}

		/// <summary>
		///     Sauvegarde le fichier Factur-X du pdf sous forme d'un fichier XML.
		/// </summary>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="repertoire">Repertoire de sauvegarde du xml factur-x.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		/// <returns>Le FileInfo correspondant au fichier XML Factur-X ainsi crée. Ou null si le pdf n'est pas un fichier Factur-X.</returns>
		public FileInfo RecupererFactureX( FileInfo inFile, DirectoryInfo repertoire, string password = "" ) {

			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );
			if( !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );
			if( repertoire == null || !repertoire.Exists )
				throw new BRIDATOException( "Le répertoire " + repertoire.FullName + " n'existe pas." );
			try {
				using( FileStream fileInStream = inFile.OpenRead() ) {
					using( global::TalvoDor.Toolbox.Pdf.Document inPDF = global::TalvoDor.Toolbox.Pdf.Document.Open( fileInStream, password ) ) {
						global::TalvoDor.Toolbox.Pdf.FileReference file = inPDF.AllEmbeddedFiles.Where( x => x.Name.Equals( "factur-x.xml", StringComparison.InvariantCultureIgnoreCase ) ).FirstOrDefault();
						if( file?.Data == null )
							return null;

						FileInfo outFile = new FileInfo( Path.Combine( repertoire.FullName, file.Name ) );
						using( FileStream fs = outFile.Create() ) {
							file.Data.CopyTo( fs );
						}
						return outFile;
					}
				}
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de la récupération du xml factur-x : " + ex.Message );
			}
		}
		#endregion

		#region "Gestion des PDF"

		/// <summary>
		///     Concatener des fichiers pdf.
		/// </summary>
		/// <remarks>
		///     Le fichier pdf résultant vas contenir les pages de tous les fichiers pdf contenues dans la liste des fichiers pdf d'entré
		/// </remarks>
		/// <param name="inFiles">Tableau des fichiers pdf d'entrée à concatener.</param>
		/// <param name="outFile">Fichier de sortie.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		public void concatDocuments( FileInfo[] inFiles, FileInfo outFile, string password = "" ) {
			if( !outFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
				throw new BRIDATOException( "Le fichier de sorti " + outFile.FullName + " n'est pas un pdf" );

			try {
				using( FileStream fileOutStream = outFile.Create() ) {
					using( DocumentAssembler assembler = new DocumentAssembler( fileOutStream ) ) {
						foreach( FileInfo inFile in inFiles ) {
							if( !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
								throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );

							using( FileStream fileInStream = inFile.OpenRead() ) {
								using( Document inPDF = Document.Open( fileInStream, password ) ) {
									assembler.Append( inPDF );
								}
							}
						}
						// Sans Assemble() le document assemblé n'est pas écrit dans le fichier de sortie
						assembler.Assemble()?.Dispose();
					}
				}
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de la concaténation pdf : " + ex.Message );
			}
		}

		/// <summary>
		///     Decouper un document pdf.
		/// </summary>
		/// <remarks>
		///     Le document pdf de sortie ne contiendra que les pages spéficiées à partir des numéros de pages de<paramref name="pagedebut" /> à
		///     <paramref name="pagefin" />.
		/// </remarks>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="outFile">Document pdf de sortie.</param>
		/// <param name="pagedebut">Numéro de page de départ.</param>
		/// <param name="pagefin">Numéro de page de fin.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		public void decoupeDocument( FileInfo inFile, FileInfo outFile, int pagedebut, int pagefin, string password = "" ) {
			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

			Document newDoc = null;
			try {
				using( FileStream fileInStream = inFile.OpenRead() ) {
					using( Document inPDF = Document.Open( fileInStream, password ) ) {
						using( FileStream fileOutStream = outFile.Create() ) {
							using( DocumentAssembler assembler = new DocumentAssembler( fileOutStream ) ) {
								assembler.Append( inPDF, pagedebut, pagefin );

								try {
									newDoc = assembler.Assemble();
								} finally {
									newDoc?.Dispose();
								}
							}
						}
					}
				}
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de la découpe pdf par plage : " + ex.Message );
			}
		}

		public void DiviserDocument( FileInfo inFile, FileInfo outFilePremier, FileInfo outFileSecond, int pageDebutSecondDoc, string password = "" ) {
			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

			Document newDoc = null;
			try {
				using( FileStream fileInStream = inFile.OpenRead() ) {
					using( Document inPDF = Document.Open( fileInStream, password ) ) {
						using( FileStream fileOutStream = outFilePremier.Create() ) {
							using( DocumentAssembler assembler = new DocumentAssembler( fileOutStream ) ) {
								assembler.Append( inPDF, 1, Math.Min( pageDebutSecondDoc - 1, inPDF.PageCount ) );

								try {
									newDoc = assembler.Assemble();
								} finally {
									newDoc?.Dispose();
								}
							}
						}
						using( FileStream fileOutStream = outFileSecond.Create() ) {
							using( DocumentAssembler assembler = new DocumentAssembler( fileOutStream ) ) {
								assembler.Append( inPDF, Math.Min( pageDebutSecondDoc, inPDF.PageCount ), inPDF.PageCount );

								try {
									newDoc = assembler.Assemble();
								} finally {
									newDoc?.Dispose();
								}
							}
						}
					}
				}
				outFilePremier.Refresh();
				outFileSecond.Refresh();
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de la division du pdf : " + ex.Message );
			}
		}

		/// <summary>
		///     Decouper un document pdf à chaque page.
		/// </summary>
		/// <remarks>
		///     Chaque page du document pdf est sauvegardé dans un fichier pdf différent.
		/// </remarks>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		/// <returns>Tableau des fichiers pdf résultants.</returns>
		public FileInfo[] decoupeDocumentUnePage( FileInfo inFile, string password = "" ) {
			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

			if( !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );

			if( alreadySigned( inFile, password ) )
				throw new PDFisSigned( "Traitement impossible, le fichier est signé" );

			List<FileInfo> outFiles = null;
			Document newDoc = null;
			try {
				using( FileStream fileInStream = inFile.OpenRead() ) {
					using( Document inPDF = Document.Open( fileInStream, password ) ) {
						int pageCount = inPDF.PageCount;
						int pageCountStrLength = pageCount.ToString().Length;
						string newfilename = Path.Combine( Path.GetDirectoryName( inFile.FullName ), Path.GetFileNameWithoutExtension( inFile.FullName ) + "_decoupe_" );
						outFiles = new List<FileInfo>( inPDF.PageCount );
						for( int pageNo = 1; pageNo <= inPDF.PageCount; pageNo++ ) {
							FileInfo outFilePage = new FileInfo( newfilename + pageNo.ToString().PadLeft( pageCountStrLength, '0' ) + inFile.Extension );
							using( FileStream fileOutStream = outFilePage.Create() ) {
								using( DocumentAssembler assembler = new DocumentAssembler( fileOutStream ) ) {
									assembler.Append( inPDF, pageNo, pageNo );

									try {
										newDoc = assembler.Assemble();
									} finally {
										newDoc?.Dispose();
									}
								}
							}
							outFilePage.Refresh();
							outFiles.Add( outFilePage );
						}
						if( pageCount == outFiles.Count )
							return outFiles.ToArray();
					}
				}
				return null;
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de la découpe pdf en plusieurs documents d'une page : " + ex.Message );
			}
		}
		public string[] DecoupeMultiple( string inFile, int[][] pageADecouper, string password = "" ) {
			return DecoupeMultiple( new FileInfo( inFile ), pageADecouper, password );
		}
		/// <summary>
		///     Decouper un document pdf en plusieurs documents.
		/// </summary>
		/// <remarks>
		///     Chaque tableau de pages produit un fichier pdf temporaire différent.
		/// </remarks>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="pageADecouper">Tableaux des pages de chaque document résultant.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		/// <returns>Tableau des chemins des fichiers pdf résultants.</returns>
		public string[] DecoupeMultiple( FileInfo inFile, int[][] pageADecouper, string password = "" ) {
			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

			if( !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );

			Document newDoc = null;
			var lstPdf = new List<string>();

			try {
				using( FileStream fileInStream = inFile.OpenRead() ) {
					using( Document inPDF = Document.Open( fileInStream, password ) ) {

						foreach( var pageIndexDecouperArray in pageADecouper ) {
							var newFile = BRIDATOFile.getFichierTemporaire( ".pdf" );
							using( FileStream fileOutStream = newFile.Create() ) {
								using( DocumentAssembler assembler = new DocumentAssembler( fileOutStream ) ) {
									foreach( var pageIndexDecouper in pageIndexDecouperArray ) {
										assembler.Append( inPDF, pageIndexDecouper, pageIndexDecouper );
									}
									try {
										newDoc = assembler.Assemble();
									} finally {
										newDoc?.Dispose();
									}
								}
							}

							lstPdf.Add( newFile.FullName );
						}
					}
				}
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de la découpe pdf en plusieurs documents par plage : " + ex.Message );
			}

			return lstPdf.ToArray();
		}



		/// <summary>
		///     Decouper un document pdf contenant les pages spécifiées.
		/// </summary>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="pages">tableau des pages qui doivent figurer dans ne nouveau document.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		/// <returns>Nouveau document pdf avec les pages définies.</returns>
		public string DecoupePdf( FileInfo inFile, int[] pages, string password = "" ) {
			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

			if( !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );

			Document newDoc = null;
			FileInfo newFile = BRIDATOFile.getFichierTemporaire( ".pdf" );
			newFile.Delete();
			try {
				using( FileStream fileInStream = inFile.OpenRead() ) {
					using( Document inPDF = Document.Open( fileInStream, password ) ) {
						using( FileStream fileOutStream = newFile.Create() ) {
							using( DocumentAssembler assembler = new DocumentAssembler( fileOutStream ) ) {
								foreach( var page in pages ) {
									assembler.Append( inPDF, page, page );
								}
								try {
									newDoc = assembler.Assemble();
								} finally {
									newDoc?.Dispose();
								}
							}
						}
					}
				}
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de la découpe pdf par page : " + ex.Message );
			}

			return newFile.FullName;
		}

		/// <summary>
		///     Recuperer la liste des erreurs du document pdf.
		/// </summary>
		/// <param name="file">Document pdf d'entree.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		/// <returns>Array d'objet PDFinfoErreurAnalyse representant la liste des erreurs récupérées.</returns>
		public PribeVia.PDFinfoErreurAnalyse[] RetourneErruerAnalyse( FileInfo file, string password = "" ) {
			List<PDFinfoErreurAnalyse> info = new List<PDFinfoErreurAnalyse>();

			if( file == null || !file.Exists ) {
				var err = new PDFinfoErreurAnalyse();
				err.codeInfo = "0";
				err.msgInfo = "Le fichier " + file.FullName + " n'existe pas";
				info.Add( err );
				return info.ToArray();
			}

			if( file.Extension.ToUpper() != ".PDF" ) {
				var err = new PDFinfoErreurAnalyse();
				err.codeInfo = "0";
				err.msgInfo = "Le fichier " + file.FullName + " n'est pas un pdf";
				info.Add( err );
				return info.ToArray();
			}

			if( alreadySigned( file, password ) ) {
				var err = new PDFinfoErreurAnalyse();
				err.codeInfo = "0";
				err.msgInfo = "Traitement impossible, le fichier est signé";
				info.Add( err );
				return info.ToArray();
			}

			if( isSecure( file, password ) ) {
				var err = new PDFinfoErreurAnalyse();
				err.codeInfo = "0";
				err.msgInfo = "Traitement impossible, le fichier est protégé";
				info.Add( err );
				return info.ToArray();
			}

			using( PdfRepair pdfRepair = new PdfRepair() ) {
				pdfRepair.Open( file.FullName, password );
				pdfRepair.Analyze();
				PdfError err = pdfRepair.GetFirstError();
				while( err != null ) {
					PDFinfoErreurAnalyse inf = new PDFinfoErreurAnalyse();
					inf.codeInfo = err.ErrorCode.ToString();
					inf.msgInfo = err.Message;
					info.Add( inf );

					err = pdfRepair.GetNextError();
				}
			}
			return info.ToArray();
		}


		/// <summary>
		///     Réparer un fichier pdf.
		/// </summary>
		/// <param name="file">Document pdf d'entree.</param>
		/// <param name="fileOut">Document pdf résultant.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		/// <returns>Array d'objet PDFinfoErreurAnalyse representant la liste des erreurs récupérées après réparation.</returns>
		public PribeVia.PDFinfoErreurAnalyse[] Reparation( FileInfo file, FileInfo fileOut, string password = "" ) {
			List<PDFinfoErreurAnalyse> info = new List<PDFinfoErreurAnalyse>();

			if( file == null || !file.Exists ) {
				var err = new PDFinfoErreurAnalyse();
				err.codeInfo = "0";
				err.msgInfo = "Le fichier " + file.FullName + " n'existe pas";
				info.Add( err );
				return info.ToArray();
			}

			if( file.Extension.ToUpper() != ".PDF" ) {
				var err = new PDFinfoErreurAnalyse();
				err.codeInfo = "0";
				err.msgInfo = "Le fichier " + file.FullName + " n'est pas un pdf";
				info.Add( err );
				return info.ToArray();
			}

			if( alreadySigned( file, password ) ) {
				var err = new PDFinfoErreurAnalyse();
				err.codeInfo = "0";
				err.msgInfo = "Traitement impossible, le fichier est signé";
				info.Add( err );
				return info.ToArray();
			}

			if( isSecure( file, password ) ) {
				var err = new PDFinfoErreurAnalyse();
				err.codeInfo = "0";
				err.msgInfo = "Traitement impossible, le fichier est protégé";
				info.Add( err );
				return info.ToArray();
			}

			using( PdfRepair pdfRepair = new PdfRepair() ) {
				pdfRepair.Open( file.FullName, password );

				if( pdfRepair.ErrorCode != 0 ) {
					pdfRepair.Repair( file.FullName, fileOut.FullName, fileOut.FullName + ".log" );
					if( pdfRepair.ErrorCode != 0 ) {
						var errRepair = new PDFinfoErreurAnalyse();
						errRepair.codeInfo = pdfRepair.ErrorCode.ToString();
						errRepair.msgInfo = "Réparation impossible: " + pdfRepair.ErrorMessage;
						info.Add( errRepair );
					}
					PdfError err = pdfRepair.GetFirstError();
					while( err != null ) {
						PDFinfoErreurAnalyse inf = new PDFinfoErreurAnalyse();
						inf.codeInfo = System.Enum.GetName( typeof( PDFErrorCode ), pdfRepair.ErrorCode );
						inf.msgInfo = err.Message;
						info.Add( inf );

						err = pdfRepair.GetNextError();
					}
				}
			}
			return info.ToArray();
		}

		/// <summary>
		///     Vérifier si un fichier pdf est crypté, signé et s'il a besoin d'une réparation.
		/// </summary>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		public bool shouldRepair( FileInfo inFile, string password = "" ) {
			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

			if( !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );

			if( alreadySigned( inFile, password ) )
				throw new PDFisSigned( "Traitement impossible, le fichier est signé" );

			if( isSecure( inFile, password ) )
				throw new PDFisSecure( "Traitement impossible, le fichier est protégé" );

			bool bErr = false;
			using( PdfRepair pdfRepair = new PdfRepair() ) {
				pdfRepair.Open( inFile.FullName, password );
				bErr = !pdfRepair.Analyze();
			}

			return bErr;
		}

		/// <summary>
		///     Réparer un pdf s'il a des erreurs.
		/// </summary>
		/// <remarks>
		///     Corriger les problème de href et de page si detectés, sinon la méthode SaveAs de la sdk talvodor est appelée.
		/// </remarks>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="outFile">Document pdf de sorti.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		public bool AnalyseRepareDocument( FileInfo inFile, FileInfo outFile, string password = "" ) {
			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

			if( !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );

			if( alreadySigned( inFile, password ) )
				throw new PDFisSigned( "Traitement impossible, le fichier est signé" );

			if( isSecure( inFile, password ) )
				throw new PDFisSecure( "Traitement impossible, le fichier est protégé" );

			using( PdfRepair pdfRepair = new PdfRepair() ) {
				pdfRepair.Open( inFile.FullName, password );

				if( !pdfRepair.Analyze() ) {
					PdfError err = pdfRepair.GetFirstError();
					FileInfo tempFile = BRIDATOFile.getFichierTemporaire();
					if( EstErreurHref( err ) ) {
						pdfRepair.RecoveryOptions = PDFRecoveryOption.InvalidUriRemoval;
						pdfRepair.Repair( inFile.FullName, tempFile.FullName );
					} else if( EstErreurPage( err ) ) {
						pdfRepair.RecoveryOptions = PDFRecoveryOption.InvalidPageRemoval;
						pdfRepair.Repair( inFile.FullName, tempFile.FullName );
					} else if( !pdfRepair.SaveAs( tempFile.FullName, password ) ) {
						throw new BRIDATOException( err.ErrorCode.ToString() + " " + err.Message );
					}

					tempFile.CopyTo( outFile.FullName, true );

					return true;
				} else {
					if( pdfRepair.ErrorLevel != 0 ) {
						FileInfo tempFile = BRIDATOFile.getFichierTemporaire();
						if( !pdfRepair.Repair( inFile.FullName, tempFile.FullName ) )
							throw new BRIDATOException( pdfRepair.ErrorCode.ToString() + " " + pdfRepair.ErrorMessage );
						tempFile.CopyTo( outFile.FullName, true );

						return true;
					} else {
						inFile.CopyTo( outFile.FullName, true );
					}
				}
			}
			return false;
		}

		/// <summary>
		///     Réparer un document pdf.
		/// </summary>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="outFile">Document pdf de sorti.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		public bool ReparationComplete( FileInfo inFile, FileInfo outFile, string password = "" ) {
			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

			if( !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );

			if( alreadySigned( inFile, password ) )
				throw new PDFisSigned( "Traitement impossible, le fichier est signé" );

			if( isSecure( inFile, password ) )
				throw new PDFisSecure( "Traitement impossible, le fichier est protégé" );

			try {
				using( PdfRepair pdfRepair = new PdfRepair() ) {
					if( pdfRepair.Open( inFile.FullName, password ) ) {
						if( pdfRepair.AnalyzeAndRepair() ) {
							FileInfo tempFile = BRIDATOFile.getFichierTemporaire();
							if( !pdfRepair.SaveAs( outFile.FullName, password ) ) {
								return false;
							}
							return true;
						}
					}
				}
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors du traitement global de la réparation du document : " + ex.Message );
			}
			return false;
		}

		/// <summary>
		///     Vérifie si un document pdf est valide
		/// </summary>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		public PribeVia.PDFinfoAnalyse getinfoAnalyse( FileInfo inFile, string password = "" ) {
			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

			if( !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );

			PribeVia.PDFinfoAnalyse info = new PribeVia.PDFinfoAnalyse();

			if( alreadySigned( inFile, password ) ) {
				info.type = System.Enum.GetName( typeof( BRIDATOEnumAnalyze ), BRIDATOEnumAnalyze.ERRORS );
				info.codeInfo = default( PDFErrorCode ).ToString();
				info.msgInfo = "Analyse impossible, le fichier est signé";
				return info;
			}

			if( isSecure( inFile, password ) ) {
				info.type = System.Enum.GetName( typeof( BRIDATOEnumAnalyze ), BRIDATOEnumAnalyze.ERRORS );
				info.codeInfo = PDFErrorCode.PC8_IncompatibleSecurityLevel.ToString();
				info.msgInfo = "Analyse impossible, le fichier est protégé";
				return info;
			}

			using( PdfRepair pdfRepair = new PdfRepair() ) {
				if( !pdfRepair.Open( inFile.FullName, password ) ) {
					info.type = System.Enum.GetName( typeof( BRIDATOEnumAnalyze ), pdfRepair.ErrorLevel );
					info.codeInfo = pdfRepair.ErrorCode.ToString();
					info.msgInfo = pdfRepair.ErrorMessage;
				} else {
					if( !pdfRepair.Analyze() ) {
						if( EstErreurHref( pdfRepair.GetFirstError() ) ) {
							info.type = System.Enum.GetName( typeof( BRIDATOEnumAnalyze ), BRIDATOEnumAnalyze.ERRORS );
							info.codeInfo = pdfRepair.GetFirstError().ErrorCode.ToString();
							info.msgInfo = pdfRepair.GetFirstError().Message;
							return info;
						} else if( EstErreurPage( pdfRepair.GetFirstError() ) ) {
							info.type = System.Enum.GetName( typeof( BRIDATOEnumAnalyze ), BRIDATOEnumAnalyze.ERRORS );
							info.codeInfo = pdfRepair.GetFirstError().ErrorCode.ToString();
							info.msgInfo = pdfRepair.GetFirstError().Message;
							return info;
						}

						info.type = System.Enum.GetName( typeof( BRIDATOEnumAnalyze ), pdfRepair.ErrorLevel );
						info.codeInfo = pdfRepair.ErrorCode.ToString();
						info.msgInfo = pdfRepair.ErrorMessage;
					} else {
						info.type = System.Enum.GetName( typeof( BRIDATOEnumAnalyze ), pdfRepair.ErrorLevel );
						info.codeInfo = pdfRepair.ErrorCode.ToString();
						info.msgInfo = pdfRepair.ErrorMessage;
					}
				}
			}

			return info;
		}

		/// <summary>
		///     Vérifie s'il s'agit d'une erreur de type href.
		/// </summary>
		private bool EstErreurHref( PdfError err ) {
			return err.ErrorCode == PDFErrorCode.PU58_UriUniquenessViolation ||
				err.ErrorCode == PDFErrorCode.PU57_UriFormatViolation ||
				err.ErrorCode == PDFErrorCode.PU59_UriConformanceInformationConflict;
		}

		/// <summary>
		///     Vérifie s'il s'agit d'une erreur de type page.
		/// </summary>
		private bool EstErreurPage( PdfError err ) {
			return err.ErrorCode == PDFErrorCode.PU1_LogicalStructureDictionaryMissing ||
				err.ErrorCode == PDFErrorCode.PU4_LogicalStructureTreeNotFlat ||
				err.ErrorCode == PDFErrorCode.PU5_InvalidLogicalStructureTreeRootElement ||
				err.ErrorCode == PDFErrorCode.PU7_UntaggedContent ||
				err.ErrorCode == PDFErrorCode.PU9_LogicalStructureTreeContainedInvalidElements ||
				err.ErrorCode == PDFErrorCode.PU8_NoAdjacentOpeningArtifactMarkedContent ||
				err.ErrorCode == PDFErrorCode.PU6_LogicalStructurePartsNotMarkedContentReferences;
		}

		/// <summary>
		///     Convertir un pdf dans un autre fichier en suivant le paramaettre defini.
		/// </summary>
		/// <param name="param">Objet de classe PribeViaParam representants les param à appliquer.</param>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="outFile">Document pdf de sorti.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		public bool traiteDocument( PribeViaParam param, FileInfo inFile, FileInfo outFile, string password = "" ) {
			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

			if( !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );

			if( alreadySigned( inFile, password ) )
				throw new PDFisSigned( "Traitement impossible, le fichier est signé" );

			if( isSecure( inFile, password ) )
				throw new PDFisSecure( "Traitement impossible, le fichier est protégé" );

			if( param == null )
				throw new BRIDATOException( "Aucun paramettre de traitement n'est défini" );

			FileInfo tmpOptFile = BRIDATOFile.getFichierTemporaire( ".pdf" );
			FileInfo tmpConvertFile = BRIDATOFile.getFichierTemporaire( ".pdf" );
			try {
				AnalyseRepareDocument( inFile, tmpOptFile, password );

				if( !OptimiserDocument( param, tmpOptFile, tmpConvertFile, password ) )
					throw new BRIDATOException( "Erreur lors de l'optimisation du fichier" );


				if( param.convertirEnPdfA ) {
					FileInfo tmpPdfAFile = BRIDATOFile.getFichierTemporaire( ".pdf" );
					try {
						if( !ConvertirEnPdfA( tmpConvertFile, tmpPdfAFile, password ) )
							throw new BRIDATOException( "Erreur lors de la conversion du fichier" );

						tmpPdfAFile.CopyTo( outFile.FullName, true );
					} finally {
						tmpPdfAFile.Delete();
					}
				} else {
					tmpConvertFile.CopyTo( outFile.FullName, true );
				}
			} finally {
				tmpOptFile.Delete();
				tmpConvertFile.Delete();
			}

			return outFile.Exists;
		}

		/// <summary>
		///     Optimiser un document pdf.
		/// </summary>
		/// <remarks>
		///     Concernant les objets PribeViaParam utilisés pour définir les paramètres à suivre pour l'option.
		///     <list type="bullet">
		///         <item>
		///             Si la valeur d'<paramref name="param" /> est BRIDATOEnumProfileOptimize.BASSE_QUALITE
		///             la conversion de couleur en Nuance de gris sera forcée et la résolution maximale des images sera définie à 100 dpi.
		///         </item>
		///         <item>
		///             Si la valeur d'<paramref name="param" /> est BRIDATOEnumProfileOptimize.MOYENNE_QUALITE aucune conversion de couleur ne sera
		///             appliquée mais la résolution maximale des images sera définie à 200 dpi.
		///         </item>
		///         <item>
		///             Si la valeur d'<paramref name="param" /> est BRIDATOEnumProfileOptimize.HAUTE_QUALITE aucune conversion de couleur ne sera
		///             appliquée mais la résolution maximale des images sera définie à 300 dpi.
		///         </item>
		///         <item>Si la valeur d'<paramref name="param" /> est BRIDATOEnumProfileOptimize.PERSONNALISE</item>
		///         <list type="bullet">
		///             <item>sera appliquée la conversion en Nuance de gris ou de couleur en noir et blanc si la valeur d'
		///                 <paramref name="param" />paramOptimiseDocument.conversionCouleur est différente de null</item>
		///             <item>définira la résolution dpi maximale des images avec la valeur de
		///                 <paramref name="param" />paramOptimiseDocument.resolutionDpiMaxImage si elle est supérieure à 0.</item>
		///         </list>
		///     </list>
		/// </remarks>
		/// <param name="param">Objet de classe PribeViaParam representants les param à appliquer.</param>
		/// <param name="file">Document pdf d'entree.</param>
		/// <param name="fileOut">Document pdf de sorti.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		/// <exception cref="PDFisSigned">Si le document pdf d'entrée <paramref name="inFile" /> est déja signé.</exception>
		private bool NewOptimiserDocument( PribeViaParam talvoDorParams, FileInfo inFile, FileInfo outFile, string password = "" ) {
			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

			if( inFile.Extension.ToUpper() != ".PDF" )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );

			if( alreadySigned( inFile, password ) ) {
				throw new PDFisSigned( "Optimisation impossible, le fichier est signé." );
			}

			if( talvoDorParams == null )
				throw new BRIDATOException( "Aucun paramettre d'optimisation n'est défini" );

			try {
				using( FileStream fileInStream = inFile.OpenRead() ) {
					using( Document inPDF = Document.Open( fileInStream, password ) ) {
						var web = new Web();

						if( talvoDorParams.paramOptimiseDocument != null ) {
							var optimisePdf = talvoDorParams.paramOptimiseDocument.optimisePdf;
						}


						switch( talvoDorParams.profile ) {
							case BRIDATOEnumProfileOptimize.BASSE_QUALITE:
								web.ImageRecompressionOptions.AlgorithmSelection = global::TalvoDor.Optimization.CompressionAlgorithmSelection.Speed;
								web.ThresholdDPI = 100;
								break;
							case BRIDATOEnumProfileOptimize.MOYENNE_QUALITE:
								web.ImageRecompressionOptions.AlgorithmSelection = global::TalvoDor.Optimization.CompressionAlgorithmSelection.Balanced;
								web.ThresholdDPI = 200;
								break;
							case BRIDATOEnumProfileOptimize.HAUTE_QUALITE:
								web.ImageRecompressionOptions.AlgorithmSelection = global::TalvoDor.Optimization.CompressionAlgorithmSelection.PreserveQuality;
								web.ThresholdDPI = 300;
								break;
							case BRIDATOEnumProfileOptimize.PERSONALISE_QUALITE:
								if( talvoDorParams.paramOptimiseDocument != null ) {
									if( talvoDorParams.paramOptimiseDocument.resolutionDpiMaxImage > 0 ) {
										web.ThresholdDPI = Convert.ToDouble( talvoDorParams.paramOptimiseDocument.resolutionDpiMaxImage );
									} else {
										web.ResolutionDPI = null;
									}

									if( talvoDorParams.paramOptimiseDocument.conversionCouleur != BRIDATOEnumConversionCouleur.SANS_CONVERSION ) {
										var convertToGray = talvoDorParams.paramOptimiseDocument.conversionCouleur == BRIDATOEnumConversionCouleur.CONVERSION_NUANCES_GRIS;
									}
								}
								break;
						}
					}
				}
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de l'optimisaation : " + ex.Message );
			}
			return true;
		}

		/// <summary>
		///     Optimiser un document pdf.
		/// </summary>
		/// <remarks>
		///     Concernant les objets PribeViaParam utilisés pour définir les paramètres à suivre pour l'option.
		///     <list type="bullet">
		///         <item>
		///             Si la valeur d'<paramref name="param" /> est BRIDATOEnumProfileOptimize.BASSE_QUALITE
		///             la conversion de couleur en Nuance de gris sera forcée et la résolution maximale des images sera définie à 100 dpi.
		///         </item>
		///         <item>
		///             Si la valeur d'<paramref name="param" /> est BRIDATOEnumProfileOptimize.MOYENNE_QUALITE aucune conversion de couleur ne sera
		///             appliquée mais la résolution maximale des images sera définie à 200 dpi.
		///         </item>
		///         <item>
		///             Si la valeur d'<paramref name="param" /> est BRIDATOEnumProfileOptimize.HAUTE_QUALITE aucune conversion de couleur ne sera
		///             appliquée mais la résolution maximale des images sera définie à 300 dpi.
		///         </item>
		///         <item>Si la valeur d'<paramref name="param" /> est BRIDATOEnumProfileOptimize.PERSONNALISE</item>
		///         <list type="bullet">
		///             <item>sera appliquée la conversion en Nuance de gris ou de couleur en noir et blanc si la valeur d'
		///                 <paramref name="param" />paramOptimiseDocument.conversionCouleur est différente de null</item>
		///             <item>définira la résolution dpi maximale des images avec la valeur de
		///                 <paramref name="param" />paramOptimiseDocument.resolutionDpiMaxImage si elle est supérieure à 0.</item>
		///         </list>
		///     </list>
		/// </remarks>
		/// <param name="param">Objet de classe PribeViaParam representants les param à appliquer.</param>
		/// <param name="file">Document pdf d'entree.</param>
		/// <param name="fileOut">Document pdf de sorti.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		/// <exception cref="PDFisSigned">Si le document pdf d'entrée <paramref name="file" /> est déja signé.</exception>
		private bool OptimiserDocument( PribeViaParam param, FileInfo file, FileInfo fileOut, string password = "" ) {
			if( file == null || !file.Exists )
				throw new BRIDATOException( "Le fichier " + file.FullName + " n'existe pas" );

			if( file.Extension.ToUpper() != ".PDF" )
				throw new BRIDATOException( "Le fichier " + file.FullName + " n'est pas un pdf" );

			if( alreadySigned( file, password ) ) {
				throw new PDFisSigned( "Optimisation impossible, le fichier est signé." );
			}

			if( param == null )
				throw new BRIDATOException( "Aucun paramettre d'optimisation n'est défini" );
			using( Optimizer op = new Optimizer() ) {
				FileInfo tempFile = BRIDATOFile.getFichierTemporaire();
				if( !op.Open( file.FullName, password ) )
					throw new BRIDATOException( op.ErrorCode.ToString() + " " + getErrorMsgOptimize( op.ErrorCode ) );

				//base
				if( param.paramOptimiseDocument != null && param.paramOptimiseDocument.optimisePdf ) {
					op.ReduceColorComplexity = true;
					op.ClipImages = true;
					op.RemoveRedundantObjects = true;
					op.Profile = PDFOptimizationProfile.MrcCompression;
					op.Strip &= ~PDFStripType.ID;
					op.ContinuousCompressions = PDFComprAttempt.Flate;
					op.ForceCompressionTypes = true;
				}

				// params d'optimisation
				switch( param.profile ) {
					case BRIDATOEnumProfileOptimize.BASSE_QUALITE:
						op.BitonalCompressions = PDFComprAttempt.JBIG2;
						op.ContinuousCompressions = PDFComprAttempt.Flate;
						op.IndexedCompressions = PDFComprAttempt.LZW;
						op.ColorConversion = PDFColorConversion.Monochrome;
						op.ColorThresholdDPI = 100;
						op.MonochromeThresholdDPI = 100;
						op.BitonalThresholdDPI = 100;
						op.OptimizeResources = true;
						break;
					case BRIDATOEnumProfileOptimize.MOYENNE_QUALITE:
						op.ColorThresholdDPI = 200;
						op.MonochromeThresholdDPI = 200;
						op.BitonalThresholdDPI = 200;
						break;
					case BRIDATOEnumProfileOptimize.HAUTE_QUALITE:
						op.ColorThresholdDPI = 299;
						op.MonochromeThresholdDPI = 299;
						op.BitonalThresholdDPI = 299;
						break;
					case BRIDATOEnumProfileOptimize.PERSONALISE_QUALITE:
						if( param.paramOptimiseDocument != null ) {
							if( param.paramOptimiseDocument.resolutionDpiMaxImage > 0 ) {
								if( param.paramOptimiseDocument.resolutionDpiMaxImage == 300 )
									param.paramOptimiseDocument.resolutionDpiMaxImage = 299;
								op.ColorThresholdDPI = param.paramOptimiseDocument.resolutionDpiMaxImage;
								op.MonochromeThresholdDPI = param.paramOptimiseDocument.resolutionDpiMaxImage;
								op.BitonalThresholdDPI = param.paramOptimiseDocument.resolutionDpiMaxImage;
							}

							if( param.paramOptimiseDocument.conversionCouleur != BRIDATOEnumConversionCouleur.SANS_CONVERSION ) {
								op.ForceRecompression = true;
								op.OptimizeResources = true;
								if( param.paramOptimiseDocument.conversionCouleur == BRIDATOEnumConversionCouleur.CONVERSION_NUANCES_GRIS ) {
									op.BitonalCompressions = PDFComprAttempt.JBIG2;
									op.ContinuousCompressions = PDFComprAttempt.Flate;
									op.IndexedCompressions = PDFComprAttempt.LZW;
									op.ColorConversion = PDFColorConversion.Monochrome;
								}
							}
						}
						break;
				}
				//finalisation

				if( !op.SaveAs( tempFile.FullName, password ) )
					throw new BRIDATOException( op.ErrorCode.ToString() + " " + getErrorMsgOptimize( op.ErrorCode ) );

				if( !op.Close() )
					throw new BRIDATOException( op.ErrorCode.ToString() + " " + getErrorMsgOptimize( op.ErrorCode ) );


				tempFile.CopyTo( fileOut.FullName, true );
				fileOut.Refresh();
				if( fileOut.Exists )
					tempFile.Delete();

				return true;
			}
		}

		/// <summary>
		///     Récupérer le déscriptif de l'erreur de traitement d'optimisation
		/// </summary>
		/// <param name="errorCode">Code erreur.</param>
		private string getErrorMsgOptimize( PDFErrorCode errorCode ) {
			string strMsg = "";
			switch( errorCode ) {
				case PDFErrorCode.FU_FileOpenError:
					strMsg = "Failed to open the file.";
					break;
				case PDFErrorCode.FU_FileCreateError:
					strMsg = "Failed to create the file.";
					break;
				case PDFErrorCode.PU10_CannotCreateAppearance:
					strMsg = "Cannot create appearance for annotation.";
					break;
				case PDFErrorCode.PU11_SignatureRemoved:
					strMsg = "A signature annotation was removed.";
					break;
				case PDFErrorCode.PU12_PdfAFileMustNotBeEncrypted:
					strMsg = "The file is PDF/A and must not be encrypted";
					break;
			}
			return strMsg;
		}

		/// <summary>
		///     Récupérer le paramétre d'optimisation d'un profil <paramref name="profil" />
		/// </summary>
		/// <param name="profil">type de profile à retourner</param>
		public PribeViaParam getParamOptimize( BRIDATOEnumProfileOptimize profil ) {
			try {
				PribeViaParam param = new PribeViaParam();
				param.paramOptimiseDocument = new PribeViaParam.PribeViaParamOptimize();
				param.convertirEnPdfA = true;

				switch( profil ) {
					case BRIDATOEnumProfileOptimize.BASSE_QUALITE:
						param.profile = BRIDATOEnumProfileOptimize.BASSE_QUALITE;
						param.paramOptimiseDocument.conversionCouleur = BRIDATOEnumConversionCouleur.CONVERSION_NUANCES_GRIS;
						param.paramOptimiseDocument.optimisePdf = true;
						param.paramOptimiseDocument.resolutionDpiMaxImage = 100;
						break;

					case BRIDATOEnumProfileOptimize.MOYENNE_QUALITE:
						param.profile = BRIDATOEnumProfileOptimize.MOYENNE_QUALITE;
						param.paramOptimiseDocument.conversionCouleur = BRIDATOEnumConversionCouleur.SANS_CONVERSION;
						param.paramOptimiseDocument.optimisePdf = true;
						param.paramOptimiseDocument.resolutionDpiMaxImage = 200;
						break;

					case BRIDATOEnumProfileOptimize.HAUTE_QUALITE:
						param.profile = BRIDATOEnumProfileOptimize.HAUTE_QUALITE;
						param.paramOptimiseDocument.conversionCouleur = BRIDATOEnumConversionCouleur.SANS_CONVERSION;
						param.paramOptimiseDocument.optimisePdf = true;
						param.paramOptimiseDocument.resolutionDpiMaxImage = 300;
						break;

					case BRIDATOEnumProfileOptimize.PERSONALISE_QUALITE:
						param = null;
						break;
				}
				return param;
			} catch {
				return null;
			}
		}

		/// <summary>
		///     Convertir un document pdf en fichier pdf/a-2b
		/// </summary>
		/// <remarks>
		///     Ne convertie pas si le fichier est déja en pdf/a-2b
		/// </remarks>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="outFile">Document pdf de sorti.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		/// <param name="force">force la conversion du document même si le fichier est déja pdf/a-2b.</param>
		private bool ConvertirEnPdfA( FileInfo inFile, FileInfo outFile, string password = "", bool force = false ) {
			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

			if( !force && !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );

			if( !force && alreadySigned( inFile, password ) ) {
				throw new PDFisSigned( "Conversion impossible, le fichier est signé" );
			}

			try {
				using( FileStream fileInStream = inFile.OpenRead() ) {
					using( Document inPDF = Document.Open( fileInStream, password ) ) {
						var eventsSeverity = EventSeverity.Information;
						var eventsMessage = string.Empty;

						//Valide le fichier pdf
						var validator = new Validator();
						var aoptions = new AnalysisOptions {
							Conformance = new Conformance( 2, Conformance.PdfALevel.B ),
						};

						var aresult = validator.Analyze( inPDF, aoptions );



						// Déjà conforme : le document est repris tel quel dans le fichier de sortie
						if( !force && aresult.IsConforming ) {
							inFile.CopyTo( outFile.FullName, true );
							return true;
						}


						var converter = new global::TalvoDor.PdfA.Conversion.Converter();
						converter.ConversionEvent += delegate( object s, ConverterConversionEventEventArgs e ) {
							EventSeverity newSeverity = e.Severity;
							string newMessage = e.Message;
							if( newSeverity > eventsSeverity ) {
								eventsSeverity = newSeverity;
								eventsMessage = newMessage;
							}
						};
						Document outPdf = null;
						try {
							using( FileStream fileOutStream = outFile.Create() ) {
								outPdf = converter.Convert( aresult, inPDF, fileOutStream );
							}
							switch( eventsSeverity ) {
								case EventSeverity.Information:
									BRIDATOLog.Log( "Document converti avec succès." );
									break;
								case EventSeverity.Warning:
									BRIDATOLog.Log( "Des avertissements ont eu lieu pendant la conversion du document pdf." );
									break;
								case EventSeverity.Error:
									throw new BRIDATOException( "Echec de la conversion du document pdf : " + eventsMessage );
							}
						} finally {
							outPdf?.Dispose();
						}
						return true;
					}
				}
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de la conversion en pdf/A 2b : " + ex.Message );
			}
		}
		#endregion

		#region "Signature de pdf"

		/// <summary>
		///     Vérifie si un document pdf est déja signé.
		/// </summary>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		public static bool alreadySigned( FileInfo inFile, string password = "" ) {
			try {
				if( inFile == null || !inFile.Exists )
					throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

				if( !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
					throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );

				using( FileStream fileInStream = inFile.OpenRead() ) {
					using( Document inPDF = Document.Open( fileInStream, password ) ) {
						return inPDF.IsSigned;
					}
				}
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de la vérification de signature : " + ex.Message );
			}
		}

		/// <summary>
		///     Vérifie si un document pdf est sécurisé.
		/// </summary>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		public static bool isSecure( FileInfo inFile, string password = "" ) {
			try {
				if( inFile == null || !inFile.Exists )
					throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

				if( !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
					throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );

				try {
					using( FileStream fileInStream = inFile.OpenRead() ) {
						using( Document inPDF = Document.Open( fileInStream, password ) ) {
							return false;
						}
					}
				} catch( global::TalvoDor.PasswordException ) {
					return true;
				}
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de la vérification des sécurités du pdf : " + ex.Message );
			}
		}

		/// <summary>
		///     Vérifie le type de signature du document.
		/// </summary>
		/// <remarks>
		///     Le document certifié au sens de la règle fédéral peut avoir un ou plusieurs signatures avec un niveau d'autorisation
		///     DocMdpPermission est à 2.
		/// </remarks>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		/// <returns>
		///     Le type <see cref="BRIDATO.TalvoDor.Enum.BRIDATOEnumTypeSignature" /> de la signature, si pas de signature retourne
		///     BRIDATOEnumTypeSignature.NO_SIGNATURE.
		/// </returns>
		public BRIDATO.TalvoDor.Enum.BRIDATOEnumTypeSignature getTypeSign( FileInfo inFile, string password = "" ) {
			try {
				if( inFile == null || !inFile.Exists )
					throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

				if( !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
					throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );

				using( Secure pdfSecure = new Secure() ) {
					pdfSecure.Open( inFile.FullName, password );
					var signInfo = pdfSecure.GetSignature( 0 );
					if( signInfo != null ) {
						if( signInfo.DocMdpPermissions == 2 ) {
							return BRIDATO.TalvoDor.Enum.BRIDATOEnumTypeSignature.CERTIFICATED;
						} else {
							return BRIDATO.TalvoDor.Enum.BRIDATOEnumTypeSignature.SIGN;
						}
					}
				}
				return BRIDATO.TalvoDor.Enum.BRIDATOEnumTypeSignature.NO_SIGNATURE;
			} catch( Exception ex ) {
				throw new BRIDATOException( string.Format( "Error when trying to check type signature : {0} --> {1}", inFile, ex.Message ) );
			}
		}

		public BRIDATO.TalvoDor.Enum.BRIDATOEnumTypeSignature getTypeSign( Stream stream, string password = "" ) {
			try {
				using( Secure pdfSecure = new Secure() ) {
					pdfSecure.OpenStream( stream, password );
					var signInfo = pdfSecure.GetSignature( 0 );
					if( signInfo != null ) {
						if( signInfo.DocMdpPermissions == 2 ) {
							return BRIDATO.TalvoDor.Enum.BRIDATOEnumTypeSignature.CERTIFICATED;
						} else {
							return BRIDATO.TalvoDor.Enum.BRIDATOEnumTypeSignature.SIGN;
						}
					}
				}
				stream.Seek( 0, SeekOrigin.Begin );
				return BRIDATO.TalvoDor.Enum.BRIDATOEnumTypeSignature.NO_SIGNATURE;
			} catch( Exception ex ) {
				throw new BRIDATOException( "Error when trying to check type signature : " + ex.Message );
			}
		}

		/// <summary>
		///     Retirer les signatures d'un document pdf.
		/// </summary>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="outFile">Document pdf de sorti.</param>
		/// <param name="password">mots de pass du document d'entree.</param>
		public bool SupprimerSignature( FileInfo inFile, FileInfo outFile, string password = "" ) {
			try {
				if( inFile == null || !inFile.Exists )
					throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

				if( !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
					throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );

				global::TalvoDor.Sign.OutputOptions outputOptions = new global::TalvoDor.Sign.OutputOptions();
				outputOptions.RemoveSignatures = SignatureRemoval.Signed;

				Document newDoc = null;
				using( FileStream fileInStream = inFile.OpenRead() ) {
					using( Document inPDF = Document.Open( fileInStream, password ) ) {
						using( FileStream fileOutStream = outFile.Create() ) {
							try {
								newDoc = new Signer().Process( inPDF, fileOutStream, outputOptions, null );
							} finally {
								newDoc?.Dispose();
							}
						}
					}
				}

				outFile.Refresh();
				return true;
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur pendant la suppression des signature : " + ex.Message );
			}
		}
		#endregion

		#region "Cryptage de document"

		/// <summary>
		///     Savoir si un document pdf est crypté.
		/// </summary>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="password">Mots de pass du document pdf.</param>
		public bool EstCrypte( FileInfo inFile, string password = "" ) {
			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

			try {
				using( FileStream fileInStream = inFile.OpenRead() ) {
					using( Document inPDF = Document.Open( fileInStream, password ) ) {
						return inPDF.Permissions != null;
					}
				}
			} catch( global::TalvoDor.PasswordException ) {
				// pas de bonne mot de passe donc crypté
				return true;
			} catch( Exception ex ) {
				throw new Exception( "Erreur en tentant de vérifier si le fichier est crypté : " + ex.Message );
			}
		}

		/// <summary>
		///     Savoir si un document pdf est en lecture seule.
		/// </summary>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="password">Mots de pass du document pdf.</param>
		public bool EstEnLectureSeule( FileInfo inFile, string password = "" ) {
			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

			try {
				using( FileStream fileInStream = inFile.OpenRead() ) {
					using( Document inPDF = Document.Open( fileInStream, password ) ) {
						if( inPDF.Permissions == null )
							return false;

						return ( inPDF.Permissions & global::TalvoDor.Pdf.Permission.Modify ) == 0 && inPDF.Permissions != null;
					}
				}
			} catch( global::TalvoDor.PasswordException ) {
				// pas de bonne mot de passe donc crypté
				return false;
			} catch( Exception ex ) {
				throw new Exception( "Erreur en tentant de vérifier si le fichier est en mode lecture seule : " + ex.Message );
			}
		}

		/// <summary>
		///     Supprime le cryptage d'un document pdf.
		/// </summary>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="outFile">Fichier de sorti.</param>
		/// <param name="password">Mots de pass du document pdf.</param>
		public bool SupprimerCryptage( FileInfo inFile, FileInfo outFile, string password = "" ) {
			try {
				if( inFile == null || !inFile.Exists )
					throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

				if( !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
					throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );

				global::TalvoDor.Sign.OutputOptions outputOptions = new global::TalvoDor.Sign.OutputOptions {
					Encryption = null
				};


				Document newDoc = null;
				using( FileStream fileInStream = inFile.OpenRead() ) {
					using( Document inPDF = Document.Open( fileInStream, password ) ) {
						using( FileStream fileOutStream = outFile.Create() ) {
							try {
								newDoc = new Signer().Process( inPDF, fileOutStream, outputOptions, null );
							} finally {
								newDoc?.Dispose();
							}
						}
					}
				}

				outFile.Refresh();
				return true;
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur pendant la suppression du cryptage : " + ex.Message );
			}
		}
		#endregion

		#region "Récupération Information"

		/// <summary>
		///     Retourner le nombre de page d'un document pdf.
		/// </summary>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="password">Mots de pass du document pdf.</param>
		public int getNbPages( FileInfo inFile, string password = "" ) {
			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

			try {
				using( FileStream fileInStream = inFile.OpenRead() ) {
					using( Document inPDF = Document.Open( fileInStream, password ) ) {
						return inPDF.PageCount;
					}
				}
			} catch( Exception ) {
				// erreur sur le nombre de page
				return 0;
			}
		}

		/// <summary>
		///     Retourner le nombre de page d'un document pdf.
		/// </summary>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="password">Mots de pass du document pdf.</param>
		public int getNombrePages( string inFile, string password = "" ) {
			return getNbPages( new FileInfo( inFile ), password );
		}

		/// <summary>
		///     Ecrire la liste des images d'un document pdf dans un fichier texte.
		/// </summary>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="outFile">Fichier texte de sortie : une ligne par image (page, taille en pixels, bits par composante).</param>
		/// <param name="password">Mots de pass du document pdf.</param>
		public bool listImages( FileInfo inFile, FileInfo outFile, string password = "" ) {
			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

			if( !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );

			try {
				using( StreamWriter sw = new StreamWriter( outFile.FullName ) ) {
					using( FileStream fileInStream = inFile.OpenRead() ) {
						using( global::TalvoDor.Toolbox.Pdf.Document inPDF = global::TalvoDor.Toolbox.Pdf.Document.Open( fileInStream, password ) ) {
							int pageNo = 0;
							foreach( var page in inPDF.Pages ) {
								pageNo++;
								var contentExtractor = new global::TalvoDor.Toolbox.Pdf.Content.ContentExtractor( page.Content );
								contentExtractor.Ungrouping = global::TalvoDor.Toolbox.Pdf.Content.UngroupingSelection.All;

								foreach( var element in contentExtractor ) {
									if( element is global::TalvoDor.Toolbox.Pdf.Content.ImageElement image ) {
										sw.WriteLine( "Page " + pageNo + " : " + image.Image.Size.Width + "x" + image.Image.Size.Height + " pixels, " + image.Image.BitsPerComponent + " bits" );
									}
								}
							}
						}
					}
				}
				outFile.Refresh();
				return outFile.Exists;
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de la récupération des images : " + ex.Message );
			}
		}
		#endregion

		#region "Récupérer Texte"
		/// <summary>
		///     Récuperation du texte du document pdf d'entrée.
		/// </summary>
		/// <param name="inFile">Document pdf d'entree.</param>
		/// <param name="password">Mots de pass du document pdf.</param>
		/// <returns>Chaine de caractére composé par les textes de tout le document pdf.</returns>
		public string RecupererTexte( FileInfo inFile, string password = "" ) {

			if( inFile == null || !inFile.Exists )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'existe pas" );

			if( !inFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
				throw new BRIDATOException( "Le fichier " + inFile.FullName + " n'est pas un pdf" );

			StringBuilder sb = new StringBuilder();
			try {
				using( FileStream fileInStream = inFile.OpenRead() ) {
					using( global::TalvoDor.Toolbox.Pdf.Document inPDF = global::TalvoDor.Toolbox.Pdf.Document.Open( fileInStream, password ) ) {
						foreach( var page in inPDF.Pages ) {
							var contentExtractor = new global::TalvoDor.Toolbox.Pdf.Content.ContentExtractor( page.Content );
							contentExtractor.Ungrouping = global::TalvoDor.Toolbox.Pdf.Content.UngroupingSelection.SafelyUngroupable;

							foreach( var element in contentExtractor ) {
								if( element is global::TalvoDor.Toolbox.Pdf.Content.TextElement text ) {
									sb.AppendLine( MiseEnFormeTexte( text.Text ) );
								}
							}
						}
					}
				}
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de la récupération du texte : " + ex.Message );
			}
			return sb.ToString();
		}
		/// <summary>
		///     Améliorer la mise en forme du texte récupéré.
		/// </summary>
		/// <remarks>
		///     La méthode ajoute des espaces entre les mots si les positions des deux derniers caractéres d'un fragment 
		///     et du premier du fragment suvant informationalisent un espacement léve.
		///     Cette méthode de formatage de texte ne fonctionnera qu'avec les textes rendu par la méthode d'extraction de texte.
		/// </remarks>
		/// <param name="text">Texte récupéré.</param>
		/// <returns>Chaine de caractére formaté.</returns>
		private static string MiseEnFormeTexte( global::TalvoDor.Toolbox.Pdf.Content.Text text ) {
			StringBuilder sb = new StringBuilder();
			for( int i = 0; i < text.Count; ++i ) {
				var fragment = text[ i ];

				// s'il ne s'agit pas du premier fragment
				if( i != 0 ) {
					var prevFragment = text[ i - 1 ];

					if( fragment.CharacterSpacing != prevFragment.CharacterSpacing ||
						fragment.FontSize != prevFragment.FontSize ||
						fragment.HorizontalScaling != prevFragment.HorizontalScaling ||
						fragment.Rise != prevFragment.Rise ||
						fragment.WordSpacing != prevFragment.WordSpacing ) {
						// si les informations de rendu sont différentes
						// ajout d'un espace
						sb.Append( ' ' );
					} else {
						// pour un texte rendu avec une police non fixe comme arial ou timesnewromand
						// il se peut que le coordonée suivante est la même ou bien 
						// qu'elle soit légèrement inferieure ou supérieure par rapport à la coordonnée precedente
						// Donc 70 pourcent de fonteSize est utilisé comme espacement
						var fragmentLeft = fragment.Transform.TransformRectangle( fragment.BoundingBox ).BottomLeft;
						var prevFragmentRigth = prevFragment.Transform.TransformRectangle( prevFragment.BoundingBox ).BottomRight;
						if( prevFragmentRigth.X < fragmentLeft.X - 0.7 * fragment.FontSize ||
							prevFragmentRigth.Y < fragmentLeft.Y - 0.1 * fragment.FontSize ||
							fragmentLeft.Y < prevFragmentRigth.Y - 0.1 * fragment.FontSize ) {
							// Il doit y avoir un espacement entre les fragments
							sb.Append( ' ' );
						}
					}
				}
				sb.Append( fragment.Text );
			}
			return sb.ToString();
		}
		#endregion

		#region "Conversion images en PDF"
		/// <summary>
		///     Convertir un fichier image en fichier en PDF.
		/// </summary>
		/// <param name="imageFile">Fichier image d'entree.</param>
		/// <param name="outFile">Document pdf de sorti.</param>
		public bool ConvertirImageEnPdf( FileInfo imageFile, FileInfo outFile ) {
			if( imageFile == null || !imageFile.Exists )
				throw new BRIDATOException( "Le fichier " + imageFile.FullName + " n'existe pas" );

			if( !outFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
				throw new BRIDATOException( "Le fichier de sorti " + outFile.FullName + " n'est pas un pdf" );
			

			using( FileStream fileInStream = imageFile.OpenRead() ) {
				using( FileStream fileOutStream = outFile.Create() ) {
					return ConvertirImageEnPdf( fileInStream, fileOutStream );
				}
			}
		}

		/// <summary>
		///     Convertir un fichier image en fichier en PDF.
		/// </summary>
		/// <param name="inStream">Stream du document image.</param>
		/// <param name="outStream">Stream du document pdf résultant.</param>
		public bool ConvertirImageEnPdf( Stream inStream, Stream outStream ) {
			Document outPdf = null;
			try {
				using( global::TalvoDor.Image.Document inimg = global::TalvoDor.Image.Document.Open( inStream ) ) {
					var profile = new global::TalvoDor.Image2Pdf.Profiles.Archive {
						Conformance = new Conformance( 2, Conformance.PdfALevel.B ),
					};
					profile.ImageOptions.Mapping = new ShrinkToPage {
						PageMargin = Margin.mm( 0, 0, 0, 0 )
					};

					var converter = new global::TalvoDor.Image2Pdf.Converter();

					try {
						outPdf = converter.Convert( inimg, outStream, profile );
					} finally {
						outPdf?.Dispose();
					}
				}
				return true;
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de la conversion d'une image en pdf : " + ex.Message );
			}
		}

		public bool ConvertirImagesEnPdf( IEnumerable<FileInfo> imageFiles, FileInfo outFile ) {
			if( imageFiles == null || !imageFiles.Any() )
				throw new BRIDATOException( "Aucun fichier à convertir" );

			if( !outFile.Extension.Equals( ".pdf", StringComparison.InvariantCultureIgnoreCase ) )
				throw new BRIDATOException( "Le fichier de sorti " + outFile.FullName + " n'est pas un pdf" );


			Document outPdf = null;
			try {
				var imgStreamToConvert = imageFiles
					.Where( x => x.Exists )
					.Select( x => x.OpenRead() )
					.ToList();
				if( !imgStreamToConvert.Any() )
					throw new BRIDATOException( "Aucun fichier valide à convertir" );

				var inimages = new global::TalvoDor.Image.DocumentList();
				foreach( Stream instream in imgStreamToConvert ) {
					inimages.Add( global::TalvoDor.Image.Document.Open( instream ) );
				}

				var profile = new global::TalvoDor.Image2Pdf.Profiles.Archive {
					Conformance = new Conformance( 2, Conformance.PdfALevel.B ),
				};
				profile.ImageOptions.Mapping = new ShrinkToPage {
					PageMargin = Margin.mm( 0, 0, 0, 0 )
				};

				var converter = new global::TalvoDor.Image2Pdf.Converter();

				try {
					using( FileStream fileOutStream = outFile.Create() ) {
						outPdf = converter.ConvertMultiple( inimages, fileOutStream, profile );
					}
				} finally {
					outPdf?.Dispose();
					foreach( var img in inimages ) {
						img?.Dispose();
					}
					foreach( var instream in imgStreamToConvert ) {
						instream?.Dispose();
					}
				}
				return true;
			} catch( Exception ex ) {
				throw new BRIDATOException( "Erreur lors de la conversion d'une image en pdf : " + ex.Message );
			}
		}
		#endregion
	}
}
