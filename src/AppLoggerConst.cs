/*
 * Holds the string constants passed to AppLogger: the init key and channel, item names used as
 * balance and exchange labels, and, in Stage, the screen names reported as where an event
 * happened.
 */
using UnityEngine;
using Obberel;

public class AppLoggerConst
{

  public static string AppKEY = "YOUR_APP_KEY";
  public static string Chinnal = "AppStore";
  public static string Coin = "Coin";
  public static string Key = "Key";
  public static string Carrot = "Carrot";
  public static string BigTurnnip = "BigTurnnip";
  public static string Mooncake = "Mooncake";
  public static string Rabbit = "Rabbit";

  public class Stage
  {
    public static string LevelEndClear = "LevelEndClear";
    public static string Shop = "Shop";
    public static string HomeScreen = "HomeScreen";
    public static string LevelPanel = "LevelPanel";
  }
}
