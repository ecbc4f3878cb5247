using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Closing plays an animation first; CloseGiftStarwin is left to hide the window when it runs.
/// </summary>
public class GiftStarwin : MonoBehaviour {

    public void Ok_btn_press()
    {      
            Animator GSCW = gameObject.GetComponent<Animator>();
            GSCW.Play("CloseGiftStarWin");
    }

    public void Ok_btn_press2()
    {
        Animator GSCW2 = gameObject.GetComponent<Animator>();
        GSCW2.Play("CloseGiftStarWindow2");
    }
    public void CloseGiftStarwin()
    {
        gameObject.SetActive(false);
    }
}
