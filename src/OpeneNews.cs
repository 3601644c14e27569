using UnityEngine;

public class OpeneNews : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // If no manager exists yet, reading Instance here creates it and looks up the arrows.
        NewsUIMgr.Instance.goLeftArrow.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
