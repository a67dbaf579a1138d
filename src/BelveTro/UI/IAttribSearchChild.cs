/*
 * Contract exposing a settable search-parameter string, field setup from a base-values table plus
 * attribute ID, and a lock flag.
 */
namespace BelveTro.UI
{
	public interface IAttribSearchChild
	{
		string SearchParam{get;set;}
		void SetFieldData( AttributeInfo.BASE_VALUESDataTable table, int AttributeID);
		bool Locked
		{
			get;
			set;
		}
	}
}
