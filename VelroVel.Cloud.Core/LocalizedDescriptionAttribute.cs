using System;
using System.ComponentModel;
using System.Resources;

namespace VelroVel.Cloud.Core
{
    /// <summary>
    /// A DescriptionAttribute whose text is read from a resource (for example EnumResources) by
    /// key, so GetNameFromValue and GetAllEnum show the localized text.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly string _resourceKey;
        private readonly ResourceManager _resourceManager;

        public LocalizedDescriptionAttribute(string resourceKey, Type resourceType)
        {
            _resourceKey = resourceKey;
            _resourceManager = new ResourceManager(resourceType);
        }

        public override string Description => _resourceManager.GetString(_resourceKey);
    }
}
