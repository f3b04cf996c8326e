/*
 * Empty base class for user controls that adds nothing to UserControl.
 */
namespace LORVETRO
{
    public class BaseUC : System.Web.UI.UserControl
    {
    }
}
