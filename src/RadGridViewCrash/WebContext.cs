/*
 * Exposes the application-wide context instance as this class by casting the base class's current
 * instance, so callers need no cast of their own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel.DomainServices.Client.ApplicationServices;

namespace RadGridViewCrash
{
    /// <summary>
    /// Encapsulate Authentication and Session State.
    /// </summary>
    public sealed class WebContext : WebContextBase
    {
        public WebContext()
        {
        }

        public static new WebContext Current
        {
            get
            {
                // The explicit cast throws InvalidCastException if the current instance is a
                // different WebContextBase subclass.
                return (WebContext)WebContextBase.Current;
            }
        }
    }
}
