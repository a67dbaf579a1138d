using System;
using Microsoft.Win32;

namespace Tests.Data
{
	/// <summary>
	/// The installer's registry tree HKLM\SOFTWARE\BelveTro (Mono keeps HKLM in
	/// /etc/mono/registry). A tree that was there before (a real install's) is set aside while
	/// a test runs and put back afterwards; what the test wrote is removed.
	/// </summary>
	internal class InstallRegistry : IDisposable
	{
		private const string Tree = @"SOFTWARE\BelveTro";
		private const string Aside = @"SOFTWARE\BelveTro (set aside by the tests)";

		public InstallRegistry()
		{
			if (Exists(Tree))
			{
				Copy(Tree, Aside);
				Registry.LocalMachine.DeleteSubKeyTree(Tree);
			}
		}

		public bool Exists(string key)
		{
			RegistryKey k = Registry.LocalMachine.OpenSubKey(key);
			if (k == null)
				return false;
			k.Close();
			return true;
		}

		public bool Written
		{
			get { return Exists(Tree); }
		}

		/// <summary>
		/// A value under HKLM\SOFTWARE\BelveTro\table; null when it is missing.
		/// </summary>
		public object Value(string table, string name)
		{
			RegistryKey k = Registry.LocalMachine.OpenSubKey(Tree + @"\" + table);
			if (k == null)
				return null;
			try
			{
				return k.GetValue(name);
			}
			finally
			{
				k.Close();
			}
		}

		private static void Copy(string from, string to)
		{
			RegistryKey source = Registry.LocalMachine.OpenSubKey(from);
			RegistryKey target = Registry.LocalMachine.CreateSubKey(to);
			foreach (string name in source.GetValueNames())
				target.SetValue(name, source.GetValue(name), source.GetValueKind(name));
			foreach (string sub in source.GetSubKeyNames())
				Copy(from + @"\" + sub, to + @"\" + sub);
			target.Close();
			source.Close();
		}

		public void Dispose()
		{
			if (Exists(Tree))
				Registry.LocalMachine.DeleteSubKeyTree(Tree);
			if (Exists(Aside))
			{
				Copy(Aside, Tree);
				Registry.LocalMachine.DeleteSubKeyTree(Aside);
			}
		}
	}
}
