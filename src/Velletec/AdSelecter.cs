/*
 * Rotates ad providers per unit type: each type keeps the index of its current control and how
 * many shows remain before moving on. MoveNextUnit scans forward, wrapping to 0, for the next
 * control whose config enables that type, then loads that unit's ShowTime as the remaining count.
 */
using System.Collections.Generic;

namespace Velletec
{
	/// <summary>
	/// 广告选择器, 负责决定当前使用哪个广告.
	/// </summary>
	public class AdSelecter
	{
		private List<AbstructAdControl> _controls;
		private Dictionary<AdUnitType, SelectAdUnitData> _typeToUnitData;

		public AdSelecter (List<AbstructAdControl> allCandidate)
		{
			_controls = allCandidate;
			Init();
		}
		
		public AbstructAdControl SelectControl(AdUnitType type)
		{
			var data = _typeToUnitData [type];
			var control = _controls [data.ControlIndex];
			
			// The count drops after picking, so a ShowTime of 2 serves this control twice before
			// the next one is chosen.
			data.RemainTime--;
			
			if (data.RemainTime <= 0) {
				MoveNextUnit(type);
			}
			
			return control;
		}

		private void Init()
		{
			_typeToUnitData = new Dictionary<AdUnitType, SelectAdUnitData> ();
			// Starting at -1 makes the first MoveNextUnit scan begin at index 0.
			_typeToUnitData.Add (AdUnitType.Banner, new SelectAdUnitData(){ControlIndex = -1});
			_typeToUnitData.Add (AdUnitType.Interstitial, new SelectAdUnitData(){ControlIndex = -1});
			_typeToUnitData.Add (AdUnitType.RewardVideo, new SelectAdUnitData(){ControlIndex = -1});
			MoveNextUnit (AdUnitType.Banner);
			MoveNextUnit (AdUnitType.Interstitial);
			MoveNextUnit (AdUnitType.RewardVideo);
		}

		private void MoveNextUnit (AdUnitType type)
		{
			var nextIndex = _typeToUnitData [type].ControlIndex + 1;
			while (true) {
				// At least one control must enable the type for this loop to end.
				if (nextIndex >= _controls.Count) {
					nextIndex = 0;
				}

				var control = _controls [nextIndex];
				if (control.Config.ContainUnit (type)) {
					_typeToUnitData [type].ControlIndex = nextIndex;
					_typeToUnitData [type].RemainTime = control.Config.GetUnit (type).ShowTime;
					break;
				}

				nextIndex++;
			}
		}

		public class SelectAdUnitData
		{
			public int ControlIndex;
			public int RemainTime;
		}
	}
}
