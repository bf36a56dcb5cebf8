using System;
using System.Windows.Forms;

namespace Elvotra
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // The application ends when the goal overview form closes.
            Application.Run(new GoalOverviewForm());
        }  
    }
}
