using System;
using System.Diagnostics;

namespace BelveTro.Managers
{
	public class CommandPromptManager
	{
		public class ProcessReturn
		{
			public int    Status;	//The processes exit code
			public string Output;	//Standard output information
			public string Error;	//Standard error information

			public ProcessReturn()
			{
				// -5 marks a result that was never filled from a finished process.
				Status = -5;
				Output = Error = "";
			}
		} //ProcessReturn

		private Process process;
		private EventHandler exitedHandler;
		private bool readsBegun = false;

		public CommandPromptManager()
		{
			process = new Process();
			// Needed so Exited is raised and the owner's OnProcessFinished callback runs.
			process.EnableRaisingEvents=true;
		} //constructor
		
		public bool Execute(ICmdManager owner, String Path, String Parameters)
		{
			bool ret = false;

			process.StartInfo.Arguments=Parameters ;
			//Starting the external process
			process.StartInfo.CreateNoWindow = false;
			process.StartInfo.RedirectStandardError = true;
			process.StartInfo.RedirectStandardOutput = true;
			// Redirecting output and error requires UseShellExecute false.
			process.StartInfo.UseShellExecute =  false;

			// The handler from an earlier call is replaced, so the owner is called once per exit.
			if(exitedHandler != null)
				process.Exited -= exitedHandler;
			exitedHandler = new EventHandler(owner.OnProcessFinished);
			process.Exited += exitedHandler;

			// The reads an earlier call began must be cancelled before Start, else beginning
			// them again throws.
			if(readsBegun)
			{
				process.CancelOutputRead();
				process.CancelErrorRead();
				readsBegun = false;
			}

			//seperating path of the file from executable 
			int k = Path.LastIndexOf("\\");
			if(k == -1)
			{
				process.StartInfo.FileName = Path;
				try
				{
					process.Start();
				}
				catch(System.ComponentModel.Win32Exception e)
				{
					e.Message.ToString();
					// A start failure is reported only as false; the exception text is dropped.
					return ret;
				}
			}
			else
			{
				process.StartInfo.FileName = Path;
				process.StartInfo.WorkingDirectory = Path.Substring(0, k);
				try
				{
					process.Start();
				}
				catch(System.ComponentModel.Win32Exception e)
				{
					e.Message.ToString();
					return ret;
				}
			}

			process.BeginOutputReadLine();
			process.BeginErrorReadLine();
			readsBegun = true;

			// True means the process started, not that it succeeded.
			ret = true;
			return ret;
		}
	} //class
}
