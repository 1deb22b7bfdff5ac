/*
 * Keeps a row of track segments moving ahead of the projectile by recycling them. Awake gathers
 * every VELDEVIA_Segment in the scene. Start places each one in turn, starting at z 90 and spaced
 * by disp. After Fired, a coroutine moves the next segment, in round-robin order, to the front of
 * the row each time the projectile gets another disp.z beyond startShiftingAt. The list, cursor
 * and placement point are static so PlaceNext can be called without an instance, which means Awake
 * must run before any placement.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("Space Goober Launcher/SegmentManager")]
public class SegmentManager : MonoBehaviour {

    private static Vector3 nextPos = new Vector3(0, 0, 90);
    private static List<VELDEVIA_Segment> segments;
    private static int currentSegment;
    private static Vector3 staticDisp;

    public float startShiftingAt = 330;
    public Vector3 disp = new Vector3(0, 0, 120);

    void Awake()
    {
        segments = new List<VELDEVIA_Segment>(FindObjectsOfType<VELDEVIA_Segment>());
        staticDisp = disp;
    }

    protected void Start()
    {
        // Static fields outlive a scene reload, so the placement point is reset before laying out
        // the row again.
        nextPos = new Vector3(0, 0, 90);
        foreach(VELDEVIA_Segment s in segments)
        {
            PlaceNext();
        }
    }

    public static VELDEVIA_Segment nextSegment()
    {
        // Post-increment hands out the current segment and advances the cursor; an empty list
        // throws here.
        var segment = segments[currentSegment++];

        if (currentSegment == segments.Count)
            currentSegment =0;

        return segment;
    }

    public static void PlaceNext()
    {
        VELDEVIA_Segment segment = nextSegment();
        segment.transform.position = nextPos;
        segment.Shuffle();
        nextPos += staticDisp;
    }

    public void Fired()
    {
        StartCoroutine(ProjectileChecker());
    }

    IEnumerator ProjectileChecker()
    {
        var proj = FindObjectOfType<VELDEVIA_Projectile>();
        int numShifts = 0;

        while(true)
        {
            // With the defaults of 330 and 120, shifts trigger as the projectile passes z 330,
            // 450, 570 and so on, and at most one segment moves per frame.
            if(proj.transform.position.z > startShiftingAt + numShifts * disp.z)
            {
                PlaceNext();
                numShifts++;
            }
            yield return null;
        }
    }
}
