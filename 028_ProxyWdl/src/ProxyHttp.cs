/*
 * Exposes file download and multipart form upload through one HTTP client. It collects form fields
 * between calls and forwards the client's progress and completion callbacks to its own events.
 */
using System;
using System.Collections.Generic;
using BRIDATO.Util;

namespace ProxyWdl
{
    /// <summary>
    /// Wraps one BRIDATOHttp instance and re-raises its progress and end-of-transfer events, so a
    /// caller subscribes here instead of to the underlying client.
    /// </summary>
    public class ProxyHttp : ProxyBase
    {
        public delegate void FinTransfertHandler(bool success, string message);

        public delegate void ProgressionChangeHandler(long tailleTotale, long tailleEnCours);

        private readonly BRIDATOHttp _bridatoHttp = new BRIDATOHttp();

        /// <summary>
        /// Created on the first AjouterValeurFormData call and kept afterwards; ViderFormData
        /// empties it but never sets it back to null.
        /// </summary>
        private List<BRIDATOHttp.BRIDATOHttpFormData> _formData;

        public string errmsg = "";

        /// <summary>
        /// Subscribes once per instance; the private handlers forward to the public events.
        /// </summary>
        public ProxyHttp()
        {
            _bridatoHttp.ProgressionChange += ProgressionChange;
            _bridatoHttp.FinTransfert += FinTransfert;
        }

        public event ProgressionChangeHandler EventProgressionChange;
        public event FinTransfertHandler EventFinTransfert;

        public void StopTransfert()
        {
            _bridatoHttp.StopTransfert();
        }

        /// <summary>
        /// Returns false, with the exception message in errmsg, when the client call throws; true
        /// only means the call returned normally.
        /// </summary>
        public bool TelechargerFichier(string url, string destination)
        {
            try
            {
                _bridatoHttp.TelechargerFichier(url, destination);
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                return false;
            }
        }

        public void ViderFormData()
        {
            if (_formData != null) _formData.Clear();
        }

        public void AjouterValeurFormData(string nom, string valeur, bool estFichier)
        {
            if (_formData == null) _formData = new List<BRIDATOHttp.BRIDATOHttpFormData>();

            var item = new BRIDATOHttp.BRIDATOHttpFormData(nom, valeur);
            item.EstFichier = estFichier;

            _formData.Add(item);
        }

        /// <summary>
        /// Fails here only when no field was ever added. After ViderFormData the list is empty but
        /// not null, so an empty array is still sent.
        /// </summary>
        public bool EnvoyerFormData(string url)
        {
            if (_formData == null)
            {
                errmsg = "Aucune donnée à envoyer.";
                return false;
            }

            try
            {
                _bridatoHttp.EnvoyerFormData(url, _formData.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The null-conditional invoke lets the client report progress when nobody has subscribed.
        /// </summary>
        private void ProgressionChange(long tailleTotale, long tailleEnCours)
        {
            EventProgressionChange?.Invoke(tailleTotale, tailleEnCours);
        }

        private void FinTransfert(bool success, string message)
        {
            EventFinTransfert?.Invoke(success, message);
        }
    }
}
