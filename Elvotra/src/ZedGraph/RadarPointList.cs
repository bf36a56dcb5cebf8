using System;
using System.Collections.Generic;

namespace ZedGraph
{
	/// <summary>
	/// An implementation of <see cref="IPointList"/> that places the stored radius values
	/// on points equally spaced around a circle, for use as a radar plot.
	/// The list wraps around so that the last point repeats the first one.
	/// </summary>
	[ Serializable()]
    public class RadarPointList : List<PointPair>, IPointListEdit
	{
		#region Fields

		/// <summary>
		/// private field that summarizes the rotation
		/// </summary>
		private bool _clockwise = true;
		/// <summary>
		/// Rotation in degrees. At 90 the first point lies straight up, because cos 90° = 0 and sin
		/// 90° = 1.
		/// </summary>
		private double _rotation = 90.0;

		#endregion

		#region Constructors
		/// <summary>
		/// Default constructor - just create storage for the data
		/// </summary>
		public RadarPointList() : base()
		{
		}

		/// <summary>
		/// The copy constructor
		/// </summary>
		/// <remarks>This adds the same <see cref="PointPair"/> instances as the original
		/// RadarPointList, so the points themselves are shared.
		/// </remarks>
		/// <param name="rhs">The RadarPointList from which to copy</param>
		public RadarPointList( RadarPointList rhs )
		{
			// rhs.Count counts the closing point too, which is not stored.
			for  ( int i=0; i<rhs.Count - 1; i++ )
				this.Add( rhs.GetAt( i ));
		}
		#endregion
 
        #region ICloneable Members

        object ICloneable.Clone()
        {
            return Clone();
        }

        public RadarPointList Clone()
		{
			return new RadarPointList( this );
        }

        #endregion

        #region Properties
        /// <summary>
		/// Gets or sets the coordinates of a graph point at the specified index
		/// </summary>
		/// <param name="index">The ordinal position of the items to be retreived.
		/// Index values must be  greater than or equal to zero, and less than
		/// the number of points in the list (<see cref="IPointList.Count"/>).
		/// </param>
		public PointPair this[ int index ]
		{
			get 
			{ 
				// Count is one more than the stored points, so the last index wraps to point 0 and
				// closes the polygon. Example: 4 stored values give Count 5, and index 4 returns
				// point 0.
				int count = this.Count;
				if ( index == count - 1 )
					index = 0;
				if ( index < 0 || index >= count )
					return null;

				PointPair pp = base[index];
				// Equally spaced around a circle
				double angle = _rotation * Math.PI / 180.0;
				// The step is 2π/(Count-1), one share per stored point. Example: with 4 points,
				// clockwise, rotation 90, index 1 lands at 0°, on the right.
				double theta = angle + ( _clockwise ? -1.0 : 1.0 ) * ((double)index / (double)(count - 1) * 2.0 * Math.PI);
				// The stored Y is the radius. The stored X is unused.
				double x = pp.Y * Math.Cos( theta );
				double y = pp.Y * Math.Sin( theta );
				return new PointPair( x, y, pp.Z, (string)pp.Tag );
			}
			set 
			{
				int count = this.Count;
				if ( index == count - 1 )
					index = 0;
				if ( index < 0 || index >= count )
					return;

				PointPair pp = base[index];
				// Only the distance from the origin is kept as the new radius. The angle of the
				// value is dropped.
				pp.Y = Math.Sqrt( value.X * value.X + value.Y * value.Y );
			}
		}

		public bool Clockwise
		{
			get { return _clockwise; }
			set { _clockwise = value; }
		}

		public double Rotation
		{
			get { return _rotation; }
			set { _rotation = value; }
		}

		private PointPair GetAt(int index)
		{
			return base[ index ];
		}

		public new int Count
		{
			get { return base.Count + 1; }
		}
        #endregion

        #region Methods

        public void Add( double r, double z )
		{
			// X is Missing because the position comes from the index, not from stored data.
			base.Add( new PointPair( PointPair.Missing, r, z ) );
		}
		#endregion
	}
}
