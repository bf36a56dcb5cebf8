using System;
using System.IO;
using Elvotra.business.code.service;
using Elvotra.business.constants;
using Elvotra.business.person.service;
using Elvotra.business.search.person;
using Elvotra.business.service;
using Elvotra.business.util;
using Elvotra.commons.code;
using Elvotra.height.model;
using Elvotra.weight.model;
using Xunit;

namespace Elvotra.Tests
{
	// Every test that touches Elvotra's data runs in this collection, one at a time, on one fresh
	// copy of the built NutriCIS.sdf: the program's connection pool reads the database's location
	// once per process.
	[CollectionDefinition("Database")]
	public class Database : ICollectionFixture<Database>
	{
		public static readonly string path = Path.Combine(Path.GetTempPath(), "elvotra-" + Guid.NewGuid().ToString("N") + ".sdf");

		public Database()
		{
			File.Copy(Path.Combine(Path.GetDirectoryName(typeof(Database).Assembly.Location), "NutriCIS.sdf"), path);
			Utilities.setDatabase(path);
		}
	}

	// People and codes as the screens make them.
	static class People
	{
		public static ServiceFactory factory = AbstractServiceFactory.getInstance();
		public static PersonService persons = factory.getPersonService();
		public static ImplementationService implementations = factory.getImplementationService();
		public static PersonSearchParameterFactory search = PersonSearchParameterFactory.getInstance();

		// The main screen as Program.Main opens it, once its start-up is done.
		public static GoalOverviewForm mainScreen()
		{
			GoalOverviewForm form = new GoalOverviewForm();
			form.Show();
			Assert.True(Ui.pumpUntil(() => !Ui.get<Bornander.UI.ProgressBar.ProgressBar>(form, "progressBar10").Visible), "the start-up did not finish");
			return form;
		}

		public static Code code(string type, string value)
		{
			return (Code)factory.getCodeService().getCache(type).get(value);
		}

		public static Person newPerson(string name)
		{
			Person aPerson = implementations.createPerson();
			aPerson.Name = name;
			aPerson.setGender(code(CodeConstants.GENDER, "F"));
			aPerson.setDOB(new DateTime(1980, 5, 17));
			aPerson.setActive(true);
			return aPerson;
		}

		// The person the screens work on, as Mediator holds it.
		public static Person active()
		{
			return (Person)typeof(Utilities).Assembly.GetType("Elvotra.business.util.Mediator").GetMethod("getActivePerson").Invoke(null, null);
		}

		public static Person retrieve(string name)
		{
			return persons.retrievePerson(search.nameSearchParameter(name));
		}

		// A stored person, the only active one, with a weight, a height and a goal, as the first
		// run leaves one.
		public static Person onlyActive(string name, int calories)
		{
			foreach (Person other in persons.retrievePersons(search.isActiveSearchParameter(true)))
			{
				other.setActive(false);
				persons.store(other);
			}
			Person aPerson = newPerson(name);
			Weight aWeight = implementations.createWeight();
			aWeight.setWeight(150); aWeight.setUnits("lbs"); aWeight.setWeightDate(DateTime.Now); aWeight.setActive(true);
			aWeight.setParent(aPerson);
			aPerson.Weights.add(aWeight);
			Height aHeight = implementations.createHeight();
			aHeight.setHeight(65); aHeight.setUnits("inches"); aHeight.setHeightDate(DateTime.Now); aHeight.setActive(true);
			aHeight.setParent(aPerson);
			aPerson.Heights.add(aHeight);
			Goal aGoal = implementations.createGoal();
			aGoal.setCalories(calories); aGoal.setTargetWeight(140); aGoal.setUnits("lbs"); aGoal.setStartDate(DateTime.Now); aGoal.setActive(true);
			aGoal.setParent(aPerson);
			aPerson.Goals.add(aGoal);
			persons.store(aPerson);
			return retrieve(name);
		}
	}
}
