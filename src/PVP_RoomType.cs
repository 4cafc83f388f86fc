/// <summary>
/// PVP room type; 0 (the default of PVP.RoomTP) is the ordinary room.
/// </summary>
public enum PVP_RoomType
{
    TP_Pvp_Practice = 1
}
