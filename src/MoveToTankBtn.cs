/*
 * Moves a fish from the depot list back to the tank on press. The row's parent name is the fish
 * ID. After the capacity and shell-money checks pass, it sends the move request, drops the row
 * from oFishInDepot_UI and destroys it.
 */
using UnityEngine;

public class MoveToTankBtn : MonoBehaviour {
	public ENUM_BTN_TRIGGER	trigger = ENUM_BTN_TRIGGER.OnPress;

    void OnPress(bool IsPress)
    {
		//只有 OnPress 才會起作用
		if ( IsPress && trigger==ENUM_BTN_TRIGGER.OnPress  )
		{
            //魚缸所有魚隻的數量達到上限
            if (Libs.AquariumMgr_.GetTankFishData().Count == Libs.AquariumMgr_.GetHostData().ucMaxCapacity)
            {
                CMsgBoxUI.CreateMessageBox(Libs.StringMgr.GetString(ENUM_STRING.AQUA_MSG_NOT_ENOUGH_TANK_CAPACITY),MessageBoxType.eNotification);
				return;
			}
			//已起過移行的魚種
			if( Libs.AquariumMgr_.IsAnyShellMoneyFishExist() )
			{
                CMsgBoxUI.CreateMessageBox(Libs.StringMgr.GetString(ENUM_STRING.REWARD_MSG_SHELLFISH_FULL), MessageBoxType.eNotification);
				return;
			}
	
            tagAQUARIUM_MOVE data = new tagAQUARIUM_MOVE();
			data.bDirection	= false;
			// The parent name must be a decimal number, or uint.Parse throws before anything is
			// sent.
			data.uiFishID	= uint.Parse(transform.parent.name);
			Libs.NetPacket_.SendC2SOCIAL_AQUARIUM_MOVE_FISH_REQ( ref data );
			CAquariumUIMgr.Instance.oFishInDepot_UI.Remove( int.Parse(transform.parent.name) );
			Destroy( transform.parent.gameObject );
			// Frees assets no longer referenced once the row is destroyed.
			Resources.UnloadUnusedAssets();

		}
    }

}
