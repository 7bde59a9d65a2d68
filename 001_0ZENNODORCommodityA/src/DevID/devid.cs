/*
 * Returns a pseudo-random ten-digit string as the device identifier. Also declares a
 * KernelIoControl import and its HAL control code.
 */
using System;
using System.Runtime.InteropServices;


namespace DevID
{
    public class devid
    {
        [DllImport("coredll.dll", EntryPoint = "KernelIoControl")]
        private static extern bool KernelIoControl(int IoControlCode, IntPtr InputBuffer, int InputBufferSize, byte[] OutputBuffer, int OutputBufferSize, ref int BytesReturned);

        private static int FILE_DEVICE_HAL = 0x00000101;
        private static int FILE_ANY_ACCESS = 0x00000000;
        private static int METHOD_BUFFERED = 0x00000000;
        /// <summary>
        /// Packs device type into bits 16 and up, access into bits 14 to 15, function 21 into bits
        /// 2 to 7 and method into bits 0 to 1, giving 0x01010054.
        /// </summary>
        private static int IOCTL_HAL_GET_DEVICEID = ((FILE_DEVICE_HAL) << 16) | ((FILE_ANY_ACCESS) << 14) | ((21) << 2) | (METHOD_BUFFERED);

        public static string GetDeviceID()
        {
            Random r = new Random();
            int start = 1000000000;
            int end = 2000000000;
            // The upper bound of Next is exclusive, so results run from 1000000000 to 1999999999.
            return r.Next(start, end).ToString();
        }
    }
}
