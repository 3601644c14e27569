/*
 * Asks the aquarium manager to check the connected player's identity on Awake; the retry coroutine
 * re-checks readiness after a delay and eventually gives up.
 */
using UnityEngine;
using System.Collections;

public class AquaInit : MonoBehaviour 
{
	private const uint RETRY_MAX = ((uint)3);
	private const int RETRY_PERIOD = 10;
	private uint	m_uiRetry = ((uint)0);
	
	
	void Awake()
	{
		
		Libs.AquariumMgr_.CheckIdentity(ConnectionDataMgr.Instance.Info.idx);
	}
		

	// Use this for initialization
	void Start () 
	{
		CheckAquariumIsReady();
    }
     
	void CheckAquariumIsReady()
	{
	}
	
	IEnumerator RetryOpenAquarium()
	{
		yield return new WaitForSeconds(RETRY_PERIOD);

		if (!Libs.AquariumMgr_.IsReady())
		{
			Libs.AquariumMgr_.CheckIdentity(ConnectionDataMgr.Instance.Info.idx);
			m_uiRetry++;
			// The counter starts at zero and is incremented before the comparison, so the third
			// failed re-check makes it 3, reaches RETRY_MAX and sends the player back to the lobby
			// and Login.
			if (m_uiRetry < RETRY_MAX)
				CheckAquariumIsReady();
			else
			{
				//error



				muse.Muse.backToLobby();
                SceneMgr.SwitchScene(ENUM_SCENE.Login);

			}
		}
	}
}
