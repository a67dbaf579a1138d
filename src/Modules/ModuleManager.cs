/*
 * Finds module DLLs in the working directory, creates and initializes each one, and hands out
 * their names, images and lazily created main forms. The first read of Modules runs LoadModules,
 * which fills _modules keyed by ModuleName. GetModuleForm, GetModuleImage and NameFromForm read
 * that table, so Modules must be read before them. Static members shared by all instances hold a
 * view-refresh registry and the ModuleRegister that fans company changes out to every
 * ModuleController.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.IO;

namespace Modules
{
	public class ModuleManager : Component
	{
		public ModuleManager(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}
		
		public ModuleManager()
		{
			InitializeComponent();
		}

		#region OnModuleRefresh
		/// <summary>
		/// Maps a view name to an ArrayList of ModuleRefresh delegates. It is static, so
		/// registrations from every module share it.
		/// </summary>
		static Hashtable _refreshHandlers = new Hashtable();
		public delegate void ModuleRefresh(string ViewName, object RefreshParams);
		/// <summary>
		/// Instructs all handlers for a particular View to refresh.
		/// </summary>
		/// <param name="ViewName">The name of the view.</param>
		/// <param name="RefreshParams"></param>
		public static void RefreshModuleView(string ViewName, object RefreshParams) {
			// A view name that was never registered is ignored. Handlers run in registration
			// order, and a handler registered twice runs twice.
			if (_refreshHandlers.ContainsKey(ViewName)) {
				foreach (ModuleRefresh f in (ArrayList)_refreshHandlers[ViewName]) {
					f(ViewName, RefreshParams);
				}
			}
		}

		/// <summary>
		/// Registers a method defined in the calling module that will refresh a view upon demand.
		/// Use named constants for ViewName to prevent collisions with other modules.
		/// </summary>
		/// <param name="ViewName"></param>
		/// <param name="RefreshHandler"></param>
		public static void RegisterViewRefresh(string ViewName, ModuleRefresh RefreshHandler) {
			if (_refreshHandlers.ContainsKey(ViewName)) {
				((ArrayList)_refreshHandlers[ViewName]).Add(RefreshHandler);
			} else {
				// The list for a view is created on its first registration.
				_refreshHandlers.Add(ViewName, new ArrayList());
				((ArrayList)_refreshHandlers[ViewName]).Add(RefreshHandler);
			}
		}
		#endregion

		private Hashtable _modules;

		#region Modules Property
		public IModule[] Modules {
			get {
				// Loading happens only on the first read, and later reads reuse the table. Array
				// order follows Hashtable enumeration, not file order.
				LoadModules();
				IModule[] res = new IModule[_modules.Count];
				int i = 0;
				foreach( DictionaryEntry e in _modules ) {
					res[i] = ((LoadedModule)e.Value).Module;
					i++;
				}				
				return res;
			}
		}
		#endregion

		private class LoadedModule {
			public IModule Module;
			public Form ModuleMainForm;
		}

		private void LoadModules() {
			if (_modules == null) {
				_modules = new Hashtable();
				// load modules
				DirectoryInfo d = new DirectoryInfo("." + Path.DirectorySeparatorChar);
				foreach(FileInfo f in d.GetFiles("*.dll")) {
					Type t = GetTypeFromAssembly(f.FullName, typeof(IModule));
					if (t != null) {
						// A type without ModuleKeyAttribute passes this check. A type with it
						// passes only if the current user holds the listed keys.
						bool security = true;
						object[] HasKeyAttr = t.GetCustomAttributes(typeof(ModuleKeyAttribute), false);
						if (HasKeyAttr.Length > 0) {
							string[] ReqKeys = ((ModuleKeyAttribute)HasKeyAttr[0]).Key;
							if (BelveTro.Context.User.HasKey(ReqKeys) == false) {
								security = false;
							}
						}
						if (security) {
							// GetTypeFromAssembly returns only types with a public parameterless
							// constructor, so this lookup finds one.
							IModule m = t.GetConstructor(new Type[0]).Invoke(new object[0]) as IModule;
							LoadedModule lm = new LoadedModule();
							lm.Module = m;
							ModuleInitParams ip = new ModuleInitParams();
							// Modules whose InitModule returns false are dropped. Hashtable.Add
							// throws if two modules share a ModuleName or if one returns null.
							if (m.InitModule(ip)) {
								_modules.Add(m.ModuleName, lm);
							}
						}
					}
				}
			}
		}

		private event ModuleInitParams.OnCompanyChanged CompanyChangedEvent;
		
		private Type GetTypeFromAssembly(string AssemblyFile, Type TypeToGet) {
			// Turns a full path into an assembly name. …\Sales.dll becomes Sales.dll, and dropping
			// its last four characters gives Sales, which Assembly.Load resolves by name.
			string FileName = AssemblyFile.Substring(AssemblyFile.LastIndexOf(Path.DirectorySeparatorChar) + 1);
			FileName = FileName.Substring(0, FileName.Length - 4) ;
			Assembly a;
			try {
				a = Assembly.Load(FileName);
			} catch (BadImageFormatException) {
				// Non-.NET DLLs in the folder are skipped this way. Other load failures propagate.
				return null;
			}
			Type[] types;
			try {
				types = a.GetTypes();
			} catch (ReflectionTypeLoadException e) {
				// Keeps the types that did load. Entries that failed are null, hence the null test
				// below.
				types = e.Types;
			}
			foreach(Type t in types) {
				if ( t != null && t.GetConstructor(new Type[0]) != null && t.GetInterface(TypeToGet.FullName) != null ) {
					// Only the first match is returned, so at most one module is loaded per DLL.
					return t;
				}
			}
			return null;
		}

		public Form GetModuleForm(string ModuleName) {
			// An unknown name gives null, but _modules must already exist.
			LoadedModule lm = _modules[ModuleName] as LoadedModule;
			if (lm == null) {
				return null;
			} else {
				// The form is created once and cached for later calls and for NameFromForm.
				if (lm.ModuleMainForm == null) {
					lm.ModuleMainForm = lm.Module.CreateMainForm();
				}
				return lm.ModuleMainForm;
			}
		}
		
		public Image GetModuleImage(string ModuleName) {
			// ModuleName must name a loaded module. CommandImage reads the image from that
			// module's assembly resources.
			return ((LoadedModule)_modules[ModuleName]).Module.CommandImage;
		}

		public string NameFromForm(Form ModuleForm) {
			string res = null;
			foreach( DictionaryEntry x in _modules) {
				// Compares references against the forms cached by GetModuleForm, and returns null
				// when none matches.
				if (((LoadedModule)x.Value).ModuleMainForm == ModuleForm) {
					res = ((LoadedModule)x.Value).Module.ModuleName;
					break;
				}
			}
			return res;
		}
		
		public void CompanyChanged(int CompanyID) {
			// Goes through the static register, so every ModuleController constructed anywhere is
			// notified, not only this manager's modules.
			ModuleManager.GetRegister().CompanyChanged(CompanyID);
		}
		
		#region GetRegister
		private static ModuleRegister _register;
		public static ModuleRegister GetRegister() {
			// Created on first use, either by a ModuleController constructor or by CompanyChanged.
			if (_register == null) {
				_register = new ModuleRegister();
			}
			return _register;
		}
		#endregion

		#region Component Designer generated code
		private System.ComponentModel.Container components = null;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
