using UnityEngine;

public class NewBehaviourScript_1 : MonoBehaviour
{

    // Use this for initialization
	void Start () 
	{
	    // Reading Instance here forces the manager singleton to exist before anything else in this
	    // scene uses it.
	    var play = DianDianMgr.Instance;

	    Debug.Log("Invoke DianDianMgr:" + play.bStartPlay);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
