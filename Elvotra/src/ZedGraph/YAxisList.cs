using System;
using System.Drawing.Drawing2D;
using OpenNETCF.GDIPlus;
using System.Collections.Generic;

namespace ZedGraph
{
	/// <summary>
	/// A collection class containing a <see cref="YAxis"/> object for
	/// the left Y order and  list of <see cref="YAxis"/> objects for the 
	/// right Y order.
	/// </summary>
	/// <version> $Revision: 3.1 $ $Date: 2007-05-17 06:15:19 $ </version>
	[Serializable]
	public class YAxisList : List<YAxis>, ICloneable
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public YAxisList()
		{
		}
		
		/// <summary>
		/// Overloaded constructor, which duplicates the contents of the specified
		/// <see cref="YAxisList"/>.
		/// </summary>
		/// <param name="rhs">An existing <see cref="YAxisList"/></param>
		public YAxisList( YAxisList rhs )
		{
			// Each axis is cloned, so the copy and the source share no YAxis objects.
			foreach ( YAxis yAxis in rhs )
				base.Add( yAxis.Clone() );
		}

		#region ICloneable Members
		/// <summary>
		/// Covariant override of the <see cref="M:Clone()"/> method
		/// </summary>
		/// <remarks>
		/// This is the same as <see cref="M:Clone()"/>, except that the data type
		/// is <see cref="Object"/>
		/// </remarks>
		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Typesafe, deep-copy clone method.
		/// </summary>
		/// <returns>A new, independent copy of the this class</returns>
		/// <seealso cref="YAxisList(YAxisList)"/>
		/// <seealso cref="YAxis(YAxis)"/>
		public YAxisList Clone()
		{
			return new YAxisList( this );
		}

		#endregion


		/// <summary>
		/// Indexer to access the specified <see cref="YAxis"/> object by its ordinal position in
		/// the list.
		/// </summary>
		/// <remarks>
		/// Note that the index is zero-based, so the default left Y axis is at
		/// index 0, and the first right Y axis is at index 1.
		/// </remarks>
		/// <value>A reference to the <see cref="YAxis"/> object at the specified index number</value>
		/// <param name="index">The ordinal position (zero-based) in the <see cref="YAxisList"/> list</param>
		public YAxis this[ int index ]
		{
			// An out-of-range index, including a negative one, yields null instead of the
			// ArgumentOutOfRangeException the base List indexer throws.
			get { return index >= 0 && index < this.Count ? base[index] : null; }
		}


		/// <summary>
		/// Indexer to access the specified <see cref="YAxis"/> object by its
		/// title (<see cref="Scale.Title"/>).
		/// </summary>
		/// <value>A reference to the first <see cref="YAxis"/> object in the <see cref="YAxisList"/> which
		/// has a matching <see cref="YAxis.Title"/> property value, or null if none is found.
		/// The title comparison is not case-sensitive.
		/// </value>
		/// <param name="title">The title string to match</param>
		public YAxis this[ string title ]
		{
			get
			{
				// The index is already in range here, so the int indexer returns the axis.
				int index = IndexOf( title );
				if ( index >= 0 )
					return this[index];
				else
					return null;
			}
		}


		/// <summary>
		/// Locate the first index of a <see cref="YAxis"/> object that has a <see cref="Scale.Title"/>
		/// property that matches the specified string
		/// </summary>
		/// <param name="title">The title string to match</param>
		/// <returns>The zero-based index of the <see cref="YAxis"/> object with the
		/// specified title, or -1 if it could not be found.  The title comparison
		/// is not case-sensitive.</returns>
		public int IndexOf( string title )
		{
			int index = 0;
			foreach ( YAxis yAxis in this )
			{
				// The comparison ignores case. A null title matches only an axis whose title text
				// is also null.
				if ( String.Compare( yAxis.Title._text, title, true ) == 0 )
					return index;
				index++;
			}

			return -1;
		}


		/// <summary>
		/// Locate the first index of a <see cref="YAxis" /> object that contains a <see cref="Scale.Tag"/>
		/// that matches the specified <see cref="String"/>.
		/// </summary>
		/// <param name="tagStr">The <see cref="String"/> to be searched for</param>
		/// <returns>The zero based index number of the corresponding object, or -1
		/// if it could not be found</returns>
		public int IndexOfTag( string tagStr )
		{
			int index = 0;
			foreach ( YAxis yAxis in this )
			{
				// Axes whose Tag is not a string are skipped, and matching ignores case.
				if ( yAxis.Tag is string && String.Compare( (string) yAxis.Tag, tagStr, true ) == 0 )
					return index;
				index++;
			}

			return -1;
		}

		/// <summary>
		/// Create a new <see cref="YAxis"/> with the specified title, and
		/// then add it to the end of the items collection
		/// </summary>
		/// <param name="title">The title string for the new <see cref="YAxis"/> object to be added</param>
		/// <returns>The zero-based Index of the newly created and added object</returns>
		public int Add( string title )
		{
			// The new axis goes at the end, so its index is Count - 1. On a list holding only the
			// left axis, that index is 1.
			YAxis yAxis = new YAxis( title );
			Add( yAxis );
			return this.Count - 1;
		}
	}
}
