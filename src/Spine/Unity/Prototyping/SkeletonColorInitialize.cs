using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

namespace Spine.Unity.Prototyping
{
	/// <summary>
	/// This is a component that applies a Skeleton tint color and/or Slot tint colors. It is useful for
	/// store color settings for prefabs or ScriptableObject-based GameObject pools..</summary>
	public class SkeletonColorInitialize : MonoBehaviour
	{
		public Color skeletonColor = Color.white;
		public List<SlotSettings> slotSettings = new List<SlotSettings>();

		[System.Serializable]
		public class SlotSettings
		{
			[SpineSlot]
			public string slot = string.Empty;
			public Color color = Color.white;
		}

		/// <summary>
		/// Applied once in Start, so later field edits are not reapplied.
		/// </summary>
		void Start()
		{
			ApplySettings();
		}

		void ApplySettings()
		{
			// Does nothing if this object has no skeleton component.
			var skeletonComponent = GetComponent<ISkeletonComponent>();
			if (skeletonComponent != null)
			{
				var skeleton = skeletonComponent.Skeleton;
				skeleton.SetColor(skeletonColor);
				foreach (var setting in slotSettings)
				{
					// Slot names that are not found in the skeleton are skipped.
					var slot = skeleton.FindSlot(setting.slot);
					if (slot != null)
						slot.SetColor(setting.color);
				}
			}
		}
	}
}
