using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using Infragistics.Win.UltraWinToolbars;


namespace Modules
{
    /// <summary>
    /// Base for plug-in modules: the name and command images come from attributes on the concrete
    /// class, and everything else is supplied by the subclass.
    /// </summary>
    public abstract class ModuleBase : IModule
    {
		// This method returns an object of the attribute type. The attribute assigned to
		// the current class is found and passed back to whichever method calls this method.
		private Object GetAttribute(Type AttributeType) 
		{
			object[] Attributes;
			// Passing false ignores attributes declared on base classes, so each concrete module
			// class must carry its own attributes.
			Attributes = this.GetType().GetCustomAttributes(AttributeType, false);

			if (Attributes.Length == 0) 
			{
				return null;
			}
			else
			{
				// When several matching attributes exist, only the first one returned by
				// reflection is used.
				return Attributes[0];
			}
		}

		// This ReadOnly property gets the large command image for the current
		// module, if the ModuleImages attribute is assigned and the LargeImage
		// attribute is defined. If the LargeImage isn't defined, the function
		// returns nothing.
		public virtual Image CommandImage 
		{
			get
			{
				Assembly a = this.GetType().Assembly;
				a.GetManifestResourceNames();

				ModuleImagesAttribute modImages = GetAttribute(typeof(ModuleImagesAttribute)) as ModuleImagesAttribute;
				if (modImages != null)
				{
					if (modImages.LargeImage != null)
					{
						// The resource name must match the manifest name exactly. A missing
						// resource yields a null stream, and the property then returns null.
						System.IO.Stream img = a.GetManifestResourceStream(modImages.LargeImage);
						if (img != null)
						{
							// GDI+ needs the stream to stay open for the image's lifetime, so it
							// must not be wrapped in a using block. Each call builds a new Image.
							return Image.FromStream(img);
						}
					}
				}
				return null;
			}
		}

		// This ReadOnly property gets the small command image for the current
		// module, if the ModuleImages attribute is assigned and the SmallImage
		// attribute is defined. If the SmallImage isn't defined, the function
		// returns nothing.
		public virtual Image CommandImageSmall 
		{
			get 
			{
				Assembly a = this.GetType().Assembly;
				a.GetManifestResourceNames();

				ModuleImagesAttribute modImages = GetAttribute(typeof(ModuleImagesAttribute)) as ModuleImagesAttribute;
				if (modImages != null)
				{
					if (modImages.SmallImage != null)
					{
						System.IO.Stream img = a.GetManifestResourceStream(modImages.SmallImage);
						if (img != null)
						{
							return Image.FromStream(img);
						}
					}	
				}
				return null;
			}
		}
		
		// This ReadOnly property gets the module name of the current module.
		public virtual string ModuleName 
		{
			get
			{
				// ModuleManager keys loaded modules by this name, so every loadable module needs
				// the attribute and a name no other module uses.
				ModuleNameAttribute moduleName = GetAttribute(typeof(ModuleNameAttribute)) as ModuleNameAttribute;

				if (moduleName != null)
				{
					return moduleName.ModuleName;
				}	
				return null;
			}
		}

		public abstract Form CreateMainForm();
		public abstract bool InitModule(ModuleInitParams InitParams);
		public abstract bool HasMainForm { get; }
		public abstract PopupMenuTool MainMenu { get; }
		public abstract ModuleController Controller { get; }
	}

	/// The ModuleRegister is a helper class to allow the
	/// global controller to communicate with the module
	/// controllers and vice versa.
	/// 
	public class ModuleRegister {

		/// <summary>
		/// Holds every controller constructed in the process. Entries are never removed.
		/// </summary>
		private ArrayList _kontroleri;
		
		/// The helper class stores an ArrayList of all
		/// loaded module controllers in memory.
		/// 
		public ModuleRegister() {
			_kontroleri = new ArrayList();
		}
		
		/// Adds a controller to the register.
		/// This method is called from the Constructor
		/// of the Controller class.
		/// 
		public void Add(ModuleController Controller) {
			_kontroleri.Add(Controller);
		}
		
		/// Cycles through all module controllers, raising
		/// the CompanyChanged event on all of them.
		/// 
		public void CompanyChanged(int CompanyID) {
			// Controllers are notified in construction order. An exception from one handler stops
			// the loop, and later controllers are not told.
			foreach (ModuleController c in _kontroleri) {
				c.CompanyChanged(CompanyID);
			}
		}
	}
}
