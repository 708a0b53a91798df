/*
 * Runs SQL statements on a MySqlConnector connection that belongs to a BRIDATOBddMySQLCnx. Exec
 * opens a reader for Suivant and the Col methods, and ExecClose runs statements that return no
 * rows. ExecBlob checks a byte array against the server's packet limit before sending it as a
 * LongBlob parameter. getAZUUID asks a server-side function for a new id through the same command
 * and reader. Failures are written to the console and thrown again as BRIDATOException with the
 * query text.
 */
using System;
using System.Linq;
using System.Text;
using MySqlConnector;

namespace BRIDATO.SQL
{
    /// <summary>
    /// MySQL version of the data-access object. It keeps one reader at a time on a shared command
    /// with no timeout, and the connection belongs to BRIDATOBddMySQLCnx.
    /// </summary>
    internal class BRIDATOBddMySQL : BRIDATOBdd
    {
        [NonSerialized]
        public MySqlCommand cmd;
        [NonSerialized]
        public MySqlDataReader dataReader;

        public BRIDATOBddMySQL(BRIDATOBddMySQLCnx cnxMySQL)
        {
            cmd = new MySqlCommand();
            this.cnx = cnxMySQL;
            cmd.Connection = cnxMySQL.mySQlCnx;
            cmd.CommandTimeout = 0;
        }
        
        public override bool Exec(string maRequeteSQL)
        {
            err_DernierMsgErreur = "";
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

                // Exec never returns false: any failure throws, and the message stays in
                // err_DernierMsgErreur.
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
                string sSize = ((BRIDATOBddMySQLCnx)cnx).getVariable("max_allowed_packet");
                Int64 iSize = Convert.ToInt64(sSize);
                // The limit is the server's max_allowed_packet, capped at 250 MiB (262144000
                // bytes). Example: a 64 MiB packet (67108864) rejects a 70000000-byte buffer. A
                // server limit of 1 GiB still rejects anything above 262144000 bytes.
                iSize = Math.Min(iSize, 250L * 1024 * 1024);

                if (iSize > 0 && iSize < buffer.Length)
                {
                    // This exception is raised inside the try, so the general catch below wraps it
                    // again. The new one keeps the same message and adds the query.
                    throw new BRIDATO.Util.BRIDATOException("La taille du fichier est supérieure à la taille maximale autorisée.");
                }

                cmd.CommandText = maRequeteSQL;

                MySqlParameter dataParameter = new MySqlParameter
                ("@file", MySqlDbType.LongBlob, buffer.Length);
                dataParameter.Value = buffer;

                // Clearing first drops any parameter left by an earlier call; the parameter then
                // stays on the shared command for later calls.
                cmd.Parameters.Clear();
                cmd.Parameters.Add(dataParameter);
                // Runs as a non-query statement, so no reader is left open.
                cmd.ExecuteNonQuery();

                return true;
            }
            catch (OutOfMemoryException)
            {
                err_DernierMsgErreur = "La taille du document est trop importante, veuillez le découper pour permettre l'ajout.";
                throw new BRIDATO.Util.BRIDATOException(err_DernierMsgErreur);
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
            Boolean iret = dataReader.Read();
            if (!iret)
            {
                dataReader.Close();
            }
            return iret;
        }


        public override string Col(int iindex)
        {
            return dataReader[iindex].ToString();
        }
        public override int ColInt(int iindex)
        {
            return dataReader.GetInt32(iindex);
        }

        public override decimal ColDecimal(int iindex)
        {
            // Any numeric column type is converted to decimal. A DBNull value raises an
            // InvalidCastException.
            return Convert.ToDecimal(dataReader.GetValue(iindex));
        }

        public override byte[] ColByte(int iindex,int taille)
        {
            byte[] b = new byte[taille];
            dataReader.GetBytes(iindex, 0, b, 0, taille);
            return b;
        }

        public override long getLastInsertId()
        {
            // Reads the id that MySqlConnector recorded for the last statement on the shared
            // command, without running another query.
            return cmd.LastInsertedId;
        }


        public override object readDataReader(int iindex)
        {
            try
            {
                return dataReader[iindex];
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return null;
            }
        }

        public override long getAZUUID(string sNomTable, int idPlageMin, int idPlageMax, int iPasIncrementation = 1)
        {
            // Only the table name is sent as a parameter, while the numbers are formatted into the
            // text. Example: ("CLIENT", 1000, 1999, 1) gives SELECT AZUUID
            // (@nomTable,1000,1999,1). The parameter stays on the command after the call.
            string rq = string.Format("SELECT AZUUID (@nomTable,{0},{1},{2})", idPlageMin, idPlageMax, iPasIncrementation);
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@nomTable", sNomTable);
            long iNewId = 0;
            if (Exec(rq))
            {
                if (Suivant())
                {
                    iNewId = Convert.ToInt64(readDataReader(0));
                }
                // After a row is read the reader is still open, so it is closed here. When no row
                // came back the result stays 0.
                dataReader.Close();
            }
            return iNewId;
        }

        public override string getNomColonne(int iindex)
        {
            return dataReader.GetName(iindex);
        }
        public override int getNbColonnes()
        {
            return dataReader.FieldCount;
        }
		/// <summary>
		/// Closes an open reader before disposing it, then disposes the command, and leaves the
		/// connection to its owner.
		/// </summary>
		public override void Dispose()
        {
            if (dataReader != null)
            {
                if (!dataReader.IsClosed)
                {
                    dataReader.Close();

                }
                dataReader.Dispose();
            }
            if (cmd!=null)
            {
                cmd.Dispose();
            }
        }

    } //end class
} //end namespace
