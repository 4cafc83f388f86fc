/*
 * Reports a running package to the server. Each name in mApkList is checked with
 * PluginTool.IsRunning, and the first match is sent to the server as a C2S_CHEAT_INFO message.
 */
using System.Security.Cryptography;
using System.Collections.Generic;

public class ApkChecker : Singleton<ApkChecker>
{
    public List<string> mApkList = new List<string>();

    public bool IsRunning()
    {

        // The loop returns true right after the first report, so later entries are not checked. An
        // empty list returns false and sends nothing.
        for (int i = 0; i < mApkList.Count; i++)
        {
            if (Singleton<PluginTool>.Instance.IsRunning(mApkList[i]))
            {
                net_protocol.PBString str = new net_protocol.PBString();
                str.str_value = mApkList[i];
                Client.NetWork.SendNetMessage<net_protocol.PBString>(NetOpcodes_C2SEnum.C2S_CHEAT_INFO, str);
                return true;
            }
        }
        return false;
    }
}
