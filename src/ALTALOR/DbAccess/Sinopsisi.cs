/*
 * Reads and copies synopsis records over an OleDb connection held in the base class.
 * EmisijaIDFromSinopsisID finds a synopsis's show through the TERMINSKI_PLAN row it points at.
 * KopirajSinopsis clones a synopsis header and its item rows inside one transaction.
 */
using System;
using System.Data;
using System.Data.OleDb;
using BelveTro.Common;

namespace ALTALOR.DbAccess
{
	
	public class Sinopsisi:DbAccessBase
	{
		public Sinopsisi(OleDbConnection connection)
		{
			_Connection = connection;
		}
		/// <summary>
		/// Joins SINOPSIS.TermPlanID to TERMINSKI_PLAN.TermPlanStavkaID and reads EmisijaID from
		/// the first row. If no row matches, indexing Rows[0] throws.
		/// </summary>
		public Int64 EmisijaIDFromSinopsisID(Int64 sinopsisID)
		{
			DataSet ds = new DataSet();
			string sQuery;
			sQuery = "SELECT SINOPSIS.SinopsisID, TERMINSKI_PLAN.EmisijaID ";
			sQuery += "FROM TERMINSKI_PLAN INNER JOIN SINOPSIS ON ";
			sQuery += "TERMINSKI_PLAN.TermPlanStavkaID = SINOPSIS.TermPlanID ";
			sQuery = sQuery + "WHERE SinopsisID=" + sinopsisID.ToString();
			OleDbDataAdapter dApt = new OleDbDataAdapter(sQuery,_Connection);
			dApt.Fill(ds);
			return (int)ds.Tables[0].Rows[0]["EmisijaID"];
		}
		public Int64 KopirajSinopsis(Int64 sinopsisID,Int64 terminskiID,DateTime datumSinopsisa,Int16 userID)
		{
			// The transaction is kept in the inherited _trans field, so both inserts and GetLastID
			// run inside it. Any exception rolls them all back and is rethrown.
			_trans = _Connection.BeginTransaction();
			Int64 newSinopsisID;
			try
			{

				string sQ;
				// The copied header gets the given owner, term plan and date. It keeps
				// BrojPjesamauSin and ZauzetoVremena and stores the source ID in IskopiranIz.
				sQ  = "INSERT INTO SINOPSIS ( VlasnikID, TermPlanID, Datum, BrojPjesamauSin, ";
				sQ += "ZauzetoVremena, IskopiranIz ) ";
				sQ = sQ + "SELECT " + userID.ToString() +" AS Expr1, ";
				sQ = sQ + terminskiID.ToString() + " AS Expr4, ";
				sQ = sQ + SQLFormatter.FormatDateTime(datumSinopsisa) +" AS Expr2, ";
				sQ = sQ + "SINOPSIS.BrojPjesamauSin, SINOPSIS.ZauzetoVremena, " + sinopsisID.ToString();
				sQ += " as Expr3 FROM SINOPSIS ";
				sQ = sQ + "WHERE (((SINOPSIS.SinopsisID)="+sinopsisID.ToString()+"))";

				OleDbCommand cInsert = new OleDbCommand(sQ,_Connection,_trans);
				int n = cInsert.ExecuteNonQuery();
				System.Diagnostics.Trace.Assert(n==1,"trebao je jedan red biti");
				// This must run between the two inserts, because its result becomes the SinopsisID
				// of every copied item.
				newSinopsisID = GetLastID("SINOPSIS","SinopsisID");
				
				sQ = "INSERT INTO STAVKA_SINOPSIS ( SinopsisID, BlokID, PlayItemID ) ";
				sQ = sQ + "SELECT " + newSinopsisID.ToString() +" AS Expr1, STAVKA_SINOPSIS.BlokID, ";
				sQ += "STAVKA_SINOPSIS.PlayItemID FROM STAVKA_SINOPSIS WHERE ";
				sQ = sQ + "(((STAVKA_SINOPSIS.SinopsisID)=" + sinopsisID.ToString() + ")) ";
				sQ += "ORDER BY STAVKA_SINOPSIS.StavkaSinopsisaID";
				cInsert.CommandText = sQ;
				cInsert.ExecuteNonQuery();
				_trans.Commit();
			}
			catch(Exception ex)
			{
				_trans.Rollback();
				throw ex;
			}
			return newSinopsisID;
		}
	}
}
