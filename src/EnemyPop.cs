/*
 * Keeps this object at a fixed offset from a target each frame and turns it so its forward axis
 * points along the line from the camera through the object.
 */
using UnityEngine;

/// <summary>
/// Billboard script
/// </summary>
public class EnemyPop : MonoBehaviour
{
    public GameObject cam;
    public Transform target;
    public Vector3 offset;

    /// <summary>
    /// ÉèÖÃÉãÏñ»ú
    /// </summary>
    private void Start()
    {
        if (cam == null)
        {
        }
    }

    /// <summary>
    /// ÆÕÍ¨ÃæÏò cameraµÄ²¿¼þ
    /// </summary>
    private void Update()
    {
        if (target != null)
        {
            transform.position = target.position + offset;
        }

        if (cam != null)
        {
            // Pointing the forward axis away from the camera makes the object face the view the
            // same way wherever it sits on screen.
            Vector3 direction = (transform.position - cam.transform.position).normalized;

            transform.LookAt(transform.position + direction);
        }
    }
}
