// Stand-in for OpenNETCF's BackgroundWorker for the .NET Compact Framework, with only the members
// Elvotra uses, handed on to System.ComponentModel.BackgroundWorker: DoWork runs on a worker
// thread, RunWorkerCompleted and ProgressChanged on the thread that started it (the UI thread of
// a form). It is not OpenNETCF's code.
using System;

namespace OpenNETCF.ComponentModel
{
	public delegate void DoWorkEventHandler(object sender, DoWorkEventArgs e);
	public delegate void RunWorkerCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e);
	public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);

	public class DoWorkEventArgs : EventArgs
	{
		public DoWorkEventArgs(object argument) { Argument = argument; }
		public object Argument { get; private set; }
	}

	public class RunWorkerCompletedEventArgs : EventArgs
	{
		public RunWorkerCompletedEventArgs(Exception error) { Error = error; }
		public Exception Error { get; private set; }
	}

	public class ProgressChangedEventArgs : EventArgs
	{
		public ProgressChangedEventArgs(int progressPercentage) { ProgressPercentage = progressPercentage; }
		public int ProgressPercentage { get; private set; }
	}

	public class BackgroundWorker
	{
		private System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();

		public event DoWorkEventHandler DoWork;
		public event RunWorkerCompletedEventHandler RunWorkerCompleted;
		public event ProgressChangedEventHandler ProgressChanged;

		public BackgroundWorker()
		{
			worker.DoWork += (sender, e) => { if (DoWork != null) DoWork(this, new DoWorkEventArgs(e.Argument)); };
			worker.RunWorkerCompleted += (sender, e) => { if (RunWorkerCompleted != null) RunWorkerCompleted(this, new RunWorkerCompletedEventArgs(e.Error)); };
			worker.ProgressChanged += (sender, e) => { if (ProgressChanged != null) ProgressChanged(this, new ProgressChangedEventArgs(e.ProgressPercentage)); };
		}

		public bool WorkerReportsProgress
		{
			get { return worker.WorkerReportsProgress; }
			set { worker.WorkerReportsProgress = value; }
		}

		public void RunWorkerAsync()
		{
			worker.RunWorkerAsync();
		}
	}
}
