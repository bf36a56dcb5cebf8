using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZedGraph
{
    /// <summary>
    /// A LineItem variant whose symbol starts hidden; the constructors differ only in how points
    /// and line width are given. 'new' hides the base schema3, so serializing this type uses its
    /// own value.
    /// </summary>
    [Serializable]
    public class StickItem : LineItem, ICloneable
    {
        /// <summary>
        /// The current schema value that is used when serializing a <see cref="StickItem"/>
        /// </summary>
        public new const int schema3 = 10;

        /// <summary>
        /// Returns a value indicating whether the z value of this curve
        /// is included in auto-scale axis ranging; this is the case
        /// when the symbol is visible.
        /// </summary>
        /// <param name="pane">
        /// The parent <see cref="GraphPane"/> of this <see cref="CurveItem"/>
        /// </param>
        internal override bool IsZIncluded(GraphPane pane) 
        {
            // Every constructor except the copy constructor hides the symbol, so z values stay out
            // of auto-scaling until the symbol is shown.
            return _symbol.IsVisible;
        }

        /// <summary>
        /// Returns a boolean value indicating whether or not the X
        /// values are independent of the rest of the data.  For example, the
        /// <see cref="BarItem"/> return true because the width of the bars
        /// must be ignored for purposes of rescaling the X values.
        /// </summary>
        internal override bool IsXIndependent(GraphPane pane) { return true; }

        /// <summary>
        /// Default constructor that assigns the <see cref="StickItem.Title"/>
        /// based on the parameter supplied.
        /// </summary>
        /// <param name="label">
        /// A string label used to assign the <see cref="StickItem.Title"/> for
        /// this curve.
        /// </param>
        public StickItem(string label)
            : base(label)
        {
            // Hidden by default; set IsVisible to true to draw the symbol and to include z in
            // auto-scale ranging.
            _symbol.IsVisible = false;
        }

        /// <summary>
        /// Constructor that takes <see cref="double"/> arrays to create the data.
        /// </summary>
        /// <remarks>Calls the <see cref="PointPairList.PointPairList(double[],double[])"/>
        /// constructor in order to create a <see cref="PointPairList"/> object.  Since the
        /// <see cref="PointPairList"/> can contain a <see cref="double.MaxValue"/> value as a point indicator
        /// for a missing value, the length of the final point list may be less than the length of
        /// the array.  For example, input arrays of { 1.0, 2.0, double.MaxValue, 10.0 } will
        /// yield a <see cref="PointPairList"/> of only three points { (1,10), (2,20), (10,100) }.
        /// </remarks>
        /// <param name="label">The name to be displayed in the legend</param>
        /// <param name="x">Array of double precision values that define the
        /// X axis values for this <see cref="CurveItem"/></param>
        /// <param name="y">Array of double precision values that define the Y axis
        /// values for this <see cref="CurveItem"/></param>
        /// <param name="color">A <see cref="System.Drawing.Color"/> value used for the
        /// line color.</param>
        /// <param name="lineWidth">The width, in points, of all segments that make up this
        /// line/curve</param>
        public StickItem(string label, double[] x, double[] y, Color color, float lineWidth)
            : this(label, new PointPairList(x, y), color, lineWidth)
        {
        }

        /// <summary>
        /// Constructor that takes an x double array and y double array to create the data.
        /// </summary>
        /// <remarks>Calls the <see cref="PointPairList.PointPairList(double[],double[])"/>
        /// constructor in order to create a <see cref="PointPairList"/> object, with
        /// a <see cref="LineBase.Width"/> of <see cref="LineBase.Default.Width"/>.
        /// Since the
        /// <see cref="PointPairList"/> can contain a <see cref="double.MaxValue"/> value as a point indicator
        /// for a missing value, the length of the final point list may be less than the length of
        /// the array.  For example, input arrays of { 1.0, 2.0, double.MaxValue, 10.0 } will
        /// yield a <see cref="PointPairList"/> of only three points { (1,10), (2,20), (10,100) }.
        /// </remarks>
        /// <param name="label">The name to be displayed in the legend</param>
        /// <param name="x">Array of double precision values that define the
        /// X axis values for this <see cref="CurveItem"/></param>
        /// <param name="y">Array of double precision values that define the Y axis
        /// values for this <see cref="CurveItem"/></param>
        /// <param name="color">A <see cref="System.Drawing.Color"/> value used for the
        /// line color.</param>
        public StickItem(string label, double[] x, double[] y, Color color)
            : this(label, new PointPairList(x, y), color)
        {
        }

        /// <summary>
        /// Constructor that uses a <see cref="PointPairList"/> to create the data and
        /// assumes a width of <see cref="LineBase.Default.Width"/>.
        /// </summary>
        /// <param name="label">The name to be displayed in the legend</param>
        /// <param name="points">A <see cref="PointPairList"/> of double precision pairs
        /// that defines the X and Y values for this <see cref="CurveItem"/></param>
        /// <param name="color">A <see cref="System.Drawing.Color"/> value used for the
        /// line color.</param>
        public StickItem(string label, IPointList points, Color color)
            : this(label, points, color, LineBase.Default.Width)
        {
        }

        /// <summary>
        /// Constructor that takes an <see cref="PointPairList"/> and various line
        /// parameters and creates the <see cref="LineItem"/>.
        /// </summary>
        /// <param name="label">The name to be displayed in the legend</param>
        /// <param name="points">A <see cref="PointPairList"/> of double precision pairs
        /// that defines the X and Y values for this <see cref="CurveItem"/></param>
        /// <param name="color">A <see cref="System.Drawing.Color"/> value used for the
        /// line color.</param>
        /// <param name="lineWidth">The width, in points, of all segments that make up this
        /// line/curve</param>
        public StickItem(string label, IPointList points, Color color, float lineWidth)
            : base(label, points, color, Symbol.Default.Type, lineWidth)
        {
            // All array and list constructors end here, so they all start with the symbol hidden,
            // like the label-only constructor.
            _symbol.IsVisible = false;
        }

        /// <summary>
        /// The Copy Constructor
        /// </summary>
        /// <param name="rhs">The <see cref="LineItem"/> object from which to copy</param>
        public StickItem(StickItem rhs) : base(rhs) { }

        /// <summary>
        /// Implement the <see cref="ICloneable" /> interface in a typesafe manner by just
        /// calling our own <see cref="Clone" /> method.
        /// </summary>
        /// <returns>A deep copy of this object</returns>
        object ICloneable.Clone()
        {
            // Routes the interface call to the typed Clone, so both paths return a StickItem
            // rather than a plain LineItem.
            return this.Clone();
        }

        /// <summary>
        /// Typesafe, deep-copy clone method.
        /// </summary>
        /// <returns>A new, independent copy of this class</returns>
        public new StickItem Clone()
        {
            // Goes through the copy constructor, which does not hide the symbol, so the copy keeps
            // the symbol visibility of this item.
            return new StickItem(this);
        }
    }
}
