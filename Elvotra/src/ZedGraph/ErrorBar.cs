using System;
using System.Drawing;
using OpenNETCF.GDIPlus;

namespace ZedGraph
{
	/// <summary>
	/// This struct defines all of the properties related to a symbol rendering styles.
	/// </summary>
	///
    /// <version> $Revision: 3.4 $ $Date: 2006/09/01 04:50:34 $ </version>
	[Serializable]
	public class ErrorBar : ICloneable
	{
		/// <summary>
		/// Current schema value that defines the version of the serialized file
		/// </summary>
		public const int schema = 10;

		/// <summary>
		/// Private value that indicates if this error bar is drawn for the overall
		/// <see cref="ErrorBarItem" />.
		/// </summary>
		private bool _isVisible;
		/// <summary>
		/// Private field that stores the error bar color.  Use the public property
		/// <see cref="Color" /> to access this value.
		/// </summary>
		private Color _color;
		/// <summary>
		/// Private field that stores the error bar width.  Use the public property
		/// <see cref="PenWidth" /> to access this value.
		/// </summary>
		private float _penWidth;
		/// <summary>
		/// Private field that stores the error bar symbol parameters.  Use the public property
		/// <see cref="Symbol" /> to access this value.
		/// </summary>
		private Symbol _symbol;
		#region Properties
		/// <summary>
		/// Gets or sets property that determines if this error bar is visible, it usually appears on the <see cref="GraphPane" />.
		/// </summary>
		public bool IsVisible
		{
			get { return _isVisible; }
			set { _isVisible = value; }
		}
		/// <summary>
		/// Gets or sets the default error bar color.
		/// </summary>
		public Color Color
		{
			get { return _color; }
			set { _color = value; }
		}
		/// <summary>
		/// Gets or sets the error bar width.
		/// </summary>
		public float PenWidth
		{
			get { return _penWidth; }
			set { _penWidth = value; }
		}
		/// <summary>
		/// Gets or sets the error bar symbol parameters.
		/// </summary>
		public Symbol Symbol
		{
			get { return _symbol; }
			set { _symbol = value; }
		}
		#endregion
		#region Constructors
		/// <summary>
		/// The default constructor for this class.  Sets all values to their defaults, as specified
		/// in the <see cref="ErrorBar.Default" /> class.
		/// </summary>
		public ErrorBar() : this(Default.Color) { }
		/// <summary>
		/// A constructor which is the same as the default constructor,
		/// except that it also specifies the error bar color.
		/// </summary>
		/// <param name="color">The default error bar color.</param>
		public ErrorBar(Color color)
		{
			// The cap symbol takes the same color as the line. Default values are read here, so
			// changing ErrorBar.Default later only affects bars built afterwards.
			_symbol = new Symbol(Default.Type, color);
			_symbol.Size = Default.Size;
			_color = color;
			_penWidth = Default.PenWidth;
			_isVisible = Default.IsVisible;
		}
		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="rhs">The object from which to copy</param>
		public ErrorBar(ErrorBar rhs)
		{
			_color = rhs.Color;
			_isVisible = rhs.IsVisible;
			_penWidth = rhs.PenWidth;
			// The symbol is cloned so the copy can be restyled without touching rhs, and
			// rhs.Symbol must not be null. Color is a struct, so it is copied by value.
			_symbol = rhs.Symbol.Clone();
		}
		#endregion
		#region Rendering Methods
		object ICloneable.Clone()
		{
			return Clone();
		}
		/// <summary>
		/// Create a new cone of this error bar instasnce
		/// </summary>
		/// <returns>A new cloned instance of this error bar</returns>
		public ErrorBar Clone()
		{
			return new ErrorBar(this);
		}
		/// <summary>
		/// Draws one bar from pixValue to pixLowValue at position pixBase, with a cap symbol at
		/// each end. All pixel values are truncated to int, so parts of a pixel are dropped.
		/// </summary>
		public void Draw(
			OpenNETCF.GDIPlus.GraphicsPlus g,
			System.Drawing.Graphics graphics,
			GraphPane pane,
			bool isXBase,
			float pixBase,
			float pixValue,
			float pixLowValue,
			float scaleFactor,
			PenPlus pen,
			bool isSelected,
			PointPair dataValue)
		{
			if (isXBase)
			{
				// The base axis is horizontal, so the bar is vertical at x = pixBase.
				g.DrawLine(pen, (int)pixBase, (int)pixValue, (int)pixBase, (int)pixLowValue);
				_symbol.DrawSymbol(g, graphics, pane, (int)pixBase, (int)pixValue, scaleFactor, isSelected, dataValue);
				_symbol.DrawSymbol(g, graphics, pane, (int)pixBase, (int)pixLowValue, scaleFactor, isSelected, dataValue);
			}
			else
			{
				// The base axis is vertical, so the same bar is drawn horizontally at y = pixBase.
				g.DrawLine(pen, (int)pixValue, (int)pixBase, (int)pixLowValue, (int)pixBase);
				_symbol.DrawSymbol(g, graphics, pane, (int)pixValue, (int)pixBase, scaleFactor, isSelected, dataValue);
				_symbol.DrawSymbol(g, graphics, pane, (int)pixLowValue, (int)pixBase, scaleFactor, isSelected, dataValue);
			}
		}

		public void Draw(GraphicsPlus g, Graphics graphics, GraphPane pane, ErrorBarItem curve, Axis baseAxis, Axis valueAxis, float scaleFactor)
		{
			ValueHandler valueHandler = new ValueHandler(pane, false);

			if (curve.Points != null && this.IsVisible)
			{
				// A selected curve is drawn with the selection border pen instead of this bar's
				// color and width. The pen is disposed once all points are drawn.
				using (PenPlus penPlus = curve.IsSelected ? new PenPlus(Selection.Border.Color, Selection.Border.Width) : new PenPlus(_color, _penWidth))
				{
					for (int i = 0; i < curve.Points.Count; i++)
					{
						double baseVal, lowVal, highVal;
						valueHandler.GetValues(curve, i, out baseVal, out lowVal, out highVal);

						// A point is skipped when it is invalid, or when a value on a log scale is
						// zero or negative, since its log is undefined. On a log value axis both
						// highVal and lowVal must be above zero; for example, a lowVal of 0 skips
						// the whole bar.
						if (!curve.Points[i].IsInvalid3D &&
							(baseVal > 0 || !baseAxis.Scale.IsLog) && (highVal > 0 && lowVal > 0 || !valueAxis.Scale.IsLog))
						{
							float pixBase = (float)(baseAxis.Scale.Transform(curve.IsOverrideOrdinal, i, baseVal));
							float pixHigh = (float)(valueAxis.Scale.Transform(curve.IsOverrideOrdinal, i, highVal));
							float pixLow = (float)(valueAxis.Scale.Transform(curve.IsOverrideOrdinal, i, lowVal));

							// Only an X or X2 base axis gives vertical bars; any other base axis
							// draws them horizontally.
							this.Draw(g, graphics, pane, (baseAxis is XAxis || baseAxis is X2Axis), pixBase, pixHigh, pixLow, scaleFactor, penPlus, curve.IsSelected, curve.Points[i]);
						}
					}
				}
			}
		}
		#endregion
		/// <summary>
		/// A simple struct that defines the
		/// default property values for the <see cref="ErrorBar" /> class.
		/// </summary>
		/// <remarks>
		/// This class defines the default property values for
		/// the <see cref="ZedGraph.ErrorBar.Default.Size"/>,
		/// <see cref="ZedGraph.ErrorBar.PenWidth"/>,
		/// <see cref="ZedGraph.ErrorBar.IsVisible"/>,
		/// and <see cref="ZedGraph.ErrorBar.Default.Color"/>.  These are
		/// defaults only.  The actual properties are set on an instance-specific
		/// basis, using the <see cref="ErrorBar.ErrorBar()"/> constructor,
		/// which attaches this error bar to a <see cref="ErrorBarItem" /> instance.  Changes made
		/// to these default values only affect instances instantiated after the
		/// change.
		/// </remarks>
        /// <version> $Revision: 3.4 $ $Date: 2006/09/01 04:50:34 $ </version>
		public struct Default
		{
			/// <summary>
			/// The default error bar width (pixels).
			/// </summary>
			public static float Size = 7;
			/// <summary>
			/// The default pen width (pixels) used to draw the "t" of the errorbar.
			/// </summary>
			public static float PenWidth = 1;
			/// <summary>
			/// The default visibility for the error bar.
			/// </summary>
			public static bool IsVisible = true;
			/// <summary>
			/// The default error bar color (used for the "t" of the errorbar).
			/// </summary>
			public static Color Color = Color.Red;
			/// <summary>
			/// The default error bar cap type (used for the "t" of the errorbar).
			/// </summary>
			public static SymbolType Type = SymbolType.HDash;
		}

	}
}
