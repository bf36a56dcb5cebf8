using System;
using System.Collections.Generic;
using Elvotra.commons.code;

namespace Elvotra.business.code.comparer
{
    /// <summary>
    /// Orders codes by their description, A to Z.
    /// </summary>
    public class CodeNameComparator : IComparer<object>
    {
        public int Compare(object x, object y)
        {
            return String.Compare(((Code)x).Description, ((Code)y).Description, StringComparison.CurrentCulture);
        }
    }
}
