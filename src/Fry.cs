using UnityEngine;

/// <summary>
/// 鱼苗类，负责鱼苗的下沉，沉到底部后销毁。
/// </summary>
public class Fry : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
    
	// Update is called once per frame
	void Update () {
        // Sinks at 0.15 units per second, independent of frame rate.
        transform.Translate(0, -0.15f * Time.deltaTime, 0);
        // Destroyed once below local y -481.
        if (transform.localPosition.y < -481)
        {
            Destroy(this.gameObject);
        }
    }
}
