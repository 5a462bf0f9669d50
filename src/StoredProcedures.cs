/*
 * Each method runs as a stored procedure inside the server. It takes the in-process command and
 * pipe from SqlContext, sets the command text, runs it, and sends the result to the caller through
 * the pipe. Two methods send a single value as text, and one streams rows from a reader.
 */
using System;
using System.Data.Sql;
using System.Data.SqlServer;
using System.Data.SqlTypes;

namespace SampleProcedures
{
    public class StoredProcedures
    {
        [SqlProcedure]
        public static void SampleStoredProc()
        {
            SqlCommand cmd = SqlContext.GetCommand();
            SqlPipe sp = SqlContext.GetPipe();
            cmd.CommandText = "SELECT @@version";
            sp.Send(cmd.ExecuteScalar().ToString());
        }


        [SqlProcedure]
        public static void GetContactCount()
        {
            SqlCommand cmd = SqlContext.GetCommand();
            SqlPipe sp = SqlContext.GetPipe();
            cmd.CommandText = 
                "SELECT COUNT(*) as 'Contact Count' FROM Person.Contact";
            cmd.ExecuteNonQuery();
            sp.Send(cmd.ExecuteScalar().ToString());
        }

        [SqlProcedure]
        public static void GetFilteredContacts (SqlString strFilter)
        {
            SqlCommand cmd = SqlContext.GetCommand();
            SqlDataReader dr;
            SqlPipe sp = SqlContext.GetPipe();

            string strSQL = 
                "SELECT LastName, FirstName, EMailAddress " +
                "FROM Person.Contact";
            // A SQL NULL filter adds no WHERE clause, so every contact row is returned.
            if (!strFilter.IsNull)
            {
                strSQL = strSQL + 
                " WHERE LastName LIKE @filter";
                SqlParameter param = cmd.CreateParameter();
                param.ParameterName = "@filter";
                // The trimmed filter " Smi " becomes "%Smi%", which matches any LastName
                // containing "Smi".
                param.Value = "%" + strFilter.ToString().Trim() + "%";
                cmd.Parameters.Add(param);
            }

            cmd.CommandText = strSQL;

            dr = cmd.ExecuteReader();
            sp.Send(dr);
        }
    }
}
