/*
 * Holds public static strings for the library's release date, version and type, readable without
 * creating an instance.
 */
using System;

using System.IO.Ports;
using System.Net.Sockets;
using System.Security.Cryptography;

namespace POS_PC_v3
{
    public class Globals
    {
        public Globals()
        {
        }

        public static String DllReleaseDate = "1403/05/09";
        public static String dllVersion = "010434";
        public static String dllType = ".NET";
    }
}
