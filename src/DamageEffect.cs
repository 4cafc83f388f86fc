/*
 * Keeps a pool of UI labels for damage numbers. Play takes the first hidden label, or creates one,
 * then sets its text, colour and target and shows it. Each LateUpdate raises every shown label
 * above its target until Duration passes or the target is gone, then hides the label so it can be
 * reused.
 */
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;

/// <summary>
/// Damage and healing numbers: each hit shows its number above the fighter in the colour of its
/// kind (red for hits on the player, green for healing, the element colours), rising for Duration
/// seconds before it hides. Labels are pooled.
/// </summary>
public class DamageEffect : MonoBehaviour
{
    public GameObject LabelPrefab;
    public float Duration = 1f;
    public float Rise = 60f;
    public float HeightOffset = 80f;
    public Color[] Colors = new Color[]
    {
        Color.white, Color.red, Color.green, new Color(1f, 0.47f, 0f, 1f), new Color(0.37f, 0.42f, 1f, 1f),
        new Color(0.54f, 0.27f, 0.55f, 1f), new Color(0.18f, 0.9f, 1f, 1f), Color.yellow
    };

    private class Number
    {
        public UILabel label;
        public GameObject target;
        public float start;
    }

    /// <summary>
    /// Every label that is created stays in this list. A label is free while its object is
    /// inactive.
    /// </summary>
    private List<Number> m_lNumbers = new List<Number>();

    /// <summary>
    /// Makes count labels ready beforehand.
    /// </summary>
    public void InitCount(int count)
    {
        for (int i = 0; i < count; i++)
        {
            CreateNumber();
        }
    }

    public void Play(int damage, GameObject target, E_DamageColorTP type)
    {
        if (target == null)
        {
            return;
        }
        // A new label is created only when every label is in use, and none is created when
        // LabelPrefab is missing.
        Number number = null;
        foreach (Number free in m_lNumbers)
        {
            if (!free.label.gameObject.activeSelf)
            {
                number = free;
                break;
            }
        }
        if (number == null)
        {
            number = CreateNumber();
            if (number == null)
            {
                return;
            }
        }
        int index = (int)type;
        // Only E_GreenColor gets a plus sign. For example, 120 with E_RedColor reads "-120".
        number.label.text = (type == E_DamageColorTP.E_GreenColor ? "+" : "-") + damage;
        // A kind outside the Colors array shows in white.
        number.label.color = index >= 0 && index < Colors.Length ? Colors[index] : Color.white;
        number.target = target;
        number.start = Time.time;
        number.label.gameObject.SetActive(true);
        Place(number, 0f);
    }

    void LateUpdate()
    {
        foreach (Number number in m_lNumbers)
        {
            if (!number.label.gameObject.activeSelf)
            {
                continue;
            }
            // t runs from 0 to 1. With the defaults, after 0.5 s the label is 80 + 60 × 0.5 = 110
            // above the target.
            float t = (Time.time - number.start) / Duration;
            // A destroyed target also hides the label, because Place reads its transform.
            if (t >= 1f || number.target == null)
            {
                number.label.gameObject.SetActive(false);
                continue;
            }
            Place(number, t);
        }
    }

    private void Place(Number number, float t)
    {
        Vector3 world = number.target.transform.position;
        world.y += HeightOffset + Rise * t;
        SceneControl scene = SceneControl.mSelf;
        // Without a scene or a 2D camera, WorldToUI returns the world point unchanged.
        Camera2D camera2D = scene != null && scene.mCamera2D != null ? scene.mCamera2D.GetComponent<Camera2D>() : null;
        number.label.transform.position = DisplayName.WorldToUI(world, scene != null ? scene.mUICamera : null, camera2D);
    }

    private Number CreateNumber()
    {
        if (LabelPrefab == null)
        {
            return null;
        }
        GameObject go = NGUITools.AddChild(gameObject, LabelPrefab);
        UILabel label = go.GetComponent<UILabel>();
        if (label == null)
        {
            // The label may sit on a child of the prefab instance.
            label = go.GetComponentInChildren<UILabel>();
        }
        if (label == null)
        {
            Destroy(go);
            return null;
        }
        Number number = new Number();
        number.label = label;
        // The label starts hidden, so it counts as free in the pool.
        label.gameObject.SetActive(false);
        m_lNumbers.Add(number);
        return number;
    }
}
