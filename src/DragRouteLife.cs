using UnityEngine;

/// <summary>
/// Removes a drag-route piece (start point, line, circle) when its lifetime in seconds runs out.
/// </summary>
public class DragRouteLife : MonoBehaviour
{
    public float lifetime;

    void Update()
    {
        lifetime -= Time.deltaTime;
        if (lifetime < 0)
        {
            Destroy(gameObject);
        }
    }
}
