using System;
using System.Windows.Forms;

namespace PelnoDex
{
    static class Program
    {
        /// <summary>
        /// The start: the log converter window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new LogConverter_Form());
        }
    }

    /// <summary>
    /// INVALID is pinned to zero so a default or unset UpdateAction reads as invalid; UNKNOWN names
    /// the same unset value. The other members follow in order from one.
    /// </summary>
    public enum UpdateAction
    {
        INVALID = 0,
        UNKNOWN = INVALID,

        NEW,
        OLD,
        FILL,
        UPDATE,
        AFTER,
        BEFORE,
    };
}
