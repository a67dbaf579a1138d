// Stand-in for the Janus Systems ExplorerBar library (Janus.Windows.ExplorerBar): the enumerations that the
// designer code of frmMain sets, written from those calls.
using System;

namespace Janus.Windows.ExplorerBar
{
	/// <summary>What an item is: a link raises ItemClick, a label is only text.</summary>
	public enum ItemType
	{
		Link,
		Label
	}

	/// <summary>Parts of the bar drawn in the system theme; kept as a setting only.</summary>
	[Flags]
	public enum ThemedArea
	{
		ClientArea = 1,
		GroupCaptions = 2,
		Groups = 4,
		CaptionText = 8,
		UIStatusBar = 16,
		UIGroupBox = 32
	}

	/// <summary>How BackColor runs into BackColorGradient.</summary>
	public enum BackgroundGradientMode
	{
		None,
		ForwardDiagonal
	}

	/// <summary>How a caption's text is drawn; kept as a setting only.</summary>
	public enum ForegroundThemeStyle
	{
		None,
		Shaded
	}
}
