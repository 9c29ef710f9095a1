/*
 * Holds the service, process and executable names, and builds the INI file path from the
 * application folder and the service name.
 */
using System;

namespace WebApiCtrl
{
    public class Info
    {
        public static string ServiceName = "GoWebApiService";
        public static string ProcessName = "WebApiSrv";
        public static string ExeName = @"WebApiSrv.exe";                 //EXE file name of background service.
        public static string IniFile = AppDomain.CurrentDomain.BaseDirectory + ServiceName + ".ini";
    }
}
