/*
 * Exercises the block and show editors and their list forms against a fresh AppDatabase. A block
 * is saved as a SAVED_QUERIES row holding its name and search string, and a show as an EMISIJE row
 * with one STAVKA_EMISIJE row per block share. The editors must refuse bad input with a message
 * box and not close with OK. Each editor test clicks OK and then calls UpdateDatabase itself, so
 * saving is the caller's step after the dialog succeeds. The list forms must refuse to delete an
 * entry that another record still uses.
 */
extern alias sysdata;
using System;
using sysdata::System.Data;
using System.Windows.Forms;
using ALTALOR;
using Tests.Data;
using Xunit;

namespace Tests.Planning
{
	/// <summary>
	/// Novi blok glazbe / Pregled blokova and Nova emisija / Pregled emisija.
	/// </summary>
	public class BlockAndShowTests
	{
		[Fact]
		public void ANewBlockIsSavedWithItsNameAndSearch()
		{
			using (AppDatabase db = new AppDatabase())
			{
				int pop = db.AddCategory(1, "Pop");
				frmBlok f = new frmBlok();
				Gui.Show(f);
				Gui.Find<TextBox>(f, "txtNazivBloka").Text = "Pop blok";
				// The search string, '9:' plus the category ID, is expected back unchanged in
				// QueryData.
				Gui.Find<BelveTro.UI.AttribSearch>(f, "attribSearch").SearchParameters = "9:" + pop.ToString();
				Gui.Click(f, "buttOK");
				Assert.Equal(DialogResult.OK, f.DialogResult);
				// Saving is a separate call, made only after the dialog returned OK.
				f.UpdateDatabase();
				f.Dispose();

				DataTable t = db.Select("SELECT Title, QueryData FROM SAVED_QUERIES");
				Assert.Equal(1, t.Rows.Count);
				Assert.Equal("Pop blok", t.Rows[0]["Title"]);
				Assert.Equal("9:" + pop.ToString(), t.Rows[0]["QueryData"]);
			}
		}

		[Fact]
		public void AnOpenedBlockShowsItsSearchAndKeepsItWhenRenamed()
		{
			using (AppDatabase db = new AppDatabase())
			{
				int pop = db.AddCategory(1, "Pop");
				int block = db.AddBlock("Pop", pop);
				// Opening by SavedQueryID loads the stored name and search into the form.
				frmBlok f = new frmBlok(block);
				Gui.Show(f);
				Assert.Equal("Pop", Gui.Find<TextBox>(f, "txtNazivBloka").Text);
				Assert.Equal("9:" + pop.ToString(), Gui.Find<BelveTro.UI.AttribSearch>(f, "attribSearch").SearchParameters);
				Gui.Find<TextBox>(f, "txtNazivBloka").Text = "Pop hitovi";
				Gui.Click(f, "buttOK");
				f.UpdateDatabase();
				f.Dispose();

				// The same SavedQueryID now carries the new title, and its search is left as it
				// was.
				DataTable t = db.Select("SELECT Title, QueryData FROM SAVED_QUERIES WHERE SavedQueryID = ?", block);
				Assert.Equal("Pop hitovi", t.Rows[0]["Title"]);
				Assert.Equal("9:" + pop.ToString(), t.Rows[0]["QueryData"]);
			}
		}

		[Fact]
		public void ABlockWithoutANameIsRefused()
		{
			using (AppDatabase db = new AppDatabase())
			{
				frmBlok f = new frmBlok();
				Gui.Show(f);
				// One message box, answered OK, is expected for the empty name, and the form must
				// not close with OK.
				Dialogs boxes = Gui.Answer("OK", delegate { Gui.Click(f, "buttOK"); });
				Assert.Single(boxes.Texts);
				Assert.NotEqual(DialogResult.OK, f.DialogResult);
				f.Dispose();
			}
		}

		/// <summary>
		/// Pregled blokova: a block that a show uses stays; an unused one is deleted.
		/// </summary>
		[Fact]
		public void OnlyABlockNoShowUsesIsDeleted()
		{
			using (AppDatabase db = new AppDatabase())
			{
				int pop = db.AddCategory(1, "Pop");
				// The A and B prefixes let the test take index 0 of the list as the used block and
				// index 1 as the free one.
				int used = db.AddBlock("A korišten", pop);
				db.AddBlock("B slobodan", pop);
				// Show Jutro uses only the first block, at 100 %.
				db.AddShow("Jutro", new int[] { used }, new int[] { 100 });
				frmPregledBlokova f = new frmPregledBlokova();
				Gui.Show(f);

				Gui.Select(f, "listBlokovi", 0);
				Dialogs refused = Gui.Answer("Yes", delegate { Gui.Click(f, "btnObrisi"); });
				// The refusal names the show that uses the block.
				Assert.Contains("Jutro", refused.AllText);
				Gui.Select(f, "listBlokovi", 1);
				Gui.Answer("Yes", delegate { Gui.Click(f, "btnObrisi"); });
				f.Dispose();

				DataTable t = db.Select("SELECT SavedQueryID FROM SAVED_QUERIES");
				Assert.Equal(1, t.Rows.Count);
				// Only the block Jutro uses is left.
				Assert.Equal(used, Convert.ToInt32(t.Rows[0][0]));
			}
		}

		/// <summary>
		/// Adds the blocks to a new show and types their shares, as a user does.
		/// </summary>
		private static frmEmisija NewShow(string name, string[] shares)
		{
			frmEmisija f = new frmEmisija();
			Gui.Show(f);
			Gui.Find<TextBox>(f, "txtNazivEmisije").Text = name;
			Gui.Find<TextBox>(f, "txtOpisEmisije").Text = "Opis";
			ListView all = Gui.Find<ListView>(f, "lstSviBlokovi");
			// Each pass moves the i-th available block into the show, then selects the same index
			// in the show's list to type its share, so the shares follow the order in which blocks
			// were added.
			for (int i = 0; i < shares.Length; i++)
			{
				Gui.Select(f, "lstSviBlokovi", i);
				Gui.Click(f, "buttUbaci");
				Gui.Select(f, "lstBlokoviUEmisiji", i);
				Gui.Find<TextBox>(f, "txtZastupljenostBloka").Text = shares[i];
			}
			return f;
		}

		[Fact]
		public void ANewShowIsSavedWithItsBlockShares()
		{
			using (AppDatabase db = new AppDatabase())
			{
				int pop = db.AddCategory(1, "Pop");
				int a = db.AddBlock("Pop", pop);
				int b = db.AddBlock("Rock", pop);
				// 60 and 40 sum to 100, the total the editor requires.
				frmEmisija f = NewShow("Jutro", new string[] { "60", "40" });
				Gui.Click(f, "buttOK");
				Assert.Equal(DialogResult.OK, f.DialogResult);
				f.UpdateDatabase();
				f.Dispose();

				DataTable show = db.Select("SELECT EmisijaID, NazivEmisije, VlasnikID FROM EMISIJE");
				Assert.Equal(1, show.Rows.Count);
				Assert.Equal("Jutro", show.Rows[0]["NazivEmisije"]);
				// The owner is the logged-in user.
				Assert.Equal((int)db.UserID, Convert.ToInt32(show.Rows[0]["VlasnikID"]));
				// Ordered by BlokID, so row 0 is block a with 60 and row 1 is block b with 40.
				DataTable items = db.Select("SELECT BlokID, ZastupljenostBloka FROM STAVKA_EMISIJE WHERE EmisijaID = ? ORDER BY BlokID", show.Rows[0]["EmisijaID"]);
				Assert.Equal(2, items.Rows.Count);
				Assert.Equal(a, Convert.ToInt32(items.Rows[0]["BlokID"]));
				Assert.Equal(60, Convert.ToInt32(items.Rows[0]["ZastupljenostBloka"]));
				Assert.Equal(b, Convert.ToInt32(items.Rows[1]["BlokID"]));
				Assert.Equal(40, Convert.ToInt32(items.Rows[1]["ZastupljenostBloka"]));
			}
		}

		/// <summary>
		/// Shares must sum to 100, and a cleared share box is a mistake, not a crash.
		/// </summary>
		[Theory]
		[InlineData("50", "40", "Suma zastupljenosti")]
		[InlineData("100", "", "Unesite zastupljenost bloka Rock")]
		public void WrongSharesAreRefused(string first, string second, string message)
		{
			using (AppDatabase db = new AppDatabase())
			{
				int pop = db.AddCategory(1, "Pop");
				db.AddBlock("Pop", pop);
				db.AddBlock("Rock", pop);
				// The first case sums to 90; the second leaves Rock's share empty, which must
				// bring a message naming the block rather than an exception.
				frmEmisija f = NewShow("Jutro", new string[] { first, second });
				Dialogs boxes = Gui.Answer("OK", delegate { Gui.Click(f, "buttOK"); });
				Assert.Contains(message, boxes.AllText);
				Assert.NotEqual(DialogResult.OK, f.DialogResult);
				f.Dispose();
				// No EMISIJE row means the refused show was not saved.
				Assert.Equal(0, db.Scalar("SELECT COUNT(*) FROM EMISIJE"));
			}
		}

		/// <summary>
		/// Pregled emisija: a show that has a time plan stays.
		/// </summary>
		[Fact]
		public void AShowWithATimePlanIsNotDeleted()
		{
			using (AppDatabase db = new AppDatabase())
			{
				int pop = db.AddCategory(1, "Pop");
				int block = db.AddBlock("Pop", pop);
				int show = db.AddShow("A planirana", new int[] { block }, new int[] { 100 });
				db.AddShow("B bez plana", new int[] { block }, new int[] { 100 });
				// A plan for show A on Mondays through January 2006, 8:00 to 9:00; show B gets
				// none.
				db.AddPlan(show, new DateTime(2006, 1, 2), new DateTime(2006, 1, 30), DayOfWeek.Monday, 8, 0, 9, 0);
				frmPregledEmisija f = new frmPregledEmisija();
				Gui.Show(f);

				Gui.Select(f, "lstDefiniraneEmisije", 0);
				Dialogs refused = Gui.Answer("Yes", delegate { Gui.Click(f, "buttObrisi"); });
				// The refusal reports how many time plans hold the show: one here.
				Assert.Contains("1 terminskih planova", refused.AllText);
				Gui.Select(f, "lstDefiniraneEmisije", 1);
				Gui.Answer("Yes", delegate { Gui.Click(f, "buttObrisi"); });
				f.Dispose();

				DataTable t = db.Select("SELECT EmisijaID FROM EMISIJE");
				Assert.Equal(1, t.Rows.Count);
				// Show B, which has no plan, was deleted.
				Assert.Equal(show, Convert.ToInt32(t.Rows[0][0]));
			}
		}
	}
}
