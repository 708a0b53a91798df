/*
 * Defines the abstract contract that each database backend implements: run statements with Exec or
 * ExecClose, step through rows with Suivant, read columns of the current row by index, fetch ids,
 * and release resources through Dispose. The public cnx and err_DernierMsgErreur fields are shared
 * between the subclasses and their callers.
 */
using System;
using BRIDATO.Util;
using System.Security.Cryptography;

namespace BRIDATO.SQL
{
    internal abstract class BRIDATOBdd : IDisposable
    {
        public BRIDATOBddCnx cnx = null;
        public string err_DernierMsgErreur;

        public abstract bool Exec(string maRequeteSQL);
        public abstract int ExecClose(string maRequeteSQLSansResultat);

        public abstract bool Suivant();
        public abstract string Col(int iindex);
        public abstract int ColInt(int iindex);
        public abstract decimal ColDecimal(int iindex);
        public abstract byte[] ColByte(int iindex, int taille);

        public abstract long getLastInsertId();
        public abstract object readDataReader(int iindex);

        public abstract long getAZUUID(string sNomTable, int idPlageMin, int idPlageMax, int iPasIncrementation = 1);

        public abstract string getNomColonne(int iindex);
        public abstract int getNbColonnes();

        public abstract bool ExecBlob(string maRequeteSQL, byte[] buffer);
        public abstract void Dispose();
    }
}
