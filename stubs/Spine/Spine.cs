// Stand-in for the Spine runtime (Spine, Spine.Unity): skeletons with slots and colours, animation
// states and tracks, and the SkeletonAnimation component that builds them from its data asset.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Animation
    {
        public string Name { get; }
        public float Duration { get; }
        public Animation(string name, float duration) { Name = name; Duration = duration; }
    }

    public class TrackEntry
    {
        public Animation Animation { get; internal set; }
        public bool Loop { get; internal set; }
        public float TrackTime { get; internal set; }
        /// <summary>
        /// Unlike Spine, whose IsComplete turns true once track time reaches the animation's length
        /// even when looping, a looping entry never completes here.
        /// </summary>
        public bool IsComplete => !Loop && TrackTime > Animation.Duration;
    }

    public class AnimationState
    {
        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            if (animation == null) throw new ArgumentNullException(nameof(animation), "animation cannot be null.");
            return tracks[trackIndex] = new TrackEntry { Animation = animation, Loop = loop };
        }

        public void Update(float delta)
        {
            foreach (var entry in tracks.Values) entry.TrackTime += delta;
        }
    }

    public class Slot
    {
        public string Name { get; }
        public float R = 1, G = 1, B = 1, A = 1;
        public Slot(string name) { Name = name; }
    }

    public class Skeleton
    {
        public float R = 1, G = 1, B = 1, A = 1;
        public List<Slot> Slots { get; } = new List<Slot>();
        public Slot FindSlot(string slotName) => Slots.Find(s => s.Name == slotName);
    }
}

namespace Spine.Unity
{
    public interface ISkeletonComponent
    {
        Skeleton Skeleton { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpineSlot : Attribute { }

    /// <summary>The slots of a skeleton are the names its bundle line gives, split by commas.</summary>
    public class SkeletonDataAsset : ScriptableObject
    {
        public string[] SlotNames => assetData.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    }

    public class AnimationReferenceAsset : ScriptableObject
    {
        Animation animation;
        /// <summary>
        /// Unlike Spine, which looks the name up in skeleton data, every animation here gets
        /// duration 0, so a one-shot completes after any elapsed time.
        /// </summary>
        public Animation Animation => animation ??= new Animation(name, 0);
        public static implicit operator Animation(AnimationReferenceAsset asset) => asset?.Animation;
    }

    public class SkeletonAnimation : MonoBehaviour, ISkeletonComponent
    {
        public SkeletonDataAsset skeletonDataAsset;
        public Skeleton Skeleton { get; private set; }
        public AnimationState AnimationState { get; private set; }

        /// <summary>Builds the skeleton and its state from skeletonDataAsset; keeps a built one unless overwrite.</summary>
        public void Initialize(bool overwrite)
        {
            if (Skeleton != null && !overwrite) return;
            if (skeletonDataAsset == null) { Skeleton = null; AnimationState = null; return; }
            Skeleton = new Skeleton();
            foreach (var slot in skeletonDataAsset.SlotNames) Skeleton.Slots.Add(new Slot(slot));
            AnimationState = new AnimationState();
        }

        void Awake() { Initialize(false); }

        void Update() { AnimationState?.Update(Time.deltaTime); }
    }

    public static class SkeletonExtensions
    {
        public static void SetColor(this Skeleton skeleton, Color color) { skeleton.R = color.r; skeleton.G = color.g; skeleton.B = color.b; skeleton.A = color.a; }
        public static void SetColor(this Slot slot, Color color) { slot.R = color.r; slot.G = color.g; slot.B = color.b; slot.A = color.a; }
    }
}
