/*
 * Holds named layer indices and builds bit masks from them. Each layer sets bit 1 << layer, so
 * layers 8 and 9 give 256 | 512 = 768.
 */
namespace Velletec.TopFinding
{
public static class Layers
{
	public const int DEFAULT = 0;
	public const int TRANSPARENT_FX = 1;
	public const int IGNORE_RAYCAST = 2;
	public const int WATER = 4;
	public const int UI = 5;
	public const int PLAYER = 8;
	public const int FLOOR = 9;
	public const int PLAYER_TIRGGERABLE = 10;
	public const int WALL = 11;
	public const int EFFECT = 12;
	public const int ITEM = 13;
	public const int EDITING = 14;
	public const int UITOUCHING = 15;

	public static int onlyIncluding(int layer)
	{
		int result = 0;
		result |= (1 << layer);
		return result;
	}

	public static int onlyIncluding(int layer1, int layer2)
	{
		int result = 0;
		result |= (1 << layer1);
		// Passing the same layer twice yields a single bit.
		result |= (1 << layer2);
		return result;
	}

	public static int everythingBut(int layer)
	{
		// The complement keeps every bit except the given layer: everythingBut(2) sets every bit
		// but bit 2, giving -5.
		return ~Layers.onlyIncluding(layer);
	}

	public static int everythingBut(int layer1, int layer2)
	{
		return ~Layers.onlyIncluding(layer1, layer2);
	}
}
}
