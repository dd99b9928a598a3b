/*
 * Two mutually recursive classes form a tree. A TranslatePropertyObject holds an entity typed as
 * object and a list of NavigationPropertyObject. Each NavigationPropertyObject holds a type name,
 * a property name, a foreign-key name and its id, a PropertyInfo, and a list of further
 * TranslatePropertyObject children.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Due;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace VelroVel.Cloud.Core.Object
{
    public class TranslatePropertyObject
    {
        public TranslatePropertyObject()
        {
            NavigationPropertyObjects = new List<NavigationPropertyObject>();
        }
        public object Entity { get; set; }
        public List<NavigationPropertyObject> NavigationPropertyObjects { get; set; }
    }

    public class NavigationPropertyObject
    {
        public NavigationPropertyObject()
        {
            // Both constructors create empty child lists, so the tree can be walked to its leaves
            // without null checks.
            TranslatePropertyObjects = new List<TranslatePropertyObject>();
        }

        public string NavigationPropertyType { get; set; }
        public string NavigationPropertyName { get; set; }
        public string NavigationPropertyForeignKey { get; set; }
        /// <summary>
        /// A non-nullable long, so it reads 0 when unset.
        /// </summary>
        public long NavigationPropertyForeignKeyId { get; set; }
        /// <summary>
        /// A System.Reflection PropertyInfo, which allows the property to be read or written at run
        /// time through GetValue and SetValue.
        /// </summary>
        public PropertyInfo NavigationPropertyInfo { get; set; }
        public List<TranslatePropertyObject> TranslatePropertyObjects { get; set; }
    }
}
