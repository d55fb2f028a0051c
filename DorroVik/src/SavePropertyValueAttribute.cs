/*
 * Marks a property or field with save options: an optional custom name, a converter type, a
 * read/write mode and an uninstall flag, all kept in public fields.
 */
using System;

namespace DorroVik
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SavePropertyValueAttribute : Attribute
    {
        public interface Converter
        {
            object ReadConverter(object input);
            object WriteConverter(object input);
        }

        public enum SavePropertyMode
        {
            ReadWrite,
            ReadOnly,
            WriteOnly
        }

        public string customName;
        public Type converter;
        public SavePropertyMode mode;
        public bool uninstall;

        /// <summary>
        /// With only the defaults, the name and converter stay null, the mode is ReadWrite and
        /// uninstall is true.
        /// </summary>
        public SavePropertyValueAttribute(string customName = null, Type converter = null, SavePropertyMode mode = SavePropertyMode.ReadWrite, bool uninstall = true)
        {
            this.customName = customName;
            this.converter = converter;
            this.mode = mode;
            this.uninstall = uninstall;
        }
    }
}
