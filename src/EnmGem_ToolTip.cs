/// <summary>
/// Where a gem is shown: in the gem bag, as compose material or in the ring split panel.
/// </summary>
public enum EnmGem_ToolTip
{
    EnmGem_ToolTip_Bag,
    EnmGem_ToolTip_ComposeMaterial,
    EnmGem_ToolTip_Split,
}
