// Stand-in for Prime31.StateKit's SKState.
namespace Prime31.StateKit
{
	public abstract class SKState<T>
	{
		protected T _context;

		internal void SetContext(T context)
		{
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
