using System;
using BRIDATO.DiaClient.Metier;

namespace BRIDATO.Teledeclaration.Metier.Traitements {

    /// <summary>
    /// Base des traitements de télédéclaration : la connexion DiaClient (dossier en cours) et la
    /// demande d'arrêt de l'appelant.
    /// </summary>
    public abstract class Traitement {
        protected BRIDATOBddDiaClientCnx CnxDia { get; }
        private readonly Func<bool> arretNecessaire;

        protected Traitement(BRIDATOBddDiaClientCnx cDia, Func<bool> ArretNecessaire) {
            CnxDia = cDia;
            arretNecessaire = ArretNecessaire;
        }

        protected bool EstArretNecessaire() => arretNecessaire != null && arretNecessaire();
    }
}
