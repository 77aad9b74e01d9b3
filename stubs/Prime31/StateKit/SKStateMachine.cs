// Stand-in for Prime31.StateKit's SKStateMachine.
namespace Prime31.StateKit
{
	public class SKStateMachine<T>
	{
		private readonly T _context;

		public SKStateMachine(T context)
		{
			_context = context;
		}

		public SKState<T> currentState { get; private set; }

		public void addState(SKState<T> state)
		{
			// Stores nothing here; StateKit keeps each added state by type.
			state.SetContext(_context);
		}

		public void changeState(SKState<T> state)
		{
			if (currentState != null)
			{
				currentState.end();
			}

			currentState = state;
			state.begin();
		}

		public void update(float deltaTime)
		{
			if (currentState != null)
			{
				currentState.update(deltaTime);
			}
		}
	}
}
