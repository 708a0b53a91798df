/*
 * Maps an attachment with its file data and status; PieceJointeReponse unwraps the attachment key
 * of a reply.
 */
using System;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Common
{
	public class PieceJointe
    {
		[JsonPropertyName("id")]
		public string Identifiant { get; set; }

		[JsonPropertyName("created_at")]
		public DateTime? DateCreation { get; set; }

		[JsonPropertyName("file_name")]
		public string Nom { get; set; }

		/// <summary>
		/// File size is kept as a string, not a number.
		/// </summary>
		[JsonPropertyName("file_size")]
		public string Taille { get; set; }

		[JsonPropertyName("file_content_type")]
		public string Type { get; set; }

		[JsonPropertyName("url")]
		public string Url { get; set; }

		[JsonPropertyName("status")]
		public string Statut { get; set; }

		/// <summary>
		/// The same type, nested; null when probative_attachment is absent.
		/// </summary>
		[JsonPropertyName("probative_attachment")]
		public PieceJointe PieceJointeProbante { get; set; }
    }

	public class PieceJointeReponse
	{
		[JsonPropertyName("attachment")]
		public PieceJointe PieceJointe { get; set; }
	}
}
