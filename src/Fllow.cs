/*
 * Moves this object toward the target's position plus the offset it had at start, one axis at a
 * time. Each enabled axis advances at its own fixed speed and snaps into place once it is within
 * one frame's step. Disabled axes stay where they are.
 */
using UnityEngine;

public class Fllow : MonoBehaviour
{
    /// <summary>
    /// Offsets are captured once in Start, so the object later keeps the distance it had from the
    /// target when it began, not any later one.
    /// </summary>
    private float offsetX;
    private float offsetY;
    private float offsetZ;
    public Transform target;            // »ùÖµ×ø±êÎ»ÖÃ
    public bool x = true;
    public bool y = true;
    public bool z = true;
    public float speedX = 5;         // XÖáËÙ¶È
    public float speedY = 5;        // YÖáËÙ¶È
    public float speedZ = 5;        // ZÖáËÙ¶È

    /// <summary>
    /// ¼ÇÂ¼»ùÖµ±ê¼Ç
    /// </summary>
    private void Start()
    {
        // Start reads target.position, so target has to be assigned before the object is enabled.
        offsetX = transform.position.x - target.position.x;
        offsetY = transform.position.y - target.position.y;
        offsetZ = transform.position.z - target.position.z;
        // This reseeds Unity's shared random generator with a fixed value on every Start. Later
        // random calls made anywhere, such as the scatter in GUtil.InstancePrefab(string), then
        // repeat the same sequence.
        UnityEngine.Random.InitState(1);
    }

    /// <summary>
    /// È«²¿¸úËæ
    /// </summary>
    private void Update()
    {
        if (target == null)
        {
            return;
        }
        // Both vectors start as the current position, so a disabled axis has a goal equal to where
        // it is and does not move.
        Vector3 tempTargetPos = transform.position;
        Vector3 tempPos = transform.position;
        if (x)
        {
            tempTargetPos.x = target.position.x + offsetX;
        }
        if (y)
        {
            tempTargetPos.y = target.position.y + offsetY;
        }
        if (z)
        {
            tempTargetPos.z = target.position.z + offsetZ;
        }
        // The snap test compares the remaining gap with one frame's step. With speedX 5 and
        // deltaTime 0.02 the step is 0.1. From x 0 toward 1 the object moves to 0.1, and at 0.95
        // the gap 0.05 is less than 0.1, so it lands exactly on 1 instead of overshooting.
        if (GUtil.Distance(tempTargetPos.x, transform.position.x) < speedX * Time.deltaTime)
        {
            tempPos.x = tempTargetPos.x;
        }
        else
        {
            // Normalized returns only the sign of the gap, so the step length is always speedX *
            // deltaTime whatever the distance.
            tempPos.x = transform.position.x + GUtil.Normalized(tempTargetPos.x - transform.position.x) * speedX * Time.deltaTime;
        }
        if (GUtil.Distance(tempTargetPos.y, transform.position.y) < speedY * Time.deltaTime)
        {
            tempPos.y = tempTargetPos.y;
        }
        else
        {
            tempPos.y = transform.position.y + GUtil.Normalized(tempTargetPos.y - transform.position.y) * speedY * Time.deltaTime;
        }
        if (GUtil.Distance(tempTargetPos.z, transform.position.z) < speedZ * Time.deltaTime)
        {
            tempPos.z = tempTargetPos.z;
        }
        else
        {
            tempPos.z = transform.position.z + GUtil.Normalized(tempTargetPos.z - transform.position.z) * speedZ * Time.deltaTime;
        }
        transform.position = tempPos;
    }
}
