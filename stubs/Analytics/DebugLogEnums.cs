// Stand-in for the analytics SDK's DEBUG_LOG_MODE and DEBUG_LOG_LEVEL enums (members the game uses).
namespace Obberel
{
	public enum DEBUG_LOG_MODE
	{
		OFF
	}

	public enum DEBUG_LOG_LEVEL
	{
		VERBOSE
	}
}
