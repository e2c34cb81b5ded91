/*
 * Runs a 35-second timed level whose tick chain counts down on txtDistance. At time up, 80 or more
 * coins in txtCoin goes to Level and fewer goes to LevelFail. Both end methods change panels,
 * switch the audio snapshot, play a random clip and write progress through saveload.saveloads.
 * This class has no next field, and Level saves on every scene with no build index check.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Audio;
using System.Collections.Generic;

public class timelevel5 : MonoBehaviour {

    public GameObject game;
    public GameObject menu;
    public GameObject mainCamera;
    public GameObject bk;
    public GameObject CarScroll;
    public GameObject Window;
    public GameObject Plan;
    public GameObject congrts;
    public GameObject completed;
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
    /// Seconds left, shown from 35 down to 1.
    /// </summary>
    private int count = 35;

    private float m_TransitionIn;
    private float m_TransitionOut;
    private float m_QuarterNote;


    // Use this for initialization
    public void Start()
    {
        // Launches one tick, and wait calls Start again to schedule the next. Time.timeScale is
        // not reset here.
        StartCoroutine(wait());
    }

    public IEnumerator wait()
    {
            yield return new WaitForSeconds(1);

            txtDistance.text = count.ToString();
            Start();

            // After 35 ticks count is 0 and totalseconds is 35. A later tick comes only when the
            // end run threw; both stay fixed, so the end check holds again.
            if (count <= 0)
            {
                count = 0;
                totalseconds = 35;
            }
            else
            {
                count--;
                totalseconds++;
            }



            if (totalseconds.Equals(35))
            {
                if (txtCoin.text.Equals(string.Empty))
                {
                    coin = 0;
                }

                else
                {
                    // int.Parse throws on text that isn't a whole number, so that tick ends before
                    // the results appear.
                    coin = int.Parse(txtCoin.text);
                }

                // 80 coins passes and 79 fails.
                if (coin >= 80)
                {
                    Level(coin);
                }
                else
                {
                    LevelFail(coin);
                }



                totalcoin.text = "Total Coin : " + coin.ToString() + "/80";
                totalsecond.text = "Second : " + totalseconds.ToString();
                // The level is over, so the next tick, already started, is stopped.
                StopAllCoroutines();




            }
        

    }

    public void Level(int coin)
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
        home.SetActive(false);
        txtlevel.text = "LEVEL COMPLETED";
        // m_TransitionIn is never set here and stays 0, so the snapshot changes at once.
        inCombat.TransitionTo(m_TransitionIn);
        PlayStings();
        // Saved progress never drops. Scene 5 with 6 saved keeps 6; with 5 saved it writes 6.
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
        congrts.SetActive(true);
        totalcoin.text = "Total Coin : " + coin.ToString() + "/80";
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
        // A fail keeps the larger of the scene index and the saved value, so scene 5 with 3 saved
        // writes 5.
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
        totalcoin.text = "Total Coin : " + coin.ToString() + "/80";
        totalsecond.text = "Second : " + totalseconds.ToString();

    }
    void PlayStings()
    {
        // Integer Random.Range leaves out the top value, and the array needs at least one clip.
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
    /// Returns from the results panel to the level screen without saving.
    /// </summary>
    public void nextlevel()
	{
		CarScroll.SetActive(false);
        levelscreen.SetActive(true);
        completed.SetActive(false);
		Window.SetActive(false);
	}
}
