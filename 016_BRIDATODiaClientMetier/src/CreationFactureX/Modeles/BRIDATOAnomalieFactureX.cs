namespace BRIDATO.DiaClient.Metier.CreationFactureX.Modeles
{
    /// <summary>
    /// One anomaly: the standard field code and a message ready to show to the user.
    /// </summary>
    public class BRIDATOAnomalieFactureX
    {
        /// <summary>
        /// Code de la donnée concernée (BT, BG ou règle BR de la norme).
        /// </summary>
        public string Donnee { get; set; }

        /// <summary>
        /// ToString returns the message, so a list of anomalies prints as readable text.
        /// </summary>
        public string Message { get; set; }

        public override string ToString()
        {
            return Message;
        }
    }
}
