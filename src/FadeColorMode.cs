/// <summary>
/// Fade modes E_FCM_In, E_FCM_Out and E_FCM_Pingpong, valued 0, 1 and 2 in declaration order.
/// </summary>
public enum FadeColorMode
{
    E_FCM_In,
    E_FCM_Out,
    E_FCM_Pingpong
}
