// Stand-in for Prime31.StateKit's SKState.
namespace Prime31.StateKit
{
	public abstract class SKState<T>
	{
		protected SKStateMachine<T> _machine;
		protected T _context;

		internal void SetMachineAndContext(SKStateMachine<T> machine, T context)
		{
			_machine = machine;
			_context = context;
		}

		public virtual void begin()
		{
		}

		public virtual void update(float deltaTime)
		{
		}

		public virtual void end()
		{
		}
	}
}
