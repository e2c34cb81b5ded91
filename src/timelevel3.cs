/*
 * Runs a 60-second timed level. Each one-second tick of wait shows the seconds left and starts the
 * next tick through Start. At time up, a coin count of 30 or more in txtCoin calls Level and
 * anything less calls LevelFail. Both end methods swap panels, switch the audio snapshot, play a
 * random clip and save progress through saveload.saveloads. Start here only launches the tick; it
 * sets neither Time.timeScale nor the transition times.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Audio;
using System.Collections.Generic;

public class timelevel3 : MonoBehaviour {

    public GameObject game;
    public GameObject menu;
    public GameObject mainCamera;
    public GameObject bk;
    public GameObject CarScroll;
    public GameObject Window;
    public GameObject Plan;
    public GameObject congrts;
    public GameObject completed;
    public GameObject next;
    public GameObject levelscreen;
    public GameObject home;

    public Text txtDistance;
	public Text txtlevel;
    public Text txtCoin;
    public Text totalcoin;
    public Text totalsecond;
    public float bpm = 128f;
    public AudioMixerSnapshot inCombat;
    public AudioClip[] stings;
    public AudioClip[] stingf;

    public AudioSource stingSource;
    private int coin;
    private bool test;
    private int totalseconds;
    /// <summary>
    /// Seconds left. The screen shows 60 first and 1 last.
    /// </summary>
    private int count = 60;


    private float m_TransitionIn;
    private float m_TransitionOut;
    private float m_QuarterNote;


    // Use this for initialization
    public void Start()
    {
        // Each call adds one tick coroutine, and wait calls this again to keep the chain going.
        StartCoroutine(wait());
    }

    public IEnumerator wait()
    {
            yield return new WaitForSeconds(1);

            txtDistance.text = count.ToString();
            Start();

            // After 60 ticks count is 0 and totalseconds is 60. A later tick comes only when the
            // end run threw; both stay fixed, so the end check holds again.
            if (count <= 0)
            {
                count = 0;
                totalseconds = 60;
            }
            else
            {
                count--;
                totalseconds++;
            }



            if (totalseconds.Equals(60))
            {
                if (txtCoin.text.Equals(string.Empty))
                {
                    coin = 0;
                }

                else
                {
                    // int.Parse throws on text that isn't a whole number, which ends the tick
                    // before the results are shown.
                    coin = int.Parse(txtCoin.text);
                }

                // 30 coins passes and 29 fails.
                if (coin >= 30)
                {
                    Level(coin);
                }
                else
                {
                    LevelFail(coin);
                }



                // Runs after Level or LevelFail and writes the same "/30" text they set.
                totalcoin.text = "Total Coin : " + coin.ToString() + "/30";
                totalsecond.text = "Second : " + totalseconds.ToString();
                // The level is over, so the next tick, already started, is stopped.
                StopAllCoroutines();




            }
        

    }
    public void Level(int coin)
    {

        next.SetActive(true);
        game.SetActive(false);
        menu.SetActive(true);
        CarScroll.SetActive(true);
        Window.SetActive(false);
        completed.SetActive(true);
        bk.SetActive(true);
        mainCamera.SetActive(true);
        Plan.SetActive(false);
        levelscreen.SetActive(false);
        home.SetActive(false);
        txtlevel.text = "LEVEL COMPLETED";
        // m_TransitionIn is never assigned in this class, so it is 0 and the snapshot changes at
        // once.
        inCombat.TransitionTo(m_TransitionIn);
        PlayStings();
        Debug.Log("complete:" + saveload.saveloads.Load());
        // A scene with build index 5 skips the save on a pass.
        if (Application.loadedLevel != 5)
        {
            // Saved progress never drops. Scene 4 with 6 saved rewrites 6; with 4 saved it writes
            // 5. Every Load re-reads the file into levelno.
            if (Application.loadedLevel < saveload.saveloads.Load())
            {
                saveload.saveloads.getnum(saveload.saveloads.Load());
                saveload.saveloads.Save();
                saveload.saveloads.Load();
            }
            else
            {
                saveload.saveloads.getnum(Application.loadedLevel + 1);
                saveload.saveloads.Save();
                saveload.saveloads.Load();
            }
        }
        congrts.SetActive(true);
        totalcoin.text = "Total Coin : " + coin.ToString() + "/30";
        totalsecond.text = "Second : " + totalseconds.ToString();
    }
    public void LevelFail(int coin)
    {

        game.SetActive(false);
        menu.SetActive(true);
        CarScroll.SetActive(true);
        Window.SetActive(false);
        completed.SetActive(true);
        bk.SetActive(true);
        mainCamera.SetActive(true);
        Plan.SetActive(false);
        levelscreen.SetActive(false);
        home.SetActive(true);
        txtlevel.text = "LEVEL Failed";
        inCombat.TransitionTo(m_TransitionIn);
        PlayStingf();
        Debug.Log("fail:" + saveload.saveloads.Load());
        // A fail stores the greater of the scene index and the saved value, so scene 4 with 2
        // saved writes 4.
        if (Application.loadedLevel < saveload.saveloads.Load())
        {
            saveload.saveloads.getnum(saveload.saveloads.Load());
            saveload.saveloads.Save();
            saveload.saveloads.Load();
        }
        else
        {
            saveload.saveloads.getnum(Application.loadedLevel);
            saveload.saveloads.Save();
            saveload.saveloads.Load();
        }
        congrts.SetActive(false);
        totalcoin.text = "Total Coin : " + coin.ToString() + "/30";
        totalsecond.text = "Second : " + totalseconds.ToString();
        next.SetActive(false);

    }
    /// <summary>
    /// Swaps the results panel for the level screen; nothing is saved here.
    /// </summary>
    public void nextlevel()
    {
        levelscreen.SetActive(true);
        completed.SetActive(false);
        CarScroll.SetActive(false);
        Window.SetActive(false);
    }
    void PlayStings()
    {
        // Integer Random.Range leaves out the top value, so index fits the array, which needs at
        // least one clip.
        int index = Random.Range(0, stings.Length);
        stingSource.clip = stings[index];
        stingSource.Play();
    }
    void PlayStingf()
    {
        int index = Random.Range(0, stingf.Length);
        stingSource.clip = stingf[index];
        stingSource.Play();
    }
}
