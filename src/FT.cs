/*
 * Defines the session-held user record and a static accessor that reads the logged-in user from
 * the current request's session.
 */
using System.Web;
using System.Web.UI;

namespace FT
{
    public class BasePage : Page
    {
    }

    public class UserInfo
    {
        public string OMConString { get; set; }
    }

    public class User
    {
        public int UserId { get; set; }
        public int GroupId { get; set; }
        public UserInfo UserInfo { get; set; }
    }

    public static class SessionManager
    {
        public static User GetLoggedinUser
        {
            // Yields null when the key is absent or holds an object of another type.
            get { return HttpContext.Current.Session["LoggedinUser"] as User; }
        }
    }
}
