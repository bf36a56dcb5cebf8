// Stand-in for Microsoft's Mobile Application Updater application block, with only the members
// Elvotra calls. It fetches and reads the manifest document for real, but its download and its
// activation replace no program files: the download completes at once, on another thread. It is
// not Microsoft's code.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Xml;

namespace Microsoft.ApplicationBlocks.Mobile.Updater
{
	public delegate void DownloadCompletedEventHandler(object sender, ManifestEventArgs e);
	public delegate void PendingUpdatesDetectedEventHandler(object sender, PendingUpdatesDetectedEventArgs e);

	// One update listed by a manifest document: a <manifest> element.
	public class Manifest
	{
		internal Manifest(string id) { Id = id; }

		public string Id { get; private set; }
		public bool Apply { get; set; }
	}

	public class ManifestEventArgs : EventArgs
	{
		public ManifestEventArgs(Manifest manifest) { Manifest = manifest; }
		public Manifest Manifest { get; private set; }
	}

	public class PendingUpdatesDetectedEventArgs : EventArgs
	{
	}

	public class ApplicationUpdaterManager
	{
		private static string basePath;
		private static object factory;

		private string version;

		public event DownloadCompletedEventHandler DownloadCompleted;
		public event PendingUpdatesDetectedEventHandler PendingUpdatesDetected;

		private ApplicationUpdaterManager(string version)
		{
			this.version = version;
		}

		// Where the application lives and the factory of the application's updater parts.
		public static void Initialize(string applicationBasePath, object updaterFactory)
		{
			basePath = applicationBasePath;
			factory = updaterFactory;
		}

		public static ApplicationUpdaterManager GetUpdater(string version)
		{
			return new ApplicationUpdaterManager(version);
		}

		// The updates the manifest document at this address lists, one per <manifest> element.
		public Manifest[] CheckForUpdates(Uri manifestUri)
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			using (WebResponse response = WebRequest.Create(manifestUri).GetResponse())
				document.Load(response.GetResponseStream());
			List<Manifest> manifests = new List<Manifest>();
			foreach (XmlElement element in document.GetElementsByTagName("manifest"))
				manifests.Add(new Manifest(element.GetAttribute("id")));
			return manifests.ToArray();
		}

		// Raises DownloadCompleted for each manifest, from another thread.
		public void BeginDownload(Manifest[] manifests)
		{
			new Thread(() =>
			{
				foreach (Manifest manifest in manifests)
					if (DownloadCompleted != null)
						DownloadCompleted(this, new ManifestEventArgs(manifest));
			}) { IsBackground = true }.Start();
		}

		// Replaces no program files.
		public void Activate(Manifest[] manifests)
		{
		}

		// No update is ever left half done, so there is nothing to resume.
		public void ResumePendingUpdates()
		{
		}
	}
}
