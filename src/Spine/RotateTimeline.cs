/*
 * Keyframed rotation for one bone: frames holds time and angle pairs that SetFrame fills, and
 * Apply finds the pair around the given time, eases between their angles with the inherited curve,
 * and moves the bone toward its setup rotation plus that angle, scaled by alpha. Angle differences
 * are wrapped into -180..180 so the bone turns the short way.
 */
namespace Spine {
	public class RotateTimeline : CurveTimeline {
		protected const int PREV_FRAME_TIME = -2;
		protected const int FRAME_VALUE = 1;

		internal int boneIndex;
		internal float[] frames;

		public RotateTimeline (int frameCount)
			: base(frameCount) {
			// Two floats per keyframe, so 3 keyframes need 6 entries.
			frames = new float[frameCount << 1];
		}

		public int BoneIndex { get { return boneIndex; } set { boneIndex = value; } }
		public float[] Frames { get { return frames; } set { frames = value; } } // time, angle, ...

		/// <summary>Sets the time and angle of the specified keyframe.</summary>
		public void SetFrame (int frameIndex, float time, float angle) {
			// Keyframe 2 becomes slot 4: time at 4, angle at 5.
			frameIndex <<= 1;
			frames[frameIndex] = time;
			frames[frameIndex + FRAME_VALUE] = angle;
		}

		/// <param name="firedEvents">May be null.</param>
		override public void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha) {
			float[] frames = this.frames;
			if (time < frames[0]) return; // Time is before first frame.

			Bone bone = skeleton.bones.Items[boneIndex];

			// frames.Length-2 is the last keyframe's time and Length-1 its angle.
			if (time >= frames[frames.Length - 2]) {
				// Time is after last frame.
				float amount = bone.data.rotation + frames[frames.Length - 1] - bone.rotation;
				while (amount > 180) amount -= 360;
				while (amount < -180) amount += 360;
				bone.rotation += amount * alpha;
				return;
			}

			// Interpolate between the previous frame and the current frame.
			int frame = Animation.binarySearch(frames, time, 2);
			float prevRotation = frames[frame - 1];
			float frameTime = frames[frame];
			// frame is the next keyframe's time and frame-2 the previous one's, so keys at 1 and 2
			// with time 1.25 give 1-(-0.75/-1) = 0.25.
			float percent = 1 - (time - frameTime) / (frames[frame + PREV_FRAME_TIME] - frameTime);
			// frame 4 is keyframe 2, so (4>>1)-1 picks the curve segment starting at keyframe 1.
			percent = GetCurvePercent((frame >> 1) - 1, percent < 0 ? 0 : (percent > 1 ? 1 : percent));

			// 350 to 10 gives -340, wrapped to 20, so it turns forward 20 degrees.
			float amount2 = frames[frame + FRAME_VALUE] - prevRotation;
			while (amount2 > 180) amount2 -= 360;
			while (amount2 < -180) amount2 += 360;
			amount2 = bone.data.rotation + (prevRotation + amount2 * percent) - bone.rotation;
			while (amount2 > 180) amount2 -= 360;
			while (amount2 < -180) amount2 += 360;
			bone.rotation += amount2 * alpha;
		}
	}
}
