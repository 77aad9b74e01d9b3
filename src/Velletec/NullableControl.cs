/*
 * Creates ad controls from provider configs; every config type yields a NullableControl, whose
 * methods keep the base logging behaviour.
 */
namespace Velletec
{
	public class NullableControl : AbstructAdControl
	{
		public NullableControl (SdkConfigData config) : base (config)
		{
		}
	}
	
	public static class AdControlDelegateFactory
	{
		public static AbstructAdControl Create (SdkConfigData config)
		{
			switch (config.Type) {
				case AdType.Nullable:
					break;
			}
			
			return new NullableControl (config);
		}	
	}
}
