/*
 * Stores a day with an egg at breakfast and chicken at dinner, opens Total on the main screen, and
 * through MealReview and ReviewFood changes the egg from 2 to 3 servings. Both answers are queued
 * before the click on pbTotal_Click_1. MealReview opens ReviewFood from inside the egg row's
 * click, so the list read just after that click already shows the change. The test then checks the
 * list before and after, the main screen's remaining calories and the stored servings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Elvotra.business.constants;
using Elvotra.food.model;
using Elvotra.listbox;
using Elvotra.meal.model;
using Xunit;
using Day = Elvotra.day.model.Day;
using Timer = System.Windows.Forms.Timer;

namespace Elvotra.Tests
{
	// The day's review under a display: Total on the main screen, MealReview, a food row,
	// ReviewFood.
	[Collection("Database")]
	public class ReviewTests
	{
		/// <summary>
		/// Adds a food with the given calories per serving and number of servings to the day's meal
		/// of that type; no weight is set.
		/// </summary>
		static void eat(Day aDay, string mealType, string foodNumber, string name, double calories, double servings)
		{
			Meal aMeal = aDay.getMeal(People.code(CodeConstants.MEALTYPE, mealType));
			Food aFood = People.implementations.createFood();
			aFood.setParent(aMeal);
			aFood.foodnumber = foodNumber; aFood.food_desc = name; aFood.unit_desc = "serving"; aFood.category = "0100";
			aFood.singleservingcalories = calories; aFood.totalservingscount = servings;
			aMeal.Foods.add(aFood);
		}

		// The meal headers' labels and the food rows, top to bottom.
		static List<string> shown(MealReview review)
		{
			List<string> lines = new List<string>();
			foreach (Control row in Ui.get<SmoothListbox>(review, "smoothListBox").Items)
				lines.Add(row is ImageListItem ? Ui.get<string>(row, "label") : Ui.get<Food>(row, "aFood").food_desc);
			return lines;
		}

		[Fact]
		public void ReviewShowsTheMealsAndAChangedServingIsStored()
		{
			Person aPerson = People.onlyActive("Rey " + Guid.NewGuid(), 1500);
			Day aDay = People.implementations.createDay();
			aDay.setParent(aPerson);
			aDay.Date = DateTime.Today;
			aPerson.Days.add(aDay);
			// 78 calories × 2 servings = 156 for breakfast.
			eat(aDay, "B", "01123", "Egg", 78, 2);
			eat(aDay, "D", "05064", "Chicken", 284, 1);
			People.persons.store(aPerson);

			GoalOverviewForm form = People.mainScreen();
			List<string> before = null, after = null;
			string servingsShown = null;
			Timer messages = Ui.answerMessages("OK");
			Ui.answer<MealReview>(review =>
			{
				before = shown(review);
				Control eggRow = null;
				foreach (Control row in Ui.get<SmoothListbox>(review, "smoothListBox").Items)
					if (row is FoodListItem && Ui.get<Food>(row, "aFood").food_desc == "Egg")
						eggRow = row;
				// The click opens ReviewFood, answered below, and returns only after it closes.
				Ui.click(eggRow, "FoodListItem_Click");
				after = shown(review);
				Ui.click(review, "pbExit_Click");
			});
			Ui.answer<ReviewFood>(reviewFood =>
			{
				Assert.True(Ui.pumpUntil(() => !Ui.get<Control>(reviewFood, "progressBar10").Visible, 10));
				// Shows the servings as whole part, a point and the tenths, so 2 servings read
				// "2.0".
				servingsShown = Ui.get<NumericUpDown>(reviewFood, "majorNumber").Value + "." + Ui.get<NumericUpDown>(reviewFood, "minorNumber").Value;
				Ui.get<NumericUpDown>(reviewFood, "majorNumber").Value = 3;
				Ui.click(reviewFood, "pbAddFood_Click_1");
			});
			Ui.click(form, "pbTotal_Click_1");
			messages.Stop();

			// Meal headers with their foods beneath: breakfast 156 with Egg, lunch 0, dinner 284
			// with Chicken, snack 0.
			Assert.Equal(new[] { "156 KCals", "Egg", "0 KCals", "284 KCals", "Chicken", "0 KCals" }, before.ToArray());
			Assert.Equal("2.0", servingsShown);
			// 78 × 3 = 234 once the egg has three servings.
			Assert.Equal(new[] { "234 KCals", "Egg", "0 KCals", "284 KCals", "Chicken", "0 KCals" }, after.ToArray());
			// 1500 − 234 − 284 = 982.
			Assert.Equal("982 KCal remaining", Ui.get<Control>(form, "lblRemaining").Text);
			foreach (Day stored in People.retrieve(aPerson.Name).Days)
				Assert.Equal(3, ((Food)stored.Breakfast.Foods.getUnmodifableList()[0]).totalservingscount);
			// Not in a using block; it is disposed only after the asserts have read its label.
			form.Dispose();
		}
	}
}
