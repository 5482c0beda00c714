using UnityEngine;

/// <summary>
/// On the race's main camera, disabled until carscript's startGame enables it; carscript disables
/// it again at the finish. It follows the car that addcar names "playercar", keeping the offset the
/// camera had from it when enabled and closing in smoothly.
/// </summary>
public class Smoothfollow : MonoBehaviour
{
    public float damping = 5.0f;
    private Transform target;
    private Vector3 offset;

    void OnEnable()
    {
        target = GameObject.Find("playercar").transform;
        offset = transform.position - target.position;
    }

    // LateUpdate runs after the car has moved in this frame
    void LateUpdate()
    {
        transform.position = Vector3.Lerp(transform.position, target.position + offset, damping * Time.deltaTime);
    }
}
