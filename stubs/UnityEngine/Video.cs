// Stand-in for Unity's engine: a video that plays while enabled. Nothing is shown.
namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public double length;
    }

    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler loopPointReached;

        public VideoClip clip;
        public double time;

        // The engine calls this each frame while the player is enabled.
        void Update()
        {
            if (clip == null)
            {
                return;
            }
            time += Time.deltaTime;
            if (time >= clip.length)
            {
                time -= clip.length;
                loopPointReached?.Invoke(this);
            }
        }
    }
}
