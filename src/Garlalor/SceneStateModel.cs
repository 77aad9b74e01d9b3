using System;
using System.Collections.Generic;
using UnityEngine;

namespace Garlalor
{
    /// <summary>
    /// The state keys of a scene element and the moves allowed between their states.
    /// </summary>
    public class SceneStateModel<TState>
    {
        private readonly Dictionary<TState, (Type Type, Action Enter)> _states = new Dictionary<TState, (Type Type, Action Enter)>();
        private readonly HashSet<(Type From, Type To)> _transitions = new HashSet<(Type From, Type To)>();
        private bool _hasState;
        private TState _currentState;

        /// <summary>
        /// Setting the current state again does nothing. The first state is always entered; after that
        /// only a registered transition is taken, any other is logged and ignored.
        /// </summary>
        public TState CurrentState
        {
            get { return _currentState; }
            set
            {
                if (_hasState && EqualityComparer<TState>.Default.Equals(_currentState, value))
                {
                    return;
                }
                if (_hasState && !_transitions.Contains((_states[_currentState].Type, _states[value].Type)))
                {
                    Debug.LogError($"{typeof(TState).Name}: no transition from {_currentState} to {value}.");
                    return;
                }
                _hasState = true;
                _currentState = value;
                _states[value].Enter();
            }
        }

        internal void AddState(TState key, Type stateType, Action enter)
        {
            _states.Add(key, (stateType, enter));
        }

        internal void AddTransition(Type from, Type to)
        {
            _transitions.Add((from, to));
        }
    }
}
