using System.Collections;
using System.Web.Services;
using System.Web.Services.Protocols;
/**
* This interface declares the responsibility of a container for storing
* generic information.
* Users of objects implementing this interface does not need to worry about the
* mechanism in wich the information is maintained.
*/

namespace Elvotra.commons.util
{
    /// <summary>
    /// Holds parameters in a Hashtable; isSOAPParameterContainer marks the SOAP kind of container.
    /// </summary>
    internal interface ParameterContainer
    {
    
        Hashtable getDictionary();
        bool isSOAPParameterContainer();
        
    }
}
