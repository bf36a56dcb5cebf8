using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace Elvotra.business.login
{
    /// <summary>
    /// Asks a WS-Trust sign-in service for a security token for a user and password. The setting
    /// LoginServiceUrl of the application's configuration file, when set, replaces the address
    /// the caller passes.
    /// </summary>
    public class LoginClass
    {
        private const string SOAP = "http://www.w3.org/2003/05/soap-envelope";
        private const string WSSE = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private const string WSU = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        private const string WST = "http://schemas.xmlsoap.org/ws/2005/02/trust";
        private const string WSP = "http://schemas.xmlsoap.org/ws/2004/09/policy";
        private const string WSA = "http://www.w3.org/2005/08/addressing";

        public LoginClass()
        {
        }

        /// <summary>
        /// Posts a RequestSecurityToken with the user's UsernameToken and the address the token
        /// applies to. Returns the token, or the error the service sent back; null when the
        /// service cannot be reached or its reply cannot be read.
        /// </summary>
        public SecurityToken HttpPost(string url, string user, string password, string appliesTo)
        {
            string configured = ConfigurationManager.AppSettings["LoginServiceUrl"];
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(string.IsNullOrEmpty(configured) ? url : configured);
                request.Method = "POST";
                request.ContentType = "application/soap+xml; charset=utf-8";
                byte[] body = Encoding.UTF8.GetBytes(requestSecurityToken(user, password, appliesTo));
                request.ContentLength = body.Length;
                using (Stream requestStream = request.GetRequestStream())
                    requestStream.Write(body, 0, body.Length);
                return new SecurityToken(readReply(request));
            }
            catch (Exception)
            {
                return null;
            }
        }

        // A service that refuses the request may still say why in the body of its error reply.
        private static string readReply(HttpWebRequest request)
        {
            WebResponse response;
            try
            {
                response = request.GetResponse();
            }
            catch (WebException e)
            {
                if (e.Response == null)
                    throw;
                response = e.Response;
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        private static string requestSecurityToken(string user, string password, string appliesTo)
        {
            StringBuilder text = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            using (XmlWriter xml = XmlWriter.Create(text, settings))
            {
                xml.WriteStartElement("s", "Envelope", SOAP);
                xml.WriteAttributeString("xmlns", "wsse", null, WSSE);
                xml.WriteAttributeString("xmlns", "wsu", null, WSU);
                xml.WriteAttributeString("xmlns", "wst", null, WST);
                xml.WriteAttributeString("xmlns", "wsp", null, WSP);
                xml.WriteAttributeString("xmlns", "wsa", null, WSA);
                xml.WriteStartElement("Header", SOAP);
                xml.WriteStartElement("Security", WSSE);
                xml.WriteStartElement("UsernameToken", WSSE);
                xml.WriteAttributeString("Id", WSU, "user");
                xml.WriteElementString("Username", WSSE, user);
                xml.WriteElementString("Password", WSSE, password);
                xml.WriteEndElement();
                xml.WriteEndElement();
                xml.WriteEndElement();
                xml.WriteStartElement("Body", SOAP);
                xml.WriteStartElement("RequestSecurityToken", WST);
                xml.WriteElementString("RequestType", WST, WST + "/Issue");
                xml.WriteStartElement("AppliesTo", WSP);
                xml.WriteStartElement("EndpointReference", WSA);
                xml.WriteElementString("Address", WSA, appliesTo);
                xml.WriteEndElement();
                xml.WriteEndElement();
                xml.WriteEndElement();
                xml.WriteEndElement();
                xml.WriteEndElement();
            }
            return text.ToString();
        }
    }
}
