using System.Data.OleDb;

namespace BelveTro.XmlIme
{
	/// <summary>
	/// Loads the attributes and their allowed values (ATTRIBUTES, BASE_VALUES) that the
	/// attribute controls show and save.
	/// </summary>
	public class AttributeInfoLoader
	{
		private AttributeInfo _attrInfo;

		public AttributeInfoLoader(OleDbConnection connection)
		{
			_attrInfo = new AttributeInfo();
			OleDbDataAdapter da = new OleDbDataAdapter("SELECT AttributeID, Name, Fixed, Multiple, AttrTypeID FROM ATTRIBUTES", connection);
			da.Fill(_attrInfo.Attributes);
			da.SelectCommand.CommandText = "SELECT BaseValueID, AttributeID, TextVal FROM BASE_VALUES";
			da.Fill(_attrInfo.BaseValues);
		}

		public AttributeInfo AttrInfo
		{
			get { return _attrInfo; }
		}
	}
}
