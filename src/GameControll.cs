/*
 * Handles what a ball does to the items it meets: leaving contact with an enemy box lowers the
 * number on the box's label and destroys the box at zero, and entering a plus-ball trigger adds
 * one to FootarManege.BOLLSCORE. BoxCallCount is a static tally of enemy hits that FootarManege
 * shows and saves each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameControll : MonoBehaviour {
    public GameObject DisEmey;
    public GameObject DisPlus;
    public static int BoxCallCount;

    private void OnCollisionExit2D(Collision2D collision){
        if (collision.gameObject.tag == "Dusman"){
            BoxCallCount++;
            AudioManager.instance.Play("BColl");
            // The label text is the box's only hit counter, so it is parsed, lowered and written
            // back.
            int _textval = int.Parse(collision.gameObject.transform.Find("Canvas").GetComponentInChildren<Text>().text); //current  chid values
            Animator labelAnim = collision.gameObject.transform.Find("Canvas").GetComponentInChildren<Animator>();
            // A label already at 0 is left as it is; going from 1 to 0 plays the blast, tints the
            // effect with the box's color and destroys the box, and the effect 2 s later.
            if (_textval > 0){
                _textval= _textval-1;
                labelAnim.Play("TextAnim");
                collision.gameObject.transform.Find("Canvas").GetComponentInChildren<Text>().text = _textval.ToString();
                if (int.Parse(collision.gameObject.transform.Find("Canvas").GetComponentInChildren<Text>().text) == 0){
                    GameObject emeyEffect = Instantiate(DisEmey);
                    emeyEffect.transform.position = collision.gameObject.transform.position;
                    AudioManager.instance.Play("CubeBlast");
                    emeyEffect.GetComponent<Renderer>().material.color = collision.gameObject.GetComponent<SpriteRenderer>().color;
                    Destroy(collision.gameObject);
                    Destroy(emeyEffect, 2);
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision){
        if (collision.gameObject.tag == "PB"){
            AudioManager.instance.Play("WhiteBallSelect");
            // Counts from the next volley, since Fire captured the ball count when it started.
            FootarManege.BOLLSCORE += 1;
            GameObject plusEffect = Instantiate(DisPlus);
            plusEffect.transform.position = collision.gameObject.transform.position;
            Destroy(collision.gameObject);
            Destroy(plusEffect, 2);

        }
    }

    public void Retry_btn_press(){
        // Reloads the first scene; static values survive the reload, which is why
        // FootarManege.Start resets them.
        Application.LoadLevel(0);
    }
}
