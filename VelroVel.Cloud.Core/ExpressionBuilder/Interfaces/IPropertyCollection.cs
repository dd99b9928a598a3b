/*
 * Represents the properties of a Type as an ICollection indexed by property id. LoadProperties
 * fills it through a ResourceManager, and ToList returns the Property entries as a list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Resources;
using VelroVel.Cloud.Core.ExpressionBuilder.Resources;

namespace VelroVel.Cloud.Core.ExpressionBuilder.Interfaces
{
    public interface IPropertyCollection : ICollection
    {
        Type Type { get; }
        ResourceManager ResourceManager { get; }
        Property this[string propertyId] { get; }

        List<Property> LoadProperties(ResourceManager resourceManager);

        IList<Property> ToList();
    }
}
