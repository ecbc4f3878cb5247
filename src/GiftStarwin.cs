/*
 * Closes the gift-star window: each OK handler plays its own close animation, and CloseGiftStarwin
 * hides the window by deactivating it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GiftStarwin : MonoBehaviour {

    public void Ok_btn_press()
    {      
            Animator anim = gameObject.GetComponent<Animator>();
            anim.Play("CloseGiftStarWin");
    }

    public void Ok_btn_press2()
    {
        Animator anim = gameObject.GetComponent<Animator>();
        anim.Play("CloseGiftStarWindow2");
    }
    public void CloseGiftStarwin()
    {
        // The OK handlers only start animations, so the window stays active until this is called.
        gameObject.SetActive(false);
    }
}
