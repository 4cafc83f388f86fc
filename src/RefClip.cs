using System;

/// <summary>
/// 设置链接节省内存
/// </summary>
public class RefClip
{
    /// <summary>
    /// 引用的位置
    /// </summary>
	public int Pos;

    /// <summary>
    /// 引用的名称
    /// </summary>
	public String Name;
}
