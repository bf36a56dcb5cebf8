/*
 * Drives Setting from the main screen's Goals button. settings<TForm> queues a click on one of
 * Setting's buttons followed by Setting's exit, then the answer for the screen that button opens,
 * and only then clicks Goals. Each test afterwards reads the person back through People and checks
 * what the screen stored: a new goal, a sign-in ID, the weight, or the profile after edits that
 * were backed out.
 */
using System;
using System.Windows.Forms;
using Elvotra.controls.slider;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Elvotra.Tests
{
	// Settings under a display: Goals on the main screen opens Setting, and its buttons open the goal,
	// the Live ID details and the profile.
	[Collection("Database")]
	public class SettingsTests
	{
		// Opens one screen of Setting from the main screen; the answer runs on that screen.
		static void settings<TForm>(GoalOverviewForm form, string button, Action<TForm> answerIt) where TForm : Form
		{
			// Both answers are queued before the click on pbGoals_Click that opens Setting.
			Ui.answer<Setting>(setting =>
			{
				Ui.click(setting, button);
				Ui.click(setting, "pbExit_Click_1");
			});
			Ui.answer<TForm>(answerIt);
			Ui.click(form, "pbGoals_Click");
		}

		[Fact]
		public void NewGoalIsStoredActiveAndEndsThePreviousOne()
		{
			string name = "Gil " + Guid.NewGuid();
			People.onlyActive(name, 1500);
			string dailyCalories = null;
			Timer messages = Ui.answerMessages("OK");
			using (GoalOverviewForm form = People.mainScreen())
			{
				settings<AddUpdateGoal>(form, "pbDelete_Click_1", goal =>
				{
					// The daily calories are read from calGoal rather than computed, so the test
					// does not depend on how the slider value maps to calories.
					Ui.get<STrackBar>(goal, "sTrackBar1").Value = 20;
					dailyCalories = Ui.get<Control>(goal, "calGoal").Text;
					Ui.click(goal, "pbAddgoal_Click");
					Ui.click(goal, "pbExit_Click");
				});
				messages.Stop();
				// Nothing has been eaten, so the remaining calories equal the new goal.
				Assert.Equal(dailyCalories + " KCal remaining", Ui.get<Control>(form, "lblRemaining").Text);
			}

			Person stored = People.retrieve(name);
			Assert.Equal(Convert.ToInt32(dailyCalories), stored.getActiveGoal().getCalories());
			Assert.Equal(2, stored.Goals.size());
			// The earlier goal of 1500 must be inactive and end today.
			foreach (Goal aGoal in stored.Goals)
				if (aGoal.getCalories() == 1500)
				{
					Assert.False(aGoal.isActive());
					Assert.Equal(DateTime.Today, aGoal.getEndDate().Date);
				}
		}

		[Fact]
		public void LiveIdIsStoredAndAMalformedOneRefused()
		{
			string name = "Kim " + Guid.NewGuid();
			People.onlyActive(name, 1500);
			Ui.messages.Clear();
			Timer messages = Ui.answerMessages("OK");
			using (GoalOverviewForm form = People.mainScreen())
				settings<DetailSettings>(form, "pbUpdateQuantity_Click_1", details =>
				{
					// Exit with a malformed address is refused with a message and the form stays
					// open; exit with a valid address then stores it.
					Ui.get<Control>(details, "liveid").Text = "not an address";
					Ui.get<Control>(details, "password").Text = "secret";
					Ui.click(details, "pbExit_Click_1");
					Ui.get<Control>(details, "liveid").Text = "kim@example.com";
					Ui.click(details, "pbExit_Click_1");
				});
			messages.Stop();

			Assert.Equal(new[] { "Please enter a valid email address or leave blank.  ID is needed to sync with HealthVault." }, Ui.messages.ToArray());
			Person stored = People.retrieve(name);
			// The refused attempt adds no UserID: there is exactly one.
			Assert.Equal(1, stored.UserIDs.size());
			Assert.Equal("kim@example.com", stored.getActiveID().email);
			Assert.Equal("Live", stored.getActiveID().getIDType().CodeString);
		}

		[Fact]
		public void ProfileKeepsAWeightAboveTheSlidersFirstRange()
		{
			string name = "Big " + Guid.NewGuid();
			Person aPerson = People.onlyActive(name, 2500);
			// Stored before the screen opens, so the profile must show a weight above the slider's
			// first range.
			aPerson.getActiveWeight().setWeight(310);
			People.persons.store(aPerson);
			int shown = 0;
			Timer messages = Ui.answerMessages("OK");
			using (GoalOverviewForm form = People.mainScreen())
				settings<Profile>(form, "pbBreakfast_Click", profile =>
				{
					shown = Ui.get<STrackBar>(profile, "weightTrackbar").Value;
					Ui.click(profile, "pbValidate_Click_1");
					Ui.click(profile, "pbExit_Click");
				});
			messages.Stop();

			// The slider showed 310, and validating kept 310.
			Assert.Equal(310, shown);
			Assert.Equal(310, People.retrieve(name).getActiveWeight().getWeight());
		}

		[Fact]
		public void ProfileChangeIsStoredAndBackRestoresTheStoredValues()
		{
			string name = "Pat " + Guid.NewGuid();
			People.onlyActive(name, 1500);
			string renamed = "Patricia " + Guid.NewGuid();
			Timer messages = Ui.answerMessages("OK");
			using (GoalOverviewForm form = People.mainScreen())
				settings<Profile>(form, "pbBreakfast_Click", profile =>
				{
					Ui.get<Control>(profile, "nameBox").Text = renamed;
					Ui.get<STrackBar>(profile, "weightTrackbar").Value = 162;
					// Validate stores the new name and weight; the name and birth date changed
					// after it are discarded when exit goes back.
					Ui.click(profile, "pbValidate_Click_1");
					Ui.get<Control>(profile, "nameBox").Text = "Not kept";
					Ui.get<DateTimePicker>(profile, "dobBox").Value = new DateTime(1999, 1, 1);
					Ui.click(profile, "pbExit_Click");
				});
			messages.Stop();

			// The active person keeps the stored name and its original birth date.
			Assert.Equal(renamed, People.active().Name);
			Assert.Equal(new DateTime(1980, 5, 17), People.active().getDOB());
			Person stored = People.retrieve(renamed);
			Assert.Equal(162, stored.getActiveWeight().getWeight());
			// Two weights: the original one and the 162 stored by validate.
			Assert.Equal(2, stored.Weights.size());
			Assert.Equal(new DateTime(1980, 5, 17), stored.getDOB());
		}
	}
}
