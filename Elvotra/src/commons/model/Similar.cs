/*
 * Declares sameAs, a comparison with any object that is separate from Equals.
 */
namespace Elvotra.commons.model
{
    
    public interface Similar
    {

        bool sameAs( object o);

    }
}
