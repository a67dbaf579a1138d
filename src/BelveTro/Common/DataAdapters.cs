/*
 * Holds the stored-procedure commands that load and save application parameters: an adapter whose
 * select command runs the parameter query, and a separate command that writes one key/value pair.
 * The connection set in InitializeComponent is only a default. Callers assign Database, and inside
 * a transaction also Transaction, before running anything; these setters push the value into every
 * command.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

namespace BelveTro.Common
{
    public class DataAdapters : System.ComponentModel.Component
    {
        private System.ComponentModel.Container components = null;
        private System.Data.SqlClient.SqlConnection sql;
        private System.Data.SqlClient.SqlCommand commandSetParams;
        private System.Data.SqlClient.SqlDataAdapter daParams;
        private System.Data.SqlClient.SqlCommand commandGetParameters;
        private System.Data.SqlClient.SqlConnection sqlConnection1;

		public DataAdapters(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}
		
		public DataAdapters()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			this.sql = new System.Data.SqlClient.SqlConnection();
			this.commandSetParams = new System.Data.SqlClient.SqlCommand();
			this.daParams = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
			this.commandGetParameters = new System.Data.SqlClient.SqlCommand();

			this.sql.ConnectionString = "workstation id=workstation1.example;packet size=4096;integrated security=SSPI;data source=db-server.example" +
				";persist security info=False;initial catalog=FireNews";

			this.commandSetParams.CommandText = "[system_SetParam]";
			this.commandSetParams.CommandType = System.Data.CommandType.StoredProcedure;

			this.commandSetParams.Connection = this.sql;
			this.commandSetParams.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.commandSetParams.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ParamKey", System.Data.SqlDbType.NVarChar, 255));
			this.commandSetParams.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ParamValue", System.Data.SqlDbType.NVarChar, 255));

			this.daParams.SelectCommand = this.commandGetParameters;
			this.daParams.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																								new System.Data.Common.DataTableMapping("Table", "system_GetParameters", new System.Data.Common.DataColumnMapping[] {
																																																							new System.Data.Common.DataColumnMapping("ParamKey", "ParamKey"),
																																																							new System.Data.Common.DataColumnMapping("ParamValue", "ParamValue")})});
			this.daParams.RowUpdated += new System.Data.SqlClient.SqlRowUpdatedEventHandler(this.daParams_RowUpdated);
			this.sqlConnection1.ConnectionString = "workstation id=\"workstation2.example\";packet size=4096;user id=sa;data source=\"db-server.example\";pe" +
				"rsist security info=True;initial catalog=FireNews;password=<password>";
			this.commandGetParameters.CommandText = "[system_GetParameters]";
			this.commandGetParameters.CommandType = System.Data.CommandType.StoredProcedure;
			this.commandGetParameters.Connection = this.sql;
			this.commandGetParameters.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
		}

        public SqlConnection Database
        {
            set
            {
                SetDatabaseForAdapter(daParams, value);
                commandGetParameters.Connection = value;
                commandSetParams.Connection = value;
            }
        }

        /// <summary>
        /// SqlClient requires a command's transaction to belong to that command's connection, so
        /// set Database first and pass a transaction begun on that same connection.
        /// </summary>
        public SqlTransaction Transaction
        {
            set
            {
                SetTransactionForAdapter(daParams,value);
                commandGetParameters.Transaction = value;
                commandSetParams.Transaction = value;
            }
        }

        /// <summary>
        /// Only non-null commands are touched, so an adapter that has just a select command, as
        /// built here, needs no other setup.
        /// </summary>
        private void SetDatabaseForAdapter(SqlDataAdapter Adapter, SqlConnection Database)
        {
            if (Adapter.SelectCommand != null) Adapter.SelectCommand.Connection = Database;
            if (Adapter.DeleteCommand != null) Adapter.DeleteCommand.Connection = Database;
            if (Adapter.UpdateCommand != null) Adapter.UpdateCommand.Connection = Database;
            if (Adapter.InsertCommand != null) Adapter.InsertCommand.Connection = Database;
        }

        private void SetTransactionForAdapter(SqlDataAdapter Adapter, SqlTransaction Transaction)
        {
            if (Adapter.SelectCommand != null) Adapter.SelectCommand.Transaction = Transaction;
            if (Adapter.DeleteCommand != null) Adapter.DeleteCommand.Transaction = Transaction;
            if (Adapter.UpdateCommand != null) Adapter.UpdateCommand.Transaction = Transaction;
            if (Adapter.InsertCommand != null) Adapter.InsertCommand.Transaction = Transaction;
        }

        private void daParams_RowUpdated(object sender, SqlRowUpdatedEventArgs e)
        {
        }

        public SqlDataAdapter Parameters
        {
            get { return daParams;}
        }

        public SqlCommand GetParameters
        {
            get { return commandGetParameters;}
        }
        public SqlCommand SetParameters
        {
            get { return commandSetParams;}
        }

    }
}
