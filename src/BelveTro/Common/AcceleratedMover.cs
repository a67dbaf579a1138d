using System;
using System.ComponentModel;
using System.Windows.Forms ;
namespace BelveTro.Common 
{
	/// <summary>
	/// Provides acceleration capabilities for scrollbars.
	/// </summary>
	public class AcceleratedMover : System.ComponentModel.Component
	{
		#region Initialization
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public AcceleratedMover(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public AcceleratedMover()
		{
			InitializeComponent();
		}

		public AcceleratedMover(int value)
		{
			InitializeComponent();

			InitialPosition = value;
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		private int _targetPosition;
		private int _currentPosition;
		private int _movingSpeed;

		public int TargetPosition
		{
			get { return _targetPosition; }
			set { _targetPosition = value; }
		}
		public int CurrentPosition
		{
			get { return _currentPosition; }
			set { _currentPosition = value; }
		}
		public int InitialPosition
		{
            // Puts current and target at the same value with zero speed, so Move returns false
            // until a new target is set.
            set { _currentPosition = value; _targetPosition = value; _movingSpeed = 0; }
		}


		/// <summary>
		/// This method moves a framework element by a certain amount, depending on the current speed and 
		/// distance to target. This method should be called each time the timer ticks.
		/// </summary>
		/// <returns>True if further calls to Move are expected to change CurrentPosition</returns>
		public bool Move()
		{
			bool ret = false;
			// Braking distance at the current speed: slowing by one each tick from speed 4 covers
			// 4+3+2+1 = 10 positions, plus one to spare, so 11.
			int targetreach=Math.Abs(_movingSpeed)*(Math.Abs(_movingSpeed)+1)/2+1; //positions that would target be reached at full stop 
			// Caps the braking distance for short trips; with 4 positions left it is 4*5/8 = 2, so
			// braking starts later and small moves don't creep.
			int cliping			= Math.Abs(_targetPosition-_currentPosition)*(Math.Abs(_targetPosition-_currentPosition)+1)/8;
			targetreach=Math.Min(targetreach,cliping);

			if(_currentPosition<_targetPosition)
			{
				// Speed up while moving away from the target or while still farther out than the
				// braking distance; otherwise brake.
				if((_movingSpeed<0)||(_targetPosition-_currentPosition>targetreach))
				{
					_movingSpeed++;
				} 
				else
				{
					_movingSpeed--;
				}

				_currentPosition+=_movingSpeed;
				// Overshooting the target snaps to it and stops, so the position never passes the
				// target.
				if(_currentPosition>_targetPosition)
				{
					_currentPosition=_targetPosition;
					_movingSpeed=0;
				}
				ret = true;
			} 
			else if (_currentPosition>_targetPosition)
			{
				if((_movingSpeed>0)||(_currentPosition-_targetPosition>targetreach))
				{
					_movingSpeed--;
				} 
				else
				{
					_movingSpeed++;
				}
				_currentPosition+=_movingSpeed;
				if(_currentPosition<_targetPosition) 
				{
					_currentPosition=_targetPosition;
					_movingSpeed=0;
				}
				ret = true;
			}

			// Clears any speed left over on arrival so the next target change starts from rest.
			if(_currentPosition == _targetPosition)
			{
				_movingSpeed=0;
			}

			return ret;
		}
	}
}
