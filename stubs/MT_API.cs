// Stand-in for the maker's MT_API wrapper of MT_API.dll and the MT controller: two axes, 0 and 1,
// moving at constant speed in real time. On real hardware the maker's MT_API.cs replaces this file.
using System;
using System.Diagnostics;

public class MT_API
{
    static bool init;
    static bool usb;
    static int[] from = new int[2];
    static int[] target = new int[2];
    static int[] vmax = new int[2];
    static double[] start = new double[2];
    static Stopwatch clock = Stopwatch.StartNew();

    public static int MT_Init()
    {
        init = true;
        return 0;
    }
    public static int MT_DeInit()
    {
        init = usb = false;
        return 0;
    }
    public static int MT_Open_USB()
    {
        usb = init;
        return usb ? 0 : 1;
    }
    public static int MT_Close_USB()
    {
        usb = false;
        return 0;
    }
    public static int MT_Check()
    {
        return usb ? 0 : 1;
    }
    static int Axis(UInt16 a)
    {
        return usb && a < 2 ? 0 : 1;
    }
    static int Now(int a)
    {
        double run = (clock.Elapsed.TotalSeconds - start[a]) * vmax[a];
        int left = target[a] - from[a];
        return Math.Abs(left) <= run ? target[a] : from[a] + (int)(Math.Sign(left) * run);
    }
    static int Hold(UInt16 a)
    {
        if (Axis(a) != 0) { return 1; }
        from[a] = Now(a);
        start[a] = clock.Elapsed.TotalSeconds;
        return 0;
    }
    public static int MT_Set_Encoder_Pos(UInt16 a, int pos)
    {
        if (Axis(a) != 0) { return 1; }
        from[a] = target[a] = pos;
        return 0;
    }
    public static int MT_Set_Axis_Mode_Position_Close(UInt16 a)
    {
        return Axis(a);
    }
    public static int MT_Set_Axis_Position_Close_Dec_Factor(UInt16 a, Single factor)
    {
        return Axis(a);
    }
    public static int MT_Set_Axis_Position_Acc(UInt16 a, int acc)
    {
        return Axis(a);
    }
    public static int MT_Set_Axis_Position_Dec(UInt16 a, int dec)
    {
        return Axis(a);
    }
    public static int MT_Set_Axis_Position_V_Max(UInt16 a, int v)
    {
        if (Hold(a) != 0) { return 1; }
        vmax[a] = v;
        return 0;
    }
    public static int MT_Set_Axis_Position_P_Target_Abs(UInt16 a, int pos)
    {
        if (Hold(a) != 0) { return 1; }
        target[a] = pos;
        return 0;
    }
    public static int MT_Set_Axis_Position_Stop(UInt16 a)
    {
        if (Hold(a) != 0) { return 1; }
        target[a] = from[a];
        return 0;
    }
    public static int MT_Get_Encoder_Pos(UInt16 a, ref int pos)
    {
        if (Axis(a) != 0) { return 1; }
        pos = Now(a);
        return 0;
    }
    public static int MT_Get_Axis_V_Now(UInt16 a, ref int v)
    {
        if (Axis(a) != 0) { return 1; }
        v = Now(a) != target[a] ? vmax[a] : 0;
        return 0;
    }
    public static int MT_Get_Axis_Status_Run(UInt16 a, ref int run)
    {
        if (Axis(a) != 0) { return 1; }
        run = Now(a) != target[a] ? 1 : 0;
        return 0;
    }
}
