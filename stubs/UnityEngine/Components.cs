// A stand-in for the game engine: physics, sound, animation and camera components. Nothing is drawn
// or heard: a source records whether it plays, an animator the last trigger it was given.
namespace UnityEngine
{
    public class Collider2D : Component { }

    // An upright box of a size about its object's position.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal override void Move(float dt) => transform.position = transform.position + (Vector3)velocity * dt;
    }

    public enum ForceMode { VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + force;
        internal override void Move(float dt) => transform.position = transform.position + velocity * dt;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
    }

    public class Animator : Component
    {
        public string trigger { get; private set; }
        public void SetTrigger(string name) => trigger = name;
    }

    // A named blank placeholder for missing art.
    public class Sprite : Object { }

    public class Camera : Component { }

    public static class RectTransformUtility
    {
        // Screen points are pixels, so the local point is the offset from the rectangle's centre.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }
}
