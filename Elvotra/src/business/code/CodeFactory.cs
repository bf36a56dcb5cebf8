/*
 * Builds a Code for a code type: only the gender type yields an object, with empty code and
 * description, and every other type returns null.
 */
using Elvotra.commons.code;

namespace Elvotra.business.code
{
    class CodeFactory
    {
        private CodeFactory()
        {
        }
        public static Elvotra.commons.code.Code createCode(string codeType)
        {
            Code code = null;

            if (codeType == Elvotra.business.constants.CodeConstants.GENDER)
                code = new CodeImpl("", "");
            
            return code;
        }
    }
}
