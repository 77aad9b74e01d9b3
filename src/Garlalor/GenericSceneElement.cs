/*
 * Builds a scene root's state machine and state model in Awake, registers the root with
 * SceneElementManager so injection runs, then calls the subclass's OnInit and afterwards gives
 * every view and controller this root as Context. States are entered by setting
 * StateModel.CurrentState, whose enter actions call changeState on the machine. The subclass must
 * call UpdateStateMachine itself.
 */
using System.Collections.Generic;
using Prime31.StateKit;
using UnityEngine;

namespace Garlalor
{
    /// <summary>
    /// Root of a scene part (TScene is the subclass itself): holds its views, controllers and models
    /// and a state machine keyed by TState.
    /// </summary>
    public abstract class GenericSceneElement<TScene, TState> : MonoBehaviour where TScene : GenericSceneElement<TScene, TState>
    {
        private SKStateMachine<TScene> _machine;

        protected List<ElementBehavior<TScene>> Views { get; } = new List<ElementBehavior<TScene>>();

        protected List<ElementBehavior<TScene>> Controllers { get; } = new List<ElementBehavior<TScene>>();

        protected List<ElementModel> Models { get; } = new List<ElementModel>();

        public SceneStateModel<TState> StateModel { get; private set; }

        /// <summary>
        /// Registers and gets injected first, so OnInit and the views' OnInit can use the elements
        /// already awake.
        /// </summary>
        protected void Awake()
        {
            // The cast relies on TScene being the subclass itself; any other TScene type makes it
            // throw.
            _machine = new SKStateMachine<TScene>((TScene)this);
            StateModel = new SceneStateModel<TState>();
            SceneElementManager.Instance.Register(this);
            // OnInit runs before the two loops, so any views and controllers it adds get their
            // Context.
            OnInit(null);
            foreach (var view in Views)
            {
                view.Init((TScene)this);
            }
            foreach (var controller in Controllers)
            {
                controller.Init((TScene)this);
            }
        }

        protected abstract void OnInit(object data);

        protected void AddState(SKState<TScene> state, TState key)
        {
            _machine.addState(state);
            // The lambda captures this state instance, so setting CurrentState to key switches the
            // machine to it; a duplicate key throws.
            StateModel.AddState(key, state.GetType(), () => _machine.changeState(state));
        }

        protected void AddStateTransition<TFrom, TTo>() where TFrom : SKState<TScene> where TTo : SKState<TScene>
        {
            // Transitions are stored by state type, so one registration covers every key mapped to
            // those types.
            StateModel.AddTransition(typeof(TFrom), typeof(TTo));
        }

        protected void UpdateStateMachine()
        {
            // This uses the frame's deltaTime, so call it once per Update.
            _machine.update(Time.deltaTime);
        }

        public void ResetAllModels()
        {
            foreach (var model in Models)
            {
                model.Reset();
            }
        }

        public T GetView<T>() where T : class
        {
            return Find<T>(Views);
        }

        public T GetController<T>() where T : class
        {
            return Find<T>(Controllers);
        }

        /// <summary>
        /// This is a linear scan; if two behaviours match T, the first one added wins.
        /// </summary>
        private static T Find<T>(List<ElementBehavior<TScene>> behaviours) where T : class
        {
            foreach (var behaviour in behaviours)
            {
                if (behaviour is T found)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
