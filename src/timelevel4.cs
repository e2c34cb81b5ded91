/*
 * Runs a 50-second timed level. wait ticks once a second, shows the seconds left and chains the
 * next tick through Start. At time up, 60 or more coins in txtCoin calls Level and fewer calls
 * LevelFail. Both end methods change panels, switch the audio snapshot, play a random clip and
 * record progress through saveload.saveloads. Start resets Time.timeScale but computes no
 * transition time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Audio;
using System.Collections.Generic;

public class timelevel4 : MonoBehaviour {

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
    /// Seconds left. The screen shows 50 first and 1 last.
    /// </summary>
    private int count = 50;

    private float m_TransitionIn;
    private float m_TransitionOut;
    private float m_QuarterNote;

    public void Start()
    {
        // WaitForSeconds counts scaled time, so a timeScale of 0 would stall every tick.
        Time.timeScale = 1;
        StartCoroutine(wait());
    }

    public IEnumerator wait()
    {
            yield return new WaitForSeconds(1);

            txtDistance.text = count.ToString();
            Start();

            // After 50 ticks count is 0 and totalseconds is 50. A later tick comes only when the
            // end run threw; both stay fixed, so the end check holds again.
            if (count <= 0)
            {
                count = 0;
                totalseconds = 50;
            }
            else
            {
                count--;
                totalseconds++;
            }



            if (totalseconds.Equals(50))
            {
                if (txtCoin.text.Equals(string.Empty))
                {
                    coin = 0;
                }

                else
                {
                    // Coin text that isn't a number makes int.Parse throw, which stops this tick
                    // before StopAllCoroutines.
                    coin = int.Parse(txtCoin.text);
                }

                // 60 coins passes and 59 fails.
                if (coin >= 60)
                {
                    Level(coin);
                }
                else
                {
                    LevelFail(coin);
                }



                totalcoin.text = "Total Coin : " + coin.ToString() + "/60";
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
        // m_TransitionIn is left at 0 here, so the snapshot switches with no fade.
        inCombat.TransitionTo(m_TransitionIn);
        PlayStings();
        // A pass on the scene with build index 5 saves nothing.
        if (Application.loadedLevel != 5)
        {
            // Progress only rises. Scene 2 with 3 saved writes 3 back; with 2 saved it also writes
            // 3, from loadedLevel + 1. Each Load re-reads the file.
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
        totalcoin.text = "Total Coin : " + coin.ToString() + "/60";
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
        // A fail writes the larger of the scene index and the saved value, for example 4 on scene
        // 4 with 1 saved.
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
        totalcoin.text = "Total Coin : " + coin.ToString() + "/60";
        totalsecond.text = "Second : " + totalseconds.ToString();
        next.SetActive(false);

    }
    /// <summary>
    /// Moves from the results panel to the level screen; saved data is unchanged.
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
        // Integer Random.Range excludes the upper bound, which keeps index in range. An empty
        // array has no valid index.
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
