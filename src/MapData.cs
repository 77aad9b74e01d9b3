/*
 * A serializable level layout that also has its own compact binary form. ConvertToBytes writes the
 * spawn position, the spawn points, the end floor position and then each LevelComponentData.
 * ParseFromBytes reads the same fields back in the same order, so the two methods must change
 * together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

[Serializable]
public class MapData
{
    public Vector3 SpawnPosition;
    public List<Vector3> SpawnPointDatas;
    public Vector3 EndFloorPosition;
    public List<LevelComponentData> LevelComponents;

    public MapData()
    {
        SpawnPointDatas = new List<Vector3>();
        LevelComponents = new List<LevelComponentData>();
    }

    public byte[] ConvertToBytes()
    {
        byte[] bytes = null;
        using (var stream = new MemoryStream())
        {
            using (BinaryWriter write = new BinaryWriter(stream, Encoding.UTF8))
            {
                write.BaseStream.Position = 0;
                // Only x and y are written for each vector; z is dropped and read back as 0.
                write.Write(SpawnPosition.x);
                write.Write(SpawnPosition.y);
                // Each count comes before its list so the reader knows how many entries follow.
                write.Write(SpawnPointDatas.Count);
                for (int i = 0; i < SpawnPointDatas.Count; i++)
                {
                    write.Write(SpawnPointDatas[i].x);
                    write.Write(SpawnPointDatas[i].y);
                }
                write.Write(EndFloorPosition.x);
                write.Write(EndFloorPosition.y);

                write.Write(LevelComponents.Count);
                for (int i = 0; i < LevelComponents.Count; i++)
                {
                    var component = LevelComponents[i];
                    // Each component writes its own fields; LevelComponentData.Read must consume
                    // exactly the same bytes, or everything after it is misread.
                    component.Write(write);
                }
                bytes = stream.ToArray();
            }
        }

        return bytes;
    }
    
    
    /// <summary>
    /// Appends to SpawnPointDatas and LevelComponents, so it expects a fresh MapData whose lists
    /// are still empty.
    /// </summary>
    public void ParseFromBytes(byte[] bytes)
    {
        using (var stream = new MemoryStream(bytes))
        {
            using (BinaryReader read = new BinaryReader(stream, Encoding.UTF8))
            {
                read.BaseStream.Position = 0;
                SpawnPosition = new Vector3();
                SpawnPosition.x = read.ReadSingle();
                SpawnPosition.y = read.ReadSingle();
                SpawnPosition.z = 0;
                var spawnPointCount = read.ReadInt32();
                for (int i = 0; i < spawnPointCount; i++)
                {
                    // z keeps its default of 0.
                    var vec = new Vector3();
                    vec.x = read.ReadSingle();
                    vec.y = read.ReadSingle();
                    SpawnPointDatas.Add(vec);
                }

                EndFloorPosition.x = read.ReadSingle();
                EndFloorPosition.y = read.ReadSingle();
                EndFloorPosition.z = 0;
                var floorCount = read.ReadInt32();
                for (int i = 0; i < floorCount; i++)
                {
                    var data = new LevelComponentData();
                    data.Read(read);
                    LevelComponents.Add(data);
                }
            }
        }
    }
}
