using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace Dorrador.Lib.HelperClasses
{
    /// <summary>
    /// Looks a text up in a resource class: its static string property named key, else its
    /// ResourceManager; the key itself when neither holds it.
    /// </summary>
    internal static class ResourceLookup
    {
        internal static string GetString(Type resourceType, string key)
        {
            // NonPublic is included because designer-generated resource classes are internal by
            // default.
            const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            // A property of that name that is not a string is skipped in favour of the
            // ResourceManager.
            if (resourceType.GetProperty(key, flags) is PropertyInfo property && property.PropertyType == typeof(string))
            {
                return (string)property.GetValue(null, null) ?? key;
            }

            var resourceManager = resourceType.GetProperty("ResourceManager", flags)?.GetValue(null, null) as ResourceManager;
            // A missing manager or entry shows the raw key rather than an empty text.
            return resourceManager?.GetString(key) ?? key;
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Event)]
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly Type _resourceType;
        private readonly string _key;

        /// <summary>
        /// The base keeps the key. The override looks the text up on every read instead of storing
        /// it.
        /// </summary>
        public LocalizedDisplayNameAttribute(Type resourceType, string key) : base(key)
        {
            _resourceType = resourceType;
            _key = key;
        }

        public override string DisplayName => ResourceLookup.GetString(_resourceType, _key);
    }

    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly Type _resourceType;
        private readonly string _key;

        public LocalizedDescriptionAttribute(Type resourceType, string key) : base(key)
        {
            _resourceType = resourceType;
            _key = key;
        }

        public override string Description => ResourceLookup.GetString(_resourceType, _key);
    }

    public class LocalizedCategoryAttribute : CategoryAttribute
    {
        private readonly Type _resourceType;

        public LocalizedCategoryAttribute(Type resourceType, string key) : base(key)
        {
            _resourceType = resourceType;
        }

        /// <summary>
        /// CategoryAttribute calls this only on the first read of Category and keeps the result.
        /// The value it passes is the key given to the base.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            return ResourceLookup.GetString(_resourceType, value);
        }
    }
}
