using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Resources;
using System.Xml.Serialization;
using OpenNETCF.GDIPlus;
namespace ZedGraph
{
	/// <summary>
	/// A class that handles the scale values for an axis 
	/// with a simple linear dependence
	/// </summary>
	[Serializable]
	internal class LinearScale : Scale
	{
		/// <summary>
		/// The current schema value that defines the version of the serialized file
		/// </summary>
		public const int schema2 = 10;
				
		#region Constructors

		/// <summary>
		/// Default constructor that sets default <see cref="Axis"/> scale
		/// properties.
		/// </summary>
		/// <param name="owner">An <see cref="Axis"/> object that this <see cref="Scale"/> belongs to.
		/// </param>
		public LinearScale( Axis owner )
			: base( owner )
		{
		}
			
		/// <summary>
		/// The Copy Constructor
		/// </summary>
		/// <param name="rhs">The <see cref="LinearScale"/> object from which to copy</param>
		/// <param name="owner">An <see cref="Axis"/> object that this <see cref="Scale"/> belongs to.
		/// </param>
		public LinearScale( Scale rhs, Axis owner )
			: base( rhs, owner )
		{
		}

		#endregion

		#region ICloneable Members
		/// <summary>
		/// Returns a new, identical copy of this <see cref="LinearScale"/>
		/// </summary>
		/// <param name="owner">The <see cref="Axis"/> instance that will own the new clone.</param>
		/// <returns>A new, identical copy of this <see cref="LinearScale"/></returns>
		public override Scale Clone( Axis owner )
		{
			return new LinearScale( this, owner );
		}
		#endregion

        /// <summary>
        /// Gets a value that indicates the <see cref="AxisType"/> of this <see cref="LinearScale"/>.
        /// </summary>
        public override AxisType Type
        {
            get { return AxisType.Linear; }
        }

		/// <summary>
		/// Pick the scale range and step values for this <see cref="Axis"/> 
		/// instance.
		/// </summary>
		/// <remarks>
		/// If <see cref="Scale.MinAuto"/> is true,
		/// then <see cref="Scale._min"/> is set to the minimum Y value for all visible
		/// curves.  Likewise, if <see cref="Scale.MaxAuto"/> is true, then the
		/// <see cref="Scale._max"/> values are picked from the maximum Y values for the
		/// visible curves.  If <see cref="Scale.MajorStepAuto"/> is true, then
		/// the <see cref="Scale._majorStep"/> is designed to provide a
		/// relatively uncluttered display on the axis.  If <see cref="Scale.MinorStepAuto"/>
		/// is true, then a similar calculation is used.  The values of the <see cref="Scale.MinGrace"/>
		/// and <see cref="Scale.MaxGrace"/> properties are added to the <see cref="Scale._min"/> and
		/// <see cref="Scale._max"/> values respectively.
		/// </remarks>
		/// <param name="pane">
		/// A reference to the <see cref="GraphPane"/> object that is the parent or
		/// owner of this Axis.
		/// </param>
		/// <param name="g">
		/// A graphic device object to be drawn into.  This is normally e.Graphics from the
		/// PaintEventArgs argument to the Paint() method.
		/// </param>
		/// <param name="graphics">
		/// A graphic device context object to be drawn into.  This is normally the context from the
		/// PaintEventArgs argument to the Paint() method.
		/// </param>
        /// <param name="scaleFactor">
        /// The scaling factor to be applied for auto-ranged items, relative
        /// to the <see cref="Default.FontSize"/> setting.
        /// 
        /// </param>
        override public void PickScale(GraphPane pane, GraphicsPlus g, Graphics graphics, float scaleFactor)
		{
			// Do the base class method first so all the limits are determined.
			// This includes MinorStep, MajorStep, Max, and Min
			base.PickScale( pane, g, graphics, scaleFactor );

			
			// A range under 1e-30, including an inverted one, is widened by 20% of each auto end's
			// magnitude, or by 0.2 when that end is zero. Equal ends of 50 become 40 and 60. Equal
			// ends of 0 become -0.2 and 0.2.
			if ( _max - _min < 1.0e-30 )			// usually caused by no data
			{
				if ( _maxAuto )	_max += 0.2 * ( ( _max == 0.0 ) ? 1.0 : Math.Abs( _max ) );
				if ( _minAuto )	_min -= 0.2 * ( ( _min == 0.0 ) ? 1.0 : Math.Abs( _min ) );
			}
			
			// All-positive data whose minimum is small relative to the range snaps the minimum to
			// 0. With min 10 and max 110 the ratio is 0.1, so it snaps if ZeroLever exceeds 0.1.
			if ( _minAuto && _min > 0.0 && _min / ( _max - _min ) < Default.ZeroLever )
				_min = 0.0;
			// Mirror rule for all-negative data: the maximum snaps to 0.
			if ( _maxAuto && _max < 0.0 && Math.Abs( _max / ( _max - _min ) ) < Default.ZeroLever )
				_max = 0.0;
		
			if ( _majorStepAuto )
			{
                // X and X2 axes aim for a different number of major steps than Y axes.
                double nSteps = ( _ownerAxis is XAxis || _ownerAxis is X2Axis ) ?
                        Default.TargetXSteps : Default.TargetYSteps;
				_majorStep = CalcStepSize( _max - _min, nSteps );
                if (_isPreventLabelOverlap)
                {
                    double nMaxLabels = CalcMaxLabels(g, graphics, pane, scaleFactor);
                    // If the chosen step would give more labels than fit, the step is recalculated
                    // from the label limit.
                    if (nMaxLabels < (_max - _min) / _majorStep)
                        _majorStep = CalcBoundedStepSize(_max - _min, nMaxLabels);
                }
			}
		
			// The minor step is derived from the final major step, so it must come after the
			// overlap adjustment.
			if ( _minorStepAuto )
                _minorStep = CalcStepSize(_majorStep, 
						( _ownerAxis is XAxis || _ownerAxis is X2Axis ) ? Default.TargetMinorXSteps : Default.TargetMinorYSteps);

			// The minimum moves down to a major-step boundary. With MyMod(13, 5) = 3, a minimum of
			// 13 becomes 10.
			if ( _minAuto )
				_min -= MyMod( _min, _majorStep );
			
			// The maximum moves up to the next boundary unless it already sits on one. With step
			// 10, a maximum of 97 becomes 100.
			if ( _maxAuto )
				_max = (MyMod(_max, _majorStep) == 0.0) ? _max : _max + _majorStep - MyMod(_max, _majorStep);

            // Runs last so the magnitude is taken from the rounded min, max and step.
            SetScaleMag( _min, _max, _majorStep );
        }
    }
}
