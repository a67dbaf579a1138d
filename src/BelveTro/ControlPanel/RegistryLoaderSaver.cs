/*
 * Stores each table of a settings DataSet as a subkey under SOFTWARE\BelveTro in HKLM, with one
 * registry value per column. Tables named in excludeTables are skipped both ways. Loading builds
 * one row per table from the stored values, using 0 for values that are absent. LibraryButtons
 * gets six rows instead, one per button 0 to 5. Saving writes the same layout back through
 * WriteColumnToRegistry.
 */
using System;
using Microsoft.Win32;
using System.Data;
using System.Collections;
using System.Windows.Forms;

namespace BelveTro.ControlPanel
{
	public class RegistryLoaderSaver
	{
		public RegistryLoaderSaver()
		{
		}

		public static bool LoadSettingsFromRegistry (dsSettings ds, ArrayList excludeTables)
		{
			string appRoot = @"SOFTWARE\BelveTro\";
			RegistryKey app = Registry.LocalMachine;
			foreach (DataTable dataTable in ds.Tables){
				if (!excludeTables.Contains(dataTable.TableName)){
					RegistryKey subKey = app.OpenSubKey (appRoot+dataTable.TableName);
					// Loading stops here with false after the warning, and tables filled earlier
					// in the loop keep their new rows.
					if (subKey==null){
						MessageBox.Show("BelveTro nikad nije bio pokrenut na ovom računalu. Molimo, pokrenite i ugasite ga bar jednom.","Greška",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return false;
					}
					switch (dataTable.TableName){
						case "LibraryButtons":
							for (int i=0;i<=5;i++){
								DataRow newRow=dataTable.NewRow();
								foreach (DataColumn column in dataTable.Columns){
									// The button number replaces "X" in the column name, so column
									// "NameX" for i = 2 reads value "Name2".
									newRow[column.ColumnName]= subKey.GetValue(column.ColumnName.Replace("X",i.ToString()),(object) 0);
								}
								// ButtonNo is set after the column loop, so it overrides whatever
								// value was read for that column.
								newRow["ButtonNo"]=(object)i;
								dataTable.Rows.Add(newRow);
							}
							break;
						default:
							DataRow nRow=dataTable.NewRow();
							foreach (DataColumn column in dataTable.Columns){
									nRow[column.ColumnName]= subKey.GetValue(column.ColumnName,(object) 0);
							}
							dataTable.Rows.Add(nRow);
							break;
					}
				}
			}
		return true;
		}

		public static void SaveSettingsToRegistry (dsSettings ds, ArrayList excludeTables)
		{
			string appRoot = @"SOFTWARE\BelveTro\";
			RegistryKey app = Registry.LocalMachine;
			foreach (DataTable dataTable in ds.Tables){
				if (!excludeTables.Contains(dataTable.TableName)){
					RegistryKey subKey = app.CreateSubKey (appRoot+dataTable.TableName);
					switch (dataTable.TableName){
						case "LibraryButtons":
							for (int i=0;i<=5;i++){
								foreach (DataColumn column in dataTable.Columns){
									// Row i is taken as button i, so the table needs at least six
									// rows.
									WriteColumnToRegistry (subKey,column.ColumnName.Replace("X",i.ToString()),column.DataType,dataTable.Rows[i][column.ColumnName]);
								}
							}
							break;
						default:
							foreach (DataColumn column in dataTable.Columns){
								// Only the first row is written for ordinary tables.
								WriteColumnToRegistry (subKey,column.ColumnName,column.DataType,dataTable.Rows[0][column.ColumnName]);
							}
							break;
					}
				}
			}
		}

		public static void WriteColumnToRegistry (RegistryKey SubKey, string ColumnName, Type ColumnType, object Value)
		{
			// Booleans are stored as 1 or 0.
			if (ColumnType==typeof (bool)){
				if ((bool) Value)
					SubKey.SetValue (ColumnName,(object)1);
				else
					SubKey.SetValue (ColumnName,(object)0);
			}
			else{
				// A DBNull value is written as 0 only for int columns; any other column type
				// throws.
				if (Value==System.DBNull.Value){
						if (ColumnType==typeof (int))
							SubKey.SetValue (ColumnName,(object)0);
						else 
							throw new Exception ("za kolonu "+ColumnName+" sam dobio null vrijednost");
				}
				else SubKey.SetValue (ColumnName,Value);
			}
		}
	}
}
