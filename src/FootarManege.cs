/*
 * Runs the turn loop of a brick-breaker: Start either rebuilds the saved rows through SaveLoad or
 * schedules a first row. Update handles aiming and shows the ball count, and Fire launches a
 * volley. Collision callbacks on this object stop each landed ball and, once every ball of the
 * volley has landed, end the turn. Ending a turn shifts every row in the static Rows list down one
 * step, flags warning and game-over rows, adds a new top row with CreateEmey and saves progress.
 * State is shared through statics such as Rows, StopBalFag, MainGameFlag and BOLLSCORE (which
 * GameControll raises), and through PlayerPrefs keys that the next Start reads back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class FootarManege : MonoBehaviour{
    public float Speed;

    Rigidbody2D rb;
    public GameObject Ball;
    public GameObject RundomBall;
    public GameObject star;
    public GameObject Row;
    public Transform Ballpostion;
    public GameObject Heandler;
    public GameObject Emey;
    public GameObject LastPopup;
    public GameObject PlushBall;
    public TextMesh Balltext;
    public GameObject BouncBall;
    /// <summary>
    /// True from the release of a shot until the last ball of that volley lands; while true, aiming
    /// input is ignored and a landing can end the turn.
    /// </summary>
    public static bool StopBalFag = false;

    /// <summary>
    /// Number of balls fired per volley; GameControll adds one per plus ball collected, and it is
    /// saved as "TBall" at the end of each turn.
    /// </summary>
    public  static int BOLLSCORE = 1;
    /// <summary>
    /// Balls of the current volley that have landed; it is compared with TotalBall, not BOLLSCORE,
    /// so a plus ball picked up mid-volley does not change when the turn ends.
    /// </summary>
    private int BallCounter;
    private Vector3 ShooteDirection;

    /// <summary>
    /// Live row objects in spawn order, oldest first; being static it outlives a scene reload,
    /// which is why Start clears it.
    /// </summary>
    public static List<GameObject> Rows = new List<GameObject>();
    /// <summary>
    /// The seven column slots a new row can fill, set at the end of Start.
    /// </summary>
    Vector3[] pos = new Vector3[7];
    /// <summary>
    /// X where the first ball of the last volley landed; the launcher and the gathered balls slide
    /// there, and it is saved as "BallPo".
    /// </summary>
    float StopBallPo; // ball position
    public Transform Spawn;

    public GameObject PuaseWindw;
    public Text Startext;
    public Text BestScoretext; // best score
    public Text Scoretext;
    public Text BoxCallText;
    public GameObject ClearScreenPopup;
    private int MinValue;
    private int BoxStock;
    private int BoxValue;
    private int Randompos;
    public Button SpeedUp_btn;
    /// <summary>
    /// Seconds since the speed-up button was last hidden; Fire resets it.
    /// </summary>
    float SpeedBtnCount;
    int RowStock;
    int TotalBall;

    /// <summary>
    /// Set once a row reaches the bottom height; it blocks aiming for the rest of the game.
    /// </summary>
    public static bool MainGameFlag;
    public Button Gift_Btn;
    public GameObject CanvasFooter;

    Animator GiftBtnAnim;

    public Color color1; //color list
    public Color color2;
    public Color color3;
    public Color color4;
    public Color color5; //color list

    private bool ShooteFlag;
    /// <summary>
    /// Set when a volley is fired and cleared by the first ball that lands, so only that ball sets
    /// StopBallPo; while false, Update gathers the landed balls.
    /// </summary>
    private bool OneTimeGetPosFag = false;
    private int MaxValue = 1;
    private int BestScore;
    public int Score;

    /// <summary>
    /// Balls that have landed and been stopped; they are destroyed when the next volley fires.
    /// </summary>
    List<GameObject> CollBAll = new List<GameObject>();
    /// <summary>
    /// ClearScreenFlag3 marks that a volley was fired since the clear-screen popup last showed,
    /// ClearScreenFlag records that rows hold children but no enemy, and ClearScreenFlag2 carries
    /// the no-rows case to the popup.
    /// </summary>
    private bool ClearScreenFlag;
    private bool ClearScreenFlag2;
    private bool ClearScreenFlag3;


    /// <summary>
    /// Order matters: colors go to SaveLoad before Load, the scores are read before the rows are
    /// rebuilt so a restored game over can raise the best score, and pos is filled last, so
    /// CreateEmey must not run before then; the fresh-game path defers it by 1.3 s.
    /// </summary>
    void Start(){
        SaveLoad.color1 = color1;
        SaveLoad.color2 = color2;
        SaveLoad.color3 = color3;
        SaveLoad.color4 = color4;
        SaveLoad.color5 = color5;

        // A static counter keeps its value across a scene reload, so it is zeroed here and
        // restored below only when a game was saved.
        GameControll.BoxCallCount = 0;

        // Without this, rows from before a reload would stay in the list as destroyed objects.
        Rows.Clear();

        SaveLoad.Load();
        BestScore = PlayerPrefs.GetInt("BestScore", 0);

        if (SaveLoad.savedGames.Count > 0){
            // A saved game with no stored score resumes at 1.
            Score = PlayerPrefs.GetInt("Score", 1);
            MainGameFlag = false;
            StopBalFag = false;

            // Each saved row becomes a Row object at its saved height, with its children recreated
            // by tag; a child whose tag matches none of the five branches is skipped.
            for (int i = 0; i < SaveLoad.savedGames.Count; i++){
                GameObject empty = Instantiate(Row);
                empty.transform.position = new Vector2(0, SaveLoad.savedGames[i].Y);
                for (int j = 0; j < SaveLoad.savedGames[i].ChildList.Count; j++){

                    if (SaveLoad.savedGames[i].ChildList[j].Tag == "Dusman"){
                        GameObject EemyClone = Instantiate(Emey);
                        EemyClone.transform.position = new Vector2(SaveLoad.savedGames[i].ChildList[j].X, SaveLoad.savedGames[i].ChildList[j].Y);
                        // The saved Value becomes the enemy's hit counter text, which GameControll
                        // parses and lowers.
                        EemyClone.transform.Find("Canvas").GetComponentInChildren<Text>().text = SaveLoad.savedGames[i].ChildList[j].Value;
                        EemyClone.GetComponent<SpriteRenderer>().color = SetColor(SaveLoad.savedGames[i].ChildList[j].Color);
                        Animator anim = EemyClone.GetComponent<Animator>();//animartion
                        anim.Play("LoadState");//animartion
                        EemyClone.transform.SetParent(empty.transform);
                    }
                    else if (SaveLoad.savedGames[i].ChildList[j].Tag == "PB"){
                        GameObject PBClone = Instantiate(PlushBall);
                        PBClone.transform.position = new Vector2(SaveLoad.savedGames[i].ChildList[j].X, SaveLoad.savedGames[i].ChildList[j].Y);
                        PBClone.transform.SetParent(empty.transform);
                    }
                    else if (SaveLoad.savedGames[i].ChildList[j].Tag == "DBall"){
                        GameObject RandomBallClone = Instantiate(RundomBall);
                        RandomBallClone.transform.position = new Vector2(SaveLoad.savedGames[i].ChildList[j].X, SaveLoad.savedGames[i].ChildList[j].Y);
                        RandomBallClone.transform.SetParent(empty.transform);
                    }
                    else if (SaveLoad.savedGames[i].ChildList[j].Tag == "Star"){
                        GameObject StarClone = Instantiate(star);
                        StarClone.transform.position = new Vector2(SaveLoad.savedGames[i].ChildList[j].X, SaveLoad.savedGames[i].ChildList[j].Y);
                        StarClone.transform.SetParent(empty.transform);
                    }
                    else if (SaveLoad.savedGames[i].ChildList[j].Tag == "BouncBoll"){
                        GameObject bouncClone = Instantiate(BouncBall);
                        bouncClone.transform.position = new Vector2(SaveLoad.savedGames[i].ChildList[j].X, SaveLoad.savedGames[i].ChildList[j].Y);
                        bouncClone.transform.SetParent(empty.transform);
                    }
                }
                    
                // Same warning and game-over checks as at the end of a turn in OnCollisionEnter2D,
                // applied to the restored heights.
                if (empty.transform.position == new Vector3(0, -2.339f, 0) && empty.transform.childCount != 0){
                    for (int u = 0; u < empty.transform.childCount; u++){
                        if (empty.transform.GetChild(u).tag == "Dusman"){
                            Animator WorangAnim = empty.transform.GetChild(u).gameObject.GetComponent<Animator>();
                            WorangAnim.Play("WorningAnim");
                        }
                        else{
                            Destroy(empty.transform.GetChild(u).gameObject);
                        }
                    }

                }
                else if (empty.transform.position == new Vector3(0, -3.216f, 0) && empty.transform.childCount != 0){
                    LastPopup.SetActive(true);
                    MainGameFlag = true;
                    if (Score > BestScore){
                        PlayerPrefs.SetInt("BestScore", Score);
                        BestScore = Score;
                    }
                }
                Rows.Add(empty);



            } 
            // Restores the landing x, the ball count and the box hit tally written by earlier
            // turns.
            StopBallPo = PlayerPrefs.GetFloat("BallPo", 0);
            BOLLSCORE = PlayerPrefs.GetInt("TBall", 1);
            GameControll.BoxCallCount = PlayerPrefs.GetInt("BoxCallCount", 0);
        }
        else{
            BOLLSCORE = 1; // ball count  initialize
            Score = 0; //score
            GameControll.BoxCallCount = 0; //BoxCallCount
            MainGameFlag = false; //gameover
            StopBalFag = false; // bal
            LastPopup.SetActive(false);
            // A fresh game gets its first row 1.3 s later, after pos has been filled below.
            Invoke("CreateEmey", 1.3f);
        }

        Heandler.SetActive(false);//Heandler Inactive

        //Rows Row position initialize
        pos[0] = new Vector3(-2.62f, 3.94f, 0);
        pos[1] = new Vector3(-1.746f, 3.94f, 0);
        pos[2] = new Vector3(-0.873f, 3.94f, 0);
        pos[3] = new Vector3(0, 3.94f, 1);
        pos[4] = new Vector3(0.873f, 3.94f, 0);
        pos[5] = new Vector3(1.746f, 3.94f, 0);
        pos[6] = new Vector3(2.62f, 3.94f, 0);
        //END
        GiftBtnAnim = CanvasFooter.GetComponent<Animator>();
    
}

    // Update is called once per frame
    void Update(){

        // The gift button is usable, and the footer animates, only while an ad is loaded.
        Gift_Btn.interactable = AdsManager.AdsLoded;
        GiftBtnAnim.SetBool("CanvasFooter", AdsManager.AdsLoded);
        // GetKey is true on every frame the key is held; it only shows the pause window and leaves
        // timeScale as it is.
        if (Input.GetKey(KeyCode.Escape)){
            PuaseWindw.SetActive(true);
        }

        // Removes rows with no children before the clear-screen checks below look at Rows.
        ClearEmptyRow();

        // If every row is gone after a volley was fired, the popup is raised through
        // ClearScreenFlag2 and ClearScreenFlag3 is consumed, so it shows once per volley.
        if (Rows.Count == 0 && ClearScreenFlag3){
            ClearScreenFlag3 = false;
            ClearScreenFlag2 = true;
        }
        if (ClearScreenFlag2){
            ClearScreenFlag2 = false;
            ClearScreenPopup.SetActive(true);
        }

        if (!OneTimeGetPosFag){
            bool flag = false;
            for (int i = 0; i < CollBAll.Count; i++){
                // Lerp with t = deltaTime * 8 covers that share of the remaining distance each
                // frame; at 60 fps about 13%, so each ball eases toward the resting point without
                // overshooting.
                CollBAll[i].transform.localPosition = Vector3.Lerp(CollBAll[i].gameObject.transform.localPosition, new Vector2(StopBallPo, -3.22f), Time.deltaTime * 8);
                // The first arrived ball in list order is kept and any later one that has also
                // arrived is destroyed, so the landed balls merge into a single visible ball.
                if (CollBAll[i].transform.position == new Vector3(StopBallPo, -3.22f)){
                    if (flag){
                        Destroy(CollBAll[i].gameObject);
                        CollBAll.RemoveAt(i);
                    }
                    flag = true;
                }

            }

        }

        // Star count shown from PlayerPrefs "star", 30 when the key is absent.
        Startext.text = PlayerPrefs.GetInt("star", 30).ToString();
        Scoretext.text = Score.ToString();
        BoxCallText.text = GameControll.BoxCallCount.ToString();
        BestScoretext.text = "Best Score:" + BestScore; // best score
        // Saved every frame so a restored game shows the latest hit tally.
        PlayerPrefs.SetInt("BoxCallCount", GameControll.BoxCallCount);

        // Aiming phase: no volley in flight and the game not over.
        if (!StopBalFag && !MainGameFlag)
            {
            Balltext.gameObject.SetActive(true);
            Balltext.text = BOLLSCORE.ToString();
            SpeedUp_btn.gameObject.SetActive(false); // Speed button
            if (Input.GetMouseButtonDown(0)){ // mouse button down
                Heandler.SetActive(true);
            }
            else{
                // While the button is not pressed, the launcher slides toward where the last
                // volley landed.
                Ballpostion.transform.position = Vector3.Lerp(Ballpostion.gameObject.transform.localPosition, new Vector2(StopBallPo, -3.22f), Time.deltaTime * 8);

            }

            // Release fires: the direction is taken from Spawn at this moment and the landing
            // count starts again from zero.
            if (Input.GetMouseButtonUp(0)){
                StopBalFag = true;
                ShooteDirection = Spawn.transform.right; // getting vector directions
                StartCoroutine("Fire"); //couroutine frie call
                ShooteFlag = false; // shooteflag false
                BallCounter = 0;
                Heandler.SetActive(false); // heandler inactive karna hai 
            }
        }
        else{
            // A volley is in flight or the game is over.
            Balltext.gameObject.SetActive(false); // mainGamehoo to tob text off karna hai
            SpeedBtnCount += Time.deltaTime; // button count valo sec kar rha hai 
            // After 10 s without a new shot, the speed-up button appears.
            if (SpeedBtnCount >= 10){
                SpeedUp_btn.gameObject.SetActive(true); // 10 sec mai speed botton on 
            }
        }

        ClearScreenManagePopup(); // clear screen checking

    }

    /// <summary>
    /// Fires one volley as a coroutine, so balls leave one after another instead of all in one
    /// frame.
    /// </summary>
    IEnumerator Fire(){
        
        SpeedBtnCount = 0;
        AudioManager.instance.Play("ShooteBall");
        ClearScreenFlag3 = true;
        // Snapshot of the ball count; the end-of-turn check compares landings with this, not with
        // BOLLSCORE.
        TotalBall = BOLLSCORE; // ball count to totalball na please

        OneTimeGetPosFag = true;

        // Balls gathered from the previous volley are removed before the new ones are fired.
        foreach (GameObject ball in CollBAll){ // clearing collision ball
          
            Destroy(ball);
        }
        CollBAll.Clear();

        // One ball every 0.1 s: with 5 balls, the last leaves 0.4 s after the first.
        for (int i = 0; i < TotalBall; i++){ // total count per ball create instantiate function 
            GameObject BallClone = Instantiate(Ball, Spawn.position, Spawn.rotation);
            rb = BallClone.GetComponent<Rigidbody2D>();
           // Each ball is pushed along the direction captured at release, scaled by Speed.
           rb.AddForce(ShooteDirection * Speed);
           yield return new WaitForSeconds(0.1f);
        }
    }

    void ClearEmptyRow(){ // this functioon clear empty row 

        for (int i = 0; i < Rows.Count; i++){ // loop empty row
            // Destroy takes effect at the end of the frame, so a child destroyed this frame still
            // counts and its row is removed on a later frame.
            if (Rows[i].transform.childCount == 0){
                Destroy(Rows[i]);
                Rows.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Maps a color number 1 to 5, saved or random, to the inspector colors; any other number gives
    /// color1.
    /// </summary>
    Color SetColor(int no){ // set color 
        switch (no){
            case 1: return color1;

            case 2: return color2;

            case 3: return color3;

            case 4: return color4;

            case 5: return color5;
        }
        return color1;
    }

    /// <summary>
    /// Builds the new top row and increments Score, which is also the hit count written on each
    /// enemy of the row, so row 12 needs 12 hits per box.
    /// </summary>
    public void CreateEmey(){

        Score++; // score count 


        // More boxes as the score grows; the int Random.Range excludes its upper bound, so
        // Random.Range(4, 7) gives 4, 5 or 6.
        if (Score < 3){ // score kam hai then box count 
            BoxStock = 2;
        }
        else if (Score > 3 && Score < 10){
            BoxStock = Random.Range(4, 7);
        }
        else if (Score > 10 && Score < 50){
            BoxStock = Random.Range(5, 7);
        }
        else if (Score > 50 && Score < 100){
            BoxStock = Random.Range(6, 7);
        }
        else if (Score > 100){
            // With equal bounds Unity returns the minimum, so all seven slots are filled.
            BoxStock = Random.Range(7, 7);
        }



        GameObject EmptyRow = Instantiate(Row); //instantiate row object
        // Children are placed at y 3.94 and then parented, so they move with the row from here on.
        EmptyRow.transform.position = new Vector2(0, 3.8f); // empty row position
        // Columns already used in this row, so no two items share a slot.
        List<int> Randomcontrollar = new List<int>();//randomisation ka code hai

        // The first item placed is an enemy and the second a plus ball; the rest depend on
        // BoxValue.
        bool FirstEemy = true;
        bool FirstPBall = true; //per ball add kar rha hai

        for (int i = 0; i < BoxStock; i++){
            Randompos = UniqueRandomInt(0, 7, Randomcontrollar);
           
            // Of 0 to 14, 5 gives a bounce ball, 6 a random ball, 7 a star, 0 leaves its slot
            // empty and the other values give an enemy.
            int BoxValue = Random.Range(0, 15);//random between 0 to 14
            if (FirstEemy){
                FirstEemy = false; 
                GameObject EemyClone = Instantiate(Emey);
                EemyClone.transform.position = pos[Randompos];
                Animator anim1 = EemyClone.GetComponent<Animator>();
                anim1.Play("CreatePrefabsAnim");
                // Random.Range(1, 6) gives 1 to 5, the range SetColor maps.
                EemyClone.GetComponent<SpriteRenderer>().color = SetColor(Random.Range(1, 6)); //get color different color
                EemyClone.transform.Find("Canvas").GetComponentInChildren<Text>().text = Score.ToString();
                EemyClone.transform.SetParent(EmptyRow.transform);
                
            }
            else if (FirstPBall){
               
                FirstPBall = false;
                MaxValue++;
                GameObject PlushBallClone = Instantiate(PlushBall);
                PlushBallClone.transform.position = pos[Randompos];
                PlushBallClone.transform.SetParent(EmptyRow.transform);

            }
             else if (BoxValue == 1 || BoxValue == 3 || BoxValue == 4 || BoxValue == 8 || BoxValue == 10 || BoxValue == 11 ||
                          BoxValue == 12 || BoxValue == 14 || BoxValue == 15 || BoxValue == 9 || BoxValue == 13 || BoxValue == 2){
                GameObject EemyClone = Instantiate(Emey); //Objetc instantaite for Enemey prefabs
                EemyClone.transform.position = pos[Randompos];
                Animator anim1 = EemyClone.GetComponent<Animator>();
                anim1.Play("CreatePrefabsAnim");
                EemyClone.GetComponent<SpriteRenderer>().color = SetColor(Random.Range(1, 6));
                EemyClone.transform.Find("Canvas").GetComponentInChildren<Text>().text = Score.ToString();
                EemyClone.transform.SetParent(EmptyRow.transform);

                    }
            else if (BoxValue == 5){
                GameObject BouncBallClone = Instantiate(BouncBall);
                BouncBallClone.transform.position = pos[Randompos];
                BouncBallClone.transform.SetParent(EmptyRow.transform);
            }
            else if (BoxValue == 6){
                GameObject RandomBallClone = Instantiate(RundomBall);
                RandomBallClone.transform.position = pos[Randompos];
                RandomBallClone.transform.SetParent(EmptyRow.transform);
            }
            else if (BoxValue == 7){
                GameObject StarClone = Instantiate(star);
                StarClone.transform.position = pos[Randompos];
                StarClone.transform.SetParent(EmptyRow.transform);

            }

        }
        Rows.Add(EmptyRow);
    }

    /// <summary>
    /// Draws from min up to but not including max until the value is not in arr, then records it;
    /// it can only finish while arr lacks some value of that range, and CreateEmey asks for at most
    /// 7 of the 7 columns.
    /// </summary>
    public int UniqueRandomInt(int min, int max, List<int> arr){ // Random position
        int val = Random.Range(min, max);
        while (arr.Contains(val)){
            val = Random.Range(min, max);
        }
        arr.Add(val);
        return val;

    }


    /// <summary>
    /// Stops each ball that hits this object and ends the turn when the whole volley is in.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision){ //collision object

        if (collision.gameObject.tag == "Ball" || collision.gameObject.tag == "Ball2"){
            // Only the first ball of a volley sets the landing point used by the launcher and the
            // gathering.
            if (OneTimeGetPosFag){ 
                StopBallPo = collision.gameObject.transform.position.x;
                PlayerPrefs.SetFloat("BallPo", StopBallPo);
                OneTimeGetPosFag = false;
            }
            collision.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero; // collision.gameObject jo BALL path ma collsion kar raha hai uska (Velocity) zeroung gravity scale kar di hai
            collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
            CollBAll.Add(collision.gameObject);
            BallCounter++;
            // The turn ends when the last ball of the volley lands; StopBalFag keeps a landing
            // outside a volley from ending a turn.
            if (BallCounter == TotalBall && StopBalFag){
               foreach (GameObject _row in Rows) // clclung all the rows and its childs
                {
                    // Rows start at y 3.8 and drop 0.877 per turn, so after 7 drops y is 3.8 -
                    // 6.139 = -2.339 (warning) and after 8 it is -3.216 (game over); Unity's
                    // Vector3 equality allows small float error.
                    _row.transform.position = new Vector2(0, _row.transform.position.y - 0.877f); // moving down bricks and its childs

                    // A row at warning height keeps only its enemies, which play a warning
                    // animation; every other item in it is destroyed.
                    if (_row.transform.position == new Vector3(0, -2.339f, 0) && _row.transform.childCount != 0){
                        for (int u = 0; u < _row.transform.childCount; u++){ // like(witning) for the row moving down
                            if (_row.transform.GetChild(u).tag == "Dusman"){
                                Animator WorangAnim = _row.transform.GetChild(u).gameObject.GetComponent<Animator>();
                                WorangAnim.Play("WorningAnim");
                            }
                            else{
                                Destroy(_row.transform.GetChild(u).gameObject);
                            }
                        }

                    }
                    else if (_row.transform.position == new Vector3(0, -3.216f, 0) && _row.transform.childCount != 0){ // measurement to down bricks and childs interacation with emey
                        // A row with children at the bottom height ends the game and may raise the
                        // stored best score.
                        LastPopup.SetActive(true);
                        MainGameFlag = true;
                        if (Score > BestScore){ //score is greater than bestscore  than BestScore to bestscore set
                            PlayerPrefs.SetInt("BestScore", Score);
                            BestScore = Score;
                        }
                   }
                }
                // Ends the volley state; timeScale back to 1 undoes the speed-up button.
                StopBalFag = false;
                Time.timeScale = 1;
                // The new row starts at 3.8, one step above the previous top row, now at 2.923.
                CreateEmey(); // newty row create kar rha hai
                // Saved after the new row is added, so a resumed game includes it.
                SaveLoad.Save(); // player pref mai save kar raha hai 
                PlayerPrefs.SetInt("TBall", FootarManege.BOLLSCORE); // ball yaha set kar rha hai player pref mai
                PlayerPrefs.SetInt("Score", Score); 
            }
        }
        else if (collision.gameObject.tag == "BB"){ //white ball 
            // A "BB" ball is retagged and turned white here instead of being stopped.
            collision.gameObject.tag = "Ball2";
            collision.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
        }
    }

    /// <summary>
    /// A ball resting on the floor is counted only once; a "BB" ball turned "Ball2" on landing is
    /// counted here.
    /// </summary>
    void OnCollisionStay2D(Collision2D collision){
        if (!CollBAll.Contains(collision.gameObject)){
            OnCollisionEnter2D(collision);
        }
        Debug.Log("OncollisionStayCall");
    }

    /// <summary>
    /// Shows the pause window at once and freezes time 0.4 s later through OpanWindow.
    /// </summary>
    public void Puase_Btn()
    {
        AudioManager.instance.Play("ButtonPress");
        PuaseWindw.SetActive(true);
        Invoke("OpanWindow", 0.4f);
    }

    void OpanWindow()
    {
        // At timeScale 0, physics and scaled time stop until timeScale is set again.
        Time.timeScale = 0;
    }

    public void SpeedBtnPress()
    {
        AudioManager.instance.Play("ButtonPress");
        // Play runs 1.5 times faster until the end of the turn sets timeScale back to 1.
        Time.timeScale = 1.5f;    }

    /// <summary>
    /// Returns at the first enemy found in any row; otherwise, if a row has a child,
    /// ClearScreenFlag is set, and the popup shows once, consuming ClearScreenFlag3 set by Fire.
    /// With no children at all, the flag keeps its last value.
    /// </summary>
    private void ClearScreenManagePopup()
    {
        foreach(GameObject row in Rows){
            for(int i = 0; i < row.transform.childCount; i++){    
                if(row.transform.GetChild(i).tag == "Dusman"){
                    ClearScreenFlag = false;
                    return;
                }
                ClearScreenFlag = true;
            }
        }
        if(ClearScreenFlag && ClearScreenFlag3){
            ClearScreenFlag = false;
            ClearScreenFlag3 = false;
            ClearScreenPopup.SetActive(true);
        }
    }

    public void GiftBtn()
    {
        // Plays a video ad; Update keeps the button disabled until one is loaded.
        AdsManager.Instance.ShowVideoAds();
    }
}
