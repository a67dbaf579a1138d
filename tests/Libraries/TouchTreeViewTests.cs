/*
 * Drives TouchTreeView by keyboard on a shown form to check how nodes are selected and browsed.
 * NewTree gives the control every skin bitmap and shows it. Press raises the protected OnKeyDown
 * through reflection, then repaints and pumps messages so the control's response is in place
 * before the asserts. The first test builds a two-level tree, walks it with the arrow keys, Return
 * and Back, and counts root changes. The second checks that a virtual node's children are
 * requested once, on the first paint, through OnGetNodeChildData.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BelveTro.Common;
using BelveTro.UI;
using Xunit;

namespace Tests.Libraries
{
	/// <summary>
	/// The touch-screen tree: a row of nodes with the selected node's children in a column below,
	/// driven by the arrow keys, Return (into a child's level) and Back (out again). Its node
	/// collections tell it of every change.
	/// </summary>
	public class TouchTreeViewTests
	{
		/// <summary>
		/// Builds a solid-colour bitmap of the given size; the Graphics object is disposed before
		/// the bitmap is returned for use as a skin part.
		/// </summary>
		private static Bitmap Tile(int width, int height, Color color)
		{
			Bitmap b = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(b))
				g.Clear(color);
			return b;
		}

		/// <summary>
		/// A tree on a shown form, with every skin bitmap set (the control paints with them).
		/// </summary>
		private static TouchTreeView NewTree(Form form)
		{
			TouchTreeView tree = new TouchTreeView();
			tree.Size = new Size(400, 300);
			tree.TopLeft = Tile(4, 4, Color.Gray);
			tree.TopTile = Tile(4, 4, Color.Gray);
			tree.TopRight = Tile(4, 4, Color.Gray);
			tree.LeftTile = Tile(4, 4, Color.Gray);
			tree.Back = Tile(8, 8, Color.Black);
			tree.RightTile = Tile(4, 4, Color.Gray);
			tree.BottomLeft = Tile(4, 4, Color.Gray);
			tree.BottomTile = Tile(4, 4, Color.Gray);
			tree.BottomRight = Tile(4, 4, Color.Gray);
			tree.ParentOnLeft = Tile(3, 20, Color.Yellow);
			tree.ParentOnBack = Tile(3, 20, Color.Yellow);
			tree.ParentOnRight = Tile(3, 20, Color.Yellow);
			tree.ParentOffLeft = Tile(3, 20, Color.Olive);
			tree.ParentOffBack = Tile(3, 20, Color.Olive);
			tree.ParentOffRight = Tile(3, 20, Color.Olive);
			tree.ColumnOnLeft = Tile(3, 20, Color.Lime);
			tree.ColumnOnBack = Tile(3, 20, Color.Lime);
			tree.ColumnOnRight = Tile(3, 20, Color.Lime);
			tree.ColumnOffLeft = Tile(3, 20, Color.Green);
			tree.ColumnOffBack = Tile(3, 20, Color.Green);
			tree.ColumnOffRight = Tile(3, 20, Color.Green);
			tree.SelectedLeft = Tile(3, 20, Color.Red);
			tree.SelectedBack = Tile(3, 20, Color.Red);
			tree.SelectedRight = Tile(3, 20, Color.Red);
			form.Controls.Add(tree);
			Gui.Show(form);
			return tree;
		}

		private static void Press(TouchTreeView tree, Keys key)
		{
			// OnKeyDown is protected, so it is invoked through reflection on Control; the call
			// still dispatches to TouchTreeView's own override.
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { new KeyEventArgs(key) });
			// Refresh repaints at once and DoEvents handles queued messages, so anything the
			// control sets while painting is in place before the next assert.
			tree.Refresh();
			Application.DoEvents();
		}

		[Fact]
		public void NodesAddedToTheTreeAreBrowsedWithTheKeys()
		{
			using (Form form = new Form())
			{
				TouchTreeView tree = NewTree(form);
				int rootChanges = 0;
				// Counts OnRootChanged raises: the test expects one on entering a child's level
				// and one on leaving it.
				tree.OnRootChanged += delegate { rootChanges++; };

				TouchTreeNode pop = new TouchTreeNode("Pop");
				TouchTreeNode rock = new TouchTreeNode("Rock");
				tree.Nodes.Add(pop);
				tree.Nodes.Add(rock);
				rock.Nodes.Add(new TouchTreeNode("Klasik rock"));
				TouchTreeNode domaci = new TouchTreeNode("Domaći rock");
				rock.Nodes.Add(domaci);
				domaci.Nodes.Add(new TouchTreeNode("Osamdesete"));
				tree.Refresh();

				// The first root node is selected without any key press.
				Assert.Same(pop, tree.SelectedNode);
				Press(tree, Keys.Right);
				Assert.Same(rock, tree.SelectedNode);
				// Up from Rock selects domaci, the last of Rock's two children, rather than Klasik
				// rock.
				Press(tree, Keys.Up);
				Assert.Same(domaci, tree.SelectedNode);
				Assert.Same(rock, domaci.Parent);

				// Return on a child that has children makes its parent, Rock, the RootParentNode
				// and keeps domaci selected.
				Press(tree, Keys.Return);
				Assert.Equal(1, rootChanges);
				Assert.Same(rock, tree.RootParentNode);
				Assert.Same(domaci, tree.SelectedNode);
				// Down now moves within domaci's own column, to Osamdesete.
				Press(tree, Keys.Down);
				Assert.Equal("Osamdesete", tree.SelectedNode.Text);

				// Back leaves the level: RootParentNode returns to null and the selection goes
				// back to domaci, the node that was entered.
				Press(tree, Keys.Back);
				Assert.Equal(2, rootChanges);
				Assert.Null(tree.RootParentNode);
				Assert.Same(domaci, tree.SelectedNode);
			}
		}

		[Fact]
		public void AVirtualNodeAsksForItsChildrenWhenTheyAreFirstShown()
		{
			using (Form form = new Form())
			{
				TouchTreeView tree = NewTree(form);
				ArrayList asked = new ArrayList();
				tree.OnGetNodeChildData += delegate(TouchTreeNode node)
				{
					asked.Add(node.Text);
					node.Nodes.Add(new TouchTreeNode(node.Text + " 1"));
					node.Nodes.Add(new TouchTreeNode(node.Text + " 2"));
				};

				TouchTreeNode arhiva = new TouchTreeNode("Arhiva");
				arhiva.Virtual = true;
				tree.Nodes.Add(new TouchTreeNode("Danas"));
				tree.Nodes.Add(arhiva);
				// Adding a virtual node does not request its children; the request waits until
				// they are first shown.
				Assert.Empty(asked);
				// The first paint makes one request, for Arhiva only, because Danas is not
				// virtual.
				tree.Refresh();
				Assert.Equal(new object[] { "Arhiva" }, asked.ToArray());

				// Right selects Arhiva, then Down selects its first child, which the handler added
				// during the earlier paint.
				Press(tree, Keys.Right);
				Press(tree, Keys.Down);
				Assert.Equal("Arhiva 1", tree.SelectedNode.Text);
				// Once filled, the node is no longer virtual, so showing its children again does
				// not make a second request.
				Assert.False(arhiva.Virtual);
				Assert.Equal(new object[] { "Arhiva" }, asked.ToArray());
			}
		}
	}
}
