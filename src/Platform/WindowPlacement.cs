/*
 * Saves and restores a native window's placement as XML. GetPlacement reads the Win32 placement
 * structure for a window handle and serializes it with XmlSerializer, and SetPlacement
 * deserializes that kind of XML and applies it to a handle. The two are meant to round-trip, so
 * text returned by GetPlacement can be stored and later passed back to SetPlacement.
 */
namespace IXVEVO.DeliveryAndStatus.Desktop.App.Platform
{
    #region using section

    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    using System.Windows.Interop;

    using IXVEVO.DeliveryAndStatus.Desktop.App.Native;
    using IXVEVO.Models.Core;

    #endregion

    public static class WindowPlacement
    {
        #region data members

        /// <summary>
        /// UTF-8 is used both to turn stored XML into bytes for the serializer and to decode
        /// serialized bytes back into text.
        /// </summary>
        private static readonly Encoding Encoding = new UTF8Encoding();

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(Windowplacement));

        #endregion

        #region public methods

        public static void SetPlacement(IntPtr windowHandle, string placementXml, ShowCmd showCmd = ShowCmd.USE_SAVED_SHOW_CMD)
        {
            Validator.ThrowIfNull(windowHandle, "windowHandle");

            // With no stored placement, the window is left where it is.
            if (string.IsNullOrEmpty(placementXml))
            {
                return;
            }

            byte[] xmlBytes = Encoding.GetBytes(placementXml);

            try
            {
                Windowplacement placement;
                using (var memoryStream = new MemoryStream(xmlBytes))
                {
                    placement = (Windowplacement)Serializer.Deserialize(memoryStream);
                }

                // The size field is recomputed and the flags are reset instead of being taken from
                // the XML, since the Win32 call requires the length to equal the structure's own
                // size.
                placement.length = Marshal.SizeOf(typeof(Windowplacement));
                placement.flags = 0;
                // USE_SAVED_SHOW_CMD keeps the show state from the XML; any other ShowCmd replaces
                // it, so the saved size and position are applied with the caller's show state.
                placement.showCmd = (showCmd == ShowCmd.USE_SAVED_SHOW_CMD) ? placement.showCmd : (int)showCmd;
                SafeNativeMethods.SetWindowPlacement(windowHandle, ref placement);
            }
            catch (InvalidOperationException)
            {
                // Parsing placement XML failed. Fail silently.
            }
        }

        /// <summary>
        /// Get the current placement of a window
        /// </summary>
        /// <returns>window placement as xml</returns>
        public static string GetPlacement(IntPtr windowHandle)
        {
            Validator.ThrowIfNull(windowHandle, "windowHandle");

            string xmlString;
            Windowplacement placement;

            // If the native call fails, a default structure is serialized instead, so a string is
            // still returned.
            if (SafeNativeMethods.GetWindowPlacement(windowHandle, out placement) == false)
            {
                placement = new Windowplacement();
            }

            var memoryStream = new MemoryStream();
            using (var xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8))
            {
                Serializer.Serialize(xmlTextWriter, placement);

                var xmlBytes = memoryStream.ToArray();
                xmlString = Encoding.GetString(xmlBytes);
            }

            return xmlString;         
        }

        #endregion
    }        
}
