// Stand-in for the Janus Systems ExplorerBar library (Janus.Windows.ExplorerBar): the format style of the bar,
// its groups and items. A plain holder of the settings frmMain gives; ExplorerBar paints with the colours.
using System;
using System.Drawing;

namespace Janus.Windows.ExplorerBar
{
	public class FormatStyle
	{
		private Color _backColor = Color.Empty;
		private Color _backColorGradient = Color.Empty;
		private Color _foreColor = Color.Empty;
		private BackgroundGradientMode _gradientMode = BackgroundGradientMode.None;
		private ForegroundThemeStyle _foregroundThemeStyle = ForegroundThemeStyle.None;
		private float _blend;

		internal event EventHandler Changed;

		public Color BackColor
		{
			get { return _backColor; }
			set { _backColor = value; OnChanged(); }
		}

		public Color BackColorGradient
		{
			get { return _backColorGradient; }
			set { _backColorGradient = value; OnChanged(); }
		}

		// The name is spelt as the callers spell it.
		public BackgroundGradientMode BackgrodunGradientMode
		{
			get { return _gradientMode; }
			set { _gradientMode = value; OnChanged(); }
		}

		public ForegroundThemeStyle ForegroundThemeStyle
		{
			get { return _foregroundThemeStyle; }
			set { _foregroundThemeStyle = value; }
		}

		public Color ForeColor
		{
			get { return _foreColor; }
			set { _foreColor = value; OnChanged(); }
		}

		public float Blend
		{
			get { return _blend; }
			set { _blend = value; }
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}
