/*
 * Lists the members of the enum type in EnumType as value and display-text pairs. The display text
 * is the member's DescriptionAttribute text when it has one, otherwise the member name.
 * Enumeration is lazy, so EnumType is read again each time enumeration starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Talletro.Shared
{
    public class EnumViewer : IEnumerable<EnumViewer.EnumViewerItem>
    {
        public Type EnumType { get; set; }

        public IEnumerator<EnumViewerItem> GetEnumerator()
        {
            var type = EnumType;
            // A null EnumType yields an empty sequence. A type that is not an enum makes
            // Enum.GetNames throw.
            if (type == null)
                yield break;

            foreach (var item in Enum.GetNames(type))
            {
                // GetMember with Public and Static finds the enum field by name so its attributes
                // can be read. For example, a member Open marked [Description("Opened")] displays
                // as "Opened".
                var enumItem = type.GetMember(item, BindingFlags.Public | BindingFlags.Static).FirstOrDefault();
                var attribute = enumItem?.GetCustomAttribute(typeof(System.ComponentModel.DescriptionAttribute)) as System.ComponentModel.DescriptionAttribute;
                yield return new EnumViewerItem(Enum.Parse(type, item), attribute?.Description ?? item);
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public class EnumViewerItem
        {
            public EnumViewerItem(object value, string display)
            {
                this.Value = value;
                this.Display = display;
            }

            public object Value { get; private set; }
            public string Display { get; private set; }
        }
    }
}
