/*
 * Drives the program's start paths end to end through real forms. Each test prepares the shared
 * database through People, then registers Ui answerers for the message boxes, file dialogs and
 * setup forms that will appear. Only then does it open the main screen and check its labels and
 * controls. Ui.answerMessages returns a Timer that keeps answering until it is stopped, so tests
 * stop it before checking the collected messages. Collection("Database") keeps these tests from
 * running in parallel with other tests that change the active person or the settings file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Elvotra.business.constants;
using Elvotra.business.util;
using Elvotra.controls.slider;
using Day = Elvotra.day.model.Day;
using Elvotra.food.model;
using Elvotra.meal.model;
using Elvotra.setup;
using OpenNETCF.Windows.Forms;
using Xunit;

namespace Elvotra.Tests
{
	// The start, the first run, the main screen and Exit under a display, through GoalOverviewForm
	// as Program.Main opens it.
	[Collection("Database")]
	public class StartTests
	{
		/// <summary>
		/// Reads the Text of the control that Ui.get finds under the given name on the form.
		/// </summary>
		static string text(Form form, string label)
		{
			return Ui.get<Control>(form, label).Text;
		}

		[Fact]
		public void FirstStartAsksForTheDatabaseAndTheNextOpensIt()
		{
			// A Guid in the name keeps this person apart from persons left behind by other tests.
			People.onlyActive("Jo " + Guid.NewGuid(), 1800);
			// With properties.xml gone, the start has no stored database location, so it must ask
			// for one.
			File.Delete(Path.Combine(Utilities.getStartupPath(), "db", "properties.xml"));
			Ui.messages.Clear();
			// The answerers are armed before mainScreen because the message and the file dialog
			// appear while the form is opening, before the using body runs.
			Timer messages = Ui.answerMessages("OK");
			Ui.answerFileDialog(Database.path);
			using (GoalOverviewForm form = People.mainScreen())
			{
				Assert.Contains("Database not found.  Please set location of database", Ui.messages);
				Assert.Equal(Database.path, Utilities.getDatabase());
				Assert.Equal("1800 KCal remaining", text(form, "lblRemaining"));
			}

			// The location is now stored, so the second open must raise no message; the timer
			// still runs, so any stray message would land in Ui.messages and fail Assert.Empty.
			Ui.messages.Clear();
			using (GoalOverviewForm form = People.mainScreen())
				Assert.Equal("1800 KCal remaining", text(form, "lblRemaining"));
			messages.Stop();
			Assert.Empty(Ui.messages);
		}

		[Fact]
		public void FirstRunSetsUpThePersonAndTheGoal()
		{
			// With no active person left, the start has to go through first-run setup.
			foreach (Person p in People.persons.retrievePersons(People.search.isActiveSearchParameter(true)))
			{
				p.setActive(false);
				People.persons.store(p);
			}
			string name = "Eve " + Guid.NewGuid();
			string dailyCalories = null;
			Timer messages = Ui.answerMessages("OK");
			// The handlers follow the order the setup forms appear in: EULA, profile, goal, then
			// detail settings.
			Ui.answer<EulaForm>(eula => Ui.click(eula, "pbAccept_Click"));
			Ui.answer<SetupProfile>(profile =>
			{
				Ui.get<Calendar.RegExTextBox>(profile, "nameBox").Text = name;
				// Birth date 41 years and 100 days ago gives an age of 41.
				Ui.get<DateTimePicker>(profile, "dobBox").Value = DateTime.Today.AddYears(-41).AddDays(-100);
				Ui.get<STrackBar>(profile, "weightTrackbar").Value = 145;
				Ui.get<STrackBar>(profile, "heightTrackbar").Value = 65;
				Ui.click(profile, "pbValidate_Click_1");
			});
			Ui.answer<SetupGoal>(goal =>
			{
				Ui.get<STrackBar>(goal, "sTrackBar2").Value = 140;
				// Reads calGoal before the click so the shown goal can be compared with the stored
				// one.
				dailyCalories = text(goal, "calGoal");
				Ui.click(goal, "pbAddgoal_Click");
			});
			Ui.answer<SetupDetailSettings>(details => Ui.click(details, "pbExit_Click_1"));

			using (GoalOverviewForm form = People.mainScreen())
			{
				messages.Stop();
				Person stored = People.retrieve(name);
				Assert.True(stored.isActive());
				Assert.Equal(145, stored.getActiveWeight().getWeight());
				Assert.Equal(65, stored.getActiveHeight().getHeight());
				// Female, 65.77 kg, 165.1 cm, 41 years: BMR 1397.32, sedentary 1676.79, less
				// 3500 x 5 lbs over 10 weeks of 7 days.
				Assert.Equal("1427", dailyCalories);
				Assert.Equal(1427, stored.getActiveGoal().getCalories());
				Assert.Equal(140, stored.getActiveGoal().getTargetWeight());
				Assert.Equal("1427 KCal remaining", text(form, "lblRemaining"));
			}
		}

		[Fact]
		public void SetupProfileRefusesAnEmptyName()
		{
			Ui.messages.Clear();
			Timer messages = Ui.answerMessages("OK");
			using (SetupProfile profile = new SetupProfile())
			{
				profile.Show();
				Ui.get<Calendar.RegExTextBox>(profile, "nameBox").Text = "";
				Ui.click(profile, "pbValidate_Click_1");
				Ui.pumpUntil(() => Ui.messages.Count > 0, 5);
			}
			messages.Stop();
			Assert.Equal(new[] { "A name requires a minimum of one letter." }, Ui.messages.ToArray());
			// A refused profile must leave no person stored.
			Assert.Null(People.persons.retrievePerson(People.search.nameSearchParameter("Name")));
		}

		[Fact]
		public void MainScreenShowsTheDayAgainstTheGoalAndMovesThroughDaysAndNutrients()
		{
			string name = "Mo " + Guid.NewGuid();
			Person aPerson = People.onlyActive(name, 1500);
			Day aDay = People.implementations.createDay();
			aDay.setParent(aPerson);
			aDay.Date = DateTime.Today;
			aPerson.Days.add(aDay);
			Food aFood = People.implementations.createFood();
			Meal lunch = aDay.getMeal(People.code(CodeConstants.MEALTYPE, "L"));
			aFood.setParent(lunch);
			aFood.foodnumber = "09040"; aFood.food_desc = "Banana, raw"; aFood.unit_desc = "medium"; aFood.category = "0900";
			// 105 kcal per serving times 2 servings gives the 210 on the gauge, and 1500 - 210 =
			// 1290 remaining.
			aFood.singleservingcalories = 105; aFood.totalservingscount = 2;
			lunch.Foods.add(aFood);
			People.persons.store(aPerson);

			using (GoalOverviewForm form = People.mainScreen())
			{
				RoundGauge gauge = Ui.get<RoundGauge>(form, "agauge");
				Assert.Equal(210, gauge.Value);
				Assert.Equal("1290 KCal remaining", text(form, "lblRemaining"));

				// The previous day holds no food, so the gauge reads 0 and the full 1500 remains.
				Ui.click(form, "pbCalLeft_Click");
				Assert.Equal(DateTime.Today.AddDays(-1), Ui.get<DateTimePicker>(form, "dateTimePicker1").Value.Date);
				Assert.Equal(0, gauge.Value);
				Assert.Equal("1500 KCal remaining", text(form, "lblRemaining"));
				Ui.click(form, "pbCalRight_Click");
				Assert.Equal(210, gauge.Value);

				// Right through all ten nutrients and back to calories; left from calories wraps to
				// the last one, protein (2.6 g of it in two bananas, of 46 for this woman).
				string[] shown = new string[11];
				for (int i = 0; i < 11; i++)
				{
					shown[i] = text(form, "activePerson");
					Ui.click(form, "pbGoalRight_Click");
				}
				Assert.Equal("Calories(KCal)", shown[0]);
				// Eleven reads give only ten distinct labels because the eleventh repeats the
				// first.
				Assert.Equal(10, new System.Collections.Generic.HashSet<string>(shown).Count);
				Assert.Equal(shown[0], shown[10]);
				// After eleven clicks the display is on index 1; the first left click goes to 0,
				// and the second wraps to index 9.
				Ui.click(form, "pbGoalLeft_Click");
				Ui.click(form, "pbGoalLeft_Click");
				Assert.Equal(shown[9], text(form, "activePerson"));
				Assert.Equal("43 Protein(g)  remaining", text(form, "lblRemaining"));
			}
		}

		[Fact]
		public void ExitClosesTheProgram()
		{
			People.onlyActive("Ex " + Guid.NewGuid(), 1500);
			// No using block here, because Exit itself must dispose the form and leave no open
			// forms.
			GoalOverviewForm form = People.mainScreen();
			Ui.click(form, "pbExit_Click");
			Ui.pumpUntil(() => form.IsDisposed, 5);
			Assert.True(form.IsDisposed);
			Assert.Empty(Application.OpenForms);
		}
	}
}
