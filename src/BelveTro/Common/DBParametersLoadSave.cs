using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace BelveTro.Common
{
	public class DBParametersLoadSave : SqlAccessBase
	{
		DataAdapters _adapters;
		public delegate void ParamChanged(string ParamKey, string ParamValue, ref bool Cancel, SqlTransaction Tran);
		public event ParamChanged OnParamChanged;

		public DBParametersLoadSave(SqlConnection Database) : base(Database)
		{
			_adapters=new DataAdapters();
			_adapters.Database=Database;
		}

		/// <summary>
		/// Loads the application parameters into a DBParameters class.
		/// </summary>
		public void LoadParameters(DBParameters Parameters)
		{
			Parameters.Clear();
			_adapters.Parameters.Fill(Parameters.Params);
		}

		/// <summary>
		/// Saves the DBParameters back to the database
		/// </summary>
		public void SaveParameters(DBParameters Parameters)
		{

			// Kept so the in-memory parameters can be restored if saving fails.
			DBParameters Backup=(DBParameters)Parameters.Copy();	//ovo ne bih radio, ali ADO.NET svejedno u nekim slucajevima nece
			// ga vratiti kao changed, a meni fali saljiveresiju pri insertu
			SqlTransaction Tran=_Connection.BeginTransaction();
			try 
			{
				//snimanje promjena
				_adapters.Transaction=Tran;
				DataSet Changes=Parameters.GetChanges();
				bool CancelTransaction=false;

				// GetChanges gives null when nothing was changed: then nothing is sent.
				if (Changes!=null)
				foreach (DataRow Row in Changes.Tables["Params"].Rows)
				{
					// A handler can set Cancel; the remaining rows are still sent, and then the
					// whole batch is rolled back.
					if (OnParamChanged!=null)
						OnParamChanged(Row["ParamKey"].ToString(),Row["ParamValue"].ToString(),ref CancelTransaction,Tran);
					// Clearing also removes the return value parameter, so only key and value are
					// sent.
					_adapters.SetParameters.Parameters.Clear();
					_adapters.SetParameters.Parameters.Add("@ParamKey",Row["ParamKey"].ToString());
					_adapters.SetParameters.Parameters.Add("@ParamValue",Row["ParamValue"].ToString());
					_adapters.SetParameters.ExecuteNonQuery();
				}

				if (CancelTransaction)
					Tran.Rollback();
				else
					Tran.Commit();
			} 
			catch(Exception) 
			{
				// U slucaju neke greske (npr. zbog razine izolacije takodjer) 
				//restaura prethodnu kopiju (sto inace ne bih trebao raditi)
				Tran.Rollback();
				// On failure the caller's DBParameters is put back to its state before the save,
				// then the exception is rethrown.
				Parameters.Clear();
				Parameters.Merge(Backup);
				throw;
			}
		}
	}
}
