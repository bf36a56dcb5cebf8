using System;
using System.Drawing;
using OpenNETCF.GDIPlus;

namespace ZedGraph
{
	/// <summary>
	/// HiLowBarItem class is derived from the base <see cref="BarItem" /> class, and represents one
	/// set of High-Low bars on a <see cref="GraphPane" />.
	/// </summary>
	/// 
    /// <version> $Revision: 3.3 $ $Date: 2006/08/21 04:54:52 $ </version>
	[Serializable]
	public class HiLowBarItem : BarItem, ICloneable
	{
		/// <summary>
		/// Current schema value that defines the version of the serialized file
		/// </summary>
		public new const int schema3 = 11;


		#region Constructors

		/// <summary>
		/// Default constructor that accepts arrays of the double values to be displayed as High-Low
		/// bars.  All <see cref="PointPair.Z"/> values are set to <see cref="PointPair.Missing"/>
		/// </summary>
		/// <param name="label">Name of the curve.  If this name is null or empty, it will
		/// not appear on the <see cref="Legend"/></param>
		/// <param name="x">The array of independent x values for this <see cref="HiLowBarItem" /> curve.
		/// These values will be plotted against the <see cref="Axis" />. </param>
		/// <param name="y">The array of dependent y values for this <see cref="HiLowBarItem" /> curve.
		/// These values will be plotted against the dependent <see cref="Axis" />.  This array must
		/// be the same size or smaller as the x array.  If it is smaller, then the lengths of the
		/// x array will be truncated to match the size of the y array.</param>
		///	<param name="baseVal">The base values (lower bar) associated with this
		///	<see cref="HiLowBarItem" /> curve.  These values will be plotted against the dependent
		///	<see cref="Axis" />.  <see cref="PointPair.Y" /> defines the height of the bar.</param>
		/// <param name="color">A <see cref="Color" /> value representing the
		/// <see cref="LineItem" />.  The bars will be filled with semi-transparent shades of this same hue and
		/// lines will be drawn in this color.</param>
		public HiLowBarItem(string label, double[] x, double[] y, double[] baseVal, Color color)
			: this( label, new PointPairList( x, y, baseVal ), color ) { }

		/// <summary>
		/// Constructor that accepts an <see cref="IPointList" /> of
		/// <see cref="PointPair" /> items.
		/// </summary>
		/// <param name="label">Name of the curve.  If this name is null or empty, it will
		/// not appear on the <see cref="Legend"/></param>
		/// <param name="points">A collection of
		/// <see cref="PointPair">X,Y,Z
		/// triples</see> that define this <see cref="ErrorBarItem" />.
		/// <see cref="PointPair.X" /> values are plotted against the independent
		/// <see cref="Axis" /> (<see cref="XAxis" />
		/// or <see cref="YAxis" />). <see cref="PointPair.Y" /> values are plotted against the
		/// dependent axis.  The third
		/// value, <see cref="PointPair.Z"/> defines the height of the bar.
		/// </param>
		/// <param name="color">A <see cref="Color" /> value representing the
		/// <see cref="LineItem" />.  The bars will be filled with semi-transparent shades of this same hue and
		/// lines will be drawn in this color.</param>
		public HiLowBarItem( string label, IPointList points, Color color )
			: base( label, points, color ) { }

		/// <summary>
		/// The Copy Constructor
		/// </summary>
		/// <param name="rhs">The HiLowBarItem object from which to copy</param>
		public HiLowBarItem( HiLowBarItem rhs ) : base( rhs )
		{
			// Gives the copy its own Bar instead of sharing the one held by rhs, so changing the
			// fill or border of one item's bar later does not change the other.
			this._bar = rhs._bar.Clone();
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Implement the <see cref="ICloneable" /> interface in a typesafe manner by just
		/// calling the typed version of <see cref="Clone" />
		/// </summary>
		/// <returns>A deep copy of this object</returns>
		object ICloneable.Clone()
		{
			// Routes the untyped interface call to the typed Clone, so both paths build the copy
			// through the copy constructor and return a HiLowBarItem.
			return this.Clone();
		}

		/// <summary>
		/// Typesafe, deep-copy clone method.
		/// </summary>
		/// <returns>A new, independent copy of this class</returns>
		public new HiLowBarItem Clone()
		{
			// Declared with new, not override, so it hides BarItem.Clone. A call through a
			// HiLowBarItem reference returns this type, while a call through a BarItem reference
			// runs the base method instead.
			return new HiLowBarItem( this );
		}
		#endregion
	}
}
