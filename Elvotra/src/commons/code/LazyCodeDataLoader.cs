/*
 * Produces a Code on demand through a single load call.
 */
namespace Elvotra.commons.code
{
   public interface LazyCodeDataLoader
    {
        Code load();
    }
}
