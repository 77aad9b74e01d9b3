/*
 * A level component that adds nothing to LevelComponentBase.
 */
using UnityEngine;


public class Mooncake : LevelComponentBase
{
    
}
