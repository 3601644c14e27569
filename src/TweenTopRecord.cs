/*
 * Plays an entrance and then a repeating wobble on a sprite. The first Play waits, scales the
 * sprite from From to To, and starts the wobble. Later Play calls and Finish set the To scale and
 * go straight to the wobble. m_bMoved records that the entrance has begun, and disabling the
 * object stops whichever coroutine is running.
 */
using UnityEngine;
using System.Collections;

public class TweenTopRecord : MonoBehaviour {
    private UISprite    m_Sprite;
    /// <summary>
    /// Set at the start of Move and not cleared anywhere here, so only the first Play runs the
    /// entrance.
    /// </summary>
    private bool        m_bMoved;

    public Vector3      From    = Vector3.one;
    public Vector3      To      = Vector3.one;

    private static Quaternion ROTATION_N20      = Quaternion.Euler( 0, 0, -20 );
    private static Quaternion ROTATION_N10      = Quaternion.Euler( 0, 0, -10 );
    private static Quaternion ROTATION_0        = Quaternion.Euler( 0, 0, 0 );
    private static Quaternion ROTATION_15       = Quaternion.Euler( 0, 0, 15 );

    private void Awake() {
        transform.localScale    = From;
        m_Sprite                = GetComponent<UISprite>();
        // The sprite stays hidden until Move's half-second delay ends or Shake starts.
        m_Sprite.enabled        = false;
    }
    public void OnDestroy() {
        m_Sprite            = null;
    }
    private void OnDisable() {
        StopAllCoroutines();
    }
    private IEnumerator Move() {
        m_bMoved            = true;

        yield return new WaitForSeconds( 0.5f );
        m_Sprite.enabled    = true;
        // Advances i by 0.1 every 0.025 s, so the scale-up takes roughly a quarter second.
        for( float i = 0; i <= 1; i += 0.1f ) {
            transform.localScale    = From * ( 1 - i) + To * i;
            yield return new WaitForSeconds( 0.025f );
        }
        StartCoroutine( "Shake" );
    }
    private IEnumerator Shake() {
        // Enabled here as well because Play and Finish can start Shake without Move having run.
        m_Sprite.enabled    = true;
        yield return new WaitForSeconds( 1.0f );
        // Each cycle steps the Z rotation through 0, -20, 0, 15, 0 and -10 degrees at 0.05 s
        // intervals, returns to 0, and then rests 5 s.
        while( true ) {
            transform.localRotation = ROTATION_0;
            yield return new WaitForSeconds( 0.05f );
            transform.localRotation = ROTATION_N20;
            yield return new WaitForSeconds( 0.05f );
            transform.localRotation = ROTATION_0;
            yield return new WaitForSeconds( 0.05f );
            transform.localRotation = ROTATION_15;
            yield return new WaitForSeconds( 0.05f );
            transform.localRotation = ROTATION_0;
            yield return new WaitForSeconds( 0.05f );
            transform.localRotation = ROTATION_N10;
            yield return new WaitForSeconds( 0.05f );
            transform.localRotation = ROTATION_0;
            yield return new WaitForSeconds( 5.0f );
        }
    }
    public void Play() {
        if( m_bMoved ) {
            transform.localScale    = To;
            StartCoroutine( "Shake" );
        }
        else {
            transform.localScale    = From;
            StartCoroutine( "Move" );
        }
    }
    public void Finish() {
        transform.localScale    = To;
        StartCoroutine( "Shake" );                
    }
}
