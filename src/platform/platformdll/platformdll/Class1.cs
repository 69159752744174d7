/*
 * Wraps MT_API calls for two axes, with index 0 for x and 1 for y. Inputs are multiplied by 10000
 * and rounded to int, and readings are divided by 10000.0. Most methods make one call per axis and
 * return the sum of the return codes. S_usb reopens the connection, S_set configures both axes
 * alike, and the rest move, read or stop them.
 */
using System;

namespace platformdll
{
    public class Platform
    {
        public int S_init()
        {
            return MT_API.MT_Init();
        }
        public int S_deinit()
        {
            return MT_API.MT_DeInit();
        }
        public int S_usb()
        {
            // Closing first lets this run again on an open link; it returns -1 if opening fails, 1
            // if the check fails, else 0.
            MT_API.MT_Close_USB();
                if (MT_API.MT_Open_USB() != 0) { return -1;}
                else if (MT_API.MT_Check() != 0) { return 1; }
                else { return 0; }
            
        }
        public int S_find0()
        {
            int rc = 0;
            rc += MT_API.MT_Set_Encoder_Pos(0, 0);
            rc += MT_API.MT_Set_Encoder_Pos(1, 0);
            return rc;
        }
        public int S_set(Double acc,Double dec,Double vmax, Double factor)
        {
            int rc = 0;
            // Each axis gets its mode set before its factor, acceleration, deceleration and
            // maximum speed; factor is narrowed to float.
            rc += MT_API.MT_Set_Axis_Mode_Position_Close(0);
            rc += MT_API.MT_Set_Axis_Position_Close_Dec_Factor(0, (float)factor);
            // Convert.ToInt32 rounds ties to even and throws OverflowException once the scaled
            // value leaves the int range.
            rc += MT_API.MT_Set_Axis_Position_Acc(0, Convert.ToInt32(acc * 10000));
            rc += MT_API.MT_Set_Axis_Position_Dec(0, Convert.ToInt32(dec * 10000));
            rc += MT_API.MT_Set_Axis_Position_V_Max(0, Convert.ToInt32(vmax * 10000));
            rc += MT_API.MT_Set_Axis_Mode_Position_Close(1);
            rc += MT_API.MT_Set_Axis_Position_Close_Dec_Factor(1, (float)factor);
            rc += MT_API.MT_Set_Axis_Position_Acc(1, Convert.ToInt32(acc * 10000));
            rc += MT_API.MT_Set_Axis_Position_Dec(1, Convert.ToInt32(dec * 10000));
            rc += MT_API.MT_Set_Axis_Position_V_Max(1, Convert.ToInt32(vmax * 10000));
            return rc;
        }
        public int S_xmov(Double x)
        {
            int rc = MT_API.MT_Set_Axis_Position_P_Target_Abs(0, Convert.ToInt32(x * 10000));
            return rc;
        }
        public int S_ymov(Double y)
        {
            int rc = MT_API.MT_Set_Axis_Position_P_Target_Abs(1, Convert.ToInt32(y * 10000));
            return rc;
        }
        public int S_mov(Double x, Double y)
        {
            // The target is absolute: x 1.5 becomes 15000. The y call is sent even if the x call
            // returned nonzero.
            int rc = MT_API.MT_Set_Axis_Position_P_Target_Abs(0, Convert.ToInt32(x * 10000));
            rc += MT_API.MT_Set_Axis_Position_P_Target_Abs(1, Convert.ToInt32(y * 10000));
            return rc;
        }
        public int S_pos(out Double x_pos,out Double y_pos)
        {
            int rc = 0;
            int pos = 0;
            int pos1 = 0;
            rc += MT_API.MT_Get_Encoder_Pos(0, ref pos);
            rc += MT_API.MT_Get_Encoder_Pos(1, ref pos1);
            // Dividing by 10000.0 keeps the fraction, so 25000 counts give 2.5, not 2.
            x_pos = pos / 10000.0;
            y_pos = pos1 / 10000.0;
            return rc;
        }
        public int S_vel(out Double xv, out Double yv)
        {
            int rc = 0;
            int v = 0;
            int v1 = 0;
            rc += MT_API.MT_Get_Axis_V_Now(0, ref v);
            rc += MT_API.MT_Get_Axis_V_Now(1, ref v1);
            xv = v / 10000.0;
            yv = v1 / 10000.0;
            return rc;
        }
        public int S_sts(out int xv, out int yv)
        {
            int rc = 0;
            int v = 0;
            int v1 = 0;
            // Run status values are passed through unscaled.
            rc += MT_API.MT_Get_Axis_Status_Run(0, ref v);
            rc += MT_API.MT_Get_Axis_Status_Run(1, ref v1);
            xv = v;
            yv = v1;
            return rc;
        }
        public int S_stop()
        {
            int rc = MT_API.MT_Set_Axis_Position_Stop(0);
            rc += MT_API.MT_Set_Axis_Position_Stop(1);
            return rc;
        }
    }

}
