using System.Collections;
/// <summary>
/// A server area and the servers it holds
/// </summary>
public class ServerArea
{
    //---The name of the area--
    public string serverAreaName;
    //---servers string that response by the service.e.g 101;192.168.1.45$12345;
    public string serversString;
    /// <summary>
    /// the list of the ServerNode
    /// </summary>
    public ArrayList servers;

    /// <summary>
    /// use with <c>servers</c>,only for save the server id respone by the service
    /// it's no use when object created.
    /// </summary>
    public int recommendedServerID;
    /// <summary>
    /// The serve time zone
    /// </summary>
    public int timeZone;

    /// <summary>
    /// Get the server nod by <c>recommendedServerID</c>'s id
    /// </summary>
    /// <returns>null or the matching ServerNode</returns>
    public ServerNode GetRecommendedServerNode()
    {
        // Linear scan of the list. The first node whose id matches wins. This throws if servers is
        // null or holds an entry that is not a ServerNode.
        int serverNum = servers.Count;
        for (int index = 0; index < serverNum; index++)
        {
            ServerNode node = servers[index] as ServerNode;
            if (node.server_ID == recommendedServerID)
            {
                return node;
            }
        }
        return null;
    }
}
