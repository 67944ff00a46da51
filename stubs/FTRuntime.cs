// Stand-in for Flash Tools' runtime (namespace FTRuntime): a clip asset of named sequences with frame
// counts (host data), the SwfClip that shows one sequence, and the SwfClipController that plays it over
// game time. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace FTRuntime
{
    public class SwfClipAsset : Object
    {
        public class Sequence
        {
            public string Name;
            public int frames = 1;
        }

        public float FrameRate = 18f;
        public List<Sequence> Sequences = new List<Sequence>();
    }

    public class SwfClip : MonoBehaviour
    {
        public SwfClipAsset clip;
        public int sortingOrder;
        public int currentFrame;
        string currentSequence = string.Empty;

        public event System.Action<SwfClip> OnChangeSequenceEvent;

        /// <summary>A change of sequence starts it at its first frame and raises OnChangeSequenceEvent.</summary>
        public string sequence
        {
            get => currentSequence;
            set
            {
                if (currentSequence == value) return;
                currentSequence = value;
                currentFrame = 0;
                OnChangeSequenceEvent?.Invoke(this);
            }
        }

        internal int frameCount
        {
            get
            {
                SwfClipAsset.Sequence found = clip == null ? null : clip.Sequences.Find(s => s.Name == currentSequence);
                return found == null ? 1 : found.frames;
            }
        }
    }

    /// <summary>At the last frame a Once sequence stops and raises OnStopPlayingEvent; a Loop one starts over.</summary>
    public class SwfClipController : MonoBehaviour
    {
        public enum LoopModes { Once, Loop }

        public LoopModes loopMode = LoopModes.Once;
        public bool isPlaying { get; private set; }
        float frameTime;

        public event System.Action<SwfClipController> OnStopPlayingEvent;

        public SwfClip clip => GetComponent<SwfClip>();

        public void Play(string sequence)
        {
            isPlaying = true;
            frameTime = 0f;
            clip.sequence = sequence;
            clip.currentFrame = 0;
        }

        void Update()
        {
            if (!isPlaying) return;
            SwfClip swfClip = clip;
            frameTime += Time.deltaTime * (swfClip.clip == null ? 18f : swfClip.clip.FrameRate);
            while (frameTime >= 1f && isPlaying)
            {
                frameTime -= 1f;
                if (swfClip.currentFrame < swfClip.frameCount - 1) swfClip.currentFrame++;
                else if (loopMode == LoopModes.Loop) swfClip.currentFrame = 0;
                else
                {
                    isPlaying = false;
                    OnStopPlayingEvent?.Invoke(this);
                    return;
                }
            }
        }
    }
}
