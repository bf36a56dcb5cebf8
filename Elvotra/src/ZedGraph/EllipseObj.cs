using System;
using System.Drawing;
using System.Runtime.Serialization.Formatters;
using System.Drawing.Drawing2D;
using OpenNETCF.GDIPlus;

namespace ZedGraph
{
	/// <summary>
	/// An <see cref="EllipseObj"/> adds a circle drawn around the specified position
	/// </summary>
	/// <version> $Revision: 3.5 $ $Date: 2007-09-10 04:47:44 $ </version>
	[Serializable]
	public class EllipseObj : BoxObj, ICloneable
	{
		#region Fields
		/// <summary>
		/// The current schema value that defines the version of the serialized file
		/// </summary>
		public new const int schema3 = 10;
		#endregion

		#region Contructors


		/// <summary>
		/// Constructor that specifies just the
		/// size of the <see cref="EllipseObj" />.
		/// </summary>
		/// <param name="x">The x coordinate for the left edge of the ellipse</param>
		/// <param name="y">The y coordinate for the top edge of the ellipse</param>
		/// <param name="width">The width of the ellipse</param>
		/// <param name="height">The height of the ellipse</param>
		public
			EllipseObj( double x, double y, double width, double height )
				: base( x, y, width, height )
		{
		}


		/// <summary>
		/// Default constructor that places the <see cref="EllipseObj" /> at (0,0) in
		/// user scale coordinates with alignment set to left, center, and white
		/// taken from the default settings.
		/// </summary>
		public EllipseObj()
			: base()
		{
		}
		
		/// <summary>
		/// Constructor that specifies just the
		/// size and color parameters for the <see cref="EllipseObj" />.
		/// </summary>
		/// <param name="x">The x coordinate for the left edge of the ellipse</param>
		/// <param name="y">The y coordinate for the top edge of the ellipse</param>
		/// <param name="width">The width of the ellipse</param>
		/// <param name="height">The height of the ellipse</param>
		/// <param name="borderColor">The <see cref="Color" /> used to draw the
		/// border for this ellipse</param>
		/// <param name="fillColor">The <see cref="Color" /> used to fill the
		/// interior of this ellipse</param>
		public
			EllipseObj( double x, double y, double width, double height, Color borderColor,
					   Color fillColor )
				: base( x, y, width, height, borderColor, fillColor )
		{
		}

		/// <summary>
		/// Constructor that specifies just the
		/// size and color parameters for the <see cref="EllipseObj" />.
		/// </summary>
		/// <param name="x">The x coordinate for the left edge of the ellipse</param>
		/// <param name="y">The y coordinate for the top edge of the ellipse</param>
		/// <param name="width">The width of the ellipse</param>
		/// <param name="height">The height of the ellipse</param>
		/// <param name="borderColor">The <see cref="Color" /> used to draw the
		/// border for this ellipse</param>
		/// <param name="fillColor1">The <see cref="Color" /> used for a gradient
		/// fill which begins the the upper left corner of <see cref="EllipseObj" />
		/// interior.</param>
		/// <param name="fillColor2">The <see cref="Color" /> used for a gradient
		/// fill which ends the the lower right corner of <see cref="EllipseObj" />
		/// interior.</param>
		public
			EllipseObj( double x, double y, double width, double height, Color borderColor,
			            Color fillColor1, Color fillColor2 )
				: base( x, y, width, height, borderColor, fillColor1, fillColor2 )
		{
		}

		/// <summary>
		/// The Copy Constructor
		/// </summary>
		/// <param name="rhs">The <see cref="BoxObj" /> object from which to copy</param>
		public EllipseObj( BoxObj rhs )
			: base( rhs )
		{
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
			// Returns the typed clone as object.
			return this.Clone();
		}

		/// <summary>
		/// Typesafe, deep-copy clone method.
		/// </summary>
		/// <returns>A new, independent copy of the this class</returns>
		public EllipseObj Clone()
		{
			// Copies through the BoxObj copy constructor. EllipseObj adds no instance fields of
			// its own.
			return new EllipseObj( this );
		}
		
		#endregion

		#region Rendering Methods

		/// <summary>
		/// Render this <see cref="EllipseObj"/> to the specified <see cref="Graphics"/> device.
		/// </summary>
		/// <remarks>
		/// This method is normally only called by the Draw method
		/// of the parent <see cref="GraphObjList"/> collection object.
		/// </remarks>
		/// <param name="graphics">
		/// Контекст System.Drawing
		/// </param>
		/// <param name="g">
		/// А графический контекст GDI+
		/// </param>
		/// <param name="pane">
		/// A reference to the <see cref="PaneBase"/> object that is the parent or
		/// owner of this object.
		/// </param>
		/// <param name="scaleFactor">
		/// The scaling factor to be used for rendering objects.  This is calculated and
		/// passed down by the parent <see cref="PaneBase"/> object using the
		/// <see cref="PaneBase.CalcScaleFactor"/> method, and is used to proportionally adjust
		/// font sizes, etc. according to the actual size of the graph.
		/// </param>
		override public void Draw( GraphicsPlus g, Graphics graphics, PaneBase pane, float scaleFactor )
		{
			// Location is converted into the pane's pixel coordinates. The check below skips the
			// whole ellipse, rather than clipping it, when any edge is 100000 pixels or more from
			// the origin.
			GpRectF pixRect = this.Location.TransformRect( pane );

			// If either coordinate is enormous, the ellipse will overflow drawing...
			if ( Math.Abs( pixRect.GetLeft() ) < 100000 && Math.Abs( pixRect.GetTop()) < 100000 && 
				Math.Abs( pixRect.GetRight() ) < 100000 && Math.Abs( pixRect.GetBottom() ) < 100000 )
			{
				// The fill is drawn before the border so the outline stays on top of it.
				if ( _fill.IsVisible )
				{
					// The brush is made for this rectangle on every draw and is disposed right
					// after use.
					using ( BrushPlus brush = _fill.MakeBrush( pixRect ) )
					{
						g.FillEllipse( brush, pixRect );
					}
				}

				if ( _border.IsVisible )
				{
					// The pen width follows scaleFactor, and the pen is disposed after drawing.
					using ( PenPlus pen = _border.GetPen( pane, scaleFactor ) )
					{
						g.DrawEllipse( pen, pixRect );
					}
				}
			}
		}
		
		#endregion

		#region PointInBox Methods

		/// <summary>
		/// Returns true if the given screen point is within the bounds of this object
		/// where the graph parameters are in <paramref name="pane"/>. This method is
		/// provide over simple point in polygon calculations to allow for special
		/// objects that are not defined by line segments (e.g., <see cref="EllipseObj"/>).
		/// </summary>
		/// <remarks>
		/// This method is overriden method specific to the
		/// <see cref="EllipseObj"/> class.
		/// </remarks>
		/// <param name="pt">The screen point, specified in pixels</param>
		/// <param name="pane">
		/// A reference to the <see cref="PaneBase"/> object that is the parent or
		/// owner of this object.
		/// </param>
		/// <param name="g">
		/// А графический контекст GDI+
		/// </param>
		/// <param name="graphics">
		/// Контекст System.Drawing
		/// </param>
		/// <param name="scaleFactor">
		/// The scaling factor to be used for rendering objects.  This is normally
		/// just the <see cref="PaneBase.CalcScaleFactor"/>, but when printing, it might
		/// be different.  See <see cref="PaneBase.PrintScaleFactor"/>
		/// </param>
		/// <returns>true if the point is inside the box, false otherwise</returns>
		override public bool PointInBox( GpPointF pt, PaneBase pane, GraphicsPlus g, Graphics graphics, float scaleFactor )
		{
			// The cheap rectangle test runs first. Only points inside the bounding box get the
			// exact ellipse test.
			if ( !base.PointInBox( pt, pane, g, graphics, scaleFactor ) )
				return false;

			GpRectF pixRect = _location.TransformRect( pane );
			using ( OpenNETCF.GDIPlus.GraphicsPath path = new OpenNETCF.GDIPlus.GraphicsPath() )
			{
				// For a box 100 wide and 50 tall at the origin, the point (95, 5) passes the box
				// test but lies outside the ellipse, so the result is false.
				path.AddEllipse( pixRect );
				return path.IsVisible( pt, g );
			}
		}
		#endregion
	}
}
