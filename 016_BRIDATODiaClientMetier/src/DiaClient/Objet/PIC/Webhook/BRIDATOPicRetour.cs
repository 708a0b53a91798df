/*
 * Webhook reply envelope: the request, a code, error text, message, exception text and per-field
 * error details.
 */
using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.DiaClient.Objet.PIC.Webhook
{
    public class BRIDATOPicRetour
    {
        public string Requete { get; set; }
        public int Code { get; set; }
        public string Erreur { get; set; }
        public string Message { get; set; }
        public string Exception { get; set; }
        /// <summary>
        /// Starts as an empty list, so details can be added without a null check.
        /// </summary>
        public List<ErreurDetail> Detail { get; set; } = new List<ErreurDetail>();
        public class ErreurDetail
        {
            public string Champ { get; set; }
            public string Message { get; set; }
        }
    }
}
