namespace FenteLor
{
	/// <summary>
	/// The designer's field of UserControl1: the component container.
	/// </summary>
	public partial class UserControl1
	{
		private System.ComponentModel.Container components;
	}
}
