using UnityEngine;

/// <summary>
/// The battle's top bar: the time left (mm:ss) and the monsters to beat.
/// </summary>
public class ScenePlayEffect : MonoBehaviour
{
    public UILabel TimeLabel;
    public UILabel MonsterLabel;
    public GameObject TimeRoot;
    public GameObject MonsterRoot;

    /// <summary>
    /// A timed fight against totalMonster monsters.
    /// </summary>
    public void DisplayTime(float time, int totalMonster)
    {
        DisplayTime(time);
        SetMonster(totalMonster);
    }

    /// <summary>
    /// A timed fight without a monster count.
    /// </summary>
    public void DisplayTime(float time)
    {
        if (TimeRoot != null)
        {
            TimeRoot.SetActive(true);
        }
        if (MonsterRoot != null)
        {
            MonsterRoot.SetActive(false);
        }
        SetTime(time);
    }

    /// <summary>
    /// A fight against an army of totalMonster, without a time limit.
    /// </summary>
    public void DisplayAttack(int totalMonster)
    {
        if (TimeRoot != null)
        {
            TimeRoot.SetActive(false);
        }
        SetMonster(totalMonster);
    }

    /// <summary>
    /// Seconds left, shown as minutes and seconds: 75.4 shows 01:16.
    /// </summary>
    public void SetTime(float time)
    {
        if (TimeLabel == null)
        {
            return;
        }
        int seconds = Mathf.CeilToInt(time);
        if (seconds < 0)
        {
            seconds = 0;
        }
        TimeLabel.text = string.Format("{0:d2}:{1:d2}", seconds / 60, seconds % 60);
    }

    private void SetMonster(int totalMonster)
    {
        if (MonsterRoot != null)
        {
            MonsterRoot.SetActive(true);
        }
        if (MonsterLabel != null)
        {
            MonsterLabel.text = totalMonster.ToString();
        }
    }
}
