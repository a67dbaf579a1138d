using System;

namespace Modules
{
	/// <summary>
	/// The manifest resource names of a module's large and small command images (either may be
	/// null).
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ModuleImagesAttribute : Attribute
	{
		private string _largeImage;
		private string _smallImage;

		public ModuleImagesAttribute(string LargeImage, string SmallImage)
		{
			_largeImage = LargeImage;
			_smallImage = SmallImage;
		}

		public string LargeImage
		{
			get { return _largeImage; }
		}

		public string SmallImage
		{
			get { return _smallImage; }
		}
	}

	/// <summary>
	/// The name under which ModuleManager keeps the module.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ModuleNameAttribute : Attribute
	{
		private string _moduleName;

		public ModuleNameAttribute(string ModuleName)
		{
			_moduleName = ModuleName;
		}

		public string ModuleName
		{
			get { return _moduleName; }
		}
	}

	/// <summary>
	/// The keys (rights) a user must hold for ModuleManager to load the module.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ModuleKeyAttribute : Attribute
	{
		private string[] _key;

		public ModuleKeyAttribute(params string[] Key)
		{
			_key = Key;
		}

		public string[] Key
		{
			get { return _key; }
		}
	}
}
