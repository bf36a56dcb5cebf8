/*
 * Shows a test chart in a ZedGraph control and, from a button, checks a web server for an
 * application update. On load the form builds the chart, a blue line at 1900 over red bars at 1863
 * for x from 0 to 6, and then stretches the control over the client area. The button first reads a
 * version string over HTTP. It uses that string both to pick the updater and to build the manifest
 * address, then asks the user before downloading. The download handlers activate each manifest
 * still marked to apply.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Reflection;
using System.Text;
using ZedGraph;

using Microsoft.ApplicationBlocks.Mobile.Updater;

using Elvotra.updater;



namespace Elvotra
{
	/// <summary>
	/// Summary description for GraphTest.
	/// </summary>
	  
	public class GraphTest : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
	
		/// <summary>
		/// Created in InitializeComponent. CreateGraph and SetSize both use it, so they must only
		/// run after the constructor has finished.
		/// </summary>
		ZedGraphControl zg1;

		private System.Windows.Forms.Button button1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public GraphTest()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Handles Load, which InitializeComponent wires up, so zg1 already exists when the chart
		/// is built and then sized.
		/// </summary>
		private void GraphTest_Load(object sender, System.EventArgs e)
		{
			// Setup the graph
			CreateGraph( zg1 );


			// Size the control to fill the form with a margin
			SetSize();
		}

		private void CreateGraph( ZedGraphControl zgc )
		{
			// get a reference to the GraphPane instance in the ZedGraphControl
			GraphPane myPane = zgc.GraphPane;

			// Set the GraphPane title
			
			myPane.Title.IsVisible = true;
			// With CrossAuto off, each axis crosses the other at its Cross value instead of a
			// position ZedGraph picks automatically.
			myPane.XAxis.CrossAuto = false;
			myPane.YAxis.CrossAuto = false;
			myPane.Title.Text = "My Test Graph";
			myPane.XAxis.Title.Text = "X Value";
			myPane.YAxis.Title.Text = "My Y Axis";
			PointPairList list = new PointPairList();
			PointPairList list2 = new PointPairList();

			// k runs 0, 1, ..., 6, so each list gets seven points: the bars all at 1863 and the
			// line all at 1900, 37 higher.
			for ( double k=0; k<7.0; k++ )
			{
				double y = 1863;
				list.Add( k, y );
				list2.Add(k, 1900);
			}

			// Both curves use the default Y axis, so the AxisChange call below scales that axis to
			// cover both 1863 and 1900.
			LineItem line = myPane.AddCurve( "line", list2, Color.Blue);
			
			BarItem myCurve = myPane.AddBar("My Curve", list, Color.Blue);
			// Replaces the fill that AddBar set up, so the bars draw red even though Color.Blue
			// was passed.
			myCurve.Bar.Fill = new ZedGraph.Fill(Color.Red);
			
			// Fill the axis background with a color
			myPane.Chart.Fill = new ZedGraph.Fill( Color.LightGoldenrodYellow );
			// Fill the pane background with a color gradient
			myPane.Fill = new ZedGraph.Fill( Color.White,
				Color.FromArgb( 220, 220, 255 ), 45.0f );
			
			// Calculate the Axis Scale Ranges
			zgc.AxisChange();
		}

		private void SetSize()
		{
			zg1.Location = new Point( 10, 10 );
			// Leaves 60 pixels free on the right and bottom, which is a 50-pixel margin after the
			// 10-pixel offset; for example, a 240x268 client area gives a 180x208 control.
			zg1.Size = new Size(ClientRectangle.Width - 60, ClientRectangle.Height - 60);
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// The updater is initialized with the folder of the executing assembly before
			// GetUpdater is called.
			ApplicationUpdaterManager.Initialize(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase), new SimpleFactory());
			// Blocks on a network read; the returned text is used unchanged both for GetUpdater
			// and inside the manifest path.
			string version = getVersion();
			ApplicationUpdaterManager appUpdaterMgr = ApplicationUpdaterManager.GetUpdater(version);
			
			Uri uri = new Uri("http://updates.example/Applications/" + version + "/manifest.xml");

			// Every returned manifest is marked to apply, so onDownloadCompleted activates each
			// one as its download finishes.
			Manifest[] manifests = appUpdaterMgr.CheckForUpdates(uri);

			foreach (Manifest manifest in manifests)
				manifest.Apply = true;

			// With no manifests the user sees nothing; Button2 makes No the default answer.
			if (manifests.Length > 0)
			{
				DialogResult result = MessageBox.Show("An update is available for this application. Do you want to quit now and install?","",
					MessageBoxButtons.YesNo,MessageBoxIcon.Information,MessageBoxDefaultButton.Button2);
				if( result == DialogResult.Yes )
				{
					MessageBox.Show("Install will begin once the download is complete");
					// Subscribed first: the download may complete before BeginDownload returns.
					appUpdaterMgr.DownloadCompleted += new DownloadCompletedEventHandler(onDownloadCompleted);
					appUpdaterMgr.PendingUpdatesDetected += new PendingUpdatesDetectedEventHandler(onPendingUpdatesDetected);
					appUpdaterMgr.BeginDownload(manifests);
				}
			}
   
		}

		/// <summary>
		/// Reads the whole response in 8192-byte chunks until Read returns 0, decoding each chunk
		/// as ASCII. Because ASCII uses one byte per character, a chunk boundary cannot split a
		/// character.
		/// </summary>
		private string getVersion()
		{
			WebRequest req = WebRequest.Create("http://updates.example/Applications/activefile.txt");
			WebResponse resp = req.GetResponse();
			Stream st = resp.GetResponseStream();
			byte[] bytes = new byte[8192];
			int n = 0;
			StringBuilder sb = new StringBuilder();
			do 
			{
		
				n = st.Read(bytes, 0, bytes.Length);            

				if(n != 0)
				{
					string asciiStr = System.Text.Encoding.ASCII.GetString(bytes, 0, n);
					sb.Append(asciiStr);
				}
			}
			while (n > 0);
			// Closing the response also releases its response stream.
			resp.Close();
			return sb.ToString();
		}

		/// <summary>
		/// Raised by the updater for a downloaded manifest. Sender is the manager that raised the
		/// event, so the cast reuses it to activate just that one manifest.
		/// </summary>
		private void onDownloadCompleted(object sender, ManifestEventArgs args)
		{
			if (args.Manifest.Apply)
			{
				MessageBox.Show("Download complete.  Update will will now begin.");
				ApplicationUpdaterManager updater = (ApplicationUpdaterManager)sender;
				updater.Activate(new Manifest[] {args.Manifest});
			}
		}

		/// <summary>
		/// Whenever the manager reports pending updates, they are resumed at once without asking
		/// the user.
		/// </summary>
		private void onPendingUpdatesDetected(object sender, PendingUpdatesDetectedEventArgs e)
		{
			ApplicationUpdaterManager updater = (ApplicationUpdaterManager)sender;
			updater.ResumePendingUpdates();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.zg1 = new ZedGraph.ZedGraphControl();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// zg1
			// 
			this.zg1.Location = new System.Drawing.Point(46, 33);
			this.zg1.Name = "zg1";
			this.zg1.Size = new System.Drawing.Size(150, 150);
			this.zg1.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(81, 215);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(72, 20);
			this.button1.TabIndex = 1;
			this.button1.Text = "button1";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// GraphTest
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.zg1);
			this.Menu = this.mainMenu1;
			this.Name = "GraphTest";
			this.Text = "GraphTest";
			this.Load += new System.EventHandler(this.GraphTest_Load);
			this.ResumeLayout(false);

		}

	}
}
