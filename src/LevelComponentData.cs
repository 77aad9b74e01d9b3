/*
 * A serializable record of one level piece: type, local position, z rotation, scale, sliced size
 * and a free-form list of float parameters. Write and Read share a fixed binary order (a type int,
 * seven floats, then a count followed by the parameters), so the two methods must stay in step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

[Serializable]
public class LevelComponentData
{
	public LevelComponentType Type;
	public Vector3 LocalPosition;
	public float LocalRotation;
	public Vector3 LocalScale;
	public Vector2 Size;
	public List<float> Parameters;

    public LevelComponentData()
    {
		Parameters = new List<float>();
	}

	public void Write(BinaryWriter writer)
	{
		writer.Write((int)Type);
		writer.Write(LocalPosition.x);
		writer.Write(LocalPosition.y);
		writer.Write(LocalRotation);
		writer.Write(LocalScale.x);
		writer.Write(LocalScale.y);
		writer.Write(Size.x);
		writer.Write(Size.y);
		writer.Write(Parameters.Count);

		for (int i = 0; i < Parameters.Count; i++)
		{
			writer.Write(Parameters[i]);
		}
	}

	public void Read(BinaryReader reader)
	{
		Type = (LevelComponentType)reader.ReadInt32();
		// Only x and y are stored; on read, z is fixed at 0 for position and 1 for scale.
		LocalPosition = new Vector3();
		LocalPosition.x = reader.ReadSingle();
		LocalPosition.y = reader.ReadSingle();
		LocalPosition.z = 0f;
		LocalRotation = reader.ReadSingle();
		LocalScale = new Vector3();
		LocalScale.x = reader.ReadSingle();
		LocalScale.y = reader.ReadSingle();
		LocalScale.z = 1f;
		Size.x = reader.ReadSingle();
		Size.y = reader.ReadSingle();
		int count = reader.ReadInt32();

		// Read appends to Parameters, so reading into a reused instance keeps the earlier values
		// ahead of the new ones.
		for (int i = 0; i < count; i++)
		{
			Parameters.Add(reader.ReadSingle());
		}
	}
}
