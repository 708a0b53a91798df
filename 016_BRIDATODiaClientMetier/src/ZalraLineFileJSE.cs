namespace BRIDATO.DiaClient.Metier
{
    public class ZalraLineFileJSE : BRIDATOFileJSE
    {
        public string Name { get; }
        public long DaaId { get; }
        /// <summary>
        /// The base receives the name with ".pdf" appended, while Name keeps it without the
        /// extension.
        /// </summary>
        public ZalraLineFileJSE(string name, System.IO.FileInfo filein, long daaId) : base($"{name}.pdf", filein)
        {
            Name = name;
            DaaId = daaId;
        }
    }
}
