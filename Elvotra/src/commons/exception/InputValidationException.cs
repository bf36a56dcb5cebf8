/*
 * Validation exception carrying a message and an optional list of error objects.
 */
using System;
using System.Collections.Generic;

namespace Elvotra.commons.exception
{
    class InputValidationException : AppException
    {
        List<Object> errors;

        #region constructors
        /// <summary>
        /// Passes a null message on, and errors stays null.
        /// </summary>
        public InputValidationException()
            : this(null)
        {
        }

        public InputValidationException(String message)
            : base(message)
        {
        }

        public InputValidationException(String message, List<Object> errors)
            : base(message)
        {
            this.errors = errors;
        }

        #endregion

        #region class methods
        /// <summary>
        /// Returns the list given to the three-argument constructor, or null when another
        /// constructor was used.
        /// </summary>
        public List<Object> getErrors()
        {
            return errors;
        }
        #endregion
    }
}
