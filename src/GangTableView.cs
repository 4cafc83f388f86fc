using UnityEngine;

/// <summary>
/// The guild list. Pages come from the server one at a time: dragging past the last row asks the
/// data source for the next page (ReqestNextPageData), and the page is shown without scrolling back.
/// </summary>
public class GangTableView : LKUITableView
{
    /// <summary>
    /// Reloads the rows from the data source and keeps the scroll position.
    /// </summary>
    public void UpdateTableViewAtCurrentIndex()
    {
        Reload(true);
    }

    protected override void OnDrag(Vector2 delta)
    {
        base.OnDrag(delta);
        Component source = dataSource as Component;
        if (delta.y > 0f && ScrolledToEnd && source != null)
        {
            source.SendMessage("ReqestNextPageData", SendMessageOptions.DontRequireReceiver);
        }
    }
}
