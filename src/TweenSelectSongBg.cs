/*
 * Pulses the sprite on this object while the component is enabled. Each pass blends local scale
 * and alpha from the From values toward the To values in timed steps, then hides the sprite for a
 * pause and repeats.
 */
using UnityEngine;
using System.Collections;

public class TweenSelectSongBg : MonoBehaviour {
    private UISprite    m_Sprite;
    public Vector3      FromVector  = new Vector3( 1, 1, 1 );
    public float        FromAlpha   = 1;
    public Vector3      ToVector    = new Vector3( 1, 1, 1 );
    public float        ToAlpha     = 1;

    private float BETWEEN_TIME      = 0.4f;
    private float CHANGE_TIME       = 0.05f;

    private void Awake() {
        m_Sprite        = GetComponent<UISprite>();
    }
    public void OnDestroy() {
        m_Sprite        = null;
    }
    private void OnEnable() {
        StartCoroutine( "Repeat");
    }
    private void OnDisable() {
        StopCoroutine( "Repeat" );
    }
    private IEnumerator Repeat() {
        // Step size is 0.05 / 0.4 = 0.125, so a pass takes eight steps (i = 0 to 0.875) lasting
        // about 0.4 s, and it stops just short of the To values.
        float   Range_  = CHANGE_TIME / BETWEEN_TIME;
        while( true ) {
            m_Sprite.enabled        = true;
            for( float i = 0; i < 1; i += Range_ ) {
                transform.localScale    = FromVector * ( 1 - i ) + ToVector * i;
                m_Sprite.alpha          = FromAlpha * ( 1 - i ) + ToAlpha * i;
                yield return new WaitForSeconds( CHANGE_TIME );
            }
            m_Sprite.enabled        = false;
            yield return new WaitForSeconds( BETWEEN_TIME );
        }
    }
}
