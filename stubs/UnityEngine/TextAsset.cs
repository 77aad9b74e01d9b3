// Stand-in for UnityEngine's TextAsset.
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal TextAsset(byte[] bytes)
		{
			this.bytes = bytes;
		}

		public byte[] bytes { get; }

		public string text
		{
			get { return Encoding.UTF8.GetString(bytes); }
		}
	}
}
