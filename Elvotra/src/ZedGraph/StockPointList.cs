using System;
using System.Collections.Generic;

namespace ZedGraph
{
	/// <summary>
	/// A list of StockPt. Every Add and indexer set stores a new copy, so later changes to the
	/// caller's object do not reach the list.
	/// </summary>
	[Serializable]
	public class StockPointList : List<StockPt>, IPointListEdit, ICloneable
	{		
		public StockPointList() : base()
		{
			
		}

		// Copy Constructor
		public StockPointList( StockPointList rhs )
		{
			// Each point is copied, so the clone shares no points with the source.
			for ( int i = 0; i < rhs.Count; i++ )
			{
				StockPt pt = new StockPt( rhs[i] );
				this.Add( pt );
			}
		}

		/// <summary>
		/// Deep-Copy clone method for a <see cref="StockPointList"/> object
		/// </summary>
		/// <returns>A new, independent copy of this class</returns>
		object ICloneable.Clone() {return this.Clone(); }
		
		/// <summary>
		/// Deep-Copy clone method for a <see cref="StockPointList"/> object
		/// </summary>
		/// <returns>A new, independent copy of this class</returns>
		public StockPointList Clone()
		{
			StockPointList clone = new StockPointList( this );
			return clone;
		}
		
		/// <summary>
		/// Indexer to access the points in this list by index number
		/// </summary>
		public new PointPair this[int index]
		{
			// Hides the List<StockPt> indexer and returns PointPair. The setter wraps any
			// PointPair in a new StockPt so every element stays a StockPt.
			get
			{	
				return base[index];
			}
			set
			{	
				base[index] = new StockPt( value );
			}
		}

		
		/// <summary>
		/// Add a <see cref="StockPt"> to the current list.  Note that the value is copied.</see>
		/// </summary>
		/// <param name="point">The <see cref="StockPt" /> containing the data </param>
		public void Add( StockPt point )
		{
			base.Add( new StockPt( point ) );
		}

		/// <summary>
		/// Add a <see cref="PointPair"> to the current list.  Note that the value is copied.</see>
		/// </summary>
		/// <param name="point">The <see cref="PointPair" /> containing the data </param>
		public void Add( PointPair point )
		{
			base.Add( new StockPt( point ) );
		}

		/// <summary>
		/// Append a point with the given date and high value to the current list;
		/// the remaining values are set to <see cref="Double.MaxValue"/>.
		/// </summary>
		/// <param name="date">A double precision value specifying the timestamp</param>
		/// <param name="high">A double precision value specifying the high-value</param>
		public void Add( double date, double high )
		{
			// Low, open, close and volume are filled with Double.MaxValue.
			Add( new StockPt( date, high , Double.MaxValue, Double.MaxValue, Double.MaxValue, Double.MaxValue ) );
		}

		/// <summary>
		/// Append the high, low, open, close and volume values to the current list.
		/// </summary>
		/// <param name="date">A double precision value specifying the timestamp</param>
		/// <param name="high">A double precision value specifying the high-value</param>
    /// <param name="low">A double precision value specifying the low-value</param>
    /// <param name="open">A double precision value specifying the open value</param>
    /// <param name="close">A double precision value specifying the close value</param>
		/// <param name="vol">A double precision value specifying the volume rate</param>
		public void Add( double date, double high, double low, double open, double close, double vol )
		{
			StockPt pt = new StockPt( date, high, low, open, close, vol );
			this.Add( pt );
		}

		/// <summary>
		/// Returns the stored StockPt itself, not a copy, so changes made through it alter the
		/// list.
		/// </summary>
		public StockPt GetAt( int index )
		{
			return base[index];
		}
	}
}
