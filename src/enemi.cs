/*
 * Steps a marker object along seventeen fixed waypoints. Update moves the marker to the waypoint
 * selected by marktracker every frame. When this object's trigger meets an object tagged "Enemi",
 * the index advances by one. After the seventeenth waypoint, the object and the last waypoint are
 * deactivated. A one-second collider cooldown stops a single contact from advancing the index more
 * than once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemi : MonoBehaviour
{
    public GameObject marker;
    public GameObject  mark01;
    public GameObject mark02;
    public GameObject mark03;
    public GameObject mark04;
    public GameObject mark05;
    public GameObject mark06;

    public GameObject mark07;
    public GameObject mark08;
    public GameObject mark09;
    public GameObject mark10;
    public GameObject mark11;
    public GameObject mark12;
    public GameObject mark13;
    public GameObject mark14;
    public GameObject mark15;
    public GameObject mark16;
    public GameObject mark17;
    /// <summary>
    /// Zero-based waypoint index. Values 0 to 16 select mark01 to mark17, and at 17 or above the
    /// marker is no longer moved.
    /// </summary>
    public int marktracker;
    public Rigidbody  car;
    
    
   void Update()
    {
        // The comparisons are independent ifs, but marktracker can match only one of them per
        // frame.
        if (marktracker == 0)
        {
            marker.transform.position = mark01.transform.position;
        }
        if (marktracker == 1)
        {
            marker.transform.position = mark02.transform.position;
        }
        if (marktracker == 2)
        {
            marker.transform.position = mark03.transform.position;
        }
        if (marktracker == 3)
        {
            marker.transform.position = mark04.transform.position;
        }
        if (marktracker == 4)
        {
            marker.transform.position = mark05.transform.position;
        }
        if (marktracker == 5)
        {
            marker.transform.position = mark06.transform.position;
        }
        if (marktracker == 6)
        {
            marker.transform.position = mark07.transform.position;
        }
        if (marktracker == 7)
        {
            marker.transform.position = mark08.transform.position;
        }
        if (marktracker == 8)
        {
            marker.transform.position = mark09.transform.position;
        }
        if (marktracker == 9)
        {
            marker.transform.position = mark10.transform.position;
        }
        if (marktracker == 10)
        {
            marker.transform.position = mark11.transform.position;
        }
        if (marktracker == 11)
        {
            marker.transform.position = mark12.transform.position;
        }
        if (marktracker == 12)
        {
            marker.transform.position = mark13.transform.position;
        }
        if (marktracker == 13)
        {
            marker.transform.position = mark14.transform.position;
        }
        if (marktracker == 14)
        {
            marker.transform.position = mark15.transform.position;
        }
        if (marktracker == 15)
        {
            marker.transform.position = mark16.transform.position;
        }
        if (marktracker == 16)
        {
            marker.transform.position = mark17.transform.position;
        }
    }

    /// <summary>
    /// Unity runs an IEnumerator trigger message as a coroutine, which lets this handler wait
    /// before re-enabling the collider.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "Enemi")
        {
            // Disabling the box collider blocks further trigger entries while the advance settles.
            this.GetComponent<BoxCollider>().enabled = false;
            marktracker++;
            // Reaching 17 means the last waypoint, mark17, has been passed, so the tracker and
            // that waypoint are hidden.
            if (marktracker == 17)
            {
                this.gameObject.SetActive(false);
                mark17.gameObject.SetActive(false);
            }
            // Deactivating the object stops its coroutines, so after the final waypoint the
            // collider stays off.
            yield return new WaitForSeconds(1);
            this.GetComponent<BoxCollider>().enabled = true;
        }
    }
}
