// Stand-in for NGUI 2's UIAtlas: the list of named sprites in an atlas. A layout gives the list as
// spriteList=[{name="a"}, {name="b"}].
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    [System.Serializable]
    public class Sprite
    {
        public string name;
    }

    public List<Sprite> spriteList = new List<Sprite>();

    /// <summary>
    /// The sprite of that name, or null when the atlas has none.
    /// </summary>
    public Sprite GetSprite(string name)
    {
        foreach (Sprite s in spriteList)
        {
            if (s.name == name)
            {
                return s;
            }
        }
        return null;
    }
}
