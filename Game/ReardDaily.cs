/*
 * Grants daily login rewards stored in PlayerPrefs each time the object is enabled. On enable, it
 * either measures the time since the saved "lastDate" through calculateTime or, on first run,
 * grants the day one reward directly. Each reward method adds Gold and Cash and switches on its
 * tick object, so tickArray needs five entries. After any reward, "RewardGiven" is 1, so OnEnable
 * restamps "lastDate" and clears the flag, which restarts the timer.
 */
using UnityEngine;
using System;

public class ReardDaily : MonoBehaviour
{
    /// <summary>
    /// Holds the timestamp text that LastDate last wrote to PlayerPrefs.
    /// </summary>
    public string lastDate;
    public GameObject[] tickArray;

    // Use this for initialization
    void Start()
    {
    }

    void OnEnable()
    {


        if (PlayerPrefs.HasKey("lastDate"))
        {
            calculateTime();
        }
        else
        {
            DayOneReward();
        }

        // Runs after the reward check, so a reward granted just now restarts the clock. Without a
        // reward the old date is kept and time keeps adding up. A missing key counts as the first
        // run.
        if (PlayerPrefs.GetInt("RewardGiven") == 1 || !PlayerPrefs.HasKey("RewardGiven"))
        {
            LastDate();
        }

    }

    void LastDate()
    {
        lastDate = string.Empty + DateTime.Now;
        PlayerPrefs.SetString("lastDate", lastDate);
        PlayerPrefs.SetInt("RewardGiven", 0);

    }

    void calculateTime()
    {
        DateTime dateTimenow = DateTime.Now;
        string date = PlayerPrefs.GetString("lastDate");
        // The saved text is read back with Convert.ToDateTime, so it must stay in a form that
        // parse accepts.
        TimeSpan timeDifference = dateTimenow - Convert.ToDateTime(date);
        // The thresholds are separate ifs, so every threshold passed pays out. At 50 hours, days
        // one and two both run, giving 2 Gold, 100 Cash and ticks 0 and 1.
        if (timeDifference.TotalHours > 24)
        {
            Debug.Log("Welcome back, here's a prize for you!");
            DayOneReward();
            PlayerPrefs.SetInt("RewardGiven", 1);
        }
        if (timeDifference.TotalHours > 48)
        {
            Debug.Log("Welcome back, here's a prize for you!");
            DayTwoReward();
            PlayerPrefs.SetInt("RewardGiven", 1);
        }
        if (timeDifference.TotalHours > 72)
        {
            Debug.Log("Welcome back, here's a prize for you!");
            DayThreeReward();
            PlayerPrefs.SetInt("RewardGiven", 1);
        }
        if (timeDifference.TotalHours > 96)
        {
            Debug.Log("Welcome back, here's a prize for you!");
            DayFourReward();
            PlayerPrefs.SetInt("RewardGiven", 1);
        }
        if (timeDifference.TotalHours > 120)
        {
            Debug.Log("Welcome back, here's a prize for you!");
            DayFiveReward();
            PlayerPrefs.SetInt("RewardGiven", 1);
        }
        else
        {
            // Reached whenever 120 hours have not passed. Seconds is only the seconds part of the
            // span, from 0 to 59, not its total.
            Debug.Log("timeDifference!" + timeDifference.Seconds);
        }

    }

    void DayOneReward()
    {
        int gold = PlayerPrefs.GetInt("Gold");
        gold += 1;
        PlayerPrefs.SetInt("Gold", gold);
        tickArray[0].SetActive(true);
    }

    void DayTwoReward()
    {
        int gold = PlayerPrefs.GetInt("Gold");
        gold += 1;
        PlayerPrefs.SetInt("Gold", gold);

        int cash = PlayerPrefs.GetInt("Cash");
        cash += 100;
        PlayerPrefs.SetInt("Cash", cash);

        tickArray[1].SetActive(true);
    }

    void DayThreeReward()
    {
        int gold = PlayerPrefs.GetInt("Gold");
        gold += 2;
        PlayerPrefs.SetInt("Gold", gold);

        int cash = PlayerPrefs.GetInt("Cash");
        cash += 200;
        PlayerPrefs.SetInt("Cash", cash);

        tickArray[2].SetActive(true);
    }

    void DayFourReward()
    {
        int gold = PlayerPrefs.GetInt("Gold");
        gold += 3;
        PlayerPrefs.SetInt("Gold", gold);

        int cash = PlayerPrefs.GetInt("Cash");
        cash += 300;
        PlayerPrefs.SetInt("Cash", cash);

        tickArray[3].SetActive(true);
    }

    void DayFiveReward()
    {
        int gold = PlayerPrefs.GetInt("Gold");
        gold += 4;
        PlayerPrefs.SetInt("Gold", gold);

        int cash = PlayerPrefs.GetInt("Cash");
        cash += 400;
        PlayerPrefs.SetInt("Cash", cash);

        tickArray[4].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
