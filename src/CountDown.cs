/*
 * Runs a start-of-race countdown. Start pins the player car and four other cars in place, then a
 * coroutine shows "3", "2", "1" and "Go" a second apart with sounds. At "Go" it releases the cars.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CountDown : MonoBehaviour
{
    public Text countdown;
    public AudioSource  GetReady;
    public AudioSource  GoAudio;
    public GameObject  myCar;
    public GameObject  car1;
    public GameObject  car2;
    public GameObject  car3;
    public GameObject  car4;

    // Start is called before the first frame update
    void Start()
    {
        // Only position is frozen, so the cars can still rotate in place until the constraints are
        // cleared at "Go".
        myCar.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
        car1.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
        car2.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
        car3.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
        car4.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
        // The sequence runs as a coroutine so each step can wait in game time without blocking the
        // frame loop.
        StartCoroutine(countstart());
    }

    IEnumerator countstart()
    {
        GoAudio.Stop();
        GetReady.Stop();
        // Both sounds are stopped first, so any sound that auto-plays on load does not overlap the
        // first beep.
        yield return new WaitForSeconds(0.5f);
        countdown.text = "3";
        GetReady.Play();
        countdown.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        // The text object is hidden and shown around each digit change so every number appears as
        // a fresh flash.
        countdown.gameObject.SetActive(false);
        countdown.text = "2";
        GetReady.Play();
        countdown.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        countdown.gameObject.SetActive(false);
        countdown.text = "1";
        GetReady.Play();
        countdown.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        countdown.gameObject.SetActive(false);
        countdown.gameObject.SetActive(true);
        countdown.text = "Go";
        GoAudio.Play();
        countdown.gameObject.SetActive(true);
        // Setting None clears every constraint, position and rotation alike, letting all five cars
        // move once "Go" appears.
        myCar.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        car1.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        car2.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        car3.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        car4.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
    }
}
