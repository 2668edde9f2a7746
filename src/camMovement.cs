using UnityEngine;

public class camMovement : MonoBehaviour
{
    public float moveSpeed = 10f;
    public float scrollSpeed = 5f;
    void Start()
    {
        
    }

    void Update()
    {
        // Camera movement
        Vector3 movement = new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0);
        // Scaling by deltaTime keeps pan speed in world units per second, independent of frame
        // rate.
        transform.position += movement * moveSpeed * Time.deltaTime;

        // Camera zoom
        float scroll = Input.GetAxis("Mouse ScrollWheel");
        // Scrolling up shrinks orthographicSize, which zooms in; the size stops at 1, so the view
        // never collapses to a point or turns upside down.
        Camera.main.orthographicSize = Mathf.Max(1f, Camera.main.orthographicSize - scroll * scrollSpeed);
    }
}
