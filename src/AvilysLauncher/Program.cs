/*
 * Starts the launcher: a window of type AvilysLaunchercreatedbyixronix runs the message loop on
 * the UI thread. Meanwhile a BackgroundWorker builds a LogicBackground, whose constructor performs
 * the whole update, restore and launch sequence. When that work completes, Application.Exit ends
 * the loop.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;


namespace AvilysLauncher
{
    static class Program
    {

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] arg)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            AvilysLaunchercreatedbyixronix myf;
            string strmycaption;
            myf = new AvilysLaunchercreatedbyixronix();
            // Reading Handle creates the window handle; its text becomes the first argument passed
            // to LogicBackground.
            strmycaption = myf.Handle.ToString();

            BackgroundWorker backgroundWorker = new BackgroundWorker();
            string[] sparams = new string[arg.Length + 1];
            sparams[0] = strmycaption;
            for (int index = 0; index < arg.Length; index++)
            {
                sparams[index+1] = arg[index];
            }
            backgroundWorker.DoWork += (sender, args) =>
            {
                LogicBackground myapp;
                myapp = new LogicBackground(sparams);
            };

            backgroundWorker.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs args) =>
            {
                Application.Exit();
            };

            backgroundWorker.RunWorkerAsync(arg);
            Application.Run(myf);
        }
    }
}
