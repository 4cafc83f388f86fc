/*
 * Keeps a pool of speech bubbles that only grows. Say reuses a hidden bubble or adds a new child
 * from BubblePrefab, then gives it a fresh id, text and speaker, shows it and places it.
 * LateUpdate re-places every shown bubble over its speaker each frame. It hides a bubble once its
 * time is up or its speaker is destroyed or inactive. UnVisible hides a bubble early by its id.
 */
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;

/// <summary>
/// Speech bubbles of the battle's monsters, on the "Speek" UI object: a bubble follows its speaker's
/// head and hides after its time or when taken away by its id.
/// </summary>
public class SpeekPanel : MonoBehaviour
{
    public GameObject BubblePrefab;
    public float HeightOffset = 150f;

    private class Bubble
    {
        public int id;
        public GameObject obj;
        public Transform speaker;
        public float endTime;
    }

    private List<Bubble> m_lBubbles = new List<Bubble>();
    private int m_iNextId = 1;

    /// <summary>
    /// Shows text over speaker for duration seconds; returns the bubble's id.
    /// </summary>
    public int Say(Transform speaker, string text, float duration)
    {
        // Returning 0 means no bubble; ids start at 1, so 0 names none.
        if (BubblePrefab == null || speaker == null || string.IsNullOrEmpty(text))
        {
            return 0;
        }
        Bubble bubble = null;
        // The first hidden bubble is reused, so a new object is added only while all bubbles are
        // showing.
        foreach (Bubble free in m_lBubbles)
        {
            if (!free.obj.activeSelf)
            {
                bubble = free;
                break;
            }
        }
        if (bubble == null)
        {
            bubble = new Bubble();
            bubble.obj = NGUITools.AddChild(gameObject, BubblePrefab);
            m_lBubbles.Add(bubble);
        }
        // Each call gives a new id, so an id kept from an earlier Say no longer matches a reused
        // bubble, and UnVisible with it leaves the new text alone.
        bubble.id = m_iNextId++;
        bubble.speaker = speaker;
        // With Time.time 10 and duration 3, the first LateUpdate at or after 13 hides the bubble.
        bubble.endTime = Time.time + duration;
        UILabel label = bubble.obj.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = text;
        }
        bubble.obj.SetActive(true);
        Place(bubble);
        return bubble.id;
    }

    public void UnVisible(int id)
    {
        foreach (Bubble bubble in m_lBubbles)
        {
            if (bubble.id == id)
            {
                bubble.obj.SetActive(false);
            }
        }
    }

    void LateUpdate()
    {
        foreach (Bubble bubble in m_lBubbles)
        {
            if (!bubble.obj.activeSelf)
            {
                continue;
            }
            // A destroyed speaker compares equal to null in Unity, so its bubble hides instead of
            // following it.
            if (Time.time >= bubble.endTime || bubble.speaker == null || !bubble.speaker.gameObject.activeInHierarchy)
            {
                bubble.obj.SetActive(false);
                continue;
            }
            Place(bubble);
        }
    }

    private void Place(Bubble bubble)
    {
        Vector3 world = bubble.speaker.position;
        world.y += HeightOffset;
        SceneControl scene = SceneControl.mSelf;
        Camera2D camera2D = scene != null && scene.mCamera2D != null ? scene.mCamera2D.GetComponent<Camera2D>() : null;
        bubble.obj.transform.position = DisplayName.WorldToUI(world, scene != null ? scene.mUICamera : null, camera2D);
    }
}
