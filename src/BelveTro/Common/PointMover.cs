using System.Drawing;

namespace BelveTro.Common
{
	/// <summary>
	/// Klasa koja se ponaša kao običan point, no na promjenu
	/// koordinata se koristi AcceleratedMover za pomicanje.
	/// </summary>
	public class PointMover
	{
		/// <summary>
		/// Constructors and the InitialPosition setter always set both axes together, so the two
		/// movers start from the same point.
		/// </summary>
		AcceleratedMover _x = new AcceleratedMover();
		AcceleratedMover _y = new AcceleratedMover();
		
		/// <summary>
		/// Konstruktor klase
		/// </summary>
		/// <param name="x">Pocetna X koordinata</param>
		/// <param name="y">Pocetna Y koordinata</param>
		public PointMover(int x, int y)
		{
			_x.InitialPosition = x;
			_y.InitialPosition = y;
		}

		/// <summary>
		/// Konstruktor klase
		/// </summary>
		/// <param name="point">Pocetna koordinata</param>
		public PointMover(Point point)
		{
			_x.InitialPosition = point.X;
			_y.InitialPosition = point.Y;
		}

		/// <summary>
		/// Pomice točkicu.
		/// </summary>
		/// <returns>Pomice X ili Y</returns>
		public bool Move()
		{
			// Both axes are moved before the results are combined; a short-circuiting "_x.Move()
			// || _y.Move()" would stall Y while X is still moving.
			bool _movedX = _x.Move();
			bool _movedY = _y.Move();

			// True while at least one axis moved on this step.
			if(_movedX)
				return true;
			else
				return _movedY;
		}

		/// <summary>
		/// Trenutna pozicija pomicljive točkice
		/// </summary>
		public Point CurrentPosition
		{
			get{ return new Point( _x.CurrentPosition, _y.CurrentPosition ); }
		}

		/// <summary>
		/// Ciljna pozicija točkice
		/// </summary>
		public Point TargetPosition
		{
			get{ return new Point(_x.TargetPosition, _y.TargetPosition); }
			set
			{
				_x.TargetPosition = value.X;
				_y.TargetPosition = value.Y;
			}
		}

		/// <summary>
		/// Pocetna pozicija pomicljive točkice
		/// </summary>
		public Point InitialPosition
		{
			set
			{
				_x.InitialPosition = value.X;
				_y.InitialPosition = value.Y;
			}
		}
	}
}
