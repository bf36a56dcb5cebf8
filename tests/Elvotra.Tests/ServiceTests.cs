/*
 * Runs the form's sign-in check and update check against StandInServer. The server is started with
 * an accounts file or an updates folder and records the first line of each request in Requests.
 * The asserts compare those lines with what the forms should and should not send, and Ui.messages
 * with the messages shown. Each test writes its files into a fresh folder under the temp path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using StandInServices;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Elvotra.Tests
{
	// The Live ID check and the update check under a display, against the stand-in services on
	// 127.0.0.1:8089, where this project's App.config points the sign-in setting and the proxy.
	[Collection("Database")]
	public class ServiceTests
	{
		static string folder()
		{
			// A Guid in the folder name keeps runs from seeing each other's files.
			string path = Path.Combine(Path.GetTempPath(), "elvotra-services-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(path);
			return path;
		}

		[Fact]
		public void LiveIdIsValidatedAgainstTheSignInService()
		{
			string accounts = Path.Combine(folder(), "accounts.txt");
			// One account: the address and its password, separated by a space.
			File.WriteAllText(accounts, "kim@example.com s3cret\n");
			StandInServer server = new StandInServer(8089, accounts, null);
			server.Start();
			People.onlyActive("Val " + Guid.NewGuid(), 1500);
			Ui.messages.Clear();
			Timer messages = Ui.answerMessages("OK");
			using (GoalOverviewForm form = People.mainScreen())
			{
				Ui.answer<Setting>(setting =>
				{
					Ui.click(setting, "pbUpdateQuantity_Click_1");
					Ui.click(setting, "pbExit_Click_1");
				});
				Ui.answer<DetailSettings>(details =>
				{
					Control liveid = Ui.get<Control>(details, "liveid"), password = Ui.get<Control>(details, "password");
					liveid.Text = "kim at example"; password.Text = "s3cret";
					Ui.click(details, "pbValidate_Click");
					// The malformed address is refused before any request is sent, so no POST may
					// be counted yet.
					int requestsAfterMalformed = server.Requests.FindAll(r => r.StartsWith("POST")).Count;
					liveid.Text = "kim@example.com";
					Ui.click(details, "pbValidate_Click");
					password.Text = "wrong";
					Ui.click(details, "pbValidate_Click");
					// With the server stopped, the last check must report that it could not
					// connect.
					server.Stop();
					Ui.click(details, "pbValidate_Click");
					Assert.Equal(0, requestsAfterMalformed);
					// Cleared so that exit, which accepts a blank ID, adds no message to the four
					// expected.
					liveid.Text = "";
					Ui.click(details, "pbExit_Click_1");
				});
				Ui.click(form, "pbGoals_Click");
			}
			messages.Stop();
			Assert.Equal(new[] { "Please enter a valid email address.", "Valid ID & Password", "The e-mail address or password is incorrect.", "Could not connect" }, Ui.messages.ToArray());
			// Only the well-formed address and the wrong password reach the server.
			Assert.Equal(new[] { "POST /wstlogin.srf", "POST /wstlogin.srf" }, server.Requests.FindAll(r => r.StartsWith("POST")).ToArray());
		}

		[Fact]
		public void UpdateCheckAsksForTheManifestOnlyOfANewerVersion()
		{
			string updates = folder();
			// The active version the server offers first, which is not to be taken as newer.
			File.WriteAllText(Path.Combine(updates, "activefile.txt"), "1.3.20");
			StandInServer server = new StandInServer(8089, null, updates);
			server.Start();
			try
			{
				People.onlyActive("Upd " + Guid.NewGuid(), 1500);
				Ui.messages.Clear();
				// Any question shown is answered "No".
				Timer messages = Ui.answerMessages("No");
				using (GoalOverviewForm form = People.mainScreen())
					Assert.True(Ui.pumpUntil(() => server.Requests.Count > 0, 10));
				// One more second of pumping, so a late second request would still show up in the
				// exact list below.
				Ui.pumpUntil(() => false, 1);
				Assert.Equal(new[] { "GET /Applications/activefile.txt" }, server.Requests.ToArray());

				Directory.CreateDirectory(Path.Combine(updates, "1.4.0"));
				File.WriteAllText(Path.Combine(updates, "activefile.txt"), "1.4.0");
				// Version 1.4.0 is newer, so the check must go on to ask for its manifest.
				File.WriteAllText(Path.Combine(updates, "1.4.0", "manifest.xml"), "<manifests version=\"1.4.0\"></manifests>");
				using (GoalOverviewForm form = People.mainScreen())
					Assert.True(Ui.pumpUntil(() => server.Requests.Count == 3, 10), string.Join("|", server.Requests));
				Ui.pumpUntil(() => false, 1);
				messages.Stop();
				Assert.Equal(new[] { "GET /Applications/activefile.txt", "GET /Applications/activefile.txt", "GET /Applications/1.4.0/manifest.xml" }, server.Requests.ToArray());
				// No message appears in either check.
				Assert.Empty(Ui.messages);
			}
			finally
			{
				// Stopped even when an assert fails, so the next test can start its own server.
				server.Stop();
			}
		}
	}
}
