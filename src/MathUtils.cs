/*
 * Extension helpers: Roman numeral formatting built from per-digit lookup tables, and
 * second-to-millisecond conversion.
 */
using UnityEngine;
using System;
using System.Text;
using Google.Protobuf;
using ExitGames.Client.Photon;

public static class MathUtils
{
    #region general utils

    static string[] ThouLetters = { "", "M", "MM", "MMM" };
    static string[] HundLetters = { "", "C", "CC", "CCC", "CD", "D", "DC", "DCC", "DCCC", "CM" };
    static string[] TensLetters = { "", "X", "XX", "XXX", "XL", "L", "LX", "LXX", "LXXX", "XC" };
    static string[] OnesLetters = { "", "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X", "XI" };

    /// <summary>
    /// Each decimal digit indexes its table, e.g. 1994 gives M, CM, XC, IV, so "MCMXCIV". From 4000
    /// up, the thousands are converted recursively inside parentheses, so 12345 gives
    /// "(XII)CCCXLV".
    /// </summary>
    public static string ArabicToRoman(this int arabic)
    {
        StringBuilder sb = new StringBuilder("");
        // A negative input makes a table lookup throw, and the empty catch then returns whatever
        // letters were appended before, e.g. "" for -1; 0 also yields "".
        try
        {

            int calc;

            if (arabic >= 4000)
            {
                int Rest = arabic / 1000;
                arabic = arabic % 1000;

                return "(" + ArabicToRoman(Rest) + ")" + ArabicToRoman(arabic);
            }
            else
            {
                // thousands part
                calc = arabic / 1000;
                sb.Append(ThouLetters[calc]);

                // M and after thousand resulves 
                arabic = arabic % 1000;

                // hundreds part
                calc = arabic / 100;
                sb.Append(HundLetters[calc]);

                // , and after hundred resulves 
                arabic = arabic % 100;

                // tens part
                calc = arabic / 10;
                sb.Append(TensLetters[calc]);

                // tens and after resulves 
                arabic = arabic % 10;

                // ones part
                sb.Append(OnesLetters[arabic]);
            }
        }
        catch (Exception ex)
        {

        }

        return sb.ToString();
    }

    #endregion



    #region Time

    /// <summary>
    /// Truncates toward zero after scaling, e.g. 1.5f gives 1500 and 0.0019f gives 1.
    /// </summary>
    public static int ToMiliSeconds(this float sec)
    {
        return (int)(sec * 1000);
    }
    /// <summary>
    /// Int multiplication is unchecked by default, so above 2,147,483 seconds the product wraps
    /// around.
    /// </summary>
    public static int ToMiliSeconds(this int sec)
    {
        return (int)(sec * 1000);
    }

    #endregion
}
