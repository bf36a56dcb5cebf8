using System;
using System.Drawing;
using System.Drawing.Drawing2D ;
using System.Security.Permissions;


namespace ZedGraph
{
	/// <summary>
	/// A collection class containing the data for a High-Low Bar.  Because this inherits
	/// the <see cref="Bar" /> class, it includes the fill characteristics that determine
	/// the color of the bars.
	/// </summary>
	[ Serializable ]
	public class HiLowBar : Bar, ICloneable
	{
        #region Class Defaults
        /// <summary>
        /// Constant that represents the latest schema x
        /// </summary>
        public const int schema2 = 10;

        /// <summary>
		/// Structure that defines the default property values for the 
		/// <see cref="HiLowBar"/> class.
		/// </summary>
		public struct Default
		{
			/// <summary>
			/// The default value for the bar <see cref="Bar.Size"/>.
			/// </summary>
			public static float Size = 7;
			/// <summary>
			/// The default value for the <see cref="IsAutoSize"/> property.
			/// </summary>
			public static bool IsAutoSize = true;
		}
		#endregion

		#region Fields
		float _size;
		bool _isAutoSize;
		#endregion
		
		#region Constructors
		/// <summary>
		/// Default constructor for the <see cref="HiLowBar" /> class that uses
		/// default values for the data members.
		/// </summary>
		public HiLowBar() : this( Color.Empty )
		{
		}
		/// <summary>
		/// Constructor for the <see cref="HiLowBar" /> class that sets the
		/// high-low bar fill colore.
		/// </summary>
		/// <param name="color">The initial value for the
		/// <see cref="Fill.Color" /> property</param>
		public HiLowBar( Color color ) : this( color, HiLowBar.Default.Size )
		{
		}
		
		/// <summary>
		/// Constructor for the <see cref="HiLowBar" /> class that takes a color and
		/// a size to use for the high-low bar.
		/// </summary>
		/// <param name="color">The initial value for the
		/// <see cref="Fill.Color" /> property</param>
		/// <param name="size">The initial value for the
		/// <see cref="Bar.Size" /> property</param>
		public HiLowBar( Color color, float size ) : base( color )
		{
			_size = size;
			// Every constructor starts with auto-size on. The size passed in is stored, but
			// GetBarWidth ignores it until IsAutoSize is cleared or Size is assigned.
			_isAutoSize = HiLowBar.Default.IsAutoSize;
		}
		/// <summary>
		/// The Copy Constructor
		/// </summary>
		/// <param name="rhs">The <see cref="HiLowBar" /> object from which to copy</param>
		public HiLowBar( HiLowBar rhs ) : base( (Bar) rhs )
		{
			_size = rhs._size;
			_isAutoSize = rhs._isAutoSize;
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
			return this.Clone();
		}
		/// <summary>
		/// Typesafe, deep-copy clone method.
		/// </summary>
		/// <returns>A new, independent copy of this class</returns>
		public HiLowBar Clone()
		{
			// Clone goes through the copy constructor, so the Bar part is copied by Bar's own copy
			// constructor.
			return new HiLowBar( this );
		}
		/// <summary>
		/// The size (clusters) or width (non-clustered) of the 
		/// bars in <see cref="CurveItem.ScaleUnit"/> units.
		/// Note, this property has no effect if the
		/// <see cref="IsAutoSize"/> property is true.  See
		/// <see cref="BarSettings.ClusterScaleWidth" /> for more information
		/// on when <see cref="IsAutoSize" /> is automatically set to false.
		/// </summary>
		public float Size
		{
			get { return _size; }
			set
			{
				// This switches auto-size off, so IsAutoSize = true only takes effect if it is
				// assigned after Size.
				_size = value;
				_isAutoSize = false;
			}
		}
		/// <summary>
		/// Indicates whether or not the bar size will be automatically scaled to provide a nice
		/// appearance, and to avoid overlap of bars.
		/// It is normal for the user to have no visibility
		/// into the automatic scaling performed by ZedGraph, since
		/// ZedGraph will re-scale the <see cref="Size"/> to fit on the graph.
		/// A value of <c>true</c> indicates that auto-sizing (automatic scaling)
		/// should be performed.  Note that value of this property will be toggled
		/// internally to false in the
		/// event that the <see cref="Size"/> property is changed by the user.
		/// In other words, if the user changes the <see cref="Size"/>
		/// property, <see cref="IsAutoSize"/> will automatically be set to false.
		/// The default is true.
		/// </summary>
		public bool IsAutoSize
		{
			get { return _isAutoSize; }
			set { _isAutoSize = value; }
		}
		
		/// <summary>
		/// Multiplier passed to GetClusterWidth in auto-size mode. It is ignored when a fixed size
		/// is used.
		/// </summary>
		internal double _userScaleSize = 1.0;
		/// <summary>
		/// Determine the pixel size for this High-Low bar.
		/// </summary>
		public float GetBarWidth( GraphPane pane, Axis baseAxis, float scaleFactor )
		{
			// In either branch the width is rounded to a whole number before being returned as a
			// float. Adding 0.5 and truncating to int turns 10.5 into 11 and 10.4 into 10.
			float barWidth;
			// Auto-size takes the cluster width and leaves room for the gap: a width of 30 with
			// MinClusterGap 0.2 gives 30 / 1.2 = 25. Otherwise the fixed size is scaled, so the
			// default 7 at scaleFactor 1.5 gives 10.5.
			if ( this._isAutoSize )

				barWidth = baseAxis._scale.GetClusterWidth(_userScaleSize) /
					( 1.0F + pane._barSettings.MinClusterGap );

			else
				barWidth = (float) ( this._size * scaleFactor );
			
				// barwidth must be rounded for proper scaling, since the normal bars use an integer value
			return (int)( barWidth + 0.5F );
		}

		#endregion
	}
}
