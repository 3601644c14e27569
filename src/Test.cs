/*
 * Debug hooks driven from the inspector: each bool, once ticked, runs one time in Update and
 * resets itself. Print dumps the ICC friend, lover and group managers. Test1 and Test2 log Word's
 * results from the two filter checks.
 */
using UnityEngine;

public class Test : MonoBehaviour {
	
	public bool Print;
	
	public bool Test1;
	public bool Test2;
	public string Word;
	
	void Update()
	{
		if(Print)
		{
			Print = false;
			ICC.FriendMgr.Print();
			ICC.LoverMgr.Print();
			ICC.GroupMgr.Print();
		}
		
		if(Test1)
		{
			Test1 = false;
			// An empty Word logs nothing, but the flag is still cleared.
			if(Word.Length > 0)
			{
				Debug.Log(Word.ToUpper() + " -Portion Result: " + Libs.FilterMgr.IsInPortionFilthy(Word).ToString());
			}
		}
		
		if(Test2)
		{
			Test2 = false;
			if(Word.Length > 0)
			{
				Debug.Log( Word + " -Inentify Result: " + Libs.FilterMgr.IsInIdentifyFilthy(Word).ToString());
			}
		}
	}
}
