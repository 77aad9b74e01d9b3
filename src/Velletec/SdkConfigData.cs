/*
 * Serialized per-provider ad settings: its type, whether it is open, and a show count per unit
 * type. Lookups build a type-to-unit dictionary lazily on first use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Velletec
{
	[Serializable]
	public class SdkConfigData
	{
		public AdType Type;
		public bool IsOpen;

		public List<SdkUnitConfigType> UseUnitConfigs;
		private Dictionary<AdUnitType, SdkUnitConfigType> _typeToUnit;
		
		public SdkConfigData ()
		{
			UseUnitConfigs = new List<SdkUnitConfigType> ();
		}

		public bool ContainUnit (AdUnitType type)
		{
			if (_typeToUnit == null) {
				InitDic ();
			}

			if (_typeToUnit.ContainsKey (type)) {
				// A unit listed with ShowTime 0 counts as absent, so the selecter skips this
				// provider for that type.
				return _typeToUnit[type].ShowTime != 0;
			}

			return false;
		}

		public SdkUnitConfigType GetUnit (AdUnitType type)
		{
			if (_typeToUnit == null) {
				InitDic ();
			}

			return _typeToUnit [type];
		}

		private void InitDic ()
		{
			_typeToUnit = new Dictionary<AdUnitType, SdkUnitConfigType> ();
			for (int i = 0; i < UseUnitConfigs.Count; i++) {
				// A repeated unit type throws here, because Dictionary.Add rejects duplicate keys.
				_typeToUnit.Add (UseUnitConfigs [i].Type, UseUnitConfigs [i]);
			}
		}
	}

	[Serializable]
	public class SdkUnitConfigType
	{
		public AdUnitType Type;
		public int ShowTime = 1;
	}

}
