namespace BRIDATO.DiaClient.Metier
{
    public class ZalraLineFileJSE : BRIDATOFileJSE
    {
        public string Name { get; }
        public long DaaId { get; }
        /// <summary>
        /// The base receives the name without extension (it adds ".pdf") and the DAAID.
        /// </summary>
        public ZalraLineFileJSE(string name, System.IO.FileInfo filein, long daaId) : base(filein, name, daaId)
        {
            Name = name;
            DaaId = daaId;
        }
    }
}
