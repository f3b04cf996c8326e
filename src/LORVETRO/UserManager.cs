using System.Data;
using Npgsql;

namespace LORVETRO.TradingBL
{
    public class UserManager
    {
        /// <summary>
        /// Method to fetch all the mapped retail users from the WEBADMIN database
        /// </summary>
        /// <returns>DataTable</returns>
        public static DataTable GetAllMappedRetailUsers()
        {
            DataTable dtMappedUsers = new DataTable();
            // Throws NullReferenceException when no user is logged in, since GetLoggedinUser then
            // returns null.
            using (NpgsqlDataAdapter daMappedUsers = new NpgsqlDataAdapter("SELECT * FROM MappedRetailUsers", SessionManager.GetLoggedinUser.UserInfo.WEBADMINConString))
            {
                // No catch here: database errors reach the caller.
                daMappedUsers.Fill(dtMappedUsers);
            }
            return dtMappedUsers;
        }
    }
}
