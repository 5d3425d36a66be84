/*
 * Maps the static CID_PID.CID to the link used by the rate and more-games buttons. Each method
 * tests the same three CID values and returns null when none matches, which includes the default 0
 * that CID holds before CID_PID.Start has run.
 */
using UnityEngine;

public class CID_PID_DefaultData : MonoBehaviour {

    public static string rateIt()
    {
        string s = null;
        if (CID_PID.CID == 10003)
        {
            // The store page is built from the running app's bundle identifier.
            s="https://play.google.com/store/apps/details?id="+Application.bundleIdentifier;
           Debug.Log(Application.bundleIdentifier);
        }
        else if (CID_PID.CID == 10004)
        {
            s="http://www.minetra.com/wap/index.aspx?Cid=" + CID_PID.CID+"&Appid="+ CID_PID.PID;
        }
        else if (CID_PID.CID == 10005)
        {
            s="http://www.minetra.com/wap/index.aspx?Cid=" + CID_PID.CID+"&Appid="+ CID_PID.PID;
        }

        return s;
    }

    public static string moreApps()
    {
        string s = null;
        if (CID_PID.CID == 10003)
        {
            s = "https://play.google.com/store/apps/developer?id=Cool+Tiny+Games";
        }
        else if (CID_PID.CID == 10004)
        {
            s = "http://www.minetra.com/wap/index.aspx?Cid=" + CID_PID.CID;
        }
        else if (CID_PID.CID == 10005)
        {
            s = "http://www.minetra.com/wap/index.aspx?Cid=" + CID_PID.CID;
        }

        return s;
    }


}
