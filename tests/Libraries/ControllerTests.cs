/*
 * Checks that ControllerBase.GetCommands returns one ControllerCommandInfo per IController method
 * marked with ControllerCommand, carrying the attribute's caption and category and an Activate
 * that calls the method. DjelaController records each call in Done.
 */
extern alias sysdata;
using System;
using System.Collections;
using sysdata::System.Data;
using BelveTro.Common;
using BelveTro.Common.UI;
using Xunit;

namespace Tests.Libraries
{
	/// <summary>
	/// The controller framework: a controller's commands are its methods marked with
	/// ControllerCommandAttribute, and a host runs them by their caption.
	/// </summary>
	public class ControllerTests
	{
		private class DjelaController : IController
		{
			public ArrayList Done = new ArrayList();

			[ControllerCommand("Novo djelo", "Uređivanje")]
			public void NovoDjelo()
			{
				Done.Add("novo");
			}

			[ControllerCommand("Ispis", "Izvještaji")]
			public void Ispis()
			{
				Done.Add("ispis");
			}

			/// <summary>
			/// This method is not marked, so it must not appear among the commands.
			/// </summary>
			public void NijeNaredba()
			{
				Done.Add("ne");
			}

			/// <summary>
			/// The IController members do nothing, since only the marked methods matter to this
			/// test.
			/// </summary>
			public bool Choose(ref int ObjectID, DataSet Data) { return false; }
			public bool Add(out int ObjectID, DataSet Data) { ObjectID = 0; return false; }
			public bool Edit(int ObjectID, DataSet Data) { return false; }
			public bool Delete(int ObjectID, DataSet Data) { return false; }
			public bool Add(out int ObjectID) { ObjectID = 0; return false; }
			public bool Edit(int ObjectID) { return false; }
			public bool Delete(int ObjectID) { return false; }
			public string BrowseName { get { return "Djela"; } }
			public IAsyncGridLayout GridLayout { get { return null; } }
			public void FormatGrid(AsyncDbGrid Grid) { }
			public IHost Host { get { return null; } set { } }
		}

		[Fact]
		public void TheMarkedMethodsAreTheCommandsAndActivateRunsThem()
		{
			DjelaController controller = new DjelaController();

			ControllerCommandInfo[] commands = ControllerBase.GetCommands(controller);

			Hashtable byCaption = new Hashtable();
			foreach (ControllerCommandInfo c in commands)
				byCaption[c.Caption] = c;
			// There are two commands; NijeNaredba and the IController members are left out.
			Assert.Equal(2, commands.Length);
			Assert.Equal("Izvještaji", ((ControllerCommandInfo)byCaption["Ispis"]).Category);
			((ControllerCommandInfo)byCaption["Ispis"]).Activate();
			((ControllerCommandInfo)byCaption["Novo djelo"]).Activate();
			// Done holds the calls in the order Activate ran them, not the order in which the
			// methods are declared.
			Assert.Equal(new object[] { "ispis", "novo" }, controller.Done.ToArray());
		}
	}
}
