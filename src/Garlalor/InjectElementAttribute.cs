using System;

namespace Garlalor
{
    /// <summary>
    /// Marks a scene element's property that gets the registered element of its type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class InjectElementAttribute : Attribute
    {
    }
}
