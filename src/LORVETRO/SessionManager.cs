using System.Web;

namespace LORVETRO
{
    public class SessionManager
    {
        /// <summary>
        /// User logged in to this session; the hosting application sets it at login
        /// </summary>
        public static LoggedinUser GetLoggedinUser
        {
            // Null when nothing is stored or the value has another type; throws without a current
            // HttpContext.
            get { return HttpContext.Current.Session["LoggedinUser"] as LoggedinUser; }
            set { HttpContext.Current.Session["LoggedinUser"] = value; }
        }
    }

    public class LoggedinUser
    {
        public UserInfo UserInfo { get; set; }
    }

    public class UserInfo
    {
        public string IPOWEBConString { get; set; }
        public string WEBADMINConString { get; set; }
    }
}
