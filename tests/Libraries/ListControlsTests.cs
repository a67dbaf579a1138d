/*
 * Checks four list controls inside real forms: PlayListCtrl scrolling its rows, ListViewSearch
 * finding items as keys reach a ListView, ctlList calling its owner on a new selection, and
 * MyDataGrid not taking F3 and Insert. The Invoke helper calls protected handlers such as
 * OnKeyPress through reflection, so key presses and column clicks are simulated without real
 * input.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ALTALOR;
using BelveTro.UI;
using Xunit;

namespace Tests.Libraries
{
	/// <summary>
	/// The list controls of the library: the play-list box (PlayListCtrl), the type-to-search of a ListView
	/// (ListViewSearch), the titled list that tells its owner of a new selection (ctlList)
	/// and the data grid that leaves F3 and Insert to the form (MyDataGrid).
	/// </summary>
	public class ListControlsTests
	{
		private static void Invoke(Control control, string method, object args)
		{
			Type type = control.GetType();
			MethodInfo m = null;
			// DeclaredOnly finds a method only on the type that declares it, so the loop climbs
			// the base types until one does. If none does, type becomes null and the next
			// GetMethod call throws NullReferenceException.
			while (m == null)
			{
				m = type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				type = type.BaseType;
			}
			m.Invoke(control, new object[] { args });
		}

		[Fact]
		public void ThePlayListShowsItsItemsAndScrollsToTheOneAsked()
		{
			using (Form form = new Form())
			{
				PlayListCtrl list = new PlayListCtrl();
				// The height is five rows plus 4 pixels, so five items fit at once, and the
				// TopIndex check below relies on that.
				list.Size = new Size(400, 5 * list.ItemHeight + 4);
				form.ClientSize = new Size(420, 400);
				form.Controls.Add(list);
				DateTime start = new DateTime(2006, 1, 15, 10, 0, 0);
				for (int i = 0; i < 20; i++)
				{
					PlayListPlayItem item = new PlayListPlayItem();
					item.Rbr = i + 1;
					item.StartTime = start.AddMinutes(3 * i);
					item.Title = "Pjesma " + (i + 1);
					item.Performer = "Izvođač";
					item.Length = 180f;
					item.ItemColor = Color.White;
					list.Items.Add(item);
				}
				form.Show();
				list.Refresh();
				// Showing the form and pumping messages lets the list lay itself out before
				// scrolling is checked.
				Application.DoEvents();

				Assert.Equal(32, list.ItemHeight);
				list.EnsureVisible(15);
				Assert.True(list.TopIndex <= 15 && 15 < list.TopIndex + 5, "top " + list.TopIndex);
				// An item above the top becomes the new top row, while item 15, further down, only
				// has to land among the five visible rows.
				list.EnsureVisible(2);
				Assert.Equal(2, list.TopIndex);
				list.Refresh();
			}
		}

		[Fact]
		public void TypingIntoTheListFindsTheFirstItemFromTheTypedText()
		{
			using (Form form = new Form())
			{
				ListView view = new ListView();
				view.View = View.Details;
				view.Columns.Add("Naslov", 100, HorizontalAlignment.Left);
				view.Columns.Add("Izvođač", 100, HorizontalAlignment.Left);
				foreach (string[] row in new string[][] { new string[] { "Apple", "Zbor" }, new string[] { "Banana", "Yeti" }, new string[] { "Bistro", "Xaver" }, new string[] { "Cherry", "Abba" } })
					view.Items.Add(new ListViewItem(row));
				form.Controls.Add(view);
				Gui.Show(form);
				ListViewSearch search = new ListViewSearch();
				search.ControledListView = view;

				// "b", "x", Backspace and "i" leave "bi", which matches "Bistro" but not "Banana",
				// ignoring case. After Enter the focused item is row 2.
				Invoke(view, "OnKeyPress", new KeyPressEventArgs('b'));
				Invoke(view, "OnKeyPress", new KeyPressEventArgs('x'));
				Invoke(view, "OnKeyPress", new KeyPressEventArgs((char)Keys.Back));
				Invoke(view, "OnKeyPress", new KeyPressEventArgs('i'));
				Invoke(view, "OnKeyPress", new KeyPressEventArgs((char)Keys.Enter));
				Assert.Same(view.Items[2], view.FocusedItem);

				// After a click on the second column's header the search runs in that column.
				Invoke(view, "OnColumnClick", new ColumnClickEventArgs(1));
				// "z" now matches "Zbor" in the second column, which is on row 0.
				Invoke(view, "OnKeyPress", new KeyPressEventArgs('z'));
				Invoke(view, "OnKeyPress", new KeyPressEventArgs((char)Keys.Enter));
				Assert.Same(view.Items[0], view.FocusedItem);
			}
		}

		private class Owner : ctlListOwner
		{
			public int Calls;

			public void SelectedIndexChanged()
			{
				Calls++;
			}
		}

		[Fact]
		public void TheListTellsItsOwnerOfEveryNewSelection()
		{
			using (Form form = new Form())
			{
				Owner owner = new Owner();
				ctlList list = new ctlList(owner);
				list.Naziv = "Blokovi";
				list.Columns.Add("Naziv", 200, HorizontalAlignment.Left);
				list.Items.Add("Jutarnji");
				list.Items.Add("Večernji");
				form.Controls.Add(list);
				Gui.Show(form);

				// Selecting an item in code, with no click, is enough to call the owner once
				// messages are pumped.
				list.Items[1].Selected = true;
				Application.DoEvents();

				Assert.True(owner.Calls > 0);
				Assert.Equal("Večernji", list.SelectedItems[0].Text);
			}
		}

		[Fact]
		public void TheGridLeavesF3AndInsertToTheForm()
		{
			MyDataGrid grid = new MyDataGrid();
			MethodInfo dialogKey = typeof(MyDataGrid).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance);

			// False means the grid leaves F3 and Insert unhandled, so the form can act on them.
			Assert.Equal(false, dialogKey.Invoke(grid, new object[] { Keys.F3 }));
			Assert.Equal(false, dialogKey.Invoke(grid, new object[] { Keys.Insert }));
		}
	}
}
