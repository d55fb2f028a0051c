/*
 * Attribute for properties and fields that carries an optional custom name, a converter type, a
 * read/write direction and an uninstall flag; the nested interface declares a pair of read and
 * write conversions.
 */
using System;

namespace DorroVik
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SavePropertyValueAttribute : Attribute
    {
        public string customName;
        public Type converter;
        public SavePropertyMode mode;
        public bool uninstall;

        /// <summary>
        /// With no arguments: no custom name or converter, ReadWrite mode and uninstall true.
        /// </summary>
        public SavePropertyValueAttribute(string customName = null, Type converter = null, SavePropertyMode mode = SavePropertyMode.ReadWrite, bool uninstall = true)
        {
            this.customName = customName;
            this.converter = converter;
            this.mode = mode;
            this.uninstall = uninstall;
        }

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
    }
}
