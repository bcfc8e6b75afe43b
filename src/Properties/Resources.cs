using System.Drawing;

namespace MyOPAC.Properties
{
    /// <summary>
    /// Images of the message and wait forms. The pictures are not part of these files: each is a
    /// blank placeholder.
    /// </summary>
    internal class Resources
    {
        private static Bitmap Blank(int size)
        {
            return new Bitmap(size, size);
        }

        internal static Bitmap MsgDlgError { get { return Blank(48); } }
        internal static Bitmap MsgDlgInfomation { get { return Blank(48); } }
        internal static Bitmap MsgDlgNormal { get { return Blank(48); } }
        internal static Bitmap MsgDlgQuestion { get { return Blank(48); } }
        internal static Bitmap MsgDlgRecycleBin { get { return Blank(48); } }
        internal static Bitmap MsgDlgSuccess { get { return Blank(48); } }
        internal static Bitmap MsgDlgWarning { get { return Blank(48); } }
        internal static Bitmap list_errors { get { return Blank(16); } }
        internal static Bitmap copy116 { get { return Blank(16); } }
        internal static Bitmap WaitCircle { get { return Blank(32); } }
    }
}
