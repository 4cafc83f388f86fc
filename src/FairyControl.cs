/*
 * Drives the fairy every frame from its owner's ActionControl. Until that is set, Update does
 * nothing. LoadConfig fills the clip names and movement values, and LoadAllAsset must run after it
 * so that the named clips exist before Play uses them. Each Update works out the spot behind the
 * owner, steps toward it or snaps onto it, and swaps between the run and stand clips only when
 * that state changes. It then mirrors the sprite to match the owner's facing and sets its depth.
 */
using UnityEngine;
using EasyMotion2D;

/// <summary>
/// A fighter's fairy: it floats behind its owner (Offset_X back, Offset_Y up), catching up at its
/// speed, facing the owner's way and drawn just behind it. Its clips and place come from its row
/// of the fairy table (Stand, Run, Speed, Offset_X, Offset_Y).
/// </summary>
public class FairyControl : MonoBehaviour
{
    private ActionControl m_ActionControl;
    private SpriteAnimation m_Animation;
    private SpriteRenderer m_Render;
    private string m_sStand;
    private string m_sRun;
    /// <summary>
    /// These defaults stay in place for any column the table lacks, because LoadConfig skips fields
    /// it cannot find.
    /// </summary>
    private float m_fSpeed = 300f;
    private float m_fOffsetX = 50f;
    private float m_fOffsetY = 100f;
    /// <summary>
    /// Starts false to match the stand clip that LoadAllAsset plays, so the first Update restarts
    /// no clip unless the fairy has to move.
    /// </summary>
    private bool m_bRunning;

    void Awake()
    {
        m_Animation = GetComponent<SpriteAnimation>();
        m_Render = GetComponent<SpriteRenderer>();
    }

    public ActionControl ActionControl
    {
        get { return m_ActionControl; }
        set { m_ActionControl = value; }
    }

    public bool Visible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    public void LoadConfig(WDBData data, WDBSheetLine line)
    {
        // Without a table, the defaults stay and no clip names are set, so LoadClip and Play do
        // nothing.
        if (data == null || line == null)
        {
            return;
        }
        int column;
        if (data.GetFieldByName("Stand", out column))
        {
            m_sStand = line.GetData<string>(column);
        }
        if (data.GetFieldByName("Run", out column))
        {
            m_sRun = line.GetData<string>(column);
        }
        if (data.GetFieldByName("Speed", out column))
        {
            m_fSpeed = line.GetData<float>(column);
        }
        if (data.GetFieldByName("Offset_X", out column))
        {
            m_fOffsetX = line.GetData<float>(column);
        }
        if (data.GetFieldByName("Offset_Y", out column))
        {
            m_fOffsetY = line.GetData<float>(column);
        }
    }

    /// <summary>
    /// Loads the stand and run clips from the bundles and starts standing.
    /// </summary>
    public void LoadAllAsset()
    {
        LoadClip(m_sStand);
        LoadClip(m_sRun);
        Play(m_sStand);
    }

    void Update()
    {
        if (m_ActionControl == null)
        {
            return;
        }
        // Only the sign of the owner's x direction is used; an x of 0 counts as facing right.
        float dir = m_ActionControl.CurrDir().x < 0 ? -1f : 1f;
        Vector3 owner = m_ActionControl.transform.position;
        // With the owner at (400, 200) facing left (dir -1) and offsets 50 and 100, the target is
        // (450, 300); the fairy keeps its own z.
        Vector3 target = new Vector3(owner.x - dir * m_fOffsetX, owner.y + m_fOffsetY, transform.position.z);
        Vector3 position = transform.position;
        Vector3 gap = target - position;
        // z is left out so that only the on-screen gap sets the distance and the step.
        gap.z = 0f;
        float step = m_fSpeed * Time.deltaTime;
        // At speed 300 and a 0.02 s frame the step is 6; a gap of 4 snaps onto the target and
        // counts as standing.
        bool running = gap.magnitude > step;
        if (running)
        {
            position += gap.normalized * step;
        }
        else
        {
            position.x = target.x;
            position.y = target.y;
        }
        transform.position = position;
        if (running != m_bRunning)
        {
            m_bRunning = running;
            // The clip is played only on a change, so a running clip is not restarted every frame.
            Play(running ? m_sRun : m_sStand);
        }
        if (m_Render != null)
        {
            m_Render.localScale = new Vector2(dir, 1f);
            if (m_ActionControl.SpriteRender != null)
            {
                // The depth is set one below the owner's renderer and is updated every frame, so
                // it follows the owner's depth changes.
                m_Render.depth = m_ActionControl.SpriteRender.depth - 1;
            }
        }
    }

    private void LoadClip(string path)
    {
        // A clip already added under this name is not loaded again; the name it is added under is
        // the one Play looks up.
        if (string.IsNullOrEmpty(path) || m_Animation == null || m_Animation[path] != null || Client.Instance.BundleManager == null)
        {
            return;
        }
        SpriteAnimationClip clip = Client.Instance.BundleManager.LoadBundleResource(BundleManager.GetDownLoadAssetPath(path), string.Empty, true,
            typeof(Object)) as SpriteAnimationClip;
        if (clip != null)
        {
            m_Animation.AddClip(clip, path);
        }
    }

    private void Play(string path)
    {
        // A clip that never loaded is skipped without error.
        if (!string.IsNullOrEmpty(path) && m_Animation != null && m_Animation[path] != null)
        {
            m_Animation.Play(path);
        }
    }
}
