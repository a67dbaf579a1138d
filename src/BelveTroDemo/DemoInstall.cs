using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Configuration.Install;
using System.Windows.Forms;

namespace BelveTroDemo
{
	/// <summary>
	/// Install demo class
	/// </summary>
	[RunInstaller(true)]
	public class DemoInstall : Installer
	{
		private System.ComponentModel.Container components = null;
		private SetupForm frmCustomSetup;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public DemoInstall()
		{
		}

		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// Install logic
		/// </summary>
		/// <param name="stateSaver"></param>
		public override void Install(IDictionary stateSaver)
		{
			// Base install runs first, so the dialog opens only after the standard steps succeed.
			base.Install (stateSaver);

			StringDictionary d = Context.Parameters;
			// The installer fills "assemblypath" with the full path of this assembly; if the key
			// is absent the value is null and the next line throws.
			string strProjectFolder = d["assemblypath"];
			// Keeps everything before the last directory separator, so "C:\Apps\Demo\FPDInstall.dll"
			// gives "C:\Apps\Demo" with no trailing separator. A path without a separator makes
			// LastIndexOf return -1 and Substring throw.
			strProjectFolder = strProjectFolder.Substring(0, strProjectFolder.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
			
			frmCustomSetup = new SetupForm(stateSaver, strProjectFolder, SetupForm.Mode.Install);
			// Modal, so the install step waits until the dialog closes.
			frmCustomSetup.ShowDialog();
		}

		/// <summary>
		/// Uninstall logic
		/// </summary>
		/// <param name="savedState"></param>
		public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall (savedState);

			StringDictionary d = Context.Parameters;
			string strProjectFolder = d["assemblypath"];
			strProjectFolder = strProjectFolder.Substring(0, strProjectFolder.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
			
			frmCustomSetup = new SetupForm(savedState, strProjectFolder, SetupForm.Mode.Uninstall);
			frmCustomSetup.ShowDialog();
		}
	}
}
