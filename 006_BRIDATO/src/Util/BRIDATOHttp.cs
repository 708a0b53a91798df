/*
 * Runs HTTP downloads and multipart/form-data uploads on background tasks and reports progress and
 * completion through the ProgressionChange and FinTransfert events, raised on the worker thread.
 * Each transfer cancels the previous transfer's token source and installs its own in _ctSource, so
 * StopTransfert only reaches the latest transfer. All requests of an instance share one cookie
 * container, user agent and 20-second timeout. Uploads are first serialized by MultipartFormData
 * into a temporary file, whose length gives the progress total. That file is then copied to the
 * request stream in 64 KB blocks.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace BRIDATO.Util
{

	/// <summary>
	/// Transmet une requête http 1.1 avec le verbe GET ou POST, effectue des téléchargements et évènements sur progression de transfert.
	/// </summary>
	public class BRIDATOHttp
	{
		#region Evènements
		/// <summary>
		/// Informe sur la progression du transfert, appelé toutes les 10 blocs de données envoyés.
		/// </summary>
		/// <param name="tailleTotale"></param>
		/// <param name="tailleEnCours"></param>
		public delegate void ProgressionChangeHandler(long tailleTotale, long tailleEnCours);
		/// <summary>
		/// Raised on the task thread; tailleTotale is the response ContentLength for downloads,
		/// which is -1 when the server sends none, and the temporary file length for uploads.
		/// </summary>
		public event ProgressionChangeHandler ProgressionChange;
		public delegate void FinTransfertHandler(bool success, string message);
		/// <summary>
		/// Raised on the task thread with true and the destination path or response body, or false
		/// with an error or cancellation message.
		/// </summary>
		public event FinTransfertHandler FinTransfert;
		#endregion

		#region Variables privées
		private readonly string _userAgent;
		private readonly int _timeout; //20s par défaut;
		/// <summary>
		/// Shared by every request of this instance, so cookies set by one response are sent with
		/// later requests.
		/// </summary>
		private readonly CookieContainer _cookies = new CookieContainer();
		private CancellationTokenSource _ctSource;
		#endregion

		public BRIDATOHttp()
		{
			// Adds TLS 1.1 and 1.2 to the process-wide setting while keeping protocols already
			// enabled, which affects every request in the process.
			ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
			_userAgent = GetType().Name + " 1.0";
			_timeout = 20000;
		}

		/// <summary>
		/// Interrompt et annule le transfert de fichier en cours.
		/// L'évènement FinTransfert est appelé avec success false.
		/// </summary>
		public void StopTransfert()
		{
			// Does nothing before the first transfer; the running task notices the cancellation
			// before its next block.
			_ctSource?.Cancel();
		}

		/// <summary>
		/// <para>Télécharge un fichier en lisant par bloc.</para>
		/// </summary>
		/// <param name="url"></param>
		/// <param name="destination"></param>
		public void TelechargerFichier(string url, string destination)
		{
			if (string.IsNullOrEmpty(url))
				throw new Exception("Une url est nécessaire.");
			if (string.IsNullOrEmpty(destination))
				throw new Exception("Un fichier de destination est nécessaire.");

			// The checks above throw on the caller's thread; from here the previous transfer is
			// cancelled and the rest runs on a task.
			_ctSource?.Cancel();

			CancellationTokenSource ct = new CancellationTokenSource();
			_ctSource = ct;

			// Because the token is passed, a task cancelled before it starts never runs, and then
			// no event is raised.
			Task.Factory.StartNew(() =>
			{
				try
				{
					var uri = new Uri(url);
					var req = (HttpWebRequest)WebRequest.Create(uri);
					req.UserAgent = _userAgent;
					req.Timeout = _timeout;
					req.Method = "GET";
					req.CookieContainer = _cookies;

					long tailleTotale;
					long tailleEnCours = 0;
					// Result blocks the worker thread and wraps a failure in an
					// AggregateException, which is why the catch appends the inner message.
					using (var resp = (HttpWebResponse)req.GetResponseAsync().Result)
					{
						tailleTotale = resp.ContentLength;
						ProgressionChange?.Invoke(tailleTotale, tailleEnCours);

						using (var responseStream = resp.GetResponseStream())
						{
							using (var fileToWriteTo = File.Create(destination))
							{
								var buffer = new byte[64 * 1024]; // 64 Ko
								int readSize;
								int iEnvoi = 0;
								// Cancellation is checked before every read, and progress is
								// reported every 10 reads. For example, with full 64 KB reads a
								// 1,500,000-byte body gives reports at 0, 655,360, 1,310,720 and a
								// final 1,500,000.
								while (!ct.Token.IsCancellationRequested && (readSize = responseStream.Read(buffer, 0, buffer.Length)) > 0)
								{
									fileToWriteTo.Write(buffer, 0, readSize);
									tailleEnCours += readSize;
									iEnvoi++;
									if (iEnvoi % 10 == 0)
									{
										ProgressionChange?.Invoke(tailleTotale, tailleEnCours);
									}
								}
								ProgressionChange?.Invoke(tailleTotale, tailleEnCours); //dernière ligne
							}
						}
					}
					// Checked after the file is closed; a cancelled transfer reports failure, and
					// the finally block then tries to delete the partial file.
					if (ct.Token.IsCancellationRequested)
					{
						FinTransfert?.Invoke(false, "Transfert annulé");
					}
					else
					{
						FinTransfert?.Invoke(true, destination);
					}
				}
				catch (Exception ex)
				{
					TryDeleteFile(destination);
					string msg = ex.Message;
					if (ex.InnerException != null)
					{
						msg += Environment.NewLine + ex.InnerException.Message;
					}
					FinTransfert?.Invoke(false, msg);
				}
				finally
				{
					// A cancellation, including one caused by a newer transfer, tries to remove
					// the destination file.
					if (ct.Token.IsCancellationRequested)
					{
						TryDeleteFile(destination);
					}
				}
			}, ct.Token);
		}

		/// <summary>
		/// <para>Envoi les données de la liste au serveur à l'url en utilisant la méthode http POST multipart/form-data.</para>
		/// <para>Le résultat est rassemblé dans le string du paramètre FinTransfert.</para>
		/// </summary>
		/// <param name="url"></param>
		public void EnvoyerFormData(string url, BRIDATOHttpFormData[] data)
		{
			if (string.IsNullOrEmpty(url))
				throw new Exception("Une url est nécessaire.");

			// Only the url is checked here; a null data array or a duplicate field name fails
			// inside the task and is reported through FinTransfert.
			_ctSource?.Cancel();

			CancellationTokenSource ct = new CancellationTokenSource();
			_ctSource = ct;

			string tempFile = null;
			string resultat = string.Empty;

			Task.Factory.StartNew(() =>
			{
				try
				{
					MultipartFormData mfd = new MultipartFormData();
					foreach (var d in data)
					{
						if (d.EstFichier)
						{
							// Valeur is read as a path; a file that does not exist is silently
							// left out of the form.
							mfd.Ajouter(d.Nom, new FileInfo(d.Valeur));
						}
						else
						{
							mfd.Ajouter(d.Nom, d.Valeur);
						}
					}

					// GetTempFileName creates an empty file; the whole body is written there first
					// so its size is known before sending.
					tempFile = Path.GetTempFileName();
					using (FileStream fs = File.OpenWrite(tempFile))
					{
						mfd.EcrireDansLeStream(fs);
					}
					long tailleTotale;
					long tailleEnCours = 0;
					tailleTotale = new FileInfo(tempFile).Length;
					ProgressionChange?.Invoke(tailleTotale, tailleEnCours);

					//Construire la requête http
					var request = (HttpWebRequest)WebRequest.Create(url);
					request.UserAgent = _userAgent;
					request.Timeout = _timeout;
					request.Method = "POST";
					request.CookieContainer = _cookies;
					request.ContentType = mfd.ContentType;

					//Envoi les données dans le fichier temp
					using (Stream reqStream = request.GetRequestStream())
					{
						using (FileStream fs = File.OpenRead(tempFile))
						{
							var buffer = new byte[64 * 1024];
							int readSize;
							int iEnvoi = 0;
							// Same block loop as the download; a cancelled upload stops writing,
							// but the response is still awaited before the cancellation is
							// reported.
							while (!ct.Token.IsCancellationRequested && (readSize = fs.Read(buffer, 0, buffer.Length)) > 0)
							{
								reqStream.Write(buffer, 0, readSize);
								tailleEnCours += readSize;
								iEnvoi++;
								if (iEnvoi % 10 == 0)
								{
									ProgressionChange?.Invoke(tailleTotale, tailleEnCours);
								}
							}
							ProgressionChange?.Invoke(tailleTotale, tailleEnCours); //dernière ligne
						}
					}

					//Réception du résultat serveur
					using (var resp = (HttpWebResponse)request.GetResponseAsync().Result)
					{
						using (StreamReader lecteur = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
						{
							resultat = lecteur.ReadToEnd();
						}
					}
					if (ct.Token.IsCancellationRequested)
					{
						FinTransfert?.Invoke(false, "Transfert annulé");
					}
					else
					{
						FinTransfert?.Invoke(true, resultat);
					}
				}
				catch (Exception ex)
				{
					string msg = ex.Message;
					if (ex.InnerException != null)
					{
						msg += Environment.NewLine + ex.InnerException.Message;
					}
					FinTransfert?.Invoke(false, msg);
				}
				finally
				{
					// Removes the temporary file whatever the outcome; tempFile is still null when
					// the task failed before creating it.
					TryDeleteFile(tempFile);
				}
			}, ct.Token);
		}

		/// <summary>
		/// Best-effort deletion: a null or empty path is ignored and every error is swallowed.
		/// </summary>
		private void TryDeleteFile(string file)
		{
			try
			{
				if (!string.IsNullOrEmpty(file))
				{
					File.Delete(file);
				}
			}
			catch { }
		}

		/// <summary>
		/// Classe de données pour l'appel de la méthode EnvoyerFormData.
		/// </summary>
		public class BRIDATOHttpFormData
		{
			public string Nom { get; set; }
			public string Valeur { get; set; }
			/// <summary>
			/// False unless set after construction; when true, Valeur must be the path of an
			/// existing file.
			/// </summary>
			public bool EstFichier { get; set; }
			public BRIDATOHttpFormData(string nom, string valeur)
			{
				Nom = nom;
				Valeur = valeur;
			}
		}

		/// <summary>
		/// Collects fields by name through Ajouter, then writes them in one pass with
		/// EcrireDansLeStream, each preceded by the boundary and the whole ended by the closing
		/// boundary.
		/// </summary>
		private class MultipartFormData
		{
			public string ContentType { get; }
			private readonly string _mimeBoundary;
			private const string EnteteModeleTexteFormData = "--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}\r\n";
			/// <summary>
			/// Header only; EcrireFichierStream follows it with the content and a CRLF.
			/// </summary>
			private const string EnteteModeleFichierFormData = "--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: {3}\r\n\r\n";
			/// <summary>
			/// Keyed by field name, so adding a name twice throws ArgumentException; values are
			/// strings or FichierMultipart.
			/// </summary>
			private readonly Dictionary<string, object> _postData = new Dictionary<string, object>();

			private class FichierMultipart
			{
				public object Fichier { get; }
				public string NomFichier { get; }

				public FichierMultipart(object fichier, string nomFichier)
				{
					Fichier = fichier;
					NomFichier = nomFichier;
				}
			}
			public MultipartFormData()
			{
				// DeclaringType is BRIDATOHttp, so the boundary is 16 dashes, that name and the
				// current ticks in hex.
				_mimeBoundary = "----------------" + this.GetType().DeclaringType.Name + DateTime.Now.Ticks.ToString("x");
				ContentType = "multipart/form-data; boundary=" + _mimeBoundary;
			}

			/// <summary>
			/// Null values are skipped rather than sent as empty fields.
			/// </summary>
			public void Ajouter(string nom, int? valeur)
			{
				if (valeur.HasValue)
					_postData.Add(nom, valeur.Value.ToString());
			}

			public void Ajouter(string nom, long? valeur)
			{
				if (valeur.HasValue)
					_postData.Add(nom, valeur.Value.ToString());
			}

			public void Ajouter(string nom, string valeur)
			{
				if (valeur != null)
					_postData.Add(nom, valeur);
			}

			/// <summary>
			/// A null or missing file is skipped; without nomDuFichier the full local path is sent
			/// as the filename.
			/// </summary>
			public void Ajouter(string nom, FileInfo fichier, string nomDuFichier = null)
			{
				if (fichier != null && fichier.Exists)
				{
					var fileName = nomDuFichier;

					if (string.IsNullOrWhiteSpace(fileName))
					{
						fileName = fichier.FullName;
					}

					if (!string.IsNullOrWhiteSpace(fileName))
					{
						_postData.Add(nom, new FichierMultipart(fichier, fileName));
					}
				}
			}

			/// <summary>
			/// The stream is only read when EcrireDansLeStream runs, so it must stay open and
			/// seekable until then.
			/// </summary>
			public void Ajouter(string nom, Stream stream, string nomDuFichier)
			{
				if (stream != null && !string.IsNullOrWhiteSpace(nomDuFichier))
				{
					_postData.Add(nom, new FichierMultipart(stream, nomDuFichier));
				}
			}

			/// <summary>
			/// Ajoute les données au stream sans le fermer.
			/// </summary>
			/// <param name="stream"></param>
			/// <returns></returns>
			public bool EcrireDansLeStream(Stream stream)
			{
				if (stream == null)
				{
					return false;
				}
				byte[] boundarybytes;
				foreach (var nom in _postData.Keys)
				{
					if (_postData[nom] is string)
					{
						var enteteTexte = string.Format(EnteteModeleTexteFormData, _mimeBoundary, nom, _postData[nom]);
						boundarybytes = Encoding.UTF8.GetBytes(enteteTexte);
						stream.Write(boundarybytes, 0, boundarybytes.Length);
					}
					else
					{
						var filePart = _postData[nom] as FichierMultipart;
						if (filePart == null)
						{
							throw new ArgumentException("Type inconnu");
						}

						if (filePart.Fichier is Stream)
						{
							EcrireFichierStream(nom, filePart.NomFichier, (Stream)filePart.Fichier, stream);
						}
						else
						{
							var f = filePart.Fichier as FileInfo;
							if (f != null)
							{
								using (var fileStream = new FileStream(f.FullName, FileMode.Open, FileAccess.Read))
								{
									EcrireFichierStream(nom, filePart.NomFichier, fileStream, stream);
								}
							}
						}

					}
				}

				// Closing boundary, written without a trailing CRLF.
				boundarybytes = Encoding.UTF8.GetBytes("--" + _mimeBoundary + "--");
				stream.Write(boundarybytes, 0, boundarybytes.Length);
				return true;
			}

			private void EcrireFichierStream(string nom, string streamNom, Stream streamSource, Stream streamCible)
			{
				var enteteFichier = string.Format(EnteteModeleFichierFormData, _mimeBoundary, nom, streamNom, "application/octet-stream");
				var fileHeaderbytes = Encoding.UTF8.GetBytes(enteteFichier);
				streamCible.Write(fileHeaderbytes, 0, fileHeaderbytes.Length);

				// Rewinds the source so a stream already read is sent from its start; the source
				// is left open.
				streamSource.Seek(0, SeekOrigin.Begin);

				streamSource.CopyTo(streamCible);

				fileHeaderbytes = Encoding.UTF8.GetBytes("\r\n");
				streamCible.Write(fileHeaderbytes, 0, fileHeaderbytes.Length);
			}
		}
	}
}
