/*
 * Writes text lines to a log file when constructed with enable true, starting with the server
 * time; otherwise WriteLine and Close do nothing. Close shuts the writer first, then the file
 * stream.
 */
using System.IO;
using UnityEngine;


public class Logger
{
    private StreamWriter mSW = null;
    private FileStream mFile = null;

    public Logger(bool enable)
    {
        if (enable)
        {
            if(mSW == null)
            {
                mFile = new FileStream("c:/log.txt", FileMode.Create);
                mSW = new StreamWriter(mFile);
            }         
            mSW.Write("time:" + Client.GetServerTimeMills() + " ");
        }
    }

    public void WriteLine(string line)
    {
        if (mSW != null)
        {
            mSW.WriteLine(line);
        }
    }

    public void Close()
    {
        if (mSW != null)
        {
            mSW.Close();
        }

        if (mFile != null)
        {
            mFile.Close();
        }
    }
}
