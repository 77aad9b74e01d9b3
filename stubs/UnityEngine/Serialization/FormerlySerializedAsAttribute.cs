// Stand-in for UnityEngine.Serialization's FormerlySerializedAs (JsonUtility reads the old name).
using System;

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class FormerlySerializedAsAttribute : Attribute
	{
		public FormerlySerializedAsAttribute(string oldName)
		{
			this.oldName = oldName;
		}

		public string oldName { get; }
	}
}
