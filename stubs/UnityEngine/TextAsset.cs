// Stand-in for UnityEngine's TextAsset.
namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal TextAsset(byte[] bytes)
		{
			this.bytes = bytes;
		}

		public byte[] bytes { get; }
	}
}
