// Stand-in for the Spine runtime (not Spine): the skeleton component keeps its data asset and an
// animation state of named tracks; the core types hold what RotateTimeline (src/Spine) reads and
// writes. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class SkeletonDataAsset : Object { }

public class SkeletonAnimation : MonoBehaviour
{
    public SkeletonDataAsset skeletonDataAsset;

    /// <summary>Null until a data asset is set and the skeleton is reset or awakes.</summary>
    public Spine.AnimationState state { get; private set; }
    public Spine.Skeleton Skeleton { get; private set; }
    public string AnimationName { get { return state == null ? null : state.Current(0); } }

    void Awake() { Reset(); }

    public void Reset()
    {
        state = skeletonDataAsset == null ? null : new Spine.AnimationState();
        Skeleton = skeletonDataAsset == null ? null : new Spine.Skeleton();
    }
}

namespace Spine.Unity { internal static class Imported { } }

namespace Spine
{
    public class TrackEntry
    {
        internal string animation;
        public float time { get; set; }
    }

    public class AnimationState
    {
        Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            return tracks[trackIndex] = new TrackEntry { animation = animationName };
        }

        internal string Current(int trackIndex) { return tracks.TryGetValue(trackIndex, out TrackEntry e) ? e.animation : null; }
    }

    public class ExposedList<T>
    {
        public T[] Items = new T[0];
        public int Count;

        public void Add(T item)
        {
            if (Count == Items.Length) System.Array.Resize(ref Items, Count * 2 + 1);
            Items[Count++] = item;
        }
    }

    public class BoneData
    {
        public float rotation;
    }

    public class Bone
    {
        public BoneData data;
        public float rotation;

        public Bone(BoneData data) { this.data = data; rotation = data.rotation; }
    }

    public class Skeleton
    {
        public ExposedList<Bone> bones = new ExposedList<Bone>();
        public float time;
    }

    public class Event { }

    public class Animation
    {
        /// <summary>The index of the first key time above target, keys being step floats apart.</summary>
        public static int binarySearch(float[] values, float target, int step)
        {
            int low = 0, high = values.Length / step - 1;
            while (low < high)
            {
                int mid = (low + high) / 2;
                if (values[mid * step] > target) high = mid; else low = mid + 1;
            }
            return low * step;
        }
    }

    public abstract class CurveTimeline
    {
        protected CurveTimeline(int frameCount) { }

        /// <summary>Linear: nothing sets a curve here.</summary>
        public float GetCurvePercent(int frameIndex, float percent) { return percent; }

        public abstract void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha);
    }
}
