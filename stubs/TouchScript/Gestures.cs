// Stand-in for TouchScript's gestures: each is a component on its GameObject; the host hands it the touch
// that a user made (Tap, Flick, Press, Release) and it raises its event.
using System;
using UnityEngine;

namespace TouchScript.Gestures
{
    public abstract class Gesture : MonoBehaviour
    {
        public enum GestureState
        {
            Possible,
            Ended
        }

        public GestureState State { get; protected set; }
    }

    public class TapGesture : Gesture
    {
        public event EventHandler<EventArgs> Tapped;

        public void Tap() => Tapped?.Invoke(this, EventArgs.Empty);
    }

    public class FlickGesture : Gesture
    {
        public event EventHandler<EventArgs> Flicked;

        public Vector2 ScreenFlickVector { get; private set; }

        public void Flick(Vector2 vector)
        {
            ScreenFlickVector = vector;
            State = GestureState.Ended;
            Flicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public class LongPressGesture : Gesture
    {
        public event EventHandler<EventArgs> LongPressed;

        public void Press() => LongPressed?.Invoke(this, EventArgs.Empty);
    }

    public class ReleaseGesture : Gesture
    {
        public event EventHandler<EventArgs> Released;

        public void Release() => Released?.Invoke(this, EventArgs.Empty);
    }
}
