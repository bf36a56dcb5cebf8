/*
 * Base for filters that turn a tree of search parameters into a SQL WHERE fragment by double
 * dispatch: a parameter's accept calls back the generateClause overload for its own type. Each
 * clause returns SQL text and may add bound values to searchArguments, which one instance shares
 * across a whole parameter tree. Collection parameters are joined with AND. Every other overload
 * throws NotImplementedException unless a subclass overrides it.
 */
using System;
using System.Collections.Generic;
using Elvotra.commons.search;
using Elvotra.commons.broker;
using Elvotra.business.filter;
using Elvotra.business.search.person;


namespace Elvotra.business.person.db
{
    public abstract class BaseDBFilterImpl : Filter, FilterVisitor
    {
        protected static String AND = " AND  ";
        /// <summary>
        /// Values are added in the order their ? placeholders appear in the generated text.
        /// </summary>
        protected LinkedList<Object> searchArguments;

        public BaseDBFilterImpl()
        {
            this.searchArguments = new LinkedList<Object>();
        }



        public SearchClause generateQuery(SearchParameter parameter)
        {

            SearchClause theQuery = new SearchClauseImpl();


            String sqlFragment = "";
            // The visit runs before setArguments, so the list handed over already holds every
            // value the visit added.
            sqlFragment = (String)((FilterVisitable)parameter).accept(this);
            theQuery.setArguments(this.searchArguments);
            theQuery.setFilter(sqlFragment);

            return theQuery;

        }

        public Object generateClause(CollectionsearchParameterImpl aCollectionSearchParameterImpl)
        {

            String sqlClause = "";
            List<SearchParameter> coll = aCollectionSearchParameterImpl.elements();
            IEnumerator<SearchParameter> iter = coll.GetEnumerator();

            Boolean addedOne = false;
            while (iter.MoveNext())
            {
                SearchParameter parameter = iter.Current;
                // AND goes only before the second and later queryable parameters. For queryable A
                // and B the text is A, then AND, then B.
                if (parameter.isQueryable() && addedOne != false)
                {
                    sqlClause += AND;
                    addedOne = true;
                }
                else if (parameter.isQueryable())
                {
                    addedOne = true;
                }

                // This calls the base generateQuery even from a subclass that declares its own,
                // because that method is not virtual. Nested parameters therefore yield only their
                // fragment. The filter text of a non-queryable parameter is appended too.
                SearchClause clause = this.generateQuery(parameter);
                sqlClause += clause.getFilter().ToString();

            }

            return sqlClause;

        }
        
        public virtual Object generateClause(IdSearchParameterImpl impl) {throw new NotImplementedException(); }
        
          public virtual Object generateClause(NameSearchParameterImpl impl) {throw new NotImplementedException(); }
          
          public virtual Object generateClause(ActiveSearchParameterImpl impl) { throw new NotImplementedException(); }

          public virtual Object generateClause(Elvotra.business.search.food.FoodGroupSearchParameterImpl foodGroupSearchParameterImpl) { throw new NotImplementedException(); }

          public virtual Object generateClause(FoodNumberSearchParameterImpl foodNumberSearchParameterImpl) { throw new NotImplementedException(); }

          public virtual Object generateClause(FoodNutrientSearchParameterImpl foodNutrientSearchParameterImpl) { throw new NotImplementedException(); }

          public virtual Object generateClause(WildNameSearchParameterImpl wildNameSearchParameterImpl) { throw new NotImplementedException(); }

          public virtual Object generateClause(Elvotra.business.search.food.MealTypeSearchParameterImpl mealTypeSearchParameterImpl) { throw new NotImplementedException(); }

    }
}
