// Stand-in for the Unity engine: the yield instructions a coroutine may wait on, and async operations
// (resource and level loads) that finish over frames.
using System;
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int waitFrame;
		internal float seconds = -1f;
		internal bool endOfFrame;
		internal Coroutine child;
		internal AsyncOperation operation;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	/// <summary>Finishes when the frame loop has ticked it through its frames.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal int framesLeft;
		internal Action onComplete;
		bool done;
		float m_Progress;

		public bool allowSceneActivation = true;
		public int priority;

		internal AsyncOperation(int frames, Action onComplete)
		{
			framesLeft = frames;
			this.onComplete = onComplete;
			Scene.frameTicks.Add(Tick);
		}

		public bool isDone { get { return done; } }

		public float progress { get { return done ? 1f : m_Progress; } }

		internal int totalFrames;

		void Tick()
		{
			if (done) return;
			if (framesLeft > 0) framesLeft--;
			int total = Math.Max(totalFrames, 1);
			// Loaded, it holds at exactly 0.9 until activation is allowed, as Unity's does.
			m_Progress = framesLeft == 0 ? 0.9f : 0.9f * (total - framesLeft) / total;
			if (framesLeft > 0 || !allowSceneActivation) return;
			done = true;
			Scene.frameTicks.Remove(Tick);
			onComplete?.Invoke();
		}
	}

	public class ResourceRequest : AsyncOperation
	{
		readonly Object m_Asset;

		internal ResourceRequest(Object asset) : base(1, null) { totalFrames = 1; m_Asset = asset; }

		public Object asset { get { return isDone ? m_Asset : null; } }
	}
}
