using UnityEngine;

public class tagINTERACTION_GIFT {
   public const int USER_FB_NAME_LENGTH = 100;
   public long i64PlayerFBIdx; // //UserFBInfo 表id	int8	8	
   public long i64ItemDBIDX; //FBItemRewardInfodb id  	int8	8	
   public uint uiItemID;		  // 物品ID
   public byte ucGender; //性别	bit8	1	
   public uint uiIndex; // 索引	int4	4	
   /// <summary>
   /// Fixed 100-byte name buffer allocated per instance.
   /// </summary>
   public byte[] acName = new byte[USER_FB_NAME_LENGTH]; //名字
}
