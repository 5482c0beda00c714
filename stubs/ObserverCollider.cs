// Small working replacement for the ObserverCollider touch library, which no registry serves:
// a touch on an object, which the engine sends as OnMouseDown and OnMouseUp, is raised as
// TouchDown and TouchUp with the touched object's Collider.
using UnityEngine;

public delegate void ObserverColliderTouchEventHandler(ObserverTouch source);

public class ObserverTouch
{
    public Collider TouchCollider;
}

public class ObserverCollider : MonoBehaviour
{
    public event ObserverColliderTouchEventHandler TouchDown;
    public event ObserverColliderTouchEventHandler TouchUp;

    void OnMouseDown()
    {
        TouchDown?.Invoke(new ObserverTouch { TouchCollider = GetComponent<Collider>() });
    }

    void OnMouseUp()
    {
        TouchUp?.Invoke(new ObserverTouch { TouchCollider = GetComponent<Collider>() });
    }
}
