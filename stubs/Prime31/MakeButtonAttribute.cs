// Stand-in for Prime31's MakeButton attribute (an inspector button in the editor; nothing at run time).
using System;

namespace Prime31
{
	[AttributeUsage(AttributeTargets.Method)]
	public class MakeButtonAttribute : Attribute
	{
	}
}
