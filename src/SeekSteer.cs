/*
 * Moves this object along a list of waypoint transforms at a fixed speed, optionally turning to
 * face each one and cross-fading between stand and move clips. Each frame Update first asks
 * IsBlocked whether any block object is within its distance. While blocked, the object stops,
 * plays the stand clip and sends OnBlocked once. Otherwise it steers toward the current waypoint,
 * sends OnWaypointReached on arrival and advances to the next one. Start can hold the component
 * disabled for an initial delay.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A stop condition: movement halts while the object lies within distance of this one, measured on
/// the horizontal plane when ignoreYDistance is set.
/// </summary>
[Serializable]
public class BlockObject
{
    public Transform @object;
    public float distance;
    public bool ignoreYDistance = true;
}

[Serializable]
public class SeekSteer : MonoBehaviour
{
    public float angleThreshold = 130f;
    public float angleRotationSpeed = 2.5f;
    public AnimationClip animationStand;
    public AnimationClip animationMove;
    public BlockObject[] blockObjects = new BlockObject[] { };
    public float delayAtStart = 0f;
    public bool faceHeading = true;
    public bool loop = true;
    public float rotationSpeed = 1.5f;
    public float speed = 20;
    public Transform[] waypoints = new Transform[] { };

    private int currentWaypoint;
    private bool isMoving = true;
    /// <summary>
    /// Stays -1 until IsBlocked finds a blocker; it indexes blockObjects for the OnBlocked message.
    /// </summary>
    private int currentBlockObjectNum = -1;
    private bool blockedMessage;
    /// <summary>
    /// Seconds accumulated while unblocked after an OnBlocked message; it is reset to 0 while
    /// blocked.
    /// </summary>
    private float nextMessageTime;

    public IEnumerator Start()
    {
        if (delayAtStart > 0)
        {
            isMoving = false;
            // Disabling the component keeps Update from running during the delay, while the
            // coroutine still resumes afterwards.
            enabled = false;
            yield return new WaitForSeconds(delayAtStart);
            enabled = true;
            isMoving = true;
        }
    }

    public void Update()
    {
        if (blockObjects.Length > 0)
        {
            isMoving = !IsBlocked();
            if (!isMoving)
            {
                // OnBlocked is sent once per stop, and blockedMessage stays set until the object
                // has moved unblocked for more than 0.5 s. For example, a blocker that leaves for
                // 0.3 s and returns does not trigger a second message.
                if (!blockedMessage)
                {
                    SendMessage("OnBlocked", blockObjects[currentBlockObjectNum].@object,
                        SendMessageOptions.DontRequireReceiver);
                    blockedMessage = true;
                    nextMessageTime = 0;
                }
            }
        }
        else
        {
            isMoving = true;
        }

        if (isMoving)
        {
            if (blockedMessage)
            {
                if (nextMessageTime > 0.5f)
                {
                    blockedMessage = false;
                    nextMessageTime = 0;
                }
                else
                    nextMessageTime += Time.deltaTime;
            }

            Vector3 dir = Vector3.zero;
            if (currentWaypoint < waypoints.Length)
            {
                var targetPos = waypoints[currentWaypoint].position;
                // This is a vector, not a length, and it feeds both the look rotation and the step
                // direction.
                var dist = targetPos - transform.position;

                if (faceHeading)
                {
                    var rot = Quaternion.LookRotation(dist, Vector3.up);
                    var angles = transform.localEulerAngles;
                    // Pitch is zeroed before turning so the object stays upright.
                    angles.x = 0;
                    transform.localEulerAngles = angles;
                    // Turns larger than angleThreshold use a faster slerp; with the defaults the
                    // factor is 2.5 × 1.5 = 3.75 per second instead of 1.5.
                    if (Quaternion.Angle(transform.rotation, rot) > angleThreshold)
                        transform.rotation = Quaternion.Slerp(transform.rotation, rot,
                            Time.deltaTime * angleRotationSpeed * rotationSpeed);
                    else
                        transform.rotation =
                            Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * rotationSpeed);
                }

                // Arrival counts within one unit; on that frame the object sends the message and
                // advances without moving.
                if (dist.magnitude < 1)
                {
                    SendMessage("OnWaypointReached", waypoints[currentWaypoint], SendMessageOptions.DontRequireReceiver);
                    currentWaypoint++;
                }
                else
                {
                    dir = dist.normalized * Time.deltaTime * speed;
                }
            }
            else
            {
                // Past the last waypoint, the index wraps to 0 when looping; otherwise it stays at
                // the end with no movement.
                if (loop)
                    currentWaypoint = 0;
                else
                    dir = Vector3.zero;
            }

            if (animationMove && !animation.IsPlaying(animationMove.name))
                animation.CrossFade(animationMove.name);

            transform.position += dir;
        }
        else
        {
            // Being blocked restarts the 0.5 s unblocked window.
            nextMessageTime = 0;
            if (animationStand && !animation.IsPlaying(animationStand.name))
                animation.CrossFade(animationStand.name);
        }
    }

    /// <summary>
    /// Returns true at the first block object within its distance and records its index. Entries
    /// with no object set are skipped, and a blocker whose camera is disabled counts as not
    /// blocking.
    /// </summary>
    private bool IsBlocked()
    {
        var res = false;
        for (int i = 0; i < blockObjects.Length; i++)
        {
            if (blockObjects[i].@object)
            {
                var bPos = blockObjects[i].@object.position;
                var myPos = transform.position;

                if (blockObjects[i].ignoreYDistance)
                {
                    bPos.y = 0;
                    myPos.y = 0;
                }

                var dist = Vector3.Distance(myPos, bPos);
                res = dist <= blockObjects[i].distance;
                if (blockObjects[i].@object.camera)
                {
                    if (!blockObjects[i].@object.camera.enabled)
                        res = false;
                }

                if (res)
                {
                    currentBlockObjectNum = i;
                    break;
                }
            }
        }

        return res;
    }

    public void Main()
    {
    }
}
