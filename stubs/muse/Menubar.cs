// Stand-in for the platform sign-in SDK `muse`: its menubar, the platform's own bar over the game, put up by
// Muse.attachMenubar (the prefab Resources "Muse/Menubar", kept across scenes) and shown or hidden as the game
// calls showMenubar / hideMenubar. It shows the platform's current session key, and its button
// Muse_RefreshSession is the platform asking the game for a fresh one (Muse.RequestSessionKeyUpdate).
using UnityEngine;

namespace muse
{
    public class Menubar : MonoBehaviour
    {
        public GameObject Bar;
        public UILabel SessionKeyLabel;

        void Update()
        {
            if (Bar.activeSelf != Muse.MenubarVisible)
                Bar.SetActive(Muse.MenubarVisible);
            SessionKeyLabel.text = Muse.getSessionKey() ?? string.Empty;
        }

        void OnClickRefreshSession()
        {
            Muse.RequestSessionKeyUpdate();
        }
    }
}
