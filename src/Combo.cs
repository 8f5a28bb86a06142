/*
 * Holds one static combo count shared by all balls. Add raises it and shows it on screen; Reset
 * sets it back to zero.
 */
using UnityEngine;

public class Combo : MonoBehaviour
{
    public static int count = 0;

    public static void Add()
    {
		count++;
		Display.ShowCombo(""+count+"  X  COMBO",-380f);
    }
    public static void Reset()
    {
        count = 0;
    }
}
