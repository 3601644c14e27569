using UnityEngine;

/// <summary>
/// Turns the object by rotateAngle degrees about its z axis once every tick seconds, as a loading
/// spinner does.
/// </summary>
public class RotateBehavior : MonoBehaviour
{
	public float rotateAngle;
	public float tick;

	private float m_fElapsed = 0.0f;

	void Update()
	{
		// A long frame turns several steps at once, so the speed does not depend on the frame rate.
		m_fElapsed += Time.deltaTime;
		while (m_fElapsed >= tick)
		{
			m_fElapsed -= tick;
			transform.Rotate(new Vector3(0, 0, rotateAngle));
		}
	}
}
