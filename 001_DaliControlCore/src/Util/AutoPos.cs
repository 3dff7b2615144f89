/*
 * Produces a sequence of positions for placing option texts, starting at (50, 50) and moving right
 * in steps of 50. Once X exceeds 800, the next position wraps to X 50 one row lower. The first
 * NextPos returns the start point unchanged and each later read moves on, so reading NextPos
 * changes state.
 */
using GeometryLib;

namespace DaliControl.Core.Util
{
	/// <summary>
	///     Klasse für automatische Optionstextpositionierung.
	/// </summary>
	public class AutoPos
	{
		private bool _initialValue = true;

		private readonly double _maxX = 800;
		private readonly double _startX = 50;
		private readonly double _startY = 50;
		private readonly double _step = 50;

		private Vec2 _currentPos;

		public AutoPos()
		{
			_currentPos = new Vec2(_startX, _startY);
		}

		/// <summary>
		///     Gibt die Position zurück, die zuletzt zurückgegeben wurde.
		/// </summary>
		public Vec2 CurrentPos
		{
			get { return _currentPos; }
		}

		/// <summary>
		///     Gibt die nächst zu verwendende Position zurück.
		/// </summary>
		public Vec2 NextPos
		{
			get
			{
				// Für den ersten Aufruf wird die "normal berechnete" Position zurückgegeben, damit man vielleicht noch
				// eine Option verwenden kann, die "links oben voll dichtgedrückt" an der Leuchte steht.
				if(_initialValue)
				{
					_initialValue = false;
					return _currentPos;
				}

				// Example: X 800 is not over the limit, so it becomes 850; the following read then
				// wraps to (50, Y plus 50).
				if(_currentPos.X > _maxX)
				{
					_currentPos.Y += _step;
					_currentPos.X = _startX;
				}
				else
				{
					_currentPos.X += _step;
				}
				return _currentPos;
			}
		}

	}
}
