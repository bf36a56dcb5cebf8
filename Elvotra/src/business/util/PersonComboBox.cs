/*
 * A ComboBox subclass that holds a Person and uses that person's name as its string form.
 */
using System.Windows.Forms;

namespace Elvotra.business.util
{
    class PersonComboBox: ComboBox
    {
        private Person aPerson;

        public PersonComboBox()
        {

        }

        public PersonComboBox(Person aPerson)
        {
            this.aPerson = aPerson;
        }

        public override string ToString()
        {
            // When built with the parameterless constructor, aPerson is null and this throws
            // NullReferenceException.
            return aPerson.Name;
        }
    }
}
