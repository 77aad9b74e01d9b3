using System.Collections.Generic;
using System.Reflection;
using Garlalor.Utils;
using UnityEngine;

namespace Garlalor
{
    /// <summary>
    /// Keeps the scene elements alive in the loaded scenes and fills their [InjectElement] properties
    /// with one another.
    /// </summary>
    public class SceneElementManager : Singleton<SceneElementManager>
    {
        private readonly List<MonoBehaviour> _elements = new List<MonoBehaviour>();

        private SceneElementManager()
        {
        }

        /// <summary>
        /// Drops the elements already destroyed.
        /// </summary>
        public void Init()
        {
            _elements.RemoveAll(element => element == null);
        }

        internal void Register(MonoBehaviour element)
        {
            Init();
            foreach (var other in _elements)
            {
                Inject(element, other);
                Inject(other, element);
            }
            _elements.Add(element);
        }

        /// <summary>
        /// The first registered element of type T that is not destroyed, or null.
        /// </summary>
        public T Resolve<T>() where T : class
        {
            foreach (var element in _elements)
            {
                if (element != null && element is T found)
                {
                    return found;
                }
            }
            return null;
        }

        private static void Inject(MonoBehaviour target, MonoBehaviour value)
        {
            foreach (var property in target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (property.IsDefined(typeof(InjectElementAttribute), true) && property.PropertyType.IsInstanceOfType(value))
                {
                    property.SetValue(target, value);
                }
            }
        }
    }
}
