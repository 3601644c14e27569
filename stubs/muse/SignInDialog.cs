// Stand-in for the platform sign-in SDK `muse`: its sign-in dialog. Muse.doLogin opens it (the prefab
// Resources "Muse/SignIn"); the user types the account and password and presses OK, which signs that account in
// (Muse.AnswerLogin), or Cancel (Muse.CancelLogin). OK with an empty account, or with an account or password
// longer than the platform's session key holds (17 and 15 one-byte characters), is answered with an SDK error
// (Muse.FailLogin).
using System.Linq;
using UnityEngine;

namespace muse
{
    public class SignInDialog : MonoBehaviour
    {
        public UIInput AccountInput;
        public UIInput PasswordInput;

        void OnClickOK()
        {
            string account = AccountInput.text;
            string password = PasswordInput.text;
            Destroy(gameObject);
            if (account.Length == 0)
                Muse.FailLogin("no account given");
            else if (account.Length > 17 || password.Length > 15)
                Muse.FailLogin("account or password too long");
            else if ((account + password).Any(c => c > 0xFF))
                Muse.FailLogin("account or password with a character the session key cannot hold");
            else
                Muse.AnswerLogin(account, password);
        }

        void OnClickCancel()
        {
            Destroy(gameObject);
            Muse.CancelLogin();
        }
    }
}
