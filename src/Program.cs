using System;
using System.Windows.Forms;
using MASPware;

namespace HandNotes
{

	#region Program class----------------------------------------------------------
	/// <summary>
	/// Zentrale Klasse.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[MTAThread]
		static void Main(string[] args)
		{
            


			// Runs while the main window is open and is stopped once Application.Run returns.
			DataManager.StartAlarmThread();
			// parameters?
			if(args.Length>0)
			{
                // Any argument picks the special mode; the argument values are not read here.
                Application.Run(new Main(true));
			}
			else // no parameters, application starts
			{
                Application.Run(new Main(false));
            }
			DataManager.StopAlarmThread();
		}
	}
	#endregion
}
