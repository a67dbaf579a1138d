using System;
using System.Reflection;

public class AssemblyInfo
{
	private Type myType;

	public AssemblyInfo()
	{
		myType = typeof(BelveTro.ControlPanel.ControlPanelMainForm);
	}

	public string AsmName
	{
		get
		{
			return myType.Assembly.GetName().Name.ToString();
		}
	}

	public string AsmFQName
	{
		get
		{
			return myType.Assembly.GetName().FullName.ToString();
		}
	}


	public string CodeBase
	{ 
		get 
		{
			return myType.Assembly.CodeBase;
		}
	}

	public string Title
	{
		get 
		{
			Type attType = typeof(AssemblyTitleAttribute);

			// get the attributes
			object[] attributes = myType.Assembly.GetCustomAttributes(attType, false);

			// there should be only one
			AssemblyTitleAttribute ata = (AssemblyTitleAttribute)attributes[0];

			// get the attribute's value
			return ata.Title;
		}
	}

	public string Description
	{
		get 
		{
			Type attType = typeof(AssemblyDescriptionAttribute);

			// get the attributes
			object[] attributes = myType.Assembly.GetCustomAttributes(attType, false);

			// there should be only one
			AssemblyDescriptionAttribute ada = (AssemblyDescriptionAttribute)attributes[0];

			// get the attribute's value
			return ada.Description;
		}
	}

	public string Company
	{
		get 
		{
			Type attType = typeof(AssemblyCompanyAttribute);

			// get the attributes
			object[] attributes = myType.Assembly.GetCustomAttributes(attType, false);

			// there should be only one
			AssemblyCompanyAttribute aca = (AssemblyCompanyAttribute)attributes[0];

			// get the attribute's value
			return aca.Company;
		}
	}

	public string Product
	{
		get 
		{
			Type attType = typeof(AssemblyProductAttribute);

			// get the attributes
			object[] attributes = myType.Assembly.GetCustomAttributes(attType, false);

			// there should be only one
			AssemblyProductAttribute apa = (AssemblyProductAttribute)attributes[0];

			// get the attribute's value
			return apa.Product;
		}
	}

	public string Copyright
	{
		get 
		{
			Type attType = typeof(AssemblyCopyrightAttribute);

			// get the attributes
			object[] attributes = myType.Assembly.GetCustomAttributes(attType, false);

			// there should be only one
			AssemblyCopyrightAttribute aca = (AssemblyCopyrightAttribute)attributes[0];

			// get the attribute's value
			return aca.Copyright;
		}
	}

	public string Version
	{
		get
		{
			return myType.Assembly.GetName().Version.ToString();
		}
	}
}
