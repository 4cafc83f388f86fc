/*
 * Reads a UTF-8 XML platform configuration once per process and loads it into the shared
 * PlatformSDKConfig. Every element except the platformconfig root is stored as a name/text pair. A
 * few names are also copied into PlatformSDKConfig static fields, and a billing entry is expanded
 * from a JSON array into one key per amount. A static flag makes later calls return true at once
 * without parsing.
 */
using UnityEngine;
using System;
using	System.Text;

using System.IO;
using System.Xml;
public class PlatformAnalyse
{
    /// <summary>
    /// Static, so it is shared by all instances of the class.
    /// </summary>
    private static bool isInit = false;
    public PlatformAnalyse()
    {
    }



    public bool Analyse(byte[] data)
    {
        if (isInit)
        {
            return true;
        }
        // Set before decoding and parsing, so any later call returns true whatever this call
        // returns or throws.
        isInit = true;


        string xmlContent = Encoding.UTF8.GetString(data);

        // Anything without an XML declaration is rejected. Because the flag is already set, a
        // retry with other data is not parsed.
        if (xmlContent.IndexOf("?xml") == -1)
        {
            return false;
        }





        using (StringReader sr = new StringReader(xmlContent))
        {
            using (XmlReader xr = XmlReader.Create(sr))
            {
                while (xr.Read())
                {
                    if (xr.NodeType == XmlNodeType.Element)
                    {


                        string name = xr.Name;
                        if (name.Equals("platformconfig"))
                        {
                            continue;
                        }
                        string values = string.Empty;
                        // Reads the node that follows the start tag, normally its text. A
                        // self-closing element skips the read and stores an empty string.
                        if (!xr.IsEmptyElement && xr.Read())
                        {
                            values = xr.Value;
                        }
                        // A repeated element name replaces the earlier value; AddConfig only logs
                        // a warning.
                        PlatformSDKConfig.SharedInstance().AddConfig(name, values);

                        if (name.Equals(PlatformSDKConfig.BillingIndex) && !string.IsNullOrEmpty(values))
                        {
                            JSONArray jsonArr = JSONConvert.DeserializeArray(values);
                            if (jsonArr != null && jsonArr.Count > 0)
                            {
                                for (int i = 0, j = jsonArr.Count; i < j; ++i )
                                {
                                    JSONObject json = JSONConvert.DeserializeObject(jsonArr[i].ToString());
                                    // Each array object adds a key built from its money field with
                                    // its index field as the value. An object with money 6 and
                                    // index 1 is stored under "BillingIndex_6" with value "1".
                                    PlatformSDKConfig.SharedInstance().AddConfig(string.Format("{0}_{1}", PlatformSDKConfig.BillingIndex,json["money"].ToString()), json["index"].ToString());
                                }
                            }
                        }

                        if (name.Equals(PlatformSDKConfig.lkAccount))
                        {
                            // The key was added just above, so the element text is always parsed
                            // here and the default is never used. The text must be accepted by
                            // bool.Parse, and for the int keys below by int.Parse.
                            PlatformSDKConfig.lkAccountSystem = PlatformSDKConfig.SharedInstance().GetBoolConfig(name, true);
                        }

                        if (name.Equals("lkQuickLogin"))
                        {
                            PlatformSDKConfig.lkQuickLogin = PlatformSDKConfig.SharedInstance().GetBoolConfig(name, true);
                        }

                        if (name.Equals("lkPayType"))
                        {
                            PlatformSDKConfig.lkPayType = (SDKPayType)PlatformSDKConfig.SharedInstance().GetIntConfig(name, 2);
                        }

                        if (name.Equals("lkShowAccount"))
                        {
                            PlatformSDKConfig.lkShowAccount = PlatformSDKConfig.SharedInstance().GetBoolConfig(name, true);
                        }

                        if (name.Equals("lkUpdateMode"))
                        {
                            PlatformSDKConfig.lkUpdateMode = (SDKUpdateMode)PlatformSDKConfig.SharedInstance().GetIntConfig(name, 2);
                        }

                        if (name.Equals("lkRegisterUser"))
                        {
                            PlatformSDKConfig.lkRegisterUser = PlatformSDKConfig.SharedInstance().GetBoolConfig(name, true);
                        }

                        if (name.Equals("lkIosConfig"))
                        {
                            PlatformSDKConfig.lkIosConfig = PlatformSDKConfig.SharedInstance().GetStringConfig(name, string.Empty);
                        }

                        if (name.Equals("lkCustomCode"))
                        {
                            PlatformSDKConfig.customCode = PlatformSDKConfig.SharedInstance().GetStringConfig(name, string.Empty);
                        }




                    }

                }


            }
        }


        return true;
    }





}
