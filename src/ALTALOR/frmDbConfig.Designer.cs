namespace ALTALOR
{
    partial class frmDbConfig
    {
        private System.Data.DataRow newDataRow = null;
        private string _StartUpPath = System.Windows.Forms.Application.StartupPath;		//Sets module startup path
	}
}
