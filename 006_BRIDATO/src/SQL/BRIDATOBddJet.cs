/*
 * Runs SQL statements against a Jet database through OLE DB on a connection owned by a
 * BRIDATOBddJetCnx. Exec opens a reader that Suivant steps through and the Col methods read from.
 * ExecClose and ExecBlob run statements without returning rows, and ExecBlob binds a byte array as
 * a long binary parameter. Every method shares one command and one reader, so opening a new result
 * closes the previous one. Failures are written to the console, their message is kept in
 * err_DernierMsgErreur, and they are thrown again as BRIDATOException.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using ADODB;

namespace BRIDATO.SQL
{
    internal class BRIDATOBddJet : BRIDATOBdd
    {
        /// <summary>
        /// Created in the constructor and shared by every call on this instance, so each Exec or
        /// ExecClose replaces the command text of the call before it.
        /// </summary>
        [NonSerialized]
        public OleDbCommand cmd;
        public OleDbDataAdapter adapt;
        [NonSerialized]
        public OleDbDataReader dataReader;
        /// <summary>
        /// Set to true by the two ADODB completion handlers near the end of the class.
        /// </summary>
        [NonSerialized]
        private bool bsaveCptOk;

        /// <summary>
        /// The connection comes from the BRIDATOBddJetCnx and stays owned by it. A CommandTimeout
        /// of 0 makes commands wait with no time limit.
        /// </summary>
        public BRIDATOBddJet(BRIDATOBddJetCnx cnxJet)
        {
            cmd = new OleDbCommand();
            this.cnx = cnxJet;
            cmd.Connection = cnxJet.JetCnx;
            cmd.CommandTimeout = 0;
        }

        public override bool Exec(string maRequeteSQL)
        {
            err_DernierMsgErreur = "";
            // Closing the previous reader first means only one reader is ever open on the shared
            // command.
            if (dataReader != null)
            {
                dataReader.Close();
            }

            try
            {
                cmd.CommandText = maRequeteSQL;
                dataReader = cmd.ExecuteReader();
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                err_DernierMsgErreur = e.Message;

                // On success the method returns true. It never returns false: a failure throws
                // with the query text attached.
                throw new BRIDATO.Util.BRIDATOException(err_DernierMsgErreur, maRequeteSQL);
            }
        }

        public override bool ExecBlob(string maRequeteSQL, byte[] buffer)
        {
            err_DernierMsgErreur = "";
            if (dataReader != null)
            {
                dataReader.Close();
            }

            try
            {
                cmd.CommandText = maRequeteSQL;
                OleDbParameter dataParameter = new OleDbParameter
                ("@file", buffer);
                dataParameter.OleDbType = OleDbType.LongVarBinary;
                // A null buffer fails here, inside the try, and is wrapped like any other failure.
                dataParameter.Size = buffer.Length;
                // Earlier parameters are cleared first; the new one stays on the shared command
                // until the next ExecBlob on this instance.
                cmd.Parameters.Clear();
                cmd.Parameters.Add(dataParameter);
                // The reader is opened and then closed at once, so the blob statement gives the
                // caller no rows.
                dataReader = cmd.ExecuteReader();
                dataReader.Close();
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                err_DernierMsgErreur = e.Message;

                throw new BRIDATO.Util.BRIDATOException(err_DernierMsgErreur, maRequeteSQL);
            }
        }

        public override int ExecClose(string maRequeteSQLSansResultat)
        {
            err_DernierMsgErreur = "";
            if (dataReader != null)
            {
                dataReader.Close();
            }

            try
            {
                cmd.CommandText = maRequeteSQLSansResultat;
                // Returns the row count that ExecuteNonQuery reports.
                return cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                err_DernierMsgErreur = e.Message;

                throw new BRIDATO.Util.BRIDATOException(err_DernierMsgErreur, maRequeteSQLSansResultat);
            }
        }

        public override bool Suivant()
        {
            // When no row is left, the reader is closed at once, so column reads are valid only
            // after a true result.
            Boolean iret = dataReader.Read();
            if (!iret)
            {
                dataReader.Close();
            }
            return iret;
        }

        public override string Col(int iindex)
        {
            // A DBNull value converts to an empty string.
            return dataReader[iindex].ToString();
        }
        public override int ColInt(int iindex)
        {
            // GetInt32 needs a column whose type is a 32-bit integer. Any other type raises an
            // InvalidCastException.
            return dataReader.GetInt32(iindex);
        }

        public override decimal ColDecimal(int iindex)
        {
            return dataReader.GetDecimal(iindex);
        }

        public override byte[] ColByte(int iindex, int taille)
        {
            byte[] b = new byte[taille];
            // Copies up to taille bytes from the start of the field. The count that GetBytes
            // returns is not checked, so when the field is shorter the end of b stays zero.
            dataReader.GetBytes(iindex, 0, b, 0, taille);
            return b;
        }

        public override long getLastInsertId()
        {
            Int32 iret = 0;
            try
            {
                // Runs through Exec on this same instance, so any open reader is replaced. When no
                // row comes back, the result stays 0.
                string rqLastId = @"SELECT @@IDENTITY;"; ;
                if (Exec(rqLastId) && Suivant())
                {
                    iret = ColInt(0);
                }
            }
            catch
            {
                throw;
            }
            return iret;
        }

        public override long getAZUUID(string sNomTable, int idPlageMin, int idPlageMax, int iPasIncrementation = 1)
        {
            // Always throws for this connection type.
            throw new BRIDATO.Util.BRIDATOException("Methode getAZUUID non gérée en Jet");
        }

        public override object readDataReader(int iindex)
        {
            try
            {
                // Returns the raw value, with DBNull passed through unchanged. Any error is
                // written to the console and gives null.
                return dataReader[iindex];

            }
            catch(Exception e)
            {
                Console.WriteLine(e);
                return null;
            }
        }
        private void con_ExecuteComplete(int RecordsAffected,
                        ADODB.Error pError, ref EventStatusEnum adStatus,
                        ADODB.Command pCommand, ADODB.Recordset pRecordset,
                        ADODB.Connection pConnection)
        {
            bsaveCptOk = true;
        }

        private void rs_RecordsetChangeComplete(EventReasonEnum adReason,
                        ADODB.Error pError, ref EventStatusEnum adStatus,
                        ADODB.Recordset pRecordset)
        {
            bsaveCptOk = true;
        }
        /// <summary>
        /// Both this method and getNbColonnes need a reader opened by Exec and not yet closed by
        /// Suivant.
        /// </summary>
        public override string getNomColonne(int iindex)
        {
            return dataReader.GetName(iindex);                
        }
        public override int getNbColonnes()
        {
            return dataReader.FieldCount;
        }
		/// <summary>
		/// Closes the reader before disposing it and then frees the command; the connection belongs
		/// to BRIDATOBddJetCnx and stays open.
		/// </summary>
		public override void Dispose()
        {
            if (dataReader!=null)
			{
                if (!dataReader.IsClosed)
                {
                    dataReader.Close();
                }
                dataReader.Dispose();
			}
            if (cmd != null)
            {
                cmd.Dispose();
            }
        }
    } //end class
} //end namespace
