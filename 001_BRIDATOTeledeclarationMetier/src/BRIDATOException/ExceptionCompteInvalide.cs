using System;

namespace BRIDATO.Teledeclaration.Metier.BRIDATOException {

    /// <summary>
    /// Le compte de télédéclaration du dossier ne permet pas le dialogue demandé.
    /// </summary>
    public class ExceptionCompteInvalide : Exception {
        public ExceptionCompteInvalide(string message) : base(message) { }
    }
}
