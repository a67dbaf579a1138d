using System.Drawing;

namespace FenteLor
{
	/// <summary>
	/// The fields of VuMeterControl: the designer's container, the bitmaps and the values that
	/// the properties in VuMeterControl.cs set and OnPaint draws.
	/// </summary>
	public partial class VuMeterControl
	{
		private System.ComponentModel.IContainer components;

		private Image _back;
		private Image _leftOn;
		private Image _rightOn;
		private Image _leftPeak;
		private Image _rightPeak;

		private float _leftValue;
		private float _rightValue;
		private float _leftPeakValue;
		private float _rightPeakValue;

		private int _leftX;
		private int _leftY;
		private int _rightX;
		private int _rightY;
		private int _peakHeight;
	}
}
