using System;
using System.Text;
using Elvotra.commons.model;
using Elvotra.commons.code;
using Elvotra.weight.model;
using Elvotra.day.model;
using Elvotra.commons.database;
using Elvotra.height.model;
using Elvotra.commons.util;
using Elvotra.business.code.service;
using Elvotra.business.constants;
using Elvotra.business.service;
using Elvotra.business.util;

namespace Elvotra.business.person.db
{
	/// <summary>
	/// Builds a Person from one result-set row and attaches loaders for its child collections.
	/// </summary>
	public class PersonSQLCEDataMap : DataMap
	{

		#region Members
		//CodeService instance used to retrieve a Code. 
		//This avoids recursion, since the service knows about the DAO and not vice versa.
		// It belongs here because there has been a Code instance if there is
		// a DataMap.
		private CodeService aCodeService;

		PersonBroker aPersonBroker;

		private ImplementationService anImplementationService;

		#endregion

		#region Constructors and Destructors
        /// <summary>
        /// Creates the data map for the given person broker and code service.
        /// </summary>
        /// <param name="aPersonBroker">PersonBroker used to load the child collections</param>
        /// <param name="aCodeService">CodeService used to look up codes</param>
		public PersonSQLCEDataMap(PersonBroker aPersonBroker, CodeService aCodeService)
		{
			this.aCodeService = aCodeService;
			this.aPersonBroker = aPersonBroker;
			// The implementation service is fetched once, here, and createPerson on it supplies
			// the concrete Person.
			ServiceFactory lFactory = AbstractServiceFactory.getInstance();
			anImplementationService = lFactory.getImplementationService();
		}

		#endregion



		/// <summary>
        /// sql result set 
		/// </summary>
		/// <param name="rs">SqlCeResultSet</param>
		/// <returns>Persistable</returns>
		public Persistable convert(System.Data.SqlServerCe.SqlCeResultSet rs)
		{
			Person aPerson = null;
			try
			{
				// Columns are read in this order: id, name, gender code, date of birth, active
				// flag.
				int index = 0;
				aPerson = convertPerson(rs, index);
				// The person is marked clean after it is built, so the values just read do not
				// count as unsaved changes.
				if (aPerson != null)
					aPerson.makeClean();
			}
			catch (Exception e)
			{
				throw e;
			}
			return aPerson;
		}

		#region implementation

		/// <summary>
		/// Private implementation to reconstitute the Person object.
		/// </summary>
		/// <param name="rs">SqlCeResultSet</param>
		/// <param name="i">index of the columns</param>
		/// <returns>Person</returns>
		private Person convertPerson(System.Data.SqlServerCe.SqlCeResultSet rs, int i)
		{
			Person aPerson;
			Guid aGuid;
			try
			{
				// A row whose first column cannot be read as a Guid yields null instead of a
				// Person.
				aGuid = rs.GetGuid(i++);
			}
			catch (Exception)
			{
				aPerson = null;
				return aPerson;
			}

			string name = TypeConverters.toNotNullString(rs.GetString(i++));
			string gender = TypeConverters.toNotNullString(rs.GetString(i++));
			DateTime dob;
			// A null date of birth becomes default(DateTime), which is 1 Jan 0001. The index still
			// advances, so the active flag is read from the right column.
			if (!rs.IsDBNull(i))
			{
				dob = TypeConverters.toNotNullDate(rs.GetDateTime(i++));
			}
			else
			{
				dob = new DateTime();
				i++;
			}
			bool active = rs.GetBoolean(i++);

            //create a Person
			aPerson = anImplementationService.createPerson();

			aPerson.setId(new PersistentIdImpl(aGuid));
			aPerson.Name = name;
			aPerson.setDOB(dob);
			aPerson.setActive(active);

            //set the gender
			Code genderCode = null;
			// The gender column holds the key into the GENDER code cache.
			genderCode = (Code)aCodeService.getCache(CodeConstants.GENDER).get(gender);
			aPerson.setGender(genderCode);

            //Automatically load all child collections.
			aPerson.Goals.set(aPersonBroker.getGoalBroker().getGoalLoader(aPerson.getId()), aPerson);
            aPerson.Weights.set(aPersonBroker.getWeightBroker().getWeightLoader(aPerson.getId()), aPerson);
            aPerson.Heights.set(aPersonBroker.getHeightBroker().getHeightLoader(aPerson.getId()), aPerson);
			aPerson.Days.set(aPersonBroker.getDayBroker().getDayLoader(aPerson.getId()), aPerson);
            aPerson.UserIDs.set(aPersonBroker.getUserIDBroker().getUserIDLoader(aPerson.getId()), aPerson);

			return aPerson;
		}

		#endregion


		public LazyCodeDataLoader getCodeLoader(Elvotra.commons.code.cache.Cache cache, string type)
		{
			return null;
		}
	}
}
