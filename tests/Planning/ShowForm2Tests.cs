/*
 * Checks that frmEmisija2 loads a show stored by hand and lists its blocks with their shares
 * divided by their greatest common divisor.
 */
using System;
using System.Windows.Forms;
using ALTALOR;
using Tests.Data;
using Xunit;

namespace Tests.Planning
{
	/// <summary>
	/// The older show form (frmEmisija2): a stored show opens with its blocks, their shares reduced
	/// by the greatest divisor they have in common (SimpleMath.LCD).
	/// </summary>
	public class ShowForm2Tests
	{
		[Fact]
		public void AStoredShowListsItsBlocksWithTheSharesReduced()
		{
			using (AppDatabase db = new AppDatabase())
			{
				// IDs are given explicitly so that the show's items can point at blocks 1 to 3.
				db.Execute("INSERT INTO SAVED_QUERIES (SavedQueryID, Title, QueryData) VALUES (1, 'Hitovi', '')");
				db.Execute("INSERT INTO SAVED_QUERIES (SavedQueryID, Title, QueryData) VALUES (2, 'Evergreen', '')");
				db.Execute("INSERT INTO SAVED_QUERIES (SavedQueryID, Title, QueryData) VALUES (3, 'Domaće', '')");
				db.Execute("INSERT INTO EMISIJE (EmisijaID, NazivEmisije, OpisEmisije, VlasnikID) VALUES (5, 'Jutro', 'jutarnji program', 1)");
				db.Execute("INSERT INTO STAVKA_EMISIJE (EmisijaID, BlokID, ZastupljenostBloka) VALUES (5, 1, 60)");
				db.Execute("INSERT INTO STAVKA_EMISIJE (EmisijaID, BlokID, ZastupljenostBloka) VALUES (5, 2, 20)");
				// 60, 20 and 20 share the divisor 20, so the list should show 3, 1 and 1.
				db.Execute("INSERT INTO STAVKA_EMISIJE (EmisijaID, BlokID, ZastupljenostBloka) VALUES (5, 3, 20)");

				using (frmEmisija2 form = new frmEmisija2(5))
				{
					Gui.Show(form);

					ListView blocks = Gui.Find<ListView>(form, "lstBlokoviUEmisiji");
					string shown = "";
					foreach (ListViewItem item in blocks.Items)
						shown += item.SubItems[0].Text + "=" + item.SubItems[1].Text + ";";
					// Blocks appear in the order of their items, each as title=share.
					Assert.Equal("Hitovi=3;Evergreen=1;Domaće=1;", shown);
					Assert.Equal("Jutro", Gui.Find<TextBox>(form, "txtNazivEmisije").Text);
				}
			}
		}
	}
}
