using System.Data;
using Npgsql;
using LORVETRO.GenericBL;

namespace LORVETRO.IPOBL
{
    public class UserDetails
    {
        /// <summary>
        /// Takes the IPOWEB connection, which the UCC look-up does not use
        /// </summary>
        public UserDetails(string strConString)
        {
        }

        public string ClientId { get; set; }
        public string GroupId { get; set; }

        /// <summary>
        /// Method to fetch the UCC details of a client in a group
        /// </summary>
        /// <returns>GenericResponse, ResponseStatus false when the database cannot be read</returns>
        public GenericResponse GetClientUCCDetails(string strClientId, string strGroupId, string strWebAdminConString)
        {
            GenericResponse objResponse = new GenericResponse();
            objResponse.ResponseDataset = new DataSet();
            try
            {
                // Ids go in as parameters, so a quote inside an id does not end the SQL text.
                using (NpgsqlDataAdapter daUCC = new NpgsqlDataAdapter("SELECT * FROM UCCDetails WHERE sClientId = @ClientId AND sGroupId = @GroupId", strWebAdminConString))
                {
                    daUCC.SelectCommand.Parameters.AddWithValue("ClientId", strClientId);
                    daUCC.SelectCommand.Parameters.AddWithValue("GroupId", strGroupId);
                    // Fill opens and closes the connection itself.
                    daUCC.Fill(objResponse.ResponseDataset);
                }
                // Still true when no row matches; callers must check the row count.
                objResponse.ResponseStatus = true;
            }
            catch (NpgsqlException)
            {
                // Only Npgsql errors become a false status; any other exception reaches the
                // caller.
                objResponse.ResponseStatus = false;
            }
            return objResponse;
        }
    }
}
