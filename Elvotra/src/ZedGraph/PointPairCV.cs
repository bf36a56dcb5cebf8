namespace ZedGraph
{
		/// <summary>
		/// A PointPair with the addition of a "colour value" double value.
		/// 
		/// This is designed so that the interpolators have access to the point value
		/// in addition to the colour values of neighbourhood points.
		/// </summary>
		public class PointPairCV : PointPair
		{
			
			/// <summary>
			/// Z goes to the base, while ColorValue is stored separately here. It starts at 0 until
			/// set.
			/// </summary>
			private double _colorValue;
			public PointPairCV(double x, double y, double z) : base( x, y, z, null )
			{}
			
			public override double ColorValue
			{
				get { return this._colorValue; }
				set { this._colorValue = value; }
			}
			
			public const int schema3 = 11;
		}
}
