using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Resources;

namespace ZedGraph
{
    ///
    /// <summary>
    /// A collection class containing a list of <see cref="ScaleState"/> objects.
    /// This class helps to implement the <see cref="GraphPane.ReverseTransform(PointF)" /> function by
    /// maintaining a list of the <see cref="Axis.Scale"/> properties that were in
    /// effect during the last rendered image.
    /// </summary>
    public class ScaleStateList : List<ScaleState>,  ICloneable
    {
        /// <summary>
        /// Create a <see cref="ScaleStateList"/> instance based on the provided
        /// <see cref="YAxisList"/>.
        /// </summary>
        /// <param name="list">A <see cref="YAxisList"/> from which to generate the
        /// <see cref="ScaleState"/> list.</param>
        public ScaleStateList(YAxisList list)
        {
            // One state is made per axis, in list order, so state i always pairs with axis i in
            // IsChanged and ApplyScale.
            foreach (YAxis axis in list)
                this.Add(new ScaleState(axis));
        }
		/// <summary>
		/// Create a <see cref="ScaleStateList"/> instance based on the provided
		/// <see cref="Y2AxisList"/>.
		/// </summary>
		/// <param name="list">A <see cref="Y2AxisList"/> from which to generate the
		/// <see cref="ScaleState"/> list.</param>
        public ScaleStateList(Y2AxisList list)
        {
            foreach (Y2Axis axis in list)
                this.Add(new ScaleState(axis));
        }
        /// <summary>
        /// The Copy Constructor
        /// </summary>
        /// <param name="rhs">The <see cref="ScaleStateList"/> object from which to copy</param>
        public ScaleStateList(ScaleStateList rhs)
        {
            // Each state is cloned, so the copy shares no ScaleState objects with rhs.
            foreach (ScaleState state in rhs)
                this.Add(state.Clone());
        }

        #region ICloneable Members

        /// <summary>
        /// Explicit implementation, so the public Clone can return the typed list.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Implement the <see cref="System.ICloneable"/> interface in a typesafe manner by just
        /// calling the typed version of <see cref="Clone" />
        /// </summary>
        /// <returns>A deep copy of this object</returns>
        public ScaleStateList Clone()
        {
            return new ScaleStateList(this);
        }

        #endregion

        /// <summary>
        /// Determine if this <see cref="ScaleStateList"/> represents states that are
        /// different from the current <paramref name="list"/>.
        /// </summary>
        /// <remarks>
        /// This method is typically used to determine if a 
        /// <see cref="GraphPane.ReverseTransform(PointF)"/> operation should use the current
        /// <see cref="Axis.Scale"/> range properties, or the ones in effect for the
        /// last rendered image.
        /// </remarks>
        /// <param name="list">A <see cref="YAxisList"/> instance that represents the current
        /// scaling parameters.</param>
        /// <returns>true if the current scaling ranges are different from the render
        /// scaling ranges, false otherwise.</returns>
        public bool IsChanged(YAxisList list)
        {
            // Only indexes present in both lists are compared. If axes were added or removed, a
            // count difference alone never reports a change. For example, 3 saved states against 2
            // axes compares indexes 0 and 1 only. Empty lists return false.
            int count = Math.Min(list.Count, this.Count);
            for (int i = 0; i < count; i++)
            {
                if (this[i].IsChanged(list[i]))
                    return true;
            }
            return false;
        }
		/// <summary>
		/// Determine if this <see cref="ScaleStateList"/> represents states that are
		/// different from the current <paramref name="list"/>.
		/// </summary>
		/// <remarks>
		/// This method is typically used to determine if a 
		/// <see cref="GraphPane.ReverseTransform(PointF)"/> operation should use the current
		/// <see cref="Axis.Scale"/> range properties, or the ones in effect for the
		/// last rendered image.
		/// </remarks>
		/// <param name="list">A <see cref="Y2AxisList"/> instance that represents the current
		/// scaling parameters.</param>
		/// <returns>true if the current scaling ranges are different from the render
		/// scaling ranges, false otherwise.</returns>
        public bool IsChanged(Y2AxisList list)
        {
            // Same overlap rule as the YAxisList overload: a count mismatch by itself returns
            // false.
            int count = Math.Min(list.Count, this.Count);
            for (int i = 0; i < count; i++)
            {
                if (this[i].IsChanged(list[i]))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Transfer the <see cref="ScaleState"/> scaling information to the
        /// corresponding <see cref="Scale"/> properties in the given <see cref="YAxisList"/>.
        /// </summary>
        /// <param name="list">A <see cref="YAxisList"/> instance that represents the current
        /// <see cref="Axis.Scale"/> properties, which will be modified to the
        /// render scaling properties.</param>
        public void ApplyScale(YAxisList list)
        {
            // Axes beyond the number of saved states keep their current scale. Saved states beyond
            // the number of axes are ignored.
            int count = Math.Min(list.Count, this.Count);
            for (int i = 0; i < count; i++)
                this[i].ApplyScale(list[i]);
        }
		/// <summary>
		/// Transfer the <see cref="ScaleState"/> scaling information to the
		/// corresponding <see cref="Scale"/> properties in the given <see cref="Y2AxisList"/>.
		/// </summary>
		/// <param name="list">A <see cref="Y2AxisList"/> instance that represents the current
		/// <see cref="Axis.Scale"/> properties, which will be modified to the
		/// render scaling properties.</param>
        public void ApplyScale(Y2AxisList list)
        {
            // Same overlap rule as the YAxisList overload.
            int count = Math.Min(list.Count, this.Count);
            for (int i = 0; i < count; i++)
                this[i].ApplyScale(list[i]);
        }
    }
}
