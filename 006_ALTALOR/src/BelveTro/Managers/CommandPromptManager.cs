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

			// A handler is added on every call, so reusing one manager calls the owner once per
			// earlier Execute as well.
			process.Exited += new EventHandler(owner.OnProcessFinished);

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

			// True means the process started, not that it succeeded.
			ret = true;
			return ret;
		}
	} //class
}
