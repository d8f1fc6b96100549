/*
 * Packed ten-byte header of opcode, version and reflect that begins the request, response and
 * progress-update messages.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrotro.OfficeTools.SFM.Model
{
    /// <summary>
    /// Common header structure
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct Header
    {
        public UInt32 opcode;
        public UInt32 version;
        public UInt16 reflect;
    }
}
