/*
 * Runs a 60-second timed level in the same way as time. One-second ticks chained through Start and
 * wait count down on txtDistance. At the end, 20 or more coins in txtCoin leads to Level and fewer
 * leads to LevelFail. The end methods switch panels, fade the audio snapshot over one quarter
 * note, play a random clip and write progress through saveload.saveloads. Here Start resets
 * Time.timeScale, so each new tick does this before waiting.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Audio;
using System.Collections.Generic;

public class timelevel2 : MonoBehaviour {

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
    /// Seconds left, shown from 60 down to 1.
    /// </summary>
    private int count = 60;

    private float m_TransitionIn;
    private float m_TransitionOut;
    private float m_QuarterNote;


    // Use this for initialization
    public void Start()
    {
        // With bpm at 128 this is 0.46875 seconds, the fade length passed to TransitionTo.
        m_QuarterNote = 60 / bpm;
        m_TransitionIn = m_QuarterNote;
        m_TransitionOut = m_QuarterNote * 32;
        // WaitForSeconds uses scaled time, so a tick can only finish while timeScale is above 0.
        Time.timeScale = 1;
        StartCoroutine(wait());
    }

    public IEnumerator wait()
    {

            yield return new WaitForSeconds(1);

            txtDistance.text = count.ToString();
            Start();

            // count reaches 0 after 60 ticks, when totalseconds is 60. A later tick, which comes
            // only when the end run threw, keeps both fixed, so the end check stays true.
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
                    // Text that isn't a whole number makes int.Parse throw, which stops this tick
                    // before the end steps run.
                    coin = int.Parse(txtCoin.text);
                }

                // 20 coins passes and 19 fails.
                if (coin >= 20)
                {
                    Level(coin);
                }
                else
                {
                    LevelFail(coin);
                }



                // Repeats the text that Level and LevelFail already set.
                totalcoin.text = "Total Coin : " + coin.ToString()+"/20";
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
        inCombat.TransitionTo(m_TransitionIn);
        PlayStings();
        Debug.Log("complete:" + saveload.saveloads.Load());
        // A scene with build index 5 stores nothing on a pass.
        if (Application.loadedLevel != 5)
        {
            // Progress only moves up. On scene 3 with 5 saved, 5 is written back; with 3 saved, 4
            // is written. Each Load re-reads the file into levelno.
            if (Application.loadedLevel < saveload.saveloads.Load())
            {
                Debug.Log(saveload.saveloads.Load());
                saveload.saveloads.getnum(saveload.saveloads.Load());
                saveload.saveloads.Save();
                saveload.saveloads.Load();
            }
            else
            {
                Debug.Log(Application.loadedLevel + 1);
                saveload.saveloads.getnum(Application.loadedLevel + 1);
                saveload.saveloads.Save();
                saveload.saveloads.Load();
            }
        }

        congrts.SetActive(true);
        totalcoin.text = "Total Coin : " + coin.ToString() + "/20";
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
        // This Load also refreshes levelno from the file before the comparison below.
        Debug.Log("fail:" + saveload.saveloads.Load());
        // A fail keeps the larger of the scene index and the saved value, so scene 2 with 1 saved
        // writes 2.
        if (Application.loadedLevel < saveload.saveloads.Load())
        {
            Debug.Log(saveload.saveloads.Load());
            saveload.saveloads.getnum(saveload.saveloads.Load());
            saveload.saveloads.Save();
            saveload.saveloads.Load();
        }
        else
        {
            Debug.Log(Application.loadedLevel);
            saveload.saveloads.getnum(Application.loadedLevel);
            saveload.saveloads.Save();
            saveload.saveloads.Load();
        }
        congrts.SetActive(false);
        totalcoin.text = "Total Coin : " + coin.ToString() + "/20";
        totalsecond.text = "Second : " + totalseconds.ToString();
        next.SetActive(false);

    }
    void PlayStings()
    {
        // Integer Random.Range excludes the upper bound, so the index stays within the array,
        // which must hold at least one clip.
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

    /// <summary>
    /// Leaves the results panel for the level screen without touching saved data.
    /// </summary>
    public void nextlevel()
    {
        levelscreen.SetActive(true);
        completed.SetActive(false);
        CarScroll.SetActive(false);
		Window.SetActive(false);
    }
}
