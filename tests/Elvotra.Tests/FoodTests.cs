/*
 * Drives the food forms under a display through the Ui helpers. Each Ui.answer queues what to do
 * on a form of the given type when it opens. The final Ui.click on the main screen starts a chain
 * in which each form opens the next from inside one of its clicks, so every answer must be queued
 * before that click. Once the forms have closed, the tests read the person back through People and
 * check what was logged in the day's meal or stored as an own food under group "3600". The Timer
 * returned by Ui.answerMessages is stopped once the screen is done.
 */
using System;
using System.Windows.Forms;
using Elvotra.business.constants;
using Elvotra.business.refFood.model;
using Elvotra.commons.model;
using Elvotra.food.model;
using Elvotra.listbox;
using Elvotra.meal.model;
using Xunit;
using Day = Elvotra.day.model.Day;
using Timer = System.Windows.Forms.Timer;

namespace Elvotra.Tests
{
	// Logging a catalogue food and creating an own food under a display, from the main screen's
	// gauge through AddFood, the pick list, the search and AddNewFood, as the program joins them.
	[Collection("Database")]
	public class FoodTests
	{
		/// <summary>
		/// The rows of the form's list control, found by the field name "smoothListBox".
		/// </summary>
		static Control.ControlCollection rows(Form form)
		{
			return Ui.get<SmoothListbox>(form, "smoothListBox").Items;
		}

		/// <summary>
		/// Returns the first row of type T that wanted accepts, in list order.
		/// </summary>
		static Control row<T>(Form form, Func<T, bool> wanted) where T : Control
		{
			foreach (Control item in rows(form))
				if (item is T && wanted((T)item))
					return item;
			throw new InvalidOperationException("no such row");
		}

		// AddNewFood fills its nutrient rows a second after it opens.
		static void loaded(AddNewFood add)
		{
			// The assert makes a fill that never finishes fail the test, instead of letting it
			// type into rows that are not there yet.
			Assert.True(Ui.pumpUntil(() => rows(add).Count == 10 && !Ui.get<Control>(add, "progressBar10").Visible, 10));
		}

		/// <summary>
		/// Reads the person back and returns the first food in today's meal of the given type. It
		/// returns null when there is no day for today or the meal is empty.
		/// </summary>
		static Food logged(Person aPerson, string mealType)
		{
			Person stored = People.retrieve(aPerson.Name);
			foreach (Day aDay in stored.Days)
				if (aDay.Date.Date == DateTime.Today)
					foreach (Food aFood in aDay.getMeal(People.code(CodeConstants.MEALTYPE, mealType)).Foods)
						return aFood;
			return null;
		}

		[Fact]
		public void ReferenceFoodIsSearchedPickedAndLoggedInTheMeal()
		{
			// The goal of 1500 is what the remaining-calories labels below count down from.
			Person aPerson = People.onlyActive("Lu " + Guid.NewGuid(), 1500);
			string shownCalories = null;
			int found = 0;
			Timer messages = Ui.answerMessages("OK");
			using (GoalOverviewForm form = People.mainScreen())
			{
				string header = null;
				Ui.answer<AddFood>(addFood =>
				{
					// apbLunch_Click returns only after the pick list, the search and AddNewFood
					// answered below have closed, so the header read next already counts the
					// logged food.
					Ui.click(addFood, "apbLunch_Click");
					header = Ui.get<Control>(Ui.get<Control>(addFood, "progressPanel1"), "lblRemaining").Text;
					Ui.click(addFood, "pbBack_Click");
				});
				Ui.answer<FoodPickListForm>(pick =>
				{
					// Double-clicks the food-group row whose aFoodGroup field holds code "0900".
					Ui.click(row<FoodGroupListItem>(pick, g => Ui.get<Elvotra.commons.code.Code>(g, "aFoodGroup").CodeString == "0900"), "FoodGroupListItem_DoubleClick");
					Ui.click(pick, "alphaImageButton1_Click");
				});
				Ui.answer<SearchFood>(search =>
				{
					Ui.get<Control>(search, "food").Text = "banana";
					Ui.click(search, "alphaImageButton1_Click");
					found = rows(search).Count;
					// A click on the single result opens AddNewFood, answered next.
					Ui.click(rows(search)[0], "RefFoodListItem_Click");
					Ui.click(search, "pbExit_Click_1");
				});
				Ui.answer<AddNewFood>(add =>
				{
					loaded(add);
					// One whole serving plus five tenths gives 1.5 servings.
					Ui.get<NumericUpDown>(add, "majorNumber").Value = 1;
					Ui.get<NumericUpDown>(add, "minorNumber").Value = 5;
					shownCalories = ((NutritionListItem)rows(add)[0]).nutrient.Text;
					Ui.click(add, "pbAddFood_Click_1");
				});
				Ui.click(form, "pbAddFood_Click");
				messages.Stop();

				Assert.Equal(1, found);
				// One medium banana is 118 g at 89 kcal per 100 g: 105.02 kcal, 157.53 for 1.5.
				Assert.Equal("157.53", shownCalories);
				Food aFood = logged(aPerson, "L");
				Assert.Equal("09040", aFood.foodnumber);
				Assert.Equal(1.5, aFood.totalservingscount);
				Assert.Equal(157.53, aFood.totalservingcalories, 2);
				// 1500 − 157.53 = 1342.47; AddFood's header shows the decimals, while the main
				// screen's label shows only the whole number.
				Assert.Equal("1342.47 KCal remaining", header);
				Assert.Equal("1342 KCal remaining", Ui.get<Control>(form, "lblRemaining").Text);
			}
		}
		// Creates an own food on AddNewFood opened from the pick list's "add new food", answers
		// ConsumeForm, and says what was found under the own-foods group by that name.
		static void createFood(string name, string calories, bool eatIt, bool refused = false, int servings = 1)
		{
			// Always logs at dinner: Dinner on AddFood, then into the pick list, where "add new
			// food" opens an empty AddNewFood.
			Ui.answer<AddFood>(addFood =>
			{
				Ui.click(addFood, "apbDinner_Click");
				Ui.click(addFood, "pbBack_Click");
			});
			Ui.answer<FoodPickListForm>(pick =>
			{
				Ui.click(pick, "addNewFood_Click");
				Ui.click(pick, "alphaImageButton1_Click");
			});
			Ui.answer<AddNewFood>(add =>
			{
				loaded(add);
				Ui.get<Control>(add, "textBox1").Text = name;
				Ui.get<NumericUpDown>(add, "majorNumber").Value = servings;
				((NutritionListItem)rows(add)[0]).nutrient.Text = calories;
				foreach (NutritionListItem aRow in rows(add))
					if (aRow.getNutrient().nutrientType == 9)
						aRow.nutrient.Text = "12.5";
				Ui.click(add, "pbAddFood_Click_1");
				// A refused add leaves AddNewFood open, so the test closes it with exit.
				if (refused)
					Ui.click(add, "pbExit_Click");
			});
			// Yes on ConsumeForm logs the new food in the meal; No only stores it as an own food.
			Ui.answer<Elvotra.forms.ConsumeForm>(consume => Ui.click(consume, eatIt ? "pbYes_Click" : "pbNo_Click"));
		}

		/// <summary>
		/// The name is used as the pattern exactly as given, so without % it matches only that
		/// exact name.
		/// </summary>
		static System.Collections.Generic.List<Elvotra.reffood.model.RefFood> ownFoods(string name)
		{
			System.Collections.Generic.List<Elvotra.commons.search.SearchParameter> all = new System.Collections.Generic.List<Elvotra.commons.search.SearchParameter>();
			all.Add(People.search.foodGroupSearchParameter(People.code(CodeConstants.FOODGROUP, "3600")));
			all.Add(People.search.nameSearchParameter(name));
			return People.factory.getFoodService().retrieveFoods(People.search.allSearchParameter(all));
		}

		[Fact]
		public void NewFoodIsStoredAsAnOwnFoodAndLoggedOnlyWhenEaten()
		{
			Person aPerson = People.onlyActive("Di " + Guid.NewGuid(), 1500);
			string soup = "Soup " + Guid.NewGuid().ToString("N");
			string stew = "Stew " + Guid.NewGuid().ToString("N");
			Timer messages = Ui.answerMessages("OK");
			using (GoalOverviewForm form = People.mainScreen())
			{
				// The soup is not eaten, so it is stored but the dinner meal stays empty.
				createFood(soup, "250", false);
				Ui.click(form, "pbAddFood_Click");
				Assert.Null(logged(aPerson, "D"));

				createFood(stew, "320", true);
				Ui.click(form, "pbAddFood_Click");
				messages.Stop();
				// 1500 − 320 = 1180; the uneaten soup counts for nothing.
				Assert.Equal("1180 KCal remaining", Ui.get<Control>(form, "lblRemaining").Text);
			}

			Elvotra.reffood.model.RefFood stored = Assert.Single(ownFoods(soup));
			Assert.Equal(250, stored.calories);
			Assert.Equal("Each", stored.amountDescription);
			foreach (Nutrient aNutrient in stored.Nutrients)
				Assert.Equal(aNutrient.nutrientType == 9 ? 12.5 : 250, aNutrient.amount);
			Food eaten = logged(aPerson, "D");
			Assert.Equal(stew, eaten.food_desc);
			Assert.Equal(320, eaten.totalservingcalories);
			// Skips the five characters of "Stew " and takes eight characters of its Guid; wrapped
			// in %, this finds the food by part of its name.
			Assert.Single(ownFoods("%" + stew.Substring(5, 8) + "%"));
		}

		[Fact]
		public void NewFoodTakesPointDecimalsUnderACommaCultureAndIsLoggedForItsServings()
		{
			Person aPerson = People.onlyActive("Co " + Guid.NewGuid(), 1500);
			string pie = "Pie " + Guid.NewGuid().ToString("N");
			// Under a culture that writes decimals with a comma, a typed "250.5" must still read
			// as 250.5; the old culture is restored in finally so later tests are not affected.
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			Timer messages = Ui.answerMessages("OK");
			try
			{
				using (GoalOverviewForm form = People.mainScreen())
				{
					createFood(pie, "250.5", true, false, 2);
					Ui.click(form, "pbAddFood_Click");
				}
			}
			finally
			{
				messages.Stop();
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}

			Elvotra.reffood.model.RefFood stored = Assert.Single(ownFoods(pie));
			Assert.Equal(250.5, stored.calories);
			foreach (Nutrient aNutrient in stored.Nutrients)
				if (aNutrient.nutrientType == 9)
					Assert.Equal(12.5, aNutrient.amount);
			Food eaten = logged(aPerson, "D");
			Assert.Equal(2, eaten.totalservingscount);
			// 250.5 calories per serving × 2 servings = 501.
			Assert.Equal(501, eaten.totalservingcalories, 3);
		}

		[Fact]
		public void FoodGivenAfterTheFormsFirstSecondFillsItsRows()
		{
			People.onlyActive("La " + Guid.NewGuid(), 1500);
			System.Collections.Generic.List<Elvotra.commons.search.SearchParameter> both = new System.Collections.Generic.List<Elvotra.commons.search.SearchParameter>();
			both.Add(People.search.foodGroupSearchParameter(People.code(CodeConstants.FOODGROUP, "0900")));
			both.Add(People.search.nameSearchParameter("%BANANA%"));
			Elvotra.reffood.model.RefFood banana = People.factory.getFoodService().retrieveFoods(People.search.allSearchParameter(both))[0];
			int count = 0;
			string shown = null;
			using (AddNewFood add = new AddNewFood())
			{
				// Pumps messages for two seconds before the food is given, so it arrives after the
				// form's first second; the rows must still fill.
				Ui.pumpUntil(() => false, 2);
				add.setEdit(true);
				add.setRefFood(banana);
				add.setMeal(People.code(CodeConstants.MEALTYPE, "L"));
				// The answer catches the form when ShowDialog below opens it.
				Ui.answer<AddNewFood>(open =>
				{
					Ui.pumpUntil(() => rows(open).Count == 10 && !Ui.get<Control>(open, "progressBar10").Visible, 10);
					count = rows(open).Count;
					shown = count > 0 ? ((NutritionListItem)rows(open)[0]).nutrient.Text : null;
					Ui.click(open, "pbExit_Click");
				});
				add.ShowDialog();
			}
			Assert.Equal(10, count);
			// One serving: 118 × 89 / 100 = 105.02.
			Assert.Equal("105.02", shown);
		}

		[Fact]
		public void NewFoodWithAnEmptyNameIsRefusedAndNothingIsStored()
		{
			Person aPerson = People.onlyActive("Fi " + Guid.NewGuid(), 1500);
			// Cleared so that only the messages of this test are checked.
			Ui.messages.Clear();
			Timer messages = Ui.answerMessages("OK");
			using (GoalOverviewForm form = People.mainScreen())
			{
				createFood("", "100", true, true);
				Ui.click(form, "pbAddFood_Click");
			}
			messages.Stop();
			Assert.Contains("The form contains invalid values.  Please fix the highlighted items.", Ui.messages);
			// An exact search for the empty name finds nothing, and no food was logged.
			Assert.Empty(ownFoods(""));
			Assert.Null(logged(aPerson, "D"));
		}
		[Fact]
		public void OwnFoodLoggedForSeveralServingsKeepsItsValuesOfOneServing()
		{
			Person aPerson = People.onlyActive("Ow " + Guid.NewGuid(), 1500);
			Elvotra.reffood.model.RefFood aFood = People.implementations.createRefFood();
			string name = "Mine " + Guid.NewGuid().ToString("N");
			aFood.setId(new PersistentIdImpl(Guid.NewGuid()));
			aFood.foodnumber = Guid.NewGuid().ToString(); aFood.description = name; aFood.category = "3600";
			aFood.gramweight = 100; aFood.amount = 1; aFood.amountDescription = "Each"; aFood.calories = 250;
			foreach (Nutrient aNutrient in aFood.AllNutrients)
				aNutrient.amount = aNutrient.nutrientType == 0 ? 250 : aNutrient.nutrientType == 9 ? 10 : 0;
			People.factory.getFoodService().storeRefFood(aFood);

			using (GoalOverviewForm form = People.mainScreen())
			{
				Ui.answer<AddNewFood>(add =>
				{
					loaded(add);
					Ui.get<NumericUpDown>(add, "majorNumber").Value = 2;
					Ui.click(add, "pbAddFood_Click_1");
				});
				// A RefFoodListItem made for dinner is clicked directly, which opens AddNewFood
				// for the stored own food without going through the pick list.
				Ui.click(new RefFoodListItem(ownFoods(name)[0], People.code(CodeConstants.MEALTYPE, "D")), "RefFoodListItem_Click");
			}

			// 2 servings × 250 = 500 logged.
			Assert.Equal(500, logged(aPerson, "D").totalservingcalories);
			Elvotra.reffood.model.RefFood stored = ownFoods(name)[0];
			// 100 × 250 / 100 = 250: the stored food still describes one serving, not the two that
			// were logged.
			Assert.Equal(250, stored.gramweight * stored.calories / 100);
			foreach (Nutrient aNutrient in stored.Nutrients)
				Assert.Equal(aNutrient.nutrientType == 0 ? 250 : 10, aNutrient.amount);
		}
	}
}
