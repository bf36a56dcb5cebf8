/*
 * Supplies the business services through one shared factory instance. create builds that instance
 * on first use and returns the stored one afterwards, and each getter constructs a new service
 * object on every call.
 */
using System;

using Elvotra.business.person.service;
using Elvotra.business.code.service;
using Elvotra.business.reffood.service;
using Elvotra.business.util;


namespace Elvotra.business.service
{
	/// <summary>
	/// Summary description for LocalServiceFactory.
	/// </summary>
	/// 
	public class LocalServiceFactory : ServiceFactory
	{
		/// <summary>
		/// Holds the instance that create hands out. It stays null until create first runs.
		/// </summary>
		private static ServiceFactory factory = null;

		/// <summary>
		/// The constructor is private, so instances come only from create.
		/// </summary>
		private LocalServiceFactory()
		{
		}

		public static ServiceFactory create()
		{
			if (factory == null)
			{
				factory = new LocalServiceFactory();
			}
			return factory;
		}


		#region ServiceFactory Members


		public PersonService getPersonService()
		{
			PersonService aPersonService = null;

			// The catch only rethrows, so an exception from a service constructor reaches the
			// caller unchanged. The other getters follow the same pattern.
			try
			{
				aPersonService = new PersonServiceImpl();

			}
			catch (Exception e)
			{
				throw e;
			}

			return aPersonService;
		}

		public CodeService getCodeService()
		{
			CodeService aCodeService = null;

			try
			{
				aCodeService = new CodeServiceImpl();

			}
			catch (Exception e)
			{
				throw e;
			}
			return aCodeService;


		}

        public ImplementationService getImplementationService()
        {
            ImplementationService aService = null;

            try
            {
                aService = new ImplementationServiceImpl();

            }
            catch (Exception e)
            {
                throw e;
            }

            return aService;
        }

		public FoodService getFoodService()
		{
			FoodService aFoodService = null;

			try
			{
				aFoodService = new FoodServiceImpl();

			}
			catch (Exception e)
			{
				throw e;
			}

			return aFoodService;
		}

		#endregion
	}
}
