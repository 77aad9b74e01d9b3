using UnityEngine;

namespace Garlalor
{
    /// <summary>
    /// A view or controller of a scene element; the element sets its Context and calls OnInit in its
    /// Awake.
    /// </summary>
    public abstract class ElementBehavior<TScene> : MonoBehaviour
    {
        public TScene Context { get; private set; }

        internal void Init(TScene context)
        {
            Context = context;
            OnInit();
        }

        protected virtual void OnInit()
        {
        }

        public virtual void Activate()
        {
            enabled = true;
        }

        public virtual void Deactivate()
        {
            enabled = false;
        }
    }
}
