/*
 * Login mode: entering it loads the "Heresy" level through LoadLevelManager with an empty
 * completion callback and starts the looping "bg" sound.
 */
using UnityEngine;
/// <summary>
/// 登录场景
/// </summary>
public class LoginScence : BaseScence
{  
    public LoginScence() 
    {
    }
    public override void EnterScence()
    {
        LoadLevelManager.OnLoadDone OnLoadDone =
        () =>
        {
        };
        LoadLevelManager.GetSingel().LoadLevel("Heresy", OnLoadDone);
        AudioManager.GetSingel().PlaySound("bg", true);
    }
    public override void LeaveScence()
    {

    }
}
