namespace Elvotra.business.login
{
    public class LogonManager
    {
        /// <summary>
        /// This is the default used by the parameterless constructor.
        /// </summary>
        protected string fURL = "https://dev.login.live.com/wstlogin.srf";

        /// <summary>
        /// Constructor for using the class with default login URL
        /// </summary>
        public LogonManager()
        {
        }

        /// <summary>
        /// Constructor where you specifiy which login URL to use.
        /// </summary>
        /// <param name="anURL">URL of the Passport server</param>
        public LogonManager(string anURL)
        {
            fURL = anURL;
        }

        /// <summary>
        /// Logs on with an empty application ID.
        /// </summary>
        /// <param name="anEndpointReference">anEndpointReference</param>
        /// <param name="aUserName">aUserName</param>
        /// <param name="aPassword">aPassword</param>
        public SecurityToken logon(string anEndpointReference, string aUserName, string aPassword)
        {
            // Delegates to the four-argument overload with an empty application ID.
            return logon(anEndpointReference, aUserName, aPassword, "");
        }

        /// <summary>
        /// Logs on with a specified application ID.
        /// No request is sent and no security token is returned.
        /// </summary>
        /// <param name="anEndpointReference">anEndpointReference</param>
        /// <param name="aUserName">aUserName</param>
        /// <param name="aPassword">aPassword</param>
        public SecurityToken logon(string anEndpointReference, string aUserName, string aPassword, string anApplicationID)
        {
            // Both overloads return null, so callers must treat a null token as the normal result.
            SecurityToken aSecurityToken = null;
            return aSecurityToken;
        }

        /// <summary>
        /// These are the SOAP element names for a security token and for its creation and expiry
        /// times.
        /// </summary>
        protected static string SOAP_NODE_SECURITY_TOKEN = "BinarySecurityToken";
        protected static string SOAP_NODE_CREATED = "Created";
        protected static string SOAP_NODE_EXPIRES = "Expires";

    }

}
