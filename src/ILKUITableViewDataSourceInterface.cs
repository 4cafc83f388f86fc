/// <summary>
/// What a table view asks its data source: the number of rows and the cell for a row. The source
/// takes a pooled cell with LKUITableView.GetUnactivedCell or makes a new one.
/// </summary>
public interface ILKUITableViewDataSourceInterface
{
    LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView, int index);
    int NumberOfRowsForTableView(LKUITableView tableView);
}
