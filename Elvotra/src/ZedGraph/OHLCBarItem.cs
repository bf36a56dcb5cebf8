using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using OpenNETCF.GDIPlus;
using System.Runtime.Serialization.Formatters;

namespace ZedGraph
{
	/// <summary>
	/// A curve item that draws open-high-low-close bars for a set of points.
	/// </summary>
	/// <version> $Revision: 3.18 $ $Date: 2007-09-12 06:12:37 $ </version>
	[Serializable]
	public class OHLCBarItem : CurveItem, ICloneable
	{
		#region Fields
		/// <summary>
		/// Private storage for the <see cref="N:Bar" /> property.
		/// </summary>
		protected OHLCBar _bar;
		#endregion
		#region Properties
		/// <summary>
		/// Gets a reference to the <see cref="OHLCBar" /> class.
		/// </summary>
		public OHLCBar Bar
		{
			get { return _bar; }
		}
		#endregion
		#region Constructors
		
		/// <summary>
		/// The current schema value that defines the version of the serialized file
		/// </summary>
		public new const int schema2 = 10;

		/// <summary>
		/// Determines whether the X axis is the independent axis for this item.
		/// </summary>
		internal override bool IsXIndependent( GraphPane pane )
		{
			// Bars are based on X only when the pane's bar settings say so. Otherwise Y is the
			// independent axis.
			return pane._barSettings.Base == BarBase.X;
		}

		internal override bool IsZIncluded( GraphPane pane )
		{
			// Always true because each point's Z is used as the second value alongside Y.
			return true;
		}

		/// <summary>
		/// Constructs a OHLCBarItem object from only a string label (averaging an abscissa over all points
		/// is the standard calculation method used).
		/// </summary>
		/// <param name="label">A string label for the <see cref="CurveItem" />.</param>
		public
			OHLCBarItem( string label )
				: base( label )
		{
			_bar = new OHLCBar();
		}

		/// <summary>
		/// Constructs a OHLCBarItem object from a point list and a color.
		/// </summary>
		/// <param name="label">A string label for the <see cref="CurveItem" />.</param>
		/// <param name="points">An array of <see cref="PointPair" /> objects representing the
		/// x and y values.</param>
		/// <param name="color">The color to use for the bars and their outline.</param>
		public
			OHLCBarItem( string label, IPointList points, Color color )
				: base( label, points )
		{
			_bar = new OHLCBar( color );
		}

		/// <summary>
		/// The Copy Constructor
		/// </summary>
		/// <param name="rhs">The OHLCBarItem object from which to copy</param>
		public OHLCBarItem( OHLCBarItem rhs ) : base( rhs )
		{
			_bar = rhs._bar.Clone();
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Implement the <see cref="ICloneable" /> interface in a typesafe manner by just envoking the
		/// typed version of <see cref="Clone()" />
		/// </summary>
		/// <returns>A deep copy of this object</returns>
		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Typesafe, deep-copy clone method.
		/// </summary>
		/// <returns>A new, independent copy of the this class</returns>
		public OHLCBarItem Clone()
		{
			return new OHLCBarItem( this );
		}
		#endregion


		#region Rendering Methods
		/// <summary>
		/// Draws the line item to the specified <see cref="Graphics" /> device at the specified index.
		/// This method is normally only
		/// called by the Draw method of the parent <see cref="CurveList" /> collection object.
		/// </summary>
		/// <param name="g">
		/// А графический контекст GDI+
		/// </param>
		/// <param name="graphics">
		/// Контекст System.Drawing
		/// </param>
		/// <param name="pane">
		/// Ссылка на родительский <see cref="GraphPane"/> объекта 
		/// </param>
		/// <param name="pos">
		/// The zero-based ordinal position of the curve to be rendered.
		/// </param>
		/// <param name="scaleFactor">
		/// Масштабный коэффициент для отображения, используемый для корректного отображения
		/// размеров шрифта, размеров маркеров, размера пойнтера и т.д.
		/// </param>
		override public void Draw( GraphicsPlus g, Graphics graphics, GraphPane pane, int pos, float scaleFactor )
		{
			// Hidden items draw nothing, not even their bars' outlines.
			if ( !_isVisible )
				return;
			_bar.Draw( g, graphics, pane, this, BaseAxis( pane ), ValueAxis( pane ), scaleFactor );
		}

		/// <summary>
		/// Renders the legend key for this <see cref="OHLCBarItem" /> to the specified
		/// Graphic device
		/// </summary>
		/// <param name="g">
		/// А графический контекст GDI+
		/// </param>
		/// <param name="graphics">
		/// Контекст System.Drawing
		/// </param>
		/// <param name="pane">
		/// Ссылка на родительский <see cref="GraphPane"/> объекта 
		/// </param>
		/// <param name="rect">
		/// A rectangle that defines the area where the
		/// legend is to be drawn
		/// </param>
		/// <param name="scaleFactor">
		/// Масштабный коэффициент для отображения, используемый для корректного отображения
		/// размеров шрифта, размеров маркеров, размера пойнтера и т.д.
		/// </param>
		override public void DrawLegendKey( GraphicsPlus g, Graphics graphics, GraphPane pane, GpRectF rect, float scaleFactor )
		{
			float pixBase;
			float pixHigh;
			float pixLow;
			float pixOpen;
			float pixClose;

			// For example, with an X base and a rect at top 0 with height 40, high is at 0, low at
			// 40, open at 10 and close at 30.
			if ( pane._barSettings.Base == BarBase.X )
			{
				pixBase = rect.GetLeft() + (rect.Width / 2.0f);
				pixHigh = rect.GetTop();
				pixLow = rect.GetBottom();
				pixOpen = pixHigh + (rect.Height / 4.0f);
				pixClose = pixLow - (rect.Height / 4.0f);
			}
			else
			{
				// With a Y base the bar lies across. A rect at left 0 with width 40 gives high at
				// 40, low at 0, open at 30 and close at 10.
				pixBase = rect.GetTop() + (rect.Height / 2.0f);
				pixHigh = rect.GetRight();
				pixLow = rect.GetLeft();
				pixOpen = pixHigh - (rect.Width / 4.0f);
				pixClose = pixLow + (rect.Width / 4.0f);
			}

			// The tick width scales with the pane, while the pen width comes from the bar's own
			// width.
			float width = 2.0f * scaleFactor;
			using ( PenPlus pen = new PenPlus( _bar.Color, _bar._width ) )
			{
				_bar.Draw( g, graphics, pane, pane._barSettings.Base == BarBase.X, pixBase, pixHigh, pixLow, pixOpen, pixClose, width, pen );
			}
		}
		#endregion

		#region Coordinate Conversion Methods
		/// <summary>
		/// Gets the pixel coordinates for the <see cref="OHLCBarItem"/>[i] point.
		/// </summary>
		/// <remarks>
		/// 	<para>
        /// This method can be overridden by derived classes to accomplish custom symbols on the
		/// graph.
        /// </para>
        /// <para>
        /// Symbol pixel coordinates are in the same
        /// screen coordinate system as the graph, where the origin is at the
        /// upper left corner of the graph.  However, the unit multiplier is
        /// set to 1000 for use in the graphics functions as opposed to the
        /// more usual 1 multiplier for pixel coordinates
        /// (see <see cref="GraphPane.CalcChartRect" /> for coordinate
        /// conversion details.)
        /// </para></remarks>
		/// <param name="pane">
		/// Ссылка на родительский <see cref="GraphPane"/> объекта 
		/// </param>
		/// <param name="i">
		/// The zero-based ordinal position of the symbol to be returned when rendering the
		/// graph.
		/// </param>
		/// <param name="coords">
        /// A <see cref="String" /> containing the final
		/// formatted point coordinates corresponding to the base axis and
		/// value axis, respectively.
		/// </param>
		/// <returns>
		/// true if the coordinates are available, false if the item is not visible
		/// or there are not valid symbols at this index.
		/// </returns>
		override public bool GetCoords( GraphPane pane, int i, out string coords )
		{
			coords = string.Empty;

			// An out-of-range index returns false and leaves coords empty.
			if ( i < 0 || i >= _points.Count )
				return false;

			Axis valueAxis = this.ValueAxis( pane );
			Axis baseAxis = this.BaseAxis( pane );

			// Half the box width in pixels, scaled with the pane.
			float size = Bar.Size*pane.CalcScaleFactor();

			PointPair pt = _points[i];
			double baseVal = pt.X;
			double val1 = pt.Y;
			double val2 = pt.Z;

			// Invalid points have no coordinates. On a log scale a value of zero or less cannot be
			// placed, so those points are skipped too.
			if ( pt.IsInvalid3D )
				return false;
			if ( baseVal <= 0.0 && baseAxis._scale.IsLog )
				return false;
			if ( ( val1 <= 0.0 || val2 <= 0.0 ) && valueAxis._scale.IsLog )
				return false;

			float coord = baseAxis.Scale.Transform( this._isOverrideOrdinal, i, baseVal );
			float lowCoord = valueAxis.Scale.Transform( this._isOverrideOrdinal, i, val1 );
			float highCoord = valueAxis.Scale.Transform( this._isOverrideOrdinal, i, val2 );
			
			// The box spans coord plus or minus size. For example, coord 100 and size 5 give a
			// span from 95 to 105.
			float left = coord - size;

			// Values are rounded to whole pixels. For an X base the order is base-left, high,
			// base-right, low; otherwise it is high, base-left, low, base-right.
			if ( baseAxis is XAxis ||baseAxis is X2Axis)
				coords = String.Format( "{0:f0},{1:f0},{2:f0},{3:f0}", left, highCoord, left + size*2, lowCoord );
			else
				coords = String.Format( "{0:f0},{1:f0},{2:f0},{3:f0}", highCoord,left, lowCoord , left + size*2 );

			return true;
		}
		#endregion
	}
}
