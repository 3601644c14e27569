/*
 * Hides its object after a countdown; Exp sets the static OpenDisplay flag to restart it at 2
 * seconds.
 */
using UnityEngine;

public class ExpDisplayControl : MonoBehaviour {
    private float lifetime;
    public static bool OpenDisplay = false;
	void Start () {
        
	}
	void Update () {
        if (OpenDisplay == true)
        {
            // The flag is consumed here so each open restarts the timer once; lifetime starts at
            // 0, so without the flag the object hides on its first Update.
            lifetime = 2;
            OpenDisplay = false;
        }
        lifetime -= Time.deltaTime;
        if (lifetime < 0)
        {
            gameObject.SetActive(false);
        }
	}
}
