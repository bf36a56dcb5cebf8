/*
 * Turns a SOAP response string into a security token, holding a binary token with its creation and
 * expiry times, or into an error object when the response carries a fault text. Parsing happens
 * once, in the public constructor. It loads the XML, builds a namespace manager from the prefixes
 * declared on the root element, and runs XPath lookups that use those prefixes. Callers check
 * isError and isValid before reading the getters.
 */
namespace Elvotra.business.login
{
    using System;
    using System.Xml;
    using System.IO;

    public class SecurityToken
    {
        protected string aSecurityToken;
        protected DateTime anIssueDate;
        protected DateTime anExpireDate;
        protected string aSOAPBody;

        /// <summary>
        /// Set only when a psf:text node is found. The token string then stays null, so isValid
        /// returns false.
        /// </summary>
        protected bool isErr;
        protected string errorMessage;
        protected string errorCode;

        private SecurityToken()
        {
            isErr = false;
        }

        public SecurityToken(string response)
        {
            populateToken(response);
        }

        private void populateToken(string response)
        {
            TextReader sr = new StringReader(response);
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, the loader fetches no external DTDs or entities named in the
                // response.
                doc.XmlResolver = null;
                doc.Load(sr);
                // The psf, wsse and wsu prefixes below resolve only if the response root declares
                // them, since the manager takes its mappings from there.
                XmlNamespaceManager mgr = CreateNsMgr(doc);
                // Lookup failures here, such as the psf prefix not being declared on the root, are
                // swallowed so parsing continues to the token nodes.
                try
                {
                    XmlNode textNode = doc.SelectSingleNode("//psf:text", mgr);
                    if (textNode != null)
                    {
                        isErr = true;
                        errorMessage = textNode.InnerText;
                        return;
                    }
                }
                catch
                {
                }
                // A missing BinarySecurityToken, Created or Expires node yields null here, and the
                // following InnerText access throws; the outer catch passes that on to the caller.
                XmlNode securityToken = doc.SelectSingleNode("//wsse:BinarySecurityToken", mgr);
                this.aSecurityToken = securityToken.InnerText;
                XmlNode issueDate = doc.SelectSingleNode("//wsu:Created", mgr);
                // Times are read in local mode, so a timestamp carrying a UTC offset is converted
                // to the machine's local zone.
                this.anIssueDate = XmlConvert.ToDateTime(issueDate.InnerText, XmlDateTimeSerializationMode.Local);
                XmlNode expireDate = doc.SelectSingleNode("//wsu:Expires", mgr);
                this.anExpireDate = XmlConvert.ToDateTime(expireDate.InnerText, XmlDateTimeSerializationMode.Local);

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private SecurityToken(string aBinarySecurityToken, DateTime anIssueDate, DateTime anExpireDate)
        {
            this.aSecurityToken = aBinarySecurityToken;
            this.anIssueDate = anIssueDate;
            this.anExpireDate = anExpireDate;
        }

        /// <summary>
        /// Valid means only that a token string was found. The expiry date is not checked.
        /// </summary>
        public bool isValid()
        {
            return (this.aSecurityToken != null);
        }

        public string getBinarySecurityToken()
        {
            return this.aSecurityToken;
        }

        public DateTime getIssueDate()
        {
            return this.anIssueDate;
        }

        public DateTime getExpireDate()
        {
            return this.anExpireDate;

        }

        public string getSOAPBody()
        {
            return this.aSOAPBody;
        }

        private void setBinarySecurityToken(string aBinarySecurityToken)
        {
            this.aSecurityToken = aBinarySecurityToken;
        }

        private void setExpireDate(DateTime anExpireDate)
        {
            this.anExpireDate = anExpireDate;
        }

        private void setIssueDate(DateTime anIssueDate)
        {
            this.anIssueDate = anIssueDate;
        }
        private void setSOAPBody(string aSOAPBody)
        {
            this.aSOAPBody = aSOAPBody;
        }

        /// <summary>
        /// True only when the response held a psf:text fault; getErrorMessage then returns its
        /// text.
        /// </summary>
        public bool isError()
        {
            return isErr;
        }

        public string getErrorMessage()
        {
            return errorMessage;
        }

        /// <summary>
        /// Create a nsmgr to allow us to do handle the always changing namespace.
        /// </summary>
        public static XmlNamespaceManager CreateNsMgr(XmlDocument doc)
        {
            XmlNamespaceManager mgr = new XmlNamespaceManager(doc.NameTable);
            // Reads namespace declarations from the root element only. A root attribute
            // xmlns:wsse="..." maps the prefix wsse, while a default xmlns without a prefix has an
            // empty Prefix and is skipped.
            foreach (XmlAttribute a in doc.SelectSingleNode("/*").Attributes)
            {
                if (a.Prefix == "xmlns")
                {
                    mgr.AddNamespace(a.LocalName, a.Value);
                }
            }
            return mgr;
        }
    }
}
