// Replacement for the Anti-Cheat Toolkit's obscured types: the value is kept XOR-ed with a random per-instance key.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		int key, hidden;

		ObscuredInt(int value)
		{
			key = Random.Shared.Next();
			hidden = value ^ key;
		}

		public static implicit operator ObscuredInt(int value) => new ObscuredInt(value);
		public static implicit operator int(ObscuredInt value) => value.hidden ^ value.key;
		public static ObscuredInt operator ++(ObscuredInt input) => new ObscuredInt(input + 1);
	}

	public struct ObscuredLong
	{
		long key, hidden;

		ObscuredLong(long value)
		{
			key = Random.Shared.NextInt64();
			hidden = value ^ key;
		}

		public static implicit operator ObscuredLong(long value) => new ObscuredLong(value);
		public static implicit operator long(ObscuredLong value) => value.hidden ^ value.key;
	}
}
