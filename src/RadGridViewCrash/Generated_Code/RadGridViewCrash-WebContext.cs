namespace RadGridViewCrash
{
    using System.ServiceModel.DomainServices.Client.ApplicationServices;


    /// <summary>
    /// Context for the application.
    /// </summary>
    public sealed class WebContext : WebContextBase
    {
        /// <summary>
        /// Initializes a new instance of the WebContext class.
        /// </summary>
        public WebContext()
        {
        }
        
        /// <summary>
        /// Gets the instance of WebContext that is active for this application.
        /// </summary>
        public new static WebContext Current
        {
            get
            {
                // Returns null when no context is active; if the active context is some other
                // WebContextBase type, the cast throws.
                return ((WebContext)(WebContextBase.Current));
            }
        }
    }
}
