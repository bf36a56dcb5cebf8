using System;

namespace Elvotra.commons.search
{
    /** This interface declares the responsibility of objects that represent a
   * search parameter. A search parameter is a generic concept that is used
   * to control various aspects of a search.
   * The value of the parameter can be interpreted as explained below.
   * The behaviour is controlled by the subclass of the implementing class.
   *  Boolean search paramter:    true or false.
   * -----------------------------------------------------------
   *  Comparable search parameter: returned as is or with explanation within parenthesis
   * if the search property is not queryable in which case the value will be
   * a default value.
   * -----------------------------------------------------------
   * Collection search parameter: The value returned will be the next valid
   * value in the parameters collection .
   */
    public interface SearchParameter
    {

        /** Return the value of the parameter. This is the value
       * as it is actually being used.
       * It can be used to select a set of (database) records.
       * The returned value will depend on the settings (@see) done
       * to the parameter.
       * @return an object.
       */
        Object getSearchValue();

        /** Returns true if the value of this search parameter can be used to retrieve
       * a set of persistable objects according to a query.
       * Boolean and collection parameter can always perform such a search.
       * A comparable parameter may have been set to return default value due to problems
       * with the value provided. Therefore the answer depends on the concrete
       * parameter. By default false is returned, the method must be
       * reimplemented by subclasses if true can be returned.
       * @return true if the value of this parameter can be used to perform a search
       * according ot a query.
       */
        bool isQueryable();

        /// <summary>
        /// True for a collection parameter. For such a parameter, getSearchValue returns the next
        /// valid value from the collection, so two calls can return different values. Read the
        /// value once per use and keep it instead of calling again. A collection parameter can
        /// always be queried.
        /// </summary>
        bool isCollection();
    }
}
