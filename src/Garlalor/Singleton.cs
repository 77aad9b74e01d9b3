using System;
using UnityEngine;

namespace Garlalor.Utils
{
    /// <summary>
    /// Plain (non-Unity) singleton, made on first use through T's non-public parameterless constructor
    /// and released when the application quits, so a later Instance is a new one.
    /// </summary>
    public abstract class Singleton<T> where T : Singleton<T>
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = (T)Activator.CreateInstance(typeof(T), true);
                    Application.quitting += _instance.Release;
                }
                return _instance;
            }
        }

        private void Release()
        {
            Application.quitting -= Release;
            _instance = null;
            OnDispose();
        }

        protected virtual void OnDispose()
        {
        }
    }
}
