/*
 * Holds shared values: the level count, the PlayerPrefs key names and status strings that the
 * screens read and write, and a tank price table.
 */
using UnityEngine;

public class Constants
{
    public static int TOTALLEVELS = 40;

    public static string CURRENTLEVEL = "CURRENTLEVEL",
                         MAXUNLOCKEDLEVEL = "MAXUNLOCKEDLEVEL",

                         LEVELSTATUS = "LEVELSTATUS",
                         FAILED = "FAILED",
                         PASSED = "PASSED",

                         THEME = "THEME",

                         TOTALTANKS = "TOTALTANKS",
                         CURRENTTANK = "CURRENTTANK",
                         BUYTANK = "BUYTANK",
                         COINS = "COINS";

    /// <summary>
    /// Maps a tank number to its price. Tanks 1 to 9 have prices rising from 500 to 6000, and any
    /// other number, such as 0 or 10, gets 0.
    /// </summary>
    public static int getPrice(int value)
    {
        switch (value)
        {

            case 1:
                return 500;

            case 2:
                return 800;

            case 3:
                return 1500;
            case 4:
                return 2000;

            case 5:
                return 2200;

            case 6:
                return 4200;

            case 7:
                return 5000;

            case 8:
                return 5550;

            case 9:
                return 6000;
            default:
                return 0;
        }


    }



}
