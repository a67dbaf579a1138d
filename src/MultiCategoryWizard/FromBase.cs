/*
 * Two data holders. One describes an attribute and sorts it as numeric, lookup text or multi-text
 * from its Type, Fixed and Multiple fields. The other pairs a display text with an ID. Both return
 * an empty string from ToString when the text is null.
 */
using System;

namespace MultiCategoryWizard
{
    public class AttributeItem
    {
        public string Name;
        public int ID;
        public Boolean Fixed;
        public Boolean Multiple;
        public int Type;
        public override string ToString()
        {
            if (Name == null)
            {
                return "";
            }
            else
                return Name;
        }
        /// <summary>
        /// True only when Type is nonzero and both Fixed and Multiple are set. For example, Type 2
        /// with Fixed true and Multiple true gives true.
        /// </summary>
        public Boolean IsMultiText() {
            if ((Type != 0) && (Fixed) && (Multiple))
            {
                return true;
            }
            else { return false; }
        }
        /// <summary>
        /// Same test with Multiple false. A nonzero Type with Fixed false passes none of the three
        /// checks.
        /// </summary>
        public Boolean IsLookupText()
        {
            if ((Type != 0) && (Fixed) && (!Multiple))
            {
                return true;
            }
            else { return false; }
        }
        public Boolean IsNumeric()
        {
            // Type 0 counts as numeric whatever Fixed and Multiple hold.
            if (Type == 0) 
            {
                return true;
            }
            else { return false; }
        }
    }

    public class BaseValueItem
    {
        public string Text;
        public int ID;
        public override string ToString()
        {
            if (Text == null)
            {
                return "";
            }
            else
                return Text;
        }

    }
}
