using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace ZedGraph
{
    /// <summary>
    /// A collection class containing child <see cref="GraphPane"/> items.
    /// </summary>
    [Serializable]
    public class PaneList : List<GraphPane>, ICloneable
    {
        /// <summary>
        /// Version number for format of the ZedGraph_ control file.  This number should be incremented
        /// any time a change is made to the file format.
        /// </summary>
        public const int schema = 10;

        #region Constructors
        ///
        /// <summary>
        /// Default constructor
        /// </summary>
        public PaneList()
        {
        }
        /// <summary>
        /// The Copy Constructor
        /// </summary>
        /// <param name="rhs">The <see cref="PaneList"/> object from which to copy</param>
        public PaneList(PaneList rhs)
        {
            // Panes are cloned one by one, so changes to the copy's panes leave rhs untouched.
            foreach (GraphPane pane in rhs)
                this.Add(pane.Clone());
        }

        #endregion

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Implement the <see cref="System.ICloneable"/> interface in a typesafe manner by just
        /// calling the typed version of <see cref="Clone"/>
        /// </summary>
        /// <returns>A deep copy of this object</returns>
        public PaneList Clone()
        {
            return new PaneList(this);
        }
        #endregion
        
        /// <summary>
        /// Indexer to access <see cref="GraphPane"/> items using the <see cref="GraphPane"/> 
        /// <see cref="GraphPane.Title"/> property.
        /// </summary>
        /// <param name="title">The name of the <see cref="GraphPane.Title"/> to get or set.</param>
        /// <value>A <see cref="GraphPane"/> object of interest.</value>
        public GraphPane this[string title]
        {
            get
            {
                // A title with no match gives null instead of throwing.
                int index = this.IndexOf( title );
                return index >= 0 ? this[index] : null;
            }
        }
        /// <summary>
        /// Determine the <see cref="IndexOf(string)"/> of the
        /// <see cref="GraphPane"/> having the specified <see cref="GraphPane.Title"/>.
        /// </summary>
        /// <param name="title">The <see cref="GraphPane.Title"/> to find.</param>
        /// <returns>The ordinal position of the <see cref="GraphPane"/> object with the matching label.</returns>
        public int IndexOf( string title )
        {
            int index = 0;
            foreach ( GraphPane pane in this )
            {
                // The comparison ignores case, and the first match wins. "Weight" finds a pane
                // titled "WEIGHT", and a later pane with the same title is never reached.
                if ( string.Compare( pane.Title.Text, title, true ) == 0 )
                    return index;
                index++;
            }
            return -1;
        }/// <summary>
        /// Determine the <see cref="IndexOf(string)"/> of the
        /// <see cref="GraphPane"/> with a matching string <see cref="GraphPane.Tag"/>.
        /// </summary>
        /// <param name="tagStr">The string to be matched</param>
        /// <returns>The ordinal position of the <see cref="GraphPane"/> object with
        /// a matching string.  -1 if no match is found</returns>
        public int IndexOfTag(string tagStr)
        {
            int index = 0;
            foreach (GraphPane pane in this)
            {
                // Panes whose Tag is not a string are skipped. The match ignores case, the first
                // hit wins, and -1 is returned when nothing matches.
                if (pane.Tag is string && string.Compare((string)pane.Tag, tagStr, true) == 0)
                    return index;
                index++;
            }
            return -1;
        }
    }
}
