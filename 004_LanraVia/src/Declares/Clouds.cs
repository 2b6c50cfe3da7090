/*
 * Enumerations for cloud providers and export destinations and formats.
 */
using System;

namespace LanraVia.Declares
{
    public class Clouds
    {
        public enum eClouds
        {
            Skydrive = 0,
            Dropbox_todo_ = 10,
            FTP_todo_ = 50
        }

        /// <summary>
        /// Bit set: the five low bits are destinations and the next two are formats. For example,
        /// DestOneDrive | FormatGpx is 0b_0010_0010, which is 34.
        /// </summary>
        [Flags]
        public enum eExport
        {
            DestLocal = 0b_0001,
            DestOneDrive = 0b_0010,
            DestEmail = 0b_0100,
            DestICloud = 0b_1000,
            DestDropBox = 0b_0001_0000,

            FormatGpx = 0b_0010_0000,
            FormatQvmdb = 0b_0100_0000,
        }
        public enum eExportDest { LocalFolder, EMail, OneDrive, iCloudDrive, DropBox, iTunesAppFiles }

        public enum eExportFormat { Gpx, QvmDb}

        public enum eListFolder { Local, SD_Card, Cloud}

    }
}
