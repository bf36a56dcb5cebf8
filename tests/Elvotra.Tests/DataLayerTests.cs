/*
 * Exercises the data layer without any forms. Persons, days, meals and foods are built through
 * ImplementationService, saved with PersonService.store and read back either by name or through
 * parameters from PersonSearchParameterFactory. The static fields reuse the service objects that
 * People holds, so these tests and the form tests work on the same services and code caches. The
 * Database collection keeps the classes that share them from running in parallel. Every test adds
 * a new Guid to its names, so rows left by earlier runs never change what a search by name
 * returns.
 */
using System;
using System.Collections.Generic;
using Elvotra.business.code.service;
using Elvotra.business.constants;
using Elvotra.business.id.model;
using Elvotra.business.person.service;
using Elvotra.business.refFood.model;
using Elvotra.business.reffood.service;
using Elvotra.business.search.person;
using Elvotra.business.service;
using Elvotra.business.util;
using Elvotra.commons.code;
using Elvotra.commons.model;
using Elvotra.commons.search;
using Elvotra.commons.util;
using Elvotra.day.model;
using Elvotra.food.model;
using Elvotra.height.model;
using Elvotra.meal.model;
using Elvotra.reffood.model;
using Elvotra.weight.model;
using Xunit;

namespace Elvotra.Tests
{
	// The data layer as the forms use it, through AbstractServiceFactory.getInstance().
	[Collection("Database")]
	public class DataLayerTests
	{
		/// <summary>
		/// Taken from People, so what is stored here goes through the same service instances the
		/// form tests use.
		/// </summary>
		static ServiceFactory factory = People.factory;
		static PersonService persons = People.persons;
		static ImplementationService implementations = People.implementations;
		static CodeService codes = factory.getCodeService();
		static PersonSearchParameterFactory search = People.search;

		/// <summary>
		/// Looks a code up by table and code string; CodeCachesHoldTheCodeTables expects the very
		/// instance held in the cache.
		/// </summary>
		static Code code(string type, string value) { return People.code(type, value); }
		static Person newPerson(string name) { return People.newPerson(name); }
		static Person retrieve(string name) { return People.retrieve(name); }

		/// <summary>
		/// Adds a food to aMeal with 100 calories and 100 weight per serving, so its calories come
		/// to 100 times servings. The parent is set before the food joins the meal's Foods list.
		/// </summary>
		static Food logged(Meal aMeal, string foodNumber, double servings)
		{
			Food aFood = implementations.createFood();
			aFood.setParent(aMeal);
			aFood.foodnumber = foodNumber;
			aFood.food_desc = "food " + foodNumber;
			aFood.unit_desc = "serving";
			aFood.singleservingcalories = 100;
			aFood.singleservingweight = 100;
			aFood.totalservingscount = servings;
			aFood.category = "0100";
			aMeal.Foods.add(aFood);
			return aFood;
		}

		[Fact]
		public void PersonIsStoredWithWeightHeightGoalAndUserIdAndReadBackAsActive()
		{
			// The Guid makes the name unique, so retrieve(name) finds only this person.
			string name = "Ada " + Guid.NewGuid();
			Person aPerson = People.onlyActive(name, 1800);
			UserID anId = implementations.createUserID();
			// An active UserID, which getActiveID is then expected to return together with its
			// ID-type code.
			anId.email = "ada@example.com"; anId.password = "secret"; anId.setIDType(code(CodeConstants.IDTYPE, "Live")); anId.setActive(true);
			anId.setParent(aPerson);
			aPerson.UserIDs.add(anId);

			persons.store(aPerson);

			// Read back by name, so the asserts check what was stored rather than the object still
			// in memory.
			Person stored = retrieve(name);
			Assert.True(stored.isActive());
			// Gender, birth date, weight and height are the values this test expects
			// People.onlyActive to give; the goal is the 1800 passed to it.
			Assert.Equal("F", stored.getGender().CodeString);
			Assert.Equal(new DateTime(1980, 5, 17), stored.getDOB());
			Assert.Equal(150, stored.getActiveWeight().getWeight());
			Assert.Equal(65, stored.getActiveHeight().getHeight());
			Assert.Equal(1800, stored.getActiveGoal().getCalories());
			Assert.Equal("ada@example.com", stored.getActiveID().email);
			Assert.Equal("Live", stored.getActiveID().getIDType().CodeString);
			// The search for active persons must include this one, compared by persistent id.
			Assert.Contains(persons.retrievePersons(search.isActiveSearchParameter(true)), p => p.getId().equals(aPerson.getId()));
		}

		[Fact]
		public void DayWithFoodsInAMealIsReadBackWithItsTotals()
		{
			Person aPerson = newPerson("Bo " + Guid.NewGuid());
			Day aDay = implementations.createDay();
			aDay.setParent(aPerson);
			aDay.Date = DateTime.Today;
			aPerson.Days.add(aDay);
			// getMeal returns the day's meal for the breakfast meal-type code; the day is expected
			// to hold four meals even when only this one has foods.
			Meal breakfast = aDay.getMeal(code(CodeConstants.MEALTYPE, "B"));
			logged(breakfast, "01123", 2);
			persons.store(aPerson);

			// The new person has only this one day.
			Day stored = (Day)retrieve(aPerson.Name).Days.getUnmodifableList()[0];
			Assert.Equal(DateTime.Today, stored.Date);
			Assert.Equal(4, stored.Meals.size());
			Assert.Equal(1, stored.Breakfast.Foods.size());
			Assert.Equal(0, stored.Lunch.Foods.size());
			// 100 calories per serving × 2 servings = 200.
			Assert.Equal(200, stored.TotalCalories, 3);
			Assert.Equal(12.6, stored.TotalProtein, 3);
			Assert.Equal(372, stored.TotalCholesterol, 3);
		}

		[Fact]
		public void ReferenceFoodsAreFoundByGroupAndName()
		{
			FoodService foods = factory.getFoodService();
			// A search by food group alone is expected to find three reference foods, all carrying
			// that group as category.
			List<RefFood> fruit = foods.retrieveFoods(search.foodGroupSearchParameter(code(CodeConstants.FOODGROUP, "0900")));
			Assert.Equal(3, fruit.Count);
			Assert.All(fruit, f => Assert.Equal("0900", f.category));

			List<SearchParameter> both = new List<SearchParameter>();
			both.Add(search.foodGroupSearchParameter(code(CodeConstants.FOODGROUP, "0900")));
			// The name parameter takes a pattern with % wildcards; allSearchParameter requires
			// both parameters to match, which leaves a single food.
			both.Add(search.nameSearchParameter("%BANANA%"));
			RefFood banana = Assert.Single(foods.retrieveFoods(search.allSearchParameter(both)));
			Assert.Equal("Banana, raw", banana.description);
			// 118 × 89 / 100 = 105.02, the expected calories of one serving of this food.
			Assert.Equal(118 * 89 / 100.0, banana.totalservingcalories, 3);
			Assert.Equal(10, banana.Nutrients.size());
		}

		[Fact]
		public void FavouritesOfAPersonAndMealTypeComeMostEatenFirst()
		{
			Person aPerson = newPerson("Cy " + Guid.NewGuid());
			// Three days back from today: 09003 at lunch on all three (count 3), 18064 at lunch
			// only on the two earlier days (count 2), and 05064 at dinner every day, which the
			// lunch filter must leave out.
			for (int i = 0; i < 3; i++)
			{
				Day aDay = implementations.createDay();
				aDay.setParent(aPerson);
				aDay.Date = DateTime.Today.AddDays(-i);
				aPerson.Days.add(aDay);
				logged(aDay.getMeal(code(CodeConstants.MEALTYPE, "L")), "09003", 1);
				if (i > 0)
					logged(aDay.getMeal(code(CodeConstants.MEALTYPE, "L")), "18064", 1);
				logged(aDay.getMeal(code(CodeConstants.MEALTYPE, "D")), "05064", 1);
			}
			persons.store(aPerson);

			List<SearchParameter> all = new List<SearchParameter>();
			// The first part of the person's persistent id, cast to Guid, keys the search to this
			// person.
			all.Add(search.idSearchParameter((Guid)aPerson.getId().getFirstId()));
			all.Add(search.mealTypeSearchParameter(code(CodeConstants.MEALTYPE, "L")));
			// The favourites come as a DataIterator that is read to the end and then released.
			DataIterator favourites = factory.getFoodService().retrieveFavoriteFoodsIterator(search.allSearchParameter(all));
			List<RefFood> found = new List<RefFood>();
			while (favourites.hasNext())
				found.Add((RefFood)favourites.next());
			favourites.release();

			// Ordered by how often each food was eaten, most first: 09003 (3) before 18064 (2).
			Assert.Equal(new[] { "09003", "18064" }, found.ConvertAll(f => f.foodnumber).ToArray());
			Assert.Equal(new[] { 3, 2 }, found.ConvertAll(f => ((FavoriteFoodImpl)f).counter).ToArray());
		}

		[Fact]
		public void OwnFoodIsStoredWithItsNutrientsAndFoundAgain()
		{
			FoodService foods = factory.getFoodService();
			RefFood aFood = implementations.createRefFood();
			string number = Guid.NewGuid().ToString();
			// The food gets its own persistent id, plus a unique number and description so the
			// name search below finds only it.
			aFood.setId(new PersistentIdImpl(Guid.NewGuid()));
			aFood.foodnumber = number;
			aFood.description = "Grandma's soup " + number;
			aFood.category = "3600";
			aFood.gramweight = 100;
			aFood.amount = 1;
			aFood.amountDescription = "Each";
			aFood.calories = 240;
			// Type 0 gets 240, the same as calories; every other nutrient gets its own type number
			// as amount, so each stored amount can be checked against its type.
			foreach (Nutrient aNutrient in aFood.AllNutrients)
				aNutrient.amount = aNutrient.nutrientType == 0 ? 240 : aNutrient.nutrientType;
			foods.storeRefFood(aFood);

			List<SearchParameter> all = new List<SearchParameter>();
			all.Add(search.foodGroupSearchParameter(code(CodeConstants.FOODGROUP, "3600")));
			all.Add(search.nameSearchParameter("%soup " + number + "%"));
			RefFood stored = Assert.Single(foods.retrieveFoods(search.allSearchParameter(all)));
			Assert.Equal(240, stored.calories);
			// All ten nutrients come back with the food.
			Assert.Equal(10, stored.Nutrients.size());
			foreach (Nutrient aNutrient in stored.Nutrients)
				Assert.Equal(aNutrient.nutrientType == 0 ? 240 : aNutrient.nutrientType, aNutrient.amount);
		}

		[Fact]
		public void StoringTwiceInsertsOnceAndRollBackRestoresTheStoredValues()
		{
			string name = "Di " + Guid.NewGuid();
			Person aPerson = newPerson(name);
			// The first store makes the person no longer new, so the second store of the same
			// object must update it rather than insert it again.
			persons.store(aPerson);
			Assert.False(aPerson.isNew());
			aPerson.setActive(false);
			persons.store(aPerson);
			// Still only one person under that name after two stores, and the inactive flag from
			// the second store was kept.
			Assert.Single(persons.retrievePersons(search.nameSearchParameter(name)));
			Assert.False(retrieve(name).isActive());

			// A fresh copy from storage; rollBack must return its name and gender to the values
			// read and clear all dirty flags.
			Person stored = retrieve(name);
			stored.Name = "Changed";
			stored.setGender(code(CodeConstants.GENDER, "M"));
			Assert.True(stored.isDirtySelf());
			stored.rollBack();
			Assert.Equal(name, stored.Name);
			Assert.Equal("F", stored.getGender().CodeString);
			Assert.False(stored.isDirtyAny());
		}

		[Fact]
		public void CodeCachesHoldTheCodeTables()
		{
			Assert.Equal("Female", code(CodeConstants.GENDER, "F").Description);
			// The gender code table holds two entries.
			Assert.Equal(2, codes.getCache(CodeConstants.GENDER).elements().Count);
			// A SortedSet makes the check independent of the order the cache lists its elements.
			Assert.Equal(new[] { "B", "D", "L", "S" }, new SortedSet<string>(codes.getCache(CodeConstants.MEALTYPE).elements().ConvertAll(c => ((Code)c).CodeString)));
			Assert.NotNull(code(CodeConstants.IDTYPE, "Live"));
			Assert.Equal("My Foods", code(CodeConstants.FOODGROUP, "3600").Description);
			// code() and the cache's get return the same object, not an equal copy.
			Assert.Same(code(CodeConstants.GENDER, "M"), factory.getCodeService().getCache(CodeConstants.GENDER).get("M"));
		}
	}
}
