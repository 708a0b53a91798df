using System.Threading;

namespace Bridato.UtilsDivers.Threading
{
    /// <summary>
    /// Verrou lecteurs/écrivain nommé : plusieurs lecteurs ou un seul écrivain. Une attente qui
    /// dépasse le délai lève une ApplicationException.
    /// </summary>
    internal sealed class BRIDATOReaderWriterLock
    {
        private readonly ReaderWriterLock verrou = new ReaderWriterLock();

        public BRIDATOReaderWriterLock(string nom)
        {
            this.Nom = nom;
        }

        public string Nom { get; }

        public void AcquireReaderLock(int millisecondsTimeout) => this.verrou.AcquireReaderLock(millisecondsTimeout);

        public void ReleaseReaderLock() => this.verrou.ReleaseReaderLock();

        public void AcquireWriterLock(int millisecondsTimeout) => this.verrou.AcquireWriterLock(millisecondsTimeout);

        public void ReleaseWriterLock() => this.verrou.ReleaseWriterLock();
    }
}
