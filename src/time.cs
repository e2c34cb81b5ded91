/*
 * Runs a 45-second timed level. Start and wait form a chain of one-second ticks that count down on
 * screen. When time is up, the coin count read from txtCoin picks Level for 15 or more coins and
 * LevelFail for fewer. Both end methods swap the active panels, switch the audio snapshot, play a
 * random clip and store progress through saveload.saveloads, re-reading the save file with Load
 * before each decision. nextlevel moves from the results panel to the level screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
public class time : MonoBehaviour {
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

    private int coin;
    private int totalseconds;
    /// <summary>
    /// Seconds left. The screen shows 45 first and 1 last, because the value is shown before it is
    /// decremented.
    /// </summary>
    private int count = 45;

    public float bpm = 128f;
    public AudioMixerSnapshot inCombat;
    public AudioClip[] stings;
    public AudioClip[] stingf;
    public AudioSource stingSource;

    private float m_TransitionIn;
    private float m_TransitionOut;
    private float m_QuarterNote;


    // Use this for initialization
    public void Start()
    {
        // With bpm at 128, a quarter note is 60 / 128 = 0.46875 seconds, which is the snapshot
        // fade used at level end.
        m_QuarterNote = 60 / bpm;
        m_TransitionIn = m_QuarterNote;
        m_TransitionOut = m_QuarterNote*32;
        StartCoroutine(wait());

    }

    
    /// <summary>
    /// Each run waits one second, shows count, then calls Start, which launches the next run before
    /// this one finishes. Ticks chain once per second until the level ends.
    /// </summary>
    public IEnumerator wait() 
	{



        // Set before the wait because WaitForSeconds runs on scaled time and would never finish
        // while timeScale is 0.
        Time.timeScale = 1;

        yield return new WaitForSeconds(1);

        txtDistance.text = count.ToString();
        Start();

        // After 45 ticks count is 0 and totalseconds is 45. A later tick comes only when the end
        // run threw; this branch holds totalseconds at 45, so the end check is true again.
        if (count <= 0)
        {
            count = 0;
            totalseconds = 45;  
        }
        else
        {
            count--;
            totalseconds++;
        }



        if (totalseconds.Equals(45))
        {
            if (txtCoin.text.Equals(string.Empty))
            {
                coin = 0;
            }

            else
            {
                // int.Parse throws on text that isn't a whole number, which ends this run before
                // StopAllCoroutines.
                coin = int.Parse(txtCoin.text);
            }

            // For example, 15 coins passes and 14 fails.
            if (coin >= 15)
            {
                Level(coin);
            }
			else 
			{
				LevelFail(coin);
			}



            // Runs after Level or LevelFail and writes the same "/15" text they set.
            totalcoin.text = "Total Coin : " + coin.ToString() + "/15";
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
        home.SetActive(false);
        txtlevel.text = "LEVEL COMPLETED";
        levelscreen.SetActive(false);
        inCombat.TransitionTo(m_TransitionIn);
        PlayStings();
        Debug.Log("complete:" + saveload.saveloads.Load());
        // When the loaded scene's build index is 5, a pass stores nothing.
        if (Application.loadedLevel != 5)
        {
            // Progress never goes down. With scene 2 loaded and 4 saved, 4 is written back; with 2
            // saved, 3 is written. Each Load call re-reads the file and resets levelno to its
            // value.
            if (Application.loadedLevel < saveload.saveloads.Load())
            {
                Debug.Log(saveload.saveloads.Load());
                saveload.saveloads.getnum(saveload.saveloads.Load());
                saveload.saveloads.Save();
                saveload.saveloads.Load();
            }
            else
            {
                Debug.Log(Application.loadedLevel+1);
                saveload.saveloads.getnum(Application.loadedLevel+1);
                saveload.saveloads.Save();
                saveload.saveloads.Load();
            }
        }


        congrts.SetActive(true);
                    totalcoin.text = "Total Coin : " + coin.ToString() + "/15";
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
        // A fail stores the larger of the scene index and the saved value, so on scene 3 with 1
        // saved the file gets 3.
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
					totalcoin.text = "Total Coin : " + coin.ToString() + "/15";
					totalsecond.text = "Second : " + totalseconds.ToString();
        next.SetActive(false);
			
		
	}
	/// <summary>
	/// Hides the results panel and shows the level screen; no saved data changes.
	/// </summary>
	public void nextlevel()
	{
		CarScroll.SetActive(false);
        levelscreen.SetActive(true);
        completed.SetActive(false);
		Window.SetActive(false);
	}
    void PlayStings()
    {
        // Random.Range with integers leaves out the upper bound, so index runs from 0 to Length -
        // 1, and the array needs at least one clip.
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
