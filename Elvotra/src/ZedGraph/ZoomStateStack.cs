using System;
using System.Collections.Generic;

namespace ZedGraph
{
	/// <summary>
	/// This class adds some additional support for the <see cref="GeneralList{ZoomState}"/> collection
	/// as it applies to <see cref="ZoomState"/> objects.
	/// </summary>
	/// <version> $Revision: 3.4 $ $Date: 2007-09-18 05:44:25 $ </version>
	public class ZoomStateStack : List<ZoomState>, ICloneable
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public ZoomStateStack()
		{
		}
		
		/// <summary>
		/// Overloaded constructor, which duplicates the contents of the specified
		/// <see cref="ZoomStateStack"/>.
		/// </summary>
		/// <param name="rhs">An existing <see cref="ZoomStateStack"/></param>
		public ZoomStateStack( ZoomStateStack rhs )
		{
			// Each state is copied through the ZoomState copy constructor, so the two stacks share
			// no state objects.
			foreach ( ZoomState zs in rhs )
				base.Add( new ZoomState( zs ) );
		}
		
		#region ICloneable Members

		/// <summary>
		/// Covariant override of the <see cref="C:Clone()"/> method
		/// </summary>
		/// <remarks>
		/// This is the same as <see cref="P:Clone()"/>, except that the data type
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
		/// <seealso cref="ZoomStateStack(ZoomStateStack)"/>
		/// <seealso cref="ZoomState(ZoomState)"/>
		public ZoomStateStack Clone()
		{
			return new ZoomStateStack( this );
		}

		#endregion
		
		/// <summary>
		/// Check if this stack is empty
		/// </summary>
		/// <returns>True if this stack is empty</returns>
		public bool IsEmpty
		{
			get { return this.Count == 0; }
		}
		
		/// <summary>
		/// Push a new state onto the stack and set the new zoom range to be displayed.
		/// </summary>
		/// <param name="pane">The GraphPane to be pushed onto the stack</param>
		/// <param name="type">The boundary type (to determine which scales ranges are saved</param>
		/// <returns>A new <see cref="ZoomState"/> object</returns>
		public ZoomState Push( GraphPane pane, ZoomState.StateType type )
		{
			// push the new scale ranges onto the stack
			ZoomState state = new ZoomState( pane, type );
			// Records the pane's current scale ranges for the given type. The pane itself is not
			// changed here.
			this.Add( state );
			return state;
		}
		
		/// <summary>
		/// Push an existing <see cref="ZoomState"/> onto the stack.
		/// </summary>
		/// <param name="state">The <see cref="ZoomState"/> object to be pushed onto the stack.</param>
		/// <returns>The <see cref="ZoomState"/> that was pushed onto the stack.</returns>
		public ZoomState Push( ZoomState state )
		{
			// The given instance is stored as is, not copied, so later changes to it show up in
			// the stack.
			this.Add( state );
			return state;
		}
		
		/// <summary>
		/// Pop the last zoom state off the stack
		/// </summary>
		/// <remarks>
		/// The zoom state is returned, and the <paramref name="pane"/>. range variables
		/// are also set.
		/// </remarks>
		/// <param name="pane">A <see cref="GraphPane"/> object to be updated</param>
		/// <returns>A <see cref="ZoomState"/> object from the top of the stack, or 
		/// null if the stack was empty</returns>
		public ZoomState Pop( GraphPane pane )
		{
			// Set the new ranges on the scales, and pop the data off the stack (Top)
			if ( !IsEmpty )
			{
				// The top is removed before it is applied. On an empty stack nothing is applied
				// and the pane keeps its ranges.
				ZoomState state = this[this.Count - 1];
				this.RemoveAt( this.Count - 1 );
				state.ApplyState( pane );
				return state;
			}
			else
				return null;
		}

		/// <summary>
		/// Pop all of the entries off the stack, returning the bottom-most entry
		/// </summary>
		/// <param name="pane">A <see cref="GraphPane"/> object to be updated</param>
		/// <returns>A <see cref="ZoomState"/> object from the bottom of the stack, or 
		/// null if the stack was empty.</returns>
		public ZoomState PopAll( GraphPane pane )
		{
			// Restores the first state pushed and discards all the others, so one call undoes
			// every recorded zoom step.
			if ( !IsEmpty )
			{
				// The state that we will return is the bottom-most state in the stack
				ZoomState state = this[0];

				// Pop all of the entries off the stack.
				this.Clear();

				// Update the graph with the new values
				state.ApplyState( pane );
				return state;
			}
			else
				return null;
		}

		/// <summary>
		/// Return the top-most <see cref="ZoomState"/>, without popping it off the stack.
		/// </summary>
		public ZoomState Top
		{
			// Reads the top without removing or applying it, and returns null when the stack is
			// empty.
			get { return this.IsEmpty ? null : this[this.Count - 1]; }
		}
	}
}
