/*
 * Base for search parameters: it keeps one untyped value, always queryable and not a collection
 * unless overridden. accept is left abstract so each subclass picks its visitor overload.
 */
using System;
using Elvotra.business.filter;
using Elvotra.business.person.db;
using Elvotra.commons.search;

namespace Elvotra.business.search.person
{
	public abstract class SearchParameterImpl : SearchParameter, FilterVisitable
	{

		private object searchValue;

		public SearchParameterImpl(object searchValue)
		{
			this.searchValue = searchValue;
		}

		public object getSearchValue()
		{
			return searchValue;
		}

		/// <summary>
		/// A null value gives null, not an empty string.
		/// </summary>
		public string toString()
		{
			String myString = null;
			if (searchValue != null)
			{
				myString = searchValue.ToString();
			}
			return myString;
		}

		public bool isQueryable()
		{
			return true;
		}

		public virtual bool isCollection()
		{
			return false;
		}

		public abstract object accept(FilterVisitor v);
	}
}
