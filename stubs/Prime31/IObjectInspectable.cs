// Stand-in for Prime31's IObjectInspectable marker interface.
namespace Prime31
{
	public interface IObjectInspectable
	{
	}
}
