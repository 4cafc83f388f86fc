/*
 * Builds and drives a paged star map of totems. Start creates one page per totem, builds the
 * element counters and the points and lines for the current totem's page, then jumps to that page.
 * Points and lines are kept in two dictionaries, keyed by star id and by a "parent - child"
 * string, so that later activation events can light them. Pages are filled lazily as the player
 * turns to them. After a size-2 star activates, every star of the current totem is relit in
 * sequence, and the view then moves to whatever totem the manager reports as current.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class FairyTotemLeftController : MonoBehaviour
{
    public UIPageController m_pageController;
    public GameObject m_LeftArrow;
    public GameObject m_RightArrow;
    public GameObject m_ElementParent;
    public GameObject m_ElementPrefab;
    public GameObject m_PagePrefab;

    public GameObject PrefabBigStar;
    public GameObject PrefabSmaller;
    public GameObject PrefabLine;

    /// <summary>
    /// Star id to its created point; TurnOnStar and TurnOffStar look stars up here, so a star's
    /// page must be generated before it can be lit.
    /// </summary>
    private Dictionary<int, StarPoint> m_Points = new Dictionary<int, StarPoint>();
    /// <summary>
    /// Keyed by "parentNo - starId", for example parent 3 and star 7 give "3 - 7". The same format
    /// string is used when building and when looking up.
    /// </summary>
    private Dictionary<string, StarLine> m_Lines = new Dictionary<string, StarLine>();
    /// <summary>
    /// The line prefab's original x scale, reused as the thickness (y scale) of every line so that
    /// stretching along x does not change it.
    /// </summary>
    private float mSmallLineSize;
    private GameObject[] mPages;

    void Awake()
    {
        Singleton<Client>.Instance.TotemActiveSuccess += RefreshBuffer;
        mSmallLineSize = PrefabLine.transform.localScale.x;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.TotemActiveSuccess -= RefreshBuffer;
    }

    /// <summary>
    /// Refreshes the manager's current totem so that Start, and the arrow logic in OnTurnPage, read
    /// an up-to-date curActiveTotem.
    /// </summary>
    void OnEnable()
    {
        Client.FairyTotemMgr.UpdateCurTotem();
    }

    void Start()
    {
        m_LeftArrow.SetActive(false);
        m_RightArrow.SetActive(false);
        // Pages must exist first, because CreatePoint and CreateLine parent objects to mPages[Type
        // - 1].
        GenerateStarPage();
        GenerateTopElement();
        // curActiveTotem is 1-based and pages are 0-based, so totem 3 is page 2.
        int first = Client.FairyTotemMgr.curActiveTotem - 1;
        GenerateStarMap(first);
        m_pageController.SimulatorOnClickTurnPageImmediately(first);
    }

    /// <summary>
    /// Runs on the client's totem activation event and lights the manager's current star together
    /// with its line to the parent.
    /// </summary>
    private void RefreshBuffer()
    {
        FairyTotemStar star = Client.FairyTotemMgr.GetCurStar();
        TurnOnStar(star);

        // Size-2 stars get no point object in CreatePoint, so their activation instead replays the
        // whole current totem's lighting.
        if (star != null && star.GetSize() == 2)
        {
            ReLightStar();
        }
    }

    /// <summary>
    /// Creates maxTotem pages. Page i takes its background icon and colour from totem type row i +
    /// 1; if the page script or the data row is missing, the background is left unset.
    /// </summary>
    private void GenerateStarPage()
    {
        int count = Client.FairyTotemMgr.maxTotem;
        mPages = new GameObject[count];

        for (int i = 0; i < count; ++i)
        {
            GameObject page = UIAddPage.AddOnePage(m_pageController, m_PagePrefab, 500);
            FairyTotemPageController script = page.GetComponent<FairyTotemPageController>();
            WDBSheetLine data = CDataMgr.TotemType.GetData(i + 1);
            if (script != null && data != null)
            {
                string icon = data.GetData<string>(FairyTotemTypeField.Icon);
                string color = data.GetData<string>(FairyTotemTypeField.ColorStr);
                script.SetBackgroud(icon, color);
            }
            mPages[i] = page;
        }
        // All pages start hidden; the page controller turn below decides which one becomes
        // visible.
        foreach (GameObject p in mPages)
        {
            p.SetActive(false);
        }
        // Makes this GameObject the receiver of the page controller's events, which is where
        // OnTurnPage and the arrow click handlers live.
        m_pageController.EventReceiver = this.gameObject;
    }

    private void GenerateTopElement()
    {
        FairyElementCount[] elements = Client.FairyTotemMgr.elements;
        // A null element array leaves the counter bar empty; null entries inside it are skipped
        // one by one.
        if (elements == null) return;
        int max = elements.Length;

        for (int i = 0; i < max; i++)
        {
            if (elements[i] == null) continue;
            GameObject eleGObj = NGUITools.AddChild(m_ElementParent, m_ElementPrefab);
            if (eleGObj != null)
            {
                FairyElementCount fe = elements[i];
                FairyTotemElementController ctrl = eleGObj.GetComponent<FairyTotemElementController>();
                ctrl.SetData(fe.m_id, fe.m_icon, fe.m_count);
            }
        }
        // The grid is asked to reposition after all children are added, so it lays them out once.
        m_ElementParent.GetComponent<UIGrid>().repositionNow = true;
    }

    private void GenerateStarMap()
    {
        List<FairyTotemStar> starList = Client.FairyTotemMgr.starList;
        for (int i = 0; i < starList.Count; ++i)
        {
            FairyTotemStar star = starList[i];
            StarPoint curStar = new StarPoint();
            curStar.Pos = star.GetCoord();
            curStar.Size = star.GetSize();
            curStar.Type = star.GetType();
            curStar.idx = star.GetID();
            CreatePoint(curStar, star.m_Active);
            m_Points.Add(curStar.idx, curStar);

            int parentNo = star.GetParentNo();
            if (parentNo > 0 && star.GetSize() == 1)
            {
                StarPoint parentStar = new StarPoint();
                parentStar.Size = star.GetParentStarSize();
                parentStar.Pos = star.GetParentStarsCoord();
                parentStar.Type = star.GetParentStarType();
                StarLine line = CreateLine(curStar, parentStar, star.m_Active);
                string tag = string.Format("{0:d} - {1:d}", parentNo, curStar.idx);
                m_Lines.Add(tag, line);
            }
        }

        UIDragXPage[] npc = this.m_pageController.gameObject.GetComponentsInChildren<UIDragXPage>(true);
        foreach (UIDragXPage pc in npc)
        {
            pc.SetPageInformation(this.m_pageController.transform, 500, this.m_pageController.pages.Length);
        }

        foreach (GameObject p in mPages)
        {
            p.SetActive(false);
        }

        if (npc.Length > 0)
            this.m_pageController.pageCell0 = npc[0].gameObject;
    }

    /// <summary>
    /// Fills one page with only the stars whose type equals page + 1, and builds lines to their
    /// parents.
    /// </summary>
    private void GenerateStarMap(int page)
    {
        // An out-of-range page is ignored, which also covers OnClickLeft stepping below page 0 and
        // a curActiveTotem of 0.
        if (page < 0 || page >= mPages.Length)
            return;

        GameObject tempPage = mPages[page];

        // A page with more than one child is treated as already filled. Without this guard,
        // revisiting a page would call m_Points.Add and m_Lines.Add again with the same keys, and
        // Dictionary.Add throws on a duplicate key.
        if (tempPage.transform.childCount > 1)
            return;

        List<FairyTotemStar> starList = Client.FairyTotemMgr.starList;
        for (int i = 0; i < starList.Count; ++i)
        {
            FairyTotemStar star = starList[i];
            if (page != star.GetType() - 1)
                continue;
            StarPoint curStar = new StarPoint();
            curStar.Pos = star.GetCoord();
            curStar.Size = star.GetSize();
            curStar.Type = star.GetType();
            curStar.idx = star.GetID();
            CreatePoint(curStar, star.m_Active);
            m_Points.Add(curStar.idx, curStar);

            int parentNo = star.GetParentNo();
            // Only size-1 stars with a parent get a line; the line runs from the star to the
            // parent's coordinate.
            if (parentNo > 0 && star.GetSize() == 1)
            {
                StarPoint parentStar = new StarPoint();
                parentStar.Size = star.GetParentStarSize();
                parentStar.Pos = star.GetParentStarsCoord();
                parentStar.Type = star.GetParentStarType();
                StarLine line = CreateLine(curStar, parentStar, star.m_Active);
                string tag = string.Format("{0:d} - {1:d}", parentNo, curStar.idx);
                m_Lines.Add(tag, line);
            }
        }

        // Drag handlers on the newly filled page are told the page controller's transform, the
        // page width of 500 used in GenerateStarPage, and the page count.
        UIDragXPage[] npc = tempPage.GetComponentsInChildren<UIDragXPage>(true);
        foreach (UIDragXPage pc in npc)
        {
            pc.SetPageInformation(this.m_pageController.transform, 500, this.m_pageController.pages.Length);
        }

        if (npc.Length > 0)
            this.m_pageController.pageCell0 = npc[0].gameObject;
    }

    /// <summary>
    /// Lights the star's point, lights its parent line if it has one, then plays the point's
    /// animation. Stars whose page has not been generated are not in m_Points and are skipped.
    /// </summary>
    private void TurnOnStar(FairyTotemStar star)
    {
        if (star != null)
        {
            StarPoint curStar = null;
            m_Points.TryGetValue(star.GetID(), out curStar);
            if (curStar != null)
            {
                curStar.SetActive(true);
                if (star.GetParentNo() > 0 && star.GetSize() == 1)
                {
                    string tag = string.Format("{0:d} - {1:d}", star.GetParentNo(), star.GetID());
                    StarLine line = null;
                    m_Lines.TryGetValue(tag, out line);
                    if (line != null)
                    {
                        line.SetActive(true);
                    }
                }
                curStar.PlayAnim(true);
            }
        }
    }

    /// <summary>
    /// Mirror of TurnOnStar without the animation.
    /// </summary>
    private void TurnOffStar(FairyTotemStar star)
    {
        if (star != null)
        {
            StarPoint curStar = null;
            m_Points.TryGetValue(star.GetID(), out curStar);
            if (curStar != null)
            {
                curStar.SetActive(false);
                if (star.GetParentNo() > 0 && star.GetSize() == 1)
                {
                    string tag = string.Format("{0:d} - {1:d}", star.GetParentNo(), star.GetID());
                    StarLine line = null;
                    m_Lines.TryGetValue(tag, out line);
                    if (line != null)
                    {
                        line.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Darkens every star of the current totem immediately, then starts the coroutine that lights
    /// them again one by one in list order.
    /// </summary>
    private void ReLightStar()
    {
        List<FairyTotemStar> stars = Client.FairyTotemMgr.GetStarByCurTotem();
        foreach (FairyTotemStar star in stars)
        {
            TurnOffStar(star);
        }
        StartCoroutine("TurnOnStarByOrder", stars);
    }

    /// <summary>
    /// Each star lights 0.3 s after the previous one, with one more 0.3 s pause at the end. Only
    /// then is the current totem re-read, and its page is built and shown. For example, 5 stars
    /// take 1.8 s before the page switch.
    /// </summary>
    private IEnumerator TurnOnStarByOrder(List<FairyTotemStar> stars)
    {
        foreach (FairyTotemStar star in stars)
        {
            TurnOnStar(star);
            yield return new WaitForSeconds(0.3f);
        }
        yield return new WaitForSeconds(0.3f);
        Client.FairyTotemMgr.UpdateCurTotem();
        int first = Client.FairyTotemMgr.curActiveTotem - 1;
        GenerateStarMap(first);
        m_pageController.SimulatorOnClickTurnPageImmediately(first);
        yield return 0;
    }

    /// <summary>
    /// Places a star on the page for its type. Size 1 uses the small prefab and size 2 returns
    /// without creating anything, so large stars never enter the map as points.
    /// </summary>
    private void CreatePoint(StarPoint pt, bool enable)
    {
        GameObject starPoint = null;
        GameObject tempPage = mPages[pt.Type - 1];

        if (pt.Size == 1)
        {
            starPoint = NGUITools.AddChild(tempPage, PrefabSmaller);
        }
        else if (pt.Size == 2)
        {
            return;
        }

        UISprite[] sprite = starPoint.GetComponentsInChildren<UISprite>(true);

        if (starPoint != null)
		    starPoint.transform.localPosition = pt.Pos;

        List<string> resPaths = new List<string>();

        // Builds 16 animation frame names padded to four digits: i = 3 gives "smallstar_0003" and
        // i = 12 gives "smallstar_0012".
        for (int i = 0; i < 16; ++i)
        {
            if (i < 10)
            {
                resPaths.Add(string.Format("smallstar_000{0:d}", i));
            }
            else
            {
                resPaths.Add(string.Format("smallstar_00{0:d}", i));
            }
        }
		// Init receives the first two sprites found under the prefab instance, so the prefab needs
		// at least two UISprite children.
		pt.Init(sprite[0].gameObject, sprite[1].gameObject, pt.Type, resPaths);
        pt.SetActive(enable);
    }

    /// <summary>
    /// Draws a line from sp to ep: the prefab is placed at the midpoint, stretched along x to the
    /// distance between the points, and rotated about z.
    /// </summary>
    private StarLine CreateLine(StarPoint sp, StarPoint ep, bool enable)
    {
        Vector3 center = (sp.Pos + ep.Pos) / 2.0f;
        GameObject lineGo = Instantiate(PrefabLine, center, Quaternion.identity) as GameObject;
        // With sp (0,0) and ep (3,4), the x scale is 5 and the y scale is the prefab's own
        // thickness.
        Vector3 scale = new Vector3(Vector3.Distance(sp.Pos, ep.Pos), mSmallLineSize, 1.0f);
        lineGo.transform.parent = mPages[sp.Type - 1].gameObject.transform;
        // The position is set again after parenting, because the world position given to
        // Instantiate becomes a different local position once the line is under the page.
        lineGo.transform.localPosition = center;
        lineGo.transform.localScale = scale;
        
        Vector3 sp2ep = ep.Pos - sp.Pos;
        // Vector3.Angle is unsigned (0 to 180), so the y comparison below decides which way to
        // rotate.
        float angle = Vector3.Angle(sp2ep, Vector3.right);
        if (ep.Pos.y > sp.Pos.y)
        {
            lineGo.transform.eulerAngles = new Vector3(0, 0, angle);
        }
        else
        {
            // When ep is lower, 180 - angle gives the same line through the opposite direction.
            // For ep (3,-4) the angle is 53.13, so the line is rotated 126.87, which is -53.13
            // plus 180.
            lineGo.transform.eulerAngles = new Vector3(0, 0, 180-angle);
        }

        StarLine line = new StarLine();
		line.Init(lineGo, 1091, sp.Type);
        line.SetActive(enable);
        return line;
    }

    void OnOpenTotemMerge()
    {
        Client.DoUINodeShow("FairyTotemMergeUI", true);
    }

    /// <summary>
    /// Refreshes the totem info for the 1-based page and sets the arrows so that the player can
    /// move only within pages 0 to curActiveTotem - 1.
    /// </summary>
    void OnTurnPage(int page)
    {
        int curPage = Client.FairyTotemMgr.curActiveTotem - 1;
        Client.DoRefreshTotemInfo(page + 1);
        // If only the first totem is active, or the page is beyond the active one, both arrows are
        // hidden.
        if (curPage == 0 || page > curPage)
        {
            m_LeftArrow.SetActive(false);
            m_RightArrow.SetActive(false);
            return;
        }
        // With curActiveTotem 3 (curPage 2): page 2 shows only the left arrow, page 0 only the
        // right, and page 1 both.
        if (page == curPage)
        {
            m_LeftArrow.SetActive(true);
            m_RightArrow.SetActive(false);
        }
        else if (page == 0)
        {
            m_LeftArrow.SetActive(false);
            m_RightArrow.SetActive(true);
        }
        else
        {
            m_LeftArrow.SetActive(true);
            m_RightArrow.SetActive(true);
        }
    }

    void OnClickRight()
    {
        int curPage = m_pageController.GetLastPage();
        // Paging right stops at the active totem's page, so later totems stay unreachable by
        // arrow.
        if (curPage == Client.FairyTotemMgr.curActiveTotem - 1)
            return;
        curPage++;
        m_pageController.SimulatorOnClickTurnPageWithoutButton(curPage);
        // The page is filled after the turn starts; the guard in GenerateStarMap makes repeated
        // visits cheap.
        GenerateStarMap(curPage);
    }

    void OnClickLeft()
    {
        int curPage = m_pageController.GetLastPage();
        curPage--;
        m_pageController.SimulatorOnClickTurnPageWithoutButton(curPage);
        GenerateStarMap(curPage);
    }
};
