/*
 * Certificate policy for the ServicePointManager hook: a server certificate is accepted only when
 * the reported problem code is zero.
 */
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Elvotra.business.login
{
    class TrustAllCertificatePolicy : ICertificatePolicy
    {
        #region ICertificatePolicy Members

        public TrustAllCertificatePolicy()
        {
        }

        public bool CheckValidationResult(ServicePoint sp, X509Certificate cert, WebRequest req, int problem)
        {
            // Any nonzero problem code rejects the certificate.
            return problem == 0;
        }

        #endregion

 
    }
}
