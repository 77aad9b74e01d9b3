/*
 * Declares AdType with a single member, Nullable, valued 0.
 */
namespace Velletec
{
	public enum AdType
	{
		Nullable
	}
}
